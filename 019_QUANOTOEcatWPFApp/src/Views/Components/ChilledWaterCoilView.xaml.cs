/*
 * User control code-behind whose constructor only calls InitializeComponent, so all the visible
 * content comes from its XAML markup.
 */
using System.Windows.Controls;
using Microsoft.Win32;
using QUANOTO.Ecat.WPFApp.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class ChilledWaterCoilView : UserControl
    {
        public ChilledWaterCoilView()
        {
            InitializeComponent();
        }
    }
}
