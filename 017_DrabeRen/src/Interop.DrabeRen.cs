/*
 * Declares the managed side of a COM licensing control so that .NET code can call it. No member
 * has a managed body: every call and property access is forwarded by the runtime's COM interop to
 * the registered component behind the interface GUID. The members fall into three groups: settable
 * configuration and caption strings; action methods such as Validate, VerifyLicense,
 * ValidateUnlockCode and ValidateInternetCode; and read-only results such as VerifyErrNumber,
 * VerifyErrDescription and ExpiryDate. What each call decides happens inside the component, and
 * this declaration controls only how arguments and results cross the boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DrabeRen
{
	/// <summary>
	/// With ComImport and no InterfaceType attribute, the interface is treated as dual. The order
	/// of declarations, counting each property accessor, therefore fixes the vtable slot every
	/// early-bound call lands in, so inserting, removing or reordering members sends calls to the
	/// wrong slot. The DispId values drive late-bound IDispatch calls and must match the
	/// component's own ids.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("EC17EC29-D2B2-11D5-8FF8-0060B0A44813")]
	public interface SecurityCtrl___v1
	{
		/// <summary>
		/// InternalCall marks a member as having no IL body, and the interop layer supplies the
		/// call. Every member below carries it for the same reason.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809358)]
		void Validate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809359)]
		void DisplayDialogScreen();

		/// <summary>
		/// The width must stay short because the component returns a 16-bit integer. Declaring int
		/// here would change the marshaled signature and could read undefined upper bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809360)]
		short DaysLeftInDemo();

		/// <summary>
		/// FHidden only hides the member from type-library browsers. It remains callable like any
		/// other member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1610809361)]
		bool ExitApplication();

		/// <summary>
		/// For BStr strings, the getter converts the returned BSTR into a managed string and frees
		/// the native copy. The setter allocates a temporary BSTR for the duration of the call.
		/// </summary>
		[DispId(1745027085)]
		string ServerAddress { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027085)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027085)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027084)]
		string ServerFile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027084)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027084)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027083)]
		string UnlockDialog { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027083)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027083)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027082)]
		string LocalDialog { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027082)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027082)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027081)]
		string InternetDialog { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027081)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027081)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// VersionNumber is a 32-bit int, while DemoPeriod and the option codes are 16-bit. Keep
		/// each width as declared, since a mismatch corrupts the value crossing the boundary.
		/// </summary>
		[DispId(1745027080)]
		int VersionNumber { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027080)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027080)] [param: In] set; }

		[DispId(1745027079)]
		string ValidateKey1 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027079)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027079)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027078)]
		string ValidateKey2 { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027078)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027078)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027077)]
		short DemoPeriod { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027077)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027077)] [param: In] set; }

		/// <summary>
		/// A bool in a COM interface marshals by default as VARIANT_BOOL, so the native side sees
		/// true as -1 and false as 0.
		/// </summary>
		[DispId(1745027076)]
		bool IsDemo { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027076)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027076)] [param: In] set; }

		[DispId(1745027075)]
		bool UseWebComponent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027075)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027075)] [param: In] set; }

		/// <summary>
		/// VerifyLicense returns its outcome directly as a bool. The separate VerifyErrNumber and
		/// VerifyErrDescription getters below are read-only and can only be read back after a call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809367)]
		bool VerifyLicense();

		/// <summary>
		/// Only a getter is declared, so managed code can read this value but has no way to assign
		/// it.
		/// </summary>
		[DispId(1745027074)]
		string VerifyErrDescription { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027074)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1745027073)]
		short VerifyErrNumber { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027073)] get; }

		[DispId(1745027072)]
		short OptionCode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027072)] get; }

		/// <summary>
		/// SuppressUnlockScreen is write-only from C#: a getter is never declared, so reading it
		/// does not compile.
		/// </summary>
		[DispId(1745027096)]
		bool SuppressUnlockScreen { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027096)] [param: In] set; }

		/// <summary>
		/// Like the other option codes, ExtendedOptionCode is get-only, and its getter is hidden
		/// from browsers but still callable.
		/// </summary>
		[DispId(1745027097)]
		short ExtendedOptionCode { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027097)] get; }

		[DispId(1745027105)]
		string FingerPrintCaption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027105)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027105)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027104)]
		string UnlockCodeCaption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027104)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027104)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027103)]
		string LoginPasswordCaption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027103)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027103)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027102)]
		string Information1Caption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027102)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027102)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027101)]
		string Information2Caption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027101)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027101)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// Information1Visible is int-typed and separate from the bool-typed Information1IsVisible
		/// further down. The two have different DispIds, so each one reaches its own member.
		/// </summary>
		[DispId(1745027100)]
		int Information1Visible { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027100)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027100)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] set; }

		[DispId(1745027099)]
		int Information2Visible { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027099)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027099)] [param: In] set; }

		[DispId(1745027098)]
		string MsgboxTitle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027098)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027098)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027106)]
		string LoginPassword { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027106)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027106)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// IndexerName exposes this indexer to COM and other languages as a parameterized property
		/// called Fingerprint. From C#, it is read as control[true] or control[false]. The bool is
		/// passed by value, so In and Out leave the caller's variable unchanged.
		/// </summary>
		[IndexerName("Fingerprint")]
		[DispId(1745027107)]
		string this[[In][Out] bool bolFormated]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1745027107)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The string goes in and comes back by reference. After the call, the caller's variable
		/// holds whatever BSTR the component left in it, which may differ from what was passed. The
		/// bool result is the component's verdict.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809385)]
		bool ValidateUnlockCode([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);

		/// <summary>
		/// The first three arguments are required. strInfo3 and strInfo4 are optional, and when
		/// omitted the declared default of "" is sent. All five are by ref, so the component may
		/// rewrite any of them and the caller sees the changes after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809386)]
		bool ValidateInternetCode([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [In][Out][Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strInfo3, [In][Out][Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] ref string strInfo4);

		/// <summary>
		/// EnhancedOptionCode is a 32-bit int, unlike the 16-bit OptionCode and ExtendedOptionCode.
		/// It is read-only.
		/// </summary>
		[DispId(1745027115)]
		int EnhancedOptionCode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027115)] get; }

		/// <summary>
		/// Invalidate returns nothing, so any effect it has can only be observed through later
		/// calls such as IsValid.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809393)]
		void Invalidate();

		[DispId(1745027122)]
		string Message { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027122)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027122)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027123)]
		bool DisplayExistingCode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027123)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027123)] [param: In] set; }

		/// <summary>
		/// Information1Value and Information2Value are get-only. They pair with the settable
		/// caption and visibility members of the same number.
		/// </summary>
		[DispId(1745027125)]
		string Information1Value { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027125)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1745027124)]
		string Information2Value { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027124)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// A DateTime result arrives as an OLE Automation DATE, which is a double counting days,
		/// and the marshaler converts it to DateTime.
		/// </summary>
		[DispId(1745027126)]
		DateTime ExpiryDate { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027126)] get; }

		/// <summary>
		/// TimeStamp is a BSTR string, while DateStamp at the end of the interface is a DateTime.
		/// Keep both types as declared.
		/// </summary>
		[DispId(1745027127)]
		string TimeStamp { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027127)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1745027128)]
		bool HideManualUnlock { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027128)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027128)] [param: In] set; }

		/// <summary>
		/// IsValid takes no arguments and returns a bool, in contrast to VerifyLicense, which
		/// reports failure details through the error properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809408)]
		bool IsValid();

		[DispId(1745027130)]
		bool Information1IsVisible { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027130)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027130)] [param: In] set; }

		[DispId(1745027129)]
		bool Information2IsVisible { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027129)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027129)] [param: In] set; }

		/// <summary>
		/// Both accessors of ConnectionErrorMessage are hidden from browsers, and the value can
		/// still be read and written.
		/// </summary>
		[DispId(1745027137)]
		string ConnectionErrorMessage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027137)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027137)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// The third and fourth information members mirror the first two: settable captions,
		/// read-only values and bool visibility flags. All their accessors are marked hidden.
		/// </summary>
		[DispId(1745027144)]
		string Information3Caption { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027144)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027144)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027143)]
		string Information4Caption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027143)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027143)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(1745027142)]
		string Information3Value { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027142)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1745027141)]
		string Information4Value { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027141)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1745027140)]
		bool Information3IsVisible { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027140)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027140)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] set; }

		[DispId(1745027139)]
		bool Information4IsVisible { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027139)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027139)] [param: In] set; }

		/// <summary>
		/// UsageCount is a read-only 32-bit count supplied by the component.
		/// </summary>
		[DispId(1745027138)]
		int UsageCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027138)] get; }

		/// <summary>
		/// IsDefaultLocation and UserDefinedPath are both hidden, settable members. How the
		/// component combines them is not expressed in this declaration.
		/// </summary>
		[DispId(1745027147)]
		bool IsDefaultLocation { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027147)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027147)] [param: In] set; }

		[DispId(1745027146)]
		string UserDefinedPath { [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027146)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(1745027146)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// DateStamp is converted from an OLE Automation DATE, in the same way as ExpiryDate.
		/// </summary>
		[DispId(1745027145)]
		DateTime DateStamp { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1745027145)] get; }
	}
}
