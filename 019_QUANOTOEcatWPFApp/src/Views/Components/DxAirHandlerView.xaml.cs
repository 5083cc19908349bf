/*
 * User control code-behind whose constructor only calls InitializeComponent, so every element and
 * behaviour lives in the XAML.
 */
using System.Windows.Controls;
using Microsoft.Win32;
using QUANOTO.Ecat.WPFApp.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class DxAirHandlerView : UserControl
    {
        public DxAirHandlerView()
        {
            InitializeComponent();
        }

    }
}
