/*
 * Static numeric helpers with no shared state: NaN-tolerant maxima, clamping, rounding to
 * significant digits or to an increment, relative-error checks, an even-odd point-in-polygon test,
 * and polynomial approximations of the modified Bessel functions I0, I1, K0 and K1.
 * WithinTolerance and ErrorPercent both build on ErrorFraction, and the two-argument
 * RoundSignificantDigits passes int.MaxValue so the decimal count is never capped. Inside Bessel
 * the four blocks must run in their order, because the small-argument K0 and K1 formulas read the
 * I0 and I1 values set earlier in the same call.
 */
using System;
using System.Collections.Generic;
using QUANOTO.Platform.Domain;
using System.Linq;

namespace QUANOTO.Platform.Calculation.Math
{
    public class MathFunctions
    {
        /// <summary>
        /// NaN inputs are replaced by zero before comparing, so a NaN counts as 0 and never wins
        /// over a positive value, while beating any negative one: NaNMax(NaN, -5) returns 0, not -5
        /// or NaN.
        /// </summary>
        public static float NaNMax(float Number1, float Number2)
        {
            if (float.IsNaN(Number1))
            {
                Number1 = 0f;
            }

            if (float.IsNaN(Number2))
            {
                Number2 = 0f;
            }

            return System.Math.Max(Number1, Number2);
        }
        /// <summary>
        /// Same rule as the two-argument form; the nested Math.Max calls take the largest of the
        /// three after each NaN becomes 0.
        /// </summary>
        public static float NaNMax(float Number1, float Number2, float Number3)
        {
            if (float.IsNaN(Number1))
            {
                Number1 = 0;
            }
            if (float.IsNaN(Number2))
            {
                Number2 = 0;
            }
            if (float.IsNaN(Number3))
            {
                Number3 = 0;
            }
            return System.Math.Max(Number1, System.Math.Max(Number2, Number3));
        }

        /// <summary>
        /// Double version for four values, with NaN again mapped to 0 before the nested Max calls.
        /// </summary>
        public static double NaNMax(double Number1, double Number2, double Number3, double Number4)
        {
            if (double.IsNaN(Number1))
            {
                Number1 = 0;
            }
            if (double.IsNaN(Number2))
            {
                Number2 = 0;
            }
            if (double.IsNaN(Number3))
            {
                Number3 = 0;
            }
            if (double.IsNaN(Number4))
            {
                Number4 = 0;
            }
            return System.Math.Max(Number1, System.Math.Max(Number2, System.Math.Max(Number3, Number4)));
        }

        /// <summary>
        /// This function limits the value between two values
        /// </summary>
        public static double MinMaxLimits(double value, double minimum, double maximum)
        {
            // The maximum is tested first, so if minimum is greater than maximum a value above
            // maximum returns maximum, e.g. value 7, minimum 10, maximum 5 gives 5; a NaN value
            // fails both tests and comes back as NaN.
            if (value > maximum)
            {
                return maximum;
            }
            else if (value < minimum)
            {
                return minimum;
            }

            return value;
        }

        public static string RoundSignificantDigits(double value, int significantDigits, int maxDecimalPoints)
        {
            // Zero has no logarithm, so it is formatted straight away with the smaller of the two
            // digit limits, e.g. 3 significant digits gives "0.000"; this also happens before the
            // significantDigits check, so zero never throws.
            if (value == 0)
            {
                return value.ToString("f" + System.Math.Min(maxDecimalPoints, significantDigits).ToString());
            }

            if (double.IsInfinity(value))
            {
                return value.ToString();
            }

            if (double.IsNaN(value))
            {
                return value.ToString();
            }

            if (significantDigits < 1)
            {
                throw new ArgumentOutOfRangeException("significantDigits", null, "The value of the significant digits must be greater than zero.");
            }

            // order is the power of ten of the leading digit: for 0.012345 Log10 is about -1.91,
            // floored to -2, so the value is scaled to 1.2345, rounded to significantDigits - 1
            // decimals and scaled back, giving 0.0123 for 3 digits.
            int order = Convert.ToInt16(System.Math.Floor(System.Math.Log10(System.Math.Abs(value))));
            double doubleNumber = System.Math.Pow(10, order);
            double round = System.Math.Round(value / doubleNumber, significantDigits - 1) * doubleNumber;

            string formatString;
            int numberOfDigitsToDisplayAfterDecimal = 0;
            // Rounding can carry a value below 1 up to the next order, e.g. 0.996 with 2 digits
            // has order -1 but rounds to 1.0; one displayed decimal is removed so the format
            // becomes "f1" instead of "f2".
            if ((order < 0) && System.Math.Abs(round) >= 1)
            {
                numberOfDigitsToDisplayAfterDecimal = -1;
            }

            if (significantDigits > order)
            {
                // Decimals needed so the last significant digit is shown: 0.012345 with 3 digits
                // gives 3 - 1 + 2 = 4, i.e. "0.0123"; the result is then capped by
                // maxDecimalPoints.
                int maxDigits = significantDigits - 1 - order + numberOfDigitsToDisplayAfterDecimal;
                maxDigits = System.Math.Min(maxDigits, maxDecimalPoints);
                formatString = "f" + maxDigits.ToString();
            }
            else
            {
                // When the digits needed do not reach past the decimal point, e.g. 1234.5 with 3
                // digits (order 3), no decimals are shown and the rounded 1230 prints as "1230".
                formatString = "f0";
            }

            // ToString uses the current culture, so the decimal separator follows the thread's
            // culture settings.
            return round.ToString(formatString);
        }

