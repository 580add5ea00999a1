/*
 * When the button is clicked, the handler turns the CPM results held in Form1.GlobalData into two
 * cumulative cost curves, one for the early-start (ES) schedule and one for the late-start (LS)
 * schedule. For each schedule, every activity's cost is spread evenly over the whole days it runs,
 * the activities are summed per day, and the daily totals are added up into a running total. Both
 * curves are drawn as lines on chart2 and then written together to a CSV file. act_ES, act_LS,
 * act_EF, projectInfo_Double and activityCost must already be filled before the click, because
 * they are only read here.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CPM_ProjectScheduling
{
    public partial class Form5_ProjectCost : Form
    {
        public Form5_ProjectCost()
        {
            InitializeComponent();
        }

        private void Show_Project_Cost_Button_Click(object sender, EventArgs e)
        {
            // Transposing puts the start times in a layout that the loops below read one activity
            // per row at [i,0].
            double[,] ES_Schedule_Transpose = MyMatrix.TransposeMatrix(Form1.GlobalData.act_ES);
            double[,] Original_Duration = MyMatrix.ExtractMatrixColumn(Form1.GlobalData.projectInfo_Double, 0);
            double[,] acivityCost = MyMatrix.CopyMatrixValue(Form1.GlobalData.activityCost);
            int num_of_activity_cost = acivityCost.GetLength(0);
            double[,] cost_rate = new double[num_of_activity_cost,1];
            for (int i = 0; i < num_of_activity_cost; i++)
            {
                // The cost rate is the cost per time unit over the activity's duration from column
                // 0. For example, a cost of 300 over a duration of 3 gives 100 per day.
                cost_rate[i, 0] = acivityCost[i, 0] / Original_Duration[i, 0]; 
            }
           

            double[,] projectInfo_4columns = MyMatrix.CopyMatrixValue(Form1.GlobalData.projectInfo_Double); 
            // Dropping the first two columns leaves only the predecessor columns. The matrix built
            // from them is used below only for its row count, which gives the number of
            // activities.
            for (int i = 0; i < 2; i++)
            {
                projectInfo_4columns = MyMatrix.RemoveFirstColumn(projectInfo_4columns); 
            }
            
            double[,] projectInfo_Predecessors_Matrix = SchedulingModule.ConvertPredActListToPredMat(projectInfo_4columns);
            double[,] ES_Schedule_Transpose_Round = MyMatrix.TransposeMatrix(ES_Schedule_Transpose); //JUST for creating a matrix of same size
            double[,] ES_Schedule_Transpose_Round_laggedES = MyMatrix.TransposeMatrix(ES_Schedule_Transpose); //JUST for creating a matrix of same size

            int num_of_activities = projectInfo_Predecessors_Matrix.GetLength(0);

            for (int i = 0; i < num_of_activities; i++)
            {
                // Start times are rounded to whole days so they can index day columns. Math.Round
                // with 0 digits rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                ES_Schedule_Transpose_Round[i, 0] = Math.Round(ES_Schedule_Transpose_Round_laggedES[i, 0], 0); 
            }
            double[,] ES_laggedES = new double[num_of_activities, 1];
            for (int i = 0; i < num_of_activities; i++)
            {
                // This is the exclusive end day. A start of 3 with a duration of 4 fills days 3,
                // 4, 5 and 6 and ends at 7.
                ES_laggedES[i,0] = ES_Schedule_Transpose_Round[i, 0] + Original_Duration[i, 0]; 
            }
           

            //Ok now let's find the project duration
            int ES_collumn_size = Convert.ToInt16(ES_laggedES[num_of_activities - 1, 0]);

            // The number of day columns comes from the end day of the last activity row.
            // Convert.ToInt16 on a double rounds to the nearest whole number.
            double[,] ESschedule_activity_daily_cost = new double[num_of_activities, ES_collumn_size];
            
            for (int i = 0; i < num_of_activities; i++)
            {
                //Construct a matrix where each row is an activity, each column is a day
                for (int j = Convert.ToInt16(ES_Schedule_Transpose_Round[i, 0]); j < Convert.ToInt16(ES_laggedES[i, 0]); j++)
                {
                    // Each day the activity runs gets its daily rate. With a rate of 100 from day
                    // 3 to day 7, columns 3 to 6 hold 100 and every other column stays 0.
                    ESschedule_activity_daily_cost[i, j] = cost_rate[i,0];
                }
            }

            double[,] CumSum_of_col = new double[1, ES_collumn_size];
            for(int i=0; i<ES_collumn_size; i++)
            {
                // Summing one column adds up the cost of all activities running on that day.
                double[,] temp =  MyMatrix.ExtractMatrixColumn(ESschedule_activity_daily_cost, i);
                CumSum_of_col[0,i] = MyMatrix.SumMatrixElement(temp);
            }

            double[,] CumSum_Overall_Cost = new double[1, ES_collumn_size];
            CumSum_Overall_Cost[0, 0] = CumSum_of_col[0, 0];
            // This builds the running total. Daily totals of 100, 150 and 50 become 100, 250 and
            // 300, so the last value equals the sum of all daily costs.
            for(int i=1; i<ES_collumn_size; i++)
            {
                CumSum_Overall_Cost[0,i] = CumSum_Overall_Cost[0,i-1] + CumSum_of_col[0,i];
            }

            // The number of points to plot is taken from the EF of the last activity row.
            int ES_graph_duration = Convert.ToInt16(Form1.GlobalData.act_EF[num_of_activity_cost - 1, 0]); //We need to find the max of EF, to know "until when" we have to shade the graph
            
            // From here the same steps run again with the late start times. Durations, rates and
            // activity counts are rebuilt the same way, so the two curves can be compared day by
            // day.
            double[,] LS_Schedule_Transpose = MyMatrix.TransposeMatrix(Form1.GlobalData.act_LS);
            Original_Duration = MyMatrix.ExtractMatrixColumn(Form1.GlobalData.projectInfo_Double, 0);
            acivityCost = MyMatrix.CopyMatrixValue(Form1.GlobalData.activityCost);
            num_of_activity_cost = acivityCost.GetLength(0);
            cost_rate = new double[num_of_activity_cost, 1];
            for (int i = 0; i < num_of_activity_cost; i++)
            {
                cost_rate[i, 0] = acivityCost[i, 0] / Original_Duration[i, 0];
            }


            projectInfo_4columns = MyMatrix.CopyMatrixValue(Form1.GlobalData.projectInfo_Double);
            for (int i = 0; i < 2; i++)
            {
                projectInfo_4columns = MyMatrix.RemoveFirstColumn(projectInfo_4columns);
            }

            
            projectInfo_Predecessors_Matrix = SchedulingModule.ConvertPredActListToPredMat(projectInfo_4columns);
            double[,] LS_Schedule_Transpose_Round = MyMatrix.TransposeMatrix(LS_Schedule_Transpose); //JUST for creating a matrix of same size
            double[,] LS_Schedule_Transpose_Round_laggedLS = MyMatrix.TransposeMatrix(LS_Schedule_Transpose); //JUST for creating a matrix of same size

            num_of_activities = projectInfo_Predecessors_Matrix.GetLength(0);

            for (int i = 0; i < num_of_activities; i++)
            {
                LS_Schedule_Transpose_Round[i, 0] = Math.Round(LS_Schedule_Transpose_Round_laggedLS[i, 0], 0);
            }
            double[,] LS_laggedLS = new double[num_of_activities, 1];
            for (int i = 0; i < num_of_activities; i++)
            {
                LS_laggedLS[i, 0] = LS_Schedule_Transpose_Round[i, 0] + Original_Duration[i, 0];
            }


            //Ok now let's find the project duration
            int LS_collumn_size = Convert.ToInt16(LS_laggedLS[num_of_activities - 1, 0]);

            double[,] LSschedule_activity_daily_cost = new double[num_of_activities, LS_collumn_size];

            for (int i = 0; i < num_of_activities; i++)
            {
                //Construct a matrix where each row is an activity, each column is a day
                for (int j = Convert.ToInt16(LS_Schedule_Transpose_Round[i, 0]); j < Convert.ToInt16(LS_laggedLS[i, 0]); j++)
                {
                    LSschedule_activity_daily_cost[i, j] = cost_rate[i, 0];
                }
            }


            double[,] LS_CumSum_of_col = new double[1, LS_collumn_size];
            for (int i = 0; i < LS_collumn_size; i++)
            {
                double[,] temp = MyMatrix.ExtractMatrixColumn(LSschedule_activity_daily_cost, i);
                LS_CumSum_of_col[0, i] = MyMatrix.SumMatrixElement(temp);
            }


            double[,] LS_CumSum_Overall_Cost = new double[1, LS_collumn_size];
            LS_CumSum_Overall_Cost[0, 0] = LS_CumSum_of_col[0, 0];
            for (int i = 1; i < LS_collumn_size; i++)
            {
                LS_CumSum_Overall_Cost[0, i] = LS_CumSum_Overall_Cost[0, i - 1] + LS_CumSum_of_col[0, i];
            }
           

            //----------------- Done computing, we only need to find: CumSum_Overall_Cost, with ES_graph_duration
            string LineName1 = "Cumulative Cost - ES Schedule";
            // Clearing first lets the button be pressed again. Without it, adding a series whose
            // name already exists would throw an exception.
            chart2.Series.Clear();
            chart2.Series.Add(LineName1);
            ES_graph_duration = Convert.ToInt16(Form1.GlobalData.act_EF[num_of_activity_cost - 1, 0]);
            chart2.Series[LineName1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            // AddY gives each point an x position by its order, so point i stands for day i of the
            // running total.
            for (int i = 0; i < ES_graph_duration; i++)
            {
                chart2.Series[LineName1].Points.AddY(CumSum_Overall_Cost[0, i]);
            }

            string LineName2 = "Cumulative Cost - LS Schedule";
            chart2.Series.Add(LineName2);
            ES_graph_duration = Convert.ToInt16(Form1.GlobalData.act_EF[num_of_activity_cost - 1, 0]);
            chart2.Series[LineName2].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            // The LS curve is drawn over the same number of days as the ES curve, which is taken
            // from the EF of the last activity.
            for (int i = 0; i < ES_graph_duration; i++)
            {
                chart2.Series[LineName2].Points.AddY(LS_CumSum_Overall_Cost[0, i]);
            }


            chart2.ChartAreas["ChartArea1"].AxisX.Maximum = ES_graph_duration + 1;
            chart2.ChartAreas["ChartArea1"].AxisX.Minimum = 0;
            // Only the ES curve sets the top of the Y axis; the extra 1 leaves a small margin
            // above its highest value.
            chart2.ChartAreas["ChartArea1"].AxisY.Maximum = (MyMatrix.FindMaxMatrix(CumSum_Overall_Cost) +1); //make some space from the top of the table
            chart2.ChartAreas["ChartArea1"].AxisY.Minimum = 0;
            chart2.Series[LineName1].BorderWidth = 3;
            chart2.Series[LineName2].BorderWidth = 3;
            chart2.ChartAreas["ChartArea1"].AxisY.Title = "Cost" + " (" + Form1.GlobalData.moneyUnit + ")";
            chart2.ChartAreas["ChartArea1"].AxisX.Title = "Time" + " (" + Form1.GlobalData.timeUnit + ")";
            
            
            // The ES running total and the LS running total are stacked as two rows, so each CSV
            // column holds one day's cumulative cost under both schedules.
            double[,] ES_CC_LL_concat =MyMatrix.Append_Two_Matrix_Yaxis(CumSum_Overall_Cost, LS_CumSum_Overall_Cost);

            MyMatrix.WriteMatrixToCsvFile(ES_CC_LL_concat, Form1.GlobalData.savedFileLoc + @"/CPM_SchedulingResult/" + "CumulativeCash_ES_LS" + ".csv");
        }
    }
}
