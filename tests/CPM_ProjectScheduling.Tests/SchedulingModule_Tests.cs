using Xunit;

namespace CPM_ProjectScheduling.Tests
{
    public class SchedulingModule_Tests
    {
        [Fact]
        public void Compute_ObjFunction_TCTO_Adds_Indirect_Cost_Over_The_Longer_Merging_Path_And_A_Penalty_Past_The_Maximum()
        {
            // The objective reads its data from the static GlobalData, so each input is set here
            // first.
            Form1.GlobalData.projectInfo_Double = MyMatrix.ReadCsvFile(Form1_Tests.Sample("Project_Data.csv"));
            Form1.GlobalData.inputDataTCTO_Double = MyMatrix.ReadCsvFile(Form1_Tests.Sample("TimeCost_Data.csv"));
            Form1.GlobalData.indirectCostPerUnitTime = 200;
            Form1.GlobalData.maximumProjectDuration = 10;

            // options round to 0, 0, 2, 0, 1, 0: activity 5 (4 units) follows 2 (1 unit) and 3 (3 units),
            // so the project takes 3 + 4 = 7; direct cost 300 + 250 + 500 + 800 = 1850, indirect 7 x 200
            double[,] Option = { { 0 }, { 0.4 }, { 1.6 }, { 0 }, { 1.2 }, { 0 } };
            // 1850 + 7 x 200 = 3250.
            Assert.Equal(1850 + 1400, SchedulingModule.Compute_ObjFunction_TCTO(Option));

            // 2 time units past a maximum of 5, each charged the sum of the first option's costs, 2200
            Form1.GlobalData.maximumProjectDuration = 5;
            Assert.Equal(1850 + 1400 + 2 * 2200, SchedulingModule.Compute_ObjFunction_TCTO(Option));
        }

        [Fact]
        public void Resource_Demand_And_Its_Sum_Of_Squares_Follow_The_Rounded_Start_Times()
        {
            double[,] ProjectInfo = MyMatrix.ReadCsvFile(Form1_Tests.Sample("Project_Data.csv"));

            // starts round to 0, 0, 0, 1, 2, 6: activity 2 (demand 2) on day 0, 3 (demand 1) on days 0-1,
            // 4 (demand 1) on days 1-4, 5 (demand 2) on days 2-5
            double[,] Start = { { 0, 0.3, 0, 1.2, 2, 6 } };
            // Compute_Resource_Demand is given the starts as a column, while Res_Leveling_ObjFun
            // takes the same starts as a row.
            Assert.Equal(new double[,] { { 3, 2, 3, 3, 3, 2 } }, SchedulingModule.Compute_Resource_Demand(MyMatrix.TransposeMatrix(Start), ProjectInfo));
            // The sum of squares of the daily demand above is 44.
            Assert.Equal(9 + 4 + 9 + 9 + 9 + 4, SchedulingModule.Res_Leveling_ObjFun(Start, ProjectInfo));
        }
    }
}
