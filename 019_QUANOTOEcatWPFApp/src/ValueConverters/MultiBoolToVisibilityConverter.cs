/*
 * Shows an element when any of several bound values is true. The visibility used for each case can
 * be set in XAML.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace QUANOTO.Ecat.WPFApp.ValueConverters
{
    public class MultiBoolToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public Visibility TrueValue { get; set; }
        public Visibility FalseValue { get; set; }
        /// <summary>
        /// The defaults give Visible for any true and Collapsed otherwise; Collapsed takes no
        /// layout space, unlike Hidden.
        /// </summary>
        public MultiBoolToVisibilityConverter()
        {
            TrueValue = Visibility.Visible;
            FalseValue = Visibility.Collapsed;
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool anyTrue = false;
            // Stops at the first true: [false, true] gives TrueValue, while an empty array, or
            // values that are not bool such as DependencyProperty.UnsetValue, give FalseValue.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is bool value && value)
                {
                    anyTrue = true;
                    break;
                }
            }
            return anyTrue ? TrueValue : FalseValue;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The converter supports one-way bindings only.
            throw new NotImplementedException();
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
