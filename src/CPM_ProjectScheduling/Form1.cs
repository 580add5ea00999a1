/*
 * Reads file paths and settings from the form, loads the project CSV into GlobalData, and runs one
 * of three scheduling computations, one per button. Each result is converted to a string table,
 * which Show_Result loads into the grid. The CPM button must run first: it stores the ES, EF and
 * LS matrices and only then enables the Project Cost button. That button fills GlobalData with
 * cost data and units before opening the cost form. The time-cost and leveling buttons reread the
 * project file themselves, so they work without a prior CPM run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CPM_ProjectScheduling
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static fields shared by Form1 and the forms it opens. There is one set per process, and
        /// each field keeps the value from the latest button press until it is overwritten.
        /// </summary>
        public static class GlobalData
        {
            public static double[,] projectInfo_Double;
            public static double[,] activityCost;
            public static double[,] inputDataTCTO_Double;
            public static double[,] act_ES;
            public static double[,] act_EF;
            public static double[,] act_LS;
            public static string savedFileLoc;
            public static string moneyUnit;
            public static string timeUnit;
            public static double indirectCostPerUnitTime;
            public static double maximumProjectDuration;
        }

        /// <summary>
        /// Reloads the project matrix and save folder on every call, so edits to either text box
        /// take effect at the next button press.
        /// </summary>
        private void Read_Project_Data()
        {
            GlobalData.projectInfo_Double = MyMatrix.ReadCsvFile(Project_Data_TextBox.Text);
            GlobalData.savedFileLoc = Save_Folder_TextBox.Text;
            // Adds a trailing slash so callers can append subfolder names directly: "Results"
            // becomes "Results/", while an empty folder is left empty.
            if (GlobalData.savedFileLoc != "" && !GlobalData.savedFileLoc.EndsWith("/") && !GlobalData.savedFileLoc.EndsWith(@"\"))
            {
                GlobalData.savedFileLoc += "/";
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch, clearing rows and then columns. Only the first
        /// Column_Names.Length entries of each table row are read, and null cells show as empty.
        /// </summary>
        private void Show_Result(string[] Column_Names, string[,] Result_Table)
        {
            Result_DataGridView.Rows.Clear();
            Result_DataGridView.Columns.Clear();
            foreach (string Column_Name in Column_Names)
            {
                Result_DataGridView.Columns.Add(Column_Name, Column_Name);
            }
            for (int i = 0; i < Result_Table.GetLength(0); i++)
            {
                object[] Row = new object[Column_Names.Length];
                for (int j = 0; j < Column_Names.Length; j++)
                {
                    Row[j] = Result_Table[i, j];
                }
                Result_DataGridView.Rows.Add(Row);
            }
        }

        private void CPM_Schedule_Button_Click(object sender, EventArgs e)
        {
            Read_Project_Data();
            // The result list is read in order as ES, EF, LS, then a fourth matrix for the LF
            // column; each is a column matrix with one row per activity.
            List<double[,]> CPM_Result = SchedulingModule.CPM_SchedulingV2(GlobalData.projectInfo_Double);
            GlobalData.act_ES = CPM_Result[0];
            GlobalData.act_EF = CPM_Result[1];
            GlobalData.act_LS = CPM_Result[2];

            int num_of_activities = GlobalData.act_ES.GetLength(0);
            string[,] CPM_Table = new string[num_of_activities, 6];
            for (int i = 0; i < num_of_activities; i++)
            {
                CPM_Table[i, 0] = Convert.ToString(i + 1);
                // Duration comes from the first column of the project matrix.
                CPM_Table[i, 1] = Convert.ToString(GlobalData.projectInfo_Double[i, 0]);
                for (int k = 0; k < 4; k++)
                {
                    // k = 0..3 maps CPM_Result[k] to columns 2..5 (ES, EF, LS, LF); the fourth
                    // matrix is shown but not kept in GlobalData.
                    CPM_Table[i, k + 2] = Convert.ToString(CPM_Result[k][i, 0]);
                }
            }
            Show_Result(new string[] { "Activity", "Duration", "ES", "EF", "LS", "LF" }, CPM_Table);
            // Enabled only after ES, EF and LS are stored above; while the button is disabled its
            // Click handler cannot run.
            Project_Cost_Button.Enabled = true;
        }

        private void Project_Cost_Button_Click(object sender, EventArgs e)
        {
            // These fields are set before the cost form is created and shown. Show(this) makes it
            // an owned form of Form1 and returns at once.
            GlobalData.activityCost = MyMatrix.ReadCsvFile(Activity_Cost_TextBox.Text);
            GlobalData.moneyUnit = Money_Unit_TextBox.Text;
            GlobalData.timeUnit = Time_Unit_TextBox.Text;
            new Form5_ProjectCost().Show(this);
        }

        private void Time_Cost_Tradeoff_Button_Click(object sender, EventArgs e)
        {
            Read_Project_Data();
            GlobalData.inputDataTCTO_Double = MyMatrix.ReadCsvFile(Time_Cost_Data_TextBox.Text);
            GlobalData.indirectCostPerUnitTime = Convert.ToDouble(Indirect_Cost_TextBox.Text);
            GlobalData.maximumProjectDuration = Convert.ToDouble(Max_Project_Duration_TextBox.Text);
            // Only the project matrix is passed as an argument; the time-cost data, indirect cost
            // and maximum duration are stored in GlobalData just above.
            double[,] Best_Option = SchedulingModule.L_SHADE_PWI_CPM_TimeCostTradeoff_RV(GlobalData.projectInfo_Double);
            double Total_Cost = SchedulingModule.Compute_ObjFunction_TCTO(Best_Option);

            int num_of_activities = Best_Option.GetLength(0);
            // One extra row holds the total: with 6 activities, rows 0 to 5 list the options and
            // row 6 reads Total Cost.
            string[,] TCTO_Table = new string[num_of_activities + 1, 2];
            for (int i = 0; i < num_of_activities; i++)
            {
                TCTO_Table[i, 0] = Convert.ToString(i + 1);
                TCTO_Table[i, 1] = Convert.ToString(Best_Option[i, 0]);
            }
            TCTO_Table[num_of_activities, 0] = "Total Cost";
            TCTO_Table[num_of_activities, 1] = Convert.ToString(Total_Cost);
            Show_Result(new string[] { "Activity", "Option" }, TCTO_Table);
        }

        private void Resource_Leveling_Button_Click(object sender, EventArgs e)
        {
            Read_Project_Data();
            // Convert.ToInt16 throws OverflowException for values outside -32768..32767, so larger
            // population sizes or generation counts fail here.
            int PopSize = Convert.ToInt16(Population_Size_TextBox.Text);
            int MaxG = Convert.ToInt16(Max_Generation_TextBox.Text);
            // The optimizer receives the L_SHADE_Results subfolder of the save folder as its
            // output path.
            double[,] Best_Start = SchedulingModule.L_SHADE_PWI_CPM_ResoureLeveling_RV(GlobalData.projectInfo_Double, GlobalData.savedFileLoc + "L_SHADE_Results/", PopSize, MaxG);
            double[,] Resource_Demand = SchedulingModule.Compute_Resource_Demand(Best_Start, GlobalData.projectInfo_Double);

            int num_of_activities = Best_Start.GetLength(0);
            // Resource_Demand has one column per time unit; only its first row is displayed.
            int project_duration = Resource_Demand.GetLength(1);
            // The two column pairs are filled independently, so the table takes the longer of the
            // two lengths. The shorter pair leaves blank cells: 6 activities over 8 time units
            // give 8 rows, with columns 0 and 1 empty in rows 6 and 7.
            string[,] Leveling_Table = new string[Math.Max(num_of_activities, project_duration), 4];
            for (int i = 0; i < num_of_activities; i++)
            {
                Leveling_Table[i, 0] = Convert.ToString(i + 1);
                Leveling_Table[i, 1] = Convert.ToString(Best_Start[i, 0]);
            }
            for (int t = 0; t < project_duration; t++)
            {
                Leveling_Table[t, 2] = Convert.ToString(t + 1);
                Leveling_Table[t, 3] = Convert.ToString(Resource_Demand[0, t]);
            }
            Show_Result(new string[] { "Activity", "Best Start Time", "Time Unit", "Resource Demand" }, Leveling_Table);
        }
    }
}
