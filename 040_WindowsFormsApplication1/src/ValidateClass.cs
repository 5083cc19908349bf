using System;
using System.Text;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Each ValidFloatValue method takes text typed by the user and reports whether it parses as a
    /// number inside a range. On failure it returns false with a message that spells out the
    /// bounds; on success it returns true with an empty message. Every failure, whether empty, not
    /// a number or out of range, yields the same message.
    /// </summary>
    public class ValidateClass
    {
        /// <summary>
        /// Accepts min &lt; X &lt;= max. The lower bound is excluded, so with min 0 and max 100,
        /// "0" fails and "100" passes.
        /// </summary>
        public bool ValidFloatValue(string val, double min, double max, out string errorMessage)
        {
            // The range text is built before any check, so every failure path returns the same
            // message, for example "Value is not in the range: 0 < X <= 100". The bounds are
            // formatted in the current culture.
            StringBuilder formatRange = new StringBuilder();
            formatRange.Append("Value is not in the range: ");
            formatRange.Append(min);
            formatRange.Append(" < X <= ");
            formatRange.Append(max);

            // check for empty string
            if (val.Length == 0)
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // check for a float number
            double tempDouble;
            // Parsing uses the current culture, so the decimal separator follows the user's
            // Windows settings: "1,5" parses in a comma locale but not in an invariant one.
            // Exponent forms such as "1e3" are also allowed by NumberStyles.Float.
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out tempDouble))
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // a float, convert to a double, test the range
            double number = Convert.ToDouble(val);
            // The order min >= number is what makes the lower bound exclusive; changing it to >
            // would also let min itself pass.
            if ((min >= number) || (max < number))
            {
                // out of range
                errorMessage = formatRange.ToString();
                return false;
            }

            // value passes the float number test, set errorMessage to an empty string
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Accepts min &lt; X with no upper bound; with min 0, "0" fails and "0.001" passes.
        /// </summary>
        public bool ValidFloatValue2(string val, double min, out string errorMessage)
        {

            StringBuilder formatRange = new StringBuilder();
            formatRange.Append("Value is not in the range: ");
            formatRange.Append(min);
            formatRange.Append(" < X ");

            // check for empty string
            if (val.Length == 0)
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // check for a float number
            double tempDouble;
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out tempDouble))
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // a float, convert to a double, test the range
            double number = Convert.ToDouble(val);
            // Only the lower bound is tested, and equality fails it.
            if ((min >= number))
            {
                // out of range
                errorMessage = formatRange.ToString();
                return false;
            }

            // value passes the float number test, set errorMessage to an empty string
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Accepts min &lt;= X &lt;= max, so both bounds are allowed; with 0 and 100, both "0" and
        /// "100" pass.
        /// </summary>
        public bool ValidFloatValue3(string val, double min, double max, out string errorMessage)
        {
            StringBuilder formatRange = new StringBuilder();
            formatRange.Append("Value is not in the range: ");
            formatRange.Append(min);
            formatRange.Append(" <= X <= ");
            formatRange.Append(max);

            // check for empty string
            if (val.Length == 0)
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // check for a float number
            double tempDouble;
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out tempDouble))
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // a float, convert to a double, test the range
            double number = Convert.ToDouble(val);
            // Strict comparisons on both sides keep the bounds themselves valid.
            if ((min > number) || (max < number))
            {
                // out of range
                errorMessage = formatRange.ToString();
                return false;
            }

            // value passes the float number test, set errorMessage to an empty string
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Accepts min &lt;= X with no upper bound; min itself passes.
        /// </summary>
        public bool ValidFloatValue4(string val, double min, out string errorMessage)
        {

            StringBuilder formatRange = new StringBuilder();
            formatRange.Append("Value is not in the range: ");
            formatRange.Append(min);
            formatRange.Append(" <= X ");

            // check for empty string
            if (val.Length == 0)
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // check for a float number
            double tempDouble;
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out tempDouble))
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // a float, convert to a double, test the range
            double number = Convert.ToDouble(val);
            if ((min > number))
            {
                // out of range
                errorMessage = formatRange.ToString();
                return false;
            }

            // value passes the float number test, set errorMessage to an empty string
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Accepts X &lt;= max with no lower bound, so negative values pass. The message has no
        /// lower bound, which leaves an extra space after the colon.
        /// </summary>
        public bool ValidFloatValue5(string val, double max, out string errorMessage)
        {

            StringBuilder formatRange = new StringBuilder();
            formatRange.Append("Value is not in the range: ");
            formatRange.Append(" X <= ");
            formatRange.Append(max);

            // check for empty string
            if (val.Length == 0)
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // check for a float number
            double tempDouble;
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out tempDouble))
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // a float, convert to a double, test the range
            double number = Convert.ToDouble(val);
            // Only the upper bound is tested; max itself passes.
            if ((max < number))
            {
                // out of range
                errorMessage = formatRange.ToString();
                return false;
            }

            // value passes the float number test, set errorMessage to an empty string
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Accepts min &lt;= X &lt; max; with 0 and 24, "0" passes and "24" fails.
        /// </summary>
        public bool ValidFloatValue6(string val, double min, double max, out string errorMessage)
        {
            StringBuilder formatRange = new StringBuilder();
            formatRange.Append("Value is not in the range: ");
            formatRange.Append(min);
            formatRange.Append(" <= X < ");
            formatRange.Append(max);

            // check for empty string
            if (val.Length == 0)
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // check for a float number
            double tempDouble;
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out tempDouble))
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // a float, convert to a double, test the range
            double number = Convert.ToDouble(val);
            // max <= number excludes the upper bound while min > number keeps the lower one.
            if ((min > number) || (max <= number))
            {
                // out of range
                errorMessage = formatRange.ToString();
                return false;
            }

            // value passes the float number test, set errorMessage to an empty string
            errorMessage = "";
            return true;
        }

        /// <summary>
        /// Accepts min &lt; X &lt; max, so both bounds are excluded; with 0 and 1, both "0" and "1"
        /// fail.
        /// </summary>
        public bool ValidFloatValue7(string val, double min, double max, out string errorMessage)
        {
            StringBuilder formatRange = new StringBuilder();
            formatRange.Append("Value is not in the range: ");
            formatRange.Append(min);
            formatRange.Append(" < X < ");
            formatRange.Append(max);

            // check for empty string
            if (val.Length == 0)
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // check for a float number
            double tempDouble;
            if (!Double.TryParse(val, System.Globalization.NumberStyles.Float,
                   System.Globalization.CultureInfo.CurrentCulture, out tempDouble))
            {
                errorMessage = formatRange.ToString();
                return false;
            }

            // a float, convert to a double, test the range
            double number = Convert.ToDouble(val);
            // Equality on either side fails, which gives the open interval.
            if ((min >= number) || (max <= number))
            {
                // out of range
                errorMessage = formatRange.ToString();
                return false;
            }

            // value passes the float number test, set errorMessage to an empty string
            errorMessage = "";
            return true;
        }
    }
}
