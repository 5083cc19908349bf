/*
 * A user control that exposes a bindable ItemsSource collection for its XAML markup to display.
 * The code-behind only registers that property and loads the markup.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Controls
{
    /// <summary>
    /// Interaction logic for FeatureStringViewer.xaml
    /// </summary>
    public partial class FeatureStringViewer : UserControl
    {
        /// <summary>
        /// The default is null, so the view shows nothing until a collection is bound or assigned.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                nameof(ItemsSource),
                typeof(IEnumerable),
                typeof(FeatureStringViewer),
                new PropertyMetadata(null));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public FeatureStringViewer()
        {
            InitializeComponent();
        }
    }
}
