using System;
using System.Windows;
using System.Windows.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for NetItemsDisclaimerDialog.xaml
    /// </summary>
    public partial class NetItemsDisclaimerDialog : UserControl
    {
        public NetItemsDisclaimerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Completed event of the ExitAnimation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            var viewModelBase = DataContext as DialogViewModelBase;
            if (viewModelBase != null)
            {
                viewModelBase.Close();
            }
        }
    }
}
