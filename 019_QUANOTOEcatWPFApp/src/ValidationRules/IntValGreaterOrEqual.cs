/*
 * Rejects typed text whose integer value is below Min.Value, and reports a parse failure as a
 * validation error.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Markup;
using QUANOTO.Ecat.WPFApp.Helpers;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    /// <summary>
    /// This attribute lets XAML give the Min value as the rule's element content.
    /// </summary>
    [ContentProperty("Min")]
    public class IntValGreaterOrEqual : ValidationRule
    {
        public IntComparisonValue Min { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Null or empty text keeps entered at 0, so blank input passes only when Min.Value is
            // 0 or less.
            int entered = 0;
            try
            {
                if (!string.IsNullOrEmpty((string)value))
                {
                    entered = int.Parse((string)value);
                }
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "Illegal characters or " + e.Message);
            }
            // The bound is inclusive: with Min.Value 5, "5" passes and "4" fails.
            if (entered < Min.Value)
            {
                return new ValidationResult(false, $"Please enter a value >= to {Min.Value}");
            }
            return ValidationResult.ValidResult;
        }
    }
}
