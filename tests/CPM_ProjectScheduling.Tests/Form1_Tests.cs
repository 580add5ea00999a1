/*
 * xUnit tests that drive Form1 the way a user would: they find controls by name, set text and call
 * PerformClick. They read the result grid back as strings and compare it with values worked out by
 * hand from the sample CSV files. Each test instance points the save folder at its own temporary
 * directory, deleted in Dispose, and also checks the output files expected there. The cost form
 * opened by Form1 is checked too. The leveling result is verified by brute force over every
 * allowed start vector.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

// Form1.GlobalData is static: no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CPM_ProjectScheduling.Tests
{
    public class Form1_Tests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance per test, so each test gets its own folder. The trailing
        /// slash means Read_Project_Data leaves the path unchanged.
        /// </summary>
        private readonly string Save_Folder = Path.Combine(Path.GetTempPath(), "CPM_" + Guid.NewGuid().ToString("N")) + "/";

        public void Dispose()
        {
            // The folder exists only if a run wrote into it, so the check avoids
            // DirectoryNotFoundException.
            if (Directory.Exists(Save_Folder))
            {
                Directory.Delete(Save_Folder, true);
            }
        }

        public static string Sample(string File_Name)
        {
            // Samples resolve against the test assembly's output directory, not the working
            // directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", File_Name);
        }

        private Form1 Open_Form1()
        {
            Form1 form = new Form1();
            // Shown because PerformClick does nothing on a control that cannot be selected, and
            // hidden controls cannot be.
            form.Show();
            Type_Into(form, "Project_Data_TextBox", Sample("Project_Data.csv"));
            Type_Into(form, "Save_Folder_TextBox", Save_Folder);
            return form;
        }

        private static void Type_Into(Control form, string Box_Name, string Text)
        {
            // Find also searches nested controls; indexing [0] throws if no control has that name.
            form.Controls.Find(Box_Name, true)[0].Text = Text;
        }

        private static void Press(Control form, string Button_Name)
        {
            ((Button)form.Controls.Find(Button_Name, true)[0]).PerformClick();
        }

        /// <summary>
        /// Because the grid disallows user-added rows, Rows.Count is exactly the data rows;
        /// Convert.ToString turns empty cells into empty strings.
        /// </summary>
        private static string[,] Grid(Form1 form)
        {
            DataGridView grid = (DataGridView)form.Controls.Find("Result_DataGridView", true)[0];
            string[,] cells = new string[grid.Rows.Count, grid.Columns.Count];
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                for (int j = 0; j < grid.Columns.Count; j++)
                {
                    cells[i, j] = Convert.ToString(grid.Rows[i].Cells[j].Value);
                }
            }
            return cells;
        }

        [Fact]
        public void CPM_Schedule_Shows_Early_And_Late_Times_And_Writes_Resource_Profiles()
        {
            using (Form1 form = Open_Form1())
            {
                Press(form, "CPM_Schedule_Button");

                // Activity, Duration, ES, EF, LS, LF, worked out by hand; activity 5 follows 2 and 3, activities 2 and 4 have float
                string[,] expected =
                {
                    { "1", "0", "0", "0", "0", "0" },
                    { "2", "1", "0", "1", "1", "2" },
                    { "3", "2", "0", "2", "0", "2" },
                    { "4", "4", "0", "4", "2", "6" },
                    { "5", "4", "2", "6", "2", "6" },
                    { "6", "0", "6", "6", "6", "6" },
                };
                Assert.Equal(expected, Grid(form));
                // Cast<double> flattens each 6x1 matrix in row order, so each array lists
                // activities 1 to 6.
                Assert.Equal(new double[] { 0, 0, 0, 0, 2, 6 }, Form1.GlobalData.act_ES.Cast<double>());
                Assert.Equal(new double[] { 0, 1, 2, 4, 6, 6 }, Form1.GlobalData.act_EF.Cast<double>());
                Assert.Equal(new double[] { 0, 1, 0, 2, 2, 6 }, Form1.GlobalData.act_LS.Cast<double>());
                // The CPM run is expected to have written this resource profile file, with one
                // line per schedule.
                Assert.Equal(
                    new[] { "Early Start Schedule, 4, 2, 3, 3, 2, 2", "Late Start Schedule, 1, 3, 3, 3, 3, 3" },
                    File.ReadAllLines(Save_Folder + "CPM_SchedulingResult/ResourceProfile_ES_LS.csv"));
            }
        }

        [Fact]
        public void Project_Cost_Opens_Nothing_Before_A_CPM_Schedule()
        {
            using (Form1 form = Open_Form1())
            {
                Type_Into(form, "Activity_Cost_TextBox", Sample("Activity_Cost.csv"));
                Press(form, "Project_Cost_Button");

                // The button starts disabled, so PerformClick is ignored and no owned form
                // appears.
                Assert.Empty(form.OwnedForms);
            }
        }

        [Fact]
        public void Project_Cost_Draws_And_Writes_Cumulative_Cost_Of_ES_And_LS_Schedules()
        {
            using (Form1 form = Open_Form1())
            {
                Press(form, "CPM_Schedule_Button");
                Type_Into(form, "Activity_Cost_TextBox", Sample("Activity_Cost.csv"));
                Type_Into(form, "Money_Unit_TextBox", "USD");
                Type_Into(form, "Time_Unit_TextBox", "day");
                Press(form, "Project_Cost_Button");
                // Show(this) in the handler makes the cost form owned by Form1, which is how the
                // test reaches it.
                Form cost_form = Assert.Single(form.OwnedForms);
                Press(cost_form, "Show_Project_Cost_Button");

                // daily cost = cost / duration, summed from day 0 to the whole cost of 1700
                // ES days: 450, 250, 300, 300, 200, 200   LS days: 150, 350, 300, 300, 300, 300
                double[] ES_Cumulative = { 450, 700, 1000, 1300, 1500, 1700 };
                double[] LS_Cumulative = { 150, 500, 800, 1100, 1400, 1700 };
                Assert.Equal(
                    new[] { string.Join(", ", ES_Cumulative), string.Join(", ", LS_Cumulative) },
                    File.ReadAllLines(Save_Folder + "CPM_SchedulingResult/CumulativeCash_ES_LS.csv"));
                Chart chart = (Chart)cost_form.Controls.Find("chart2", true)[0];
                Assert.Equal(2, chart.Series.Count);
                Assert.Equal(ES_Cumulative, chart.Series["Cumulative Cost - ES Schedule"].Points);
                Assert.Equal(LS_Cumulative, chart.Series["Cumulative Cost - LS Schedule"].Points);
                // The axis title is expected to carry the money unit typed above.
                Assert.Equal("Cost (USD)", chart.ChartAreas["ChartArea1"].AxisY.Title);

                // pressed again, the chart holds the same two lines
                Press(cost_form, "Show_Project_Cost_Button");
                Assert.Equal(2, chart.Series.Count);
                Assert.Equal(ES_Cumulative, chart.Series["Cumulative Cost - ES Schedule"].Points);
                cost_form.Close();
            }
        }

        [Fact]
        public void Time_Cost_Tradeoff_Picks_The_Cheapest_Options()
        {
            using (Form1 form = Open_Form1())
            {
                Type_Into(form, "Time_Cost_Data_TextBox", Sample("TimeCost_Data.csv"));
                Type_Into(form, "Indirect_Cost_TextBox", "200");
                Type_Into(form, "Max_Project_Duration_TextBox", "10");
                Press(form, "Time_Cost_Tradeoff_Button");

                // of all 81 option sets of activities 2 to 5, (2, 1, 1, 0) alone costs least:
                // 150 + 300 + 400 + 1000 direct, and 4 time units of 200 indirect
                string[,] result = Grid(form);
                // Grid rows 1 to 4 are activities 2 to 5, the four activities whose three options
                // each give 81 = 3^4 sets.
                Assert.Equal(new[] { "2", "1", "1", "0" }, Enumerable.Range(1, 4).Select(i => result[i, 1]));
                Assert.Equal("Total Cost", result[6, 0]);
                // 1850 direct plus 4 x 200 = 800 indirect gives 2650.
                Assert.Equal("2650", result[6, 1]);
                Assert.True(File.Exists(Save_Folder + "SavedResult_TCTO/TrackBestCF_Mat.csv"));
                Assert.True(File.Exists(Save_Folder + "SavedResult_TCTO/TrackBestSol_Mat.csv"));
            }
        }

        [Fact]
        public void Resource_Leveling_Finds_The_Most_Level_Start_Times_Within_ES_And_LS()
        {
            using (Form1 form = Open_Form1())
            {
                Press(form, "Resource_Leveling_Button");

                double[] ES = { 0, 0, 0, 0, 2, 6 };
                double[] LS = { 0, 1, 0, 2, 2, 6 };
                string[,] result = Grid(form);
                double[,] Start = new double[1, 6];
                for (int i = 0; i < 6; i++)
                {
                    Start[0, i] = Convert.ToDouble(result[i, 1]);
                    // InRange is inclusive, so a start exactly at ES or LS passes.
                    Assert.InRange(Start[0, i], ES[i], LS[i]);
                }

                // the least sum of squares over every integer start vector within [ES, LS]
                double[,] ProjectInfo = MyMatrix.ReadCsvFile(Sample("Project_Data.csv"));
                double least = double.MaxValue;
                double[,] Trial = new double[1, 6];
                // The widths LS - ES + 1 are 1, 2, 1, 3, 1, 1, giving 6 candidate start vectors.
                int combinations = 1;
                for (int i = 0; i < 6; i++)
                {
                    combinations *= (int)(LS[i] - ES[i] + 1);
                }
                for (int k = 0; k < combinations; k++)
                {
                    // Decodes k as a mixed-radix number with one digit per activity. k = 5 gives 1
                    // for activity 2 and 2 for activity 4, so the vector is 0, 1, 0, 2, 2, 6,
                    // which equals LS.
                    int rest = k;
                    for (int i = 0; i < 6; i++)
                    {
                        Trial[0, i] = ES[i] + rest % (int)(LS[i] - ES[i] + 1);
                        rest /= (int)(LS[i] - ES[i] + 1);
                    }
                    least = Math.Min(least, SchedulingModule.Res_Leveling_ObjFun(Trial, ProjectInfo));
                }
                // Compares objective values, not start times, so any of several equally level
                // schedules passes.
                Assert.Equal(least, SchedulingModule.Res_Leveling_ObjFun(Start, ProjectInfo));
                // Demand per time unit, read from column 3 of rows 0 to 5.
                Assert.Equal(new[] { "3", "2", "3", "3", "3", "2" }, Enumerable.Range(0, 6).Select(t => result[t, 3]));
                Assert.True(File.Exists(Save_Folder + "L_SHADE_Results/TrackBestSol_Mat.csv"));
            }
        }
    }
}
