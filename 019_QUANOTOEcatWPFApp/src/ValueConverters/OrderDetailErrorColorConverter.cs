/*
 * Picks a foreground brush for an order detail line from its error type. Each call looks up three
 * application-level brush resources by key: normal text, price error and general error.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class OrderDetailErrorColorConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The brushes are looked up on every conversion, so a resource replaced at run time is
            // picked up on the next update; each key must hold a SolidColorBrush, or the cast
            // fails.
            SolidColorBrush errorBrush = (SolidColorBrush)Application.Current.Resources["ErrorColor"];
            SolidColorBrush priceErrorBrush = (SolidColorBrush)Application.Current.Resources["PriceErrorColor"];
            SolidColorBrush textBrush = (SolidColorBrush)Application.Current.Resources["TextForeground"];
            // The value must be a boxed OrderDetailErrorType.
            OrderDetailErrorType orderDetailErrorType = (OrderDetailErrorType)value;
            SolidColorBrush result;
            switch (orderDetailErrorType)
            {
                case OrderDetailErrorType.None:
                    // A line without an error uses the normal text color.
                    result = textBrush;
                    break;
                // A price error gets its own brush, separate from other errors.
                case OrderDetailErrorType.Price:
                    result = priceErrorBrush;
                    break;
                // Every other error type, including values with no named member, falls back to
                // ErrorColor.
                default:
                    result = errorBrush;
                    break;
            }
            return result;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Colors are display-only, so the converter supports one-way bindings only.
            throw new NotImplementedException();
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
