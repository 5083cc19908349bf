/*
 * Connects a COM control's event interface to .NET events on a Windows Forms host. CreateSink
 * builds the multicaster, then a connection point cookie that links it to the control returned by
 * GetOcx. The multicaster calls the internal Raise methods, which fire LicenseCheckComplete or
 * LicenseCheckFailed only when a handler is attached. DetachSink disconnects the cookie, and does
 * nothing when no sink was ever created.
 */
using System;
using System.Windows.Forms;

namespace AxDrabeRen {
    /// <summary>
    /// Windows Forms host of the SecurityCtrl ActiveX control (CLSID of DrabeRen.SecurityCtrlClass);
    /// its COM events reach these .NET events through AxSecurityCtrlEventMulticaster.
    /// </summary>
    public class AxSecurityCtrl : AxHost {

        private AxSecurityCtrlEventMulticaster eventMulticaster;
        private ConnectionPointCookie cookie;

        public AxSecurityCtrl() : base("d87a57e7-81c3-11d5-97d8-0050ba8caad8") {
        }

        public event EventHandler LicenseCheckComplete;
        public event __SecurityCtrl_LicenseCheckFailedEventHandler LicenseCheckFailed;

        protected override void CreateSink() {
            eventMulticaster = new AxSecurityCtrlEventMulticaster(this);
            cookie = new ConnectionPointCookie(GetOcx(), eventMulticaster, typeof(DrabeRen.__SecurityCtrl));
        }

        protected override void DetachSink() {
            cookie?.Disconnect();
        }

        internal void RaiseOnLicenseCheckComplete(object sender, EventArgs e) {
            LicenseCheckComplete?.Invoke(sender, e);
        }

        internal void RaiseOnLicenseCheckFailed(object sender, __SecurityCtrl_LicenseCheckFailedEvent e) {
            LicenseCheckFailed?.Invoke(sender, e);
        }
    }
}
