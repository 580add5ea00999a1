/*
 * Unit tests that pin down small numeric helpers in MyMatrix with hand-checked values.
 */
using System.Collections.Generic;
using Xunit;

namespace CPM_ProjectScheduling.Tests
{
    public class MyMatrix_Tests
    {
        /// <summary>
        /// The expected 2 / 3^1.5 divides the population third moment by the sample standard
        /// deviation cubed; the values are compared to 12 decimal places.
        /// </summary>
        [Fact]
        public void ComputeVectorSkewness_Divides_The_Third_Moment_By_The_Cubed_Standard_Deviation()
        {
            // mean 1, third moment (-1 - 1 + 8) / 3 = 2, variance (1 + 1 + 4) / 2 = 3
            Assert.Equal(2 / System.Math.Pow(3, 1.5), MyMatrix.ComputeVectorSkewness(new double[] { 0, 0, 3 }), 12);
        }

        [Fact]
        public void ComputeFactorial_Of_Zero_Is_One()
        {
            Assert.Equal(1, MyMatrix.ComputeFactorial(0));
            Assert.Equal(120, MyMatrix.ComputeFactorial(5));
        }

        [Fact]
        public void Linspace_Starts_At_The_Lower_Bound_And_Steps_At_Least_One()
        {
            // From 2 to 12 with 5 steps, the list holds six values, both bounds included.
            Assert.Equal(new List<int> { 2, 4, 6, 8, 10, 12 }, MyMatrix.Linspace(2, 12, 5));
            // Over 0..3 a fifth of the range is below one, yet the expected list still steps by
            // one and ends at 3.
            Assert.Equal(new List<int> { 0, 1, 2, 3 }, MyMatrix.Linspace(0, 3, 5));
        }

        [Fact]
        public void BubbleSort_Of_A_Matrix_Sorts_Its_First_Column_Over_All_Rows()
        {
            double[,] x = { { 3, 30 }, { 1, 10 }, { 2, 20 } };
            int[] idx = { 0, 1, 2 };
            MyMatrix.BubbleSort(ref x, ref idx);
            // idx records the original row positions: the sorted values 1, 2 and 3 came from rows
            // 1, 2 and 0.
            Assert.Equal(new[] { 1, 2, 0 }, idx);
            Assert.Equal(new double[] { 1, 2, 3 }, new[] { x[0, 0], x[1, 0], x[2, 0] });
        }
    }
}
