/*
 * Static numeric helpers with no shared state. They cover a maximum that ignores NaN, evaluation
 * of a text equation by compiling it at run time as Visual Basic, en-US currency formatting,
 * rounding to significant digits or to an increment, and an even-odd point-in-polygon test. The
 * polygon is first rebuilt by chaining vectors end to begin. Bessel approximates the modified
 * Bessel values I0, I1, K0 and K1 and returns them in one BesselTypes object. Inside Bessel the
 * order matters: K0 and K1 reuse the I0 and I1 computed just before them.
 */
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using QUANOTO.Calculations.Domain.Objects.Maths.Objects;
using QUANOTO.Utility.Objects.Math.Objects;

namespace QUANOTO.Domain.Objects.Maths
{

    public class MathFunctions
    {

        // Returns the max number, treating any NaN argument as zero
        public static Single NaNMax(Single Number1, Single Number2)
        {
            // Math.Max returns NaN if either argument is NaN, so NaN is replaced first; as a
            // result NaNMax(NaN, -2) gives 0, not -2.
            if (Single.IsNaN(Number1)) Number1 = 0;
            if (Single.IsNaN(Number2)) Number2 = 0;
            return Math.Max(Number1, Number2);
        }

        public static Single NaNMax(Single Number1, Single Number2, Single Number3)
        {
            if (Single.IsNaN(Number1)) Number1 = 0;
            if (Single.IsNaN(Number2)) Number2 = 0;
            if (Single.IsNaN(Number3)) Number3 = 0;
            return Math.Max(Number1, Math.Max(Number2, Number3));
        }

        /// <summary>
        /// This four-argument overload works on Double, while the two- and three-argument overloads
        /// work on Single.
        /// </summary>
        public static Double NaNMax(Double Number1, Double Number2, Double Number3, Double Number4)
        {
            if (Double.IsNaN(Number1)) Number1 = 0;
            if (Double.IsNaN(Number2)) Number2 = 0;
            if (Double.IsNaN(Number3)) Number3 = 0;
            if (Double.IsNaN(Number4)) Number4 = 0;
            return Math.Max(Number1, Math.Max(Number2, Math.Max(Number3, Number4)));
        }

        /// <summary>
        /// Compiles the equation as a Visual Basic expression and runs it. For example, "a * b"
        /// with {a: 2, b: 3.5} declares the Decimal locals a = 2 and b = 3.5, evaluates value = a *
        /// b, and returns 7.
        /// </summary>
        public static double EvaluateEquationString(string myEquation, Dictionary<string, decimal> myParameters)
        {

            string myCode = "Imports System.Math\n\r" +
               "Imports System.Windows.Forms\n\r" +
               "Namespace MyNamespace\n\r" +
               "   Public Class [MyClass]\n\r" +
               "       Public Function DoEquation(ParamArray Parameters As Object()) As Decimal\n\n";

            foreach (KeyValuePair<string, decimal> myParameter in myParameters)
            {
                // Each parameter name becomes a Decimal local, so keys must be valid, distinct
                // Visual Basic identifiers. Values use the invariant culture so the decimal
                // separator is always a dot.
                myCode += "           Dim " + myParameter.Key + " As Decimal = " + myParameter.Value.ToString(CultureInfo.InvariantCulture) + "\n\n";
            }

            // The equation text is pasted in verbatim, so it may refer only to the parameter
            // names, System.Math members and literals that Visual Basic accepts.
            myCode += "           Dim value As Decimal = " + myEquation + "\n\r" +
                 "           Return value\n\n" +
                 "       End Function\n\n" +
                 "   End Class\n\n" +
                 "End Namespace";



            VBCodeProvider code = new VBCodeProvider();
            CompilerParameters parms = new CompilerParameters();
            parms.ReferencedAssemblies.Add("System.dll");
            parms.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            // The assembly is built in memory only, so no file is written to disk for each
            // evaluation.
            parms.GenerateInMemory = true;


            CompilerResults compiled = code.CompileAssemblyFromSource(parms, myCode);



            // Check for errors
            if (compiled.Errors.HasErrors)
            {
                string msg = "";
                msg = compiled.Errors.Count.ToString() + " Errors:";
                for (int x = 0; x <= compiled.Errors.Count - 1; x++)
                {
                    msg = msg + "\n\nLine: " + compiled.Errors[x].Line.ToString() + " - " + compiled.Errors[x].ErrorText;
                }
                // Every compiler error with its line is collected, and the full generated source
                // is appended so the line numbers can be matched.
                throw new Exception(msg + "\n\n\n\n" + myCode);
            }


            // Ok, now let's get compiled assembly...
            Assembly asm = compiled.CompiledAssembly;

            //Execute the code, you must create the instance of this assembly...
            object myInstance = asm.CreateInstance("MyNamespace.MyClass");

            // Check some additional information here...
            if (myInstance == null)
            {
                throw new Exception("Couldn't load class.");
            }

            object[] myParams = new object[1];
            myParams[0] = new System.Collections.Generic.Dictionary<string, object>();
            // The single argument passed to the ParamArray is the parameter dictionary itself. The
            // generated function ignores it, because the values are already baked into the source.
            myParams[0] = myParameters;

            try
            {

                object returnValue = myInstance.GetType().InvokeMember("DoEquation", BindingFlags.InvokeMethod, null, myInstance, myParams);
                // The Decimal result is converted to a string and parsed back. Both steps use the
                // current culture, so they stay consistent with each other.
                return Double.Parse(returnValue.ToString());

            }
            catch (Exception e)
            {

                throw e;

            }


        }

