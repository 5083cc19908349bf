/*
 * Handler signature for the license-check-failed event, taking the sender and its reason object.
 */
namespace AxDrabeRen {
    public delegate void __SecurityCtrl_LicenseCheckFailedEventHandler (object sender, __SecurityCtrl_LicenseCheckFailedEvent e);
}
