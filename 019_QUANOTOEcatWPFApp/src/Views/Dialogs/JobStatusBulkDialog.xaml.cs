/*
 * Hosts a dialog for bulk job-status edits, meant to be bound to a JobStatusBulkUpdateViewModel.
 * The Save and Close buttons run that view model's commands, read back its DialogResult, and close
 * the window only when it is Ok or Cancel. A click on an editable grid cell selects its row and
 * starts editing at once. The parameterless constructor also closes the window when a
 * DialogCloseMessage arrives.
 */
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;
using CommunityToolkit.Mvvm.Messaging;
using MaterialDesignThemes.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for JobStatusBulkDialog.xaml
    /// </summary>
    public partial class JobStatusBulkDialog : Window
    {
        /// <summary>
        /// Set to Unknown by the view-model constructor and overwritten from the view model's
        /// DialogResult after each Save or Close click.
        /// </summary>
        public DialogResult Result { get; set; }
        protected IMessenger Messenger { get; }

        public JobStatusBulkDialog()
        {
            InitializeComponent();

            // The other constructor does not chain here, so Messenger is assigned here as well.
            Messenger = WeakReferenceMessenger.Default;
            Messenger.Register<DialogCloseMessage>(this, (r, m) =>
            {
                this.Close();
            });

            Messenger.RegisterAll(this);
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so windows built this way
        /// register no DialogCloseMessage handler. InitializeComponent runs last, after DataContext
        /// and Owner are set.
        /// </summary>
        public JobStatusBulkDialog(object viewModel)
        {
            DataContext = viewModel;
            Result = QUANOTO.Ecat.Types.DialogResult.Unknown;
            Owner = Application.Current.MainWindow;
            Messenger = WeakReferenceMessenger.Default;

            InitializeComponent();
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {

        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is JobStatusBulkUpdateViewModel vm)
            {
                vm.SaveCmd?.Execute(this);
                Result = vm.DialogResult;
                // Any other result leaves the window open so the user can retry. Messenger
                // registrations are dropped before closing.
                if (Result == QUANOTO.Ecat.Types.DialogResult.Ok)
                {
                    Messenger.UnregisterAll(this);
                    Close();
                }
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is JobStatusBulkUpdateViewModel vm)
            {
                vm.CancelCmd.Execute(this);
                Result = vm.DialogResult;
                if (Result == QUANOTO.Ecat.Types.DialogResult.Cancel)
                {
                    Messenger.UnregisterAll(this);
                    Close();
                }
            }
        }

        /// <summary>
        /// Handles a left click on a cell that is neither read-only nor already editing. Setting
        /// Handled suppresses the grid's default click handling, which would otherwise need a
        /// second click to enter edit mode.
        /// </summary>
        private void JobStatusGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dep = e.OriginalSource as DependencyObject;

            // iteratively traverse the visual tree
            var cell = FindParent<DataGridCell>(dep);
            if (cell != null && !cell.IsEditing && !cell.IsReadOnly)
            {
                var grid = sender as DataGrid;
                var row = FindParent<DataGridRow>(cell);
                if (row != null)
                {
                    if (!row.IsSelected)
                    {
                        row.IsSelected = true;
                    }
                    grid.SelectedItem = row.Item;
                    grid.CurrentCell = new DataGridCellInfo(row.Item, cell.Column);
                    grid.BeginEdit();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Checks child itself first, then each visual parent, and returns the first element of
        /// type T. Returns null if child is null or the root is reached without a match.
        /// </summary>
        private T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            while (child != null)
            {
                if (child is T parent)
                    return parent;

                child = VisualTreeHelper.GetParent(child);
            }
            return null;
        }

        /// <summary>
        /// Selecting all text on load lets the first keystroke replace the existing value.
        /// </summary>
        private void ZipCodeTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                textBox.Focus();
                textBox.SelectAll();
            }
        }
    }
}
