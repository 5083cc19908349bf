/*
 * User control code-behind; the constructor only loads the XAML-defined layout, and no other
 * members are declared.
 */
using System.Windows.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.WPFApp.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class ElectricHeatView : UserControl
    {
        public ElectricHeatView()
        {
            InitializeComponent();
        }

    }
}
