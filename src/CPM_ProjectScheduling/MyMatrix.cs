/*
 * Provides static numeric helpers over rectangular and jagged arrays. They convert cells between
 * strings, ints and doubles, slice and concatenate matrices, compute column and vector statistics,
 * and sort. They also generate random data, read and write comma-separated files, print to the
 * console, and invert matrices or take determinants through an LU decomposition. Array-returning
 * helpers build new arrays; the BubbleSort overloads and Append_JaggedMatrix_Scalar are the ones
 * that change the caller's arrays. Composite helpers chain simpler ones: multi-column and
 * multi-row extraction loop over single extraction and concatenation, then trim a seed column or
 * row. The 2-D inverse goes through the jagged MatrixInverse, MatrixDecompose and SolveLU.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace CPM_ProjectScheduling
{
    /// <summary>
    /// Declares no fields and only static methods, so nothing is shared between calls and no setup
    /// or call order is required.
    /// </summary>
    class MyMatrix
    {
      public static double[,] ConvertStringMatrixToDouble(string[,] A)
        {
            int NR = A.GetLength(0);
            int NC = A.GetLength(1);
            double[,] B = new double[NR, NC];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < NC; j++)
                {
                    B[i, j] = Convert.ToDouble(A[i, j]);
                }
            }
            return B;
        }

        /// <summary>
        /// Parses each cell with Convert.ToInt32, so only whole-number text is accepted: "2.5"
        /// throws FormatException, values beyond the int range throw OverflowException, and a null
        /// cell becomes 0.
        /// </summary>
        public static int[,] ConvertStringMatrixToInteger(string[,] A)
        {
            int NR = A.GetLength(0);
            int NC = A.GetLength(1);
            int[,] B = new int[NR, NC];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < NC; j++)
                {
                    B[i, j] = Convert.ToInt32(A[i, j]);
                }
            }
            return B;

        }

        /// <summary>
        /// Formats each double with Convert.ToString under the current culture, so the decimal
        /// separator in the output follows the machine's regional settings.
        /// </summary>
        public static string[,] ConvertNumericalMatrixToString(double[,] A)
        {
            int NR = A.GetLength(0);
            int NC = A.GetLength(1);
            string[,] B = new string[NR, NC];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < NC; j++)
                {
                    B[i, j] = Convert.ToString(A[i, j]);
                }
            }
            return B;
        }

        /// <summary>
        /// Same cell-by-cell formatting for an int matrix; the result keeps the input's shape.
        /// </summary>
        public static string[,] ConvertNumericalMatrixToString(int[,] A)
        {
            int NR = A.GetLength(0);
            int NC = A.GetLength(1);
            string[,] B = new string[NR, NC];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < NC; j++)
                {
                    B[i, j] = Convert.ToString(A[i, j]);
                }
            }
            return B;
        }


        /// <summary>
        /// Returns a 1 x NC row whose entry i is the sum of column i; the outer loop walks columns
        /// and the inner loop walks rows. [[1,2],[3,4]] gives [[4,6]], and a matrix with zero rows
        /// gives a row of zeros.
        /// </summary>
        public static double[,] SumMatrixColumn(double[,] Xm)
        {
            double[,] XmSum = new double[1, Xm.GetLength(1)];
          
            for (int i = 0; i < Xm.GetLength(1); i++)
            {
                for (int j = 0; j  < Xm.GetLength(0); j++)
                {
                    XmSum[0, i] = XmSum[0, i] + Xm[j, i];
                }
            }


            return XmSum;
        }

        /// <summary>
        /// Sums every column first and divides by the row count in a second pass: [[1,2],[3,4]]
        /// sums to [4,6] and becomes [[2,3]]. With zero rows each mean is 0/0, which is NaN.
        /// </summary>
        public static double[,] MeanMatrixColumn(double[,] Xm)
        {
            double[,] XmSum = new double[1, Xm.GetLength(1)];
            double[,] XmMean = new double[1, Xm.GetLength(1)];

            for (int i = 0; i < Xm.GetLength(1); i++)
            {
                for (int j = 0; j < Xm.GetLength(0); j++)
                {
                    XmSum[0, i] = XmSum[0, i] + Xm[j, i];
                }
            }

            for (int i = 0; i < Xm.GetLength(1); i++)
            {

                XmMean[0, i] = XmSum[0, i] / Xm.GetLength(0);
            }


            return XmMean;
        }


        /// <summary>
        /// Sample standard deviation per column, dividing the squared deviations by rows minus one.
        /// Column {2,4,6}: mean 4, squares 4+0+4 = 8, 8/2 = 4, result 2. A one-row matrix computes
        /// 0/0 and yields NaN. ComputeVectorStd divides by N instead, so the two differ on the same
        /// data.
        /// </summary>
        public static double[,] StdMatrixColumn(double[,] Xm)
        {
            double[,] XmMean = MeanMatrixColumn(Xm);
            
            double[,] XmStd = new double[1, Xm.GetLength(1)];

            for (int i = 0; i < Xm.GetLength(1); i++)
            {
                for (int j = 0; j < Xm.GetLength(0); j++)
                {
                    // XmStd holds the running sum of squared deviations here and becomes a
                    // deviation only in the next loop.
                    XmStd[0, i] = XmStd[0, i] + Math.Pow(Xm[j, i] - XmMean[0, i],2);
                }
            }

            for (int i = 0; i < Xm.GetLength(1); i++)
            {

                XmStd[0, i] = Math.Sqrt(XmStd[0, i] / (Xm.GetLength(0) - 1));
            }

            return XmStd;
        }

        /// <summary>
        /// Divides the third central moment (averaged over D) by the variance taken over D - 1
        /// raised to the power 1.5. For {1,2,6}: mean 3, cubes -8, -1, 27 sum to 18, 18/3 = 6;
        /// squares 4, 1, 9 sum to 14, 14/2 = 7; 7^1.5 ≈ 18.52, so the result is about 0.324. A
        /// constant vector or a single element produces NaN.
        /// </summary>
        public static double ComputeVectorSkewness(double[] X)
        {
            int D= X.Length;
            double SkwVect = 0;
            double Xbar = MyMatrix.ComputeVectorMean(X);

            for (int i = 0; i < D; i++)
            {
                SkwVect += Math.Pow(X[i] - Xbar, 3);
            }

            SkwVect = SkwVect / D;

            double StdD = 0;

            for (int i = 0; i < D; i++)
            {
                StdD += Math.Pow(X[i] - Xbar, 2);
            }

            StdD = StdD / (D - 1);
            StdD = Math.Pow(StdD, 1.5);

            return SkwVect / StdD;

        }

        /// <summary>
        /// Copies every column except the last into a new NR x (NC - 1) array; the input needs at
        /// least one column.
        /// </summary>
        public static double[,] RemoveLastColumn(double[,] X)
        {

            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            double[,] Y = new double[NR, NC - 1];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < (NC - 1); j++)
                {
                    Y[i, j] = X[i, j];
                }
            }
            return Y;
        }


        /// <summary>
        /// Same trimming for an int matrix.
        /// </summary>
        public static int[,] RemoveLastColumn(int[,] X)
        {

            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            int[,] Y = new int[NR, NC - 1];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < (NC - 1); j++)
                {
                    Y[i, j] = X[i, j];
                }
            }
            return Y;
        }


        /// <summary>
        /// Returns 0, 1, ..., D-1, the same sequence CreateIndexVector builds; D = 0 gives an empty
        /// array.
        /// </summary>
        public static int[] OrderList(int D)
        {

            int[] YList = new int[D];
            for (int d = 0; d < D; d++)
            {
                YList[d] = d;
            }

            return YList;
        }

        /// <summary>
        /// Builds a matrix from the listed columns in list order, duplicates included. List {2, 0}
        /// on a 3-column matrix gives column 2 followed by column 0. An empty list leaves an NR x 0
        /// result.
        /// </summary>
        public static double[,] ExtractMultipleColumns(double[,] A, int[] ExtractedList)
        {
            
              // B starts as one zero column so the first append has a left operand of the right
              // height; RemoveFirstColumn drops that seed after the loop.
              double[,] B = new double[A.GetLength(0),1];
            for (int j = 0; j < ExtractedList.Length; j++)
            {
                double[,] Col = ExtractMatrixColumn(A, ExtractedList[j]);
                // Each append allocates a new matrix and copies everything so far, so the work
                // grows with the square of the number of listed columns.
                B = Append_Two_Matrix_Xaxis(B, Col);
            }
            B = RemoveFirstColumn(B);
            return B;
        }

        /// <summary>
        /// Row counterpart of ExtractMultipleColumns: rows are stacked in list order, duplicates
        /// included, and an empty list gives a 0 x NC result.
        /// </summary>
        public static double[,] ExtractMultipleRows(double[,] A, int[] ExtractedList)
        {

            // A zero seed row gives the first vertical append the right width; RemoveFirstRow
            // discards it once the loop ends.
            double[,] B = new double[1,A.GetLength(1)];
            for (int i = 0; i < ExtractedList.Length; i++)
            {
                double[,] Row = ExtractMatrixRow(A, ExtractedList[i]);
                B = Append_Two_Matrix_Yaxis(B, Row);
            }
            B = RemoveFirstRow(B);
            return B;
        }


        /// <summary>
        /// Returns integer points from LB to UB spaced by a floored step. LB = 0, UB = 10,
        /// IntervalNumber = 3: step 10/3 = 3, points 0, 3, 6, then 10. UB itself is added once at
        /// the end and is never produced by the loop, since every loop value is at most UB - step.
        /// </summary>
        public static List<int> Linspace(int LB, int UB, int IntervalNumber)
        {
            List<int> Pts = new List<int>();
            // Integer division floors the step, and Math.Max keeps it at least 1 so the loop
            // always advances; IntervalNumber = 0 throws DivideByZeroException.
            int IntervalSize = Math.Max(1, (UB - LB) / IntervalNumber);

           // The loop stops before a step would pass UB, so the final gap up to UB can be longer
           // than the step (0..11 in 3 intervals gives 0, 3, 6, 11). When UB < LB the loop does
           // not run and the result is just [UB].
           for (int i = LB; i < (UB - IntervalSize + 1); i=i+ IntervalSize)
            {
                Pts.Add(i);
            }
            Pts.Add(UB);

            return Pts;
        }

       /// <summary>
       /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2, 3.5
       /// becomes 4 and -1.5 becomes -2; NaN or values beyond the int range throw
       /// OverflowException.
       /// </summary>
       public static int[,] ConvertMatrix_Double2Int(double[,] A)
        {
            int[,] B = new int[A.GetLength(0), A.GetLength(1)];
            for (int i=0; i < A.GetLength(0); i++)
            {
                for (int j = 0; j < A.GetLength(1); j++)
            {
                    B[i, j] = Convert.ToInt32(A[i, j]);
                }
            }
            return B;
        }

        /// <summary>
        /// Every int is exactly representable as a double, so this conversion never changes a
        /// value.
        /// </summary>
        public static double[,] ConvertMatrix_Int2Double(int[,] A)
        {
            double[,] B = new double[A.GetLength(0), A.GetLength(1)];
            for (int i = 0; i < A.GetLength(0); i++)
            {
                for (int j = 0; j < A.GetLength(1); j++)
                {
                    B[i, j] = Convert.ToDouble(A[i, j]);
                }
            }
            return B;
        }


        /// <summary>
        /// Concatenates Gv followed by Wv. Indexes below Gv.Length copy from Gv, and the rest are
        /// shifted back by Gv.Length into Wv, so [1,2] and [3] give [1,2,3].
        /// </summary>
        public static double[] Append2Vectors(double[] Gv, double[] Wv)
        {
            double[] YcombinedVect = new double[Gv.Length + Wv.Length];

            for (int i = 0; i < YcombinedVect.Length; i++)
            {
                if (i < Gv.Length)
                {
                    YcombinedVect[i] = Gv[i];
                }
                if (i >= Gv.Length)
                {
                    YcombinedVect[i] = Wv[i - Gv.Length];
                }
            }
            return YcombinedVect;

        }

        /// <summary>
        /// Shifts every column one place left, dropping column 0; ExtractMultipleColumns uses it to
        /// discard its zero seed column.
        /// </summary>
        public static double[,] RemoveFirstColumn(double[,] X)
        {

            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            double[,] Y = new double[NR, NC - 1];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < (NC-1); j++)
                {
                    Y[i, j] = X[i, j+1];
                }
            }
            return Y;
        }

        /// <summary>
        /// Same left shift for a string matrix; the cell strings are shared with X, not copied.
        /// </summary>
        public static string[,] RemoveFirstColumn(string[,] X)
        {

            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            string[,] Y = new string[NR, NC - 1];
            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < (NC - 1); j++)
                {
                    Y[i, j] = X[i, j + 1];
                }
            }
            return Y;
        }
        /// <summary>
        /// Copies rows 1 to NR-1 into a new array; ExtractMultipleRows depends on it to drop its
        /// seed row, and the input needs at least one row.
        /// </summary>
        public static double[,] RemoveFirstRow(double[,] X)
        {

            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            double[,] Y = new double[NR - 1, NC];
            for (int i = 0; i < (NR-1); i++)
            {
                for (int j = 0; j < (NC); j++)
                {
                    Y[i, j] = X[i+1,j];
                }
            }
            return Y;
        }

        /// <summary>
        /// Same row drop for a string matrix, used for example to strip a header line read by
        /// ReadCsvFileAsString.
        /// </summary>
        public static string[,] RemoveFirstRow(string[,] X)
        {

            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            string[,] Y = new string[NR - 1, NC];
            for (int i = 0; i < (NR - 1); i++)
            {
                for (int j = 0; j < (NC); j++)
                {
                    Y[i, j] = X[i + 1, j];
                }
            }
            return Y;
        }


        /// <summary>
        /// Same row drop for an int matrix.
        /// </summary>
        public static int[,] RemoveFirstRow(int[,] X)
        {

            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            int[,] Y = new int[NR - 1, NC];
            for (int i = 0; i < (NR - 1); i++)
            {
                for (int j = 0; j < (NC); j++)
                {
                    Y[i, j] = X[i + 1, j];
                }
            }
            return Y;
        }

        public static double[,] ReadCsvFile(string fileName)
        {  //This method reads the numeric data from csv file

            // Turning every '\n' into '\r' and splitting on '\r' with empty entries removed
            // accepts CRLF, LF or CR line endings and skips blank lines. An empty file leaves no
            // lines, so AllText[0] below throws IndexOutOfRangeException.
            string[] AllText = File.ReadAllText(fileName).Replace('\n', '\r').Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);

            int NoOfDataPoints = AllText.Length;
            // The column count is fixed by the first line: later lines with more fields have the
            // extras ignored, and lines with fewer fields throw IndexOutOfRangeException.
            int Ndim = AllText[0].Split(',').Length;

            string[,] Xs = new string[NoOfDataPoints, Ndim];     // Original Data
            double[,] X = new double[NoOfDataPoints, Ndim];
            for (int i = 0; i < NoOfDataPoints; i++)
            {
                string[] Word = AllText[i].Split(',');          // Split the line using data delimiter i.e. comma, and that forms array of words
                for (int j = 0; j < Ndim; j++)
                {
                    Xs[i, j] = Word[j];
                    X[i,j] = Convert.ToDouble(Xs[i, j]);
                }
            }
            return X;
        }

        /// <summary>
        /// Uses the same line and field splitting as ReadCsvFile but keeps cells as text, including
        /// any leading space left after a comma.
        /// </summary>
        public static string[,] ReadCsvFileAsString(string fileName)
        {  //This method reads the data from csv file as strings

            string[] AllText = File.ReadAllText(fileName).Replace('\n', '\r').Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);

            int NoOfDataPoints = AllText.Length;
            int Ndim = AllText[0].Split(',').Length;

            string[,] Xs = new string[NoOfDataPoints, Ndim];     // Original Data
            for (int i = 0; i < NoOfDataPoints; i++)
            {
                string[] Word = AllText[i].Split(',');          // Split the line using data delimiter i.e. comma, and that forms array of words
                for (int j = 0; j < Ndim; j++)
                {
                    Xs[i, j] = Word[j];
                }
            }
            return Xs;
        }

        /// <summary>
        /// Same layout rules as ReadCsvFile, but Convert.ToInt32 makes a field such as "1.5" throw
        /// FormatException.
        /// </summary>
        public static int[,] ReadIntCsvFile(string fileName)
        {  //This method reads the integer data from csv file

            string[] AllText = File.ReadAllText(fileName).Replace('\n', '\r').Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);

            int NoOfDataPoints = AllText.Length;
            int Ndim = AllText[0].Split(',').Length;

            string[,] Xs = new string[NoOfDataPoints, Ndim];     // Original Data
            int[,] X = new int[NoOfDataPoints, Ndim];
            for (int i = 0; i < NoOfDataPoints; i++)
            {
                string[] Word = AllText[i].Split(',');          // Split the line using data delimiter i.e. comma, and that forms array of words
                for (int j = 0; j < Ndim; j++)
                {
                    Xs[i, j] = Word[j];
                    X[i, j] = Convert.ToInt32(Xs[i, j]);
                }
            }
            return X;
        }

        /// <summary>
        /// Recursive product n * (n-1) * ... * 2. Any n ≤ 1, negatives included, returns 1. 12! =
        /// 479001600 is the largest result that fits in an int; 13! exceeds int.MaxValue and, in
        /// the default unchecked context, wraps to a wrong value.
        /// </summary>
        public static int ComputeFactorial(int n)
        {
            if (n <= 1) return 1;
            return n * ComputeFactorial(n - 1);
        }

        /// <summary>
        /// Returns an nz x 1 column of row sums, where nz is the number of rows: [[1,2],[3,4]]
        /// gives [[3],[7]].
        /// </summary>
        public static double[,] Sum_Row_Matrix(double[,] diffxy_m2)
        {

            int nz = diffxy_m2.GetLength(0);    // Column length of Diff_XY_mat2

            int Np = diffxy_m2.GetLength(1);    // Row length of Diff_XY_mat2

            double[,] S_mat = new double[nz, 1];             // Structure to store the sum of every row of Diff_XY_mat2

            for (int i= 0; i < nz; i++)
            {

                double Sum = 0.0;
                for (int j= 0; j < Np; j++)
                {
                    Sum = Sum + diffxy_m2[i,j];

                }
                S_mat[i,0] = Sum;
            }

            return S_mat;

        }

        public static double[,] CreateEyeMatrix(int S )
        {
            // Only the diagonal is written; every other cell keeps the zero a new array starts
            // with.
            double[,] Eye_Matrix = new double[S,S];
            for (int i= 0; i < S; i++)
            {
                for (int j= 0; j < S; j++)
                {
                    if (i== j)
                    {
                        Eye_Matrix[i,j] = 1;
                    }
                }

            }

            return Eye_Matrix;



        }

        /// <summary>
        /// Euclidean distance between row 0 of X1 and row 0 of X2 over X1's column count, so X2
        /// needs at least that many columns. (0,0) and (3,4) give sqrt(9 + 16) = 5.
        /// </summary>
        public static double Distance2Vector(double[,] X1, double[,] X2)  
        {
            double d = 0;
            int Nd = X1.GetLength(1);

           for (int i = 0; i < Nd; i++)
            {
                d += (X1[0,i] - X2[0,i]) * (X1[0, i] - X2[0, i]);
            }

            d = Math.Sqrt(d);
            return d;

        }

        /// <summary>
        /// Wraps a vector as a 1 x N matrix so it can be passed to the row-based helpers.
        /// </summary>
        public static double[,] ConvertVectorNtoMat1xN(double[] X)
        {
            int N = X.Length;
            double[,] X_mat = new double[1,N];
            for(int i = 0; i < N; i++)
            {
                X_mat[0,i] = X[i];
            }

            return X_mat;
        }

        /// <summary>
        /// Int version of the 1 x N wrap.
        /// </summary>
        public static int[,] ConvertVectorNtoMat1xN(int[] X)
        {
            int N = X.Length;
            int[,] X_mat = new int[1, N];
            for (int i = 0; i < N; i++)
            {
                X_mat[0, i] = X[i];
            }

            return X_mat;
        }

        /// <summary>
        /// Seeds the maximum with X[0], so an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static int FindMaxVector(int[] X)
        {
            int max = X[0];
            for (int i = 0; i < X.Length; i++)
            {
                if (X[i] > max)
                {
                   max = X[i];
                }
            }

            return max;
        }

        /// <summary>
        /// Same scan for doubles.
        /// </summary>
        public static double FindMaxVector(double[] X)
        {
            double max = X[0];
            for (int i = 0; i < X.Length; i++)
            {
                if (X[i] > max)
                {
                    max = X[i];
                }
            }

            return max;
        }

        /// <summary>
        /// Seeds the minimum with X[0]; an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static int FindMinVector(int[] X)
        {
            int min = X[0];
            for (int i = 0; i < X.Length; i++)
            {
                if (X[i] < min)
                {
                    min = X[i];
                }
            }

            return min;
        }

        /// <summary>
        /// Same minimum scan for doubles.
        /// </summary>
        public static double FindMinVector(double[] X)
        {
            double min = X[0];
            for (int i = 0; i < X.Length; i++)
            {
                if (X[i] < min)
                {
                    min = X[i];
                }
            }

            return min;
        }

        /// <summary>
        /// Scans every cell row by row, seeded with X[0,0]; a matrix with no cells throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static int FindMinMatrix(int[,] X)
        {
            int min = X[0, 0];
            for (int i = 0; i < X.GetLength(0); i++)
            {
                for (int j = 0; j < X.GetLength(1); j++)
                {
                    if (X[i, j] < min)
                    {
                        min = X[i, j];
                    }
                }
            }

            return min;
        }

        /// <summary>
        /// Double version of the whole-matrix minimum.
        /// </summary>
        public static double FindMinMatrix(double[,] X)
        {
            double min = X[0, 0];
            for (int i = 0; i < X.GetLength(0); i++)
            {
                for (int j = 0; j < X.GetLength(1); j++)
                {
                    if (X[i, j] < min)
                    {
                        min = X[i, j];
                    }
                }
            }

            return min;
        }

        /// <summary>
        /// Whole-matrix maximum seeded with X[0,0], with the same empty-matrix failure as
        /// FindMinMatrix.
        /// </summary>
        public static int FindMaxMatrix(int[,] X)
        {
            int max= X[0, 0];
            for (int i = 0; i < X.GetLength(0); i++)
            {
                for (int j = 0; j < X.GetLength(1); j++)
                {
                    if (X[i, j] > max)
                    {
                        max = X[i, j];
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// Double version of the whole-matrix maximum.
        /// </summary>
        public static double FindMaxMatrix(double[,] X)
        {
            double max = X[0, 0];
            for (int i = 0; i < X.GetLength(0); i++)
            {
                for (int j = 0; j < X.GetLength(1); j++)
                {
                    if (X[i, j] > max)
                    {
                        max = X[i, j];
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// Returns the identity ordering 0..VectorSize-1, often passed as idx to BubbleSort so it
        /// records the sorted order.
        /// </summary>
        public static int[] CreateIndexVector(int VectorSize)
        {
            int[] I = new int[VectorSize];
            for (int i = 0; i < VectorSize; i++)
            {
                I[i] = i;
            }
            return I;
        }

        /// <summary>
        /// Sorts a copy, so x is left unchanged, and interpolates at the middle position. An empty
        /// array gives lo = -1 and throws IndexOutOfRangeException.
        /// </summary>
        public static double Median(double[] x)
        {
             double[] array= Sort(x);

            // idx = (n - 1) / 2. With n = 5, idx = 2 and lo = hi, so the middle value is returned.
            // With n = 4, idx = 1.5 and the result is halfway between array[1] and array[2]:
            // {1,3,5,7} gives 3 + 0.5 * 2 = 4.
            double idx = 0.5 * (array.Length - 1);
            int lo = (int)Math.Floor(idx);
            int hi = (int)Math.Ceiling(idx);

            if (lo == hi)
                return array[lo];

            return array[lo] + ((idx - lo) * (array[hi] - array[lo]));
        }

        /// <summary>
        /// Same positions as the double Median, but the interpolated value is cast to int, which
        /// truncates toward zero: {1,2} gives 1.5 and returns 1.
        /// </summary>
        public static int Median(int[] x)
        {
            int[] array = Sort(x);

            double idx = 0.5 * (array.Length - 1);
            int lo = (int)Math.Floor(idx);
            int hi = (int)Math.Ceiling(idx);

            if (lo == hi)
                return array[lo];

            return (int)(array[lo] + ((idx - lo) * (array[hi] - array[lo])));
        }


        /// <summary>
        /// Returns a sorted copy in ascending order by bubble sort; x itself is never modified.
        /// </summary>
        public static int[] Sort(int[] x)
        {
            bool flag = true;
            int temp;

            int[] x2 = new int[x.Length];
            for (int ii=0; ii < x.Length; ii++)
            {
                x2[ii] = x[ii];
            }



            // Each pass swaps adjacent out-of-order pairs, and a pass with no swap leaves flag
            // false and ends the loop. Equal values are never swapped, so their order is kept. An
            // empty or one-element array ends after one pass with no comparisons.
            while (flag)
            {
                flag = false;
                for (int j = 0; j < x2.Length - 1; j++)
                {
                    if (x2[j] > x2[j + 1])
                    {
                        temp = x2[j];
                        x2[j] = x2[j + 1];
                        x2[j + 1] = temp;
                        flag = true;
                    }
                }
            }
            return x2;
        }


        /// <summary>
        /// Double version of the copying bubble sort; the input array stays unchanged.
        /// </summary>
        public static double[] Sort(double[] x)
        {
            bool flag = true;
            double temp;

            double[] x2 = new double[x.Length];
            for (int ii = 0; ii < x.Length; ii++)
            {
                x2[ii] = x[ii];
            }



            while (flag)
            {
                flag = false;
                for (int j = 0; j < x2.Length - 1; j++)
                {
                    if (x2[j] > x2[j + 1])
                    {
                        temp = x2[j];
                        x2[j] = x2[j + 1];
                        x2[j + 1] = temp;
                        flag = true;
                    }
                }
            }
            return x2;
        }

        /// <summary>
        /// Sorts x ascending in place and repeats every swap on idx, so idx records where each
        /// value came from. x = [3,1,2] with idx = [0,1,2] ends as x = [1,2,3] and idx = [1,2,0].
        /// idx needs at least x.Length entries.
        /// </summary>
        public static void BubbleSort(ref double[] x, ref int[] idx)
        {

            bool flag = true;
            double temp;
            int tempIdx;

            while (flag)
            {
                flag = false;
                for (int j = 0; j < x.Length - 1; j++)
                {
                    if (x[j] > x[j + 1])
                    {
                        temp = x[j];
                        x[j] = x[j + 1];
                        x[j + 1] = temp;

                        tempIdx = idx[j];
                        idx[j] = idx[j + 1];
                        idx[j + 1] = tempIdx;

                        flag = true;
                    }
                }
            }
        }


        /// <summary>
        /// Sorts only column 0 of x by value and leaves the other columns where they were, so idx
        /// is what tells the caller the new row order.
        /// </summary>
        public static void BubbleSort(ref double[,] x, ref int[] idx)
        {

            bool flag = true;
            double temp;
            int tempIdx;

            while (flag)
            {
                flag = false;
                for (int j = 0; j < x.GetLength(0) - 1; j++)
                {
                    if (x[j,0] > x[j + 1,0])
                    {
                        temp = x[j,0];
                        x[j,0] = x[j + 1,0];
                        x[j + 1,0] = temp;

                        tempIdx = idx[j];
                        idx[j] = idx[j + 1];
                        idx[j + 1] = tempIdx;

                        flag = true;
                    }
                }
            }
        }



        /// <summary>
        /// Adds all elements in int arithmetic; an empty array gives 0.
        /// </summary>
        public static int SumIntVectorElement(int[] X)
        {
            int Sumk =0;


            for(int i = 0; i < X.Length; i++)
            {
                Sumk = Sumk + X[i];
            }

            return Sumk;
        }

        /// <summary>
        /// Adds all elements in double arithmetic; an empty array gives 0.
        /// </summary>
        public static double SumVectorElement(double[] X)
        {
            double Sumk = 0;


            for (int i = 0; i < X.Length; i++)
            {
                Sumk = Sumk + X[i];
            }

            return Sumk;
        }

        /// <summary>
        /// One Random is shared by every cell through Randi, so each entry lies in [LB, UB - 1]; a
        /// new Random is created on each call.
        /// </summary>
        public static int[,] GenerateRandIntMatrix(int d0, int d1,int LB, int UB)
        {
             Random rand = new Random();
            int[,] G_feature = new int[d0, d1];


            for (int i = 0; i < d0; i++)
            {
                for (int j = 0; j < d1; j++)
                {
                    G_feature[i, j] = MyMatrix.Randi(LB, UB,rand);
                }
            }
            return G_feature;
        }


        /// <summary>
        /// Sums every cell row by row; an empty matrix gives 0.
        /// </summary>
        public static double SumMatrixElement(double[,] X)
        {
            double Sumk= 0;
            for(int i = 0; i < X.GetLength(0); i++)
            {
                for (int j = 0; j < X.GetLength(1); j++)
                {
                    Sumk = Sumk + X[i, j]; 
                }
            }
            return Sumk;
        }

        /// <summary>
        /// Int version of the whole-matrix sum.
        /// </summary>
        public static int SumMatrixElement(int[,] X)
        {
            int Sumk = 0;
            for (int i = 0; i < X.GetLength(0); i++)
            {
                for (int j = 0; j < X.GetLength(1); j++)
                {
                    Sumk = Sumk + X[i, j];
                }
            }
            return Sumk;
        }

        /// <summary>
        /// Fills column 0 of the new matrix, the shape read as a[i, 0] by AppendColLeftMatrix and
        /// AppendColRightMatrix.
        /// </summary>
        public static double[,] ConvertVectorToMatrix(double[] X)   // n elements --> n x 1 Matrix
        {
            int D = X.Length;
            double[,] Y = new double[D, 1];

            for(int i = 0; i < D; i++)
            {
                Y[i, 0] = X[i];
            }
            return Y;

        }

        /// <summary>
        /// Places the values in row 0, the shape expected by Distance2Vector and
        /// ConvertListToMatrix.
        /// </summary>
        public static double[,] ConvertVectorToRowMatrix(double[] X)   // n elements --> 1 x n Matrix
        {
            int D = X.Length;
            double[,] Y = new double[1, D];

            for (int i = 0; i < D; i++)
            {
                Y[0, i] = X[i];
            }
            return Y;

        }


        /// <summary>
        /// Converts each int to double, so the row matrix is double even for int input.
        /// </summary>
        public static double[,] ConvertVectorToRowMatrix(int[] X)   // n elements --> 1 x n Matrix
        {
            int D = X.Length;
            double[,] Y = new double[1, D];

            for (int i = 0; i < D; i++)
            {
                Y[0, i] = Convert.ToDouble(X[i]);
            }
            return Y;

        }


        /// <summary>
        /// Row i gets ColNum[i] values from NextDouble in [0, 1), so ColNum needs at least RowNum
        /// entries; a new Random is created on each call.
        /// </summary>
        public static double[][] RandomJaggedMatrix(int RowNum, int[] ColNum)
        {

            Random rand = new Random();
            double[][] Knot_Struct = new double[RowNum][];

            for (int i = 0; i < RowNum; i++)
            {
                Knot_Struct[i] = new double[ColNum[i]];

                for (int j = 0; j < ColNum[i]; j++)
                {
                    Knot_Struct[i][j] = rand.NextDouble(); ;
                }
            }

            return Knot_Struct;
        }

        /// <summary>
        /// Copies row Ridx into a plain array, the same result as ExtractMatrixRow_Vec.
        /// </summary>
        public static double[] ExtractRowArrayFromMatrix(double[,] X, int Ridx)
        {
            double[] A = new double[X.GetLength(1)];
            for (int i = 0; i < X.GetLength(1); i++)
            {
                A[i] = X[Ridx, i];
            }

            return A;
        }

        /// <summary>
        /// rand.Next(n) returns 0 to n - 1, so the result lies in [LB, UB - 1]: LB = 2, UB = 5
        /// gives 2, 3 or 4. UB = LB returns LB, and UB &lt; LB makes Next throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static int Randi(int LB, int UB, Random rand)
        {
            return LB + rand.Next(UB - LB);
        }

        /// <summary>
        /// Each column is copied out by ExtractMatrixColumn and scanned from its first entry; the
        /// array allocated before the loop is replaced on the first pass. A matrix with zero rows
        /// throws at CurrentColumn[0,0].
        /// </summary>
        public static double[] Min_Of_Matrix_Column(double[,] X)
        {
            int NR= X.GetLength(0);
            int NC= X.GetLength(1);
            double[] Xmin = new double[NC];
            double[,] CurrentColumn = new double[NR,1]; 

            for (int p= 0; p< NC; p++)
            {
                CurrentColumn = ExtractMatrixColumn(X, p);
                Xmin[p] = CurrentColumn[0,0];

                for (int q = 0; q < NR; q++)
                {
                    if (CurrentColumn[q,0] < Xmin[p])
                    {
                        Xmin[p] = CurrentColumn[q, 0];
                    }

                }

            }

            return Xmin;

        }

        /// <summary>
        /// Column-wise maximum built the same way as Min_Of_Matrix_Column, with the same zero-row
        /// failure.
        /// </summary>
        public static double[] Max_Of_Matrix_Column(double[,] X)
        {
            int NR = X.GetLength(0);
            int NC = X.GetLength(1);
            double[] Xmax = new double[NC];
            double[,] CurrentColumn = new double[NR, 1];

            for (int p = 0; p < NC; p++)
            {
                CurrentColumn = ExtractMatrixColumn(X, p);
                Xmax[p] = CurrentColumn[0, 0];

                for (int q = 0; q < NR; q++)
                {
                    if (CurrentColumn[q, 0] > Xmax[p])
                    {
                        Xmax[p] = CurrentColumn[q, 0];
                    }

                }

            }


            return Xmax;

        }

        /// <summary>
        /// Allocates a new array for every row, so edits to the copy's rows do not reach the
        /// source; GetLength(0) on a jagged array is its row count.
        /// </summary>
        public static double[][] CopyJaggedMatrix(double[][] Knot_Struct)
        {

            int NR = Knot_Struct.GetLength(0);
            double[][] Knot_Struct_New = new double[NR][];
            for (int i = 0; i < NR; i++)
            {
                int NC = Knot_Struct[i].Length;
                Knot_Struct_New[i] = new double[NC];

                for (int j = 0; j < NC; j++)
                {
                    Knot_Struct_New[i][j] = Knot_Struct[i][j];
                }
            }

            return Knot_Struct_New;
        }

        /// <summary>
        /// Returns a 1 x 2 double matrix {rows, columns}, e.g. {{3, 4}} for a 3 x 4 input.
        /// </summary>
        public static double[,] GetMatrixSize(double[,] X)
        {
            double[,] X_size = { { X.GetLength(0), X.GetLength(1) } };

            return X_size;
        }

        public static double[,] GetMatrixSize(int[,] X)
        {
            double[,] X_size = { { X.GetLength(0), X.GetLength(1) } };

            return X_size;
        }


        /// <summary>
        /// Sums X[i,j] * Y[i,j] over X's shape, so Y must be at least that large. [[1,2]] with
        /// [[3,4]] gives 3 + 8 = 11.
        /// </summary>
        public static double DotProduct2Matrix(double[,] X, double[,] Y)   //It returns a signle value (sum of all elements)
        {
            int N0 = X.GetLength(0);
            int N1 = X.GetLength(1);
            double z = 0;
            for (int i = 0; i < N0; i++)            
            {
                for (int j = 0; j < N1; j++)
                {
                    z = z + (X[i, j] * Y[i, j]);       
                }

            }
            return z;
        }

        /// <summary>
        /// Int version of the element-wise product sum; large products or sums wrap in an unchecked
        /// context.
        /// </summary>
        public static int DotProduct2Matrix(int[,] X, int[,] Y)   //It returns a signle value (sum of all elements)
        {
            int N0 = X.GetLength(0);
            int N1 = X.GetLength(1);
            int z = 0;
            for (int i = 0; i < N0; i++)
            {
                for (int j = 0; j < N1; j++)
                {
                    z = z + (X[i, j] * Y[i, j]);
                }

            }
            return z;
        }


        /// <summary>
        /// Uses X's shape for the result, so Y must be at least as large; [[1,2]] + [[3,4]] gives
        /// [[4,6]].
        /// </summary>
        public static double[,] Add2Matrix(double[,] X, double[,] Y)    //For element wise addition of 2 matrices
        {
            int N0 = X.GetLength(0);
            int N1 = X.GetLength(1);

            double[,] Z = new double[X.GetLength(0), X.GetLength(1)];
            for (int i = 0; i < N0; i++)
            {
                for (int j = 0; j < N1; j++)
                {
                    Z[i, j] =  (X[i, j] + Y[i, j]);             
                }

            }
            return Z;
        }

        /// <summary>
        /// Computes X minus Y cell by cell over X's shape, with the same size requirement on Y.
        /// </summary>
        public static double[,] Substract2Matrix(double[,] X, double[,] Y)    //For element wise substraction of 2 matrices
        {
            int N0 = X.GetLength(0);
            int N1 = X.GetLength(1);

            double[,] Z = new double[X.GetLength(0), X.GetLength(1)];
            for (int i = 0; i < N0; i++)
            {
                for (int j = 0; j < N1; j++)
                {
                    Z[i, j] = (X[i, j] - Y[i, j]);
                }

            }
            return Z;
        }
        /// <summary>
        /// Stacks Y below X. The result has dim0_X + dim0_Y rows and X's width, so Y needs at least
        /// that many columns and any extra ones are not copied.
        /// </summary>
        public static int[,] Append_Two_Matrix_Yaxis(int[,] X, int[,] Y)
        {
            
            int dim0_X = X.GetLength(0);
            int dim1_X= X.GetLength(1);

            int dim0_Y = Y.GetLength(0);
            int dim1_Y = Y.GetLength(1);

            int[,] Z = new int[dim0_X+dim0_Y, dim1_X];

            for (int i = 0; i < Z.GetLength(0); i++)
            {
                for (int j = 0; j < Z.GetLength(1); j++)
                {
                    // Rows before dim0_X come from X; later rows come from Y shifted up by dim0_X,
                    // so row dim0_X of the result is Y's row 0.
                    if (i < dim0_X && j < dim1_X)
                    {
                        Z[i, j] = X[i, j];
                    }

                    if (i >= dim0_X && j < dim1_X)
                    {
                        Z[i, j] = Y[i - dim0_X, j];
                    }

                }

            }

            return Z;

        }

        /// <summary>
        /// String version of the vertical stack; cell strings are shared with the inputs.
        /// </summary>
        public static string[,] Append_Two_Matrix_Yaxis(string[,] X, string[,] Y)
        {

            int dim0_X = X.GetLength(0);
            int dim1_X = X.GetLength(1);

            int dim0_Y = Y.GetLength(0);
            int dim1_Y = Y.GetLength(1);

            string[,] Z = new string[dim0_X + dim0_Y, dim1_X];

            for (int i = 0; i < Z.GetLength(0); i++)
            {
                for (int j = 0; j < Z.GetLength(1); j++)
                {
                    if (i < dim0_X && j < dim1_X)
                    {
                        Z[i, j] = X[i, j];
                    }

                    if (i >= dim0_X && j < dim1_X)
                    {
                        Z[i, j] = Y[i - dim0_X, j];
                    }

                }

            }

            return Z;

        }

        /// <summary>
        /// Double version of the vertical stack, used by ExtractMultipleRows.
        /// </summary>
        public static double[,] Append_Two_Matrix_Yaxis(double[,] X, double[,] Y)
        {
            
            int dim0_X = X.GetLength(0);
            int dim1_X = X.GetLength(1);

            int dim0_Y = Y.GetLength(0);
            int dim1_Y = Y.GetLength(1);

            double[,] Z = new double[dim0_X + dim0_Y, dim1_X];

            for (int i = 0; i < Z.GetLength(0); i++)
            {
                for (int j = 0; j < Z.GetLength(1); j++)
                {
                    if (i < dim0_X && j < dim1_X)
                    {
                        Z[i, j] = X[i, j];
                    }

                    if (i >= dim0_X && j < dim1_X)
                    {
                        Z[i, j] = Y[i - dim0_X, j];
                    }

                }

            }

            return Z;

        }



        /// <summary>
        /// Places Y to the right of X. The height comes from X, so Y needs at least that many rows:
        /// [[1],[2]] with [[3],[4]] gives [[1,3],[2,4]].
        /// </summary>
        public static double[,] Append_Two_Matrix_Xaxis(double[,] X, double[,] Y)
        {
            int dim0_X = X.GetLength(0);
            int dim1_X = X.GetLength(1);

            int dim0_Y = Y.GetLength(0);
            int dim1_Y = Y.GetLength(1);

            double[,] Z = new double[dim0_X, dim1_X + dim1_Y];

            for (int i = 0; i < Z.GetLength(0); i++)
            {
                for (int j = 0; j < Z.GetLength(1); j++)
                {
                    if (i < dim0_X && j < dim1_X)
                    {
                        Z[i, j] = X[i, j];
                    }

                    // Result columns past X's width map to column j - dim1_X of Y.
                    if (i < dim0_X && j >= dim1_X)
                    {
                        Z[i, j] = Y[i, j-dim1_X];
                    }

                }

            }



            return Z;

        }

        /// <summary>
        /// String version of the side-by-side join.
        /// </summary>
        public static string[,] Append_Two_Matrix_Xaxis(string[,] X, string[,] Y)
        {
            int dim0_X = X.GetLength(0);
            int dim1_X = X.GetLength(1);

            int dim0_Y = Y.GetLength(0);
            int dim1_Y = Y.GetLength(1);

            string[,] Z = new string[dim0_X, dim1_X + dim1_Y];

            for (int i = 0; i < Z.GetLength(0); i++)
            {
                for (int j = 0; j < Z.GetLength(1); j++)
                {
                    if (i < dim0_X && j < dim1_X)
                    {
                        Z[i, j] = X[i, j];
                    }

                    if (i < dim0_X && j >= dim1_X)
                    {
                        Z[i, j] = Y[i, j - dim1_X];
                    }

                }

            }



            return Z;

        }


        /// <summary>
        /// Int version of the side-by-side join.
        /// </summary>
        public static int[,] Append_Two_Matrix_Xaxis(int[,] X, int[,] Y)
        {
            int dim0_X = X.GetLength(0);
            int dim1_X = X.GetLength(1);

            int dim0_Y = Y.GetLength(0);
            int dim1_Y = Y.GetLength(1);

            int[,] Z = new int[dim0_X, dim1_X + dim1_Y];

            for (int i = 0; i < Z.GetLength(0); i++)
            {
                for (int j = 0; j < Z.GetLength(1); j++)
                {
                    if (i < dim0_X && j < dim1_X)
                    {
                        Z[i, j] = X[i, j];
                    }

                    if (i < dim0_X && j >= dim1_X)
                    {
                        Z[i, j] = Y[i, j - dim1_X];
                    }

                }

            }



            return Z;

        }

        /// <summary>
        /// Replaces row rowIdx with a new array one element longer; code still holding the old row
        /// array does not see the added value.
        /// </summary>
        public static void Append_JaggedMatrix_Scalar(ref double[][] M, double scalar_a, int rowIdx)
        {
            double[] M_row = M[rowIdx];
            M[rowIdx] =  AppendVector(M_row, scalar_a);

        }

        /// <summary>
        /// Prints each row's values separated by spaces, one row per line; rows may have different
        /// lengths.
        /// </summary>
        public static void PrintJaggedMatrix(double[][] J_Mat)
        {
            int d0 = J_Mat.GetLength(0);
            for (int i = 0; i < d0; i++)
            {
                foreach (double g in J_Mat[i])
                {
                    System.Console.Write(g + " ");
                }
                System.Console.WriteLine();
            }
        }


        /// <summary>
        /// Returns a D1 x D0 matrix with Tmat[j,i] = matrix[i,j], so a 2 x 3 input gives a 3 x 2
        /// output.
        /// </summary>
        public static double[,] TransposeMatrix(double[,] matrix)
        {
            int D0 = matrix.GetLength(0);
            int D1 = matrix.GetLength(1);
            double[,] Tmat = new double[D1,D0];
            
            for(int i = 0 ; i<D0; i++)
            {
                for (int j = 0; j < D1; j++)
                {
                    Tmat[j, i] = matrix[i, j];
                }
            }
            return Tmat;
            
        }

        /// <summary>
        /// Int version of the transpose.
        /// </summary>
        public static int[,] TransposeMatrix(int[,] matrix)
        {
            int D0 = matrix.GetLength(0);
            int D1 = matrix.GetLength(1);
            int[,] Tmat = new int[D1, D0];

            for (int i = 0; i < D0; i++)
            {
                for (int j = 0; j < D1; j++)
                {
                    Tmat[j, i] = matrix[i, j];
                }
            }
            return Tmat;

        }
        /// <summary>
        /// Returns a new array of length n + 1 holding arrayA followed by a; the input array is
        /// unchanged.
        /// </summary>
        public static double[] AppendVector(double[] arrayA,double a)
        {
            int n = arrayA.Length;
            int p = n + 1;
            double[] arrayB = new double[p];

            for(int i = 0; i < p; i++)
            {
                if (i < n)
                {
                    arrayB[i] = arrayA[i];
                }

                if (i == n)
                {
                    arrayB[i] = a;
                }
            }

            return arrayB;
        }
        /// <summary>
        /// Inverts a square matrix by copying it into a jagged array, calling the jagged
        /// MatrixInverse and copying the answer back. Only the row count is read, so the input must
        /// be square.
        /// </summary>
        public static double[,] MatrixInverse(double[,] MatrixX)
        {
            int d0 = MatrixX.GetLength(0);

            double[][] matrix1 = new double[d0][];

            for (int i = 0; i < d0; i++)
            {
                matrix1[i] = new double[d0];
            }

            for (int i = 0; i < d0; i++)
            {
                for (int j = 0; j < d0; j++)
                {
                    matrix1[i][j] = MatrixX[i, j];
                }
            }

             

            double[][] matrixInv = new double[d0][];


            
                // The jagged overload does the LU decomposition and the per-column solves.
                matrixInv = MyMatrix.MatrixInverse(matrix1);

            double[,] MatrixInv = new double[d0, d0];

            for (int i = 0; i < d0; i++)
            {
                for (int j = 0; j < d0; j++)
                {

                    // Entries that came back NaN or infinite, as a zero pivot in SolveLU produces,
                    // are stored as 0 instead of being passed on.
                    if (double.IsNaN(matrixInv[i][j]))
                    {
                        MatrixInv[i, j] = 0;
                    }

                    else if (Double.IsInfinity(matrixInv[i][j]))
                    {
                        MatrixInv[i, j] = 0;
                    }

                    else
                    {
                        MatrixInv[i, j] = matrixInv[i][j];
                    }
                }
            }

                return MatrixInv;
        }

        /// <summary>
        /// Returns 1 for positive, -1 for negative and 0 for zero; NaN fails all three comparisons
        /// and also returns 0.
        /// </summary>
        public static double SignValue(double X)
        {
            double SignX = 0;
            if (X > 0)
            {
                SignX = 1;
            }

            if (X < 0)
            {
                SignX = -1;
            }

            if(X == 0)
            {
                SignX = 0;
            }

            return SignX;

        }
        /// <summary>
        /// Reads only column 0 of Y and writes only column 0 of the result, leaving the other
        /// columns 0. Unlike SignValue, a zero entry maps to +1.
        /// </summary>
        public static double[,] SignMatrix(double[,] Y)
        {
            
            double[,] SignYmatrix = new double[Y.GetLength(0), Y.GetLength(1)];

            for (int i = 0; i < Y.GetLength(0); i++ )
            {
                if(Y[i,0]>= 0)
                {
                    SignYmatrix[i, 0] = 1;
                }
                else
                {
                    SignYmatrix[i, 0] = -1;
                }
            }

            return SignYmatrix;
        }



        /// <summary>
        /// Returns a random permutation of 0..Nd-1 by giving each index a random key and sorting
        /// the keys with their indices. For each i, any later key smaller than key i is swapped
        /// into place i, so after pass i it holds the smallest remaining key, and the index array
        /// follows every swap. The work is quadratic in Nd.
        /// </summary>
        public static int[] RandPerm(int Nd, Random rand)
        {
            double[] RandMat = new double[Nd];
            for (int i = 0; i < RandMat.Length; i++)
            {
                RandMat[i] = rand.NextDouble();
            }

            int[] IdxArray = new int[Nd];

            for (int i = 0; i < RandMat.Length; i++)
            {
                IdxArray[i] = i;
            }


            // IdxArray2 is the copy that gets reordered and returned; IdxArray keeps the identity
            // order.
            int[] IdxArray2 = new int[Nd];

            for (int i = 0; i < RandMat.Length; i++)
            {
                IdxArray2[i] = IdxArray[i];
            }



            for (int i = 0; i < RandMat.Length; i++)
            {
                for (int j = i; j < RandMat.Length; j++)
                {
                    if (RandMat[j] < RandMat[i])
                    {
                        double temp1 = RandMat[i];
                        double temp2 = RandMat[j];
                        RandMat[j] = temp1;
                        RandMat[i] = temp2;

                        int ind_temp1 = IdxArray2[i];
                        int ind_temp2 = IdxArray2[j];
                        IdxArray2[j] = ind_temp1;
                        IdxArray2[i] = ind_temp2; ;

                    }


                }

            }

            return IdxArray2;

        }


        /// <summary>
        /// Same key-sorting permutation as RandPerm, but it creates its own Random, so a caller
        /// cannot supply a seeded generator.
        /// </summary>
        public static int[] RandPermV2(int Nd)
        {
            Random rand = new Random();
            double[] RandMat = new double[Nd];
            for (int i = 0; i < RandMat.Length; i++)
            {
                RandMat[i] = rand.NextDouble();
            }

            int[] IdxArray = new int[Nd];

            for (int i = 0; i < RandMat.Length; i++)
            {
                IdxArray[i] = i;
            }


            int[] IdxArray2 = new int[Nd];

            for (int i = 0; i < RandMat.Length; i++)
            {
                IdxArray2[i] = IdxArray[i];
            }



            for (int i = 0; i < RandMat.Length; i++)
            {
                for (int j = i; j < RandMat.Length; j++)
                {
                    if (RandMat[j] < RandMat[i])
                    {
                        double temp1 = RandMat[i];
                        double temp2 = RandMat[j];
                        RandMat[j] = temp1;
                        RandMat[i] = temp2;

                        int ind_temp1 = IdxArray2[i];
                        int ind_temp2 = IdxArray2[j];
                        IdxArray2[j] = ind_temp1;
                        IdxArray2[i] = ind_temp2; ;

                    }


                }

            }

            return IdxArray2;

        }

        /// <summary>
        /// Writes each value followed by ", ", including after the last one, then two line breaks.
        /// </summary>
        public static void PrintVectorInt(int[] X)
        {
            int d0 = X.Length;

            for (int i = 0; i < d0; i++)
            {

                System.Console.Write(String.Format("{0}, ", X[i]));
            }
            System.Console.Write(System.Environment.NewLine + System.Environment.NewLine);
        }

        /// <summary>
        /// Scales NextDouble's [0, 1) draw to start at LB with width UB - LB; a new Random is
        /// created on each call.
        /// </summary>
        public static double[] GenerateRandomVector(double LB, double UB,int ArraySize)  //[LB, UB]
        {
            Random rand = new Random();
            double[] Vec = new double[ArraySize];

            for (int i = 0; i < Vec.Length; i++)
            {
               Vec[i]= LB + rand.NextDouble() * (UB - LB);
            }

            return Vec;
        }

        /// <summary>
        /// Draws every cell from the caller's Random, so the values follow that generator's seed
        /// and state.
        /// </summary>
        public static double[,] GenerateRandMatrix(int dim0, int dim1, Random rand)
        {
            double[,] X = new double[dim0, dim1];

            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    X[i, j] = rand.NextDouble();
                }
            }
            return X;
        }


        /// <summary>
        /// Like GenerateRandMatrix but creates its own Random on each call.
        /// </summary>
        public static double[,] GenerateRandMatrixV2(int dim0, int dim1)
        {
            Random rand = new Random();
            double[,] X = new double[dim0, dim1];

            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    X[i, j] = rand.NextDouble();
                }
            }
            return X;
        }

        /// <summary>
        /// Fills a dim0 x dim1 double matrix with 1.
        /// </summary>
        public static double[,] GenerateOnesMatrix(int dim0, int dim1)
        {
            double[,] X = new double[dim0, dim1];

            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    X[i, j] = 1;
                }
            }
            return X;
        }

        /// <summary>
        /// Int version of the all-ones matrix.
        /// </summary>
        public static int[,] GenerateOnesIntMatrix(int dim0, int dim1)
        {
            int[,] X = new int[dim0, dim1];

            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    X[i, j] = 1;
                }
            }
            return X;
        }

        /// <summary>
        /// Also handles non-square shapes: ones fall where i == j, so a 2 x 3 request gives
        /// [[1,0,0],[0,1,0]].
        /// </summary>
        public static double[,] GenerateIdentityMatrix(int dim0, int dim1)
        {
            double[,] X = new double[dim0, dim1];

            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    if (i == j)
                    {
                        X[i, j] = 1;
                    }

                    else
                    {
                        X[i, j] = 0;
                    }
                }
            }
            return X;
        }
        /// <summary>
        /// Returns a new matrix with every cell times x; the input is unchanged.
        /// </summary>
        public static double[,] MultiplyMatrixWithScalar(double[,] arr, double x)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);
            double[,] arr1 = new double[NumRow, NumCol];
            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    arr1[i, j] = arr[i, j] * x;
                }
            }

            return arr1;
        }

        /// <summary>
        /// Division follows IEEE rules, so x = 0 turns nonzero cells into infinities and zero cells
        /// into NaN.
        /// </summary>
        public static double[,] DivideMatrixByScalar(double[,] arr, double x)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);
            double[,] arr1 = new double[NumRow, NumCol];

            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    arr1[i, j] = arr[i, j]/x;
                }
            }

            return arr1;
        }


        /// <summary>
        /// Converts each int cell to double before multiplying, so a fractional x gives fractional
        /// results.
        /// </summary>
        public static double[,] MultiplyMatrixWithScalar(int[,] arr, double x)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);
            double[,] arr1 = new double[NumRow, NumCol];
            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    arr1[i, j] = Convert.ToDouble(arr[i, j]) * x;
                }
            }

            return arr1;
        }

        /// <summary>
        /// Multiplies in int arithmetic; products past the int range wrap in an unchecked context.
        /// </summary>
        public static int[,] MultiplyMatrixWithScalar(int[,] arr, int x)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);
            int[,] arr1 = new int[NumRow, NumCol];
            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    arr1[i, j] = Convert.ToInt32(arr[i, j]) * x;
                }
            }

            return arr1;
        }


        /// <summary>
        /// Reads into a caller-sized dim0 x dim1 array with no size detection. Each line fills row
        /// counter from column 0; more lines than dim0 or more fields than dim1 throw
        /// IndexOutOfRangeException, and shorter lines leave the remaining cells 0.
        /// </summary>
        public static double[,] GetMatrixFromCsvFile(string csvFileName, int dim0, int dim1)
        {

            double[,] ArrData = new double[dim0, dim1];
            int counter = 0;
            char[] delimiterChars = { ',' };
            // Open the file.
            using (StreamReader sr = File.OpenText(csvFileName))
            {
                // Read the stream line by line.
                while (!sr.EndOfStream)
                {
                    // Blank lines are not skipped here as they are in ReadCsvFile: an empty line
                    // splits to one empty field and double.Parse throws FormatException.
                    string[] words = sr.ReadLine().Split(delimiterChars);

                    int Nw = words.Length;
                    for (int i = 0; i < Nw; i++)
                    {
                        ArrData[counter, i] = double.Parse(words[i]);
                    }
                    counter++;
                }
            }

            return ArrData;

        }

        /// <summary>
        /// Int version of the fixed-size reader, with int.Parse rejecting fields that are not whole
        /// numbers.
        /// </summary>
        public static int[,] GetIntMatrixFromCsvFile(string csvFileName, int dim0, int dim1)
        {


            int[,] ArrData = new int[dim0, dim1];
            int counter = 0;
            char[] delimiterChars = { ',' };
            // Open the file.
            using (StreamReader sr = File.OpenText(csvFileName))
            {
                // Read the stream line by line.
                while (!sr.EndOfStream)
                {
                    string[] words = sr.ReadLine().Split(delimiterChars);

                    int Nw = words.Length;
                    for (int i = 0; i < Nw; i++)
                    {
                        ArrData[counter, i] = int.Parse(words[i]);
                    }
                    counter++;
                }
            }

            return ArrData;

        }

        /// <summary>
        /// Writes cells separated by a comma and a space, with nothing after the last cell, one row
        /// per line, and replaces any existing file. int.Parse and Convert.ToInt32 accept the
        /// leading space, so the integer readers can load the file back.
        /// </summary>
        public static void WriteMatrixToCsvFile(int[,] ArrData, string csvFileName)
        {

            StringBuilder csv = new StringBuilder();

            for (int i = 0; i < ArrData.GetLength(0); i++)
            {
                for (int j = 0; j < ArrData.GetLength(1); j++)
                {
                    if (j < ArrData.GetLength(1) - 1)
                        csv.AppendFormat("{0}, ", ArrData[i, j].ToString());
                    else
                        csv.AppendFormat("{0}", ArrData[i, j].ToString());
                }
                csv.AppendLine();
            }

            File.WriteAllText(csvFileName, csv.ToString());

        }

        /// <summary>
        /// Writes the strings as they are, without quoting, so a cell containing a comma reads back
        /// as two fields.
        /// </summary>
        public static void WriteMatrixToCsvFile(string[,] ArrData, string csvFileName)
        {

            StringBuilder csv = new StringBuilder();

            for (int i = 0; i < ArrData.GetLength(0); i++)
            {
                for (int j = 0; j < ArrData.GetLength(1); j++)
                {
                    if (j < ArrData.GetLength(1) - 1)
                        csv.AppendFormat("{0}, ", ArrData[i, j]);
                    else
                        csv.AppendFormat("{0}", ArrData[i, j]);
                }
                csv.AppendLine();
            }

            File.WriteAllText(csvFileName, csv.ToString());
        }

        /// <summary>
        /// Same layout as the int overload, with values formatted by double.ToString under the
        /// current culture.
        /// </summary>
        public static void WriteMatrixToCsvFile(double[,] ArrData, string csvFileName)
        {

            StringBuilder csv = new StringBuilder();

            for (int i = 0; i < ArrData.GetLength(0); i++)
            {
                for (int j = 0; j < ArrData.GetLength(1); j++)
                {
                    if (j < ArrData.GetLength(1) - 1)
                        csv.AppendFormat("{0}, ", ArrData[i, j].ToString());
                    else
                        csv.AppendFormat("{0}", ArrData[i, j].ToString());
                }
                csv.AppendLine();
            }

            File.WriteAllText(csvFileName, csv.ToString());

        }

        /// <summary>
        /// Returns a dim0 x dim1 matrix of zeros.
        /// </summary>
        public static double[,] GenerateZerosMatrix(int dim0, int dim1)
        {
            double[,] X = new double[dim0, dim1];

            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    X[i, j] = 0;
                }
            }
            return X;
        }

        /// <summary>
        /// Later writes to the returned array leave Y unchanged.
        /// </summary>
        public static double[,] CopyMatrixValue(double[,] Y)   // To write in invasive way...sometimes it might destroy the source Matrix. So we assign a different address for replica of the source Matrx Y
        {
            int d0 = Y.GetLength(0);
            int d1 = Y.GetLength(1);
            double[,] Y2 = new double[d0, d1];
            for (int i = 0; i < d0; i++)
            {
                for (int j = 0; j < d1; j++)
                {
                    Y2[i, j] = Y[i, j];
                }
            }
            return Y2;
        }

        /// <summary>
        /// Only the cells are new; the strings themselves are shared with Y, and .NET strings
        /// cannot be changed in place.
        /// </summary>
        public static string[,] CopyMatrixValue(string[,] Y)    // Invasive way to copy
        {
            int d0 = Y.GetLength(0);
            int d1 = Y.GetLength(1);
            string[,] Y2 = new string[d0, d1];
            for (int i = 0; i < d0; i++)
            {
                for (int j = 0; j < d1; j++)
                {
                    Y2[i, j] = Y[i, j];
                }
            }
            return Y2;
        }

        /// <summary>
        /// Element-by-element copy into a new int array of the same shape.
        /// </summary>
        public static int[,] CopyMatrixValue(int[,] Y)    // Invasive way to copy
        {
            int d0 = Y.GetLength(0);
            int d1 = Y.GetLength(1);
            int[,] Y2 = new int[d0, d1];
            for (int i = 0; i < d0; i++)
            {
                for (int j = 0; j < d1; j++)
                {
                    Y2[i, j] = Y[i, j];
                }
            }
            return Y2;
        }

        /// <summary>
        /// Produces the same result as CopyMatrixValue(int[,]).
        /// </summary>
        public static int[,] CopyMatrixIntValue(int[,] Y)    // Invasive way to copy
        {
            int d0 = Y.GetLength(0);
            int d1 = Y.GetLength(1);
            int[,] Y2 = new int[d0, d1];
            for (int i = 0; i < d0; i++)
            {
                for (int j = 0; j < d1; j++)
                {
                    Y2[i, j] = Y[i, j];
                }
            }
            return Y2;
        }

        /// <summary>
        /// Returns a new array with the same values, so writes to it do not reach Y.
        /// </summary>
        public static double[] CopyArrayValue(double[] Y)   // To write in invasive way...sometimes it might destroy the source Matrix. So we assign a different address for replica of the source Matrx Y
        {
            int d0 = Y.Length;

            double[] Y2 = new double[d0];
            for (int i = 0; i < d0; i++)
            {

                Y2[i] = Y[i];

            }
            return Y2;
        }








        //Generate Matrix with a bound [LB,UB]

        public static double[,] GenerateRandMatrixLbUb(double[] LB, double[] UB, int RowNum, int ColNum, Random rand)
        {

            // Column k of every row draws from its own range, LB[k] + NextDouble * (UB[k] -
            // LB[k]), so LB and UB need at least ColNum entries.
            double[,] Xmat = new double[RowNum, ColNum];

            for (int j = 0; j < RowNum; j++)
            {

                for (int k = 0; k < ColNum; k++)
                {
                    Xmat[j, k] = LB[k] + rand.NextDouble() * (UB[k] - LB[k]);
                }

            }
            return Xmat;
        }

        /// <summary>
        /// Scales a standard normal draw by stdDev and shifts it by mean, so mean 10 and stdDev 2
        /// give values centered on 10 with spread 2.
        /// </summary>
        public static double GenerateGaussianRand(double mean, double stdDev, Random rand)  //It gives random numbers from N(mean, stdDev^2)
        {
            double u1 = 1.0 - rand.NextDouble(); // If you use rand.NextDouble() alone, it can generate random numbers ranging from 0 to 1 computed for the pdf of f(x)=x. Since, we want to generate randome numbers from normal distribution, Box-Muller Transformation has been used
            double u2 = 1.0 - rand.NextDouble();

            // u1 lies in (0, 1] after the subtraction, so Math.Log(u1) stays finite. Only the sine
            // half of the transform is used, so each call consumes two uniform draws for one
            // normal value.
            double randNormal = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Sin(2.0 * Math.PI * u2);
            //https://stats.stackexchange.com/questions/16334/how-to-sample-from-normal-distribution-with-known-mean-and-variance

            return mean + stdDev * randNormal;

        }

        /// <summary>
        /// Returns an NR x 1 matrix, the shape Append_Two_Matrix_Xaxis and Min_Of_Matrix_Column
        /// expect.
        /// </summary>
        public static double[,] ExtractMatrixColumn(double[,] X, int ColumnIdx)
        {   //It extracts the ith column of the supplied Matrix X in terms of ColumnIdx
            double[,] Xp = new double[X.GetLength(0), 1];
            for (int i = 0; i < X.GetLength(0); i++)
            {
                Xp[i, 0] = X[i, ColumnIdx];
            }
            return Xp;
        }



        /// <summary>
        /// Int version of the single-column extraction.
        /// </summary>
        public static int[,] ExtractMatrixColumn(int[,] X, int ColumnIdx)
        {   //It extracts the ith column of the supplied Matrix X in terms of ColumnIdx
            int[,] Xp = new int[X.GetLength(0), 1];
            for (int i = 0; i < X.GetLength(0); i++)
            {
                Xp[i, 0] = X[i, ColumnIdx];
            }
            return Xp;
        }

        /// <summary>
        /// Returns row RowIdx as a 1 x D matrix, the shape the vertical stack in
        /// ExtractMultipleRows expects.
        /// </summary>
        public static double[,] ExtractMatrixRow(double[,] X, int RowIdx)
        {
            int D = X.GetLength(1);
            double[,] A = new double[1, D];

            for (int i = 0; i < D; i++)
            {
                A[0, i] = X[RowIdx, i];
            }

            return A;
        }

        /// <summary>
        /// Int version of the 1 x D row extraction.
        /// </summary>
        public static int[,] ExtractMatrixRow(int[,] X, int RowIdx)
        {
            int D = X.GetLength(1);
            int[,] A = new int[1, D];

            for (int i = 0; i < D; i++)
            {
                A[0, i] = X[RowIdx, i];
            }

            return A;
        }

        /// <summary>
        /// Sum divided by the length; an empty array gives 0/0, which is NaN.
        /// </summary>
        public static double ComputeVectorMean(double[] X)
        {
            double Sum_Of_Elements = 0.0;
            for (int i = 0; i < X.Length; i++)
            {
                Sum_Of_Elements = Sum_Of_Elements + X[i];
            }

            return Sum_Of_Elements / X.Length;

        }
        /// <summary>
        /// Integer division truncates toward zero: {1,2} gives 1 and {-1,-2} gives -1. An empty
        /// array throws DivideByZeroException.
        /// </summary>
        public static int ComputeVectorMean(int[] X)
        {
            int Sum_Of_Elements = 0;
            for (int i = 0; i < X.Length; i++)
            {
                Sum_Of_Elements = Sum_Of_Elements + X[i];
            }

            return Sum_Of_Elements / X.Length;

        }
        /// <summary>
        /// Population standard deviation, divided by N: {2,4,6} gives sqrt(8/3) ≈ 1.633, where
        /// StdMatrixColumn would give 2 for the same column.
        /// </summary>
        public static double ComputeVectorStd(double[] X)
        {
            double MeanX = ComputeVectorMean(X);

            double TempVar = 0.0;

            for (int i = 0; i < X.Length; i++)
            {
                TempVar += (X[i] - MeanX) * (X[i] - MeanX);
            }

            return Math.Sqrt(TempVar / X.Length);
        }

        /// <summary>
        /// Triple loop over a's rows, b's columns and the shared dimension; a's column count must
        /// equal b's row count. MatrixProduct is the jagged counterpart and checks that condition.
        /// </summary>
        public static double[,] MultiplyMatrix(double[,] a, double[,] b)     // C= A x B
        {

            double[,] Cm = new double[a.GetLength(0), b.GetLength(1)];

            for (int i = 0; i < Cm.GetLength(0); i++)
            {
                for (int j = 0; j < Cm.GetLength(1); j++)
                {
                    Cm[i, j] = 0;
                    for (int k = 0; k < a.GetLength(1); k++)
                        Cm[i, j] = Cm[i, j] + a[i, k] * b[k, j];
                }
            }

            return Cm;
        }


        /// <summary>
        /// Puts column 0 of a in front of X: X = [[1],[2]] with a = [[9],[8]] gives [[9,1],[8,2]].
        /// a needs at least X's row count.
        /// </summary>
        public static double[,] AppendColLeftMatrix(double[,] X, double[,] a)
        {
            double[,] Y = new double[X.GetLength(0), X.GetLength(1) + 1];  //For left-hand side padding
            for (int i = 0; i < Y.GetLength(0); i++)
            {
                for (int j = 0; j < Y.GetLength(1); j++)
                {
                    if (j == 0)
                    {
                        Y[i, j] = a[i, 0];
                    }
                    if (j > 0)
                    {
                        Y[i, j] = X[i, j - 1];

                    }
                }

            }

            return Y;
        }

        /// <summary>
        /// Puts column 0 of a after X's last column; a needs at least X's row count.
        /// </summary>
        public static double[,] AppendColRightMatrix(double[,] X, double[,] a)
        {
            double[,] Y = new double[X.GetLength(0), X.GetLength(1) + 1];  //For right-hand side appending
            for (int i = 0; i < Y.GetLength(0); i++)
            {
                for (int j = 0; j < Y.GetLength(1); j++)
                {
                    if (j == Y.GetLength(1) - 1)
                    {
                        Y[i, j] = a[i, 0];
                    }
                    if (j < Y.GetLength(1) - 1)
                    {
                        Y[i, j] = X[i, j];

                    }
                }

            }

            return Y;
        }


        /// <summary>
        /// Returns a vector of VectorSize copies of Val.
        /// </summary>
        public static double[] CreateVectorIdenticalVal(int VectorSize, double Val)
        {
            double[] VectorX = new double[VectorSize];
            for (int i = 0; i < VectorSize; i++)
            {
                VectorX[i] = Val;
            }
            return VectorX;
        }

        /// <summary>
        /// Flattens row by row: [[1,2],[3,4]] becomes [1,2,3,4], the layout
        /// ConvertVectorToMatrix(flat, m, n) turns back into a matrix.
        /// </summary>
        public static double[] ConvertMatrixToVector(double[,] Matrix_X)   // (n x m) matrix -->  (n*m x 0) vector
        {

            int counterV = 0;
            int NR = Matrix_X.GetLength(0);
            int NC = Matrix_X.GetLength(1);
            double[] VectorX = new double[NR * NC];

            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < NC; j++)
                {

                    VectorX[counterV] = Matrix_X[i, j];
                    counterV++;
                }
            }

            return VectorX;
        }
        /// <summary>
        /// Int version of the row-by-row flattening.
        /// </summary>
        public static int[] ConvertMatrixToVector(int[,] Matrix_X)   // (n x m) matrix -->  (n*m x 0) vector
        {

            int counterV = 0;
            int NR = Matrix_X.GetLength(0);
            int NC = Matrix_X.GetLength(1);
            int[] VectorX = new int[NR * NC];

            for (int i = 0; i < NR; i++)
            {
                for (int j = 0; j < NC; j++)
                {

                    VectorX[counterV] = Matrix_X[i, j];
                    counterV++;
                }
            }

            return VectorX;
        }
        /// <summary>
        /// Rebuilds an m x n matrix from a row-major vector: {1,2,3,4,5,6} with m = 2, n = 3 gives
        /// [[1,2,3],[4,5,6]]. A length other than m * n throws ArgumentException.
        /// </summary>
        public static double[,] ConvertVectorToMatrix(double[] flat, int m, int n)
        {
            if (flat.Length != m * n)
                throw new System.ArgumentException("Invalid length");

            double[,] result = new double[m, n];
            // Buffer.BlockCopy counts bytes, hence length times sizeof(double). Rectangular arrays
            // are stored row by row, so flat[i * n + j] lands in result[i, j].
            System.Buffer.BlockCopy(flat, 0, result, 0, flat.Length * sizeof(double));
            return result;
        }

        /// <summary>
        /// Creates its own Random on each call and fills every cell with GenerateGaussianRand(mean,
        /// stdDev).
        /// </summary>
        public static double[,] GenerateStandardGaussianRandMatrixV2(int dim0, int dim1, double mean, double stdDev)
        {
            double[,] X = new double[dim0, dim1];
            Random rand = new Random();
            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    X[i, j] = GenerateGaussianRand(mean, stdDev, rand);
                }
            }
            return X;
        }


        /// <summary>
        /// Same Gaussian fill, drawing from the caller's Random so the values follow its seed and
        /// state.
        /// </summary>
        public static double[,] GenerateStandardGaussianRandMatrix(int dim0, int dim1, double mean, double stdDev, Random rand)
        {
            double[,] X = new double[dim0, dim1];

            for (int i = 0; i < dim0; i++)
            {
                for (int j = 0; j < dim1; j++)
                {
                    X[i, j] = GenerateGaussianRand(mean, stdDev, rand);
                }
            }
            return X;
        }
        /// <summary>
        /// Returns a new matrix with x added to every cell.
        /// </summary>
        public static double[,] AddMatrixWithScalar(double[,] arr, double x)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);
            double[,] arr1 = new double[NumRow, NumCol];
            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    arr1[i, j] = arr[i, j] + x;
                }
            }

            return arr1;
        }

        /// <summary>
        /// Prints one "x[index] = value" line per element, counting from 0.
        /// </summary>
        public static void PrintVectorList(System.Collections.Generic.List<int> Xlist)
        {
            int ii = 0;
            foreach (var row in Xlist)
            {
                System.Console.WriteLine("x[{0}] = {1}", ii, row);
                ii = ii + 1;
            }
        }
        /// <summary>
        /// Double version of the indexed list print.
        /// </summary>
        public static void PrintVectorList(System.Collections.Generic.List<double> Xlist)
        {
            int ii = 0;
            foreach (var row in Xlist)
            {
                System.Console.WriteLine("x[{0}] = {1}", ii, row);
                ii = ii + 1;
            }
        }
        /// <summary>
        /// Prints each value with three decimals followed by a space, leaving a blank line between
        /// rows.
        /// </summary>
        public static void PrintMatrix(double[,] arr)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);

            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    System.Console.Write(arr[i, j].ToString("F3") + " ");
                }
                System.Console.Write(System.Environment.NewLine + System.Environment.NewLine);
            }
        }

        /// <summary>
        /// Prints string cells as they are, with a blank line between rows.
        /// </summary>
        public static void PrintStringMatrix(string[,] arr)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);

            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    System.Console.Write(arr[i, j] + " ");
                }
                System.Console.Write(System.Environment.NewLine + System.Environment.NewLine);
            }
        }

        /// <summary>
        /// Int values also use the "F3" format, so 5 prints as 5.000.
        /// </summary>
        public static void PrintMatrix(int[,] arr)
        {
            int NumRow = arr.GetLength(0);
            int NumCol = arr.GetLength(1);

            for (int i = 0; i < NumRow; i++)
            {
                for (int j = 0; j < NumCol; j++)
                {
                    System.Console.Write(arr[i, j].ToString("F3") + " ");
                }
                System.Console.Write(System.Environment.NewLine + System.Environment.NewLine);
            }
        }

        /// <summary>
        /// Prints values with three decimals on one line, then two line breaks.
        /// </summary>
        public static void PrintVector(double[] X)
        {
            int d0 = X.Length;

            for (int i = 0; i < d0; i++)
            {
                
                    System.Console.Write(X[i].ToString("F3") + " ");
                }
                System.Console.Write(System.Environment.NewLine + System.Environment.NewLine);
            }

            /// <summary>
            /// Int values use "F3" as well, so 7 prints as 7.000.
            /// </summary>
            public static void PrintVector(int[] X)
        {
            int d0 = X.Length;

            for (int i = 0; i < d0; i++)
            {

                System.Console.Write(X[i].ToString("F3") + " ");
            }
            System.Console.Write(System.Environment.NewLine + System.Environment.NewLine);
        }


        /// <summary>
        /// Stacks row 0 of each list item into a K x d matrix, taking the width d from the first
        /// item, so every item needs at least d columns. An empty list throws
        /// ArgumentOutOfRangeException at X_v[0].
        /// </summary>
        public static double[,] ConvertListToMatrix(System.Collections.Generic.List<double[,]> X_v) //This converts a (1 x d) vector in a list-container into a (k x d) matrix 
        {
            int K = X_v.Count;
            int d = X_v[0].GetLength(1);

            double[,] X_m = new double[K, d];  //ith row of X_m represents mean vector (1 x d) of the ith cluster
            
            for (int i = 0; i < K; i++)
            {
                 double[,] row= X_v[i];

                for (int j = 0; j < d; j++)
                {
                     X_m[i, j] = row[0,j];
                }

            }

            return X_m;

        }

        /// <summary>
        /// Int version of the list stacking, with the same width and empty-list rules.
        /// </summary>
        public static int[,] ConvertListToMatrix(System.Collections.Generic.List<int[,]> X_v) //This converts a (1 x d) vector in a list-container into a (k x d) matrix 
        {
            int K = X_v.Count;
            int d = X_v[0].GetLength(1);

            int[,] X_m = new int[K, d];  //ith row of X_m represents mean vector (1 x d) of the ith cluster

            for (int i = 0; i < K; i++)
            {
                int[,] row = X_v[i];

                for (int j = 0; j < d; j++)
                {
                    X_m[i, j] = row[0, j];
                }

            }

            return X_m;

        }

        /// <summary>
        /// Copies row RowIdx into a plain array of length D.
        /// </summary>
        public static double[] ExtractMatrixRow_Vec(double[,] X, int RowIdx)
        {
            int D = X.GetLength(1);


            double[] A = new double[ D];

            for (int i = 0; i < D; i++)
            {
                A[i] = X[RowIdx, i];
            }

            return A;
  
        }

        /// <summary>
        /// Indents by three spaces, writes the values separated by spaces, and WriteLine("\n") then
        /// ends with an extra blank line.
        /// </summary>
        public static void ShowVector(int[] vector)
        {
            System.Console.Write("   ");
            for (int i = 0; i < vector.Length; ++i)
                System.Console.Write(vector[i] + " ");
            System.Console.WriteLine("\n");
        }

        public static double[][] MatrixInverse(double[][] matrix)
        {
            // assumes determinant is not 0
            // that is, the matrix does have an inverse
            int n = matrix.Length;

            // result starts as a copy of the input, but every column is overwritten by the solves
            // below.
            double[][] result = MyMatrix.MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
                for (int j = 0; j < n; ++j)
                    result[i][j] = matrix[i][j];

            double[][] lum; // combined lower & upper




            int[] perm; // row permutation info
            // lum holds the factors of the row-swapped matrix, and perm[k] names the original row
            // now at position k.
            MatrixDecompose(matrix, out lum, out perm);


            double[] b = new double[n];


            for (int i = 0; i < n; i++)
            {

                // b is column i of the identity put into the swapped row order: b[j] is 1 exactly
                // where the original row perm[j] is row i, matching the swaps already made in lum.
                for (int j = 0; j < n; j++)
                {
                    if (i == perm[j])
                        b[j] = 1.0;
                    else
                        b[j] = 0.0;
                }




                // Solving against the permuted unit vector gives column i of the inverse, which is
                // written into result column by column.
                double[] x = SolveLU(lum, b);




                for (int j = 0; j < n; ++j)
                    result[j][i] = x[j];

            }

            return result;
        }

        public static int MatrixDecompose(double[][] m,
  out double[][] lum, out int[] perm)
        {
            // LU decomposition with partial pivoting for matrix determinant and inverse.
            // stores combined lower & upper in lum[][]
            // stores row permuations into perm[]
            // returns +1 or -1 according to even or odd number of row permutations.
            // lower gets dummy 1.0s on diagonal (0.0s above)
            // upper gets lum values on diagonal (0.0s below)

            int toggle = +1; // even (+1) or odd (-1) row permutatuions
            int n = m.Length;

            // make a copy of m[][] into result lu[][]
            lum = MyMatrix.MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
                for (int j = 0; j < n; ++j)
                    lum[i][j] = m[i][j];

            // make perm[]
            perm = new int[n];
            for (int i = 0; i < n; ++i)
                perm[i] = i;

            // Trace for [[2,1],[4,3]]: in column 0 the larger |4| moves row 1 up, so perm = [1,0]
            // and toggle = -1. The multiplier is 2/4 = 0.5, and the lower-right entry becomes 1 -
            // 0.5 * 3 = -0.5, giving lum = [[4,3],[0.5,-0.5]].
            for (int j = 0; j < n - 1; ++j) // process by column. note n-1 
            {
                // The row with the largest absolute value in column j, on or below the diagonal,
                // becomes the pivot, which keeps every multiplier at most 1 in size.
                double max = Math.Abs(lum[j][j]);
                int piv = j;

                for (int i = j + 1; i < n; ++i) // find pivot index
                {
                    double xij = Math.Abs(lum[i][j]);
                    if (xij > max)
                    {
                        max = xij;
                        piv = i;
                    }
                } // i

                if (piv != j)
                {
                    // Swapping whole row references is enough because lum is a fresh copy; m is
                    // never modified.
                    double[] tmp = lum[piv]; // swap rows j, piv
                    lum[piv] = lum[j];
                    lum[j] = tmp;

                    int t = perm[piv]; // swap perm elements
                    perm[piv] = perm[j];
                    perm[j] = t;

                    toggle = -toggle;
                }

                double xjj = lum[j][j];
                // A zero pivot means the column is zero from row j down; elimination is skipped
                // for that column, leaving a zero on the diagonal that SolveLU later divides by.
                if (xjj != 0.0)
                {
                    for (int i = j + 1; i < n; ++i)
                    {
                        // The multiplier is stored in place of the entry it eliminates, forming
                        // the lower factor, and the rest of row i is reduced by that multiple of
                        // row j.
                        double xij = lum[i][j] / xjj;

                        lum[i][j] = xij;
                        for (int k = j + 1; k < n; ++k)
                            lum[i][k] -= xij * lum[j][k];
                    }
                } // k

            } // j


            return toggle;
        } // MatrixDecompose

        /// <summary>
        /// Solves L U x = b, where L has an implicit unit diagonal: forward substitution needs no
        /// division, and back substitution divides by the diagonal of U. b must already be in perm
        /// order, and it is copied so the caller's array stays unchanged.
        /// </summary>
        public static double[] SolveLU(double[][] luMatrix, double[] b)
        {
            int n = luMatrix.Length;
            double[] x = new double[n];
            b.CopyTo(x, 0);
            for (int i = 1; i < n; ++i)
            {
                double sum = x[i];
                for (int j = 0; j < i; ++j)
                    sum -= luMatrix[i][j] * x[j];
                x[i] = sum;
            }
            // The last unknown needs only the bottom diagonal entry; a zero there makes x infinite
            // or NaN, and n = 0 throws IndexOutOfRangeException here.
            x[n - 1] /= luMatrix[n - 1][n - 1];
            for (int i = n - 2; i >= 0; --i)
            {
                double sum = x[i];

                for (int j = i + 1; j < n; ++j)
                    sum -= luMatrix[i][j] * x[j];

                x[i] = sum / luMatrix[i][i];
            }
            return x;
        }


        /// <summary>
        /// Multiplies the permutation sign from MatrixDecompose by the diagonal of U. For
        /// [[0,1],[1,0]] one row swap gives sign -1 and diagonal 1, 1, so the result is -1; for
        /// [[2,1],[4,3]] it is -1 * 4 * -0.5 = 2.
        /// </summary>
        public static double MatrixDeterminant(double[][] matrix)
        {
            double[][] lum;
            int[] perm;
            double result = MatrixDecompose(matrix, out lum, out perm);
            for (int i = 0; i < lum.Length; ++i)
                result *= lum[i][i];
            return result;
        }

        /// <summary>
        /// Allocates rows x cols zero-filled rows, each a separate array.
        /// </summary>
        public static double[][] MatrixCreate(int rows, int cols)
        {
            double[][] result = new double[rows][];
            for (int i = 0; i < rows; ++i)
                result[i] = new double[cols];
            return result;
        }

        /// <summary>
        /// Checks that matrixA's column count equals matrixB's row count and throws otherwise; the
        /// zero-filled result is then accumulated in place.
        /// </summary>
        public static double[][] MatrixProduct(double[][] matrixA, double[][] matrixB)
        {
            int aRows = matrixA.Length;
            int aCols = matrixA[0].Length;
            int bRows = matrixB.Length;
            int bCols = matrixB[0].Length;
            if (aCols != bRows) throw new Exception("Non-conformable matrices");
            double[][] result = MatrixCreate(aRows, bCols);
            for (int i = 0; i < aRows; ++i)
            {
                for (int j = 0; j < bCols; ++j)
                {
                    for (int k = 0; k < aCols; ++k)
                    {
                        result[i][j] += matrixA[i][k] * matrixB[k][j];
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Each value is fixed to three decimals and right-aligned in 8 characters, so 1.5 becomes
        /// "   1.500", with one line per row.
        /// </summary>
        public static string MatrixAsString(double[][] matrix)
        {
            string s = "";
            for (int i = 0; i < matrix.Length; ++i)
            {
                for (int j = 0; j < matrix[i].Length; ++j)
                    s += matrix[i][j].ToString("F3").PadLeft(8) + " ";
                s += System.Environment.NewLine;
            }
            return s;
        }

        /// <summary>
        /// Rebuilds the lower factor from lum: ones on the diagonal, lum's entries below it and
        /// zeros above. ExtractLower(lum) times ExtractUpper(lum) equals the original matrix with
        /// its rows in perm order.
        /// </summary>
        public static double[][] ExtractLower(double[][] lum)
        {
            int n = lum.Length;
            double[][] result = MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i == j) result[i][j] = 1.0;
                    else if (i > j) result[i][j] = lum[i][j];
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps lum's entries on and above the diagonal and leaves zeros below, giving the upper
        /// factor.
        /// </summary>
        public static double[][] ExtractUpper(double[][] lum)
        {
            int n = lum.Length;
            double[][] result = MatrixCreate(n, n);
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    if (i <= j) result[i][j] = lum[i][j];
                }
            }
            return result;
        }
    }
}
