/*
 * Declares the managed view of an existing COM object's dual interface, so .NET code can call it
 * through stubs the runtime generates; no member here has a managed body. A cast of a runtime
 * callable wrapper to this interface binds it by the GUID in its ComImport attribute. Each call is
 * then forwarded either through the vtable slot that follows from declaration order or, for
 * late-bound callers, through the member's DispId. Strings cross the boundary as BSTRs. A failing
 * HRESULT from any member surfaces as a COMException, not as a return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DrabeRen
{
	/// <summary>
	/// Casting a COM object to this interface issues QueryInterface for the GUID given here, and a
	/// GUID the object does not implement makes the cast throw InvalidCastException. There is no
	/// InterfaceType attribute, so the runtime treats the interface as dual and declaration order
	/// fixes the vtable slots: inserting, removing or reordering any member shifts every later slot
	/// and misroutes calls. FHidden only hides the type from type library browsers.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FHidden), Guid("86FD65FD-06C7-4060-BCBA-7157F94EB51A")]
	public interface SecurityCtrl___v13
	{
		/// <summary>
		/// InternalCall with the Runtime code type means the runtime's COM stub makes the call. The
		/// method returns nothing, so the only failure signal is an HRESULT, which is rethrown as a
		/// COMException.
		/// </summary>
		[DispId(1610809358), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Validate();
		[DispId(1610809359), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void DisplayDialogScreen();
		/// <summary>
		/// The result is a 16-bit signed value, so it lies between -32768 and 32767, and it is
		/// passed through without conversion.
		/// </summary>
		[DispId(1610809360), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		short DaysLeftInDemo();
		/// <summary>
		/// The FHidden flag only affects type library browsing; the method stays bindable and
		/// callable from C#. Its bool comes back as a VARIANT_BOOL, where zero maps to false and
		/// VARIANT_TRUE maps to true.
		/// </summary>
		[DispId(1610809361), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool ExitApplication();
		/// <summary>
		/// The property and both accessors carry the same DispId, so late-bound callers reach get
		/// and put through one dispatch id that differs only in invoke kind. The returned BSTR is
		/// copied into a managed string. Because the setter is marked In, a BSTR copy goes out and
		/// nothing flows back.
		/// </summary>
		[DispId(1745027085)]
		string ServerAddress
		{
			[DispId(1745027085), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027085), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Follows the same BSTR get/put pattern as ServerAddress, under its own DispId.
		/// </summary>
		[DispId(1745027084)]
		string ServerFile
		{
			[DispId(1745027084), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027084), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027083)]
		string UnlockDialog
		{
			[DispId(1745027083), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027083), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027082)]
		string LocalDialog
		{
			[DispId(1745027082), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027082), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027081)]
		string InternetDialog
		{
			[DispId(1745027081), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027081), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Crosses as a 32-bit integer in both directions; In on a by-value int adds nothing beyond
		/// the default.
		/// </summary>
		[DispId(1745027080)]
		int VersionNumber
		{
			[DispId(1745027080), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027080), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		[DispId(1745027079)]
		string ValidateKey1
		{
			[DispId(1745027079), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027079), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027078)]
		string ValidateKey2
		{
			[DispId(1745027078), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027078), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Assigning a wider value needs an explicit cast, and in an unchecked context that cast
		/// wraps. For example, (short)40000 becomes 40000 - 65536 = -25536 before the object ever
		/// sees it.
		/// </summary>
		[DispId(1745027077)]
		short DemoPeriod
		{
			[DispId(1745027077), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027077), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// Marshalled as VARIANT_BOOL like the other bool members, so a managed true goes out as
		/// VARIANT_TRUE.
		/// </summary>
		[DispId(1745027076)]
		bool IsDemo
		{
			[DispId(1745027076), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027076), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		[DispId(1745027075)]
		bool UseWebComponent
		{
			[DispId(1745027075), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027075), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// A false result and an exception are different outcomes. False means the call succeeded
		/// and the object returned VARIANT_FALSE, while a failing HRESULT throws instead of
		/// returning.
		/// </summary>
		[DispId(1610809367), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool VerifyLicense();
		/// <summary>
		/// No setter is declared, so assigning this property from C# does not compile; only the
		/// getter's vtable slot is reserved here.
		/// </summary>
		[DispId(1745027074)]
		string VerifyErrDescription
		{
			[DispId(1745027074), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// Read-only 16-bit value with its own DispId; the code shows no link between it and any
		/// other member's result.
		/// </summary>
		[DispId(1745027073)]
		short VerifyErrNumber
		{
			[DispId(1745027073), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		[DispId(1745027072)]
		short OptionCode
		{
			[DispId(1745027072), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// Only a setter is declared, so reading this property from C# does not compile, and a
		/// caller that needs the value later must keep its own copy.
		/// </summary>
		[DispId(1745027096)]
		bool SuppressUnlockScreen
		{
			[DispId(1745027096), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// The getter alone carries the FHidden flag; reading it works like any other property.
		/// </summary>
		[DispId(1745027097)]
		short ExtendedOptionCode
		{
			[DispId(1745027097), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		[DispId(1745027105)]
		string FingerPrintCaption
		{
			[DispId(1745027105), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027105), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027104)]
		string UnlockCodeCaption
		{
			[DispId(1745027104), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027104), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027103)]
		string LoginPasswordCaption
		{
			[DispId(1745027103), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027103), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027102)]
		string Information1Caption
		{
			[DispId(1745027102), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027102), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027101)]
		string Information2Caption
		{
			[DispId(1745027101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027101), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// This int property and the bool Information1IsVisible are separate members with separate
		/// DispIds and vtable slots. Nothing here ties one to the other, so setting one cannot be
		/// assumed to change the other.
		/// </summary>
		[DispId(1745027100)]
		int Information1Visible
		{
			[DispId(1745027100), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027100), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		[DispId(1745027099)]
		int Information2Visible
		{
			[DispId(1745027099), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027099), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		[DispId(1745027098)]
		string MsgboxTitle
		{
			[DispId(1745027098), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027098), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Plain BSTR in both directions, like the caption properties above it.
		/// </summary>
		[DispId(1745027106)]
		string LoginPassword
		{
			[DispId(1745027106), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027106), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// The Fingerprint indexer is a parameterized COM property. C# can only express this as an
		/// indexer, and the IndexerName attribute keeps the COM-visible name. An indexer takes no
		/// ref parameter, so the bool goes in by value.
		/// </summary>
		[IndexerName("Fingerprint"), DispId(1745027107)]
		string this[[In, Out] bool bolFormated]
		{
			// Read-only, so from C# it is read as obj[flag], while late-bound callers reach it by
			// the name kept through IndexerName.
			[DispId(1745027107), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// Because the parameter is ref with In and Out, the string is copied into a BSTR for the
		/// call. Afterward, the possibly replaced BSTR is copied back into the caller's variable,
		/// so the argument must be an assignable variable and may hold a different value after the
		/// call.
		/// </summary>
		[DispId(1610809385), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool ValidateUnlockCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);
		/// <summary>
		/// The first three strings are required, and strInfo3 and strInfo4 are Optional with a
		/// DefaultParameterValue. Because C# lets ComImport calls omit ref, a caller may write
		/// ValidateInternetCode(a, b, c). The compiler then passes temporaries for the omitted
		/// arguments, and any value the object writes back into those temporaries is lost.
		/// </summary>
		[DispId(1610809386), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool ValidateInternetCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [In, Out, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] ref string strInfo3, [In, Out, Optional, MarshalAs(UnmanagedType.BStr), DefaultParameterValue("")] ref string strInfo4);
		/// <summary>
		/// This is a 32-bit int, unlike the short OptionCode and ExtendedOptionCode; each has its
		/// own DispId and none is derived from another here.
		/// </summary>
		[DispId(1745027115)]
		int EnhancedOptionCode
		{
			[DispId(1745027115), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// Like Validate, this returns nothing, and failure arrives only as a COMException.
		/// </summary>
		[DispId(1610809393), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Invalidate();
		[DispId(1745027122)]
		string Message
		{
			[DispId(1745027122), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027122), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Read/write bool with its own DispId and vtable slot, marshalled as VARIANT_BOOL.
		/// </summary>
		[DispId(1745027123)]
		bool DisplayExistingCode
		{
			[DispId(1745027123), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027123), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// Read-only; there is no setter for Information1Value or Information2Value, so these
		/// values can only be read.
		/// </summary>
		[DispId(1745027125)]
		string Information1Value
		{
			[DispId(1745027125), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(1745027124)]
		string Information2Value
		{
			[DispId(1745027124), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		/// <summary>
		/// The DateTime arrives converted from an OLE Automation DATE the way DateTime.FromOADate
		/// converts it, so its Kind is Unspecified and it carries no time zone.
		/// </summary>
		[DispId(1745027126)]
		DateTime ExpiryDate
		{
			[DispId(1745027126), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// This is a string, not a DateTime, so any date arithmetic first needs parsing on the
		/// managed side.
		/// </summary>
		[DispId(1745027127)]
		string TimeStamp
		{
			[DispId(1745027127), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(1745027128)]
		bool HideManualUnlock
		{
			[DispId(1745027128), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027128), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// As with VerifyLicense, false means a successful call that returned false, and a failed
		/// call throws.
		/// </summary>
		[DispId(1610809408), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool IsValid();
		/// <summary>
		/// This is separate from the int Information1Visible and, unlike it, is not marked hidden.
		/// </summary>
		[DispId(1745027130)]
		bool Information1IsVisible
		{
			[DispId(1745027130), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027130), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		[DispId(1745027129)]
		bool Information2IsVisible
		{
			[DispId(1745027129), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027129), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// Both accessors are FHidden, but like every hidden member here they remain bindable and
		/// callable.
		/// </summary>
		[DispId(1745027137)]
		string ConnectionErrorMessage
		{
			[DispId(1745027137), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027137), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// The third and fourth caption, value and visibility members are all FHidden at the
		/// accessor level, yet they occupy vtable slots like the others, so they must keep their
		/// position.
		/// </summary>
		[DispId(1745027144)]
		string Information3Caption
		{
			[DispId(1745027144), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027144), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(1745027143)]
		string Information4Caption
		{
			[DispId(1745027143), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027143), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Only a getter is declared, matching Information1Value and Information2Value.
		/// </summary>
		[DispId(1745027142)]
		string Information3Value
		{
			[DispId(1745027142), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(1745027141)]
		string Information4Value
		{
			[DispId(1745027141), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(1745027140)]
		bool Information3IsVisible
		{
			[DispId(1745027140), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027140), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		[DispId(1745027139)]
		bool Information4IsVisible
		{
			[DispId(1745027139), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027139), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// Read-only 32-bit count; no setter or reset member is declared here.
		/// </summary>
		[DispId(1745027138)]
		int UsageCount
		{
			[DispId(1745027138), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		/// <summary>
		/// Read/write bool whose accessors are FHidden; it has its own DispId apart from
		/// UserDefinedPath.
		/// </summary>
		[DispId(1745027147)]
		bool IsDefaultLocation
		{
			[DispId(1745027147), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(1745027147), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			set;
		}
		/// <summary>
		/// BSTR get/put like the other strings, with hidden accessors.
		/// </summary>
		[DispId(1745027146)]
		string UserDefinedPath
		{
			[DispId(1745027146), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1745027146), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Converted from an OLE Automation DATE in the same way as ExpiryDate, so its Kind is also
		/// Unspecified.
		/// </summary>
		[DispId(1745027145)]
		DateTime DateStamp
		{
			[DispId(1745027145), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
	}
}
