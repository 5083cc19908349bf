using System;
using System.Globalization;
using System.Windows.Data;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    /// <summary>
    /// Shows int or long values as text, with EmptyStringValue standing for a blank field in both
    /// directions.
    /// </summary>
    public class IntBindConverter : IValueConverter
    {
        public int EmptyStringValue { get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            // Text passes through unchanged.
            if (value is string)
            {
                return value;
            }
            if (value is int relation)
            {
                // With EmptyStringValue 0, a value of 0 shows as an empty box instead of "0".
                if (relation == EmptyStringValue)
                {
                    return string.Empty;
                }
                return relation.ToString();
            }
            if (value is long relation2)
            {
                if (relation2 == EmptyStringValue)
                {
                    return string.Empty;
                }
                return relation2.ToString();
            }
            // Other types fall back to their own ToString.
            return value.ToString();
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string text)
            {
                int result;
                long result2;
                object result3 = null;
                // Blank input yields null for nullable target types and EmptyStringValue otherwise.
                if (string.IsNullOrEmpty(text))
                {
                    result3 = typeof(int?) == targetType || typeof(long?) == targetType ? null : (typeof(long) == targetType ? (object)(long)EmptyStringValue : EmptyStringValue);
                }
                else if (typeof(long?) == targetType)
                {
                    if (long.TryParse(text, out result2))
                    {
                        result3 = result2;
                    }
                }
                else if (typeof(int?) == targetType)
                {
                    if (int.TryParse(text, out result))
                    {
                        result3 = result;
                    }
                }
                else if (typeof(long) == targetType)
                {
                    if (long.TryParse(text, out result2))
                    {
                        result3 = result2;
                    }
                }
                else if (int.TryParse(text, out result))
                {
                    result3 = result;
                }
                else
                {
                    result3 = EmptyStringValue;
                }
                return result3;
            }
            return value;
        }
    }
}
