/*
 * Code-behind that only loads the control's XAML markup and holds no state.
 */
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Controls
{ 
    public partial class PerformanceRating : UserControl
    {
        public PerformanceRating()
        {
            InitializeComponent();
        }
    }
}
