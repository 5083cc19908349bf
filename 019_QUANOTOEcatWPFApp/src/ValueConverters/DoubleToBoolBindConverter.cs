/*
 * Maps a double to a checked state: any value other than FalseValue counts as true. Mapping back
 * turns true and false into 1.0 and 0.0 for double targets.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class DoubleToBoolBindConverter : IValueConverter
    {
        public double FalseValue { get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null source yields null, which leaves a three-state control indeterminate.
            if (value == null)
            {
                return null;
            }
            if (value is bool)
            {
                return value;
            }
            // With FalseValue 0, the source 2.5 gives true and 0.0 gives false; values of other
            // types, such as an int, give false.
            if (value is double doubleValue)
            {
                return doubleValue != FalseValue;
            }
            return false;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For double and double? targets the result is 1.0 or 0.0 whatever FalseValue is; for
            // any other target both true and false give FalseValue.
            if (value is bool boolValue)
            {
                if (typeof(double?) == targetType)
                {
                    return boolValue ? 1.0 : 0.0;
                }
                if (typeof(double) == targetType)
                {
                    return boolValue ? 1.0 : 0.0;
                }
                return FalseValue;
            }
            // Values that are not bool are returned unchanged.
            return value;
        }
    }
}
