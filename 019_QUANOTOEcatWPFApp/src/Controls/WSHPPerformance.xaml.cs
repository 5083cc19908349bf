using System.Windows.Controls;


namespace QUANOTO.Ecat.WPFApp.Controls
{
    /// <summary>
    /// Interaction logic for WSHPPerformance.xaml
    /// </summary>
    public partial class WSHPPerformance : UserControl
    {
        /// <summary>
        /// Builds the markup's single empty Grid; the control shows nothing yet.
        /// </summary>
        public WSHPPerformance()
        {
            InitializeComponent();
        }
    }
}
