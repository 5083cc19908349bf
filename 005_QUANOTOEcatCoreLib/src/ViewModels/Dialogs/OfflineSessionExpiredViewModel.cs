namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

/// <summary>
/// Dialog shown when an offline sign-in is required (session expired or
/// no cached token on startup).
/// </summary>
public class OfflineSessionExpiredViewModel : ViewModelBase
{
    private string _title = "Session Expired";
    private string _message = "Your session has expired. Connect to the internet to sign in again.";
    private string _statusMessage = "Waiting for an internet connection...";
    private string _closeButtonText = "Close Application";

    /// <param name="reason">
    /// The reason code that triggered this dialog. Drives the wording of the
    /// body text so the user sees an accurate explanation of what happened.
    /// </param>
    public OfflineSessionExpiredViewModel(string reason = "offline_session_expired")
    {
        Reason = reason;
        // Any reason other than this exact code, including null or an unknown code, falls through
        // to the session-expired wording.
        if (reason == "offline_no_cached_token")
        {
            // No prior session — different copy because there's nothing to "expire".
            Title = "Internet Connection Required";
            Message = "You're offline and no saved session was found. " +
                      "Connect to the internet and sign in to continue.";
            StatusMessage = "Waiting for an internet connection...";
            // The return skips the default wording below. CloseButtonText is not changed by either
            // reason.
            return;
        }

        // Default copy (offline_session_expired).
        Title = "Session Expired";
        Message = "Your session has expired. Connect to the internet to sign in again.";
        StatusMessage = "Waiting for an internet connection...";
    }

    /// <summary>
    /// The reason code passed into the dialog.
    /// </summary>
    public string Reason { get; }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    /// <summary>
    /// Small status line shown in the dialog.
    /// </summary>
    public string StatusMessage
    {
        get => _statusMessage;
        set => SetProperty(ref _statusMessage, value);
    }

    /// <summary>
    /// Label for the close-button. Defaults to "Close Application".
    /// </summary>
    public string CloseButtonText
    {
        get => _closeButtonText;
        set => SetProperty(ref _closeButtonText, value);
    }
}
