/*
 * Allows a null value, or a value whose text parses as a double from 0 to 100 inclusive.
 */
using System.Globalization;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.ValidationRules
{
    public class SurchargePctValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool isValid = true;
            string validationMsg = null;
            // A null value skips parsing and returns valid with no message.
            if (value != null)
            {
                try
                {
                    // double.Parse reads the text with the current culture; text that does not
                    // parse, such as "", lands in the catch block and is invalid.
                    var intValue = double.Parse(value.ToString());
                    // Both ends are included: "0" and "100" pass, and "100.5" fails.
                    isValid = intValue >= 0 && intValue <= 100;
                }
                catch
                {
                    isValid = false;
                }
                if (!isValid)
                {
                    validationMsg = "Surcharge % is 0 to 100";
                }
            }
            return new ValidationResult(isValid, validationMsg);
        }
    }
}
