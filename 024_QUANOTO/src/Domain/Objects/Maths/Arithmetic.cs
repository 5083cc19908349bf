/*
 * Static numeric helpers grouped into three classes that share no state. Arithmetic holds pure
 * functions for percent error, rounding, factorial, curve fitting and quadratic roots.
 * HeatTransfer chains its protected members: HeatTransfer_Eff calls Eff_NTU, and HeatTransfer_LMTD
 * calls the temperature form of LMD, which calls the two-difference form. LinearAlgebra solves an
 * augmented matrix in place.
 */
using System;
using System.Collections.Generic;

using QUANOTO.Calculations.Domain.Objects;
using QUANOTO.Calculations.Domain.Objects.Maths.Objects;

namespace QUANOTO.Domain.Objects.Maths
{
    public class Arithmetic
    {
        /// <summary>
        /// Divides by |expected|, or by 0.001 when expected is zero, and in that zero case only an
        /// actual above 0.001 counts: 0.005 against 0 gives 500, while 0 or a negative actual gives
        /// 0.
        /// </summary>
        internal static double CalculatePercentError(double actual, double expected)
        {
            double result = 0;

            if (expected.Equals(0))
            {
                if (actual > 0.001)
                {
                    result = (Math.Abs(actual) / 0.001) * 100;
                }
            }
            else
            {
                result = Math.Abs(actual - expected) / Math.Abs(expected) * 100;
            }

            return result;
        }

        public static long Floor(double number)
        {
            return (long)Math.Floor(number);
        }

        public static long Ceiling(double number)
        {
            return (long)Math.Ceiling(number);
        }

        /// <summary>
        /// Any n of 1 or less, negatives included, returns 1, and 5 gives 120; past 20! the long
        /// product wraps in the default unchecked context.
        /// </summary>
        public static long Factorial(int n)
        {
            if (n > 1)
                return n * Factorial(n - 1);
            else
                return 1;
        }

        /// <summary>
        /// Fits a line through two points: (1, 3) and (3, 7) give slope a = −4 / −2 = 2 and
        /// intercept b = 3 − 2 = 1, stored under 1 and 0. Equal X values divide by zero.
        /// </summary>
        public static PolynominalCoefficients GetFirstOrderCoefficients(double X1, double Y1, double X2, double Y2)
        {
            var a = (Y1 - Y2) / (X1 - X2);
            var b = Y1 - a * X1;

            PolynominalCoefficients coefficents = new PolynominalCoefficients();
            coefficents.AddCoefficient(0, b);
            coefficents.AddCoefficient(1, a);

            return coefficents;
        }

        /// <summary>
        /// Fits y = b + a·x² with no linear term, so only 0 and 2 are added: (1, 3) and (2, 9) give
        /// a = −6 / −3 = 2 and b = 1. X values of equal magnitude divide by zero.
        /// </summary>
        public static PolynominalCoefficients GetSecondOrderCoefficients(double X1, double Y1, double X2, double Y2)
        {
            var a = (Y1 - Y2) / (Math.Pow(X1, 2) - Math.Pow(X2, 2));
            var b = Y1 - a * Math.Pow(X1, 2);

            PolynominalCoefficients coefficents = new PolynominalCoefficients();
            coefficents.AddCoefficient(0, b);
            coefficents.AddCoefficient(2, a);

            return coefficents;
        }

        /// <summary>
        /// a = 1, b = −3, c = 2 gives discriminant 1 and roots 2 then 1, with the + root first. A
        /// negative discriminant throws NotImplementedException, and a zero one returns the same
        /// root twice.
        /// </summary>
        public static List<double> GetQuadraticSolutions(double a, double b, double c)
        {
            var discriminate = Math.Pow(b, 2) - (4 * a * c);
            if (discriminate < 0)
            {
                throw new System.NotImplementedException();
            }

            var result1 = (-b + Math.Sqrt(discriminate)) / (2 * a);
            var result2 = (-b - Math.Sqrt(discriminate)) / (2 * a);

            return new List<double>() { result1, result2 };

        }
    }

    public class HeatTransfer
    {
        public static double FlowConstant(double density, double Cp)
        {
            double result = 0;

            result = UnitConversions.GALLONtoFT3 * 60 * density * Cp;

            return result;
        }

        /// <summary>
        /// This and the next two dimensionless groups are single float formulas with no guards, so
        /// a zero divisor yields infinity or NaN rather than an exception.
        /// </summary>
        public static float ReynoldsNumber(float FluidMassFlow, float HydraulicDiameter, float CrossSectionalArea, float DynamicViscosity)
        {
            float result = 0;

            result = FluidMassFlow * HydraulicDiameter / (CrossSectionalArea * DynamicViscosity);

            return result;
        }

        public static float PrandtlNumber(float SpecificHeat, float DynamicViscosity, float ThermalConductivity)
        {
            float result = 0;

            result = SpecificHeat * DynamicViscosity / ThermalConductivity;

            return result;
        }

        public static float NusseltNumber(float Convection, float CharacteristicLength, float ThermalConductivity)
        {
            float result = 0;

            result = Convection * CharacteristicLength / ThermalConductivity;

            return result;
        }

