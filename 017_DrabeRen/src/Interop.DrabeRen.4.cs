/*
 * Declares the managed view of a COM interface, identified by its GUID, so that managed code can
 * call an unmanaged object's methods and read or write its properties through the runtime's COM
 * interop layer. Nothing here is implemented in managed code: every member is a stub the runtime
 * forwards to the COM object. Because no InterfaceTypeAttribute is given, the interface is treated
 * as dual, so calls bind through the vtable in declaration order and the DispIds serve only
 * late-bound callers. Strings cross as BSTR, bool as VARIANT_BOOL, and DateTime as an OLE
 * Automation DATE.
 */
namespace DrabeRen {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport and the GUID form the interface identity the runtime asks the COM object for when
    /// a wrapper is cast to this type; a wrong GUID makes that cast throw InvalidCastException. As
    /// a dual vtable-bound interface, slot order must match the unmanaged layout exactly, so
    /// inserting, deleting or reordering any member or accessor below shifts every later slot and
    /// sends calls to the wrong native function. TypeLibType 16 is TypeLibTypeFlags.FHidden, which
    /// only affects type-library browsing.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("87120F1D-2E0A-4E7A-87B3-7507DEEB07DF")]
    [TypeLibTypeAttribute(((short)(16)))]
    public interface SecurityCtrl___v16 {
        
