/*
 * User control code-behind; its constructor only builds the XAML-defined layout.
 */
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class AirSourceHeatPumpView : UserControl
    {
        public AirSourceHeatPumpView()
        {
            InitializeComponent();
        }
    }
}
