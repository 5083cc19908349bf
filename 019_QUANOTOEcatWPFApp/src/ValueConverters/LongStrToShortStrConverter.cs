/*
 * Shortens display text to the part before the first occurrence of Delimeter, and passes edits
 * back unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class LongStrToShortStrConverter : MarkupExtension, IValueConverter
    {
        public string Delimeter { get; set; }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If Delimeter is null or empty, or the value is not a string, the value is returned
            // unchanged.
            if (value is string text && !string.IsNullOrEmpty(Delimeter))
            {
                // Ordinal, case-sensitive search: with Delimeter " - ", "ABC - Widget" shows
                // "ABC", " - x" shows an empty string, and text without the delimiter is shown in
                // full.
                int delimiterIndex = text.IndexOf(Delimeter, StringComparison.Ordinal);
                if (delimiterIndex > 0)
                {
                    return text.Substring(0, delimiterIndex);
                }
                if (delimiterIndex == 0)
                {
                    return string.Empty;
                }
            }
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Edits are passed back as entered and are not rebuilt into the long form.
            return value;
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
