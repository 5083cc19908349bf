/*
 * Order-status window whose event handlers pass user edits to a ProcessOrderStatusViewModel and
 * then rerun its validation, so the OK command's enabled state is refreshed. Every change handler
 * does nothing until the Loaded handler sets _isLoaded, so events raised earlier are ignored. The
 * OK and Cancel buttons set Result, and numeric text boxes reject typed text that does not parse
 * as an int.
 */
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ProcessOrderStatusDialog.xaml
    /// </summary>
    public partial class ProcessOrderStatusDialog : Window
    {
        public ProcessOrderStatusViewModel? ViewModel { get; set; }
        public DialogResult Result { get; set; }

        public ProcessOrderStatusDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the date picker field is only assigned there;
            // the calendar then starts at the current date.
            OrderDateDpk.DisplayDateStart = DateTime.Now;
        }

        public ProcessOrderStatusDialog(object viewModel) : this()
        {
            // The handlers below use ViewModel! whenever DataContext is non-null, relying on both
            // referring to the object set here.
            ViewModel = viewModel as ProcessOrderStatusViewModel;
            DataContext = ViewModel;
            // Set the owner to the main window
            Owner = System.Windows.Application.Current.MainWindow;
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            Close();
        }

        private void OnStatusChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext != null && _isLoaded)
            {
                ViewModel!.SetProbability();
                // Status changes recompute the probability and copy IsForecastable back into the
                // checkbox, but do not set IsModified.
                IsForecasted.IsChecked = ViewModel.IsForecastable;
                ViewModel.Validation();
                ViewModel.OkCmd.NotifyCanExecuteChanged();
            }
            e.Handled = true;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext != null && _isLoaded)
            {
                ViewModel!.IsModified = true;
                ViewModel.Validation();
                ViewModel.OkCmd.NotifyCanExecuteChanged();
            }
            e.Handled = true;
        }

        private void OnSpecChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext != null && _isLoaded)
            {
                ViewModel!.SetProbability();
                ViewModel.IsModified = true;
                ViewModel.Validation();
                ViewModel.OkCmd.NotifyCanExecuteChanged();
            }
            e.Handled = true;
        }

        private void OnCheckboxChecked(object sender, RoutedEventArgs e)
        {
            if (DataContext != null && _isLoaded)
            {
                ViewModel!.IsForecastable = true;
                ViewModel.Validation();
                ViewModel.OkCmd.NotifyCanExecuteChanged();
            }
            e.Handled = true;
        }

        private void OnCheckboxUnchecked(object sender, RoutedEventArgs e)
        {
            if (DataContext != null && _isLoaded)
            {
                ViewModel!.IsForecastable = false;
                ViewModel.IsModified = true;
                ViewModel.Validation();
            }
            e.Handled = true;
        }

        private void NumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Handling the event cancels the input: "7" is accepted, while "a", "." or "-" fail
            // int.TryParse and are dropped.
            e.Handled = !IsTextNumeric(e.Text);
        }

        private bool IsTextNumeric(string text)
        {
            return int.TryParse(text, out _);
        }

        #region Loaded events
        bool _isLoaded = false;
        /// <summary>
        /// Sets the flag first so later change events are processed, then validates once so the OK
        /// command reflects the initial data.
        /// </summary>
        private void ChangeOrderStatus_Loaded(object sender, RoutedEventArgs e)
        {
            _isLoaded = true;
            if (DataContext != null)
            {
                ViewModel!.Validation();
                ViewModel.OkCmd.NotifyCanExecuteChanged();
            }
        }
        #endregion

        #region Button events
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Result is set before the command runs, so it already reads Cancel if the command
            // closes the window.
            Result = QUANOTO.Ecat.Types.DialogResult.Cancel;
            ViewModel!.CancelCmd?.Execute(this);
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only records the result; nothing here closes the window.
            Result = QUANOTO.Ecat.Types.DialogResult.OK;
        }
        #endregion
    }
}