        public static string RoundSignificantDigits(double value, int significantDigits)
        {
            return RoundSignificantDigits(value, significantDigits, int.MaxValue);
        }

        public static double RoundToIncrement(double number, double increment)
        {
            // Math.Round without a mode rounds midpoints to even, so 7.5 with increment 5 gives
            // 1.5, which rounds to 2 and returns 10, while 2.5 with increment 1 returns 2; an
            // increment of zero gives NaN.
            return System.Math.Round(number / increment) * increment;
        }

        public static bool WithinTolerance(double calculatedValue, double expectedValue, double toleranceFraction)
        {
            // The comparison is strict, so an error exactly equal to the tolerance counts as
            // outside; the error is relative unless expectedValue is zero (see ErrorFraction).
            if (System.Math.Abs(ErrorFraction(calculatedValue, expectedValue)) < toleranceFraction)
            {
                return true;
            }

            return false;
        }

        public static double ErrorPercent(double calculatedValue, double expectedValue)
        {
            // Signed percentage: calculated 12 against expected 10 gives 20, calculated 8 gives
            // -20.
            return ErrorFraction(calculatedValue, expectedValue) * 100;
        }

        public static double ErrorFraction(double calculatedValue, double expectedValue)
        {
            double errorFraction;
            // A zero expected value cannot be divided by, so the plain difference is returned
            // instead of a fraction; callers then compare an absolute error against the same
            // tolerance.
            if (expectedValue == 0)
            {
                errorFraction = (calculatedValue - expectedValue);
            }
            else
            {
                errorFraction = (calculatedValue - expectedValue) / expectedValue;
            }

            return errorFraction;
        }

        /// <summary>
        /// Even-odd ray test: for each edge a horizontal ray going right from the point is checked
        /// for a crossing, and each crossing flips result, so an odd count means inside. The
        /// polygon need not repeat its first vertex; an empty list returns false.
        /// </summary>
        public static bool IsPointWithinBoundaries(DataPoint point, List<DataPoint> polygon)
        {
            var result = false;
            // l trails i and starts at the last vertex, so the first edge checked is the closing
            // edge from the last vertex back to the first.
            var l = polygon.Count - 1;
            for (var i = 0; i < polygon.Count; i++)
            {
                // The division in the second test only runs when the first test has found the
                // edge's end Y values on opposite sides of point.Y, so the two Y values differ and
                // the divisor is never zero.
                if ((polygon[i].Y > point.Y) != (polygon[l].Y > point.Y)
             && (point.X < (polygon[l].X - polygon[i].X) * (point.Y - polygon[i].Y) / (polygon[l].Y - polygon[i].Y) + polygon[i].X))
                {
                    result = !result;
                }
                l = i;
            }
            return result;
        }

        /// <summary>
        /// Same even-odd test as the DataPoint overload, for Point2D lists.
        /// </summary>
        internal static bool IsPointWithinBoundaries(Point2D point, List<Point2D> polygon)
        {
            var result = false;
            var l = polygon.Count - 1;
            for (var i = 0; i < polygon.Count; i++)
            {
                if ((polygon[i].Y > point.Y) != (polygon[l].Y > point.Y)
             && (point.X < (polygon[l].X - polygon[i].X) * (point.Y - polygon[i].Y) / (polygon[l].Y - polygon[i].Y) + polygon[i].X))
                {
                    result = !result;
                }
                l = i;
            }
            return result;
        }

