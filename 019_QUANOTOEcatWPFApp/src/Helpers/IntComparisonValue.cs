/*
 * Holds a bindable int? next to a validated binding. Whenever Value changes, the binding on
 * BindingToTrigger writes its current value back to the source, so validation rules on that
 * binding run again against the new comparison value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace QUANOTO.Ecat.WPFApp.Helpers
{
    public class IntComparisonValue : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value",
                typeof(int?), typeof(IntComparisonValue),
                new PropertyMetadata(null, OnValueChanged));

        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Looks up the binding set on BindingToTrigger of the same instance; if that property is
        /// unbound the lookup returns null and nothing happens.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var binding = BindingOperations.GetBindingExpressionBase((IntComparisonValue)d, BindingToTriggerProperty);
            binding?.UpdateSource();
        }

        // Data that can be updated to trigger the validation rule such
        // as a property on the view model.
        public static readonly DependencyProperty BindingToTriggerProperty =
            DependencyProperty.Register("BindingToTrigger",
                typeof(object),
                typeof(IntComparisonValue),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Registered two-way by default, so a binding needs no explicit Mode and UpdateSource has
        /// a source to write to.
        /// </summary>
        public object BindingToTrigger
        {
            get { return GetValue(BindingToTriggerProperty); }
            set { SetValue(BindingToTriggerProperty, value); }
        }
    }
}
