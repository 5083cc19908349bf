/*
 * Converts between an int or long source and text. A chosen sentinel, EmptyStringValue, is shown
 * as an empty box, and blank input maps back to that sentinel or to null. ConvertBack picks its
 * parse path from the binding's target type so that the boxed result matches the source property
 * type.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class IntBindConverter : IValueConverter
    {
        /// <summary>
        /// EmptyStringValue defaults to 0, so unless it is set, a zero is shown as blank.
        /// </summary>
        public int EmptyStringValue { get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            if (value is string)
            {
                return value;
            }
            if (value is int intValue)
            {
                // With EmptyStringValue -1, the source -1 is shown as "" and 5 is shown as "5".
                if (intValue == EmptyStringValue)
                {
                    return string.Empty;
                }
                return intValue.ToString();
            }
            // A long is compared with the int sentinel after widening, so 5L matches an
            // EmptyStringValue of 5.
            if (value is long longValue)
            {
                if (longValue == EmptyStringValue)
                {
                    return string.Empty;
                }
                return longValue.ToString();
            }
            return value.ToString();
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string text)
            {
                int intResult;
                long longResult;
                object converted = null;
                // Blank input yields null for nullable target types and EmptyStringValue otherwise.
                if (string.IsNullOrEmpty(text))
                {
                    // For a long target the sentinel is boxed as a long, because a boxed int
                    // cannot be assigned to a long property.
                    converted = typeof(int?) == targetType || typeof(long?) == targetType ? null : (typeof(long) == targetType ? (object)(long)EmptyStringValue : EmptyStringValue);
                }
                else if (typeof(long?) == targetType)
                {
                    if (long.TryParse(text, out longResult))
                    {
                        converted = longResult;
                    }
                }
                else if (typeof(int?) == targetType)
                {
                    if (int.TryParse(text, out intResult))
                    {
                        converted = intResult;
                    }
                }
                else if (typeof(long) == targetType)
                {
                    if (long.TryParse(text, out longResult))
                    {
                        converted = longResult;
                    }
                }
                else if (int.TryParse(text, out intResult))
                {
                    converted = intResult;
                }
                else
                {
                    // Text that does not parse for an int target, such as "abc" or "3000000000",
                    // becomes EmptyStringValue.
                    converted = EmptyStringValue;
                }
                return converted;
            }
            // Values that are not strings are returned unchanged.
            return value;
        }
    }
}
