/*
 * Stores a polynomial as (power, coefficient) pairs; SolveY adds coefficient × x^power for every
 * pair, so repeated powers add up, e.g. pairs (2,3) and (0,1) give 13 at x = 2.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Calculation.Math
{
    public class PolynominalCoefficients
    {
        public List<KeyValuePair<int, double>> CoefficientList;

        public void AddCoefficient(int index, double value)
        {
            CoefficientList.Add(new KeyValuePair<int, double>(index, value));
        }

        public double SolveY(double x)
        {
            double y = 0;
            foreach (var coefficient in CoefficientList)
            {
                y += coefficient.Value * System.Math.Pow(x, coefficient.Key);
            }

            return y;
        }
    }
}
