/*
 * Schedules projects with the critical path method and searches for good schedules with
 * L-SHADE-style differential evolution. Project rows hold a duration in column 0 and a resource
 * demand in column 1, followed by 1-based predecessor numbers. ConvertPredActListToPredMat turns
 * those numbers into a square 0/1 matrix, and the forward and backward passes in
 * ComputeProjectTotalDuration and CPM_SchedulingV2 walk that matrix. The time-cost search scores
 * rounded option indices 0, 1 or 2 through Compute_ObjFunction_TCTO, which reads its tables and
 * limits from Form1.GlobalData. The resource-leveling searches keep each start between its CPM
 * early and late start and score it with Res_Leveling_ObjFun; each search sorts, shrinks and
 * adapts its population, then writes per-generation bests to CSV. The nested MyDE class holds the
 * uniform population builder every search uses, plus plain DE, a Lévy-step variant and two L-SHADE
 * loops run on the two-variable OptProb0 test function.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CPM_ProjectScheduling
{
    /// <summary>
    /// Holds only static routines, and the empty constructor sets no state. Every method works from
    /// its arguments, from Form1.GlobalData, and from the files it reads or writes.
    /// </summary>
    class SchedulingModule
    {
        public SchedulingModule()
        {
        }
        /// <summary>
        /// Returns the early finish of the last row, which is the project length for the given
        /// durations, so the last row must be the finish activity that every path reaches.
        /// Durations come from Act_Duration rather than from the project table, so the time-cost
        /// objective can try each option's times. Example: durations 2, 4 and 3, with activity 2
        /// preceded by 1 and activity 3 preceded by 1 and 2. The early finishes are 2, 6 and max(2,
        /// 6) + 3 = 9, so the method returns 9.
        /// </summary>
        public static double ComputeProjectTotalDuration(double[,] Act_Duration, double[,] InputProjectData_Double) 
        {
            // Compute Maximum Project Duration given the Crash Option 
           double[,] Activity_Duration = MyMatrix.CopyMatrixValue(Act_Duration);                   // Durations given the input option 
           double[,] ProjectData = MyMatrix.CopyMatrixValue(InputProjectData_Double);              // read the project data

            // here we remove the first activity 
            for (int i = 0; i < 2; ++i)
            {
                // Two passes drop the duration and resource-demand columns. That leaves only the
                // predecessor-number columns that ConvertPredActListToPredMat expects.
                ProjectData = MyMatrix.RemoveFirstColumn(ProjectData);    // remove the first column    
            }

            // convert project data to double precedence matrix 
            double[,] Precedence_Matrix = ConvertPredActListToPredMat(ProjectData);
            // The precedence matrix has one row per project row. Act_Duration must therefore have
            // at least as many rows, in the same activity order.
            int ProjectActSize = Precedence_Matrix.GetLength(0);            // number of project activity = size of the square matrix 

            double[,] Early_Start = new double [ProjectActSize, 1];
            double[,] Early_Finish = new double[ProjectActSize, 1];

            // Activity 0 starts at time 0 and never has predecessors, because the converter skips
            // row 0. The loop below therefore begins at row 1.
            Early_Start[0, 0] = 0;
            Early_Finish[0, 0] = Early_Start[0, 0] + Activity_Duration[0, 0];

            // The forward pass runs in row order and reads each predecessor's early start. A
            // predecessor must therefore sit on a lower row than every activity that lists it;
            // otherwise the value read is the initial 0.
            for (int i = 1; i < ProjectActSize; ++i)
            {
                // find all preceeding activities of the ith activity ! 
                List<int> PredActList = new List<int>();
                for (int j = 0; j < ProjectActSize; ++j)
                {
                    // Row i, column j set to 1 means activity j must finish before activity i
                    // starts.
                    if (Precedence_Matrix[i, j] == 1)
                    {
                        PredActList.Add(j);             //zero element ! 
                    }                    
                }

                double[,] SelectActEFinish = new double[PredActList.Count, 1];
                // With one predecessor, the early start is that predecessor's finish. An activity
                // after row 0 that lists no predecessor matches neither branch, so its early start
                // and early finish both stay 0.
                if (PredActList.Count == 1)
                {
                    SelectActEFinish[0, 0] = Early_Start[PredActList[0], 0] + Activity_Duration[PredActList[0], 0];
                    Early_Start[i, 0] = SelectActEFinish[0, 0];
                    Early_Finish[i, 0] = Early_Start[i, 0] + Activity_Duration[i, 0];
                }
                if (PredActList.Count > 1)
                {
                    // Starting the running maximum at 0 is enough while durations are not
                    // negative, because every finish is then at least 0. Example: predecessor
                    // finishes 2 and 6 give a start of 6.
                    double mymax = 0.0;
                    for (int k = 0; k < PredActList.Count; ++k)
                    {
                        SelectActEFinish[k, 0] = Early_Start[PredActList[k], 0] + Activity_Duration[PredActList[k], 0];
                        if (SelectActEFinish[k, 0] > mymax)
                        {
                            mymax = SelectActEFinish[k, 0];
                        }                        
                    }
                    Early_Start[i, 0] = mymax;
                    Early_Finish[i, 0] = Early_Start[i, 0] + Activity_Duration[i, 0];
                }
            }

            double[,] Predecessor_Matrix = MyMatrix.TransposeMatrix(Precedence_Matrix);
            double[,] Late_Start = new double[ProjectActSize, 1];
            double[,] Late_Finish = new double[ProjectActSize, 1];

            Late_Finish[ProjectActSize - 1, 0] = Early_Finish[ProjectActSize - 1, 0];
            Late_Start[ProjectActSize - 1, 0] = Late_Finish[ProjectActSize - 1, 0] - Activity_Duration[ProjectActSize - 1, 0];

            for (int i = ProjectActSize - 2; i >= 0; --i)
            {
               // find the list of succeeding activities 
                List<int> SuccActList = new List<int>();
                for (int j = 0; j < ProjectActSize; ++j)
                {
                    if (Predecessor_Matrix[i, j] == 1)
                    {
                        SuccActList.Add(j);             //zero element ! 
                    }
                }
                int NumSuccAct = SuccActList.Count;
                double[,] LStartSuccAct = new double[NumSuccAct, 1];

                for (int k = 0; k < NumSuccAct; ++k)
                {
                    LStartSuccAct[k, 0] = Late_Start[SuccActList[k], 0];
                }
                Late_Finish[i, 0] = MyMatrix.FindMinMatrix(LStartSuccAct);
                Late_Start[i, 0] = Late_Finish[i, 0] - Activity_Duration[i, 0]; 
            }
            return Early_Finish[ProjectActSize - 1, 0];
        }

        // here for the numerical representation of the crash option, we remove the continous value 
        public static double Compute_ObjFunction_TCTO(double[,] Act_TC_Option_Real)
        {
            // Scores one time-cost candidate as direct cost plus indirect cost plus a lateness
            // penalty. Direct cost is the sum of the chosen option costs, and indirect cost is the
            // indirect rate times the project length. The penalty is charged for every time unit
            // over Form1.GlobalData.maximumProjectDuration. The input is a column holding one
            // continuous option value per activity.
            int numVar = Act_TC_Option_Real.GetLength(0);
            double[,] Act_TC_Option_Input = new double[numVar, 1];
            for (int i = 0; i < numVar; ++i)
            {
                // Math.Round rounds ties to even, so inside the search range 0 to 2 the value 0.5
                // becomes 0, 1.5 becomes 2 and 1.6 becomes 2. The rounded value selects column 0
                // (Tmin/Cmin), 1 (Tnorm/Cnorm) or 2 (Tcrash/Ccrash) in the tables built below.
                Act_TC_Option_Input[i, 0] = Math.Round(Act_TC_Option_Real[i, 0],0);
            }

            // Compute the cost of project
            double[,] ProjectData = MyMatrix.CopyMatrixValue(Form1.GlobalData.projectInfo_Double);                    // read the project data
            // Columns 0 to 2 of the TCTO table hold the three durations and columns 3 to 5 the
            // matching costs. The same option index reads both, so the duration and cost of each
            // option must sit in the same order.
            double[,] InputTCTO = MyMatrix.CopyMatrixValue(Form1.GlobalData.inputDataTCTO_Double);                    // read the TCTO database of the project
            double[,] Tmin = MyMatrix.ExtractMatrixColumn(InputTCTO, 0);
            double[,] Tnorm = MyMatrix.ExtractMatrixColumn(InputTCTO, 1);
            double[,] Tcrash = MyMatrix.ExtractMatrixColumn(InputTCTO, 2);
            double[,] Cmin = MyMatrix.ExtractMatrixColumn(InputTCTO, 3);
            double[,] Cnorm = MyMatrix.ExtractMatrixColumn(InputTCTO, 4);
            double[,] Ccrash = MyMatrix.ExtractMatrixColumn(InputTCTO, 5);

            // Placing the columns side by side yields Time and Cost matrices with one row per
            // activity and three columns, indexed directly by option number.
            double[,] Time = MyMatrix.Append_Two_Matrix_Xaxis(Tmin, Tnorm);
            Time = MyMatrix.Append_Two_Matrix_Xaxis(Time, Tcrash);
            double[,] Cost = MyMatrix.Append_Two_Matrix_Xaxis(Cmin, Cnorm);
            Cost = MyMatrix.Append_Two_Matrix_Xaxis(Cost, Ccrash);

            double[,] ActCost_per_Option = new double[numVar, 1];
            for (int i = 0; i < numVar; ++i)
            {
               double[,] CostRow = MyMatrix.ExtractMatrixRow(Cost, i);
                // Convert.ToInt16 turns the rounded option into a column index. The search bounds
                // of 0 and 2, together with the bound repair, keep that index within the three
                // columns.
                ActCost_per_Option[i, 0] = CostRow[0, Convert.ToInt16(Act_TC_Option_Input[i, 0])];
            }
            // Direct cost adds up the cost of each activity's chosen option; for example, selected
            // costs 100, 80 and 120 give 300.
            double Total_Direct_Cost = MyMatrix.SumMatrixElement(ActCost_per_Option);

            // compute total indirect cost
            double[,] ActTime_per_Option = new double[numVar, 1];
            for (int i = 0; i < numVar; ++i)
            {
                double[,] TimeRow = MyMatrix.ExtractMatrixRow(Time, i);
                ActTime_per_Option[i, 0] = TimeRow[0, Convert.ToInt16(Act_TC_Option_Input[i, 0])];
            }

            double Indirect_Cost_Per_Unit_Time = Form1.GlobalData.indirectCostPerUnitTime;

            double Total_Project_Duration =  ComputeProjectTotalDuration(ActTime_per_Option, ProjectData);
            // Indirect cost is linear in project length; for example, 10 per time unit over a
            // 9-unit project gives 90.
            double Total_Indirect_Cost = Indirect_Cost_Per_Unit_Time * Total_Project_Duration;

            double ObjFun_TC_TO = Total_Direct_Cost + Total_Indirect_Cost;

            // compute duration of project when the activity duration equals the minimum option 
           double Duration_TMin = ComputeProjectTotalDuration(MyMatrix.ExtractMatrixColumn(Time, 0), ProjectData);

            // penalty cost 
           double Project_Max_Duration = Form1.GlobalData.maximumProjectDuration;
            double PenaltyCost = 0;
            // The penalty rate is the sum of the Cmin column, column 0 of Cost, so each unit of
            // lateness costs as much as that whole column. Example: a 105-unit project against a
            // 100-unit limit, with Cmin summing to 5000, adds (105 − 100) × 5000 = 25000.
            double PenaltyCostRate = MyMatrix.SumMatrixElement(MyMatrix.ExtractMatrixColumn(Cost, 0));  // penalize with highest TC 
            // A project that finishes at or under the limit gets no penalty, because the test is
            // strictly greater-than.
            if(Total_Project_Duration > Project_Max_Duration)
            {
                  PenaltyCost = (Total_Project_Duration - Project_Max_Duration) * PenaltyCostRate;
            }

            return ObjFun_TC_TO + PenaltyCost;
        }

        /// <summary>
        /// Runs L-SHADE with a pattern term over continuous option values in the range 0 to 2, one
        /// per row of ProjectInfo, and scores each candidate with Compute_ObjFunction_TCTO. The
        /// best vector is rounded to whole options and returned as a column. The best cost and best
        /// vector of each generation go to two CSV files under the saved-file location from
        /// Form1.GlobalData.
        /// </summary>
        public static double[,] L_SHADE_PWI_CPM_TimeCostTradeoff_RV(double[,] ProjectInfo)
        {
            /* PreProcessing of Constrained Problem */
            string SaveLoc = Form1.GlobalData.savedFileLoc + "SavedResult_TCTO/";
            // The folder has to exist before the two CSV writes at the end of the method.
            CreateFolder(SaveLoc);

            // Allows up to 1000 generations and starts with 200 individuals. With MaxStagRatio
            // 0.5, the search stops after 500 generations in a row without a better best cost.
            int MaxNFE = 1000;
            int PopSize = 200;
            // ProjectInfo only fixes the number of decision variables here. The objective reads
            // its own project and TCTO tables from Form1.GlobalData.
            int DecisionVarNum = ProjectInfo.GetLength(0);
            double MaxStagRatio = 0.5;
            /* Parameter Settings */
            
            int VarNum = DecisionVarNum;
            double meanF = 0.5;
            double stdvF = 0.1;
            double meanCR = 0.5;
            double stdvCR = 0.1;
            // Every option value has lower bound 0 here and upper bound 2 below, and after
            // rounding picks one of the three time-cost columns.
            double[] LB= new double[ProjectInfo.GetLength(0)];
            for (int i = 0; i < ProjectInfo.GetLength(0); ++i)
            {
                LB[i] = 0;
            }
            double[] UB = new double[ProjectInfo.GetLength(0)];
            for (int i = 0; i < ProjectInfo.GetLength(0); ++i)
            {
                UB[i] = 2;
            }

            // eps controls how far inside a bound an out-of-range value is put back, at most 1% of
            // the range. For the range 0 to 2, a value above 2 lands between 1.98 and 2.
            int MaxNFE0 = MaxNFE; double eps = 0.01;
            Random rand = new Random();
            double CF_best = 0;
            double[,] Act_TC_Option_best = new double[1, VarNum];
            // CreatePop draws every value uniformly between its lower and upper bound.
            double[,] Pop = MyDE.CreatePop(PopSize, VarNum, LB, UB);
            int g = 0;

            #region L_SHADE_PWI_UnConstrained

            /* Evaluate the First Act_TC_Option_best */
            Act_TC_Option_best = MyMatrix.ExtractMatrixRow(Pop, 0);
            // Row 0 seeds the best so far. The loop starting at row 1 replaces it whenever a
            // strictly lower cost appears.
            CF_best = Compute_ObjFunction_TCTO(MyMatrix.TransposeMatrix(Act_TC_Option_best));
            double[,] CF_Pop = new double[PopSize, 1];
            List<double[,]> temp_Pop = new List<double[,]>();

            // The costs of all rows are kept in CF_Pop so the sort below can order the population.
            for (int i = 0; i < PopSize; ++i)
            {
                double CF = Compute_ObjFunction_TCTO(MyMatrix.TransposeMatrix(MyMatrix.ExtractMatrixRow(Pop, i)));
                CF_Pop[i, 0] = CF;                      
            }                
            for (int i = 1; i < PopSize; ++i)
            {
                double[,] Act_TC_Option_Pop = MyMatrix.ExtractMatrixRow(Pop, i);                       
                double CF_Pop_i = Compute_ObjFunction_TCTO(MyMatrix.TransposeMatrix(Act_TC_Option_Pop));
                if (CF_Pop_i < CF_best)
                {
                    CF_best = CF_Pop_i;
                    Act_TC_Option_best = MyMatrix.CopyMatrixValue(Act_TC_Option_Pop);
                }
            }
                
            /* Store the Best Cost Function Value */
            int[] BestID_Vec = MyMatrix.CreateIndexVector(PopSize);
            double[,] CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
            // BubbleSort reorders the cost copy and the index vector together. Everything after
            // this treats row 0 as the lowest cost and the first rows as the elite, so the code
            // relies on the sort being ascending.
            MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
            for (int i = 0; i < PopSize; ++i)
            {
                double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                temp_Pop.Add(Pop_i);
            }

            // Pop and CF_Pop now share the sorted order, so row k of each refers to the same
            // individual.
            Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
            CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);
            double PBestRate = 0.2;
            // Convert.ToInt16 rounds to the nearest integer, with ties going to even, so 0.2 × 200
            // gives an elite set of 40 rows. The floor of 1 below keeps at least one elite row
            // even for very small populations.
            int NPBest = Convert.ToInt16(PBestRate * PopSize);  // convert to the number as row index .... therefore [NPBest-1]
            if (NPBest < 1) { NPBest = 1; }
            // pBest holds the top NPBest rows; the mutation picks its guiding vector from these
            // rows.
            double[,] pBest = new double[NPBest, VarNum];
            for (int i = 0; i < NPBest; ++i)
            {
                for (int j = 0; j < VarNum; ++j)
                {
                    pBest[i, j] = Pop[i, j];
                }
            }

            // MaxEvalNum is the evaluation budget used only by the population-size formula, here
            // 1000 × 200 = 200000. It stays fixed even as the population shrinks.
            int MaxEvalNum = MaxNFE0 * PopSize;
            int Eval_Num = 0;

            double[,] DeltaCF_DeltaXVar = new double[1, 2];
            double r_CFVar = 0;
            double r_XVar = 0;
            // A memory of H slots for the mean F and the mean CR. Each individual picks one slot
            // at random and samples its parameters around that slot's means.
            int H = 6;      // record the meanF(h) for the best 6 values 
            double[,] MFval = new double[1, H];
            double[,] MCval = new double[1, H];
            // Convert.ToInt16(1000 × 0.5) = 500: after that many generations in a row without
            // improvement, the loop ends.
            int Max_Stag_Size = Convert.ToInt16(MaxNFE0 * MaxStagRatio);   // number of allowable STAG generations 
            int StagNumber_Termin = 0;
            // The slots start near 0.5 with standard deviation 0.1. The CR means are clipped to
            // the range 0 to 1; the F means are not clipped.
            for (int i = 0; i < H; ++i)
            {
                MFval[0, i] = MyMatrix.GenerateGaussianRand(meanF, stdvF, rand);
                MCval[0, i] = MyMatrix.GenerateGaussianRand(meanCR, stdvCR, rand);
                if (MCval[0, i] > 1)
                {
                    MCval[0, i] = 1;
                }
                if (MCval[0, i] < 0)
                {
                    MCval[0, i] = 0;
                }
            }
            // H_ptr is the next memory slot to overwrite; it wraps back to 0 after slot 5.
            int H_ptr = 0;
            List<double> TrackBestObjFun = new List<double>();
            List<double[,]> TrackBestDecisionVar = new List<double[,]>();
            // temp_DeltaX_n carries the averaged successful move from one generation into the
            // next. It starts at zero, so the first generation's mutation has no pattern term.
            double[,] temp_DeltaX_n = new double[1, VarNum];
            // The loop ends after MaxNFE0 generations, or once Max_Stag_Size generations in a row
            // have brought no lower best cost.
            while ((g < MaxNFE0) && (StagNumber_Termin < Max_Stag_Size))
            {
                Console.WriteLine("g = {0}.", g);
                // Each generation starts its success lists with one zero row so later rows can be
                // appended. That seed row is later removed, or, if there were no successes, left
                // in place as the signal that nothing improved.
                double[,] temp_DeltaCF_DeltaXVar = new double[1, 2];
                double[,] temp_DeltaCF = new double[1, 1];
                double[,] temp_DeltaX = new double[1, VarNum];

                temp_Pop.Clear();

                for (int i = 0; i < PopSize; ++i)
                {
                    // Randi(0, H − 1) chooses which memory slot this individual samples from.
                    int randH = MyMatrix.Randi(0, H - 1, rand);
                    int R1 = 0;
                    int R2 = 0;
                    // R1 and R2 are redrawn until they differ, so the population needs at least
                    // two rows for this loop to end. Either index may equal i.
                    while (R1 == R2)
                    {
                        R1 = rand.Next(PopSize);
                        R2 = rand.Next(PopSize);
                    }

                    double[] Y = new double[VarNum];
                    for (int j = 0; j < VarNum; ++j)
                    {
                        // F is drawn again for every variable from a normal distribution with the
                        // slot's mean and standard deviation 0.1. It is not clipped, so it can be
                        // negative or above 1.
                        r_CFVar = MyMatrix.GenerateGaussianRand(MFval[0, randH], stdvF, rand);
                        double[,] Act_TC_Option_Elitist;
                        // With a single elite row, the best-so-far vector guides the move.
                        // Otherwise a random elite row is chosen afresh for each variable.
                        if (pBest.GetLength(0) == 1)          // ensure that we do not have index = 0. index start from 1.
                        {
                            Act_TC_Option_Elitist = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                        }
                        else
                        {
                            int pBest_ID = MyMatrix.Randi(0, pBest.GetLength(0) - 1, rand);           // choose an individual from the pBest
                            Act_TC_Option_Elitist = MyMatrix.ExtractMatrixRow(pBest, pBest_ID);
                        }
                        // Current-to-pbest mutation plus the pattern term: Y = X + F(elite − X) +
                        // F(X_R1 − X_R2) + F × meanDelta. Example: X = 1, elite 1.5, X_R1 = 0.8,
                        // X_R2 = 0.6, meanDelta 0.1 and F = 0.5 give 1 + 0.25 + 0.1 + 0.05 = 1.4.
                        Y[j] = Pop[i, j] + r_CFVar * (Act_TC_Option_Elitist[0, j] - Pop[i, j]) + r_CFVar * (Pop[R1, j] - Pop[R2, j]) + r_CFVar * temp_DeltaX_n[0, j];

                        // normalize Y to stay within LB and UB 
                        if (Y[j] > UB[j])
                        {
                            // A value above UB is set to UB minus a random share, up to eps, of
                            // the range, instead of being clipped exactly to UB. A value below LB
                            // is treated the same way from the other side.
                            Y[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                        if (Y[j] < LB[j])
                        {
                            Y[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                    }

                    double[] U = new double[VarNum];
                    // CR is drawn once per individual around the slot's CR mean and clipped to the
                    // range 0 to 1. At 0, only genes matched by the random index come from Y.
                    r_XVar = MyMatrix.GenerateGaussianRand(MCval[0, randH], stdvCR, rand);
                    if (r_XVar > 1)
                    {
                        r_XVar = 1;
                    }
                    if (r_XVar < 0)
                    {
                        r_XVar = 0;
                    }
                    for (int j = 0; j < VarNum; ++j)
                    {
                        // A new random index is drawn for every variable. A gene comes from Y when
                        // randnum < CR or when the variable's position equals that draw; in every
                        // other case the parent's gene is kept.
                        int randn = rand.Next(VarNum);
                        double randnum = rand.NextDouble();

                        if ((randnum < r_XVar) || (j == randn))
                        {
                            U[j] = Y[j];
                        }
                        else if ((randnum >= r_XVar) || (j != randn))
                        {
                            U[j] = Pop[i, j];
                        }

                        if (Y[j] > UB[j])
                        {
                            Y[j] = (UB[j] + Pop[i, j]) / 2;
                        }
                        if (Y[j] < LB[j])
                        {
                            Y[j] = (LB[j] + Pop[i, j]) / 2;
                        }
                        // U is the vector that gets scored, so its bounds are repaired the same
                        // way as Y's were, landing within eps of the range inside the violated
                        // bound.
                        if (U[j] > UB[j])
                        {
                            U[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                        if (U[j] < LB[j])
                        {
                            U[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                    }

                    // Calculate the cost functions of X and U : C_X, C_U
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, i);
                    // Both the parent and the trial are scored, and each score adds one to
                    // Eval_Num. A generation of 200 individuals therefore adds 400 evaluations to
                    // the shrink formula.
                    double Pop_i_CF = Compute_ObjFunction_TCTO(MyMatrix.TransposeMatrix(Pop_i));
                    Eval_Num++;

                    double[,] Util_i = new double[1, U.Length];
                    for (int j = 0; j < U.Length; ++j)
                    {
                        Util_i[0, j] = U[j];
                    }
                    double Util_i_CF = Compute_ObjFunction_TCTO(MyMatrix.TransposeMatrix(Util_i));
                    Eval_Num++;

                    // Greedy selection: the trial replaces its parent only if it is strictly
                    // cheaper, so a tie keeps the parent.
                    if (Util_i_CF < Pop_i_CF)
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            Pop[i, j] = U[j];
                        }
                        CF_Pop[i, 0] = Util_i_CF;
                        // The recorded F is the one drawn for the last variable, paired with this
                        // individual's CR. The cost drop stored next becomes that pair's weight in
                        // the memory update.
                        DeltaCF_DeltaXVar[0, 0] = r_CFVar;
                        DeltaCF_DeltaXVar[0, 1] = r_XVar;
                        temp_DeltaCF_DeltaXVar = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF_DeltaXVar, DeltaCF_DeltaXVar);

                        double[,] temp_DeltaCFVal = new double[1, 1];
                        temp_DeltaCFVal[0, 0] = Math.Abs(Pop_i_CF - Util_i_CF);
                        temp_DeltaCF = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF, temp_DeltaCFVal);

                        double[,] temp_DeltaXVal = new double[1, VarNum];
                        for (int j = 0; j < VarNum; ++j)
                        {
                            // The move U − X is kept so that the first three successes can form
                            // the next generation's pattern term.
                            temp_DeltaXVal[0, j] = U[j] - Pop_i[0, j];
                        }
                        temp_DeltaX = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaX, temp_DeltaXVal);
                    }

                    // The best so far changes only when the trial has beaten both its parent and
                    // every earlier best.
                    if ((Util_i_CF < Pop_i_CF) && (Util_i_CF < CF_best))
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            Pop[i, j] = U[j];
                            CF_best = Util_i_CF;
                            Act_TC_Option_best[0, j] = U[j];
                        }
                    }
                }
                // Dropping the zero seed row leaves only real successes. With no successes the
                // seed row stays, and its zeros make the next test fail, so the memory keeps its
                // old means.
                if (temp_DeltaCF_DeltaXVar.GetLength(0) > 1)
                {
                    temp_DeltaCF_DeltaXVar = MyMatrix.RemoveFirstRow(temp_DeltaCF_DeltaXVar);
                }

                if (temp_DeltaCF.GetLength(0) > 1)
                {
                    temp_DeltaCF = MyMatrix.RemoveFirstRow(temp_DeltaCF);   // no need to use delta_X
                }

                // Runs the memory update only when at least one stored success has a non-zero F or
                // CR.
                if ((temp_DeltaCF_DeltaXVar[0, 0] != 0) || (temp_DeltaCF_DeltaXVar[0, 1] != 0))
                {

                    if (temp_DeltaCF_DeltaXVar.GetLength(0) > 0)
                    {
                        double[,] temp_DeltaCFVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 0);
                        double[,] temp_DeltaXVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 1);

                        int temp_DataNum = temp_DeltaCF_DeltaXVar.GetLength(0);
                        double temp_Term1_1 = 0;
                        double temp_Term1_2 = 0;
                        for (int i1 = 0; i1 < temp_DataNum; ++i1)
                        {
                            // Each weight is one success's cost drop divided by the total drop, so
                            // the weights add up to 1 and bigger improvements count more.
                            double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                            temp_Term1_1 = temp_Term1_1 + w_i_CFVar * temp_DeltaCFVar[i1, 0] * temp_DeltaCFVar[i1, 0];

                            temp_Term1_2 = temp_Term1_2 + w_i_CFVar * temp_DeltaCFVar[i1, 0];
                        }
                        // Weighted Lehmer mean of F, computed as Σw·F² / Σw·F. Example: F 0.4 with
                        // a drop of 3 and F 0.6 with a drop of 1 give weights 0.75 and 0.25, sums
                        // of 0.21 and 0.45, and a new mean of about 0.467.
                        double meanF_New_t = (temp_Term1_1) / (temp_Term1_2);

                        double temp_Term2_1 = 0;
                        double temp_Term2_2 = 0;
                        for (int i1 = 0; i1 < temp_DataNum; ++i1)
                        {
                            double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                            temp_Term2_1 = temp_Term2_1 + w_i_CFVar * temp_DeltaXVar[i1, 0] * temp_DeltaXVar[i1, 0];

                            temp_Term2_2 = temp_Term2_2 + w_i_CFVar * temp_DeltaXVar[i1, 0];
                        }
                        // The new CR mean applies the same weighted Lehmer mean to the stored CR
                        // values, with the same cost-drop weights.
                        double meanCR_new_t = (temp_Term2_1) / (temp_Term2_2);

                        // Circular write: after slot 5 the pointer returns to slot 0, so the
                        // memory always holds the six most recent updates.
                        if (H_ptr > (H - 1))
                        {
                            H_ptr = 0;
                        }

                        MFval[0, H_ptr] = meanF_New_t;
                        MCval[0, H_ptr] = meanCR_new_t;
                        H_ptr = H_ptr + 1;
                    }
                }

                // Find best MF and MCR, exclude MDE and BnB size = SH model in this adaptation. Reduction of Pop size. compare NFE rather than g. linear reduction rate NPg = round[(((PN1 - PN0)*NFE)/MaxNFE) + PN0];
                BestID_Vec = MyMatrix.CreateIndexVector(PopSize);
                CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
                // Sorting again after each generation lets the truncation keep the cheapest rows
                // and lets pBest take the first ones.
                MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
                for (int i = 0; i < PopSize; ++i)
                {
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                    temp_Pop.Add(Pop_i);
                }

                Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
                CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);

                // Shrinks the population linearly from the current size toward 20 as evaluations
                // are used, with integer division truncating toward zero. Example: PopSize 200,
                // Eval_Num 1200 and MaxEvalNum 200000 give −180 × 1200 / 200000 = −1, leaving 199
                // rows. The formula uses the current size, not the starting one.
                int temp_PopSize = Convert.ToInt16((20 - PopSize) * Eval_Num / MaxEvalNum + PopSize);
                // The population never drops below 20 rows.
                if (temp_PopSize < 20)
                {
                    temp_PopSize = 20;
                }
                double[,] temp_Pop2 = new double[temp_PopSize, VarNum];
                double[,] temp_CF_Pop = new double[temp_PopSize, 1];
                // Copies the first temp_PopSize rows and costs, which after the sort are the
                // cheapest ones.
                for (int i = 0; i < temp_PopSize; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        temp_Pop2[i, j] = Pop[i, j];
                    }
                    temp_CF_Pop[i, 0] = CF_Pop[i, 0];
                }
                Pop = MyMatrix.CopyMatrixValue(temp_Pop2);
                CF_Pop = MyMatrix.CopyMatrixValue(temp_CF_Pop);
                PopSize = temp_PopSize;

                // The elite size follows the new population size; for example, 0.2 × 199 = 39.8
                // rounds to 40.
                NPBest = Convert.ToInt16(PBestRate * PopSize);
                if (NPBest < 1)
                {
                    NPBest = 1;
                }
                pBest = MyMatrix.GenerateOnesMatrix(NPBest, VarNum);     //create the best vector population values
                for (int i = 0; i < NPBest; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        pBest[i, j] = Pop[i, j];
                    }
                }

                // Record the g_best 
                Console.WriteLine("Best CF = {0}.", CF_best);                  // print the best result every t iteration
                // One entry is added per generation, so TrackBestObjFun[g] is this generation's
                // best cost.
                TrackBestObjFun.Add(CF_best);
                double[,] TrackBestx = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                TrackBestDecisionVar.Add(TrackBestx);

                /* Termination Rule  STAG = nu times */
                if (g > 2)
                {
                    // From the fourth generation on, a best cost equal to the previous one adds
                    // one to the stagnation count, and any drop resets the count to 0.
                    if (TrackBestObjFun[g] < TrackBestObjFun[g - 1])
                    {
                        StagNumber_Termin = 0;
                    }
                    else
                    {
                        StagNumber_Termin = StagNumber_Termin + 1;
                    }
                }
                /* Pattern Search */
                int k_NumSample = 3;
                // Pattern term: the first three successful moves of this generation are averaged
                // per variable and then added, scaled by F, to each mutation of the next
                // generation.
                double[,] PastSample = new double[k_NumSample, VarNum];  // store the 3 past collection 
                temp_DeltaX_n = new double[1, VarNum];
                // Requires the zero seed row plus at least three moves; with fewer, temp_DeltaX_n
                // stays zero. Example: moves of 0.3, −0.1 and 0.4 for one variable average to 0.2.
                if (temp_DeltaX.GetLength(0) >= (k_NumSample + 1))       // first row = 0
                {
                    // After the seed row is removed, rows 0 to 2 are the first three successes in
                    // the order the individuals were processed.
                    temp_DeltaX = MyMatrix.RemoveFirstRow(temp_DeltaX);
                    for (int i1 = 0; i1 < k_NumSample; ++i1)
                    {
                        for (int j1 = 0; j1 < VarNum; ++j1)
                        {
                            PastSample[i1, j1] = temp_DeltaX[i1, j1];
                        }
                    }
                    for (int j1 = 0; j1 < VarNum; ++j1)
                    {
                        for (int i1 = 0; i1 < k_NumSample; ++i1)
                        {
                            temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] + PastSample[i1, j1];
                        }
                        temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] / PastSample.GetLength(0);
                    }
                }
                g++;
            }
            #endregion

            Console.WriteLine("________________Optimization Result_______________");
            // Rounding gives whole option indices. The objective applies the same rounding
            // internally, so CF_best matches the vector that is returned.
            double[,] Best_Sol_Rounded = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
            for (int i = 0; i < Best_Sol_Rounded.GetLength(1); ++i)
            {
                Best_Sol_Rounded[0, i] = Math.Round(Act_TC_Option_best[0, i], 0);
            }
            Console.WriteLine("Best_Sol_Rounded = ");
            MyMatrix.PrintMatrix(Best_Sol_Rounded);
            Console.WriteLine("Best_CF = {0}.", CF_best);

            // Copies the history into matrices for CSV output: one cost per generation in a
            // column, and one row of variables per generation.
            double[,] TrackBestObjFun_Mat = new double[TrackBestObjFun.Count, 1];
            int counter_x1 = 0;
            foreach (double x1 in TrackBestObjFun)
            {
                TrackBestObjFun_Mat[counter_x1, 0] = x1;
                counter_x1++;
            }

            double[,] TrackBestDecisionVar_Mat = new double[TrackBestDecisionVar.Count, VarNum];
            int counter_x2 = 0;
            foreach (var x2 in TrackBestDecisionVar)
            {
                for (int j = 0; j < VarNum; ++j)
                {
                    TrackBestDecisionVar_Mat[counter_x2, j] = x2[0, j];
                }
                counter_x2++;
            }

            MyMatrix.WriteMatrixToCsvFile(TrackBestObjFun_Mat, SaveLoc + "TrackBestCF_Mat.csv");
            MyMatrix.WriteMatrixToCsvFile(TrackBestDecisionVar_Mat, SaveLoc + "TrackBestSol_Mat.csv");

            // The best options are returned as a column, one entry per activity.
            return MyMatrix.TransposeMatrix(Best_Sol_Rounded);

        }

        /// <summary>
        /// Searches for start times that lower the sum of squared resource demand per time unit,
        /// keeping each start between its CPM early and late start. PopSize and MaxG come from the
        /// caller, and SaveLoc receives the two history CSVs. The loop matches the time-cost search
        /// apart from the objective and the stagnation limit, which is 25% of MaxG. Returns the
        /// best start times rounded to whole time units as a column.
        /// </summary>
        public static double[,] L_SHADE_PWI_CPM_ResoureLeveling_RV(double[,] ProjectInfo, string SaveLoc, int PopSize, int MaxG)
        {
            /* PreProcessing of Constrained Problem */
            List<double[,]> CPM_Result = CPM_SchedulingV2(ProjectInfo); 

            // CPM_SchedulingV2 returns its results in a fixed order: early start, early finish,
            // late start, late finish, then the early-start and late-start demand profiles.
            double[,] Early_Start = CPM_Result[0];
            double[,] Early_Finish = CPM_Result[1];
            double[,] Late_Start = CPM_Result[2];
            double[,] Late_Finish = CPM_Result[3];
            double[,] Early_Start_Res_Demand = CPM_Result[4];
            double[,] Late_Start_Res_Demand = CPM_Result[5];

            int DecisionVarNum = Early_Start.GetLength(0);
            int NumberOfAct = DecisionVarNum;
            // SufficientRate sets the stagnation limit as a share of MaxG; it is used below.
            double SufficientRate = 0.25;

            CreateFolder(SaveLoc);

            /* Parameter Settings */
            int VarNum = NumberOfAct;
            double meanF = 0.5;
            double stdvF = 0.1;
            double meanCR = 0.5;
            double stdvCR = 0.1;
                 
            double[] LB = new double[DecisionVarNum];
            for (int i = 0; i < DecisionVarNum; ++i)
            {
                // Early starts are the lower bounds and, below, late starts are the upper bounds,
                // so each start stays within its activity's total float.
                LB[i] = Early_Start[i, 0];
            }
                   
            double[] UB = new double[DecisionVarNum];
            for (int i = 0; i < DecisionVarNum; ++i)
            {
                // An activity with zero float has LB equal to UB. Its value then always equals
                // that time, because both the uniform draw and the bound repair add 0 × range.
                UB[i] = Late_Start[i, 0];
            }

            // MaxG is the generation limit; it also sets the evaluation budget used for shrinking.
            int MaxNFE0 = MaxG;
            double eps = 0.01;
            Random rand = new Random();
            double CF_best = 0;
            double[,] Act_TC_Option_best = new double[1, VarNum];
            double[,] Pop = MyDE.CreatePop(PopSize, VarNum, LB, UB);
            int g = 0;

            #region L_SHADE_PWI_UnConstrained

            /* Evaluate the First Act_TC_Option_best */
            Act_TC_Option_best = MyMatrix.ExtractMatrixRow(Pop, 0);
            // Res_Leveling_ObjFun takes a 1 × n row of starts, which matches the population rows
            // directly.
            CF_best = Res_Leveling_ObjFun(Act_TC_Option_best, ProjectInfo);
            double[,] CF_Pop = new double[PopSize, 1];
            List<double[,]> temp_Pop = new List<double[,]>();

            for (int i = 0; i < PopSize; ++i)
            {
                double CF = Res_Leveling_ObjFun(MyMatrix.ExtractMatrixRow(Pop, i), ProjectInfo);
                CF_Pop[i, 0] = CF;
            }
            for (int i = 1; i < PopSize; ++i)
            {
                double[,] Act_TC_Option_Pop = MyMatrix.ExtractMatrixRow(Pop, i);
                double CF_Pop_i = Res_Leveling_ObjFun(Act_TC_Option_Pop, ProjectInfo);
                if (CF_Pop_i < CF_best)
                {
                    CF_best = CF_Pop_i;
                    Act_TC_Option_best = MyMatrix.CopyMatrixValue(Act_TC_Option_Pop);
                }
            }    

            /* Store the Best Cost Function Value */
            int[] BestID_Vec = MyMatrix.CreateIndexVector(PopSize);
            double[,] CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
            MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
            for (int i = 0; i < PopSize; ++i)
            {
                double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                temp_Pop.Add(Pop_i);
            }
            Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
            CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);
            double PBestRate = 0.2;
            int NPBest = Convert.ToInt16(PBestRate * PopSize);  // convert to the number as row index .... therefore [NPBest-1]
            if (NPBest < 1) { NPBest = 1; }
            double[,] pBest = new double[NPBest, VarNum];
            for (int i = 0; i < NPBest; ++i)
            {
                for (int j = 0; j < VarNum; ++j)
                {
                    pBest[i, j] = Pop[i, j];
                }
            }

            int MaxEvalNum = MaxNFE0 * PopSize;
            int Eval_Num = 0;

            double[,] DeltaCF_DeltaXVar = new double[1, 2];
            double r_CFVar = 0;
            double r_XVar = 0;
            int H = 6;      // record the meanF(h) for the best 6 values 
            double[,] MFval = new double[1, H];
            double[,] MCval = new double[1, H];
            // Example: MaxG 100 gives Convert.ToInt16(100 × 0.25) = 25 generations in a row
            // without improvement before stopping.
            int Max_Stag_Size = Convert.ToInt16(MaxNFE0 * SufficientRate);
            int StagNumber_Termin = 0;
            for (int i = 0; i < H; ++i)
            {
                MFval[0, i] = MyMatrix.GenerateGaussianRand(meanF, stdvF, rand);
                MCval[0, i] = MyMatrix.GenerateGaussianRand(meanCR, stdvCR, rand);
                if (MCval[0, i] > 1) {
                    MCval[0, i] = 1; }
                if (MCval[0, i] < 0) {
                    MCval[0, i] = 0; }
            }
            int H_ptr = 0;
            List<double> TrackBestObjFun = new List<double>();
            List<double[,]> TrackBestDecisionVar = new List<double[,]>();
            double[,] temp_DeltaX_n = new double[1, VarNum];
            while ((g < MaxNFE0) && (StagNumber_Termin < Max_Stag_Size))
            {
                Console.WriteLine("g = {0}.", g); 
                double[,] temp_DeltaCF_DeltaXVar = new double[1, 2];
                double[,] temp_DeltaCF = new double[1, 1];
                double[,] temp_DeltaX = new double[1, VarNum];

                temp_Pop.Clear();

                for (int i = 0; i < PopSize; ++i)
                {
                    int randH = MyMatrix.Randi(0, H - 1, rand);
                    int R1 = 0;
                    int R2 = 0;
                    while (R1 == R2)
                    {
                        R1 = rand.Next(PopSize);
                        R2 = rand.Next(PopSize);
                    }


                    double[] Y = new double[VarNum];
                    for (int j = 0; j < VarNum; ++j)
                    {
                        r_CFVar = MyMatrix.GenerateGaussianRand(MFval[0, randH], stdvF, rand);
                        double[,] Act_TC_Option_Elitist;
                        if (pBest.GetLength(0) == 1)          // ensure that we do not have index = 0. index start from 1.
                        {
                            Act_TC_Option_Elitist = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                        }
                        else
                        {
                            int pBest_ID = MyMatrix.Randi(0, pBest.GetLength(0) - 1, rand);           // choose an individual from the pBest
                            Act_TC_Option_Elitist = MyMatrix.ExtractMatrixRow(pBest, pBest_ID);
                        }
                        // Same current-to-pbest mutation with the pattern term, here applied to
                        // start times. Example: X = 5, elite 7, X_R1 = 6, X_R2 = 4, no pattern
                        // term and F = 0.5 give 5 + 1 + 1 = 7.
                        Y[j] = Pop[i, j] + r_CFVar * (Act_TC_Option_Elitist[0,j] - Pop[i, j]) + r_CFVar * (Pop[R1, j] - Pop[R2, j]) + r_CFVar * temp_DeltaX_n[0, j];

                        // normalize Y to stay within LB and UB 
                        if (Y[j] > UB[j])
                        {
                            // With zero float, UB − LB is 0, so the repair puts the value exactly
                            // on the bound.
                            Y[j] = UB[j] - eps * rand.NextDouble() * (UB[j]-LB[j]);
                        }
                        if (Y[j] < LB[j])
                        {
                            Y[j] = LB[j] + eps * rand.NextDouble() * (UB[j]-LB[j]);
                        }
                    }

                    double[] U = new double[VarNum];
                    r_XVar = MyMatrix.GenerateGaussianRand(MCval[0, randH], stdvCR, rand);
                    if (r_XVar > 1) {
                        r_XVar = 1; }
                    if (r_XVar < 0) {
                        r_XVar = 0; }
                    for (int j = 0; j < VarNum; ++j)
                    {
                        int randn = rand.Next(VarNum);
                        double randnum = rand.NextDouble();

                        if ((randnum < r_XVar) || (j == randn))
                        {
                            U[j] = Y[j];
                        }
                        else if ((randnum >= r_XVar) || (j != randn))
                        {
                            U[j] = Pop[i, j];
                        }

                        if (Y[j] > UB[j])
                        {
                            Y[j] = (UB[j]+Pop[i,j]) / 2;
                        }
                        if (Y[j] < LB[j])
                        {
                            Y[j] = (LB[j]+Pop[i,j]) / 2;
                        }
                        if (U[j] > UB[j])
                        {
                            U[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                        if (U[j] < LB[j])
                        {
                            U[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                    }

                    // Calculate the cost functions of X and U : C_X, C_U
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop,i);
                    // The cost is a sum of squared demand, so selection favours flatter resource
                    // profiles.
                    double Pop_i_CF = Res_Leveling_ObjFun(Pop_i,ProjectInfo);
                    Eval_Num++;

                    double[,] Util_i = new double[1, U.Length];
                    for (int j = 0; j<U.Length; ++j)
                    {
                        Util_i[0, j] = U[j];
                    }
                    double Util_i_CF = Res_Leveling_ObjFun(Util_i, ProjectInfo);
                    Eval_Num++;

                    // A trial start vector with strictly lower squared demand replaces the row,
                    // and its F, CR and cost drop are stored for the memory update.
                    if (Util_i_CF < Pop_i_CF)
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            Pop[i, j] = U[j];
                        }
                        CF_Pop[i, 0] = Util_i_CF;
                        DeltaCF_DeltaXVar[0, 0] = r_CFVar;
                        DeltaCF_DeltaXVar[0, 1] = r_XVar;
                        temp_DeltaCF_DeltaXVar = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF_DeltaXVar, DeltaCF_DeltaXVar);

                        double[,] temp_DeltaCFVal = new double[1, 1];
                        temp_DeltaCFVal[0, 0] = Math.Abs(Pop_i_CF - Util_i_CF);
                        temp_DeltaCF = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF, temp_DeltaCFVal);

                        double[,] temp_DeltaXVal = new double[1, VarNum];
                        for (int j = 0; j < VarNum; ++j)
                        {
                            temp_DeltaXVal[0, j] = U[j] - Pop_i[0, j];
                        }
                        temp_DeltaX = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaX, temp_DeltaXVal);
                    }

                    if((Util_i_CF < Pop_i_CF) && (Util_i_CF < CF_best))
                    {
                        for (int j = 0;j < VarNum; ++j)
                        {
                             Pop[i, j] = U[j];
                            CF_best = Util_i_CF;
                            Act_TC_Option_best[0, j] = U[j];
                        }
                    }
                }
                // Removes the zero seed row only when there were successes; otherwise the zero row
                // blocks the memory update below.
                if (temp_DeltaCF_DeltaXVar.GetLength(0) > 1)
                {
                    temp_DeltaCF_DeltaXVar = MyMatrix.RemoveFirstRow(temp_DeltaCF_DeltaXVar);
                }

                if(temp_DeltaCF.GetLength(0) > 1)
                {
                    temp_DeltaCF = MyMatrix.RemoveFirstRow(temp_DeltaCF);   // no need to use delta_X
                }

                // With no successes in this generation, the single zero row makes this test fail,
                // so the memory keeps its old means.
                if ((temp_DeltaCF_DeltaXVar[0, 0] != 0) || (temp_DeltaCF_DeltaXVar[0, 1] != 0))
                {

                    if(temp_DeltaCF_DeltaXVar.GetLength(0) > 0)
                    {
                        double[,] temp_DeltaCFVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 0);
                        double[,] temp_DeltaXVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 1);

                        int temp_DataNum = temp_DeltaCF_DeltaXVar.GetLength(0);
                        double temp_Term1_1 = 0;
                        double temp_Term1_2 = 0;
                        for (int i1 = 0; i1 < temp_DataNum; ++i1)
                        {
                            double w_i_CFVar = temp_DeltaCF[i1,0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                            temp_Term1_1 = temp_Term1_1 + w_i_CFVar * temp_DeltaCFVar[i1, 0] * temp_DeltaCFVar[i1,0];

                            temp_Term1_2 = temp_Term1_2 + w_i_CFVar * temp_DeltaCFVar[i1, 0];
                        }
                        // Lehmer mean weighted by cost drop; for example, F values 0.5 and 0.7
                        // with equal drops give (0.125 + 0.245) / 0.6 ≈ 0.617.
                        double meanF_New_t = (temp_Term1_1) / (temp_Term1_2);

                        double temp_Term2_1 = 0;
                        double temp_Term2_2 = 0;
                        for (int i1 = 0; i1 < temp_DataNum; ++i1)
                        {
                            double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                            temp_Term2_1 = temp_Term2_1 + w_i_CFVar * temp_DeltaXVar[i1, 0] * temp_DeltaXVar[i1,0];

                            temp_Term2_2 = temp_Term2_2 + w_i_CFVar * temp_DeltaXVar[i1, 0];
                        }
                        double meanCR_new_t = (temp_Term2_1) / (temp_Term2_2);

                        if (H_ptr > (H - 1))
                        {
                            H_ptr = 0;
                        }

                        MFval[0, H_ptr] = meanF_New_t;
                        MCval[0, H_ptr] = meanCR_new_t;
                        H_ptr = H_ptr + 1;
                    }                       
                }

                // Find best MF and MCR, exclude MDE and BnB size = SH model in this adaptation. Reduction of Pop size. compare NFE rather than g. linear reduction rate NPg = round[(((PN1 - PN0)*NFE)/MaxNFE) + PN0];
                BestID_Vec = MyMatrix.CreateIndexVector(PopSize);
                CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
                MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
                for (int i = 0; i < PopSize; ++i)
                {
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                    temp_Pop.Add(Pop_i);
                }

                Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
                CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);

                // Shrinks toward 20 rows, so the PopSize passed in must be at least 20: the floor
                // can raise temp_PopSize to 20, and rows are copied from the current population.
                // Example: PopSize 50 and MaxG 100 give MaxEvalNum 5000. After the first
                // generation, Eval_Num is 100 and (20 − 50) × 100 / 5000 truncates to 0, so 50
                // rows remain.
                int temp_PopSize = Convert.ToInt16((20 - PopSize) * Eval_Num / MaxEvalNum + PopSize);
                if (temp_PopSize < 20)
                {
                    temp_PopSize = 20;
                }
                double[,] temp_Pop2 = new double[temp_PopSize, VarNum];
                double[,] temp_CF_Pop = new double[temp_PopSize, 1];
                for (int i = 0; i < temp_PopSize; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        temp_Pop2[i, j] = Pop[i, j];
                    }
                    temp_CF_Pop[i, 0] = CF_Pop[i, 0];
                }
                Pop = MyMatrix.CopyMatrixValue(temp_Pop2);
                CF_Pop = MyMatrix.CopyMatrixValue(temp_CF_Pop);
                PopSize = temp_PopSize;

                // The elite share stays at 20% of the current size, rounded with ties to even,
                // with at least one row.
                NPBest = Convert.ToInt16(PBestRate * PopSize);
                if (NPBest < 1)
                {
                    NPBest = 1;
                }
                pBest = MyMatrix.GenerateOnesMatrix(NPBest, VarNum);     //create the best vector population values
                for (int i = 0; i < NPBest; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        pBest[i, j] = Pop[i, j];
                    }
                }

                // Record the g_best 
                Console.WriteLine("Best CF = {0}.", CF_best);                  // print the best result every t iteration
                TrackBestObjFun.Add(CF_best);
                double[,] TrackBestx = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                TrackBestDecisionVar.Add(TrackBestx);

                /* Termination Rule  STAG = nu times */
                if (g > 2)
                {
                    // This generation's best, TrackBestObjFun[g], is compared with the one before
                    // it; equal values count as stagnation.
                    if (TrackBestObjFun[g] < TrackBestObjFun[g-1])
                    {
                        StagNumber_Termin = 0;
                    } else
                    {
                        StagNumber_Termin = StagNumber_Termin + 1;
                    }
                }
                /* Pattern Search */
                int k_NumSample = 3;
                double[,] PastSample = new double[k_NumSample, VarNum];  // store the 3 past collection 
                temp_DeltaX_n = new double[1, VarNum];
                // The pattern term is built only when this generation produced at least three
                // successful moves; otherwise it is reset to zero for the next generation.
                if(temp_DeltaX.GetLength(0) >= (k_NumSample+1))       // first row = 0
                {
                    temp_DeltaX = MyMatrix.RemoveFirstRow(temp_DeltaX);
                     for (int i1 = 0; i1 < k_NumSample; ++i1)
                    {
                        for (int j1 = 0; j1 < VarNum; ++j1)
                        {
                            PastSample[i1, j1] = temp_DeltaX[i1, j1];
                        }
                    }
                    for (int j1 = 0; j1 < VarNum; ++j1)
                    {
                        for (int i1 = 0 ; i1 < k_NumSample; ++i1)
                        {
                            temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] + PastSample[i1, j1];
                        }
                        temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] / PastSample.GetLength(0);
                    }
                }
                g++;
            }
            #endregion

            Console.WriteLine("________________Optimization Result_______________");
            double[,] Best_Sol_Rounded = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
            for (int i = 0; i < Best_Sol_Rounded.GetLength(1); ++i)
            {
                Best_Sol_Rounded[0, i] = Math.Round(Act_TC_Option_best[0, i], 0);
            }
            // Prints the rounded best start times; the same rows, turned into a column, are the
            // return value.
            Console.WriteLine("Best_Sol_Rounded = ");
            MyMatrix.PrintMatrix(Best_Sol_Rounded);
            Console.WriteLine("Best_CF = {0}.", CF_best);
            
            double[,] TrackBestObjFun_Mat = new double[TrackBestObjFun.Count, 1];
            int counter_x1 = 0;
            foreach (double x1 in TrackBestObjFun)
            {
                TrackBestObjFun_Mat[counter_x1, 0] = x1;
                counter_x1++;
            }

            double[,] TrackBestDecisionVar_Mat = new double[TrackBestDecisionVar.Count, VarNum];
            int counter_x2 = 0;
            foreach (var x2 in TrackBestDecisionVar)
            {
                for(int j = 0; j < VarNum; ++j)
                {
                    TrackBestDecisionVar_Mat[counter_x2, j] = x2[0, j];
                }
                counter_x2++;
            }


            MyMatrix.WriteMatrixToCsvFile(TrackBestObjFun_Mat, SaveLoc + "TrackBestCF_Mat.csv");
            MyMatrix.WriteMatrixToCsvFile(TrackBestDecisionVar_Mat, SaveLoc + "TrackBestSol_Mat.csv");

            // Returned as a column of whole-unit start times, one per activity.
            return MyMatrix.TransposeMatrix(Best_Sol_Rounded);
        }


        #region Decode Function
        // ////////////////////////////////////////////// decoding function ///////////////////////
        public static double[,] Compute_Resource_Demand(double[,] ST0, double[,] ProjectInfo)     // x is the the variable 
        {
            // variable
            double[,] ST = MyMatrix.TransposeMatrix(ST0);
            // Returns the total resource demand of each time unit for the given starts. Each start
            // is rounded, the finish is start + duration, and the activity's demand is added to
            // every unit from its start up to, but not including, its finish. ST0 goes through two
            // transposes before use, so it must be a column holding one start per activity.
            double[,] ActDuration = MyMatrix.ExtractMatrixColumn(ProjectInfo, 0);
            double[,] ActResDemand = MyMatrix.ExtractMatrixColumn(ProjectInfo, 1);
            double[,] ProjectData = MyMatrix.CopyMatrixValue(ProjectInfo);                          // read the project data

            // here we remove the first activity 
            for (int i = 0; i < 2; ++i)
            {
                ProjectData = MyMatrix.RemoveFirstColumn(ProjectData);    // remove the first column    
            }
            // convert project data to double precedence matrix 
            double[,] Precedence_Matrix = ConvertPredActListToPredMat(ProjectData);

            double[,] Early_Start = MyMatrix.TransposeMatrix(ST);      // this is the decision variable in decimal format
            double[,] Early_Start_Rounded = MyMatrix.TransposeMatrix(ST);
            int ProjectActSize = Precedence_Matrix.GetLength(0);            // number of project activity = size of the square matrix 
            for (int i = 0; i < ProjectActSize; ++i)
            {
                // Math.Round rounds ties to even, so a start of 2.5 becomes 2 and 3.5 becomes 4.
                Early_Start_Rounded[i, 0] = Math.Round(Early_Start[i, 0], 0);
            }

            // compute the early finish time for all activity 
            double[,] Early_Finish = new double[ProjectActSize, 1];
            for (int i = 0; i < ProjectActSize; ++i)
            {
                Early_Finish[i, 0] = Early_Start_Rounded[i, 0] + ActDuration[i, 0];
            }

            // Build the Resource Profile Matrix 
            int MaxEFinish = Convert.ToInt16(Early_Finish[ProjectActSize - 1, 0]);
            double[,] MyResourceMap = new double[ProjectActSize, MaxEFinish];
            for (int i = 0; i < ProjectActSize; ++i)
            {
                // Fills units start through finish − 1; for example, a start of 3 with duration 2
                // occupies units 3 and 4.
                for (int j = Convert.ToInt16(Early_Start_Rounded[i, 0]); j < Convert.ToInt16(Early_Finish[i, 0]); ++j)
                {
                    MyResourceMap[i, j] = ActResDemand[i, 0];
                }
            }

            // Sum over columns 
            double[,] Total_Instanstaneous_Res_Demand = new double[1, MaxEFinish];
            // Column sums give the demand per time unit; for example, demands of 3 and 2 both
            // active in unit 1 give 5.
            for (int i = 0; i < MaxEFinish; ++i)
            {
                double[,] Temp_Acts_Res = MyMatrix.ExtractMatrixColumn(MyResourceMap, i);
                Total_Instanstaneous_Res_Demand[0, i] = MyMatrix.SumMatrixElement(Temp_Acts_Res);
            }

            // Returns a 1 × horizon row of per-unit totals.
            return Total_Instanstaneous_Res_Demand;
        }
        #endregion

        //////////////////////////////////////////// OBJECTIVE FUNCTION ////////////////////////       
        #region Sum of Squared of Total Instantaneous Res_Demand
        public static double Res_Leveling_ObjFun(double[,] ST, double[,] ProjectInfo)
        {
            // variable

            double[,] ActDuration = MyMatrix.ExtractMatrixColumn(ProjectInfo, 0);
            // Scores a row of start times by summing the squared total demand of each time unit,
            // so peaks cost more than the same demand spread evenly. Example: unit totals 3, 5, 2
            // and 1 give 9 + 25 + 4 + 1 = 39, while 3, 3, 3 and 2, with the same sum of 11, give
            // 31.
            double[,] ActResDemand = MyMatrix.ExtractMatrixColumn(ProjectInfo, 1);
            double[,] ProjectData = MyMatrix.CopyMatrixValue(ProjectInfo);                          // read the project data

            // here we remove the first activity 
            for (int i = 0; i < 2; ++i)
            {
                ProjectData = MyMatrix.RemoveFirstColumn(ProjectData);    // remove the first column    
            }
            // convert project data to double precedence matrix 
            double[,] Precedence_Matrix = ConvertPredActListToPredMat(ProjectData);

            // ST is a 1 × n row; transposing it makes a column, so row i is activity i.
            double[,] Early_Start = MyMatrix.TransposeMatrix(ST);      // this is the decision variable in decimal format
            double[,] Early_Start_Rounded = MyMatrix.TransposeMatrix(ST);
            // Here the precedence matrix only supplies the activity count, so precedence is not
            // checked when scoring starts.
            int ProjectActSize = Precedence_Matrix.GetLength(0);            // number of project activity = size of the square matrix 
            for (int i = 0; i < ProjectActSize; ++i)
            {
                Early_Start_Rounded[i, 0] = Math.Round(Early_Start[i, 0], 0);
            }

            // compute the early finish time for all activity 
            double[,] Early_Finish = new double[ProjectActSize, 1];
            for (int i = 0; i < ProjectActSize; ++i)
            {
                Early_Finish[i, 0] = Early_Start_Rounded[i, 0] + ActDuration[i, 0];
            }

            // Build the Resource Profile Matrix 

            int MaxEFinish = Convert.ToInt16(Early_Finish[ProjectActSize - 1, 0]);
            // The horizon is the last activity's rounded finish; no other activity may finish
            // later, or the fill below leaves the matrix.
            double[,] MyResourceMap = new double[ProjectActSize, MaxEFinish];
            for (int i = 0; i < ProjectActSize; ++i)
            {
                // Rounded start and finish bound the fill; for example, a start of 1.4 rounds to
                // 1, and with duration 2 the activity fills units 1 and 2.
                for (int j = Convert.ToInt16(Early_Start_Rounded[i, 0]); j < Convert.ToInt16(Early_Finish[i, 0]); ++j)
                {
                    MyResourceMap[i, j] = ActResDemand[i, 0];
                }
            }


            // Sum over columns 
            double[,] Total_Instanstaneous_Res_Demand = new double[1, MaxEFinish];
            double sum_Res2 = 0;
            for (int i = 0; i < MaxEFinish; ++i)
            {
                double[,] Temp_Acts_Res = MyMatrix.ExtractMatrixColumn(MyResourceMap, i);
                Total_Instanstaneous_Res_Demand[0, i] = MyMatrix.SumMatrixElement(Temp_Acts_Res);
                // Each unit adds its squared total; for example, a total of 5 adds 25.
                sum_Res2 = sum_Res2 + Total_Instanstaneous_Res_Demand[0, i] * Total_Instanstaneous_Res_Demand[0, i];
            }

            // Lower values mean flatter use of the resource; this is the cost the leveling
            // searches minimize.
            return sum_Res2;
        } // Res_Leveling_ObjFun

        public static void CPM_Scheduling_Result(double[,] ST, double[,] ProjectInfo)
        {
            // variable

            double[,] ActDuration = MyMatrix.ExtractMatrixColumn(ProjectInfo, 0);
            // Rebuilds the per-unit demand and its squared sum for the given start row ST, just as
            // Res_Leveling_ObjFun does. It then runs CPM_SchedulingV2 and scores the early-start,
            // late-start and given schedules with Res_Leveling_ObjFun. Returns nothing; the
            // CPM_SchedulingV2 call writes its early and late profile CSV as part of the run.
            double[,] ActResDemand = MyMatrix.ExtractMatrixColumn(ProjectInfo, 1);
            double[,] ProjectData = MyMatrix.CopyMatrixValue(ProjectInfo);                          // read the project data

            // here we remove the first activity 
            for (int i = 0; i < 2; ++i)
            {
                ProjectData = MyMatrix.RemoveFirstColumn(ProjectData);    // remove the first column    
            }
            // convert project data to double precedence matrix 
            double[,] Precedence_Matrix = ConvertPredActListToPredMat(ProjectData);

            double[,] Early_Start = MyMatrix.TransposeMatrix(ST);      // this is the decision variable in decimal format
            double[,] Early_Start_Rounded = MyMatrix.TransposeMatrix(ST);
            int ProjectActSize = Precedence_Matrix.GetLength(0);            // number of project activity = size of the square matrix 
            for (int i = 0; i < ProjectActSize; ++i)
            {
                Early_Start_Rounded[i, 0] = Math.Round(Early_Start[i, 0], 0);
            }

            // compute the early finish time for all activity 
            double[,] Early_Finish = new double[ProjectActSize, 1];
            for (int i = 0; i < ProjectActSize; ++i)
            {
                Early_Finish[i, 0] = Early_Start_Rounded[i, 0] + ActDuration[i, 0];
            }

            // Build the Resource Profile Matrix 

            int MaxEFinish = Convert.ToInt16(Early_Finish[ProjectActSize - 1, 0]);
            double[,] MyResourceMap = new double[ProjectActSize, MaxEFinish];
            for (int i = 0; i < ProjectActSize; ++i)
            {
                for (int j = Convert.ToInt16(Early_Start_Rounded[i, 0]); j < Convert.ToInt16(Early_Finish[i, 0]); ++j)
                {
                    MyResourceMap[i, j] = ActResDemand[i, 0];
                }
            }


            // Sum over columns 
            double[,] Total_Instanstaneous_Res_Demand = new double[1, MaxEFinish];
            double sum_Res2 = 0;
            for (int i = 0; i < MaxEFinish; ++i)
            {
                double[,] Temp_Acts_Res = MyMatrix.ExtractMatrixColumn(MyResourceMap, i);
                Total_Instanstaneous_Res_Demand[0, i] = MyMatrix.SumMatrixElement(Temp_Acts_Res);
                sum_Res2 = sum_Res2 + Total_Instanstaneous_Res_Demand[0, i] * Total_Instanstaneous_Res_Demand[0, i];
            } 

            // The results list is read by position: early start, early finish, late start, late
            // finish, then the two demand profiles.
            List<double[,]> CPM_Result = CPM_SchedulingV2(ProjectInfo);
            double[,] Early_Start1 = CPM_Result[0];
            double[,] Early_Finish1 = CPM_Result[1];
            double[,] Late_Start1 = CPM_Result[2];
            double[,] Late_Finish1 = CPM_Result[3];
            double[,] Early_Start_Res_Demand1 = CPM_Result[4];
            double[,] Late_Start_Res_Demand1 = CPM_Result[5];

            double[,] My_CPM_Table = MyMatrix.Append_Two_Matrix_Xaxis(MyMatrix.Append_Two_Matrix_Xaxis(MyMatrix.Append_Two_Matrix_Xaxis(MyMatrix.Append_Two_Matrix_Xaxis(Early_Start1, Late_Start1), MyMatrix.TransposeMatrix(ST)), ActDuration), Early_Finish);
            MyMatrix.Append_Two_Matrix_Yaxis(Early_Start_Res_Demand1, Late_Start_Res_Demand1);

            double sum_Res21 = Res_Leveling_ObjFun(MyMatrix.TransposeMatrix(Early_Start1), ProjectInfo);
            double sum_Res22 = Res_Leveling_ObjFun(MyMatrix.TransposeMatrix(Late_Start1), ProjectInfo);
            double sum_Res2T = Res_Leveling_ObjFun(ST, ProjectInfo);
            double[,] myResObj = { { sum_Res21, sum_Res22, sum_Res2T } };
        }

        /// <summary>
        /// Standalone resource-leveling run. It reads the project table from a fixed CSV path,
        /// takes CPM early and late starts as bounds and runs the same search as
        /// L_SHADE_PWI_CPM_ResoureLeveling_RV with its own settings. The rounded best starts go to
        /// CPM_Scheduling_Result, and the history CSVs are written to a fixed folder. It uses 100
        /// individuals and 100 generations, stops after 10 stagnant generations, and shrinks toward
        /// 4 rows instead of 20.
        /// </summary>
        public static void L_SHADE_PWI_CPM_ResoureLeveling()
        {
            double[,] ProjectInfo = MyMatrix.ReadCsvFile("F:/[02] Data/CPM_Schedule_Prj3/Project3_Data.csv");

            // ---------------------------------------------- CPM SCHEDULE -----------------

            List<double[,]> CPM_Result = CPM_SchedulingV2(ProjectInfo);

            // Only early and late starts are used below; they become the lower and upper bound of
            // every start time.
            double[,] Early_Start = CPM_Result[0];
            double[,] Early_Finish = CPM_Result[1];
            double[,] Late_Start = CPM_Result[2];
            double[,] Late_Finish = CPM_Result[3];
            double[,] Early_Start_Res_Demand = CPM_Result[4];
            double[,] Late_Start_Res_Demand = CPM_Result[5];

            int DecisionVarNum = Early_Start.GetLength(0);

            // PARAMETER TO CHANGE FOR RESOURCE LEVELING -------- INPUT FORM 1 ---------
            string SaveLoc = "F:/L_SHADE_Results/";           // no space for foldername
            // At 100 rows the elite set is 0.2 × 100 = 20 rows.
            int PopSize = 100;         // BestPop Ratio = 20% : B
            int NumberOfAct = DecisionVarNum;
            int MaxG = 100;                                        // maximum number of generations
            // SufficientRate sets the stagnation limit as a share of MaxG: 100 × 0.1 gives 10.
            double SufficientRate = 0.1;
            // --------------------------------------------------------------------------
            CreateFolder(SaveLoc);

            /* Parameter Settings */
            int VarNum = NumberOfAct;
            double meanF = 0.5;
            double stdvF = 0.1;
            double meanCR = 0.5;
            double stdvCR = 0.1;

            // Activities with equal early and late start have no float, so their start is fixed at
            // that time for the whole search.
            double[] LB = new double[DecisionVarNum];
            for (int i = 0; i < DecisionVarNum; ++i)
            {
                LB[i] = Early_Start[i, 0];
            }

            double[] UB = new double[DecisionVarNum];
            for (int i = 0; i < DecisionVarNum; ++i)
            {
                UB[i] = Late_Start[i, 0];
            }

            int MaxNFE0 = MaxG;
            double eps = 0.01;
            Random rand = new Random();
            double CF_best = 0;
            double[,] Act_TC_Option_best = new double[1, VarNum];
            double[,] Pop = MyDE.CreatePop(PopSize, VarNum, LB, UB);
            int g = 0;

            #region L_SHADE_PWI_UnConstrained

            /* Evaluate the First Act_TC_Option_best */
            Act_TC_Option_best = MyMatrix.ExtractMatrixRow(Pop, 0);
            // Population rows are 1 × n start vectors; Res_Leveling_ObjFun transposes them itself.
            CF_best = Res_Leveling_ObjFun(Act_TC_Option_best, ProjectInfo);
            double[,] CF_Pop = new double[PopSize, 1];
            List<double[,]> temp_Pop = new List<double[,]>();

            for (int i = 0; i < PopSize; ++i)
            {
                double CF = Res_Leveling_ObjFun(MyMatrix.ExtractMatrixRow(Pop, i), ProjectInfo);
                CF_Pop[i, 0] = CF;
            }
            for (int i = 1; i < PopSize; ++i)
            {
                double[,] Act_TC_Option_Pop = MyMatrix.ExtractMatrixRow(Pop, i);
                double CF_Pop_i = Res_Leveling_ObjFun(Act_TC_Option_Pop, ProjectInfo);
                if (CF_Pop_i < CF_best)
                {
                    CF_best = CF_Pop_i;
                    Act_TC_Option_best = MyMatrix.CopyMatrixValue(Act_TC_Option_Pop);
                }
            }

            /* Store the Best Cost Function Value */
            int[] BestID_Vec = MyMatrix.CreateIndexVector(PopSize);
            double[,] CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
            MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
            for (int i = 0; i < PopSize; ++i)
            {
                double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                temp_Pop.Add(Pop_i);
            }
            Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
            CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);
            double PBestRate = 0.2;
            // 0.2 × 100 gives 20 elite rows at the start.
            int NPBest = Convert.ToInt16(PBestRate * PopSize);  // convert to the number as row index .... therefore [NPBest-1]
            if (NPBest < 1) { NPBest = 1; }
            double[,] pBest = new double[NPBest, VarNum];
            for (int i = 0; i < NPBest; ++i)
            {
                for (int j = 0; j < VarNum; ++j)
                {
                    pBest[i, j] = Pop[i, j];
                }
            }

            int MaxEvalNum = MaxNFE0 * PopSize;
            int Eval_Num = 0;

            double[,] DeltaCF_DeltaXVar = new double[1, 2];
            double r_CFVar = 0;
            double r_XVar = 0;
            int H = 6;      // record the meanF(h) for the best 6 values 
            double[,] MFval = new double[1, H];
            double[,] MCval = new double[1, H];
            // Convert.ToInt16(100 × 0.1) = 10. Because the stagnation check begins at the fourth
            // generation, the run lasts at least 13 generations unless MaxG is smaller.
            int Max_Stag_Size = Convert.ToInt16(MaxNFE0 * SufficientRate);
            int StagNumber_Termin = 0;
            for (int i = 0; i < H; ++i)
            {
                MFval[0, i] = MyMatrix.GenerateGaussianRand(meanF, stdvF, rand);
                MCval[0, i] = MyMatrix.GenerateGaussianRand(meanCR, stdvCR, rand);
                if (MCval[0, i] > 1)
                {
                    MCval[0, i] = 1;
                }
                if (MCval[0, i] < 0)
                {
                    MCval[0, i] = 0;
                }
            }
            int H_ptr = 0;
            List<double> TrackBestObjFun = new List<double>();
            List<double[,]> TrackBestDecisionVar = new List<double[,]>();
            double[,] temp_DeltaX_n = new double[1, VarNum];
            // Each pass is one generation: mutate, cross over and select every row, update the
            // memory, sort and shrink, record the best, and build the pattern term.
            while ((g < MaxNFE0) && (StagNumber_Termin < Max_Stag_Size))
            {
                Console.WriteLine("g = {0}.", g);
                double[,] temp_DeltaCF_DeltaXVar = new double[1, 2];
                double[,] temp_DeltaCF = new double[1, 1];
                double[,] temp_DeltaX = new double[1, VarNum];

                temp_Pop.Clear();

                for (int i = 0; i < PopSize; ++i)
                {
                    int randH = MyMatrix.Randi(0, H - 1, rand);
                    int R1 = 0;
                    int R2 = 0;
                    while (R1 == R2)
                    {
                        R1 = rand.Next(PopSize);
                        R2 = rand.Next(PopSize);
                    }


                    double[] Y = new double[VarNum];
                    for (int j = 0; j < VarNum; ++j)
                    {
                        r_CFVar = MyMatrix.GenerateGaussianRand(MFval[0, randH], stdvF, rand);
                        double[,] Act_TC_Option_Elitist;
                        // Once the population reaches the 4-row floor, NPBest is 1 and this branch
                        // always uses the best so far.
                        if (pBest.GetLength(0) == 1)          // ensure that we do not have index = 0. index start from 1.
                        {
                            Act_TC_Option_Elitist = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                        }
                        else
                        {
                            int pBest_ID = MyMatrix.Randi(0, pBest.GetLength(0) - 1, rand);           // choose an individual from the pBest
                            Act_TC_Option_Elitist = MyMatrix.ExtractMatrixRow(pBest, pBest_ID);
                        }
                        // Example with start times: X = 4, elite 6, X_R1 = 5, X_R2 = 3, a pattern
                        // term of 0.4 and F = 0.5 give 4 + 1 + 1 + 0.2 = 6.2. If that is above the
                        // late start, the repair below pulls it back.
                        Y[j] = Pop[i, j] + r_CFVar * (Act_TC_Option_Elitist[0, j] - Pop[i, j]) + r_CFVar * (Pop[R1, j] - Pop[R2, j]) + r_CFVar * temp_DeltaX_n[0, j];

                        // normalize Y to stay within LB and UB 
                        if (Y[j] > UB[j])
                        {
                            Y[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                        if (Y[j] < LB[j])
                        {
                            Y[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                    }

                    double[] U = new double[VarNum];
                    r_XVar = MyMatrix.GenerateGaussianRand(MCval[0, randH], stdvCR, rand);
                    if (r_XVar > 1)
                    {
                        r_XVar = 1;
                    }
                    if (r_XVar < 0)
                    {
                        r_XVar = 0;
                    }
                    for (int j = 0; j < VarNum; ++j)
                    {
                        int randn = rand.Next(VarNum);
                        double randnum = rand.NextDouble();

                        // Each start is taken from Y with probability CR, or when its index
                        // matches the per-variable random draw; otherwise the parent's start is
                        // kept.
                        if ((randnum < r_XVar) || (j == randn))
                        {
                            U[j] = Y[j];
                        }
                        else if ((randnum >= r_XVar) || (j != randn))
                        {
                            U[j] = Pop[i, j];
                        }

                        if (Y[j] > UB[j])
                        {
                            Y[j] = (UB[j] + Pop[i, j]) / 2;
                        }
                        if (Y[j] < LB[j])
                        {
                            Y[j] = (LB[j] + Pop[i, j]) / 2;
                        }
                        if (U[j] > UB[j])
                        {
                            U[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                        if (U[j] < LB[j])
                        {
                            U[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                        }
                    }

                    // Calculate the cost functions of X and U : C_X, C_U
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, i);
                    double Pop_i_CF = Res_Leveling_ObjFun(Pop_i, ProjectInfo);
                    Eval_Num++;

                    double[,] Util_i = new double[1, U.Length];
                    for (int j = 0; j < U.Length; ++j)
                    {
                        Util_i[0, j] = U[j];
                    }
                    double Util_i_CF = Res_Leveling_ObjFun(Util_i, ProjectInfo);
                    Eval_Num++;

                    // A trial that strictly lowers the squared demand replaces the row; ties keep
                    // the parent.
                    if (Util_i_CF < Pop_i_CF)
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            Pop[i, j] = U[j];
                        }
                        CF_Pop[i, 0] = Util_i_CF;
                        DeltaCF_DeltaXVar[0, 0] = r_CFVar;
                        DeltaCF_DeltaXVar[0, 1] = r_XVar;
                        temp_DeltaCF_DeltaXVar = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF_DeltaXVar, DeltaCF_DeltaXVar);

                        double[,] temp_DeltaCFVal = new double[1, 1];
                        temp_DeltaCFVal[0, 0] = Math.Abs(Pop_i_CF - Util_i_CF);
                        temp_DeltaCF = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF, temp_DeltaCFVal);

                        double[,] temp_DeltaXVal = new double[1, VarNum];
                        for (int j = 0; j < VarNum; ++j)
                        {
                            temp_DeltaXVal[0, j] = U[j] - Pop_i[0, j];
                        }
                        temp_DeltaX = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaX, temp_DeltaXVal);
                    }

                    // Find the best individual in the Pop 
                    if ((Util_i_CF < Pop_i_CF) && (Util_i_CF < CF_best))
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            Pop[i, j] = U[j];
                            CF_best = Util_i_CF;
                            Act_TC_Option_best[0, j] = U[j];
                        }
                    }
                }
                if (temp_DeltaCF_DeltaXVar.GetLength(0) > 1)
                {
                    temp_DeltaCF_DeltaXVar = MyMatrix.RemoveFirstRow(temp_DeltaCF_DeltaXVar);
                }

                if (temp_DeltaCF.GetLength(0) > 1)
                {
                    temp_DeltaCF = MyMatrix.RemoveFirstRow(temp_DeltaCF);   // no need to use delta_X
                }

                // A generation with no successes leaves only the zero seed row, so this test fails
                // and the memory keeps its previous means.
                if ((temp_DeltaCF_DeltaXVar[0, 0] != 0) || (temp_DeltaCF_DeltaXVar[0, 1] != 0))
                {

                    if (temp_DeltaCF_DeltaXVar.GetLength(0) > 0)
                    {
                        double[,] temp_DeltaCFVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 0);
                        double[,] temp_DeltaXVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 1);

                        int temp_DataNum = temp_DeltaCF_DeltaXVar.GetLength(0);
                        double temp_Term1_1 = 0;
                        double temp_Term1_2 = 0;
                        for (int i1 = 0; i1 < temp_DataNum; ++i1)
                        {
                            // The weights add up to 1, so both sums are weighted averages of F²
                            // and F.
                            double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                            temp_Term1_1 = temp_Term1_1 + w_i_CFVar * temp_DeltaCFVar[i1, 0] * temp_DeltaCFVar[i1, 0];

                            temp_Term1_2 = temp_Term1_2 + w_i_CFVar * temp_DeltaCFVar[i1, 0];
                        }
                        double meanF_New_t = (temp_Term1_1) / (temp_Term1_2);

                        double temp_Term2_1 = 0;
                        double temp_Term2_2 = 0;
                        for (int i1 = 0; i1 < temp_DataNum; ++i1)
                        {
                            double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                            temp_Term2_1 = temp_Term2_1 + w_i_CFVar * temp_DeltaXVar[i1, 0] * temp_DeltaXVar[i1, 0];

                            temp_Term2_2 = temp_Term2_2 + w_i_CFVar * temp_DeltaXVar[i1, 0];
                        }
                        double meanCR_new_t = (temp_Term2_1) / (temp_Term2_2);

                        if (H_ptr > (H - 1))
                        {
                            H_ptr = 0;
                        }

                        MFval[0, H_ptr] = meanF_New_t;
                        MCval[0, H_ptr] = meanCR_new_t;
                        H_ptr = H_ptr + 1;
                    }
                }

                // Find best MF and MCR, exclude MDE and BnB size = SH model in this adaptation. Reduction of Pop size. compare NFE rather than g. linear reduction rate NPg = round[(((PN1 - PN0)*NFE)/MaxNFE) + PN0];
                BestID_Vec = MyMatrix.CreateIndexVector(PopSize);
                CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
                MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
                for (int i = 0; i < PopSize; ++i)
                {
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                    temp_Pop.Add(Pop_i);
                }

                Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
                CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);

                // Shrinks toward 4 rows instead of 20. Example: 100 rows and MaxEvalNum 10000.
                // After the first generation Eval_Num is 200, and (4 − 100) × 200 / 10000 = −1
                // gives 99. After the second, Eval_Num is 398, and (4 − 99) × 398 / 10000 = −3
                // gives 96.
                int temp_PopSize = Convert.ToInt16((4 - PopSize) * Eval_Num / MaxEvalNum + PopSize);
                if (temp_PopSize < 4)
                {
                    temp_PopSize = 4;
                }
                double[,] temp_Pop2 = new double[temp_PopSize, VarNum];
                double[,] temp_CF_Pop = new double[temp_PopSize, 1];
                for (int i = 0; i < temp_PopSize; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        temp_Pop2[i, j] = Pop[i, j];
                    }
                    temp_CF_Pop[i, 0] = CF_Pop[i, 0];
                }
                Pop = MyMatrix.CopyMatrixValue(temp_Pop2);
                CF_Pop = MyMatrix.CopyMatrixValue(temp_CF_Pop);
                PopSize = temp_PopSize;

                // At the 4-row floor, 0.2 × 4 = 0.8 rounds to 1, so from then on the mutation
                // follows the best so far instead of a random elite row.
                NPBest = Convert.ToInt16(PBestRate * PopSize);
                if (NPBest < 1)
                {
                    NPBest = 1;
                }
                pBest = MyMatrix.GenerateOnesMatrix(NPBest, VarNum);     //create the best vector population values
                for (int i = 0; i < NPBest; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        pBest[i, j] = Pop[i, j];
                    }
                }

                // Record the g_best 
                Console.WriteLine("Best CF = {0}.", CF_best);                  // print the best result every t iteration
                TrackBestObjFun.Add(CF_best);
                double[,] TrackBestx = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                TrackBestDecisionVar.Add(TrackBestx);

                /* Termination Rule  STAG = nu times */
                if (g > 2)
                {
                    if (TrackBestObjFun[g] < TrackBestObjFun[g - 1])
                    {
                        StagNumber_Termin = 0;
                    }
                    else
                    {
                        StagNumber_Termin = StagNumber_Termin + 1;
                    }
                }
                /* Pattern Search */
                int k_NumSample = 3;
                double[,] PastSample = new double[k_NumSample, VarNum];  // store the 3 past collection 
                temp_DeltaX_n = new double[1, VarNum];
                // Example of the pattern term: moves of 1.0, 0.5 and −0.3 for one start average to
                // 0.4, and next generation that start's mutation adds F × 0.4.
                if (temp_DeltaX.GetLength(0) >= (k_NumSample + 1))       // first row = 0
                {
                    temp_DeltaX = MyMatrix.RemoveFirstRow(temp_DeltaX);
                    for (int i1 = 0; i1 < k_NumSample; ++i1)
                    {
                        for (int j1 = 0; j1 < VarNum; ++j1)
                        {
                            PastSample[i1, j1] = temp_DeltaX[i1, j1];
                        }
                    }
                    for (int j1 = 0; j1 < VarNum; ++j1)
                    {
                        for (int i1 = 0; i1 < k_NumSample; ++i1)
                        {
                            temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] + PastSample[i1, j1];
                        }
                        temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] / PastSample.GetLength(0);
                    }
                }
                g++;
            }
            #endregion

            Console.WriteLine("________________Optimization Result_______________");
            double[,] Best_Sol_Rounded = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
            for (int i = 0; i < Best_Sol_Rounded.GetLength(1); ++i)
            {
                Best_Sol_Rounded[0, i] = Math.Round(Act_TC_Option_best[0, i], 0);
            }
            Console.WriteLine("Best_Sol_Rounded = ");
            MyMatrix.PrintMatrix(Best_Sol_Rounded);
            Console.WriteLine("Best_CF = {0}.", CF_best);

            // Passes the rounded best starts, still a 1 × n row, to CPM_Scheduling_Result.
            CPM_Scheduling_Result(Best_Sol_Rounded, ProjectInfo);

            double[,] TrackBestObjFun_Mat = new double[TrackBestObjFun.Count, 1];
            int counter_x1 = 0;
            foreach (double x1 in TrackBestObjFun)
            {
                TrackBestObjFun_Mat[counter_x1, 0] = x1;
                counter_x1++;
            }

            double[,] TrackBestDecisionVar_Mat = new double[TrackBestDecisionVar.Count, VarNum];
            int counter_x2 = 0;
            foreach (var x2 in TrackBestDecisionVar)
            {
                for (int j = 0; j < VarNum; ++j)
                {
                    TrackBestDecisionVar_Mat[counter_x2, j] = x2[0, j];
                }
                counter_x2++;
            }

            // Both files hold one row per completed generation, in generation order.
            MyMatrix.WriteMatrixToCsvFile(TrackBestObjFun_Mat, SaveLoc + "TrackBestCF_Mat.csv");
            MyMatrix.WriteMatrixToCsvFile(TrackBestDecisionVar_Mat, SaveLoc + "TrackBestSol_Mat.csv");
        }
        #endregion


        #region CPM_Scheduling
        /// <summary>
        /// Runs the critical path forward and backward passes on the durations in column 0. It
        /// returns early start, early finish, late start, late finish, the early-start demand
        /// profile and the late-start demand profile, in that order. The backward pass starts from
        /// the last row, whose late finish is set to its early finish, so the last row must be the
        /// project's finish activity. Both profiles, with a label per row, are also written to
        /// CPM_SchedulingResult/ResourceProfile_ES_LS.csv under Form1.GlobalData.savedFileLoc.
        /// </summary>
        public static List<double[,]> CPM_SchedulingV2(double[,] ProjectInfo)
        {
            double[,] ActDuration = MyMatrix.ExtractMatrixColumn(ProjectInfo, 0);
            double[,] ActResDemand = MyMatrix.ExtractMatrixColumn(ProjectInfo, 1);
            double[,] ProjectData = MyMatrix.CopyMatrixValue(ProjectInfo);                          // read the project data

            // here we remove the first activity 
            for (int i = 0; i < 2; ++i)
            {
                ProjectData = MyMatrix.RemoveFirstColumn(ProjectData);    // remove the first column    
            }

            // convert project data to double precedence matrix 
            double[,] Precedence_Matrix = ConvertPredActListToPredMat(ProjectData);
            // The activity count is the size of the square precedence matrix, which equals the
            // number of table rows.
            int ProjectActSize = Precedence_Matrix.GetLength(0);            // number of project activity = size of the square matrix 

            double[,] Early_Start = new double[ProjectActSize, 1];
            double[,] Early_Finish = new double[ProjectActSize, 1];

            // Activity 0 starts at 0, and its early finish equals its own duration.
            Early_Start[0, 0] = 0;
            Early_Finish[0, 0] = Early_Start[0, 0] + ActDuration[0, 0];

            // The forward pass works as in ComputeProjectTotalDuration, but takes durations from
            // the table itself. Predecessors must sit on lower rows than the activities that list
            // them.
            for (int i = 1; i < ProjectActSize; ++i)
            {
                // find all preceeding activities of the ith activity ! 
                List<int> PredActList = new List<int>();
                for (int j = 0; j < ProjectActSize; ++j)
                {
                    if (Precedence_Matrix[i, j] == 1)
                    {
                        PredActList.Add(j);             //zero element ! 
                    }
                }

                double[,] SelectActEFinish = new double[PredActList.Count, 1];
                if (PredActList.Count == 1)
                {
                    SelectActEFinish[0, 0] = Early_Start[PredActList[0], 0] + ActDuration[PredActList[0], 0];
                    Early_Start[i, 0] = SelectActEFinish[0, 0];
                    Early_Finish[i, 0] = Early_Start[i, 0] + ActDuration[i, 0];
                }
                // With several predecessors, the latest finish sets the start; for example,
                // finishes of 2 and 6 give a start of 6.
                if (PredActList.Count > 1)
                {
                    double mymax = 0.0;
                    for (int k = 0; k < PredActList.Count; ++k)
                    {
                        SelectActEFinish[k, 0] = Early_Start[PredActList[k], 0] + ActDuration[PredActList[k], 0];
                        if (SelectActEFinish[k, 0] > mymax)
                        {
                            mymax = SelectActEFinish[k, 0];
                        }
                    }
                    Early_Start[i, 0] = mymax;
                    Early_Finish[i, 0] = Early_Start[i, 0] + ActDuration[i, 0];
                }
            }

            // After transposing, row i marks the activities that list i as a predecessor, that is,
            // its successors.
            double[,] Predecessor_Matrix = MyMatrix.TransposeMatrix(Precedence_Matrix);
            double[,] Late_Start = new double[ProjectActSize, 1];
            double[,] Late_Finish = new double[ProjectActSize, 1];
            Late_Finish[ProjectActSize - 1, 0] = Early_Finish[ProjectActSize - 1, 0];
            Late_Start[ProjectActSize - 1, 0] = Late_Finish[ProjectActSize - 1, 0] - ActDuration[ProjectActSize - 1, 0];

            // The backward pass runs from the second-to-last row down; successors sit on higher
            // rows, so their late starts are already known. Example: durations 2, 4 and 3 with
            // project end 9 give late finishes 9, 6 and min(2, 6) = 2. Activity 0 then has a late
            // start of 0 and zero float.
            for (int i = ProjectActSize - 2; i >= 0; --i)
            {
                // find the list of succeeding activities 
                List<int> SuccActList = new List<int>();
                for (int j = 0; j < ProjectActSize; ++j)
                {
                    if (Predecessor_Matrix[i, j] == 1)
                    {
                        SuccActList.Add(j);             //zero element ! 
                    }
                }
                int NumSuccAct = SuccActList.Count;
                double[,] LStartSuccAct = new double[NumSuccAct, 1];

                for (int k = 0; k < NumSuccAct; ++k)
                {
                    LStartSuccAct[k, 0] = Late_Start[SuccActList[k], 0];
                }
                // The late finish is the earliest late start among the successors.
                Late_Finish[i, 0] = MyMatrix.FindMinMatrix(LStartSuccAct);
                Late_Start[i, 0] = Late_Finish[i, 0] - ActDuration[i, 0];
            }

            MyMatrix.Append_Two_Matrix_Xaxis(Early_Start, Early_Finish);
            MyMatrix.Append_Two_Matrix_Xaxis(Late_Start, Late_Finish);           /// use this as the constraint to search ! 

            List<double[,]> CPM_Result = new List<double[,]>();

            CPM_Result.Add(Early_Start);
            CPM_Result.Add(Early_Finish);
            CPM_Result.Add(Late_Start);
            CPM_Result.Add(Late_Finish);

            // ------------- Generate the Schedule Map ----------------------------------

            int EndTimeIdx = Late_Finish.GetLength(0);
            // The profile horizon is the last activity's late finish, which equals its early
            // finish and therefore the project length.
            int MaxEFinish = Convert.ToInt16(Late_Finish[EndTimeIdx - 1, 0]);
            double[,] CPM_Early_Start_ResourceMap = new double[EndTimeIdx, MaxEFinish];
            for (int i = 0; i < EndTimeIdx; ++i)
            {
                // Early-start profile: each activity's demand fills the units from its early start
                // through its early finish − 1.
                for (int j = Convert.ToInt16(Early_Start[i, 0]); j < Convert.ToInt16(Early_Finish[i, 0]); ++j)
                {
                    CPM_Early_Start_ResourceMap[i, j] = ActResDemand[i, 0];
                }
            }

            // Sum over columns 
            double[,] CPM_Early_Start_Instanstaneous_Res_Demand = new double[1, MaxEFinish];
            for (int i = 0; i < MaxEFinish; ++i)
            {
                double[,] Temp_Acts_Res = MyMatrix.ExtractMatrixColumn(CPM_Early_Start_ResourceMap, i);
                CPM_Early_Start_Instanstaneous_Res_Demand[0, i] = MyMatrix.SumMatrixElement(Temp_Acts_Res);
            }

            double[,] CPM_Late_Start_ResourceMap = new double[EndTimeIdx, MaxEFinish];
            for (int i = 0; i < EndTimeIdx; ++i)
            {
                // Late-start profile: the same fill, using late start and late finish; the same
                // horizon fits because no late finish exceeds the project end.
                for (int j = Convert.ToInt16(Late_Start[i, 0]); j < Convert.ToInt16(Late_Finish[i, 0]); ++j)
                {
                    CPM_Late_Start_ResourceMap[i, j] = ActResDemand[i, 0];
                }
            }

            // Sum over columns 
            double[,] CPM_Late_Start_Instanstaneous_Res_Demand = new double[1, MaxEFinish];
            for (int i = 0; i < MaxEFinish; ++i)
            {
                double[,] Temp_Acts_Res = MyMatrix.ExtractMatrixColumn(CPM_Late_Start_ResourceMap, i);
                CPM_Late_Start_Instanstaneous_Res_Demand[0, i] = MyMatrix.SumMatrixElement(Temp_Acts_Res);
            }

            // These become entries 4 and 5 of the result; callers read all six entries by
            // position.
            CPM_Result.Add(CPM_Early_Start_Instanstaneous_Res_Demand);
            CPM_Result.Add(CPM_Late_Start_Instanstaneous_Res_Demand);

            //------------------------------------------------------
            #region All_CPM_Result
            CreateFolder(Form1.GlobalData.savedFileLoc + "CPM_SchedulingResult/");
                                             
            // Row 0 is the early-start profile and row 1 the late-start profile; both have
            // MaxEFinish columns, so they stack.
            double[,] ResourceProfile = MyMatrix.Append_Two_Matrix_Yaxis(CPM_Early_Start_Instanstaneous_Res_Demand, CPM_Late_Start_Instanstaneous_Res_Demand);

            int RowCount_x2 = ResourceProfile.GetLength(0);
            int ColCount_x2 = ResourceProfile.GetLength(1);
            string[,] Elem_Mat_x2 = new string[RowCount_x2, ColCount_x2];
            for (int i = 0; i < RowCount_x2; ++i)
            {
                for (int j = 0; j < ColCount_x2; ++j)
                {
                    Elem_Mat_x2[i, j] = Convert.ToString(ResourceProfile[i, j]);
                }
            }
            // Adds a label column in front, so each CSV row holds one text cell followed by
            // MaxEFinish numbers.
            Elem_Mat_x2 = MyMatrix.Append_Two_Matrix_Xaxis(new string[,] { { "Early Start Schedule" }, { "Late Start Schedule" } }, Elem_Mat_x2);
            MyMatrix.WriteMatrixToCsvFile(Elem_Mat_x2, Form1.GlobalData.savedFileLoc + "CPM_SchedulingResult/ResourceProfile_ES_LS.csv");
            #endregion
            //------------------------------------------------------

            return CPM_Result;

        }
        #endregion

        #region ConvertPredActListToPredMat
        /// <summary>
        /// Builds an n × n 0/1 matrix from rows of 1-based predecessor numbers. A value p &gt; 0 in
        /// row i sets column p − 1, and zeros pad shorter lists. Row 0 is skipped, so the first
        /// activity never has predecessors. Example: row 3 holding 1, 2 and 0 sets [3, 0] and [3,
        /// 1]; every number must lie between 1 and n, or the write falls outside the matrix.
        /// </summary>
        public static double[,] ConvertPredActListToPredMat(double[,] Prec_ActMat)
        {
            int numRow = Prec_ActMat.GetLength(0);
            double[,] myArray = new double[numRow, numRow];            // the first one is dummy variable
            // Starts at 1, so anything listed in row 0 is ignored.
            for (int i = 1; i < numRow; ++i)
            {
                for (int j = 0; j < Prec_ActMat.GetLength(1); ++j)
                {
                    if (Prec_ActMat[i, j] > 0)
                    {
                        // Convert.ToInt16 rounds a fractional number to the nearest integer, with
                        // ties going to even, before the − 1 shift to a 0-based column.
                        myArray[i, Convert.ToInt16(Prec_ActMat[i, j]) - 1] = 1; //first row does not have precendence relationship
                    }
                }
            }
            return myArray;
        }
        #endregion

        /// <summary>
        /// Creates FolderLoc, including any missing parent folders, when it does not exist yet; an
        /// existing folder is left as it is.
        /// </summary>
        public static void CreateFolder(string FolderLoc)
        {
            if (!Directory.Exists(FolderLoc))
            {
                Directory.CreateDirectory(FolderLoc);
            }
        }

        //////////////////////////////////////////// DIFFERENTIAL EVOLUTION /////////////////////////

        #region My DE
        private class MyDE
        {

            #region DFP_Uncon
            /// <summary>
            /// DE on the OptProb0 test function. With probability about 0.2, an individual takes a
            /// Lévy-sized step scaled by its distance to the best so far; otherwise it takes a
            /// DE/rand/1 move with binomial crossover. Runs g_max generations and returns the best
            /// vector found. Best starts as all zeros, so the early Lévy steps measure distance
            /// from the origin.
            /// </summary>
            public static double[] DFP_Uncon(int D, int PS, double Fmean, double Fstd, double CR, double[] LB, double[] UB, int g_max)
            {
                double eps = 0.01;
                Random rand = new Random();
                // 1e30 lies above any cost of the test function, so the first trial that beats its
                // parent also becomes the best.
                double CF_best = 1e30;
                double[] Best = new double[D];
                double[,] Pop = CreatePop(PS, D, LB, UB);

                int g = 0;
                double[] U = new double[D];
                while (g < g_max)
                {
                    System.Console.WriteLine("g = {0}.", g);
                    for (int i = 0; i < PS; ++i)
                    {
                        // ProbModel > 0.8 occurs for about 20% of draws; the two conditions are
                        // exclusive, so exactly one branch builds U.
                        double ProbModel = rand.NextDouble();
                        if (ProbModel > 0.8)
                        {
                            double[,] X = MyMatrix.ExtractMatrixRow(Pop, i);
                            double[] myLevy = Levy(D, rand);
                            double[] myDist = new double[D];
                            for (int j = 0; j < D; ++j)
                            {
                                // Each step is proportional to X − Best, so an individual sitting
                                // at the best does not move in this branch.
                                myDist[j] = myLevy[j] * (X[0, j] - Best[j]);
                                U[j] = X[0, j] + myDist[j];
                            }
                        }
                        if (ProbModel <= 0.8)
                        {
                            int R1 = 0;
                            int R2 = 0;
                            int R3 = 0;
                            // Draws three different rows; PS must be at least 3 or this loop never
                            // ends. Any of them may be row i itself.
                            while ((R1 == R2) || (R1 == R3) || (R2 == R3))
                            {
                                R1 = rand.Next(PS);
                                R2 = rand.Next(PS);
                                R3 = rand.Next(PS);
                            }

                            double[] Y = new double[D];
                            for (int j = 0; j < D; ++j)
                            {
                                double r_DE = MyMatrix.GenerateGaussianRand(Fmean, Fstd, rand);
                                // DE/rand/1: Y = X_R1 + F(X_R2 − X_R3), with F drawn for each
                                // variable from a normal distribution with mean Fmean and
                                // deviation Fstd.
                                Y[j] = Pop[R1, j] + r_DE * (Pop[R2, j] - Pop[R3, j]);

                                // normalize Y to stay within LB and UB 
                                if (Y[j] > UB[j])
                                {
                                    Y[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                                }
                                if (Y[j] < LB[j])
                                {
                                    Y[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                                }
                            }

                            for (int j = 0; j < D; ++j)
                            {
                                int R4 = rand.Next(D);
                                double R5 = rand.NextDouble();

                                // Binomial crossover with a fixed CR; the per-variable index draw
                                // gives each gene one more chance to come from Y.
                                if ((R5 < CR) || (j == R4))
                                {
                                    U[j] = Y[j];
                                }
                                else if ((R5 >= CR) || (j != R4))
                                {
                                    U[j] = Pop[i, j];
                                }
                                if (U[j] > UB[j])
                                {
                                    U[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                                }
                                if (U[j] < LB[j])
                                {
                                    U[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                                }
                            }
                        }
                        // Calculate the cost functions of X and U : C_X, C_U                    
                        double C_X = OptProb0.CF_Eval(MyMatrix.ExtractMatrixRow(Pop, i));
                        // The trial is scored through the array overload, the parent through the 1
                        // × D matrix overload; both use the same formula.
                        double C_U = OptProb0.CF_Eval(U);

                        // Only strictly cheaper trials replace the parent.
                        if (C_U < C_X)
                        {
                            for (int j = 0; j < D; ++j)
                            {
                                Pop[i, j] = U[j];
                            }
                        }
                        // Find the best individual in the Pop 
                        if ((C_U < C_X) && (C_U < CF_best))
                        {
                            for (int j = 0; j < D; ++j)
                            {
                                Pop[i, j] = U[j];
                                CF_best = C_U;
                                Best[j] = U[j];
                            }
                        }
                    }
                    System.Console.WriteLine("Best CF = {0}.", CF_best);
                    g++;
                }

                return Best;
            }
            #endregion DFP_Uncon

            #region DE_Uncon
            /// <summary>
            /// Classic DE/rand/1/bin on OptProb0. For g_max generations, each row gets a mutant
            /// from three distinct random rows, crossover with a fixed CR and greedy replacement,
            /// and the best vector is returned. Unlike the L-SHADE loops, it keeps the population
            /// size and parameters fixed and never sorts.
            /// </summary>
            public static double[] DE_Uncon(int D, int PS, double Fmean, double Fstd, double CR, double[] LB, double[] UB, int g_max)
            {
                /* Parameter Settings */
                double eps = 0.01;
                Random rand = new Random();
                double CF_best = 1e30;
                double[] Best = new double[D];
                double[,] Pop = CreatePop(PS, D, LB, UB);
                for (int g = 0; g < g_max; ++g)
                {
                    System.Console.WriteLine("g = {0}.", g);
                    for (int i = 0; i < PS; ++i)
                    {
                        int R1 = 0;
                        int R2 = 0;
                        int R3 = 0;
                        // Same rule as in DFP_Uncon: at least three rows are needed for three
                        // distinct indices.
                        while ((R1 == R2) || (R1 == R3) || (R2 == R3))
                        {
                            R1 = rand.Next(PS);
                            R2 = rand.Next(PS);
                            R3 = rand.Next(PS);
                        }

                        double[] Y = new double[D];
                        for (int j = 0; j < D; ++j)
                        {
                            double r_DE = MyMatrix.GenerateGaussianRand(Fmean, Fstd, rand);
                            // Example: X_R1 = 2, X_R2 = 5, X_R3 = 1 and F = 0.5 give 2 + 2 = 4; a
                            // result outside the bounds is pulled back to within 1% of the range.
                            Y[j] = Pop[R1, j] + r_DE * (Pop[R2, j] - Pop[R3, j]);

                            // normalize Y to stay within LB and UB 
                            if (Y[j] > UB[j])
                            {
                                Y[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                            if (Y[j] < LB[j])
                            {
                                Y[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                        }
                        double[] U = new double[D];
                        for (int j = 0; j < D; ++j)
                        {
                            int R4 = rand.Next(D);
                            double R5 = rand.NextDouble();

                            // Each gene is taken from the mutant with probability CR, or when its
                            // index matches the random draw.
                            if ((R5 < CR) || (j == R4))
                            {
                                U[j] = Y[j];
                            }
                            else if ((R5 >= CR) || (j != R4))
                            {
                                U[j] = Pop[i, j];
                            }

                            if (U[j] > UB[j])
                            {
                                U[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                            if (U[j] < LB[j])
                            {
                                U[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                        }
                        // Calculate the cost functions of X and U : C_X, C_U                    
                        double C_X = OptProb0.CF_Eval(MyMatrix.ExtractMatrixRow(Pop, i));
                        double C_U = OptProb0.CF_Eval(U);

                        // Greedy replacement; the best is updated in the next block only when the
                        // trial also beats it.
                        if (C_U < C_X)
                        {
                            for (int j = 0; j < D; ++j)
                            {
                                Pop[i, j] = U[j];
                            }
                        }
                        // Find the best individual in the Pop 
                        if ((C_U < C_X) && (C_U < CF_best))
                        {
                            for (int j = 0; j < D; ++j)
                            {
                                Pop[i, j] = U[j];
                                CF_best = C_U;
                                Best[j] = U[j];
                            }
                        }
                    }
                    System.Console.WriteLine("Best CF = {0}.", CF_best);
                }
                return Best;
            }
            #endregion DE_Uncon

            #region L_Shade_Uncon
            /// <summary>
            /// L-SHADE on OptProb0 without the pattern term. It uses current-to-pbest mutation and
            /// a six-slot memory of F and CR means, then sorts and shrinks the population toward 4
            /// rows. It stops after MaxG generations, or after Convert.ToInt16(MaxG × MaxStagRatio)
            /// generations without improvement. A stopwatch times the run, and the elapsed
            /// milliseconds go to ComputeTime.csv next to the history files.
            /// </summary>
            public static double[,] L_Shade_Uncon(int PopSize, int VarNum, int MaxG, string SaveLoc, double MaxStagRatio)
            {
                System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
                CreateFolder(SaveLoc);
                /* Parameter Settings */
                int D = VarNum;
                int PS = PopSize;
                double Fmean = 0.5;
                double Fstd = 0.1;
                double CRmean = 0.5;
                double CRstd = 0.1;
                // The bounds come from the test problem, so VarNum must equal its two variables.
                double[] LB = OptProb0.GetLB();     // Constrained Problem 1       
                double[] UB = OptProb0.GetUB();
                int MaxNFE0 = MaxG;

                double eps = 0.01;
                Random rand = new Random();
                double CF_best = 0;
                double[,] Act_TC_Option_best = new double[1, D];
                double[,] Pop = CreatePop(PS, D, LB, UB);
                int g = 0;

                #region L_SHADE_UConstrained
                /* Evaluate the First Act_TC_Option_best */
                Act_TC_Option_best = MyMatrix.ExtractMatrixRow(Pop, 0);
                // The first row seeds the best; later rows replace it only when strictly cheaper.
                CF_best = OptProb0.CF_Eval(Act_TC_Option_best);
                double[,] CF_Pop = new double[PS, 1];
                List<double[,]> temp_Pop = new List<double[,]>();

                for (int i = 0; i < PS; ++i)
                {
                    double CF = OptProb0.CF_Eval(MyMatrix.ExtractMatrixRow(Pop, i));
                    CF_Pop[i, 0] = CF;
                }
                for (int i = 1; i < PS; ++i)
                {
                    double[,] Act_TC_Option_Pop = MyMatrix.ExtractMatrixRow(Pop, i);
                    double CF_Pop_i = OptProb0.CF_Eval(Act_TC_Option_Pop);
                    if (CF_Pop_i < CF_best)
                    {
                        CF_best = CF_Pop_i;
                        Act_TC_Option_best = MyMatrix.CopyMatrixValue(Act_TC_Option_Pop);
                    }
                }

                /* Store the Best Cost Function Value */
                int[] BestID_Vec = MyMatrix.CreateIndexVector(PS);
                double[,] CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
                MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
                for (int i = 0; i < PS; ++i)
                {
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                    temp_Pop.Add(Pop_i);
                }
                Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
                CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);
                double PBestRate = 0.2;
                int NPBest = Convert.ToInt16(PBestRate * PS);  // convert to the number as row index .... therefore [NPBest-1]
                if (NPBest < 1) { NPBest = 1; }
                double[,] pBest = new double[NPBest, VarNum];
                for (int i = 0; i < NPBest; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        pBest[i, j] = Pop[i, j];
                    }
                }

                // Evaluation budget for the shrink formula: MaxG times the starting population
                // size.
                int MaxNFE = MaxNFE0 * PS;
                int Eval_Num = 0;

                double[,] DeltaCF_DeltaXVar = new double[1, 2];
                double r_CFVar = 0;
                double r_XVar = 0;
                int H = 6;      // record the meanF(h) for the best 6 values 
                double[,] MFval = new double[1, H];
                double[,] MCval = new double[1, H];
                // Example: MaxG 200 with MaxStagRatio 0.5 allows 100 generations in a row without
                // improvement.
                int Max_Stag_Size = Convert.ToInt16(MaxNFE0 * MaxStagRatio);
                int StagNumber_Termin = 0;
                for (int i = 0; i < H; ++i)
                {
                    MFval[0, i] = MyMatrix.GenerateGaussianRand(Fmean, Fstd, rand);
                    MCval[0, i] = MyMatrix.GenerateGaussianRand(CRmean, CRstd, rand);
                    if (MCval[0, i] > 1)
                    {
                        MCval[0, i] = 1;
                    }
                    if (MCval[0, i] < 0)
                    {
                        MCval[0, i] = 0;
                    }
                }
                int H_ptr = 0;
                List<double> TrackBestObjFun = new List<double>();
                List<double[,]> TrackBestDecisionVar = new List<double[,]>();
                while ((g < MaxNFE0) && (StagNumber_Termin < Max_Stag_Size))
                {
                    System.Console.WriteLine("g = {0}.", g);
                    double[,] temp_DeltaCF_DeltaXVar = new double[1, 2];
                    double[,] temp_DeltaCF = new double[1, 1];  // no need for temp_deltaX

                    temp_Pop.Clear();

                    for (int i = 0; i < PS; ++i)
                    {
                        int randH = MyMatrix.Randi(0, H - 1, rand);
                        int R1 = 0;
                        int R2 = 0;
                        while (R1 == R2)
                        {
                            R1 = rand.Next(PS);
                            R2 = rand.Next(PS);
                        }


                        double[] Y = new double[VarNum];
                        for (int j = 0; j < VarNum; ++j)
                        {
                            r_CFVar = MyMatrix.GenerateGaussianRand(MFval[0, randH], Fstd, rand);
                            double[,] Act_TC_Option_Elitist;
                            if (pBest.GetLength(0) == 1)          // ensure that we do not have index = 0. index start from 1.
                            {
                                Act_TC_Option_Elitist = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                            }
                            else
                            {
                                int pBest_ID = MyMatrix.Randi(0, pBest.GetLength(0) - 1, rand);           // choose an individual from the pBest
                                Act_TC_Option_Elitist = MyMatrix.ExtractMatrixRow(pBest, pBest_ID);
                            }
                            // Mutation without the pattern term: Y = X + F(elite − X) + F(X_R1 −
                            // X_R2).
                            Y[j] = Pop[i, j] + r_CFVar * (Act_TC_Option_Elitist[0, j] - Pop[i, j]) + r_CFVar * (Pop[R1, j] - Pop[R2, j]);

                            // normalize Y to stay within LB and UB 
                            if (Y[j] > UB[j])
                            {
                                Y[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                            if (Y[j] < LB[j])
                            {
                                Y[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                        }

                        double[] U = new double[VarNum];
                        r_XVar = MyMatrix.GenerateGaussianRand(MCval[0, randH], CRstd, rand);
                        if (r_XVar > 1)
                        {
                            r_XVar = 1;
                        }
                        if (r_XVar < 0)
                        {
                            r_XVar = 0;
                        }
                        for (int j = 0; j < VarNum; ++j)
                        {
                            int randn = rand.Next(VarNum);
                            double randnum = rand.NextDouble();

                            if ((randnum < r_XVar) || (j == randn))
                            {
                                U[j] = Y[j];
                            }
                            else if ((randnum >= r_XVar) || (j != randn))
                            {
                                U[j] = Pop[i, j];
                            }

                            if (Y[j] > UB[j])
                            {
                                Y[j] = (UB[j] + Pop[i, j]) / 2;
                            }
                            if (Y[j] < LB[j])
                            {
                                Y[j] = (LB[j] + Pop[i, j]) / 2;
                            }

                            if (U[j] > UB[j])
                            {
                                U[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                            if (U[j] < LB[j])
                            {
                                U[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                        }

                        // Calculate the cost functions of X and U : C_X, C_U
                        double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, i);
                        double Pop_i_CF = OptProb0.CF_Eval(Pop_i);
                        Eval_Num++;

                        double Util_i_CF = OptProb0.CF_Eval(U);
                        Eval_Num++;

                        // A strictly cheaper trial replaces its parent, and its F, CR and cost
                        // drop feed the memory update.
                        if (Util_i_CF < Pop_i_CF)
                        {
                            for (int j = 0; j < VarNum; ++j)
                            {
                                Pop[i, j] = U[j];
                            }
                            CF_Pop[i, 0] = Util_i_CF;
                            DeltaCF_DeltaXVar[0, 0] = r_CFVar;
                            DeltaCF_DeltaXVar[0, 1] = r_XVar;
                            temp_DeltaCF_DeltaXVar = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF_DeltaXVar, DeltaCF_DeltaXVar);

                            double[,] temp_DeltaCFVal = new double[1, 1];
                            temp_DeltaCFVal[0, 0] = Math.Abs(Pop_i_CF - Util_i_CF);
                            temp_DeltaCF = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF, temp_DeltaCFVal);
                        }

                        // Find the best individual in the Pop 
                        if ((Util_i_CF < Pop_i_CF) && (Util_i_CF < CF_best))
                        {
                            for (int j = 0; j < VarNum; ++j)
                            {
                                Pop[i, j] = U[j];
                                CF_best = Util_i_CF;
                                Act_TC_Option_best[0, j] = U[j];
                            }
                        }
                    }
                    if (temp_DeltaCF_DeltaXVar.GetLength(0) > 1)
                    {
                        temp_DeltaCF_DeltaXVar = MyMatrix.RemoveFirstRow(temp_DeltaCF_DeltaXVar);
                    }
                    if (temp_DeltaCF.GetLength(0) > 1)
                    {
                        temp_DeltaCF = MyMatrix.RemoveFirstRow(temp_DeltaCF);
                    }

                    // If no trial succeeded, the zero seed row remains and the memory keeps its
                    // old means.
                    if ((temp_DeltaCF_DeltaXVar[0, 0] != 0) || (temp_DeltaCF_DeltaXVar[0, 1] != 0))
                    {

                        if (temp_DeltaCF_DeltaXVar.GetLength(0) > 0)
                        {
                            double[,] temp_DeltaCFVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 0);
                            double[,] temp_DeltaXVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 1);

                            int temp_DataNum = temp_DeltaCF_DeltaXVar.GetLength(0);
                            double temp_Term1_1 = 0;
                            double temp_Term1_2 = 0;
                            for (int i1 = 0; i1 < temp_DataNum; ++i1)
                            {
                                double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                                temp_Term1_1 = temp_Term1_1 + w_i_CFVar * temp_DeltaCFVar[i1, 0] * temp_DeltaCFVar[i1, 0];

                                temp_Term1_2 = temp_Term1_2 + w_i_CFVar * temp_DeltaCFVar[i1, 0];
                            }
                            double meanF_New_t = (temp_Term1_1) / (temp_Term1_2);

                            double temp_Term2_1 = 0;
                            double temp_Term2_2 = 0;
                            for (int i1 = 0; i1 < temp_DataNum; ++i1)
                            {
                                double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                                temp_Term2_1 = temp_Term2_1 + w_i_CFVar * temp_DeltaXVar[i1, 0] * temp_DeltaXVar[i1, 0];

                                temp_Term2_2 = temp_Term2_2 + w_i_CFVar * temp_DeltaXVar[i1, 0];
                            }
                            double meanCR_new_t = (temp_Term2_1) / (temp_Term2_2);

                            if (H_ptr > (H - 1))
                            {
                                H_ptr = 0;
                            }

                            MFval[0, H_ptr] = meanF_New_t;
                            MCval[0, H_ptr] = meanCR_new_t;
                            H_ptr = H_ptr + 1;
                        }
                    }

                    // Find best MF and MCR, exclude MDE and BnB size = SH model in this adaptation. Reduction of Pop size. compare NFE rather than g. linear reduction rate NPg = round[(((PN1 - PN0)*NFE)/MaxNFE) + PN0];
                    BestID_Vec = MyMatrix.CreateIndexVector(PS);
                    CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
                    MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
                    for (int i = 0; i < PS; ++i)
                    {
                        double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                        temp_Pop.Add(Pop_i);
                    }

                    Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
                    CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);

                    // Example: PS 50 and MaxG 100 give a MaxNFE of 5000. After the first
                    // generation, Eval_Num 100 gives (4 − 50) × 100 / 5000 = 0, so 50 rows remain.
                    // After the second, Eval_Num 200 gives −9200 / 5000 = −1, leaving 49.
                    int temp_PopSize = Convert.ToInt16((4 - PS) * Eval_Num / MaxNFE + PS);
                    if (temp_PopSize < 4)
                    {
                        temp_PopSize = 4;
                    }
                    double[,] temp_Pop2 = new double[temp_PopSize, VarNum];
                    double[,] temp_CF_Pop = new double[temp_PopSize, 1];
                    for (int i = 0; i < temp_PopSize; ++i)
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            temp_Pop2[i, j] = Pop[i, j];
                        }
                        temp_CF_Pop[i, 0] = CF_Pop[i, 0];
                    }
                    Pop = MyMatrix.CopyMatrixValue(temp_Pop2);
                    CF_Pop = MyMatrix.CopyMatrixValue(temp_CF_Pop);
                    PS = temp_PopSize;

                    // Near the 4-row floor, NPBest rounds to 1 and the mutation follows the best
                    // so far.
                    NPBest = Convert.ToInt16(PBestRate * PS);
                    if (NPBest < 1)
                    {
                        NPBest = 1;
                    }
                    pBest = MyMatrix.GenerateOnesMatrix(NPBest, VarNum);     //create the best vector population values
                    for (int i = 0; i < NPBest; ++i)
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            pBest[i, j] = Pop[i, j];
                        }
                    }

                    // Record the g_best 
                    System.Console.WriteLine("Best CF = {0}.", CF_best);                  // print the best result every t iteration
                    TrackBestObjFun.Add(CF_best);
                    double[,] TrackBestx = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                    TrackBestDecisionVar.Add(TrackBestx);

                    /* Termination Rule  STAG = nu times */
                    if (g > 2)
                    {
                        // Equal best costs in consecutive generations count as stagnation from the
                        // fourth generation on.
                        if (TrackBestObjFun[g] < TrackBestObjFun[g - 1])
                        {
                            StagNumber_Termin = 0;
                        }
                        else
                        {
                            StagNumber_Termin = StagNumber_Termin + 1;
                        }
                    }
                    g++;
                }
                #endregion

                System.Console.WriteLine("________________Optimization Result_______________");
                System.Console.WriteLine("Best_Sol = ");
                MyMatrix.PrintMatrix(Act_TC_Option_best);
                System.Console.WriteLine("Best_CF = {0}.", CF_best);

                double[,] TrackBestObjFun_Mat = new double[TrackBestObjFun.Count, 1];
                int counter_x1 = 0;
                foreach (double x1 in TrackBestObjFun)
                {
                    TrackBestObjFun_Mat[counter_x1, 0] = x1;
                    counter_x1++;
                }

                double[,] TrackBestDecisionVar_Mat = new double[TrackBestDecisionVar.Count, VarNum];
                int counter_x2 = 0;
                foreach (var x2 in TrackBestDecisionVar)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        TrackBestDecisionVar_Mat[counter_x2, j] = x2[0, j];
                    }
                    counter_x2++;
                }


                MyMatrix.WriteMatrixToCsvFile(TrackBestObjFun_Mat, SaveLoc + "TrackBestCF_Mat.csv");
                MyMatrix.WriteMatrixToCsvFile(TrackBestDecisionVar_Mat, SaveLoc + "TrackBestSol_Mat.csv");
                // The stopwatch started at entry, so the time includes the folder check, all
                // evaluations and the console output.
                MyMatrix.WriteMatrixToCsvFile(new double[,] { { stopWatch.ElapsedMilliseconds } }, SaveLoc + "ComputeTime.csv");

                // Returns the unrounded best as a 1 × D row.
                return Act_TC_Option_best;
            }
            #endregion L_Shade_Uncon

            #region L_Shade_PWI_Uncon
            /// <summary>
            /// Same as L_Shade_Uncon plus the pattern term: the mean of the first three successful
            /// moves of a generation is added, scaled by F, to every mutation in the next
            /// generation. Timing and the CSV outputs match L_Shade_Uncon.
            /// </summary>
            public static double[,] L_Shade_PWI_Uncon(int PopSize, int VarNum, int MaxG, string SaveLoc, double MaxStagRatio)
            {
                System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
                CreateFolder(SaveLoc);
                /* Parameter Settings */
                int D = VarNum;
                int PS = PopSize;
                double Fmean = 0.5;
                double Fstd = 0.1;
                double CRmean = 0.5;
                double CRstd = 0.1;
                double[] LB = OptProb0.GetLB();     // Constrained Problem 1       
                double[] UB = OptProb0.GetUB();
                int MaxNFE0 = MaxG;

                double eps = 0.01;
                Random rand = new Random();
                double CF_best = 0;
                double[,] Act_TC_Option_best = new double[1, D];
                double[,] Pop = CreatePop(PS, D, LB, UB);
                int g = 0;

                #region L_SHADE_UConstrained
                /* Evaluate the First Act_TC_Option_best */
                Act_TC_Option_best = MyMatrix.ExtractMatrixRow(Pop, 0);
                CF_best = OptProb0.CF_Eval(Act_TC_Option_best);
                double[,] CF_Pop = new double[PS, 1];
                List<double[,]> temp_Pop = new List<double[,]>();

                for (int i = 0; i < PS; ++i)
                {
                    double CF = OptProb0.CF_Eval(MyMatrix.ExtractMatrixRow(Pop, i));
                    CF_Pop[i, 0] = CF;
                }
                for (int i = 1; i < PS; ++i)
                {
                    double[,] Act_TC_Option_Pop = MyMatrix.ExtractMatrixRow(Pop, i);
                    double CF_Pop_i = OptProb0.CF_Eval(Act_TC_Option_Pop);
                    if (CF_Pop_i < CF_best)
                    {
                        CF_best = CF_Pop_i;
                        Act_TC_Option_best = MyMatrix.CopyMatrixValue(Act_TC_Option_Pop);
                    }
                }

                /* Store the Best Cost Function Value */
                int[] BestID_Vec = MyMatrix.CreateIndexVector(PS);
                double[,] CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
                MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
                for (int i = 0; i < PS; ++i)
                {
                    double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                    temp_Pop.Add(Pop_i);
                }
                Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
                CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);
                double PBestRate = 0.2;
                int NPBest = Convert.ToInt16(PBestRate * PS);  // convert to the number as row index .... therefore [NPBest-1]
                if (NPBest < 1) { NPBest = 1; }
                double[,] pBest = new double[NPBest, VarNum];
                for (int i = 0; i < NPBest; ++i)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        pBest[i, j] = Pop[i, j];
                    }
                }

                int MaxNFE = MaxNFE0 * PS;
                int Eval_Num = 0;

                double[,] DeltaCF_DeltaXVar = new double[1, 2];
                double r_CFVar = 0;
                double r_XVar = 0;
                int H = 6;      // record the meanF(h) for the best 6 values 
                double[,] MFval = new double[1, H];
                double[,] MCval = new double[1, H];
                int Max_Stag_Size = Convert.ToInt16(MaxNFE0 * MaxStagRatio);
                int StagNumber_Termin = 0;
                for (int i = 0; i < H; ++i)
                {
                    MFval[0, i] = MyMatrix.GenerateGaussianRand(Fmean, Fstd, rand);
                    MCval[0, i] = MyMatrix.GenerateGaussianRand(CRmean, CRstd, rand);
                    if (MCval[0, i] > 1)
                    {
                        MCval[0, i] = 1;
                    }
                    if (MCval[0, i] < 0)
                    {
                        MCval[0, i] = 0;
                    }
                }
                int H_ptr = 0;
                List<double> TrackBestObjFun = new List<double>();
                List<double[,]> TrackBestDecisionVar = new List<double[,]>();
                // Starts at zero, so the first generation mutates exactly as in L_Shade_Uncon.
                double[,] temp_DeltaX_n = new double[1, D];
                while ((g < MaxNFE0) && (StagNumber_Termin < Max_Stag_Size))
                {
                    Console.WriteLine("g = {0}.", g);
                    double[,] temp_DeltaCF_DeltaXVar = new double[1, 2];
                    double[,] temp_DeltaCF = new double[1, 1];
                    double[,] temp_DeltaX = new double[1, D];

                    temp_Pop.Clear();

                    for (int i = 0; i < PS; ++i)
                    {
                        int randH = MyMatrix.Randi(0, H - 1, rand);
                        int R1 = 0;
                        int R2 = 0;
                        while (R1 == R2)
                        {
                            R1 = rand.Next(PS);
                            R2 = rand.Next(PS);
                        }

                        double[] Y = new double[VarNum];
                        for (int j = 0; j < VarNum; ++j)
                        {
                            r_CFVar = MyMatrix.GenerateGaussianRand(MFval[0, randH], Fstd, rand);
                            double[,] Act_TC_Option_Elitist;
                            if (pBest.GetLength(0) == 1)          // ensure that we do not have index = 0. index start from 1.
                            {
                                Act_TC_Option_Elitist = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                            }
                            else
                            {
                                int pBest_ID = MyMatrix.Randi(0, pBest.GetLength(0) - 1, rand);           // choose an individual from the pBest
                                Act_TC_Option_Elitist = MyMatrix.ExtractMatrixRow(pBest, pBest_ID);
                            }
                            // Example on the test problem: X = 0, elite 3, X_R1 = 1, X_R2 = −1,
                            // pattern term 0.5 and F = 0.5 give 0 + 1.5 + 1 + 0.25 = 2.75.
                            Y[j] = Pop[i, j] + r_CFVar * (Act_TC_Option_Elitist[0, j] - Pop[i, j]) + r_CFVar * (Pop[R1, j] - Pop[R2, j]) + r_CFVar * temp_DeltaX_n[0, j];

                            // normalize Y to stay within LB and UB 
                            if (Y[j] > UB[j])
                            {
                                Y[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                            if (Y[j] < LB[j])
                            {
                                Y[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                        }

                        double[] U = new double[VarNum];
                        r_XVar = MyMatrix.GenerateGaussianRand(MCval[0, randH], CRstd, rand);
                        if (r_XVar > 1)
                        {
                            r_XVar = 1;
                        }
                        if (r_XVar < 0)
                        {
                            r_XVar = 0;
                        }
                        for (int j = 0; j < VarNum; ++j)
                        {
                            int randn = rand.Next(VarNum);
                            double randnum = rand.NextDouble();

                            if ((randnum < r_XVar) || (j == randn))
                            {
                                U[j] = Y[j];
                            }
                            else if ((randnum >= r_XVar) || (j != randn))
                            {
                                U[j] = Pop[i, j];
                            }

                            if (Y[j] > UB[j])
                            {
                                Y[j] = (UB[j] + Pop[i, j]) / 2;
                            }
                            if (Y[j] < LB[j])
                            {
                                Y[j] = (LB[j] + Pop[i, j]) / 2;
                            }

                            if (U[j] > UB[j])
                            {
                                U[j] = UB[j] - eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                            if (U[j] < LB[j])
                            {
                                U[j] = LB[j] + eps * rand.NextDouble() * (UB[j] - LB[j]);
                            }
                        }

                        // Calculate the cost functions of X and U : C_X, C_U
                        double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, i);
                        double Pop_i_CF = OptProb0.CF_Eval(Pop_i);
                        Eval_Num++;

                        double Util_i_CF = OptProb0.CF_Eval(U);
                        Eval_Num++;

                        if (Util_i_CF < Pop_i_CF)
                        {
                            for (int j = 0; j < VarNum; ++j)
                            {
                                Pop[i, j] = U[j];
                            }
                            CF_Pop[i, 0] = Util_i_CF;
                            DeltaCF_DeltaXVar[0, 0] = r_CFVar;
                            DeltaCF_DeltaXVar[0, 1] = r_XVar;
                            temp_DeltaCF_DeltaXVar = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF_DeltaXVar, DeltaCF_DeltaXVar);

                            double[,] temp_DeltaCFVal = new double[1, 1];
                            temp_DeltaCFVal[0, 0] = Math.Abs(Pop_i_CF - Util_i_CF);
                            temp_DeltaCF = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaCF, temp_DeltaCFVal);

                            double[,] temp_DeltaXVal = new double[1, VarNum];
                            for (int j = 0; j < VarNum; ++j)
                            {
                                temp_DeltaXVal[0, j] = U[j] - Pop_i[0, j];
                            }
                            temp_DeltaX = MyMatrix.Append_Two_Matrix_Yaxis(temp_DeltaX, temp_DeltaXVal);
                        }

                        if ((Util_i_CF < Pop_i_CF) && (Util_i_CF < CF_best))
                        {
                            for (int j = 0; j < VarNum; ++j)
                            {
                                Pop[i, j] = U[j];
                                CF_best = Util_i_CF;
                                Act_TC_Option_best[0, j] = U[j];
                            }
                        }
                    }
                    if (temp_DeltaCF_DeltaXVar.GetLength(0) > 1)
                    {
                        temp_DeltaCF_DeltaXVar = MyMatrix.RemoveFirstRow(temp_DeltaCF_DeltaXVar);
                    }
                    if (temp_DeltaCF.GetLength(0) > 1)
                    {
                        temp_DeltaCF = MyMatrix.RemoveFirstRow(temp_DeltaCF);   // no need to use delta_X
                    }

                    // With no successes the zero seed row remains, this test fails and the memory
                    // is left unchanged.
                    if ((temp_DeltaCF_DeltaXVar[0, 0] != 0) || (temp_DeltaCF_DeltaXVar[0, 1] != 0))
                    {

                        if (temp_DeltaCF_DeltaXVar.GetLength(0) > 0)
                        {
                            double[,] temp_DeltaCFVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 0);
                            double[,] temp_DeltaXVar = MyMatrix.ExtractMatrixColumn(temp_DeltaCF_DeltaXVar, 1);

                            int temp_DataNum = temp_DeltaCF_DeltaXVar.GetLength(0);
                            double temp_Term1_1 = 0;
                            double temp_Term1_2 = 0;
                            for (int i1 = 0; i1 < temp_DataNum; ++i1)
                            {
                                double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                                temp_Term1_1 = temp_Term1_1 + w_i_CFVar * temp_DeltaCFVar[i1, 0] * temp_DeltaCFVar[i1, 0];

                                temp_Term1_2 = temp_Term1_2 + w_i_CFVar * temp_DeltaCFVar[i1, 0];
                            }
                            double meanF_New_t = (temp_Term1_1) / (temp_Term1_2);

                            double temp_Term2_1 = 0;
                            double temp_Term2_2 = 0;
                            for (int i1 = 0; i1 < temp_DataNum; ++i1)
                            {
                                double w_i_CFVar = temp_DeltaCF[i1, 0] / (MyMatrix.SumMatrixElement(temp_DeltaCF));
                                temp_Term2_1 = temp_Term2_1 + w_i_CFVar * temp_DeltaXVar[i1, 0] * temp_DeltaXVar[i1, 0];

                                temp_Term2_2 = temp_Term2_2 + w_i_CFVar * temp_DeltaXVar[i1, 0];
                            }
                            double meanCR_new_t = (temp_Term2_1) / (temp_Term2_2);

                            if (H_ptr > (H - 1))
                            {
                                H_ptr = 0;
                            }

                            MFval[0, H_ptr] = meanF_New_t;
                            MCval[0, H_ptr] = meanCR_new_t;
                            H_ptr = H_ptr + 1;
                        }
                    }

                    // Find best MF and MCR, exclude MDE and BnB size = SH model in this adaptation. Reduction of Pop size. compare NFE rather than g. linear reduction rate NPg = round[(((PN1 - PN0)*NFE)/MaxNFE) + PN0];
                    BestID_Vec = MyMatrix.CreateIndexVector(PS);
                    CF_PopTemp = MyMatrix.CopyMatrixValue(CF_Pop);
                    MyMatrix.BubbleSort(ref CF_PopTemp, ref BestID_Vec);
                    for (int i = 0; i < PS; ++i)
                    {
                        double[,] Pop_i = MyMatrix.ExtractMatrixRow(Pop, BestID_Vec[i]);
                        temp_Pop.Add(Pop_i);
                    }

                    Pop = MyMatrix.ConvertListToMatrix(temp_Pop);
                    CF_Pop = MyMatrix.CopyMatrixValue(CF_PopTemp);

                    // Shrinks toward 4 rows with integer division. Example: PS 40, MaxNFE 4000 and
                    // Eval_Num 400 give (4 − 40) × 400 / 4000 = −3.6, which truncates to −3,
                    // leaving 37.
                    int temp_PopSize = Convert.ToInt16((4 - PS) * Eval_Num / MaxNFE + PS);
                    if (temp_PopSize < 4)
                    {
                        temp_PopSize = 4;
                    }
                    double[,] temp_Pop2 = new double[temp_PopSize, VarNum];
                    double[,] temp_CF_Pop = new double[temp_PopSize, 1];
                    for (int i = 0; i < temp_PopSize; ++i)
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            temp_Pop2[i, j] = Pop[i, j];
                        }
                        temp_CF_Pop[i, 0] = CF_Pop[i, 0];
                    }
                    Pop = MyMatrix.CopyMatrixValue(temp_Pop2);
                    CF_Pop = MyMatrix.CopyMatrixValue(temp_CF_Pop);
                    PS = temp_PopSize;

                    NPBest = Convert.ToInt16(PBestRate * PS);
                    if (NPBest < 1)
                    {
                        NPBest = 1;
                    }
                    pBest = MyMatrix.GenerateOnesMatrix(NPBest, VarNum);     //create the best vector population values
                    for (int i = 0; i < NPBest; ++i)
                    {
                        for (int j = 0; j < VarNum; ++j)
                        {
                            pBest[i, j] = Pop[i, j];
                        }
                    }

                    // Record the g_best 
                    Console.WriteLine("Best CF = {0}.", CF_best);                  // print the best result every t iteration
                    TrackBestObjFun.Add(CF_best);
                    double[,] TrackBestx = MyMatrix.CopyMatrixValue(Act_TC_Option_best);
                    TrackBestDecisionVar.Add(TrackBestx);

                    /* Termination Rule  STAG = nu times */
                    if (g > 2)
                    {
                        if (TrackBestObjFun[g] < TrackBestObjFun[g - 1])
                        {
                            StagNumber_Termin = 0;
                        }
                        else
                        {
                            StagNumber_Termin = StagNumber_Termin + 1;
                        }
                    }
                    /* Pattern Search */
                    int k_NumSample = 3;
                    double[,] PastSample = new double[k_NumSample, VarNum];  // store the 3 past collection 
                    temp_DeltaX_n = new double[1, D];
                    // Needs the zero seed row plus three successful moves; otherwise the pattern
                    // term stays zero for the next generation.
                    if (temp_DeltaX.GetLength(0) >= (k_NumSample + 1))       // first row = 0
                    {
                        temp_DeltaX = MyMatrix.RemoveFirstRow(temp_DeltaX);
                        for (int i1 = 0; i1 < k_NumSample; ++i1)
                        {
                            for (int j1 = 0; j1 < VarNum; ++j1)
                            {
                                PastSample[i1, j1] = temp_DeltaX[i1, j1];
                            }
                        }
                        for (int j1 = 0; j1 < VarNum; ++j1)
                        {
                            for (int i1 = 0; i1 < k_NumSample; ++i1)
                            {
                                temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] + PastSample[i1, j1];
                            }
                            // Divides by 3, the row count of PastSample, giving the per-variable
                            // average move.
                            temp_DeltaX_n[0, j1] = temp_DeltaX_n[0, j1] / PastSample.GetLength(0);
                        }
                    }
                    g++;
                }
                #endregion

                System.Console.WriteLine("________________Optimization Result_______________");
                System.Console.WriteLine("Best_Sol = ");
                MyMatrix.PrintMatrix(Act_TC_Option_best);
                System.Console.WriteLine("Best_CF = {0}.", CF_best);

                double[,] TrackBestObjFun_Mat = new double[TrackBestObjFun.Count, 1];
                int counter_x1 = 0;
                foreach (double x1 in TrackBestObjFun)
                {
                    TrackBestObjFun_Mat[counter_x1, 0] = x1;
                    counter_x1++;
                }

                double[,] TrackBestDecisionVar_Mat = new double[TrackBestDecisionVar.Count, VarNum];
                int counter_x2 = 0;
                foreach (var x2 in TrackBestDecisionVar)
                {
                    for (int j = 0; j < VarNum; ++j)
                    {
                        TrackBestDecisionVar_Mat[counter_x2, j] = x2[0, j];
                    }
                    counter_x2++;
                }


                MyMatrix.WriteMatrixToCsvFile(TrackBestObjFun_Mat, SaveLoc + "TrackBestCF_Mat.csv");
                MyMatrix.WriteMatrixToCsvFile(TrackBestDecisionVar_Mat, SaveLoc + "TrackBestSol_Mat.csv");
                // Writes the elapsed milliseconds as a single-cell CSV.
                MyMatrix.WriteMatrixToCsvFile(new double[,] { { stopWatch.ElapsedMilliseconds } }, SaveLoc + "ComputeTime.csv");

                return Act_TC_Option_best;
            }
            #endregion L_Shade_PWI_Uncon

            #region CreatePopulation
            /// <summary>
            /// Returns PS × D values, each drawn uniformly from the range LB[j] up to but not
            /// including UB[j], using a new Random for every call.
            /// </summary>
            public static double[,] CreatePop(int PS, int D, double[] LB, double[] UB)
            {
                double[,] myPop = new double[PS, D];
                Random rand = new Random();
                for (int i = 0; i < PS; ++i)
                {
                    for (int j = 0; j < D; ++j)
                    {
                        // Example: LB 0, UB 2 and NextDouble 0.25 give 0.5; when LB equals UB,
                        // every value is exactly LB.
                        myPop[i, j] = LB[j] + (UB[j] - LB[j]) * rand.NextDouble();
                    }
                }
                return myPop;
            }
            #endregion

            #region Levy
            /// <summary>
            /// Returns d step sizes, each 0.01 × beta × N1 / |N2|^(1/scale) with two independent
            /// standard normal draws. That ratio has heavy tails and gets very large when N2 is
            /// near 0, so most steps are small and a few are long.
            /// </summary>
            public static double[] Levy(int d, Random rand)
            {
                double beta = 0.6966;
                double scale = 1;
                double[] sigmaU = new double[d];
                for (int i = 0; i < d; ++i)
                {
                    sigmaU[i] = beta * MyMatrix.GenerateGaussianRand(0.0, 1.0, rand);
                }
                double[] U = new double[d];
                for (int i = 0; i < d; ++i)
                {
                    U[i] = MyMatrix.GenerateGaussianRand(0.0, 1.0, rand);
                }
                double[] temp_U = new double[d];
                double[] stepV = new double[d];
                for (int i = 0; i < d; ++i)
                {
                    // With scale 1 the exponent is 1, so the denominator is simply |U[i]|.
                    temp_U[i] = sigmaU[i] / (Math.Pow(Math.Abs(U[i]), (1 / scale)));
                    stepV[i] = 0.01 * temp_U[i];
                }

                return stepV;
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// Two-variable test problem used by the MyDE routines: x1 ranges from −10 to 8 and x2 from
        /// −12 to 15. The cost is 100 + 2(x1 − 3)² + 5(x2 + 5)², with its lowest value, 100, at (3,
        /// −5) inside the bounds.
        /// </summary>
        private class OptProb0    // my functions
        {

            #region Optimization Problems
            /// <summary>
            /// Matches the length of the arrays from GetLB and GetUB.
            /// </summary>
            public static int GetDecisonVarNumber()
            {
                return 2;                                          // Number of decision variable : x 
            }
            public static double[] GetLB()
            {
                double[] LB = { -10.0, -12.0 };
                return LB;
            }
            public static double[] GetUB()
            {
                double[] UB = { 8.0, 15.0 };
                return UB;
            }
            /// <summary>
            /// The matrix overload reads row 0. Example: (0, 0) costs 100 + 2 × 9 + 5 × 25 = 243.
            /// </summary>
            public static double CF_Eval(double[,] x)
            {
                double x1 = x[0, 0];
                double x2 = x[0, 1];
                return 100 + 2 * Math.Pow(x1 - 3, 2) + 5 * Math.Pow(x2 + 5, 2);
            }
            /// <summary>
            /// The array overload applies the same formula to the plain trial vectors built in the
            /// DE loops.
            /// </summary>
            public static double CF_Eval(double[] x)
            {
                double x1 = x[0];
                double x2 = x[1];
                return 100 + 2 * Math.Pow(x1 - 3, 2) + 5 * Math.Pow(x2 + 5, 2);
            }

            #endregion
        }
    }
}
