/*
 * User control code-behind with no logic of its own; the constructor just builds the layout
 * declared in XAML.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.WPFApp.Controls;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class ClCompressorTankView : UserControl
    {
        public ClCompressorTankView()
        {
            InitializeComponent();
        }
    }
}
