/*
 * Code-behind for a user control whose only logic hands closing over to its view model when an
 * exit animation completes.
 */
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for OrderCommentsDialog.xaml
    /// </summary>
    public partial class OrderCommentsDialog : UserControl
    {
        public OrderCommentsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the DataContext is not a DialogViewModelBase, nothing happens and the control stays
        /// open.
        /// </summary>
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            if (DataContext is DialogViewModelBase vm)
            {
                vm.Close();
            }
        }
    }
}
