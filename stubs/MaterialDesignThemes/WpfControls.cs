// Stands in for the MaterialDesignThemes.Wpf controls the eCat app's views use (UI kit, not served):
// the card, the icon, the snackbar and the data-grid text column, with the XAML namespace they are
// named by. Plain WPF controls: a card shows its content, an icon keeps its kind, a snackbar keeps
// its message queue; none draws the kit's look.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
[assembly: XmlnsPrefix("http://materialdesigninxaml.net/winfx/xaml/themes", "materialDesign")]

namespace MaterialDesignThemes.Wpf
{
    /// <summary>A panel that shows its content.</summary>
    public class Card : ContentControl
    {
    }

    /// <summary>An icon named by its kind.</summary>
    public class PackIcon : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(PackIconKind), typeof(PackIcon), new PropertyMetadata(default(PackIconKind)));

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }

    /// <summary>Shows the messages of its queue.</summary>
    public class Snackbar : Control
    {
        public static readonly DependencyProperty MessageQueueProperty =
            DependencyProperty.Register(nameof(MessageQueue), typeof(SnackbarMessageQueue), typeof(Snackbar), new PropertyMetadata(null));

        public SnackbarMessageQueue MessageQueue
        {
            get => (SnackbarMessageQueue)GetValue(MessageQueueProperty);
            set => SetValue(MessageQueueProperty, value);
        }
    }

    /// <summary>The kit's data-grid text column; it edits as WPF's does.</summary>
    public class DataGridTextColumn : System.Windows.Controls.DataGridTextColumn
    {
    }
}
