/*
 * Delegate matching LicenseCheckFailed; Reason is a by-ref BSTR, so a handler may change it.
 */
using System.Runtime.InteropServices;

namespace DrabeRen
{
	[ComVisible(false)]
	public delegate void __SecurityCtrl_LicenseCheckFailedEventHandler([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Reason);
}
