/*
 * User control code-behind with no members beyond a constructor that loads the XAML layout.
 */
using System.Windows.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.WPFApp.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class HeatWheelView : UserControl
    {
        public HeatWheelView()
        {
            InitializeComponent();
        }
    }
}
