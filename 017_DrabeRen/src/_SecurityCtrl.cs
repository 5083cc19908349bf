/*
 * Declares the managed side of a dual COM interface for a security control. Each call goes through
 * COM to the unmanaged object, and members are matched by their DispId values. Methods cover
 * validation, a dialog screen, a demo day count, and license or code checks that return bool.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DrabeRen
{
	[ComImport]
	[Guid("2F73B328-E3B9-48F9-89D1-11DB4D1DF586")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _SecurityCtrl
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809358)]
		void Validate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809359)]
		void DisplayDialogScreen();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809360)]
		short DaysLeftInDemo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809361)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		bool ExitApplication();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809367)]
		bool VerifyLicense();

		/// <summary>
		/// The unlock code is passed by reference as a BSTR in both directions, so the callee may
		/// replace the caller's string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809385)]
		bool ValidateUnlockCode([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);

		/// <summary>
		/// strInfo3 and strInfo4 are optional and default to an empty string. All five strings are
		/// marshalled back to the caller after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809386)]
		bool ValidateInternetCode([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [Optional] [In] [Out] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strInfo3, [Optional] [In] [Out] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strInfo4);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809393)]
		void Invalidate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809408)]
		bool IsValid();
	}
}
