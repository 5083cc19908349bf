using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    /// <summary>
    /// Shows a stored fraction as a percentage and divides back on edit; for example, 0.15 shows as
    /// 15 and 15 stores as 0.15.
    /// </summary>
    public class FractionToPercentageConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double num;
            if (value is double num2)
            {
                num = num2;
            }
            else
            {
                // Only double and decimal are read, so anything else, null included, shows as 0.
                num = value is decimal num3 ? (double)num3 : 0.0;
            }

            return num * 100.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double num;
            if (value is double num2)
            {
                num = num2;
            }
            else
            {
                // A typed string or other non-numeric value comes back as 0.0, not as an error.
                num = value is decimal num3 ? (double)num3 : 0.0;
            }

            return num / 100.0;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
