using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.WPFApp.Helpers.Error;
using System;
using System.Windows;
using MessageBoxButton = QUANOTO.Ecat.Types.MessageBoxButton;
using MessageBoxResult = QUANOTO.Ecat.Types.MessageBoxResult;

namespace QUANOTO.Ecat.WPFApp.Helpers
{
    /// <summary>
    /// Shows the view models' messages: plain ones, information and warnings in the system message box, errors
    /// in ErrorMsgBox. A call from a worker thread is shown on the UI thread and waits for the
    /// answer.
    /// </summary>
    public class MessageBoxService : IMessageBoxService, IServiceProvider
    {
        private static MessageBoxService _service;

        public static MessageBoxService GetInstance()
        {
            return _service ??= new MessageBoxService();
        }

        public MessageBoxResult ShowMessageBox(string message, string title = "", MessageBoxButton button = MessageBoxButton.OK)
        {
            // The buttons and results share the system message box's values; Agree/Cancel is shown
            // as OK/Cancel, OK standing for Agree.
            var systemButton = button == MessageBoxButton.AgreeCancel
                ? System.Windows.MessageBoxButton.OKCancel
                : (System.Windows.MessageBoxButton)(int)button;

            return OnUiThread(() => (MessageBoxResult)(int)Show(message, title, systemButton, MessageBoxImage.None));
        }

        public MessageBoxResult ShowErrorMessage(string title, string message, string innerHtml = null, bool showSupportBtn = false)
        {
            return OnUiThread(() =>
            {
                var errorBox = new ErrorMsgBox
                {
                    Title = title,
                    LogMsg = string.IsNullOrEmpty(innerHtml) ? message : $"{message}\n{innerHtml}",
                    ShowSupportBtn = showSupportBtn
                };
                errorBox.ErrorTxt.Text = message;
                errorBox.ShowDialog();
                return MessageBoxResult.OK;
            });
        }

        public MessageBoxResult ShowWarningMessage(string title, string message)
        {
            return OnUiThread(() => (MessageBoxResult)(int)Show(message, title, System.Windows.MessageBoxButton.OK, MessageBoxImage.Warning));
        }

        public MessageBoxResult ShowInfoMessage(string title, string message)
        {
            return OnUiThread(() => (MessageBoxResult)(int)Show(message, title, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information));
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IMessageBoxService))
            {
                return GetInstance();
            }

            return null;
        }

        private static System.Windows.MessageBoxResult Show(string message, string title, System.Windows.MessageBoxButton button, MessageBoxImage image)
        {
            // The main window owns the box once it exists.
            var owner = Application.Current?.MainWindow;
            return owner != null
                ? MessageBox.Show(owner, message, title, button, image)
                : MessageBox.Show(message, title, button, image);
        }

        private static MessageBoxResult OnUiThread(Func<MessageBoxResult> show)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                return show();
            }

            return dispatcher.Invoke(show);
        }
    }
}
