/*
 * User control code-behind whose constructor only builds its XAML-defined layout.
 */
using System.Windows.Controls;
using QUANOTO.Ecat.WPFApp.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class ExhaustFanView : UserControl
    {
        public ExhaustFanView()
        {
            InitializeComponent();
        }
    }
}