        public static BesselTypes Bessel(double x)
        {
            double y;
            double ax;
            BesselTypes besselTypes = new BesselTypes();

            // Calculate Modified Bessel I0
            if (System.Math.Abs(x) < 3.75)
            {
                double a1 = 1.0;
                double a2 = 3.5156229;
                double a3 = 3.0899424;
                double a4 = 1.2067492;
                double a5 = 0.2659732;
                double a6 = 0.0360768;
                double a7 = 0.0045813;
                // Here y = (x/3.75)² lies in [0, 1), and the polynomial is evaluated in nested
                // form; at x = 0 every term after a1 vanishes and I0 is 1.
                y = System.Math.Pow(x / 3.75, 2);
                besselTypes.I0 = a1 + y * (a2 + y * (a3 + y * (a4 + y * (a5 + y * (a6 + y * a7)))));
            }
            else
            {
                double b1 = 0.39894228;
                double b2 = 0.01328592;
                double b3 = 0.00225319;
                double b4 = -0.00157565;
                double b5 = 0.00916281;
                double b6 = -0.02057706;
                double b7 = 0.02635537;
                double b8 = -0.01647633;
                double b9 = 0.00392377;
                ax = System.Math.Abs(x);
                // For |x| at or above 3.75 the series runs in y = 3.75/|x|, which lies in (0, 1],
                // and is scaled by e^|x|/√|x|; Math.Exp overflows to infinity for very large |x|.
                y = 3.75 / ax;
                besselTypes.I0 = (System.Math.Exp(ax) / System.Math.Sqrt(ax)) * (b1 + y * (b2 + y * (b3 + y * (b4 + y * (b5 + y * (b6 + y * (b7 + y * (b8 + y * b9))))))));
            }

            // Calculate Modified Bessel I1
            if (System.Math.Abs(x) < 3.75)
            {
                double a1 = 0.5;
                double a2 = 0.87890594;
                double a3 = 0.51498869;
                double a4 = 0.15084934;
                double a5 = 0.02658733;
                double a6 = 0.00301532;
                double a7 = 0.00032411;
                y = System.Math.Pow(x / 3.75, 2);
                // Multiplying by x gives I1 the sign of x directly, and I1 is 0 at x = 0.
                besselTypes.I1 = x * (a1 + y * (a2 + y * (a3 + y * (a4 + y * (a5 + y * (a6 + y * a7))))));
            }
            else
            {
                double b1 = 0.39894228;
                double b2 = -0.03988024;
                double b3 = -0.00362018;
                double b4 = 0.00163801;
                double b5 = -0.01031555;
                double b6 = 0.02282967;
                double b7 = -0.02895312;
                double b8 = 0.01787654;
                double b9 = -0.00420059;
                ax = System.Math.Abs(x);
                y = 3.75 / ax;
                besselTypes.I1 = (System.Math.Exp(ax) / System.Math.Sqrt(ax)) * (b1 + y * (b2 + y * (b3 + y * (b4 + y * (b5 + y * (b6 + y * (b7 + y * (b8 + y * b9))))))));
                // The large-argument form is built from |x|, so the sign of x is restored here to
                // keep I1 odd.
                if (x < 0.0)
                {
                    besselTypes.I1 = -besselTypes.I1;
                }
            }

            // Calculate Modified Bessel K0
            if (x <= 2)
            {
                double a1 = -0.57721566;
                double a2 = 0.4227842;
                double a3 = 0.23069756;
                double a4 = 0.0348859;
                double a5 = 0.00262698;
                double a6 = 0.0001075;
                double a7 = 0.0000074;
                // Uses y = x²/4 and the -ln(x/2)·I0 term, which is why I0 must already be
                // computed.
                y = x * x / 4.0;
                besselTypes.K0 = -System.Math.Log(x / 2.0) * besselTypes.I0 + (a1 + y * (a2 + y * (a3 + y * (a4 + y * (a5 + y * (a6 + y * a7))))));
            }
            else
            {
                double b1 = 1.25331414;
                double b2 = -0.07832358;
                double b3 = 0.02189568;
                double b4 = -0.01062446;
                double b5 = 0.00587872;
                double b6 = -0.00251540;
                double b7 = 0.00053208;
                // Beyond 2 the series runs in y = 2/x, scaled by e^-x/√x.
                y = 2 / x;
                besselTypes.K0 = (System.Math.Exp(-x) / System.Math.Sqrt(x)) * (b1 + y * (b2 + y * (b3 + y * (b4 + y * (b5 + y * (b6 + y * b7))))));
            }

            // Calculate Mofified Bessel K1
            if (x <= 2)
            {
                double a1 = 1.0;
                double a2 = 0.15443144;
                double a3 = -0.67278579;
                double a4 = -0.18156897;
                double a5 = -0.01919402;
                double a6 = -0.00110404;
                double a7 = -0.00004686;
                y = x * x / 4;
                // Combines ln(x/2)·I1 with a 1/x term, so I1 must be set first and x = 0 gives an
                // infinite result.
                besselTypes.K1 = System.Math.Log(x / 2) * besselTypes.I1 + (1 / x) * (a1 + y * (a2 + y * (a3 + y * (a4 + y * (a5 + y * (a6 + y * a7))))));
            }
            else
            {
                double b1 = 1.25331414;
                double b2 = 0.23498619;
                double b3 = -0.03655620;
                double b4 = 0.01504268;
                double b5 = -0.00780353;
                double b6 = 0.00325614;
                double b7 = -0.00068245;
                y = 2 / x;
                besselTypes.K1 = (System.Math.Exp(-x) / System.Math.Sqrt(x)) * (b1 + y * (b2 + y * (b3 + y * (b4 + y * (b5 + y * (b6 + y * b7))))));
            }

            return besselTypes;
        }
    }
}
