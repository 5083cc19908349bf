/*
 * User control code-behind with no logic; the constructor only builds the layout declared in the
 * matching XAML file.
 */
using System.Windows.Controls;
using QUANOTO.Ecat.WPFApp.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class ElectricPreheatView : UserControl
    {
        public ElectricPreheatView()
        {
            InitializeComponent();
        }
    }
}
