/*
 * Checks that typed text is blank or an integer between Min.Value and Max.Value, inclusive. Blank
 * text is valid, and a parse failure becomes a validation error instead of an exception.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using QUANOTO.Ecat.WPFApp.Helpers;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    public class IntRangeValidationRule : ValidationRule
    {
        public IntComparisonValue Min { get; set; }
        public IntComparisonValue Max { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int? entered = null;
            var result = ValidationResult.ValidResult;
            try
            {
                // Null or empty text leaves entered null, so the range check below is skipped and
                // the result stays valid.
                if (!string.IsNullOrEmpty((string)value))
                {
                    entered = int.Parse((string)value);
                }
                // Both bounds are inclusive: with Min 1 and Max 10, "10" passes and "11" fails.
                if (entered.HasValue && (entered < Min.Value || entered > Max.Value))
                {
                    result = new ValidationResult(false, $"Please enter a value in the range: {Min.Value}-{Max.Value}.");
                }
            }
            catch (Exception e)
            {
                // Parse errors such as "1a", or a value beyond int range, end up here, and the
                // exception message is shown to the user.
                result = new ValidationResult(false, "Illegal characters or " + e.Message);
            }
            return result;
        }
    }
}
