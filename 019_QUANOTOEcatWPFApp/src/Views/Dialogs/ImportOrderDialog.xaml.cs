using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Types;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ImportOrderDialog.xaml
    /// </summary>
    public partial class ImportOrderDialog : Window
    {
        /// <summary>   
        /// 0 = Cancel (No Action)<br />
        /// 1 = OK<br />
        /// 2 = Close/Cancel (Action)
        /// </summary>
        public Result Result { get; set; }

        private ImportOrderViewModel ViewModel { get; set; }

        #region Constructors
        /// <summary>
        /// Cosntructor
        /// </summary>
        public ImportOrderDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with parameters to pass in the data
        /// </summary>
        /// <param name="viewModel"></param>
        public ImportOrderDialog(object viewModel) : this()
        {
            // A view model of another type leaves ViewModel null, and the button and load handlers
            // would then throw.
            ViewModel = viewModel as ImportOrderViewModel;
            DataContext = ViewModel;

            // Starts at 0 so a window closed without either button reports "Cancel (No Action)".
            Result = new Result();
            Result.Codes.Add("DialogResult", 0);

            Owner = Application.Current.MainWindow;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the Completed event for the ExitAnimation.
        /// </summary>
        /// <param name="sender">The <see cref="object"/> that raised the event.</param>
        /// <param name="e">Passes system event or action.</param>
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            // Closing is deferred until the exit animation finishes, so the buttons only set the
            // result code.
            Close();
        }

        /// <summary>
        /// Handles the Click event for the CloseBtn.
        /// </summary>
        /// <param name="sender">The <see cref="System.Windows.Controls.Button"/> control that raised the event.</param>
        /// <param name="e">Passes system event and arguments.</param>
        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            // Records close/cancel as an action (2), distinct from the default 0 when nothing was
            // done.
            Result.Codes["DialogResult"] = 2;
        }

        /// <summary>
        /// Handles the Click event for the ImportBtn.
        /// </summary>
        /// <param name="sender">The <see cref="System.Windows.Controls.Button"/> control that raised the event.</param>
        /// <param name="e">Passes system event and arguments.</param>
        private void ImportBtn_Click(object sender, RoutedEventArgs e)
        {
            // The result becomes 1 only after StartImport returns; if it throws, the code stays at
            // its previous value.
            ViewModel.StartImport();
            Result.Codes["DialogResult"] = 1;
        }

        /// <summary>
        /// Handles the ScrollChanged event for the ProcessLogLbx.
        /// </summary>
        /// <param name="sender">The <see cref="System.Windows.Controls.ListBox"/> control that raised the event.</param>
        /// <param name="e">Passes system event or action.</param>
        private void ProcessLogLbx_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Auto-scroll only when the log's content height changed, so new entries stay visible
            // while a user's own scrolling, which leaves the extent unchanged, is not overridden.
            if (e.OriginalSource is ScrollViewer scrollViewer && Math.Abs(e.ExtentHeightChange) > 0.0)
            {
                scrollViewer.ScrollToBottom();
            }
        }

        /// <summary>
        /// Loads the import file names after the window has loaded.
        /// </summary>
        /// <param name="sender">The <see cref="Window"/> object that raised the event.</param>
        /// <param name="e">Passes routed event and arguments.</param>
        private void View_Loaded(object sender, RoutedEventArgs e)
        {
            // File names are fetched after load so the window is visible while they are gathered.
            ViewModel.GetImportFileNames();
        }
        #endregion
    }
}
