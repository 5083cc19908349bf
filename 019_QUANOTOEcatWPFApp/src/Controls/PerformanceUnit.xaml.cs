/*
 * Code-behind for a user control that shows a collection of PerformanceData supplied through
 * PerfUnitData. Its XAML does all of the display.
 */
using QUANOTO.Ecat.Domain.Objects;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Controls
{
    /// <summary>
    /// Interaction logic for PerformanceUnit.xaml
    /// </summary>
    public partial class PerformanceUnit : UserControl
    {
        /// <summary>
        /// Null until a collection is set. Replacing the collection triggers the change callback,
        /// but adding items to it does not.
        /// </summary>
        public static readonly DependencyProperty PerfUnitDataProperty =
               DependencyProperty.Register(
                   "PerfUnitData",
                   typeof(ObservableCollection<PerformanceData>),
                   typeof(PerformanceUnit),
                   new PropertyMetadata(null, new PropertyChangedCallback(OnPerfUnitDataChange)));


        public ObservableCollection<PerformanceData> PerfUnitData
        {
            // Returns null when no collection has been set.
            get { return GetValue(PerfUnitDataProperty) as ObservableCollection<PerformanceData>; ; }
            set { SetValue(PerfUnitDataProperty, value); }
        }

        public PerformanceUnit()
        {
            InitializeComponent();
        }

        private static void OnPerfUnitDataChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
