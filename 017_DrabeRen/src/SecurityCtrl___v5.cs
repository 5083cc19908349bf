/*
 * Declares a COM interface through which managed code drives an external component: calls on it do
 * not run in .NET but are forwarded by the runtime to the COM object that implements it. The
 * members are plain methods, read-write properties, several read-only properties, one write-only
 * property, and one parameterized property exposed as a C# indexer. Strings cross the boundary as
 * BSTRs and DateTime values as COM dates. Because no member uses PreserveSig, a failing HRESULT
 * from the component comes back as an exception rather than a return value. The interface has no
 * InterfaceType attribute, so it is treated as dual, and both the declaration order and the
 * DispIds must match the component's type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DrabeRen
{
	/// <summary>
	/// ComImport means the runtime never supplies a body. An instance is obtained by casting a COM
	/// object to this type, and the Guid must equal an interface IID that the object accepts in
	/// QueryInterface, or the cast fails with InvalidCastException. FHidden only hides the
	/// interface from type-library browsers and does not affect calls.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("5C69ABDC-AE9A-42FD-B8BB-E73136FDA81E")]
	public interface SecurityCtrl___v5
	{
		/// <summary>
		/// Each member is marked InternalCall, so the runtime routes the call through the COM
		/// vtable slot that matches the member's position in this declaration. Moving, inserting or
		/// removing a member shifts every later slot and makes calls land on the wrong native
		/// function. The DispId identifies the member to callers that late-bind through IDispatch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809358)]
		void Validate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809359)]
		void DisplayDialogScreen();

		/// <summary>
		/// The result is a 16-bit short, so it can only carry values from -32768 to 32767, unlike
		/// the int properties further down.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809360)]
		short DaysLeftInDemo();

		/// <summary>
		/// TypeLibFunc FHidden only keeps this member out of type-library listings; C# code can
		/// still call it like any other method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1610809361)]
		bool ExitApplication();

		/// <summary>
		/// A read-write property whose getter and setter share one DispId, the usual layout for a
		/// COM property get/put pair. The BStr attributes make the runtime allocate a BSTR for each
		/// value sent and free each BSTR it receives after copying it into a managed string.
		/// </summary>
		[DispId(1745027085)]
		string ServerAddress
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027085)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// [In] makes the value one-way: changes the component makes to the passed BSTR are not
			// copied back, which matches a property setter.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027085)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027084)]
		string ServerFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027084)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027084)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027083)]
		string UnlockDialog
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027083)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027083)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027082)]
		string LocalDialog
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027082)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027082)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027081)]
		string InternetDialog
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027081)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027081)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		/// <summary>
		/// Unlike the string properties, this int needs no MarshalAs, because a 32-bit integer has
		/// the same layout on both sides and is passed by value.
		/// </summary>
		[DispId(1745027080)]
		int VersionNumber
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027080)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027080)]
			[param: In]
			set;
		}

		[DispId(1745027079)]
		string ValidateKey1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027079)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027079)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027078)]
		string ValidateKey2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027078)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027078)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		/// <summary>
		/// DemoPeriod is a short like DaysLeftInDemo, so values above 32767 cannot be stored.
		/// Assigning a larger int needs an explicit cast, which wraps in unchecked code: for
		/// example, 40000 becomes -25536.
		/// </summary>
		[DispId(1745027077)]
		short DemoPeriod
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027077)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027077)]
			[param: In]
			set;
		}

		[DispId(1745027076)]
		bool IsDemo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027076)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027076)]
			[param: In]
			set;
		}

		[DispId(1745027075)]
		bool UseWebComponent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027075)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027075)]
			[param: In]
			set;
		}

		/// <summary>
		/// A false result is an ordinary return value, while a failing HRESULT from the component
		/// is raised as an exception instead, so callers must handle the two outcomes separately.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809367)]
		bool VerifyLicense();

		/// <summary>
		/// Read-only: only a getter is declared, so assigning this property does not compile. The
		/// same holds for the other get-only members below.
		/// </summary>
		[DispId(1745027074)]
		string VerifyErrDescription
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027074)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1745027073)]
		short VerifyErrNumber
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027073)]
			get;
		}

		[DispId(1745027072)]
		short OptionCode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027072)]
			get;
		}

		/// <summary>
		/// The only write-only member: with no getter declared, its current value cannot be read
		/// back through this interface, so callers that need it must track what they assigned.
		/// </summary>
		[DispId(1745027096)]
		bool SuppressUnlockScreen
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027096)]
			[param: In]
			set;
		}

		/// <summary>
		/// FHidden sits on the getter alone here, which hides it from type-library tools but still
		/// leaves it callable from C#.
		/// </summary>
		[DispId(1745027097)]
		short ExtendedOptionCode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(1745027097)]
			get;
		}

		[DispId(1745027105)]
		string FingerPrintCaption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027105)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027105)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027104)]
		string UnlockCodeCaption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027104)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027104)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027103)]
		string LoginPasswordCaption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027103)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027103)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027102)]
		string Information1Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027102)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027102)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027101)]
		string Information2Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027101)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027101)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		/// <summary>
		/// Information1Visible is an int while Information1IsVisible further down is a bool. They
		/// have distinct DispIds and vtable slots, and nothing in this declaration links one to the
		/// other.
		/// </summary>
		[DispId(1745027100)]
		int Information1Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027100)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027100)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: In]
			set;
		}

		[DispId(1745027099)]
		int Information2Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027099)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027099)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: In]
			set;
		}

		[DispId(1745027098)]
		string MsgboxTitle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027098)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027098)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027106)]
		string LoginPassword
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027106)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027106)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		/// <summary>
		/// IndexerName makes this parameterized property appear to COM and to other .NET languages
		/// as Fingerprint, while C# callers write obj[true] or obj[false]. The in modifier passes
		/// the bool by read-only reference, so the component receives a pointer to it rather than
		/// the value itself.
		/// </summary>
		[IndexerName("Fingerprint")]
		[DispId(1745027107)]
		string this[[In] in bool bolFormated]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027107)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The code is passed by reference with [In][Out], so the component may replace the string.
		/// After a successful return, the caller's variable holds whatever value the component left
		/// in it, whether the result is true or false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809385)]
		bool ValidateUnlockCode([MarshalAs(UnmanagedType.BStr)][In][Out] ref string strUnlockCode);

		/// <summary>
		/// All five strings are in/out references, so the component may rewrite each caller
		/// variable. The last two are Optional with an empty-string default. For COM interfaces, C#
		/// lets callers leave them out, and the compiler then passes temporary variables holding
		/// empty strings that are discarded after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809386)]
		bool ValidateInternetCode([MarshalAs(UnmanagedType.BStr)][In][Out] ref string strLoginPassword, [MarshalAs(UnmanagedType.BStr)][In][Out] ref string strInfo1, [MarshalAs(UnmanagedType.BStr)][In][Out] ref string strInfo2, [MarshalAs(UnmanagedType.BStr)][In][Out][Optional][DefaultParameterValue("")] ref string strInfo3, [MarshalAs(UnmanagedType.BStr)][In][Out][Optional][DefaultParameterValue("")] ref string strInfo4);

		[DispId(1745027115)]
		int EnhancedOptionCode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027115)]
			get;
		}

		/// <summary>
		/// Takes no arguments and returns nothing, so any effect it has can only be observed
		/// through other members of the same object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809393)]
		void Invalidate();

		[DispId(1745027122)]
		string Message
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027122)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027122)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027123)]
		bool DisplayExistingCode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027123)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027123)]
			[param: In]
			set;
		}

		[DispId(1745027125)]
		string Information1Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027125)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1745027124)]
		string Information2Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027124)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// DateTime is marshaled by default as a COM DATE, the floating-point day count that
		/// DateTime.FromOADate reads. The value therefore arrives with DateTimeKind.Unspecified and
		/// no time-zone adjustment.
		/// </summary>
		[DispId(1745027126)]
		DateTime ExpiryDate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027126)]
			get;
		}

		/// <summary>
		/// Unlike ExpiryDate and DateStamp, this value arrives as a BSTR, so any parsing into a
		/// date is left to the caller.
		/// </summary>
		[DispId(1745027127)]
		string TimeStamp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027127)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1745027128)]
		bool HideManualUnlock
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027128)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027128)]
			[param: In]
			set;
		}

		/// <summary>
		/// A second parameterless bool query besides VerifyLicense. The two have separate slots and
		/// DispIds, and as with VerifyLicense, a failing HRESULT throws instead of returning false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809408)]
		bool IsValid();

		[DispId(1745027130)]
		bool Information1IsVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027130)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027130)]
			[param: In]
			set;
		}

		[DispId(1745027129)]
		bool Information2IsVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027129)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027129)]
			[param: In]
			set;
		}

		/// <summary>
		/// FHidden appears on both accessors here and on the Information3 and Information4 members
		/// below. It only affects what type-library tools list, not whether C# can read or write
		/// the value.
		/// </summary>
		[DispId(1745027137)]
		string ConnectionErrorMessage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027137)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(1745027137)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027144)]
		string Information3Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027144)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027144)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027143)]
		string Information4Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027143)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(1745027143)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[DispId(1745027142)]
		string Information3Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027142)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1745027141)]
		string Information4Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027141)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1745027140)]
		bool Information3IsVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027140)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027140)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: In]
			set;
		}

		[DispId(1745027139)]
		bool Information4IsVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027139)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027139)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[param: In]
			set;
		}

		/// <summary>
		/// UsageCount is read-only and 32-bit, so counts up to 2147483647 fit without truncation,
		/// unlike the short-typed members above.
		/// </summary>
		[DispId(1745027138)]
		int UsageCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027138)]
			get;
		}

		[DispId(1745027147)]
		bool IsDefaultLocation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(1745027147)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(1745027147)]
			[param: In]
			set;
		}

		[DispId(1745027146)]
		string UserDefinedPath
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027146)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[TypeLibFunc(TypeLibFuncFlags.FHidden)]
			[DispId(1745027146)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		/// <summary>
		/// Returned as a DateTime through the same COM date conversion as ExpiryDate, so it also
		/// comes back with DateTimeKind.Unspecified.
		/// </summary>
		[DispId(1745027145)]
		DateTime DateStamp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027145)]
			get;
		}
	}
}
