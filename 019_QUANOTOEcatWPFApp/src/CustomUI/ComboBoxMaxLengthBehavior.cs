/*
 * Attaches a MaxLength value to a ComboBox and copies it onto the TextBox inside the combo box's
 * template. OnMaxLengthChanged subscribes to Loaded, and that handler searches the visual tree
 * with FindVisualChild and sets the MaxLength of the TextBox it finds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.CustomUI;

public static class ComboBoxMaxLengthBehavior
{
    public static readonly DependencyProperty MaxLengthProperty =
        DependencyProperty.RegisterAttached("MaxLength", typeof(int),
            typeof(ComboBoxMaxLengthBehavior), new PropertyMetadata(OnMaxLengthChanged));

    public static int GetMaxLength(DependencyObject obj)
    {
        return (int)obj.GetValue(MaxLengthProperty);
    }

    public static void SetMaxLength(DependencyObject obj, int value)
    {
        obj.SetValue(MaxLengthProperty, value);
    }

    private static void OnMaxLengthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is ComboBox comboBox)
        {
            // Template parts are generally not in the visual tree until the control has loaded, so
            // the lookup waits for Loaded; the captured e.NewValue is the length applied then.
            comboBox.Loaded += (sender, args) =>
            {
                var textBox = FindVisualChild<TextBox>(comboBox);
                if (textBox != null)
                {
                    textBox.MaxLength = (int)e.NewValue;
                }
            };
        }
    }

    /// <summary>
    /// Depth-first search: each child is tested before its own subtree, so the first T met in that
    /// order wins; returns null when the tree holds none.
    /// </summary>
    private static T? FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
    {
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            if (child is T typedChild)
            {
                return typedChild;
            }

            var result = FindVisualChild<T>(child);
            if (result != null)
            {
                return result;
            }
        }

        return null;
    }
}
