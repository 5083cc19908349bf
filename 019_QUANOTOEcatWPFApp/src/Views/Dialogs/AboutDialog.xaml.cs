using System;
using System.Windows;
using System.Windows.Controls;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class AboutDialog : UserControl
    {
        #region Constructors
        public AboutDialog()
        {
            InitializeComponent();
        }
		#endregion

        #region Methods

        // Handle the completion event for the exit animation.
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            // Close the dialog via the view model.
            var vm = this.DataContext as AboutViewModel;

            // Closing is left until the exit animation has finished so that it plays in full;
            // nothing happens when DataContext is not an AboutViewModel.
            vm?.Close();
        }
		#endregion

    }

}
