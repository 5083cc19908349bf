using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace QUANOTO.Utility.Objects.Objects
{
    /// <summary>
    /// Binds the order layer's error reports to the Windows desktop: errors are written to the
    /// trace log, and the "present" calls also show them in a message box.
    /// </summary>
    public static class EcatWindowsBinder
    {
        public static class ErrorHandler
        {
            public static void LogError(Exception exception, string message = null, string title = null)
            {
                Trace.TraceError($"{title}: {message}{Environment.NewLine}{exception}");
            }

            public static void LogAndPresentError(Exception exception, string message, string title = null, string details = null,
                int level = 0, string serialNumber = null, string ivp = null, string remotePermission = null)
            {
                LogError(exception, message, title);
                PresentMessage(message, title);
            }

            public static void PresentMessage(string message, string title, MessageBoxIcon icon)
            {
                MessageBox.Show(message, title, MessageBoxButtons.OK, icon);
            }

            /// <summary>
            /// Shows the message in a plain message box. The caller's method names no Windows Forms
            /// type, so it also runs where Windows Forms is missing until a message is shown.
            /// </summary>
            public static void PresentMessage(string message, string title = null)
            {
                MessageBox.Show(message, title ?? string.Empty);
            }
        }

        public static class FileLogger
        {
            public static void LogError(string error, string message, string title)
            {
                Trace.TraceError($"{title}: {message}{Environment.NewLine}{error}");
            }

            public static void LogError(List<string> errors, string message, string title)
            {
                LogError(string.Join(Environment.NewLine, errors ?? new List<string>()), message, title);
            }
        }
    }
}

namespace QUANOTO.Utility.Objects.Methods
{
    using QUANOTO.Utility.Objects.Objects;

    public static class ExceptionLogging
    {
        public static void LogError(this Exception exception, string message, string title = null)
        {
            EcatWindowsBinder.ErrorHandler.LogError(exception, message, title);
        }
    }

    /// <summary>
    /// Errors the user must act on, shown in a message box.
    /// </summary>
    public static class ErrorHandling
    {
        public static void ReportError(string message, string title)
        {
            EcatWindowsBinder.ErrorHandler.PresentMessage(message, title, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Asks the user to pick a file of the given extension.
    /// </summary>
    public static class UserInteraction
    {
        public static OpenFileDialog SetFileLocation(string extension, string fileName)
        {
            var dialog = new OpenFileDialog { FileName = fileName, Filter = $"{fileName}|*{extension}" };
            dialog.ShowDialog();
            return dialog;
        }
    }
}
