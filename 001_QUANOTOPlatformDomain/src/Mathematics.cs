using System;
using System.Collections.Generic;

#pragma warning disable IDE1006 // Naming Styles
namespace QUANOTO.Platform.Domain
{
    #region class Mathematics
    /// <summary>
    /// Hypot squares the values directly, so extremely large inputs can overflow to infinity.
    /// </summary>
    internal static class Mathematics
    {
        public static double Hypot(double x, double y) => Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));

        #region comparisons
        /// <summary>
        /// Arguably the best alternative to X == Y for floating-point types,
        /// this is inspired by Floating-Point Equality with Epsilon in C#
        /// and the FLTK function of the same name
        /// (https://fltk.org/doc-1.4/Fl__Math_8H.html#af46e355a19146c2c77e39695b9e1ff85).
        /// If FLTK's aproach is analogous to C#'s bitwise comparison and fails in
        /// the same circumstances, then clearly this is at least an improvement.
        /// </summary>
        internal static bool IsClose(double a, double b, double relativeTolerance = 1e-9,
            double absoluteTolerance = 0.001)
        {
            // Catches exact matches, including equal infinities, before the NaN and infinity
            // rejections below.
            if (a == b)
                return true;
            if (double.IsNaN(a) || double.IsNaN(b))
                return false;
            if (double.IsInfinity(a) || double.IsInfinity(b))
                return false;
            var diff = Difference(a, b);
            // The absolute tolerance covers values near zero, where a relative test would be far
            // too strict.
            if (diff <= absoluteTolerance)
                return true;
            // The relative test is tried against each operand, so the larger magnitude decides.
            // With the default 1e-9, values near 1e7 may differ by up to 0.01.
            if (diff <= Math.Abs(a * relativeTolerance))
                return true;
            if (diff <= Math.Abs(b * relativeTolerance))
                return true;
            return false;
        }

        internal static double Difference(double a, double b) => Math.Abs(a - b);
        internal static double Difference(int a, int b) => Math.Abs(a - b);
        internal static double Difference(int a, double b) => Math.Abs(a - b);
        internal static double Difference(double a, int b) => Math.Abs(a - b);
        #endregion

        /// <summary> Rounds a value to the nearest fraction whose power-of-two
        /// denominator is no larger than startDenominator. </summary>
        internal static RationalFraction RoundAsImperialFraction(double value, int startDenominator = 16)
        {
            // Truncates toward zero and then picks the nearer of p and p+1 steps; an exact tie
            // keeps the lower step. Because (int) truncates, negative values pick between wrong
            // neighbours.
            double RoundToUnit(double m, double fraction)
            {
                int p = (int)(m / fraction);
                double lower = p * fraction;
                double upper = (p + 1) * fraction;
                return Math.Abs(lower - m) > Math.Abs(upper - m) 
                    ? upper 
                    : lower;
            }
            // Rounds first to six places so that float noise does not tip a value across a
            // rounding midpoint.
            value = Math.Round(value, 6);
            var candidates = new Dictionary<int, double>()
            {
                { 1, RoundToUnit(value, 1) },
                { 2, RoundToUnit(value, 0.5) },
                { 4, RoundToUnit(value, 1.0 / 4) },
                { 8, RoundToUnit(value, 1.0 / 8) },
                { 16, RoundToUnit(value, 1.0 / 16) },
                { 32, RoundToUnit(value, 1.0 / 32) },
                { 64, RoundToUnit(value, 1.0 / 64) },
            };
            // Coarser denominators are visited last and win ties through <=, so the simplest
            // equally close fraction is kept. For example, 0.5 gives 1/2 rather than 8/16.
            // startDenominator must be a key in candidates, or the lookup throws
            // KeyNotFoundException.
            var denominators = new int[] { 64, 32, 16, 8, 4, 2, 1 };
            var currentDen = startDenominator;
            var currentNum = candidates[currentDen];
            foreach (var d in denominators)
            {
                if (d <= startDenominator && Math.Abs(candidates[d] - value) <= Math.Abs(currentNum - value))
                {
                    currentNum = candidates[d];
                    currentDen = d;
                }
            }
            // Multiplying by the denominator yields the numerator; for example, 2.3 with 16 rounds
            // to 2.3125 and becomes 37/16.
            return new RationalFraction((int)(currentNum * currentDen), currentDen);
        }

        internal static double ConvertRadiansToDegrees(double angle_radian)
        {
            return angle_radian * 180 / Math.PI;
        }

        internal static double ConvertDegreesToRadians(double angle_degree)
        {
            return angle_degree * Math.PI / 180;
        }
    }
    #endregion
}