        public static string formatCurrency(decimal value)
        {

            // The culture is fixed to en-US whatever the machine setting is, so 1234.5 becomes
            // "$1,234.50".
            return value.ToString("c", CultureInfo.CreateSpecificCulture("en-US"));
        }

        public static string formatCurrency(double value)
        {

            return value.ToString("c", CultureInfo.CreateSpecificCulture("en-US"));
        }

        public static string formatCurrency(float value)
        {

            return value.ToString("c", CultureInfo.CreateSpecificCulture("en-US"));
        }

        /// <summary>
        /// Round the value from a significant digits.
        /// </summary>
        /// <param name="value">The double to be rounded.</param>
        /// <param name="SignificantDigits">The number of digits to keep.</param>
        /// <returns>The value rounded to the indicated number of digits, as a string.</returns>
        public static string RoundSignificantDigits(double value, int SignificantDigits)
        {

            // Zero and NaN are returned as-is, before any logarithm is taken. An infinite value
            // would make Convert.ToInt16 below throw an OverflowException.
            if (value == 0)
                return value.ToString();

            if (double.IsNaN(value))
                return value.ToString();

            if (SignificantDigits < 1)
            {
                throw new ArgumentOutOfRangeException("Significant Digits", null, "The value of the significant digits must be greater than zero.");
            }

            string RoundedValue = string.Empty;

            // Find the number's exponent. x = a * b^c, where var a is "mantissa", b is "base" and c is "exponent". Base 10 for decimal numbers.
            double Tmp = Math.Log10(Math.Abs(value));
            // The exponent is the power of ten of the leading digit. For 1234.5678, Log10 is about
            // 3.09, giving 3; for 0.012345 it is about -1.91, giving -2.
            Int16 Exponent = Convert.ToInt16(Math.Floor(Tmp));

            // Normalize the original number.
            double Factor = Math.Pow(10, Exponent);
            // Dividing by 10^Exponent brings the value into [1, 10). Rounding to SignificantDigits
            // - 1 decimals then keeps exactly that many digits; Math.Round uses to-even rounding
            // at exact midpoints.
            double Normalized = value / Factor;

            // Calculate the normalized rounded result.
            double NormalizedRounded = Math.Round(Normalized, SignificantDigits - 1);

            // Calculate the original number result.
            double Result = NormalizedRounded * Factor;

            #region Calculate the decimal places for the result ToString()
            string FormatString = string.Empty;
            double ExponentBalance = 0;
            // Rounding can carry into a new digit. For 0.99996 with 3 digits, Exponent is -1 and
            // the normalized value rounds to 10.00, giving a result of 1. The balance drops one
            // decimal so "f2" gives "1.00" rather than "1.000".
            if (Exponent < 0 && Math.Abs(Result) >= 1)
            {
                // compensate for necessary decimal points in case of rounded number
                ExponentBalance = -1;
            }
            if (SignificantDigits > Exponent)
            {
                // The decimals shown are the digits still needed after the decimal point. For
                // 0.012345 with 3 digits: 3 - 1 - (-2) = 4, so "f4" gives "0.0123".
                FormatString = "f" + (SignificantDigits - 1 - Exponent + ExponentBalance).ToString();
            }
            else
            {
                // When the integer part already holds all kept digits, no decimals are shown. For
                // 1234.5678 with 3 digits this gives "1230".
                FormatString = "f0";
            }
            #endregion

            RoundedValue = Result.ToString(FormatString);

            // Return the result variable.
            return RoundedValue;
        }

