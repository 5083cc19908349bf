/*
 * Delegate with the same empty signature as LicenseCheckComplete, kept out of COM visibility.
 */
using System.Runtime.InteropServices;

namespace DrabeRen
{
	[ComVisible(false)]
	public delegate void __SecurityCtrl_LicenseCheckCompleteEventHandler();
}
