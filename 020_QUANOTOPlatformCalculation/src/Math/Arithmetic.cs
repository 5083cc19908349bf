/*
 * Stateless numeric helpers: percent error with a fallback for a zero expected value, factorial,
 * coefficients of a line or a pure-square curve through two points, and real quadratic roots.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Calculation.Math
{
    public class Arithmetic
    {
        internal static double CalculatePercentError(double actual, double expected)
        {
            double PercentError = 0;

            // A zero expected value is measured against 0.001 instead: actual 0.002 gives 200, and
            // any actual at or below 0.001, negatives included, gives 0.
            if (expected.Equals(0))
            {
                if (actual > 0.001)
                {
                    PercentError = (actual / 0.001) * 100;
                }
            }
            else
            {
                PercentError = (System.Math.Abs(actual - expected) / System.Math.Abs(expected)) * 100;
            }

            return PercentError;
        }

        public static long Factorial(int n)
        {
            // Any n of 1 or less, negatives included, returns 1; 5 gives 120.
            if (n > 1)
            {
                return n * Factorial(n - 1);
            }
            return 1;
        }

        public static PolynominalCoefficients GetFirstOrderCoefficients(double X1, double Y1, double X2, double Y2)
        {
            // Line through both points: (1,3) and (3,7) give slope 2 and cons 1, stored under
            // powers 0 and 1.
            var slope = (Y1 - Y2) / (X1 - X2);
            var cons = Y1 - slope * X1;
            PolynominalCoefficients coeff = new PolynominalCoefficients();
            coeff.AddCoefficient(0, cons);
            coeff.AddCoefficient(1, slope);
            return coeff;
        }

        internal static PolynominalCoefficients GetSecondOrderCoefficients(double X1, double Y1, double X2, double Y2)
        {
            // Fits cons + slope·x² with no linear term: (1,3) and (2,9) give slope 2 and cons 1.
            double slope = (Y1 - Y2) / (System.Math.Pow(X1, 2) - System.Math.Pow(X2, 2));
            double cons = Y1 - slope * System.Math.Pow(X1, 2);
            PolynominalCoefficients coeff = new PolynominalCoefficients();
            coeff.AddCoefficient(0, cons);
            coeff.AddCoefficient(2, slope);
            return coeff;
        }

        internal static List<double> GetQuadraticSolutions(double a, double b, double c)
        {
            double discriminant = System.Math.Pow(b, 2) - 4 * a * c;
            if (discriminant < 0)
                throw new ArgumentException("The quadratic equation has no real solutions.");
            else
            {
                // a = 1, b = −3, c = 2 give x1 = 2 from the plus root and x2 = 1.
                var x1 = (-b + System.Math.Sqrt(discriminant)) / (2.0 * a);
                var x2 = (-b - System.Math.Sqrt(discriminant)) / (2.0 * a);
                return new List<double>(2) { x1, x2 };
            }
        }
    }
}