        /// <summary>
        /// Snaps the number to the nearest multiple of the increment, so Round(7.3, 0.5) gives 7.5.
        /// Midpoints round to even, so Round(1.25, 0.5) gives 1.0. An increment of zero yields NaN.
        /// </summary>
        public static double Round(double number, double increment)
        {
            return Math.Round(number / increment) * increment;
        }

        /// <summary>
        /// Uses the even-odd rule. A horizontal ray runs from the test point toward positive X, and
        /// each boundary edge it crosses flips the result.
        /// </summary>
        public static bool IsPointWithinBoundaries(DataPoint testPoint, IEnumerable<QUANOTO.Calculations.Domain.Objects.Maths.Objects.Vector> vectorList)
        {
            List<DataPoint> thePoints = GetOrderedPoints(vectorList.ToList());
            bool result = false;
            // j trails i by one, so the first pass tests the closing edge from the last point back
            // to the first.
            int j = thePoints.Count - 1;
            for (int i = 0; i < thePoints.Count; i++)
            {
                // The first test makes sure the edge straddles the test point's Y, which also
                // keeps the division's denominator nonzero. The second test checks that the point
                // lies left of where the edge crosses that Y.
                if (thePoints[i].Y > testPoint.Y != thePoints[j].Y > testPoint.Y && testPoint.X < (thePoints[j].X - thePoints[i].X) * (testPoint.Y - thePoints[i].Y) / (thePoints[j].Y - thePoints[i].Y) + thePoints[i].X)
                {
                    result = !result;
                }
                j = i;
            }

            return result;
        }


        /// <summary>
        /// The vectors must form one closed chain in which each EndPoint equals another vector's
        /// BeginPoint exactly, ending at the first vector's BeginPoint. The list order does not
        /// matter, but an empty list makes First() throw.
        /// </summary>
        private static List<DataPoint> GetOrderedPoints(List<QUANOTO.Calculations.Domain.Objects.Maths.Objects.Vector> vectorList)
        {
            List<DataPoint> output = new List<DataPoint>();
            // First push the start/end points of the first vector in our vector list
            output.Add(new DataPoint(vectorList.First().BeginPoint.X, vectorList.First().BeginPoint.Y));
            output.Add(new DataPoint(vectorList.First().EndPoint.X, vectorList.First().EndPoint.Y));

            bool done = false;
            do
            {
                // Our enpoint is used for the next start at the beginning
                QUANOTO.Calculations.Domain.Objects.Maths.Objects.Vector currentVector = vectorList.Where(x => x.BeginPoint.X == output.Last().X && x.BeginPoint.Y == output.Last().Y).First();
                // The starting point is not added again, so the returned list holds each corner
                // once and IsPointWithinBoundaries closes the polygon itself.
                if (currentVector.EndPoint.X == output.First().X && currentVector.EndPoint.Y == output.First().Y)
                {
                    // The end matches the first, so we're done.
                    done = true;
                }
                else
                {
                    output.Add(new DataPoint(currentVector.EndPoint.X, currentVector.EndPoint.Y));
                }
            } while (!done);

            return output;
        }


