/*
 * Owned progress window that starts ProcessUpdates on its view model once loaded and closes when a
 * DialogCloseMessage arrives on the default messenger. Its Result holds a "DialogResult" code that
 * starts as None and is set to Cancel when the message-driven close runs.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using CommunityToolkit.Mvvm.Messaging;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for ProcessUpdatesDialog.xaml
    /// </summary>
    public partial class ProcessUpdatesDialog : Window
    {
        public ProcessUpdatesViewModel? ViewModel { get; set; }
        public Result Result { get; set; } = new Result();
        protected IMessenger? Messenger { get; private set; }

        public ProcessUpdatesDialog()
        {
            InitializeComponent();
        }

        public ProcessUpdatesDialog(object viewModel) : this()
        {
            ViewModel = viewModel as ProcessUpdatesViewModel;
            // DataContext takes the object as given; ViewModel holds it only when it is a
            // ProcessUpdatesViewModel.
            DataContext = viewModel;
            Result.Codes.Add("DialogResult", (long)QUANOTO.Ecat.Types.DialogResult.None);

            // Set the owner to the main window
            Owner = System.Windows.Application.Current.MainWindow;

            // Register for updates
            Messenger = WeakReferenceMessenger.Default;
            Messenger.Register<ProcessUpdatesDialog, DialogCloseMessage>(this, (r, m) => r.CloseView());
        }

        #region Window buttons
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        private void CloseView()
        {
            // Exit
            ExitAnimation_Completed(this, null!);

            // Set result and cleanup
            Result.Codes["DialogResult"] = (long)QUANOTO.Ecat.Types.DialogResult.Cancel;
            // The registration is removed and the reference cleared so no further close message
            // reaches this instance.
            Messenger!.UnregisterAll(this);
            Messenger = null;
        }

        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            Close();
        }

        #region Window events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel!.ProcessUpdates();
        }
        #endregion
    }
}
