namespace DrabeRen
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// .NET events of the control's __SecurityCtrl source interface; __SecurityCtrl_EventProvider
    /// joins them to its connection point.
    /// </summary>
    [ComEventInterface(typeof(__SecurityCtrl), typeof(__SecurityCtrl_EventProvider)), ComVisible(false)]
    public interface __SecurityCtrl_Event
    {
        event __SecurityCtrl_LicenseCheckCompleteEventHandler LicenseCheckComplete;
        event __SecurityCtrl_LicenseCheckFailedEventHandler LicenseCheckFailed;
    }
}
