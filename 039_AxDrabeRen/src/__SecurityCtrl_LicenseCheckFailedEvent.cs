/*
 * Carries the reason string of a failed license check to event handlers.
 */
namespace AxDrabeRen {
    public class __SecurityCtrl_LicenseCheckFailedEvent {

        public string reason;
    
        public __SecurityCtrl_LicenseCheckFailedEvent(string reason) {
            this.reason = reason;
        }
    }
}