        /// <summary>
        /// Each value is computed with two polynomial fits, one for small arguments and one for
        /// large, split at |x| = 3.75 for I0 and I1 and at x = 2 for K0 and K1.
        /// </summary>
        public static BesselTypes Bessel(double x)
        {
            double ax = double.NaN;
            double y = double.NaN;
            BesselTypes result = new BesselTypes();

            double p1 = 1.0;
            double p2 = 3.5156229;
            double p3 = 3.0899424;
            double p4 = 1.2067492;
            double p5 = 0.2659732;
            double p6 = 0.0360768;
            double p7 = 0.0045813;
            double q1 = 0.39894228;
            double q2 = 0.01328592;
            double q3 = 0.00225319;
            double q4 = -0.00157565;
            double q5 = 0.00916281;
            double q6 = -0.02057706;
            double q7 = 0.02635537;
            double q8 = -0.01647633;
            double q9 = 0.00392377;


            #region X Is Less than 3.75
            // I0 is even in x, so only |x| matters in both branches.
            if (Math.Abs(x) < 3.75)
            {

                y = Math.Pow(x / 3.75, 2);

                result.I0 = p1 + y * (p2 + y * (p3 + y * (p4 + y * (p5 + y * (p6 + y * p7)))));

            }
            else
            {

                // The large-argument branch scales the polynomial by e^|x| / sqrt(|x|), which
                // carries the exponential growth.
                ax = Math.Abs(x);

                y = 3.75 / ax;

                result.I0 = (Math.Exp(ax) / (Math.Sqrt(ax))) * (q1 + y * (q2 + y * (q3 + y * (q4 + y * (q5 + y * (q6 + y * (q7 + y * (q8 + y * q9))))))));

            }
            #endregion

            // The p and q variables are reused with a new coefficient set for each function, so
            // each group of assignments must stay directly above the branch that uses it.
            p1 = 0.5;
            p2 = 0.87890594;
            p3 = 0.51498869;
            p4 = 0.15084934;
            p5 = 0.02658733;
            p6 = 0.00301532;
            p7 = 0.00032411;
            q1 = 0.39894228;
            q2 = -0.03988024;
            q3 = -0.00362018;
            q4 = 0.00163801;
            q5 = -0.01031555;
            q6 = 0.02282967;
            q7 = -0.02895312;
            q8 = 0.01787654;
            q9 = -0.00420059;


            #region X Is Less than 3.75
            if (Math.Abs(x) < 3.75)
            {

                y = Math.Pow(x / 3.75, 2);

                // Multiplying by x keeps I1 odd in the small branch, so its sign follows x.
                result.I1 = x * (p1 + y * (p2 + y * (p3 + y * (p4 + y * (p5 + y * (p6 + y * p7))))));

            }
            else
            {

                ax = Math.Abs(x);

                y = 3.75 / ax;

                result.I1 = (Math.Exp(ax) / (Math.Sqrt(ax))) * (q1 + y * (q2 + y * (q3 + y * (q4 + y * (q5 + y * (q6 + y * (q7 + y * (q8 + y * q9))))))));

                // The large branch works on |x|, so I1's odd symmetry is restored by flipping the
                // sign for negative x.
                if (x < 0)
                    result.I1 = -result.I1;

            }
            #endregion


            p1 = -0.57721566;
            p2 = 0.42278420;
            p3 = 0.23069756;
            p4 = 0.03488590;
            p5 = 0.00262698;
            p6 = 0.00010750;
            p7 = 0.00000740;
            q1 = 1.25331414;
            q2 = -0.07832358;
            q3 = 0.02189568;
            q4 = -0.01062446;
            q5 = 0.00587872;
            q6 = -0.00251540;
            q7 = 0.00053208;

            #region X Is Less than or equal to 2
            // K0 and K1 use x itself, not |x|. For x = 0, K0 becomes positive infinity and K1
            // becomes NaN; for negative x, the logarithm yields NaN.
            if (x <= 2)
            {

                y = x * x / 4;

                // The small-argument K0 depends on result.I0, so I0 must be computed before this
                // line.
                result.K0 = (-Math.Log(x / 2) * result.I0) + (p1 + y * (p2 + y * (p3 + y * (p4 + y * (p5 + y * (p6 + y * p7))))));

            }
            else
            {

                y = 2 / x;

                result.K0 = (Math.Exp(-x) / Math.Sqrt(x)) * (q1 + y * (q2 + y * (q3 + y * (q4 + y * (q5 + y * (q6 + y * q7))))));

            }
            #endregion

            p1 = 1;
            p2 = 0.15443144;
            p3 = -0.67278579;
            p4 = -0.18156897;
            p5 = -0.01919402;
            p6 = -0.00110404;
            p7 = -0.00004686;
            q1 = 1.25331414;
            q2 = 0.23498619;
            q3 = -0.03655620;
            q4 = 0.01504268;
            q5 = -0.00780353;
            q6 = 0.00325614;
            q7 = -0.00068245;

            #region X Is Less than or equal to 2
            if (x <= 2)
            {

                y = x * x / 4;

                // The small-argument K1 depends on result.I1 computed above, and on a 1/x term.
                result.K1 = (Math.Log(x / 2) * result.I1) + (1 / x) * (p1 + y * (p2 + y * (p3 + y * (p4 + y * (p5 + y * (p6 + y * p7))))));

            }
            else
            {

                y = 2 / x;

                result.K1 = (Math.Exp(-x) / Math.Sqrt(x)) * (q1 + y * (q2 + y * (q3 + y * (q4 + y * (q5 + y * (q6 + y * q7))))));

            }
            #endregion

            return result;

        }
    }

    /// <summary>
    /// Holds the four values from one Bessel call. Any property not set keeps its default of 0.
    /// </summary>
    public class BesselTypes
    {

        public double I0 { get; set; }

        public double I1 { get; set; }

        public double K0 { get; set; }

        public double K1 { get; set; }   

    }


}
