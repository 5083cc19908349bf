/*
 * Converts a nullable long timestamp to DateTime or DateTimeOffset for display, and back to a
 * long. Auxiliary and the DateTimeToUnixTimeStamp extension do the actual conversions. The
 * converter parameter chooses the display type.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Extensions;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class LongToDateTimeConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be "datetime" or "offset"; any other text leaves the long value
            // unconverted.
            string kind = parameter.ToString();
            if (value != null)
            {
                // The unboxing cast expects a boxed long, and a null timestamp is returned as it
                // is.
                long? time = (long?)value;
                if (time.HasValue)
                {
                    if (kind == "datetime")
                    {
                        value = Auxiliary.ConvertLongToDateTime(time);
                    }
                    else if (kind == "offset")
                    {
                        // new DateTimeOffset(DateTime) takes its offset from the DateTime's Kind:
                        // local for Local or Unspecified, zero for Utc.
                        value = new DateTimeOffset(Auxiliary.ConvertLongToDateTime(time));
                    }
                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTimeOffset dtOffset)
            {
                // Only the offset's clock time goes on to the extension, and the offset itself is
                // dropped.
                return dtOffset.DateTime.DateTimeToUnixTimeStamp();
            }
            if (value is DateTime dateTime)
            {
                return dateTime.DateTimeToUnixTimeStamp();
            }
            // Values of any other type, including null, are returned unchanged.
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
