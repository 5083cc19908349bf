/*
 * Accepts only non-blank text that parses as an int greater than zero.
 */
using System.Globalization;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    public class PositiveIntegerValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string text = value as string;
            // Null values, and values that are not strings, become null here and fail, as do
            // whitespace-only strings.
            if (string.IsNullOrWhiteSpace(text))
            {
                return new ValidationResult(false, "Value cannot be empty");
            }
            // int.TryParse with its default style accepts surrounding whitespace and a leading
            // sign, so " 5 " and "+5" pass.
            if (!int.TryParse(text, out int number))
            {
                return new ValidationResult(false, "Value must be an integer");
            }
            // Zero is rejected: "0" fails, while "1" passes.
            if (number <= 0)
            {
                return new ValidationResult(false, "Value must be a positive integer");
            }
            return ValidationResult.ValidResult;
        }
    }
}
