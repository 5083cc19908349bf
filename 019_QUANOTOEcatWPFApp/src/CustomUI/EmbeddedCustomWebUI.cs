/*
 * Serves as MSAL's custom web UI by handing each authorization request to one login dialog and
 * returning a task for the redirect result.
 */
using QUANOTO.AzureAuthintication.Interfaces;
using QUANOTO.Ecat.WPFApp.Views.Dialogs;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace QUANOTO.Ecat.WPFApp.CustomUI
{
    internal class EmbeddedCustomWebUI : IEmbeddedCustomWebUI, ICustomWebUi
    {
        #region Constructors
        public EmbeddedCustomWebUI(LoginDialog loginDialog)
        {
            // The same dialog instance receives the context of every authorization request made
            // through this object.
            _loginDialog = loginDialog;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Returns at once with a pending task that this method never completes; its result comes
        /// from whatever completes the source passed to the dialog through SetContext.
        /// </summary>
        public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<Uri>();

            _loginDialog.SetContext(authorizationUri, redirectUri, taskCompletionSource, cancellationToken);

            return taskCompletionSource.Task;
        }
        #endregion

        #region Members
        public const int DefaultWindowWidth = 450;
        public const int DefaultWindowHeight = 700;
        private readonly LoginDialog _loginDialog;
        #endregion
    }
}