        /// <summary>
        /// Uses NTU = UA / Cmin and r = Cmin / Cmax, and throws if r is above 1. Counterflow
        /// switches to NTU / (NTU + 1) at exactly r == 1, where the general form becomes 0/0; NTU =
        /// 1 with r = 1 gives 0.5.
        /// </summary>
        public static double Eff_NTU(double UA, double Cmin, double Cmax, bool IsParallelFlow)
        {
            double result = 0;

            double r_Cp = Cmin / Cmax;
            double NTU = UA / Cmin;

            if (r_Cp > 1)
                throw new ArgumentException("Error in " + System.Reflection.MethodBase.GetCurrentMethod().Name + ": Cmax > Cmin");

            if (IsParallelFlow)
                result = (1.0 - Math.Exp(-NTU * (1.0 + r_Cp))) / (1.0 + r_Cp);
            else
            {
                if (r_Cp == 1.0)
                    result = NTU / (NTU + 1.0);
                else
                    result = (1.0 - Math.Exp(-NTU * (1.0 - r_Cp))) / (1.0 - r_Cp * Math.Exp(-NTU * (1.0 - r_Cp)));
            }

            return result;
        }

        /// <summary>
        /// Equal deltas return Delta1, which avoids 0/0 from ln(1). Deltas 40 and 20 give 20 / ln 2
        /// ≈ 28.85, and deltas of opposite sign make the log NaN.
        /// </summary>
        protected static double LMD(double Delta1, double Delta2)
        {
            if (Delta1 == Delta2)
                return Delta1;
            else
                return (Delta1 - Delta2) / (Math.Log(Delta1 / Delta2));
        }

        /// <summary>
        /// Parallel flow pairs the two inlets and the two outlets; counterflow pairs the hot inlet
        /// with the cold outlet and the hot outlet with the cold inlet.
        /// </summary>
        protected static double LMD(double ColdFluidInlet, double ColdFluidOutlet, double HotFluidInlet, double HotFluidOutlet, bool IsParallelFlow)
        {
            double Delta1 = 0;
            double Delta2 = 0;

            if (IsParallelFlow)
            {
                Delta1 = HotFluidInlet - ColdFluidInlet;
                Delta2 = HotFluidOutlet - ColdFluidOutlet;
            }
            else
            {
                Delta1 = HotFluidInlet - ColdFluidOutlet;
                Delta2 = HotFluidOutlet - ColdFluidInlet;
            }

            double result = LMD(Delta1, Delta2);

            return result;
        }

        protected static double HeatTransfer_LMTD(double UA, double T_hot_in, double T_hot_out, double T_cold_in, double T_cold_out, bool IsParallelFlow)
        {
            double result = 0;

            // The arguments are reordered here because LMD takes the cold temperatures before the
            // hot ones.
            result = UA * LMD(T_cold_in, T_cold_out, T_hot_in, T_hot_out, IsParallelFlow);

            return result;
        }

        /// <summary>
        /// Sorting the capacity rates first keeps Cmin ≤ Cmax, so Eff_NTU's ratio check does not
        /// throw. Duty is effectiveness × Cmin × (T_hot_in − T_cold_in).
        /// </summary>
        protected static double HeatTransfer_Eff(double UA, double C_hot, double C_cold, double T_hot_in, double T_cold_in, bool IsParallelFlow)
        {
            double result = 0;

            double Cmin = 0;
            double Cmax = 0;

            if (C_hot > C_cold)
            {
                Cmax = C_hot;
                Cmin = C_cold;
            }
            else
            {
                Cmax = C_cold;
                Cmin = C_hot;
            }

            double Q_max = Cmin * (T_hot_in - T_cold_in);

            double e = 0;
            e = Eff_NTU(UA, Cmin, Cmax, IsParallelFlow);

            result = e * Q_max;

            return result;
        }
    }

    public class LinearAlgebra
    {
        /// <summary>
        /// Expects an n × (n+1) augmented matrix and leaves the solution in column n. It returns
        /// false for any other shape or for a zero pivot it cannot remove. For [[2, 1, 5], [1, 3,
        /// 10]], row 1 becomes [0, 5, 15], and back substitution gives x = 1 and y = 3.
        /// </summary>
        public static bool GaussianElimination(double[,] M)
        {
            // n = number of rows
            int n = M.GetUpperBound(0) + 1;

            // Verify if matrix is valid
            if (M == null || n < 1 || M.Length != n * (n + 1))
                return false;

            // Algorithm - Create a diagonal of 1's

            // Loop rows
            for (int i = 0; i + 1 < n; i++)
                if (M[i, i] == 0)
                {
                    // Swaps in the first lower row that has a nonzero entry in this column,
                    // right-hand side included; if there is none, the system is reported
                    // unsolvable.
                    int p;

                    for (p = i + 1; p < n; p++)
                        if (M[p, i] != 0)
                            break;

                    if (p < n && M[p, i] != 0)
                    {
                        double[] d = new double[n + 1];

                        for (int j = 0; j < n + 1; j++)
                        {
                            d[j] = M[p, j];
                            M[p, j] = M[i, j];
                            M[i, j] = d[j];
                        }
                    }
                    else
                        return false;
                }

            // Replace with Upper Triangular matrix
            for (int k = 0; k + 1 < n; k++)
                for (int o = k + 1; o < n; o++)
                {
                    // Cross-multiplies instead of dividing, which zeroes M[o, k] exactly but
                    // scales the row by the pivot, so magnitudes can grow.
                    double T = M[k, k];
                    double T2 = M[o, k];

                    for (int p = 0; p < n + 1; p++)
                    {
                        M[o, p] = M[o, p] * T - M[k, p] * T2;
                    }
                }

            // Replace with Identity matrix
            for (int y = n - 1; y >= 0; y--)
            {
                // Entries left of the diagonal, and by now those right of it, are zero, so
                // dividing by the pivot leaves this row's unknown in column n.
                double K = M[y, y];

                // singular or ill-conditioned matrix
                if (K == 0)
                    return false;

                for (int p = 0; p < n + 1; p++)
                    M[y, p] = M[y, p] / K;

                for (int j = 0; j < y; j++)
                {
                    M[j, n] = M[j, n] - M[j, y] * M[y, n];
                    M[j, y] = 0;
                }
            }
            return true;
        }
    }
}
