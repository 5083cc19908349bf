/*
 * Runs the sign-in dialog: Authenticate loads cached tokens, checks the network, and then either
 * accepts a cached session while offline, renews tokens through a refresh token, or starts a
 * browser sign-in with a PKCE verifier, challenge and state. The browser host hands the redirect
 * to HandleAuthCallbackAsync, which checks the state, exchanges the code for tokens and saves them
 * to the token store given to SetTokenStore; that store must be set before either flow runs. On
 * the offline and refresh paths, ProcessAccessToken turns a token into the signed-in user: it
 * reads the token's expiry, loads and validates the contact record from cache or API, sets role
 * flags, and fills shared StaticData fields such as the director of sales, the regional sales
 * manager and the company user list. Results leave the view model as messenger messages that
 * update the user, announce the login and close the dialog.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Entra.ExternalID.Lib.Interface;
using QUANOTO.Entra.ExternalID.Lib.Services;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

public class LoginViewModel : DialogViewModelBase
{
    /// <summary>
    /// One SnackbarUpdate instance is reused for every snackbar message, so a DurationOverride set
    /// once stays on later sends until something else changes it.
    /// </summary>
    private SnackbarUpdate _snackbarUpdate;
    private readonly IServiceProvider _serviceProvider;
    private string _userName;
    private bool _isLoginValidated;
    private bool _browserVisible;
    /// <summary>
    /// Backing field for RequiresReauthenticationOnReconnect; Authenticate clears it to false at
    /// the start of every attempt.
    /// </summary>
    private bool _requiresReauthenticationOnReconnect;
    private string _browserHtml;
    private bool _justSignedOut;
    /// <summary>
    /// Status text shown until SetSessionExpiredState replaces it.
    /// </summary>
    private string _loginStatusMessage = "Loading login...";
    /// <summary>
    /// Stays null until SetTokenStore runs; Authenticate dereferences it with the null-forgiving
    /// operator, so calling Authenticate before SetTokenStore throws inside its try and lands in
    /// the generic failure path.
    /// </summary>
    private ITokenStore? _tokenStore;

    /// <summary>
    /// Built once per view model from the API environment held in StaticData; it provides token
    /// refresh, code exchange, the PKCE helpers and the authorize URL.
    /// </summary>
    private readonly AuthExternalServices _authService = new(StaticData.ApiEnvironmentEnum);
    /// <summary>
    /// Set by StartInteractiveLogin and read by HandleAuthCallbackAsync. Each new interactive login
    /// overwrites it, so only the code from the most recent browser flow can be exchanged.
    /// </summary>
    private string _codeVerifier = string.Empty;
    /// <summary>
    /// Random GUID created for each interactive login; the callback exchanges a code only when its
    /// state query value equals this field.
    /// </summary>
    private string _state = string.Empty;
    /// <summary>
    /// Raised with the URL the embedded browser should load. Nothing navigates if no handler is
    /// attached.
    /// </summary>
    public event Action<string> OnNavigateToAuthUrl;
    /// <summary>
    /// Event names used only as log properties and telemetry method names, so related log lines and
    /// telemetry entries can be grouped by flow.
    /// </summary>
    private const string EVT_AUTHENTICATE = "AUTH_AUTHENTICATE";
    private const string EVT_AUTH_CALLBACK = "AUTH_CALLBACK";
    private const string EVT_USERDATA_RETRIEVAL = "AUTH_USERDATA_RETRIEVAL";
    private const string EVT_USERDATA_VALIDATE = "AUTH_USERDATA_VALIDATE";
    private const string EVT_COMPANY_USERS = "AUTH_COMPANY_USERS";
    private const string EVT_SET_RSM = "AUTH_SET_RSM";
    private const string EVT_GET_DOS = "AUTH_GET_DOS";
    /// <summary>
    /// Changing the user name writes it straight through to AppSettings.LoginName. The constructor
    /// loads the name from that same setting.
    /// </summary>
    public string UserName
    {
        get { return _userName; }

        set
        {
            // SetProperty returns false when the value is unchanged, so an assignment of the same
            // name does not write the setting again.
            if (SetProperty(ref _userName, value, nameof(UserName)))
            {
                AppSettings.LoginName = UserName;
            }
        }
    }

    public bool IsLoginValidated
    {
        get { return _isLoginValidated; }
        set { SetProperty(ref _isLoginValidated, value, nameof(IsLoginValidated)); }
    }

    public string ClientId { get; set; }

    public RelayCommand LogInCmd { get; set; }

    public bool BrowserVisible
    {
        get { return _browserVisible; }
        set { SetProperty(ref _browserVisible, value); }
    }

    /// <summary>
    /// Authenticate resets this to false at the start of each attempt, before any token is loaded.
    /// </summary>
    public bool RequiresReauthenticationOnReconnect
    {
        get { return _requiresReauthenticationOnReconnect; }
        set { SetProperty(ref _requiresReauthenticationOnReconnect, value, nameof(RequiresReauthenticationOnReconnect)); }
    }

    public string BrowserHtml
    {
        get { return _browserHtml; }
        set { SetProperty(ref _browserHtml, value, nameof(BrowserHtml)); }
    }

    public string LoginStatusMessage
    {
        get { return _loginStatusMessage; }
        set { SetProperty(ref _loginStatusMessage, value, nameof(LoginStatusMessage)); }
    }

    /// <summary>
    /// Comes from the constructor and is cleared only after HandleAuthCallbackAsync saves fresh
    /// tokens. While it is true, Authenticate refuses offline reuse and skips the refresh-token
    /// path, so the user must sign in through the browser.
    /// </summary>
    public bool JustSignedOut => _justSignedOut;

    /// <summary>
    /// Uses the email from the authenticated token info once ProcessAccessToken has set it, and
    /// falls back to the typed user name before that, so early log lines carry the login name.
    /// </summary>
    private string CurrentUserKey => GetUserKey(User?.AuthedInfo?.Email ?? UserName);

    /// <summary>
    /// Reads the exp claim from a token's payload segment. Any failure, such as bad base64, invalid
    /// JSON, a missing claim or a non-integer claim, returns false with expiryUtc left at default
    /// instead of throwing.
    /// </summary>
    private static bool TryGetTokenExpiryUtc(string token, out DateTimeOffset expiryUtc)
    {
        expiryUtc = default;
        if (string.IsNullOrWhiteSpace(token))
        {
            return false;
        }

        try
        {
            var tokenParts = token.Split('.');
            // Only tokens with exactly 3 or 7 dot-separated parts are read; in both cases the
            // second part is taken as the payload.
            if (tokenParts.Length != 3 && tokenParts.Length != 7)
            {
                return false;
            }

            var payload = tokenParts[1];
            // Converts base64url to standard base64 and pads it to a multiple of four. Example: a
            // 10-character payload gives 10 % 4 = 2, then (4 - 2) % 4 = 2, so two '=' are appended
            // to make 12; a 12-character payload gives (4 - 0) % 4 = 0 and stays unpadded.
            var padded = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=').Replace('-', '+').Replace('_', '/');
            var json = Encoding.UTF8.GetString(Convert.FromBase64String(padded));
            using var doc = JsonDocument.Parse(json);

            if (!doc.RootElement.TryGetProperty("exp", out var expElement))
            {
                return false;
            }

            if (!expElement.TryGetInt64(out var exp))
            {
                return false;
            }

            // The exp claim is read as seconds since the Unix epoch, in UTC.
            expiryUtc = DateTimeOffset.FromUnixTimeSeconds(exp);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// A token is valid online only while its expiry lies strictly in the future; a token without a
    /// readable expiry counts as invalid.
    /// </summary>
    private static bool IsTokenValidOnline(string token)
    {
        return TryGetTokenExpiryUtc(token, out var expYmd) && expYmd > DateTimeOffset.UtcNow;
    }

    /// <summary>
    /// The offline test extends expiry by OfflineAccessWindow. With a three-day window, for
    /// example, a token that expired one day ago still passes, while one that expired four days ago
    /// does not.
    /// </summary>
    private static bool IsTokenValidOffline(string token)
    {
        return TryGetTokenExpiryUtc(token, out var expYmd)
            && expYmd.Add(StaticData.OfflineAccessWindow) > DateTimeOffset.UtcNow;
    }

    /// <summary>
    /// Resolves the user from the service provider only when the base User is still null, so a user
    /// object that already exists is reused. The constructor ends by announcing the dialog as open;
    /// each successful Authenticate path later sends the reverse transition.
    /// </summary>
    public LoginViewModel(bool justSignedOut = false)
    {
        _justSignedOut = justSignedOut;
        if (User == null)
        {
            User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));
        }

        _serviceProvider = AppService.GetInstance().GetServiceProvider();
        _snackbarUpdate = new SnackbarUpdate();
        CancelCmd = new RelayCommand(Cancel);
        UserName = AppSettings.LoginName;
        BrowserVisible = true;
        // The message carries the old value false and the new value true for IsDialogOpen, marking
        // the dialog as shown.
        Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", false, true));
    }

    /// <summary>
    /// Deactivates the recipient, drops every messenger registration and nulls the user, the
    /// snackbar object and the command. Methods that touch these, including Authenticate, must not
    /// run after disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsActive = false;
            Messenger.UnregisterAll(this); // Unregister all messages
            User = null!;
            _snackbarUpdate = null!;
            LogInCmd = null!;
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// A null store throws InvalidOperationException rather than ArgumentNullException. This must
    /// run before Authenticate or HandleAuthCallbackAsync.
    /// </summary>
    public void SetTokenStore(ITokenStore tokenStore)
    {
        _tokenStore = tokenStore ?? throw new InvalidOperationException("Token store is not set.");
    }

    /// <summary>
    /// Shows a two-second snackbar as soon as navigation to the login starts, before any token
    /// work.
    /// </summary>
    public override void OnNavigatingTo(object parameter = null)
    {
        _snackbarUpdate.Content = "Authenticating User";
        _snackbarUpdate.DurationOverride = TimeSpan.FromSeconds(2);
        Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
    }

    /// <summary>
    /// Collapses the left navigation and the menu bar while the login view is shown; each message
    /// carries Visible as the old value and Collapsed as the new one.
    /// </summary>
    public override void OnNavigatedTo(object parameter = null)
    {
        Messenger.Send(new VisiblilityPropertyChangedMessage(this, "LeftNavVisibility", Visibility.Visible, Visibility.Collapsed));
        Messenger.Send(new VisiblilityPropertyChangedMessage(this, "MenuBarVisibility", Visibility.Visible, Visibility.Collapsed));
        base.OnNavigatedTo(parameter);
    }

    public override void OnNavigatingFrom(object parameter = null)
    {
        base.OnNavigatingFrom(parameter);
    }

    /// <summary>
    /// This is async void, so callers cannot await it and exceptions never reach them; every
    /// failure is handled in the catch below. Offline, it signs in only from a cached token inside
    /// both windows. Online, it signs in only through a refresh token. Every other online case ends
    /// in the browser sign-in.
    /// </summary>
    public async void Authenticate(bool skipInitialMessage = false)
    {
        // One correlation id per attempt, in the 32-hex-digit "N" format, ties this attempt's log
        // lines and failure contexts together.
        var correlationId = Guid.NewGuid().ToString("N");
        IsBusy = true;
        RequiresReauthenticationOnReconnect = false;
        try
        {
            Log.Information("[Auth][Authenticate] Start Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}", EVT_AUTHENTICATE, correlationId, CurrentUserKey);

            // Re-entry from the offline dialog passes true, so the snackbar is not shown a second
            // time.
            if (!skipInitialMessage)
            {
                _snackbarUpdate.Content = "Authenticating User";
                _snackbarUpdate.DurationOverride = TimeSpan.FromSeconds(2);
                Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
            }

            BrowserVisible = true;
            var idToken = string.Empty;
            var refreshToken = string.Empty;
            Log.Information("[Auth][Authenticate] Starting authentication - JustSignedOut={JustSignedOut}", _justSignedOut);
            Log.Debug("[Auth][Authenticate] Loading cached tokens from token store");
            // Both tokens are read before the network check, so the offline branch can use the
            // cached id token without reaching the network.
            idToken = await _tokenStore!.LoadIdTokenAsync();
            refreshToken = await _tokenStore.LoadRefreshTokenAsync();
            // The lenient check returns true when no network service is registered or the check
            // throws, so an unknown network state takes the online branches.
            var isOnline = await IsNetworkAvailableForApiCallsAsync();
            Log.Information("[Auth][Authenticate] Token load result: IdTokenLength={IdTokenLength} RefreshTokenLength={RefreshTokenLength} IsOnline={IsOnline} IdTokenIsNullOrEmpty={IdTokenIsNullOrEmpty}", idToken?.Length ?? 0, refreshToken?.Length ?? 0, isOnline, string.IsNullOrEmpty(idToken));

            // Any online attempt clears the stored offline start, so the next offline period gets
            // a fresh window instead of inheriting an old one.
            if (isOnline)
            {
                ClearOfflineSessionStartIfNeeded();
            }

            if (!isOnline)
            {
                Log.Information("[Auth][Authenticate] Offline mode detected");
                // The offline window runs from the first offline attempt, which is persisted in
                // settings. If that attempt was at time T and the window is three days, offline
                // sign-in stops at T plus three days, whatever the token's own expiry.
                var offlineStartedUtc = GetOrStartOfflineSessionUtc();
                var offlineExpireDate = offlineStartedUtc.Add(StaticData.OfflineAccessWindow);
                var isWithinOfflineWindow = DateTimeOffset.UtcNow < offlineExpireDate;
                // Offline sign-in needs all four conditions: a cached id token, a token within its
                // expiry plus the window, a session within the window since the offline start, and
                // no sign-out just before. Failing any one of them rejects the login.
                if (!(!string.IsNullOrEmpty(idToken) && IsTokenValidOffline(idToken) && isWithinOfflineWindow && !_justSignedOut))
                {
                    Log.Warning("[Auth][Authenticate] Offline login rejected: WithinOfflineWindow={WithinOfflineWindow} JustSignedOut={JustSignedOut}", isWithinOfflineWindow, _justSignedOut);
                    // Clearing the store removes the refresh token too, so the next online attempt
                    // goes straight to the browser sign-in.
                    await _tokenStore!.ClearAsync().ConfigureAwait(false);
                    var offlineReason = string.IsNullOrEmpty(idToken)
                        ? "offline_no_cached_token"
                        : "offline_session_expired";
                    if (string.IsNullOrEmpty(idToken))
                    {
                        SetSessionExpiredState(
                            "No saved offline session found.\nConnect to the internet to sign in.",
                            "You're offline and no saved session is available. Connect to the internet to sign in.",
                            browserVisible: false);
                    }
                    else
                    {
                        SetSessionExpiredState(
                            "Your session has expired.\nWaiting for internet connection...",
                            "Your session has expired. Connect to the internet to sign in again.",
                            browserVisible: false);
                    }

                    // The dialog is shown only when a dialog service is registered. On OK, the
                    // method calls itself with the initial snackbar suppressed; because it is
                    // async void, that retry runs on its own and this call then goes on to set
                    // IsLoginValidated to false and return.
                    if (_serviceProvider?.GetService(typeof(IDialogService)) is IDialogService offlineDialogService)
                    {
                        var offlineDialog = new OfflineSessionExpiredViewModel(offlineReason);
                        var offlineResult = offlineDialogService.ShowOfflineSessionExpiredDialog(offlineDialog);
                        if (offlineResult == DialogResult.OK)
                        {
                            Authenticate(true); //trying to re-authenticated when offline session has expired
                        }
                    }

                    IsLoginValidated = false;

                    return;
                }

                Log.Information("[Auth][Authenticate] Offline login proceeding with cached token. OfflineWindowExpiresUtc={OfflineWindowExpiresUtc}", offlineExpireDate);
                // The cached id token is passed as a bare token, so ProcessAccessToken saves it
                // again, reads its expiry and loads the contact record, which offline normally
                // comes from the cache.
                await ProcessAccessToken(idToken!, correlationId).ConfigureAwait(false);
                BrowserVisible = false;
                User.IsAuthenticated = true;
                IsLoginValidated = true;
                Messenger.Send(new UserUpdateMessage(User));
                Messenger.Send(new LoginMessage(this));
                Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", true, false));
                // Unlike the refresh path, offline success sends no login telemetry; the remaining
                // messages and the dialog close are the same.
                Messenger.Send(new DialogCloseMessage(DialogResult, this, _data));
                return;
            }

            // Refresh is tried only when the user did not just sign out and a refresh token was
            // cached; otherwise the method falls through toward the browser sign-in.
            if (!_justSignedOut && !string.IsNullOrEmpty(refreshToken))
            {
                var refreshed = await _authService.RefreshTokenAsync(refreshToken);

                string? newIdToken = null;
                string? newRefreshToken = null;
                string? newAccessToken = null;
                try
                {
                    // The response is parsed only when it looks like a JSON object, from '{' to
                    // '}'. Any other text leaves all three tokens null, which counts as a failed
                    // refresh. The id token is preferred, with the access token as fallback.
                    if (!string.IsNullOrEmpty(refreshed) && refreshed.StartsWith('{') && refreshed.EndsWith('}'))
                    {
                        var refreshedParsed = JObject.Parse(refreshed);
                        newIdToken = refreshedParsed["id_token"]?.ToString() ??
                                     refreshedParsed["access_token"]?.ToString();
                        newAccessToken = refreshedParsed["access_token"]?.ToString();
                        newRefreshToken = refreshedParsed["refresh_token"]?.ToString();
                    }
                }
                catch (Exception parseEx)
                {
                    // A parse failure is logged and reported but not rethrown, so it ends in the
                    // same clear-and-browser path as an empty response.
                    Log.Error(parseEx, "[Auth][Token] ParseFailed Event={Event} UserKey={UserKey}", EVT_AUTHENTICATE, CurrentUserKey);
                    TelemetryService.SendErrorTelemetryAsync(
                        parseEx,
                        CurrentUserKey,
                        classMethodName: EVT_AUTHENTICATE,
                        appSettings: AppSettings,
                        serviceProvider: _serviceProvider);
                }

                if (!string.IsNullOrEmpty(newIdToken))
                {
                    if (_tokenStore is null)
                    {
                        throw new InvalidOperationException("Token store is not set.");
                    }

                    // The refresh token is saved only when the response has a new one; otherwise
                    // this code leaves the stored refresh token as it was.
                    await _tokenStore.SaveIdTokenAsync(newIdToken);
                    if (!string.IsNullOrEmpty(newRefreshToken))
                    {
                        await _tokenStore.SaveRefreshTokenAsync(newRefreshToken);
                    }

                    // ProcessAccessToken saves its argument through SaveIdTokenAsync. When the
                    // response held an access token, that access token ends up in the id-token
                    // slot, replacing the id token saved just above.
                    await ProcessAccessToken(newAccessToken ?? newIdToken, correlationId).ConfigureAwait(false);
                    BrowserVisible = false;
                    User.IsAuthenticated = true;
                    IsLoginValidated = User.IsAuthenticated;
                    // The login telemetry is started and not awaited, so a failure to send it does
                    // not stop the sign-in.
                    TelemetryService.SendLoginTelemetryAsync(User, AppSettings, _serviceProvider);
                    Messenger.Send(new UserUpdateMessage(User));
                    Messenger.Send(new LoginMessage(this));
                    Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", true, false));
                    Messenger.Send(new DialogCloseMessage(DialogResult, this, _data));
                    return;
                }

                // A failed refresh clears the store so stale tokens are not tried again on the
                // next start, then control continues to the browser sign-in below.
                Log.Warning("[Auth][Authenticate] Refresh token recovery failed; requiring interactive sign-in. CorrelationId={CorrelationId} UserKey={UserKey}", correlationId, CurrentUserKey);
                await _tokenStore!.ClearAsync().ConfigureAwait(false);
            }
            else if (!_justSignedOut && !string.IsNullOrEmpty(idToken) && IsTokenValidOnline(idToken))
            {
                // An id token that is still valid but has no refresh token is only logged; the
                // online path never signs in from an id token alone.
                Log.Information("[Auth][Authenticate] Valid id token found without refresh token; requiring interactive online sign-in. CorrelationId={CorrelationId} UserKey={UserKey}", correlationId, CurrentUserKey);
            }

            // Reached when the user just signed out, when no refresh token was cached, or when the
            // refresh failed. Each of these shows the expired state and opens the browser.
            SetSessionExpiredState(
                "Your session has expired. Please sign in again.",
                "Session expired. Please login again.",
                browserVisible: true);
            StartInteractiveLogin(); // triggers OnNavigateToAuthUrl event with code_challenge etc
        }
        catch (Exception authEx)
        {
            // Any exception from the flow above ends here, including a null token store and a
            // rethrown parse failure from ProcessAccessToken.
            var context = BuildFailureContext(
                stage: "AUTH",
                reasonCode: "AUTHENTICATION_FAILED",
                causeCode: "AUTH_UNKNOWN",
                correlationId: correlationId,
                userKey: CurrentUserKey);
            Log.Error(authEx, "[Auth][Authenticate] {Context}", context);
            TelemetryService.SendErrorTelemetryAsync(
                authEx,
                CurrentUserKey,
                classMethodName: EVT_AUTHENTICATE,
                appSettings: AppSettings,
                serviceProvider: _serviceProvider);
            // The strict check returns false when the network service is missing or fails. An
            // uncertain network therefore shows the offline message here, the opposite of the
            // lenient check used above.
            var isOnline = await IsNetworkAvailableForAuthErrorAsync().ConfigureAwait(false);
            if (!isOnline)
            {
                SetSessionExpiredState(
                    "No saved offline session found.\nConnect to the internet to sign in.",
                    "You're offline and no saved session is available. Connect to the internet to sign in.",
                    browserVisible: false);
                if (_serviceProvider?.GetService(typeof(IDialogService)) is IDialogService offlineDialogService)
                {
                    var offlineDialog = new OfflineSessionExpiredViewModel("offline_no_cached_token");
                    offlineDialogService.ShowOfflineSessionExpiredDialog(offlineDialog);
                }

                IsLoginValidated = false;

                return;
            }

            // Online failures show a generic error that carries the exception. The view is not
            // reset, so the user retries from the current state.
            var result = new Result(true, "ECat 6 Login Error", "We couldn’t complete sign-in. Please try again. If the issue continues, contact support.")
            {
                Error = authEx
            };
            ShowErrorMessage(result, true);
        }
        finally
        {
            // Runs only after all awaited work has finished, so IsBusy covers the whole async
            // attempt, not just its synchronous start.
            IsBusy = false;
        }
    }

    /// <summary>
    /// Sets the status text, the browser visibility and the snackbar text in one place, then sends
    /// the shared snackbar object, which keeps any earlier DurationOverride.
    /// </summary>
    private void SetSessionExpiredState(string statusMessage, string snackbarMessage, bool browserVisible)
    {
        LoginStatusMessage = statusMessage;
        BrowserVisible = browserVisible;
        _snackbarUpdate.Content = snackbarMessage;
        Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
    }

    /// <summary>
    /// Starts the PKCE browser flow. The verifier and state are stored in fields for
    /// HandleAuthCallbackAsync, and only the derived challenge and the state go into the URL.
    /// </summary>
    private void StartInteractiveLogin()
    {
        BrowserVisible = true;
        _codeVerifier = _authService.GenerateCodeVerifier();
        // The challenge is the base64url form of the SHA-256 hash of the verifier. The provider
        // later checks it against the verifier sent with the code exchange.
        var codeChallenge = _authService.Base64UrlEncode(_authService.Sha256(_codeVerifier));
        // A new GUID state for each login means a callback from an earlier browser attempt fails
        // the state check.
        _state = Guid.NewGuid().ToString();
        var url = _authService.BuildAuthUrl(codeChallenge, _state);

        OnNavigateToAuthUrl?.Invoke(url); // Notify subscribers
    }

    /// <summary>
    /// Builds StaticData.UsersCompanyUserRecords. Users whose email contains neither of the two
    /// marker strings get only the rep contacts inside their account's hierarchy groups; marker
    /// users get the full rep list. Every failure, including the ones thrown here, is caught below
    /// and reported, leaving the list unchanged.
    /// </summary>
    private async Task GetUserCompanyOfficeUsersAsync(ICRMRepository? crmRepo)
    {
        if (crmRepo is null)
        {
            Log.Warning("[Auth][CompanyUsers] MissingRepository Event={Event} UserKey={UserKey}", EVT_COMPANY_USERS, CurrentUserKey);
            return;
        }

        var accountHierarchy = new Dictionary<string, List<int>>();
        try
        {
            // The hierarchy maps each key to a list of account numbers that belong together.
            accountHierarchy = await crmRepo.GetAllAccountHierarchy().ConfigureAwait(false);

            // An empty or null hierarchy counts as an error and is thrown into the local catch,
            // not returned silently.
            if (accountHierarchy == null || accountHierarchy.Count == 0)
            {
                var reason = "Account hierarchy was empty.";
                Log.Error("[Auth][CompanyUsers] EmptyHierarchy Event={Event} UserKey={UserKey} Reason={Reason}", EVT_COMPANY_USERS, CurrentUserKey, reason);
                throw new InvalidOperationException(reason);
            }

            // The marker tests use current-culture, case-insensitive matching on the email
            // address.
            if (StaticData.UserContactRecord is not null
                && !StaticData.UserContactRecord.EmailAddress.Contains("QUANOTO", StringComparison.CurrentCultureIgnoreCase)
                && !StaticData.UserContactRecord.EmailAddress.Contains("RALRITO", StringComparison.CurrentCultureIgnoreCase))
            {
                // The account number may arrive in several forms; TryToInt32 turns it into an int
                // or null, and null aborts the filter.
                var userAccountNumber = TryToInt32(StaticData.UserContactRecord?.RepFirmRecord?.AccountNumber);
                if (!userAccountNumber.HasValue)
                {
                    var reason = "User contact record account number was missing/invalid.";
                    Log.Error("[Auth][CompanyUsers] InvalidAccountNumber Event={Event} UserKey={UserKey} Reason={Reason}", EVT_COMPANY_USERS, CurrentUserKey, reason);
                    throw new InvalidOperationException(reason);
                }

                // Keeps every hierarchy group that contains the user's account number. Example:
                // with groups {"A": [100, 101], "B": [200]} and user account 101, only [100, 101]
                // is kept.
                var accountList = accountHierarchy
                    .Where(a => a.Value.Contains(userAccountNumber.Value))
                    .Select(a => a.Value)
                    .ToList();

                // Keeps rep contacts whose firm account number falls in any kept group, sorted by
                // name. In the example above, contacts with accounts 100 or 101 stay and 200 is
                // dropped. A null rep list gives an empty result.
                StaticData.UsersCompanyUserRecords = (StaticData.RepContactRecords ?? new List<ContactRecord>())
                    .Where(c => TryToInt32(c?.RepFirmRecord?.AccountNumber) is int repFirmAccountNumber
                        && accountList.Any(a => a.Contains(repFirmAccountNumber)))
                    .OrderBy(c => c.Name)
                    .ToList();
            }
            else if (StaticData.UserContactRecord is not null && StaticData.RepContactRecords is not null)
            {
                // Marker users get the same list instance as RepContactRecords, not a filtered
                // copy. If the user record is null, neither branch runs and the list is left
                // alone.
                StaticData.UsersCompanyUserRecords = StaticData.RepContactRecords;
            }
        }
        catch (Exception usersViewEx)
        {
            Log.Error(usersViewEx, "[Auth][CompanyUsers] Failed Event={Event} UserKey={UserKey}", EVT_COMPANY_USERS, CurrentUserKey);
            TelemetryService.SendErrorTelemetryAsync(
                usersViewEx,
                CurrentUserKey,
                classMethodName: EVT_COMPANY_USERS,
                appSettings: AppSettings,
                serviceProvider: _serviceProvider);
        }
    }

    /// <summary>
    /// Converts a loosely typed value to int, returning null instead of throwing. Examples: int 7
    /// gives 7; long 5000000000 is out of range and gives null; " 42 " gives 42 because
    /// NumberStyles.Integer allows surrounding white space; "7.5" gives null.
    /// </summary>
    private static int? TryToInt32(object? value)
    {
        if (value is null)
        {
            return null;
        }

        if (value is int intValue)
        {
            return intValue;
        }

        if (value is long longValue)
        {
            // Longs are range-checked before the cast, so large values give null instead of
            // wrapping around.
            return longValue >= int.MinValue && longValue <= int.MaxValue ? (int)longValue : null;
        }

        if (value is string stringValue)
        {
            if (string.IsNullOrWhiteSpace(stringValue))
            {
                return null;
            }

            if (int.TryParse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }

            return null;
        }

        // Other types go through their invariant string form: decimal 12 gives "12" and then 12,
        // while 12.5 gives "12.5" and then null. Conversion exceptions are swallowed and give
        // null.
        try
        {
            var converted = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (string.IsNullOrWhiteSpace(converted))
            {
                return null;
            }

            if (int.TryParse(converted, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }
        }
        catch
        {
            // noop
        }

        return null;
    }

    /// <summary>
    /// The only check is whether a contact record exists. When it does not, the user sees an error,
    /// info telemetry is sent, and the thrown exception is caught right below, so the method never
    /// throws to its caller. ProcessAccessToken therefore checks StaticData.UserContactRecord
    /// itself afterwards.
    /// </summary>
    private void ValidateUserContactRecord(string email)
    {
        var userKey = GetUserKey(email);
        try
        {
            if (StaticData.UserContactRecord is null)
            {
                // Marshals to the UI thread, because after ConfigureAwait(false) this can run on a
                // pool thread.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _msgBoxSvc.ShowErrorMessage(
                        "ECat 6 Login Error",
                        "Your account is not currently authorized for ECat 6. Please contact support.",
                        "User account authorization could not be verified.");
                });
                var validationContext = BuildFailureContext(
                    stage: "VALIDATION",
                    reasonCode: "USER_NOT_AUTHORIZED",
                    causeCode: "CRM_CONTACT_NOT_FOUND",
                    correlationId: Guid.NewGuid().ToString("N"),
                    userKey: userKey);
                TelemetryService.SendInfoTelemetryAsync(
                    validationContext,
                    userKey,
                    classMethodName: EVT_USERDATA_VALIDATE,
                    appSettings: AppSettings,
                    serviceProvider: _serviceProvider);
                throw new InvalidOperationException("User authorization validation failed.");
            }
        }
        catch (Exception validateEx)
        {
            // Also receives the deliberate authorization exception, so a missing record is logged
            // as an error and sent as error telemetry, in addition to the info entry above.
            Log.Error(validateEx, "[Auth][UserDataValidate] Failed Event={Event} UserKey={UserKey}", EVT_USERDATA_VALIDATE, userKey);
            TelemetryService.SendErrorTelemetryAsync(
                validateEx,
                userKey,
                classMethodName: EVT_USERDATA_VALIDATE,
                appSettings: AppSettings,
                serviceProvider: _serviceProvider);
        }
    }

    /// <summary>
    /// Fills StaticData.UserContactRecord, trying the cache first and the API only when online. A
    /// cache miss while offline, or an API miss, returns quietly with the record unset. Only an
    /// unexpected exception shows an error, marks the user unauthenticated and closes the dialog.
    /// </summary>
    private async Task GetUserContactRecord(string email, string correlationId)
    {
        var userKey = GetUserKey(email);
        try
        {
            // The cache failure reason is turned into a cause code once and carried into every
            // later log line, so an API result can be traced back to why the cache missed.
            var cacheLoad = TryLoadUserContactRecordFromCache(email);
            var causeCode = GetCacheFailureCode(cacheLoad.Reason);

            if (cacheLoad.Success)
            {
                Log.Information(
                    "[Auth][UserData] Success Stage={Stage} CauseCode={CauseCode} CorrelationId={CorrelationId} UserKey={UserKey}",
                    "CACHE",
                    "NONE",
                    correlationId,
                    userKey);
                return;
            }

            Log.Warning(
                "[Auth][UserData] Failure Stage={Stage} CauseCode={CauseCode} CorrelationId={CorrelationId} UserKey={UserKey}",
                "CACHE",
                causeCode,
                correlationId,
                userKey);

            // The lenient check treats a missing network service as online, so the API fallback is
            // tried in that case.
            if (!await IsNetworkAvailableForApiCallsAsync().ConfigureAwait(false))
            {
                var skipContext = BuildFailureContext(
                    stage: "API",
                    reasonCode: "OFFLINE_SKIP",
                    causeCode: causeCode,
                    correlationId: correlationId,
                    userKey: userKey);
                Log.Warning("[Auth][UserData] {Context}", skipContext);
                TelemetryService.SendWarningTelemetryAsync(
                    skipContext,
                    userKey,
                    classMethodName: EVT_USERDATA_RETRIEVAL,
                    appSettings: AppSettings,
                    serviceProvider: _serviceProvider);
                return;
            }

            // A failed API fallback is reported as a warning and then returns, so
            // ProcessAccessToken decides from the null record what the user sees.
            var apiLoad = await TryLoadUserContactRecordFromApiFallbackAsync(email, correlationId).ConfigureAwait(false);
            if (!apiLoad.Success)
            {
                var apiFailureContext = BuildFailureContext(
                    stage: "API",
                    reasonCode: "API_FALLBACK_FAILED",
                    causeCode: causeCode,
                    correlationId: correlationId,
                    userKey: userKey);
                Log.Error("[Auth][UserData] {Context}", apiFailureContext);
                TelemetryService.SendWarningTelemetryAsync(
                    apiFailureContext,
                    userKey,
                    classMethodName: EVT_USERDATA_RETRIEVAL,
                    appSettings: AppSettings,
                    serviceProvider: _serviceProvider);
                return;
            }

            Log.Information(
                "[Auth][UserData] Success Stage={Stage} CauseCode={CauseCode} CorrelationId={CorrelationId} UserKey={UserKey}",
                "API",
                causeCode,
                correlationId,
                userKey);
        }
        catch (Exception getContactEx)
        {
            var context = BuildFailureContext(
                stage: "UNKNOWN",
                reasonCode: "UNHANDLED_EXCEPTION",
                causeCode: "CACHE_UNKNOWN",
                correlationId: correlationId,
                userKey: userKey);
            Log.Error(getContactEx, "[Auth][UserData] {Context}", context);
            TelemetryService.SendErrorTelemetryAsync(
                getContactEx,
                userKey,
                classMethodName: EVT_USERDATA_RETRIEVAL,
                appSettings: AppSettings,
                serviceProvider: _serviceProvider);
            // Marshalled to the UI thread because this catch can run on a pool thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                _msgBoxSvc.ShowErrorMessage(
                    "ECat 6 Login Error",
                    "We couldn’t load your account data. Please try signing in again. If the issue continues, contact support.",
                    "Account data unavailable.");
            });
            IsLoginValidated = false;
            User.IsAuthenticated = false;
            // Cancel comes from the dialog base and closes the login dialog after the user has
            // been marked unauthenticated.
            Cancel();
        }
    }

    /// <summary>
    /// Matches the exact reason strings returned by TryLoadUserContactRecordFromCache, so a change
    /// to those strings must be made in both places. Any other reason, including the empty success
    /// reason, maps to CACHE_UNKNOWN.
    /// </summary>
    private static string GetCacheFailureCode(string? reason)
    {
        return reason switch
        {
            "Cache has no contact records." => "CACHE_EMPTY",
            "No matching user in cache." => "CACHE_USER_NOT_FOUND",
            _ => "CACHE_UNKNOWN"
        };
    }

    /// <summary>
    /// Produces one semicolon-separated line, for example
    /// "Stage=API;ReasonCode=OFFLINE_SKIP;CauseCode=CACHE_EMPTY;CorrelationId=…;UserKey=…", used
    /// both as a log property and as a telemetry message.
    /// </summary>
    private static string BuildFailureContext(string stage, string reasonCode, string causeCode, string correlationId, string userKey)
    {
        return $"Stage={stage};ReasonCode={reasonCode};CauseCode={causeCode};CorrelationId={correlationId};UserKey={userKey}";
    }

    /// <summary>
    /// Looks up the user in the cached contacts and, on a match, also rebuilds RepContactRecords
    /// and pushes it to the order repository. The reason strings returned here are matched by
    /// GetCacheFailureCode.
    /// </summary>
    private (bool Success, string Reason) TryLoadUserContactRecordFromCache(string email)
    {
        var cacheContacts = DataService.GetCacheRepository().GetContactRecords();
        // A null or empty cache returns before any shared field is touched.
        if (cacheContacts is null || cacheContacts.Count == 0)
        {
            return (false, "Cache has no contact records.");
        }

        // A blank email also returns before UserContactRecord is assigned, so any earlier value
        // stays.
        if (string.IsNullOrWhiteSpace(email))
        {
            return (false, "No matching user in cache.");
        }

        // Email matching is ordinal and case-insensitive, and when the cache holds duplicates the
        // first match wins. A miss overwrites any earlier record with null.
        StaticData.UserContactRecord = cacheContacts
            .FirstOrDefault(c => !string.IsNullOrWhiteSpace(c?.EmailAddress) && c.EmailAddress.Equals(email, StringComparison.OrdinalIgnoreCase));

        if (StaticData.UserContactRecord is null)
        {
            return (false, "No matching user in cache.");
        }

        // Rep contacts are those with a named rep firm and a system type equal to the literal,
        // compared case-insensitively, sorted by name with null names treated as empty.
        StaticData.RepContactRecords = cacheContacts.Where(c =>
                c?.RepFirmRecord != null &&
                !string.IsNullOrWhiteSpace(c.RepFirmRecord.Name) &&
                string.Equals(c.SystemType, "Ecat", StringComparison.OrdinalIgnoreCase))
            .OrderBy(c => c?.Name ?? string.Empty)
            .ToList();

        // Gives the shared order repository the new rep list; this runs only on a cache hit.
        DialogViewModelBase.OrderRepo.UpdateRepOrderInfoBasedOnClientID(
            StaticData.RepContactRecords ?? new List<ContactRecord>());
        return (true, string.Empty);
    }

    /// <summary>
    /// Asks the data hub API for the contact by email. The record is replaced only when the API
    /// returns one, and exceptions become a failure tuple that carries the message.
    /// </summary>
    private async Task<(bool Success, string Reason)> TryLoadUserContactRecordFromApiFallbackAsync(string email, string correlationId)
    {
        var userKey = GetUserKey(email);
        // A blank user key fails before any API call is made.
        if (string.IsNullOrWhiteSpace(userKey))
        {
            return (false, "User key is invalid.");
        }

        Log.Information("[[Get contact record from DataHubApiRepository] CorrelationId={CorrelationId} UserKey={UserKey}", correlationId, userKey);
        try
        {
            var apiContactInfo = await DataService
                .GetDataHubApiRepository(_serviceProvider)
                .GetContactByEmailAsync(email)
                .ConfigureAwait(false);
            if (apiContactInfo is not null)
            {
                StaticData.UserContactRecord = apiContactInfo;
            }
            Log.Information("[Retrieved contact record from DataHubApiRepository] CorrelationId={CorrelationId} UserKey={UserKey}", correlationId, userKey);
            // Success depends only on whether a record came back. A null result is reported with
            // its own reason text.
            return (apiContactInfo is not null, apiContactInfo is not null ? string.Empty : "No contact record returned from API.");
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[Retrieved contact record from DataHubApiRepository]  CorrelationId={CorrelationId} UserKey={UserKey}", correlationId, userKey);
            return (false, $"Error retrieving contact record: {ex.Message}");
        }
    }

    /// <summary>
    /// Loads the regional manager list into StaticData and picks the user's regional sales manager.
    /// It does nothing without a contact record. A ResultCode above zero counts as success; zero or
    /// negative goes to the else branch.
    /// </summary>
    private void SetRegionalSalesManager(IAAONCacheRepository cacheRepo)
    {
        if (StaticData.UserContactRecord is not null)
        {
            var result = cacheRepo.GetRegionalManagerAccountIds();
            if (result.ResultCode > 0)
            {
                StaticData.RSMContactRecords = result.Data<List<RegionalManagerAccountIdV2>>()
                                               ?? new List<RegionalManagerAccountIdV2>();

                try
                {
                    // Regional managers are matched by their own trimmed email, ignoring case.
                    // This access-level test uses == and is case-sensitive, unlike the
                    // case-insensitive test in SetUserFlags.
                    if (StaticData.UserContactRecord.AccessLevel is not null
                        && StaticData.UserContactRecord.AccessLevel == "Regional Manager")
                    {
                        var userEmail = StaticData.UserContactRecord.EmailAddress?.Trim();
                        StaticData.RegionalSalesManager = (StaticData.RSMContactRecords ?? new List<RegionalManagerAccountIdV2>())
                            .FirstOrDefault(r =>
                                !string.IsNullOrEmpty(r?.RegionalManagerEmail)
                                && !string.IsNullOrEmpty(userEmail)
                                && r.RegionalManagerEmail.Equals(userEmail, StringComparison.OrdinalIgnoreCase));
                    }
                    else
                    {
                        // Other users are matched by their account number appearing in a manager's
                        // AccountIds list, using exact string matching. An empty account number
                        // leaves RegionalSalesManager as it was.
                        var userAccount = StaticData.UserContactRecord?.AccountNumber;
                        if (!string.IsNullOrEmpty(userAccount))
                        {
                            StaticData.RegionalSalesManager = (StaticData.RSMContactRecords ?? new List<RegionalManagerAccountIdV2>())
                                .FirstOrDefault(r => (r?.AccountIds ?? new List<string>()).Contains(userAccount));
                        }
                    }
                }
                catch (Exception resolveEx)
                {
                    Log.Error(resolveEx, "[Auth][RegionalSalesManager] ResolveFailed Event={Event} UserKey={UserKey}", EVT_SET_RSM, CurrentUserKey);
                    TelemetryService.SendErrorTelemetryAsync(
                        resolveEx,
                        CurrentUserKey,
                        classMethodName: EVT_SET_RSM,
                        appSettings: AppSettings,
                        serviceProvider: _serviceProvider);
                }
            }
            else
            {
                // A failed query reports its exception when the result carries one; otherwise the
                // non-positive result code is logged.
                if (result.Result is Exception resultEx)
                {
                    Log.Error(resultEx, "[Auth][RegionalSalesManager] QueryFailed Event={Event} UserKey={UserKey}", EVT_SET_RSM, CurrentUserKey);
                    TelemetryService.SendErrorTelemetryAsync(
                        resultEx,
                        CurrentUserKey,
                        classMethodName: EVT_SET_RSM,
                        appSettings: AppSettings,
                        serviceProvider: _serviceProvider);
                }
                else
                {
                    Log.Error("[Auth][RegionalSalesManager] ZeroResultCode Event={Event} UserKey={UserKey}", EVT_SET_RSM, CurrentUserKey);
                    TelemetryService.SendWarningTelemetryAsync(
                        "Return code = 0 for GetRegionalManagerAccountIds",
                        CurrentUserKey,
                        classMethodName: EVT_SET_RSM,
                        appSettings: AppSettings,
                        serviceProvider: _serviceProvider);
                }
            }
        }
    }

    /// <summary>
    /// Picks the first cached contact whose access level equals the literal exactly,
    /// case-sensitive, and stores it as the director of sales. If none matches, or the cache
    /// returns null, the field becomes null.
    /// </summary>
    private void GetDirectorOfSales(IAAONCacheRepository cacheRepo)
    {
        try
        {
            var contacts = cacheRepo.GetContactRecords();
            StaticData.DirectorOfSales = contacts?.FirstOrDefault(c =>
                c.AccessLevel != null && c.AccessLevel.Equals("Sales Director"));
        }
        catch (Exception getDosEx)
        {
            Log.Error(getDosEx, "[Auth][DirectorOfSales] ResolveFailed Event={Event} UserKey={UserKey}", EVT_GET_DOS, CurrentUserKey);
            AppService.GetInstance().GetAppSettings();
            TelemetryService.SendErrorTelemetryAsync(
                getDosEx,
                CurrentUserKey,
                classMethodName: EVT_GET_DOS,
                appSettings: AppSettings,
                serviceProvider: _serviceProvider);
        }
    }
    /// <summary>
    /// Only sets the text; nothing is sent, so it appears with the next snackbar message this view
    /// model sends.
    /// </summary>
    public void LoginError(string errorMessage)
    {
        _snackbarUpdate.Content = errorMessage;
    }

    /// <summary>
    /// Splits a comma list into trimmed, non-empty names. Example: " A, ,B ," gives ["A", "B"];
    /// null or blank input gives an empty list.
    /// </summary>
    private static List<string> ParseSystemOptions(string systemOptionNames)
    {
        if (string.IsNullOrWhiteSpace(systemOptionNames))
        {
            return new List<string>();
        }

        // Duplicates are kept and order is preserved.
        return systemOptionNames
            .Split(',')
            .Select(opt => opt.Trim())
            .Where(opt => !string.IsNullOrEmpty(opt))
            .ToList();
    }

    /// <summary>
    /// Looks for an exact name, ignoring case; null options or an empty name give false.
    /// </summary>
    private bool HasSystemOption(string optionName)
    {
        if (User?.SystemOptions is null || string.IsNullOrEmpty(optionName))
        {
            return false;
        }

        return User.SystemOptions.Any(opt =>
            opt.Equals(optionName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Derives role and business-unit flags from the contact record. It needs both an authenticated
    /// user and a record; otherwise every flag it owns is cleared and the options are emptied.
    /// </summary>
    private void SetUserFlags()
    {
        if (User.IsAuthenticated && StaticData.UserContactRecord is not null)
        {
            var record = StaticData.UserContactRecord;
            var accessLevel = record.AccessLevel ?? string.Empty;
            var userProduct = record.Product ?? string.Empty;
            var managedAccountIds = record.ManagedAccountIds ?? string.Empty;

            // Must run before the unit flags below, because HasSystemOption reads
            // User.SystemOptions.
            User.SystemOptions = ParseSystemOptions(record.SystemOptionNames);
            User.IsRegionalSalesManager = accessLevel.Equals("Regional Manager", StringComparison.OrdinalIgnoreCase);
            User.IsDirectorOfSales = accessLevel.Equals("Sales Director", StringComparison.OrdinalIgnoreCase);
            User.IsSalesOfficeManager = !string.IsNullOrWhiteSpace(managedAccountIds);
            // IsDeveloper and IsPricingUser are not set here, so their current values on the user
            // feed into the forecaster flag.
            User.IsForeCaster = User.IsSalesOfficeManager || User.IsDeveloper || User.IsRegionalSalesManager || User.IsDirectorOfSales || User.IsPricingUser;
            // An empty product value turns on the Quanoto unit by default. The Ralrito unit needs
            // both the product and the "RALRITOTester" system option.
            User.IsQuanotoUnitEnabled = string.IsNullOrEmpty(userProduct) || userProduct.Contains("QUANOTO", StringComparison.OrdinalIgnoreCase);
            User.IsRalritoUnitEnabled = userProduct.Contains("RALRITO", StringComparison.OrdinalIgnoreCase)
                && HasSystemOption("RALRITOTester");
        }
        else
        {
            // IsDeveloper and IsPricingUser are left untouched on this branch too.
            User.IsForeCaster = false;
            User.IsDirectorOfSales = false;
            User.IsRegionalSalesManager = false;
            User.IsSalesOfficeManager = false;
            User.IsQuanotoUnitEnabled = false;
            User.IsRalritoUnitEnabled = false;
            User.SystemOptions = new List<string>();
        }
    }

    /// <summary>
    /// Handles the browser redirect. On success it saves the tokens, clears the just-signed-out
    /// flag and returns without signing the user in; a later Authenticate finds the saved refresh
    /// token and signs in through the refresh path. Every exception is logged and reported here,
    /// never rethrown.
    /// </summary>
    public async Task HandleAuthCallbackAsync(string uri, Task<bool>? navigationCompletedTask)
    {
        var correlationId = Guid.NewGuid().ToString("N");
        IsBusy = true;
        try
        {
            // Only redirects to the app's callback scheme or to localhost are handled; any other
            // URI does nothing.
            if (uri.StartsWith("Ecat6://Auth", StringComparison.OrdinalIgnoreCase) || uri.StartsWith("http://localhost", StringComparison.OrdinalIgnoreCase))
            {
                OnNavigateToAuthUrl?.Invoke(
                    "https://auth-portal.example/");
                BrowserVisible = true;
                if (navigationCompletedTask != null)
                {
                    // Waits for the browser page load, when a load task is given, before the code
                    // exchange continues.
                    await navigationCompletedTask; // wait for page to load
                }
                // The query parameters are parsed from the original redirect URI, not from the
                // page just loaded.
                var queryParams = HttpUtility.ParseQueryString(new Uri(uri).Query);

                // A code is exchanged only when the state matches the one from
                // StartInteractiveLogin. A mismatch with no error parameter falls through
                // silently.
                if (queryParams["code"] != null && queryParams["state"] == _state)
                {
                    var code = queryParams["code"];
                    // Sends the stored verifier so the provider can check it against the challenge
                    // from the authorize URL.
                    var tokenJson = await _authService.ExchangeCodeForTokenAsync(code!, _codeVerifier);

                    string? idToken = null;
                    string? refreshToken = null;
                    try
                    {
                        // Uses the same object-shape test and the same id-then-access preference
                        // as the refresh path in Authenticate.
                        if (!string.IsNullOrEmpty(tokenJson) && tokenJson.StartsWith('{') && tokenJson.EndsWith('}'))
                        {
                            var parsed = JObject.Parse(tokenJson);
                            idToken = parsed["id_token"]?.ToString() ??
                                      parsed["access_token"]?.ToString();
                            refreshToken = parsed["refresh_token"]?.ToString();
                        }
                    }
                    catch (Exception parseEx)
                    {
                        var context = BuildFailureContext(
                            stage: "CALLBACK",
                            reasonCode: "TOKEN_PARSE_FAILED",
                            causeCode: "TOKEN_JSON_INVALID",
                            correlationId: correlationId,
                            userKey: CurrentUserKey);
                        Log.Error(parseEx, "[Auth][Token] {Context}", context);
                        TelemetryService.SendErrorTelemetryAsync(
                            parseEx,
                            CurrentUserKey,
                            classMethodName: EVT_AUTH_CALLBACK,
                            appSettings: AppSettings,
                            serviceProvider: _serviceProvider);
                    }

                    // A missing id token after the exchange is only logged, so the user stays on
                    // the browser page with no message.
                    if (!string.IsNullOrEmpty(idToken))
                    {
                        if (_tokenStore is null)
                        {
                            Log.Error("[Auth][TokenStore] Missing Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}", EVT_AUTH_CALLBACK, correlationId, CurrentUserKey);
                            throw new InvalidOperationException("Token store is not set.");
                        }

                        await _tokenStore.SaveIdTokenAsync(idToken);
                        if (!string.IsNullOrEmpty(refreshToken))
                        {
                            await _tokenStore.SaveRefreshTokenAsync(refreshToken);
                        }
                        // Clearing the flag is what lets a later Authenticate use the refresh path
                        // again.
                        _justSignedOut = false;
                        Log.Information(
                            "[Auth][Callback] Tokens saved successfully. CorrelationId={CorrelationId} UserKey={UserKey}",
                            correlationId,
                            CurrentUserKey);
                        return;
                    }
                    else
                    {
                        Log.Warning("[Auth][Callback] ID token missing in token response. CorrelationId={CorrelationId} UserKey={UserKey}", correlationId, CurrentUserKey);
                    }
                }
                else if (queryParams["error"] != null)
                {
                    // Provider errors are logged with their code and description, while the user
                    // sees only a generic message.
                    var error = queryParams["error"];
                    var errorDescription = queryParams["error_description"];
                    Log.Warning("[Auth][Callback] ProviderError Error={Error} Description={Description} CorrelationId={CorrelationId} UserKey={UserKey}", error, errorDescription, correlationId, CurrentUserKey);
                    var result = new Result(
                        true,
                        "ECat 6 Login Error",
                        "Sign-in could not be completed. Please try again. If the issue continues, contact support.");
                    // Dispatched because the continuation after the awaits may not be on the UI
                    // thread.
                    Application.Current.Dispatcher.Invoke(() => ShowErrorMessage(result, true));
                }
            }
        }
        catch (Exception callbackEx)
        {
            // Failures here leave the dialog open and show the user nothing; they only reach the
            // log and telemetry.
            var context = BuildFailureContext(
                stage: "CALLBACK",
                reasonCode: "AUTH_CALLBACK_EXCEPTION",
                causeCode: "CALLBACK_UNKNOWN",
                correlationId: correlationId,
                userKey: CurrentUserKey);
            Log.Error(callbackEx, "[Auth][Callback] {Context}", context);
            TelemetryService.SendErrorTelemetryAsync(
                callbackEx,
                CurrentUserKey,
                classMethodName: EVT_AUTH_CALLBACK,
                appSettings: AppSettings,
                serviceProvider: _serviceProvider);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Takes either a bare token or a JSON token response and turns it into the signed-in user.
    /// Unlike the other parse sites, a parse failure here is rethrown, so Authenticate's catch
    /// handles it. It saves the token, records its expiry, loads and checks the contact record,
    /// then sets the shared role data.
    /// </summary>
    private async Task ProcessAccessToken(string tokenJson, string correlationId)
    {
        string? refreshToken = null;
        try
        {
            // Bare tokens pass through unchanged. A JSON response is reduced to its id token, or
            // its access token, and its refresh token.
            if (!string.IsNullOrEmpty(tokenJson) && tokenJson.StartsWith('{') && tokenJson.EndsWith('}'))
            {
                var parsed = JObject.Parse(tokenJson);
                tokenJson = parsed["id_token"]?.ToString() ??
                            parsed["access_token"]?.ToString();
                refreshToken = parsed["refresh_token"]?.ToString();
            }
        }
        catch (Exception parseEx)
        {
            var context = BuildFailureContext(
                stage: "TOKEN",
                reasonCode: "TOKEN_PARSE_FAILED",
                causeCode: "TOKEN_JSON_INVALID",
                correlationId: correlationId,
                userKey: CurrentUserKey);
            Log.Error(parseEx, "[Auth][Token] {Context}", context);
            TelemetryService.SendErrorTelemetryAsync(
                parseEx,
                CurrentUserKey,
                classMethodName: EVT_AUTHENTICATE,
                appSettings: AppSettings,
                serviceProvider: _serviceProvider);
            // Rethrowing stops the sign-in, so a bad response never leaves a half-set user.
            throw;
        }
        if (!string.IsNullOrEmpty(tokenJson))
        {
            if (_tokenStore is null)
            {
                Log.Error("[Auth][TokenStore] Missing Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}", EVT_AUTHENTICATE, correlationId, CurrentUserKey);
                throw new InvalidOperationException("Token store is not set.");
            }

            // The chosen token is saved again even when it came straight from the store.
            await _tokenStore.SaveIdTokenAsync(tokenJson);
            // When the expiry cannot be read, User.ExpireDate keeps its previous value and only a
            // warning is logged.
            if (TryGetTokenExpiryUtc(tokenJson, out var expYmd))
            {
                User.ExpireDate = expYmd.UtcDateTime;
            }
            else
            {
                Log.Warning(
                    "[Auth][Token] ExpClaimMissing Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}",
                    EVT_AUTHENTICATE,
                    correlationId,
                    CurrentUserKey);
            }
        }

        // Only a JSON input can supply a refresh token here.
        if (!string.IsNullOrEmpty(refreshToken))
        {
            await _tokenStore!.SaveRefreshTokenAsync(refreshToken);
        }
        else
        {
            // Both callers in Authenticate pass bare tokens, so this warning is logged on every
            // sign-in from those paths.
            Log.Warning("[Auth][TokenStore] Missing Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}", EVT_AUTHENTICATE, correlationId, CurrentUserKey);
        }

        if (!string.IsNullOrEmpty(tokenJson))
        {
            // IsAuthenticated is set before the contact lookup and is reset to false below when
            // the lookup fails while online.
            User.IsAuthenticated = true;
            User.AuthedInfo = EcatAuthService.GetUserInfoFromAccessToken(tokenJson, _serviceProvider);
            // The email comes from the token's user info. ConfigureAwait(true) resumes on the
            // captured context for the validation and UI work that follow.
            await GetUserContactRecord(User.AuthedInfo.Email, correlationId).ConfigureAwait(true);
            // Shows its own error when the record is null but never throws, so the three-way check
            // below decides the outcome.
            ValidateUserContactRecord(User.AuthedInfo.Email);

            // With a record, its access level becomes both the role and the account type.
            if (StaticData.UserContactRecord is not null)
            {
                User.AuthedInfo.Roles = StaticData.UserContactRecord.AccessLevel;
                User.AccountType = StaticData.UserContactRecord.AccessLevel;
                Log.Information("[Auth][UserData] Roles populated. UserKey={UserKey}, Role={Role}", CurrentUserKey, User.AuthedInfo.Roles);
            }
            else if (!await IsNetworkAvailableForApiCallsAsync().ConfigureAwait(false))
            {
                // Offline with no record, the user goes on with the literal "Offline" as role and
                // account type and a snackbar warning instead of being rejected.
                Log.Warning("[Auth][UserData] Offline mode without contact record. UserKey={UserKey}", CurrentUserKey);
                User.AuthedInfo.Roles = "Offline";
                User.AccountType = "Offline";
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _snackbarUpdate.Content = "Working offline. Some features are unavailable.";
                    Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
                });
            }
            else
            {
                // Online with no record, sign-in is rejected: flags are reset, the dialog is
                // cancelled, and the method returns before the director, flag and regional-manager
                // steps.
                Log.Error("[Auth][UserData] Contact record null while online. UserKey={UserKey}", CurrentUserKey);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _msgBoxSvc.ShowErrorMessage(
                        "ECat 6 Login Error",
                        "We couldn’t load your account information. Please try signing in again. If the issue continues, contact support.",
                        "Contact record unavailable.");
                });
                IsLoginValidated = false;
                User.IsAuthenticated = false;
                Cancel();
                return;
            }

            // Falls back to the typed user name when the token has no display name.
            User.Username = User.AuthedInfo.DisplayName ?? UserName;
        }

        // These steps also run when no token was supplied. In that case SetUserFlags clears the
        // flags unless the user was already authenticated.
        var cacheRepo = DataService.GetCacheRepository();
        GetDirectorOfSales(cacheRepo);
        // Runs after the contact record is settled, because the flags are derived from it.
        SetUserFlags();
        // Loads the company user list in the background and does not wait for it, so
        // UsersCompanyUserRecords may fill in after the login dialog has already closed. Failures
        // and timeouts are only logged.
        _ = Task.Run(async () =>
        {
            try
            {
                if (!await IsNetworkAvailableForApiCallsAsync().ConfigureAwait(false))
                {
                    Log.Information("[Auth][CompanyUsers] SkippedOffline Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}", EVT_COMPANY_USERS, correlationId, CurrentUserKey);
                    return;
                }

                var companyUsersRepo = DataService.GetCRMRepository(_serviceProvider);
                // A ten-second token is passed to Task.Run. A resulting OperationCanceledException
                // is logged as a timeout below.
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
                // GetUserCompanyOfficeUsersAsync catches its own exceptions, so the outer catches
                // mainly see cancellation and failures from resolving the repository.
                await Task.Run(async () => await GetUserCompanyOfficeUsersAsync(companyUsersRepo).ConfigureAwait(false), cts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Log.Warning("[Auth][CompanyUsers] BackgroundLoadTimedOut Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}", EVT_COMPANY_USERS, correlationId, CurrentUserKey);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][CompanyUsers] BackgroundLoadFailed Event={Event} CorrelationId={CorrelationId} UserKey={UserKey}", EVT_COMPANY_USERS, correlationId, CurrentUserKey);
            }
        });

        // Runs on the calling flow, so the regional sales manager is set before Authenticate sends
        // its login messages.
        SetRegionalSalesManager(cacheRepo);
    }

    /// <summary>
    /// Returns when the current offline period began, stamping and persisting the current time on
    /// the first offline attempt. The window is therefore measured from that first attempt, across
    /// restarts as long as the save succeeds.
    /// </summary>
    private DateTimeOffset GetOrStartOfflineSessionUtc()
    {
        // An existing stamp is reused unchanged, so repeated offline attempts do not extend the
        // window.
        if (AppSettings.OfflineSessionStartedUtc.HasValue)
        {
            return AppSettings.OfflineSessionStartedUtc.Value;
        }

        var now = DateTimeOffset.UtcNow;
        AppSettings.OfflineSessionStartedUtc = now;

        try
        {
            // A failed save is only logged; the in-memory stamp still limits this run, but it may
            // be lost on restart.
            AppSettings.SaveAppSettings();
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "[Auth][OfflineWindow] PersistStartFailed Event={Event} UserKey={UserKey}", EVT_AUTHENTICATE, CurrentUserKey);
        }

        return now;
    }

    /// <summary>
    /// Clears the offline start stamp when the app is online, so a later offline period begins with
    /// a full window.
    /// </summary>
    private void ClearOfflineSessionStartIfNeeded()
    {
        // Returns early when nothing is stamped, so the settings are not saved on every online
        // start.
        if (!AppSettings.OfflineSessionStartedUtc.HasValue)
        {
            return;
        }

        AppSettings.OfflineSessionStartedUtc = null;

        try
        {
            AppSettings.SaveAppSettings();
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "[Auth][OfflineWindow] ClearStartFailed Event={Event} UserKey={UserKey}", EVT_AUTHENTICATE, CurrentUserKey);
        }
    }

    /// <summary>
    /// The lenient network check used before API work; it treats a missing network service or a
    /// failed check as online.
    /// </summary>
    private async Task<bool> IsNetworkAvailableForApiCallsAsync()
    {
        try
        {
            var networkStateService = _serviceProvider?.GetService(typeof(INetworkStateService)) as INetworkStateService;
            if (networkStateService is null)
            {
                // With no network service registered, online behaviour is assumed.
                return true;
            }

            var isOnline = await networkStateService.CheckNowAsync().ConfigureAwait(false);
            return isOnline;
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "[Auth][Network] CheckFailed Event={Event} UserKey={UserKey}", EVT_AUTHENTICATE, CurrentUserKey);
            return true;
        }
    }

    /// <summary>
    /// The strict check used only in Authenticate's error path; it treats a missing service or a
    /// failed check as offline.
    /// </summary>
    private async Task<bool> IsNetworkAvailableForAuthErrorAsync()
    {
        try
        {
            var networkStateService = _serviceProvider?.GetService(typeof(INetworkStateService)) as INetworkStateService;
            if (networkStateService is null)
            {
                // The opposite default from the lenient check, so an error with an unknown network
                // shows the offline message rather than a generic error.
                return false;
            }

            var isOnline = await networkStateService.CheckNowAsync().ConfigureAwait(false);
            return isOnline;
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "[Auth][Network] StrictCheckFailed Event={Event} UserKey={UserKey}", EVT_AUTHENTICATE, CurrentUserKey);
            return false;
        }
    }
}
