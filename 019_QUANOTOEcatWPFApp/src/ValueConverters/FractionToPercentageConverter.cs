/*
 * Shows a fractional double or decimal as a percentage and turns an edited percentage back into a
 * fraction. Because ProvideValue returns the instance, XAML can use it inline as a markup
 * extension without declaring a resource.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class FractionToPercentageConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double fraction;
            if (value is double doubleValue)
            {
                fraction = doubleValue;
            }
            else
            {
                // A decimal is widened to double; null and any other type, such as an int, count
                // as 0.0.
                fraction = value is decimal decimalValue ? (double)decimalValue : 0.0;
            }

            // A fraction of 0.25 is shown as 25.
            return fraction * 100.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double percentage;
            if (value is double doubleValue)
            {
                percentage = doubleValue;
            }
            else
            {
                percentage = value is decimal decimalValue ? (double)decimalValue : 0.0;
            }

            // An entry of 25 is stored as 0.25, always as a double, even when the source property
            // is decimal.
            return percentage / 100.0;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
