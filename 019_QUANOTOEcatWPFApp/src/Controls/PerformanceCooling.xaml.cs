/*
 * Code-behind for a user control that shows a collection of cooling performance models supplied
 * through PerfCoolingData. The XAML does all of the display.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Controls
{
    /// <summary>
    /// Interaction logic for PerformanceCooling.xaml
    /// </summary>
    public partial class PerformanceCooling : UserControl
    {
        /// <summary>
        /// Defaults to null. The registered change callback is invoked when a different collection
        /// instance is assigned, not when items are added to the current one.
        /// </summary>
        public static readonly DependencyProperty PerfCoolingDataProperty =
               DependencyProperty.Register(
                   "PerfCoolingData",
                   typeof(ObservableCollection<CoreLib.Models.Performance.CoolingModel>),
                   typeof(PerformanceCooling),
                   new PropertyMetadata(null, new PropertyChangedCallback(OnPerfCoolingDataChange)));


        public ObservableCollection<CoreLib.Models.Performance.CoolingModel> PerfCoolingData
        {
            // SetValue only accepts the registered collection type, so the as cast yields either
            // that collection or null.
            get { return GetValue(PerfCoolingDataProperty) as ObservableCollection<CoreLib.Models.Performance.CoolingModel>; ; }
            set { SetValue(PerfCoolingDataProperty, value); }
        }

        public PerformanceCooling()
        {
            InitializeComponent();
        }

        private static void OnPerfCoolingDataChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
