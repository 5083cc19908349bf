/*
 * Code-behind for a user control whose content is defined entirely in XAML. The constructor only
 * loads that markup.
 */
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Controls
{
    /// <summary>
    /// Interaction logic for PerformanceHeating.xaml
    /// </summary>
    public partial class PerformanceHeating : UserControl
    {
        public PerformanceHeating()
        {
            InitializeComponent();
        }
    }
}
