/*
 * Parses a string into the same type as the value already boxed in toValue, which serves as the
 * type hint; only int, double and bool are handled.
 */
using System;

namespace InitialConfiguration
{
    public class StringToValueConverter
    {
        public static bool ConvertValue(string fromValue, ref object toValue)
        {
            // Stays false for a null toValue, any other type or a failed parse, and in those cases
            // toValue keeps its old value.
            bool result = false;

            if (toValue is int)
            {
                int convertedValue;
                if (result = Int32.TryParse(fromValue, out convertedValue))
                {
                    toValue = convertedValue;
                }
            }
            else if (toValue is double)
            {
                double convertedValue;
                if (result = Double.TryParse(fromValue, out convertedValue))
                {
                    toValue = convertedValue;
                }
            }
            else if (toValue is bool)
            {
                bool convertedValue;
                if (result = bool.TryParse(fromValue, out convertedValue))
                {
                    toValue = convertedValue;
                }
            }

            return result;
        }
    }
}
