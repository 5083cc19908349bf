/*
 * User control code-behind; the constructor builds the XAML layout, and the class also holds a
 * text-changed handler for a glycol percentage text box.
 */
using System.Windows.Controls;
using QUANOTO.Ecat.WPFApp.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class ClWaterTempView : UserControl
    {
        public ClWaterTempView()
        {
            InitializeComponent();
        }

        private void GlycolPctTxb_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
    }
}
