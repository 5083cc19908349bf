/*
 * Owned print window bound to a PrintViewModel that closes either when its exit animation
 * completes or when a DialogCloseMessage arrives on the default messenger. Result starts as OK and
 * only the cancel button changes it to Cancel. Both closing paths go through OnDialogClose, which
 * drops the messenger registrations before closing.
 */
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Linq;
using System.Windows;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class PrintDialog : Window
    {
        public DialogResult Result { get; set; }

        /// <summary>
        /// Messenger used to receive dialog close messages.
        /// </summary>
        protected IMessenger Messenger { get; }

        public PrintDialog()
        {
            InitializeComponent();
        }

        public PrintDialog(object viewModel) : this()
        {
            // The direct cast throws InvalidCastException for any other view model type.
            DataContext = (PrintViewModel)viewModel;
            Result = QUANOTO.Ecat.Types.DialogResult.OK;

            // Set the owner to the currently active (non-null) window
            Owner = System.Windows.Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ??
                System.Windows.Application.Current.MainWindow;

            // The weak-reference messenger does not keep this window alive through its
            // registrations.
            Messenger = WeakReferenceMessenger.Default;

            Messenger.Register<PrintDialog, DialogCloseMessage>(this, (r, m) => r.OnDialogClose());

            Messenger.RegisterAll(this);
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is PrintViewModel vm)
            {
                vm.CancelCmd.Execute(this);
                Result = QUANOTO.Ecat.Types.DialogResult.Cancel;
            }
        }
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            OnDialogClose();
        }

        private void OnDialogClose()
        {
            // Unregistering first stops later messages from reaching a closed window.
            Messenger.UnregisterAll(this);

            Close();
        }
    }
}
