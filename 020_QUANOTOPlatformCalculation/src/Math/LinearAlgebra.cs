/*
 * Solves n linear equations in place by Gaussian elimination on an n×(n+1) augmented matrix,
 * leaving the solution in the last column and returning false for null, wrongly shaped or singular
 * input.
 */
using System;

namespace QUANOTO.Platform.Calculation.Math
{
    public class LinearAlgebra
    {
        public static bool GaussianElimination(double[,] M)
        {
            int rows = M == null ? 0 : M.GetUpperBound(0) + 1;

            // Check to make sure the array is not null or too small
            if (M == null || rows < 1 || M.Length != rows * (rows + 1))
                return false;

            // Check for prescence of rows with constant terms but no coefficients
            for (int r = 0; r + 1 < rows; r++)
            {
                // Before elimination, each zero diagonal above the last row is swapped with the
                // first later row having a nonzero entry in that column; finding none means
                // failure.
                if (M[r, r] == 0)
                {
                    int fixRow = r + 1;
                    for (; fixRow < rows; fixRow++)
                        if (M[fixRow, r] != 0) break;

                    if (fixRow < rows && M[fixRow, r] != 0)
                    {
                        double[] temp = new double[rows + 1];
                        for (int c = 0; c < rows + 1; c++)
                        {
                            temp[c] = M[fixRow, c];
                            M[fixRow, c] = M[r, c];
                            M[r, c] = temp[c];
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // Convert to an upper triangular matrix
            for (int i = 0; i + 1 < rows; i++)
            {
                for (int j = i + 1; j < rows; j++)
                {
                    double Ubar = M[i, i];
                    double L = M[j, i];
                    // Fraction-free step: row j times the pivot minus row i times row j's entry
                    // zeroes column i without dividing.
                    for (int k = 0; k < rows + 1; k++)
                        M[j, k] = M[j, k] * Ubar - M[i, k] * L;
                }
            }

            // Solve the matrix
            for (int i = rows - 1; i >= 0; i--)
            {
                // Back substitution normalizes each row by its diagonal, then removes that unknown
                // from rows above; [[2,1,5],[1,3,10]] gets row 1 = [0,5,15], then yields x = 1, y
                // = 3.
                double d = M[i, i];
                if (d == 0)
                    return false;

                for (int j = 0; j < rows + 1; j++)
                { M[i, j] /= d; }
                for (int j = 0; j < i; j++)
                {
                    M[j, rows] -= M[j, i] * M[i, rows];
                    M[j, i] = 0;
                }
            }
            return true;
        }
    }
}
