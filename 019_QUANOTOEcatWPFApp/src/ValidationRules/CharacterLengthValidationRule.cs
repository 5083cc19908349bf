/*
 * Accepts a bound value only when its text parses as an int and has exactly Max characters.
 */
using System.Globalization;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    public class CharacterLengthValidationRule : ValidationRule
    {
        public int Min { get; set; }
        public int Max { get; set; }
        public string FieldName { get; set; }
        public string CustomMessage { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A sign counts toward the length: with Max = 3, "-12" parses and is three characters
            // long, so it passes, and "012" also passes because the leading zero stays in the
            // text.
            if (!int.TryParse(value.ToString(), out int result))
            {
                return new ValidationResult(false, $"{value} must be a number.");
            }
            
            if(value.ToString().Length == Max)
            {
                return new ValidationResult(true, null);
            }
            return new ValidationResult(false, $"{value} must be 3 digits long");
        }
    }
}