        /// <summary>
        /// The DispId is used only by late-bound callers such as dynamic or IDispatch.Invoke;
        /// early-bound C# calls go through the vtable slot. PreserveSig is not set, so a failing
        /// HRESULT returned by the COM side is raised as an exception rather than returned.
        /// </summary>
        [DispId(1610809358)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Validate();
        
        [DispId(1610809359)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void DisplayDialogScreen();
        
        /// <summary>
        /// A short is a 16-bit signed value, so any count the COM side returns must fit in the
        /// range -32768 to 32767.
        /// </summary>
        [DispId(1610809360)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        short DaysLeftInDemo();
        
        /// <summary>
        /// TypeLibFunc 64 is TypeLibFuncFlags.FHidden; it hides the member from browsers but leaves
        /// it fully callable.
        /// </summary>
        [TypeLibFuncAttribute(((short)(64)))]
        [DispId(1610809361)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool ExitApplication();
        
        /// <summary>
        /// BStr marshaling applies in both directions. The getter and setter each take their own
        /// vtable slot in the order written, so swapping get and set changes the binary layout.
        /// </summary>
        [DispId(1745027085)]
        string ServerAddress {
            [DispId(1745027085)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // In on the setter means the value only travels into the COM object; assigning null
            // sends a null BSTR, not an empty string.
            [DispId(1745027085)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027084)]
        string ServerFile {
            [DispId(1745027084)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027084)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027083)]
        string UnlockDialog {
            [DispId(1745027083)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027083)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027082)]
        string LocalDialog {
            [DispId(1745027082)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027082)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027081)]
        string InternetDialog {
            [DispId(1745027081)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027081)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// int maps to a 32-bit signed COM long, so no marshaling attribute is needed.
        /// </summary>
        [DispId(1745027080)]
        int VersionNumber {
            [DispId(1745027080)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027080)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1745027079)]
        string ValidateKey1 {
            [DispId(1745027079)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027079)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027078)]
        string ValidateKey2 {
            [DispId(1745027078)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027078)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DemoPeriod is a 16-bit short like the DaysLeftInDemo result, so values above 32767
        /// cannot be passed.
        /// </summary>
        [DispId(1745027077)]
        short DemoPeriod {
            [DispId(1745027077)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027077)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// bool in a COM interface marshals by default as VARIANT_BOOL, where true is -1 and false
        /// is 0; the conversion to and from managed true and false happens at the boundary.
        /// </summary>
        [DispId(1745027076)]
        bool IsDemo {
            [DispId(1745027076)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027076)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1745027075)]
        bool UseWebComponent {
            [DispId(1745027075)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027075)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// VerifyLicense returns its outcome as a VARIANT_BOOL converted to a managed bool.
        /// </summary>
        [DispId(1610809367)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool VerifyLicense();
        
        /// <summary>
        /// Only a getter is declared, so C# code cannot assign this property; an assignment is a
        /// compile error, not a runtime failure.
        /// </summary>
        [DispId(1745027074)]
        string VerifyErrDescription {
            [DispId(1745027074)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only and 16-bit, like OptionCode below; EnhancedOptionCode further down is a 32-bit
        /// int, so the three option codes do not share a width.
        /// </summary>
        [DispId(1745027073)]
        short VerifyErrNumber {
            [DispId(1745027073)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1745027072)]
        short OptionCode {
            [DispId(1745027072)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The setter is the only accessor, so C# code can write this flag but cannot read it back
        /// through this interface.
        /// </summary>
        [DispId(1745027096)]
        bool SuppressUnlockScreen {
            [DispId(1745027096)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Only the getter carries FHidden; the property itself is still declared and readable.
        /// </summary>
        [DispId(1745027097)]
        short ExtendedOptionCode {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027097)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1745027105)]
        string FingerPrintCaption {
            [DispId(1745027105)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027105)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027104)]
        string UnlockCodeCaption {
            [DispId(1745027104)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027104)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027103)]
        string LoginPasswordCaption {
            [DispId(1745027103)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027103)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027102)]
        string Information1Caption {
            [DispId(1745027102)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027102)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027101)]
        string Information2Caption {
            [DispId(1745027101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027101)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Information1Visible is an int, while Information1IsVisible further down is a bool with a
        /// different DispId and vtable slot; they are distinct members, and setting one here does
        /// not touch the other.
        /// </summary>
        [DispId(1745027100)]
        int Information1Visible {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027100)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027100)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1745027099)]
        int Information2Visible {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027099)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            // The attribute order on this setter differs from its neighbors, which has no effect;
            // only member and accessor order affects the layout.
            [DispId(1745027099)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [TypeLibFuncAttribute(((short)(64)))]
            [param: In()]
            set;
        }

        [DispId(1745027098)]
        string MsgboxTitle {
            [DispId(1745027098)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027098)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027106)]
        string LoginPassword {
            [DispId(1745027106)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027106)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is declared as a method rather than a property because it takes an argument, which
        /// C# allows only for indexers. The flag is In/Out, so the COM side may change it and the
        /// caller's variable holds the new value after the call.
        /// </summary>
        [DispId(1745027107)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Fingerprint([In] [Out] ref bool bolFormated);
        
        /// <summary>
        /// The unlock code is passed by reference as an In/Out BSTR, so the COM side may replace it
        /// and the caller's variable reflects that. Because this is a ComImport interface, C# lets
        /// callers omit ref here, in which case a temporary is passed and any change is discarded.
        /// </summary>
        [DispId(1610809385)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool ValidateUnlockCode([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);
        
        /// <summary>
        /// The first three strings are required; strInfo3 and strInfo4 are optional with a default
        /// of "". A C# call such as ValidateInternetCode(ref pw, ref a, ref b) therefore passes ""
        /// for both optional arguments. All five are In/Out, so each variable supplied may be
        /// rewritten on return.
        /// </summary>
        [DispId(1610809386)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool ValidateInternetCode([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [Optional()] [DefaultParameterValue("")] [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strInfo3, [Optional()] [DefaultParameterValue("")] [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string strInfo4);
        
        /// <summary>
        /// EnhancedOptionCode is a 32-bit int with its own DispId, separate from the 16-bit
        /// OptionCode and ExtendedOptionCode.
        /// </summary>
        [DispId(1745027115)]
        int EnhancedOptionCode {
            [DispId(1745027115)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Invalidate takes and returns nothing; a failure surfaces only as an exception from the
        /// HRESULT.
        /// </summary>
        [DispId(1610809393)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Invalidate();
        
        [DispId(1745027122)]
        string Message {
            [DispId(1745027122)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027122)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DisplayExistingCode is a read/write VARIANT_BOOL flag; its getter and setter take
        /// adjacent slots in the order written.
        /// </summary>
        [DispId(1745027123)]
        bool DisplayExistingCode {
            [DispId(1745027123)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027123)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Information1Value and Information2Value expose only getters, unlike their Caption
        /// counterparts, which can also be written.
        /// </summary>
        [DispId(1745027125)]
        string Information1Value {
            [DispId(1745027125)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1745027124)]
        string Information2Value {
            [DispId(1745027124)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The DateTime is marshaled from an OLE Automation DATE, a day count without time-zone
        /// information, so the managed value should not be assumed to be UTC or local.
        /// </summary>
        [DispId(1745027126)]
        System.DateTime ExpiryDate {
            [DispId(1745027126)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// TimeStamp is returned as a BSTR, whereas DateStamp at the end of the interface is a
        /// marshaled DATE; callers get different types for the two stamps.
        /// </summary>
        [DispId(1745027127)]
        string TimeStamp {
            [DispId(1745027127)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// HideManualUnlock is a read/write VARIANT_BOOL flag with the same get/set slot layout as
        /// the other boolean options.
        /// </summary>
        [DispId(1745027128)]
        bool HideManualUnlock {
            [DispId(1745027128)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027128)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// IsValid takes no arguments and returns its answer as a VARIANT_BOOL.
        /// </summary>
        [DispId(1610809408)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool IsValid();
        
        /// <summary>
        /// Information1IsVisible and Information2IsVisible are bool, unlike the int-typed
        /// Information1Visible and Information2Visible declared earlier.
        /// </summary>
        [DispId(1745027130)]
        bool Information1IsVisible {
            [DispId(1745027130)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027130)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1745027129)]
        bool Information2IsVisible {
            [DispId(1745027129)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(1745027129)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Both accessors are hidden with FHidden yet remain callable through the vtable like any
        /// other member.
        /// </summary>
        [DispId(1745027137)]
        string ConnectionErrorMessage {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027137)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027137)]
            [TypeLibFuncAttribute(((short)(64)))]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Captions 3 and 4 are declared with hidden accessors, unlike captions 1 and 2, which are
        /// visible; this affects browsing only.
        /// </summary>
        [DispId(1745027144)]
        string Information3Caption {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027144)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027144)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1745027143)]
        string Information4Caption {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027143)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027143)]
            [TypeLibFuncAttribute(((short)(64)))]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Information3Value and Information4Value are read-only BSTR getters, matching the extra
        /// strInfo3 and strInfo4 arguments of ValidateInternetCode only by name.
        /// </summary>
        [DispId(1745027142)]
        string Information3Value {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027142)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1745027141)]
        string Information4Value {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027141)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Information3IsVisible and Information4IsVisible are hidden bool properties; no int-typed
        /// counterparts exist for entries 3 and 4.
        /// </summary>
        [DispId(1745027140)]
        bool Information3IsVisible {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027140)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027140)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(1745027139)]
        bool Information4IsVisible {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027139)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027139)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// UsageCount is a read-only 32-bit int; C# code cannot reset it through this interface.
        /// </summary>
        [DispId(1745027138)]
        int UsageCount {
            [DispId(1745027138)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsDefaultLocation is a hidden read/write VARIANT_BOOL flag; the UserDefinedPath string
        /// below it is a separate member with its own DispId.
        /// </summary>
        [DispId(1745027147)]
        bool IsDefaultLocation {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027147)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027147)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// UserDefinedPath is a hidden read/write BSTR property, exchanged as a plain string with
        /// no path validation on the managed side.
        /// </summary>
        [DispId(1745027146)]
        string UserDefinedPath {
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027146)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [TypeLibFuncAttribute(((short)(64)))]
            [DispId(1745027146)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DateStamp is the last vtable slot of the interface, so any member added after it must
        /// also come after it in the unmanaged definition.
        /// </summary>
        [DispId(1745027145)]
        System.DateTime DateStamp {
            [DispId(1745027145)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
