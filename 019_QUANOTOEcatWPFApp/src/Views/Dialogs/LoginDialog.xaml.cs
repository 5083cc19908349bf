/*
 * Hosts the WebView2 sign-in page and drives LoginViewModel through it. On load it starts the
 * browser core with a five-second limit and gives the view model a WebView2TokenStore. It then
 * wires view model, connectivity and navigation events, loads AuthOrigin, waits up to three
 * seconds for it, clears stored sign-in data when JustSignedOut is set, and calls Authenticate.
 * Callback URLs caught in NavigationStarting are cancelled and handed to HandleAuthCallbackAsync,
 * together with a task that the next NavigationCompleted finishes. Losing connectivity while the
 * browser is shown hides it and opens the offline dialog, and regaining it re-runs authentication
 * when the view model asks for that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.WPFApp.CustomUI;
using QUANOTO.Entra.ExternalID.Lib.Interface;
using Microsoft.Web.WebView2.Core;
using Serilog;
using System.Text.Json;
using System.Threading.Tasks;


namespace QUANOTO.Ecat.WPFApp.Views.Dialogs
{
    public partial class LoginDialog : UserControl
    {
        /// <summary>
        /// Fixed origin loaded first to warm up the browser, the only origin whose localStorage holds
        /// the tokens, and the origin whose cookies and storage are wiped after a sign-out.
        /// </summary>
        internal const string AuthOrigin = "https://auth-portal.example/";
        /// <summary>
        /// Read from DataContext in Window_Loaded; the connectivity and initialization handlers do
        /// nothing while it is still null.
        /// </summary>
        private LoginViewModel _loginViewModel;
        private INetworkStateService? _networkStateService;
        /// <summary>
        /// Replaced before each wait: Window_Loaded creates one before loading AuthOrigin, and each
        /// handled callback creates another. NavigationCompleted finishes whichever is current, and
        /// skips it while it is null.
        /// </summary>
        private TaskCompletionSource<bool>? _navigationCompletedTcs;
        /// <summary>
        /// Set while a callback is being handled, so a second callback navigation arriving
        /// meanwhile is cancelled but not processed again.
        /// </summary>
        private bool _isHandlingAuthCallback;

        public LoginDialog()
        {
            InitializeComponent();
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Log.Information("[Auth][LoginDialog] Window_Loaded starting");
                
                // Initialize WebView2 first
                try
                {
                    Log.Debug("[Auth][LoginDialog] Starting WebView2 initialization");
                    // Passing null uses the default environment. The task keeps running after the
                    // timeout below, and its later completion raises
                    // CoreWebView2InitializationCompleted.
                    var ensureTask = BrowserView.EnsureCoreWebView2Async(null);
                    var completed = await Task.WhenAny(ensureTask, Task.Delay(TimeSpan.FromSeconds(5)));
                    // WhenAny returns the delay task when five seconds pass first; the code then
                    // goes on with CoreWebView2 possibly still null.
                    if (completed != ensureTask)
                    {
                        Log.Warning("[Auth][LoginDialog] WebView2 initialization timeout (likely offline)");
                        // Continue anyway - we might be offline and that's okay
                    }
                    else
                    {
                        Log.Debug("[Auth][LoginDialog] WebView2 initialization completed");
                    }
                }
                catch (Exception webviewEx)
                {
                    // Ignore WebView2 initialization errors - we might be offline
                    Log.Warning(webviewEx, "[Auth][LoginDialog] Error initializing WebView2");
                }
                
                Log.Debug("[Auth][LoginDialog] Getting LoginViewModel from DataContext");
                // A DataContext of any other type throws here and sends control to the fallback in
                // the outer catch.
                _loginViewModel = (LoginViewModel)DataContext;
                // The token store wraps CoreWebView2, so it must be built after initialization;
                // after a timeout CoreWebView2 may still be null here, and the store then reads the
                // offline cache until initialization completes and the store is built again.
                var tokenStore = new WebView2TokenStore(BrowserView.CoreWebView2);
                _loginViewModel.SetTokenStore(tokenStore);
                // The completion event is used only when the core is not ready yet. Removing
                // before adding keeps a single subscription if Loaded fires again.
                if (BrowserView.CoreWebView2 is null)
                {
                    BrowserView.CoreWebView2InitializationCompleted -= BrowserView_CoreWebView2InitializationCompleted;
                    BrowserView.CoreWebView2InitializationCompleted += BrowserView_CoreWebView2InitializationCompleted;
                }

                Log.Debug("[Auth][LoginDialog] Registering event handlers");
                // Remove handlers first to prevent duplicates
                _loginViewModel.OnNavigateToAuthUrl -= ViewModel_OnNavigateToAuthUrl;
                _loginViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                
                _loginViewModel.OnNavigateToAuthUrl += ViewModel_OnNavigateToAuthUrl;
                _loginViewModel.PropertyChanged += ViewModel_PropertyChanged;
              
                // When the core is missing, AttachNavigationHandlers runs later from the
                // initialization handler instead.
                if (BrowserView.CoreWebView2 is not null)
                {
                    AttachNavigationHandlers();
                }

                Log.Debug("[Auth][LoginDialog] Checking network status");
                // The service is optional; without it the dialog treats the network as online and
                // gets no connectivity events.
                _networkStateService = AppService.GetInstance().ServiceProvider?.GetService(typeof(INetworkStateService)) as INetworkStateService;
                if (_networkStateService is not null)
                {
                    _networkStateService.ConnectivityChanged -= NetworkStateService_ConnectivityChanged;
                    _networkStateService.ConnectivityChanged += NetworkStateService_ConnectivityChanged;
                }

                // ConfigureAwait(true) resumes on the UI thread, which the BrowserView changes
                // below require.
                var isOnline = _networkStateService is null || await _networkStateService.CheckNowAsync().ConfigureAwait(true);
                Log.Information("[Auth][LoginDialog] Network check complete. IsOnline={IsOnline}", isOnline);
                // Created before Source is set so the NavigationCompleted of this first load can
                // finish it.
                _navigationCompletedTcs = new TaskCompletionSource<bool>();
                // Offline, the browser is collapsed but AuthOrigin is still requested, and the
                // wait below bounds how long that can hold up authentication.
                BrowserView.Visibility = isOnline ? Visibility.Visible : Visibility.Collapsed;
                BrowserView.Source = new Uri(AuthOrigin);

                // Whichever task finishes first ends the wait, and a timeout is not treated as an
                // error. If the navigation handlers are not attached yet, only the three-second
                // delay can end it.
                await Task.WhenAny(_navigationCompletedTcs.Task, Task.Delay(TimeSpan.FromSeconds(3)));

                Log.Debug("[Auth][LoginDialog] Navigation wait complete. JustSignedOut={JustSignedOut}", _loginViewModel.JustSignedOut);

                // Clear cached authentication state before calling Authenticate().
                if (_loginViewModel.JustSignedOut)
                {
                    // Awaited so Authenticate runs only after the clearing has finished; errors
                    // are logged inside the method.
                    await ClearAuthenticationStateAsync(tokenStore);
                }

                Log.Information("[Auth][LoginDialog] Calling Authenticate");
                _loginViewModel.Authenticate();
                Log.Information("[Auth][LoginDialog] Window_Loaded completed successfully");
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[Auth][LoginDialog] Critical error in Window_Loaded - attempting fallback");
                // Try to show the login dialog even if there was an error
                try
                {
                    // DataContext is read again because the exception may have come before the
                    // first assignment. A null context skips the fallback, and a wrong type throws
                    // into the inner catch.
                    _loginViewModel = (LoginViewModel)DataContext;
                    if (_loginViewModel != null)
                    {
                        _loginViewModel.BrowserVisible = false;
                        _loginViewModel.Authenticate();
                    }
                }
                catch (Exception fallbackEx)
                {
                    Log.Error(fallbackEx, "[Auth][LoginDialog] Failed to show login dialog after error");
                }
            }
        }

        /// <summary>
        /// Removing the handler stops the service's event from holding a reference to this dialog
        /// and calling into it after unload.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_networkStateService is not null)
            {
                _networkStateService.ConnectivityChanged -= NetworkStateService_ConnectivityChanged;
            }
        }

        private void NetworkStateService_ConnectivityChanged(bool isOnline)
        {
            // The event may come from any thread; Invoke re-enters this method synchronously on
            // the UI thread before any view model or dialog work.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => NetworkStateService_ConnectivityChanged(isOnline));
                return;
            }

            if (_loginViewModel is null)
            {
                return;
            }

            // Only a loss while the browser is visible is handled. Hiding it first means a second
            // loss event finds BrowserVisible false and opens no second dialog.
            if (!isOnline && _loginViewModel.BrowserVisible)
            {
                Log.Information("[Auth][LoginDialog] Connectivity lost during login; showing offline session expired dialog.");
                _loginViewModel.BrowserVisible = false;
                if (AppService.GetInstance().ServiceProvider?.GetService(typeof(IDialogService)) is IDialogService dialogService)
                {
                    var vm = new OfflineSessionExpiredViewModel("offline_session_expired");
                    var result = dialogService.ShowOfflineSessionExpiredDialog(vm);
                    // Only an OK result re-runs authentication; any other result leaves the
                    // browser hidden. Without a dialog service the browser is just hidden.
                    if (result == DialogResult.OK)
                    {
                        _loginViewModel.Authenticate(true);
                    }
                }
                return;
            }

            if (isOnline && _loginViewModel.RequiresReauthenticationOnReconnect)
            {
                Log.Information("[Auth][LoginDialog] Connectivity restored; re-running authentication.");
                // The flag is cleared before Authenticate so a repeated online event does not
                // start authentication twice.
                _loginViewModel.RequiresReauthenticationOnReconnect = false;
                _loginViewModel.Authenticate(true);
            }
        }

        /// <summary>
        /// Marshalled to the UI thread, then shows the browser and navigates to the URL the view
        /// model supplies; a malformed URL makes the Uri constructor throw.
        /// </summary>
        private void  ViewModel_OnNavigateToAuthUrl(string url)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => ViewModel_OnNavigateToAuthUrl(url));
                return;
            }

            BrowserView.Visibility = Visibility.Visible;
            BrowserView.Source = new Uri(url);
        }

        private void ViewModel_OnNavigateToLogoutUrl(string url)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => ViewModel_OnNavigateToLogoutUrl(url));
                return;
            }

            BrowserView.Visibility = Visibility.Visible;
            BrowserView.Source = new Uri(url);
        }





        /// <summary>
        /// Runs in a fixed order: cookies through the cookie manager, then the token store, then
        /// cookies and local storage for the whole profile. Next come cookies, local and session
        /// storage for AuthOrigin through the DevTools protocol, and last the storage folders on
        /// disk. The first exception stops the remaining steps and is logged as a warning, so the
        /// TokenStoreCleared entry is written only when every step succeeded.
        /// </summary>
        private async Task ClearAuthenticationStateAsync(
            WebView2TokenStore tokenStore)
        {
            try
            {

                var core = BrowserView.CoreWebView2;

                // Delete cookies
                core.CookieManager.DeleteAllCookies();
                await tokenStore.ClearAsync();

                var dataKinds =
                    CoreWebView2BrowsingDataKinds.LocalStorage |
                    CoreWebView2BrowsingDataKinds.Cookies;

                await core.Profile.ClearBrowsingDataAsync(dataKinds);

                var redirectUri = new Uri(AuthOrigin);
                // GetLeftPart(UriPartial.Authority) keeps scheme, host and any port and drops the
                // path, including the trailing slash of AuthOrigin.
                var originParams = new
                {
                    origin = redirectUri.GetLeftPart(UriPartial.Authority),
                    storageTypes = "cookies,local_storage,session_storage"
                };

                // With default options the anonymous type serializes with its property names
                // unchanged, giving the origin and storageTypes parameters of
                // Storage.clearDataForOrigin.
                var json = JsonSerializer.Serialize(originParams);

                await core.CallDevToolsProtocolMethodAsync(
                    "Storage.clearDataForOrigin",
                    json);

                // Removes the on-disk copies of local and session storage under every user data
                // folder gathered there.
                await ClearWebView2TokenFilesAsync();

                Serilog.Log.Information("[Auth][Logout] TokenStoreCleared=True");

            }
            catch (Exception ex)
            {
                Serilog.Log.Warning(
                    ex,
                    "[LoginDialog] Failed to clear WebView2 authentication state during sign out.");
            }
        }

        /// <summary>
        /// Gathers up to three candidate user data folders. These are the one the running
        /// environment reports, a folder beside the executable named after it with .WebView2
        /// appended (a process file app.exe gives app.exe.WebView2 in the same directory), and the
        /// WEBVIEW2_USER_DATA_FOLDER environment variable. Each is probed as a profile itself,
        /// through its Default subfolder, and under EBWebView; paths that do not exist are skipped
        /// by the delete helper.
        /// </summary>
        private async Task ClearWebView2TokenFilesAsync()
        {
            var environmentUserData = BrowserView.CoreWebView2?.Environment?.UserDataFolder;
            // https://microsoft.github.io/microsoft-ui-xaml/article/webview2.html
            var environmentVariableUserData = Environment.GetEnvironmentVariable(
                "WEBVIEW2_USER_DATA_FOLDER");
            // ProcessPath can be null, in which case no sibling folder is added.
            var processPath = Environment.ProcessPath;
            string? processFolderSibling = null;
            if (!string.IsNullOrWhiteSpace(processPath))
            {
                var processDirectory = Path.GetDirectoryName(processPath);
                var processFile = Path.GetFileName(processPath);
                if (!string.IsNullOrWhiteSpace(processDirectory) && !string.IsNullOrWhiteSpace(processFile))
                {
                    processFolderSibling = Path.Combine(processDirectory, processFile + ".WebView2");
                }
            }
            // Case-insensitive set, so a folder reported by two sources that differ only in letter
            // case is cleared once.
            var dataRoots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            if (!string.IsNullOrWhiteSpace(environmentUserData))
            {
                dataRoots.Add(environmentUserData);
            }

            if (!string.IsNullOrWhiteSpace(processFolderSibling))
            {
                dataRoots.Add(processFolderSibling);
            }

            if (!string.IsNullOrWhiteSpace(environmentVariableUserData))
            {
                dataRoots.Add(environmentVariableUserData);
            }

            foreach (var dataRoot in dataRoots)
            {
                var rootProfile = Path.Combine(dataRoot, "Default");
                await ClearWebView2ProfileStorageAsync(rootProfile);
                await ClearWebView2ProfileStorageAsync(dataRoot);

                var ebProfile = Path.Combine(dataRoot, "EBWebView", "Default");
                await ClearWebView2ProfileStorageAsync(ebProfile);
                await ClearWebView2ProfileStorageAsync(Path.Combine(dataRoot, "EBWebView"));
            }
        }

        /// <summary>
        /// leveldb is tried on its own before its parent, so it can still be removed when some
        /// other entry keeps the recursive delete of Local Storage failing.
        /// </summary>
        private static async Task ClearWebView2ProfileStorageAsync(string profilePath)
        {
            var localStoragePath = Path.Combine(profilePath, "Local Storage");
            var levelDbPath = Path.Combine(localStoragePath, "leveldb");
            var sessionStoragePath = Path.Combine(profilePath, "Session Storage");

            await DeleteDirectoryWithRetriesAsync(levelDbPath);
            await DeleteDirectoryWithRetriesAsync(localStoragePath);
            await DeleteDirectoryWithRetriesAsync(sessionStoragePath);
        }

        /// <summary>
        /// Missing folders return at once. IOException and UnauthorizedAccessException on attempts
        /// one and two wait 200 ms and try again. On the third attempt the filters are false, so
        /// the exception reaches the general catch, which logs and returns; the worst case adds 400
        /// ms of waiting per folder.
        /// </summary>
        private static async Task DeleteDirectoryWithRetriesAsync(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                return;
            }

            for (var attempt = 1; attempt <= 3; attempt++)
            {
                try
                {
                    Directory.Delete(directoryPath, recursive: true);
                    Log.Information("[Auth][Logout] Cleared WebView2 directory: {Path}", directoryPath);
                    return;
                }
                catch (IOException) when (attempt < 3)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(200));
                }
                catch (UnauthorizedAccessException) when (attempt < 3)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(200));
                }
                catch (Exception ex)
                {
                    Log.Warning(ex, "[Auth][Logout] Failed clearing WebView2 directory: {Path}", directoryPath);
                    return;
                }
            }

            Log.Warning("[Auth][Logout] Failed clearing WebView2 directory after retries: {Path}", directoryPath);
        }

        /// <summary>
        /// TrySetResult makes every later completion on the same source a no-op; before
        /// Window_Loaded creates a source, the null check skips it.
        /// </summary>
        private void BrowserView_NavigationCompleted(object? sender, CoreWebView2NavigationCompletedEventArgs args)
        {
            _navigationCompletedTcs?.TrySetResult(true);

        }

        private void BrowserView_CoreWebView2InitializationCompleted(object? sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // Unsubscribing first makes this run at most once per subscription. The store built in
            // Window_Loaded around a null core is replaced here by one over the ready core.
            BrowserView.CoreWebView2InitializationCompleted -= BrowserView_CoreWebView2InitializationCompleted;
            if (!e.IsSuccess || BrowserView.CoreWebView2 is null || _loginViewModel is null)
            {
                return;
            }

            _loginViewModel.SetTokenStore(new WebView2TokenStore(BrowserView.CoreWebView2));
            AttachNavigationHandlers();
        }

        /// <summary>
        /// Registers the navigation handlers once on the initialized browser core.
        /// </summary>
        private void AttachNavigationHandlers()
        {
            // Removing before adding keeps one subscription each, even though both Window_Loaded
            // and the initialization handler may call this.
            BrowserView.CoreWebView2.NavigationStarting -= BrowserView_NavigationStarting;
            BrowserView.CoreWebView2.NavigationCompleted -= BrowserView_NavigationCompleted;
            BrowserView.CoreWebView2.NavigationStarting += BrowserView_NavigationStarting;
            BrowserView.CoreWebView2.NavigationCompleted += BrowserView_NavigationCompleted;
        }

        /// <summary>
        /// Callback navigations are caught here; all other navigations proceed untouched.
        /// </summary>
        private async void BrowserView_NavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs args)
        {
            var url = args.Uri;

            // Check URL from NavigationStarting event because blocking is too late in NavigationCompleted

            // -------------------------------------------------
            //     Login Callback
            // -------------------------------------------------

            if (url.StartsWith("Ecat6://Auth", StringComparison.OrdinalIgnoreCase) || url.StartsWith("http://localhost", StringComparison.OrdinalIgnoreCase))
            {
                // Cancel must be set before the first await, because the async void handler
                // returns to WebView2 at that point; this keeps the callback URL from loading.
                args.Cancel = true;
                if (_isHandlingAuthCallback)
                {
                    return;
                }

                _isHandlingAuthCallback = true;
                try
                {
                    // A new source for the navigation that follows the callback.
                    // RunContinuationsAsynchronously keeps the view model's awaiting code from
                    // running inline inside TrySetResult in BrowserView_NavigationCompleted.
                    _navigationCompletedTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                    await _loginViewModel.HandleAuthCallbackAsync(url, _navigationCompletedTcs.Task);
                    _loginViewModel.Authenticate(false);
                }
                finally
                {
                    // Reset in finally so a throwing callback does not block later callbacks.
                    _isHandlingAuthCallback = false;
                }
                return;
            }
        }

        /// <summary>
        /// Marshalled to the UI thread like the other handlers. Only a non-empty BrowserHtml change
        /// is rendered, and only once the core exists; other property changes are ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => ViewModel_PropertyChanged(sender, e));
                return;
            }

            if (e.PropertyName == nameof(_loginViewModel.BrowserHtml) 
                     && !string.IsNullOrEmpty(_loginViewModel.BrowserHtml)
                     && BrowserView.CoreWebView2 != null)
            {
                BrowserView.NavigateToString(_loginViewModel.BrowserHtml);
            }
        }
    }
}
