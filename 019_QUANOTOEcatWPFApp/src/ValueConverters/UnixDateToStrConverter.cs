/*
 * Formats a Unix timestamp in seconds as a date string, and parses a string or DateTime back to
 * seconds.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    [ValueConversion(typeof(long), typeof(string))]
    public class UnixDateToStrConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// FmtStr is a public field, not a property, so XAML bindings cannot target it.
        /// </summary>
        public string FmtStr = "MM/dd/yyyy";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = null;
            if (value != null)
            {
                // The seconds are read as a UTC instant and formatted with the current culture: 0
                // gives "01/01/1970", with "/" replaced by the culture's date separator.
                text = DateTimeOffset.FromUnixTimeSeconds((long)value).ToString(FmtStr);
            }
            return text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            long result = 0L;
            if (value != null)
            {
                string text = value as string;
                // DateTime.Parse uses the current culture, and new DateTimeOffset(DateTime)
                // applies the local offset when Kind is Local or Unspecified.
                result = new DateTimeOffset(text != null ? DateTime.Parse(text) : ((DateTime)value)).ToUnixTimeSeconds();
                // A result equal to -2209140000 is stored as 0; every other result is kept. A null
                // value also yields 0.
                result = result == -2209140000L ? 0 : result;
            }
            return result;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
