/*
 * Shows a processing dialog owned by the main window and bound to a RalritoProcessViewModel, and
 * starts the view model's ProcessRalritoInfo once the window has loaded. It closes from its Close
 * button, which first calls the view model's Close. It also closes when a DialogCloseMessage
 * arrives; that path stores 2 under "DialogResult" in Result.Codes and drops the messenger
 * registration.
 */
using System;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Domain.Delegates;
using QUANOTO.Domain.Types;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class RalritoProcessDialog : Window
    {
        #region Private fields
        private readonly RalritoProcessViewModel _viewModel;
        protected IMessenger Messenger { get; private set; }
        #endregion
        #region Properties
        public Result Result { get; private set; } = new Result();
        #endregion

        #region Constructors

        public RalritoProcessDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs first. The cast
        /// throws if the object is not a RalritoProcessViewModel.
        /// </summary>
        public RalritoProcessDialog(object viewModel)
            : this()
        {
            _viewModel = (RalritoProcessViewModel)viewModel;
            this.DataContext = _viewModel;
            this.Owner = Application.Current.MainWindow;
            Messenger = WeakReferenceMessenger.Default;
            Messenger.Register<RalritoProcessDialog, DialogCloseMessage>(this, (r, m) =>
            {
                r.CloseView();
            }); }

        #endregion

        #region Methods

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.Close();
            Close();
        }
        private void CloseView()
        {
            ExitAnimation_Completed(this, null);
            Result.Codes["DialogResult"] = 2L;
            Messenger.UnregisterAll(this);
            // Clearing the property after UnregisterAll leaves the closed window holding no
            // messenger.
            Messenger = null;
        }
        private void ExitAnimation_Completed(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            _viewModel.ProcessRalritoInfo(null);

        }

        #endregion


    }
}
