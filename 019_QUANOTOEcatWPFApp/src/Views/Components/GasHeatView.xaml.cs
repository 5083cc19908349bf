/*
 * User control code-behind; the constructor only calls InitializeComponent to build the layout
 * from XAML.
 */
using System.Windows.Controls;
using QUANOTO.Ecat.WPFApp.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class GasHeatView : UserControl
    {
        public GasHeatView()
        {
            InitializeComponent();
        }

    }
}
