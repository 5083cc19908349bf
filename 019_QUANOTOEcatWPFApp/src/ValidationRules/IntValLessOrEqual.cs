/*
 * Rejects typed text whose integer value is above Max.Value, and reports a parse failure as a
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
    /// This attribute lets XAML give the Max value as the rule's element content.
    /// </summary>
    [ContentProperty("Max")]
    public class IntValLessOrEqual : ValidationRule
    {
        public IntComparisonValue Max { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Null or empty text keeps entered at 0, so blank input passes only when Max.Value is
            // 0 or more.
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
            // The bound is inclusive: with Max.Value 10, "10" passes and "11" fails.
            if (entered > Max.Value)
            {
                return new ValidationResult(false, $"Please enter a value <= to {Max.Value}");
            }
            return ValidationResult.ValidResult;
        }
    }
}
