/*
 * Keeps a modal offline notice open until connectivity returns or the user closes the application.
 * Loading subscribes to INetworkStateService and checks at once, closing with Result OK when
 * already online; a later online event does the same. The Closing handler cancels every close that
 * CloseForReconnect or the close button has not allowed. The connectivity handler is removed on
 * each way out.
 */
using System;
using System.ComponentModel;
using System.Windows;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Types;
using Serilog;

namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class OfflineSessionExpiredDialog : Window
    {
        private INetworkStateService? _networkStateService;
        /// <summary>
        /// Gates OfflineSessionExpiredDialog_Closing; while false, any close is cancelled.
        /// </summary>
        private bool _allowClose;
        /// <summary>
        /// Makes the reconnect close run once even if both the load check and the event see the
        /// network online.
        /// </summary>
        private bool _closingForReconnect;

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public DialogResult Result { get; set; }

        public OfflineSessionExpiredDialog()
        {
            InitializeComponent();
        }

        public OfflineSessionExpiredDialog(object viewModel)
            : this()
        {
            DataContext = viewModel;
            Owner = Application.Current.MainWindow;

        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _networkStateService = AppService.GetInstance().ServiceProvider?.GetService(typeof(INetworkStateService)) as INetworkStateService;
                if (_networkStateService is not null)
                {
                    _networkStateService.ConnectivityChanged -= NetworkStateService_ConnectivityChanged;
                    _networkStateService.ConnectivityChanged += NetworkStateService_ConnectivityChanged;

                    // ConfigureAwait(true) resumes on the UI thread, where Close must run.
                    var isOnline = await _networkStateService.CheckNowAsync().ConfigureAwait(true);
                    if (isOnline)
                    {
                        CloseForReconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][OfflineSessionExpiredDialog] Failed to initialize connectivity monitoring.");
            }
        }

        private void NetworkStateService_ConnectivityChanged(bool isOnline)
        {
            // Checked before marshalling so offline events, and events after a reconnect close,
            // are dropped without a dispatcher call.
            if (!isOnline || _closingForReconnect)
            {
                return;
            }

            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => NetworkStateService_ConnectivityChanged(isOnline));
                return;
            }

            CloseForReconnect();
        }

        private void CloseForReconnect()
        {
            if (_closingForReconnect)
            {
                return;
            }

            // Both flags are set before Close, because Close raises Closing synchronously, which
            // would otherwise cancel it.
            _closingForReconnect = true;
            _allowClose = true;
            Result = QUANOTO.Ecat.Types.DialogResult.OK;
            UnsubscribeNetworkService();
            Close();
        }

        private void CloseApplicationBtn_Click(object sender, RoutedEventArgs e)
        {
            _allowClose = true;
            UnsubscribeNetworkService();
            // Result keeps its default here; shutting down does not go through CloseForReconnect.
            Application.Current.Shutdown();
        }

        private void OfflineSessionExpiredDialog_Closing(object? sender, CancelEventArgs e)
        {
            if (!_allowClose)
            {
                e.Cancel = true;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Covers closing paths that did not unsubscribe; removing a handler that is not
            // attached is a no-op.
            UnsubscribeNetworkService();
            base.OnClosed(e);
        }

        private void UnsubscribeNetworkService()
        {
            if (_networkStateService is not null)
            {
                _networkStateService.ConnectivityChanged -= NetworkStateService_ConnectivityChanged;
            }
        }
    }
}
