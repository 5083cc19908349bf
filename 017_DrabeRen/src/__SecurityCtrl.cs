/*
 * Declares a dispatch-only COM interface with two members, DispIds 1 and 2, that carry
 * license-check completion and failure with a reason string. The two handler delegates have the
 * same signatures.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DrabeRen
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible)]
	[Guid("F78D8387-C980-4E98-A0BA-69861F8814F9")]
	public interface __SecurityCtrl
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(1)]
		void LicenseCheckComplete();

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(2)]
		void LicenseCheckFailed([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string Reason);
	}
}
