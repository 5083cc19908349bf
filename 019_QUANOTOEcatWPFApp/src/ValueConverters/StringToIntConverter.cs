/*
 * Shows any source value as text and parses edited text back to an int, with 0 as the fallback.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class StringToIntConverter : MarkupExtension, IValueConverter
    {
        public  object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null source shows as an empty string rather than null, and other values show
            // through ToString.
            string text = value?.ToString();
            if (text == null)
            {
                text = string.Empty;
            }
            return text;
        }
        public  object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text that does not parse as an int, such as "", "12a" or an overflowing number, and
            // any value that is not a string, is stored as 0.
            if (value is string text && int.TryParse(text, out var result))
            {
                return result;
            }
            return 0;
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
