/*
 * User control code-behind with no logic of its own; the constructor only loads the layout
 * declared in its XAML markup.
 */
using System.Windows.Controls;
using System.Windows;
using QUANOTO.Ecat.WPFApp.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;

namespace QUANOTO.Ecat.WPFApp.Views.Components
{
    public partial class DirectFiredPreheatView : UserControl
    {
        public DirectFiredPreheatView()
        {
            InitializeComponent();
        }
    }

}
