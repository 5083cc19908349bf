/*
 * Code-behind for a window that exports an order through an ExportOrderViewModel supplied by the
 * caller. If the view model reports it cannot continue, the window closes on load; otherwise, once
 * the enter animation ends, it calls SelectFile. Export and Cancel set Result, then play
 * ExitAnimation, whose completion closes the window.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class ExportOrderDialog : Window
    {
        public ExportOrderViewModel ViewModel { get; private set; }
        public DialogResult Result { get; private set; }

        public ExportOrderDialog()
        {
            InitializeComponent();
        }

        public ExportOrderDialog(object viewModel) : this()
        {
            ViewModel = viewModel as ExportOrderViewModel;
            DataContext = ViewModel;
            Owner = Application.Current.MainWindow;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A null or wrong-typed DataContext fails the pattern, so nothing happens here and the
            // enter-animation handler decides.
            if (DataContext is ExportOrderViewModel vm && !vm.CanContinue)
            {
                Close();
                return;
            }
        }

        private void EnterAnimation_Completed(object sender, EventArgs e)
        {
            // We only start in dialog if user can continue -- EX: No unpriced units.
            if (ViewModel?.CanContinue ?? false)
            {
                ViewModel.SelectFile();
                return;
            }
            Close();
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            Close();
        }

    

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Result is set before the animation starts, so it holds Cancel when
            // ExitAnimation_Completed closes the window.
            Result = Types.DialogResult.Cancel;
            // FindResource throws if the key is missing; Begin runs only when the resource is a
            // Storyboard.
            var storyboard = FindResource("ExitAnimation") as Storyboard;
            storyboard?.Begin();
        }

        private void ExportBtn_Click(object sender, RoutedEventArgs e)
        {
            Result = Types.DialogResult.Ok;
            var storyboard = FindResource("ExitAnimation") as Storyboard;
            storyboard?.Begin();
        }
    }
}
