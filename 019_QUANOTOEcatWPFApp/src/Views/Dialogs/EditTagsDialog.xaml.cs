/*
 * Code-behind for a window that edits an order detail's per-unit tags, its shared unit tag and an
 * optional tag prefix. The constructor builds its own EditTagsViewModel from the caller's data and
 * seeds Result with a "DialogResult" code of 0. Each prefix or tag edit strips disallowed
 * characters, asks UnitRepo.UpdateUnitTags for a fresh unit tag and writes it to both the view
 * model and OrderDetail.Tag. OK stores the view model's result code and a tuple of the tag list
 * and unit tag in Result.Data, while Cancel stores only the Cancel code. On load the window
 * subscribes to DialogCloseMessage, and OK or Cancel unsubscribes before closing.
 */
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Platform.Domain;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class EditTagsDialog : Window
    {
        /// <summary>
        /// Codes["DialogResult"] holds the outcome as a long; Data is set only on OK.
        /// </summary>
        public QUANOTO.Domain.Types.Result Result { get; set; }
        public EditTagsViewModel ViewModel { get; set; }
        protected IMessenger Messenger { get; }
        /// <summary>
        /// Number of grid validation errors currently present; drives HasValidationErrors.
        /// </summary>
        private int _validationErrorCount;

        public EditTagsDialog()
        {
            InitializeComponent();
        }

        public EditTagsDialog(object data)
        {          
            // ViewModel and DataContext are set before InitializeComponent, so bindings parsed
            // from XAML resolve against them; the parameterless constructor sets neither ViewModel
            // nor Messenger.
            ViewModel = new EditTagsViewModel();
            ViewModel.SetData(data);
            DataContext = ViewModel;

            Result = new QUANOTO.Domain.Types.Result();
            // Seeding the key lets later indexer writes replace it; it stays 0 if the window
            // closes without OK or Cancel.
            Result.Codes.Add("DialogResult", 0L);
            Owner = Application.Current.MainWindow;

            // The weak-reference messenger does not keep the window alive through its
            // registrations.
            Messenger = CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default;

            InitializeComponent();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.CancelCmd.Execute(this);
            Result.Codes["DialogResult"] = (long)Types.DialogResult.Cancel;

            // Unregistering before Close stops a later DialogCloseMessage reaching this window.
            Messenger.UnregisterAll(this);

            Close();
        }

        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Only committed edits count; an edit cancelled with Escape leaves IsModified
            // untouched.
            if (e.EditAction == DataGridEditAction.Commit)
            {
                ViewModel.IsModified = true;
            }
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.OkCmd.Execute(this);
            // The code comes from the view model after OkCmd runs, not a fixed Ok value.
            Result.Codes["DialogResult"] = (long)ViewModel.DialogResult;

            (List<DataAccess.Models.Domain.OrderDetailTag>, string) dialogResult = (ViewModel.OrderDetailTags.ToList(), ViewModel.UnitTag);
            Result.Data = dialogResult;

            Messenger.UnregisterAll(this);

            Close();
        }

        private void UnitTagTxb_TextChanged(object sender, TextChangedEventArgs e)
        {
            ViewModel.IsModified = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is EditTagsViewModel vm)
            {
                // The handler is given the recipient r, so the lambda does not capture this.
                Messenger.Register<EditTagsDialog, DialogCloseMessage>(this, (r, m) =>
                {
                r.Close();
                });

                Messenger.RegisterAll(this);
            }
        }

        

        private void DataGrid_Error(object sender, ValidationErrorEventArgs e)
        {


            if (e.Action == ValidationErrorEventAction.Added)
            {
                // A count tracks errors, so the flag clears only once every error is removed.
                _validationErrorCount++;
                ViewModel.HasValidationErrors = true;
            }

            if (e.Action == ValidationErrorEventAction.Removed)
            {
                // Math.Max keeps the count from going below zero if a Removed arrives without a
                // matching Added.
                _validationErrorCount = Math.Max(0, _validationErrorCount - 1);
                ViewModel.HasValidationErrors = _validationErrorCount > 0;
            }

            
        }

        private void TagChanged(object sender, DataGridCellEditEndingEventArgs e)
        {
            // Assumes the tag column edits through a TextBox; the caret is saved because assigning
            // Text moves it.
            var txb = (TextBox)e.EditingElement;
            int caretIndex = txb.SelectionStart;

            // Keeps only letters, digits, space, '#' and '_'; for example "A-1!" becomes "A1".
            txb.Text = Regex.Replace(txb.Text, "[^0-9a-zA-Z #_]", "");
            txb.SelectionStart = caretIndex;


            // Copies the grid's tag rows onto OrderDetail so UpdateUnitTags sees the current list.
            ViewModel.OrderDetail.OrderDetailTags = ViewModel.OrderDetailTags.ToList();
            // Update unit tag to ensure remaining units have (visual) sequential tags.
            var updatedResult = ViewModel.UnitRepo.UpdateUnitTags(ViewModel.OrderDetail, ViewModel.Qty, ViewModel.TagPrefix);
            // Item1 of the returned tuple is the recalculated unit tag.
            ViewModel.UnitTag = updatedResult.Item1;

            ViewModel.OrderDetail.Tag = ViewModel.UnitTag;
        }

        private void PrefixChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                var txb = (TextBox)e.Source;
                int caretIndex = txb.SelectionStart;

                txb.Text = Regex.Replace(txb.Text, "[^0-9a-zA-Z #_]", "");
                txb.SelectionStart = caretIndex;
                var prefix = txb.Text;               


                // Uses the cleaned text directly as the prefix.
                var updatedResult = ViewModel.UnitRepo.UpdateUnitTags(ViewModel.OrderDetail, ViewModel.Qty, prefix);
                ViewModel.UnitTag = updatedResult.Item1;

                ViewModel.OrderDetail.Tag = ViewModel.UnitTag;

                // An empty prefix sets UsingPrefix to false.
                ViewModel.UsingPrefix = !string.IsNullOrEmpty(prefix);                
                ViewModel.IsModified = true;
                // With IsModified just set to true, Save is enabled exactly when there are no
                // validation errors.
                ViewModel.IsSaveEnabled = ViewModel.IsModified && !ViewModel.HasValidationErrors;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the text box keeps its change.
                Log.Error(ex, "[EditTagsViewModel] TagChanged error: {Message}", ex.Message);
            }
        }        
    }
}
