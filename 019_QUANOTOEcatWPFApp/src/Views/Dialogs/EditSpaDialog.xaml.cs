/*
 * Code-behind for a window that edits a grid of spa entries through an EditSpaViewModel passed in
 * by the caller. Add puts a new row in edit mode, Save and Cancel record Result and then run the
 * view model's matching command, and committed cell edits mark the model modified. Digit-only text
 * boxes and a blank-to-zero rule on lead time guard numeric input.
 */
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class EditSpaDialog : Window
    {

        public DialogResult Result { get; set; }

        public EditSpaViewModel ViewModel { get; set; }

        protected EditSpaDialog()
        {
            InitializeComponent();
            SpaTypeCol.IsReadOnly = true;
        }
        public EditSpaDialog(object editSpaViewModel) : this()
        {
            // The argument must be an EditSpaViewModel; otherwise the as cast leaves ViewModel
            // null, and every handler reads it.
            ViewModel = editSpaViewModel as EditSpaViewModel;
            DataContext = ViewModel;
            Owner = Application.Current.MainWindow;            
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.CanEdit = true;
            ViewModel.AddSpa();
            // The grid needs focus and a current cell before BeginEdit, so the number cell of
            // SelectedSpa opens for typing.
            SpaListGrid.Focus();
            SpaListGrid.CurrentCell = new DataGridCellInfo(ViewModel.SelectedSpa, SpaNbrCol);
            SpaListGrid.BeginEdit();
            e.Handled = true;
        }

        private void DatePicker_CalendarOpened(object sender, RoutedEventArgs e)
        {
            // Opening the calendar on an entry with no expiry fills it with today's date.
            if (!ViewModel.SelectedSpa.ExpiresOn.HasValue)
            {
                ViewModel.SelectedSpa.ExpiresOn = DateTime.Today;
            }
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            Close();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Result is set before the command runs, so it already holds Cancel when the command
            // receives this window.
            Result = Types.DialogResult.Cancel;
            ViewModel.CancelCmd?.Execute(this);
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            Result = Types.DialogResult.Ok;
            ViewModel.SaveCmd?.Execute(this);
        }

        private void SpaListGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // cell edit triggers IsModified flag.
            ViewModel.IsModified = true;
        }

        // Prevent non-numeric input
        private void NumericOnly_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // All is true for an empty string, so empty input passes; "7" is accepted and "7a"
            // rejected.
            e.Handled = !e.Text.All(char.IsDigit); // Reject if not a digit
        }

        // Enforce default modifier of 0.
        private void LeadTime_LostFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox tb && string.IsNullOrWhiteSpace(tb.Text))
            {
                tb.Text = "0";
                // Pushes the "0" to the bound property at once instead of waiting for the
                // binding's own update trigger.
                tb.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            }
        }
    }
}
