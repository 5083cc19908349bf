/*
 * Relays callbacks of the __SecurityCtrl interface to an AxSecurityCtrl, raising its events with
 * that parent as sender.
 */
using System;
using System.Runtime.InteropServices;


namespace AxDrabeRen{
    [ClassInterface(ClassInterfaceType.None)]
    public class AxSecurityCtrlEventMulticaster : DrabeRen.__SecurityCtrl{

        AxSecurityCtrl parent;

        public AxSecurityCtrlEventMulticaster(AxSecurityCtrl parent) {
            this.parent = parent;
        }

        public virtual void LicenseCheckComplete() {
            EventArgs e = new System.EventArgs();
            parent.RaiseOnLicenseCheckComplete(parent, e);
        }

        public virtual void LicenseCheckFailed(ref System.String reason){
            __SecurityCtrl_LicenseCheckFailedEvent e = new __SecurityCtrl_LicenseCheckFailedEvent(reason);
            parent.RaiseOnLicenseCheckFailed(parent, e);
            // Copies back any reason a handler set on e, so the caller's ref string sees the
            // change.
            reason = e.reason;
        }
    }
}
