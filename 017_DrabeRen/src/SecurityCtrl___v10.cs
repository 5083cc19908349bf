/*
 * Declares a COM interface that managed code uses to call an unmanaged component, either
 * early-bound through vtable slots or late-bound through dispatch IDs. The interface holds only
 * signatures. When an object is cast to it, the runtime queries that object for the GUID below.
 * Each member's position in the declaration fixes its vtable slot, and its DispId fixes its
 * dispatch identity, so both must match the component's type library. Strings cross the boundary
 * as BSTRs, and several methods pass arguments by reference so the component can write values back
 * into the caller's variables.
 */
namespace DrabeRen
{
    
    
    /// <summary>
    /// ComImport stops the runtime from generating a managed implementation and makes the GUID the
    /// interface ID that a cast asks for. With no InterfaceType attribute the interface is treated
    /// as dual, so vtable order matters as much as the DispIds. The hidden type flag only keeps the
    /// interface out of type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.Guid("54CB573B-B960-4F71-ACF7-79EBC22C4E3C")]
    public interface SecurityCtrl___v10
    {
        /// <summary>
        /// Members without PreserveSig have their HRESULT checked by the runtime, so a failing call
        /// here surfaces as a COM exception rather than a return value. The same holds for every
        /// method in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809358)]
        void Validate();

        /// <summary>
        /// Takes no arguments and returns nothing, so the only way to observe its outcome through
        /// this interface is through the properties declared below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809359)]
        void DisplayDialogScreen();

        /// <summary>
        /// A short is a 16-bit signed value, so the result lies between -32768 and 32767; callers
        /// widening it to int lose nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809360)]
        short DaysLeftInDemo();

        /// <summary>
        /// The hidden flag only affects browsing tools. The method stays callable through both its
        /// vtable slot and its DispId.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        bool ExitApplication();

        /// <summary>
        /// The getter and setter share one DispId. IDispatch callers tell them apart by the invoke
        /// flag (property get or property put), so changing the number on one accessor but not the
        /// other breaks late-bound access to the pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027085)]
        string ServerAddress
        {
            // MarshalAs BStr on the return makes the runtime turn the returned BSTR into a managed
            // string and release the BSTR afterwards.
            [System.Runtime.InteropServices.DispId(1745027085)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter has no MarshalAs. The interop default for a string parameter on a COM
            // interface is already BSTR, so the wire type matches the getter.
            [System.Runtime.InteropServices.DispId(1745027085)]
            set;
        }

        /// <summary>
        /// Follows the same shared-DispId pattern as the property above. The DispIds in this block
        /// count down by one per member while the declaration order counts up, so they cannot be
        /// used to infer vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027084)]
        string ServerFile
        {
            [System.Runtime.InteropServices.DispId(1745027084)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027084)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027083)]
        string UnlockDialog
        {
            [System.Runtime.InteropServices.DispId(1745027083)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027083)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027082)]
        string LocalDialog
        {
            [System.Runtime.InteropServices.DispId(1745027082)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027082)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027081)]
        string InternetDialog
        {
            [System.Runtime.InteropServices.DispId(1745027081)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027081)]
            set;
        }

        /// <summary>
        /// An int marshals as a 32-bit signed integer, unlike the 16-bit short used by DemoPeriod
        /// and the option codes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027080)]
        int VersionNumber
        {
            [System.Runtime.InteropServices.DispId(1745027080)]
            get;
            [System.Runtime.InteropServices.DispId(1745027080)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027079)]
        string ValidateKey1
        {
            [System.Runtime.InteropServices.DispId(1745027079)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027079)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027078)]
        string ValidateKey2
        {
            [System.Runtime.InteropServices.DispId(1745027078)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027078)]
            set;
        }

        /// <summary>
        /// A short property, so values written from managed code must fit in 16 bits. An int larger
        /// than 32767 needs an explicit cast, which wraps silently unless it sits in a checked
        /// context.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027077)]
        short DemoPeriod
        {
            [System.Runtime.InteropServices.DispId(1745027077)]
            get;
            [System.Runtime.InteropServices.DispId(1745027077)]
            set;
        }

        /// <summary>
        /// In COM interop a bool defaults to VARIANT_BOOL, a 16-bit value where true is -1 and
        /// false is 0. The runtime converts any nonzero value to true when reading it back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027076)]
        bool IsDemo
        {
            [System.Runtime.InteropServices.DispId(1745027076)]
            get;
            [System.Runtime.InteropServices.DispId(1745027076)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027075)]
        bool UseWebComponent
        {
            [System.Runtime.InteropServices.DispId(1745027075)]
            get;
            [System.Runtime.InteropServices.DispId(1745027075)]
            set;
        }

        /// <summary>
        /// A method, not a property, so late-bound callers must invoke it with the method flag
        /// rather than as a property get, even though it takes no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809367)]
        bool VerifyLicense();

        /// <summary>
        /// Read-only: with no setter declared, C# code cannot assign it through this interface and
        /// gets a compile-time error rather than a runtime failure.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027074)]
        string VerifyErrDescription
        {
            [System.Runtime.InteropServices.DispId(1745027074)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only short. It has its own DispId, separate from VerifyErrDescription, so reading
        /// both takes two calls across the COM boundary.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027073)]
        short VerifyErrNumber
        {
            [System.Runtime.InteropServices.DispId(1745027073)]
            get;
        }

        /// <summary>
        /// Its DispId is the lowest in the property block. The next member, SuppressUnlockScreen,
        /// jumps to 1745027096, which shows that DispIds do not follow declaration order and that
        /// renumbering cannot be used to reorder members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027072)]
        short OptionCode
        {
            [System.Runtime.InteropServices.DispId(1745027072)]
            get;
        }

        /// <summary>
        /// Write-only: only a setter is declared, so C# code cannot read this value back through
        /// the interface, and any attempt fails at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027096)]
        bool SuppressUnlockScreen
        {
            [System.Runtime.InteropServices.DispId(1745027096)]
            set;
        }

        /// <summary>
        /// Only the getter carries the hidden flag. The property is still readable by any caller
        /// that knows its name or DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027097)]
        short ExtendedOptionCode
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027097)]
            get;
        }

        [System.Runtime.InteropServices.DispId(1745027105)]
        string FingerPrintCaption
        {
            [System.Runtime.InteropServices.DispId(1745027105)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027105)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027104)]
        string UnlockCodeCaption
        {
            [System.Runtime.InteropServices.DispId(1745027104)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027104)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027103)]
        string LoginPasswordCaption
        {
            [System.Runtime.InteropServices.DispId(1745027103)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027103)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027102)]
        string Information1Caption
        {
            [System.Runtime.InteropServices.DispId(1745027102)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027102)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027101)]
        string Information2Caption
        {
            [System.Runtime.InteropServices.DispId(1745027101)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027101)]
            set;
        }

        /// <summary>
        /// An int property hidden on both accessors, distinct from the bool Information1IsVisible
        /// declared further down. The two have different DispIds and types, so setting one is a
        /// separate call from setting the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027100)]
        int Information1Visible
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027100)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027100)]
            set;
        }

        /// <summary>
        /// Mirrors Information1Visible for the second slot, with its own DispId and the same hidden
        /// int type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027099)]
        int Information2Visible
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027099)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027099)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027098)]
        string MsgboxTitle
        {
            [System.Runtime.InteropServices.DispId(1745027098)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027098)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027106)]
        string LoginPassword
        {
            [System.Runtime.InteropServices.DispId(1745027106)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027106)]
            set;
        }

        /// <summary>
        /// Declared as a plain method because a property taking an argument cannot be written as a
        /// C# property. The In/Out ref bool is sent to the component and whatever it writes back
        /// replaces the caller's variable once the call returns. The returned BSTR becomes a
        /// managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027107)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Fingerprint([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref bool bolFormated);

        /// <summary>
        /// An In/Out ref string is marshaled as a BSTR going in, and the BSTR present after the
        /// call is assigned back to the caller's variable. The caller's argument can therefore
        /// differ after return, so pass a variable whose original value is no longer needed or keep
        /// a copy first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809385)]
        bool ValidateUnlockCode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strUnlockCode);

        /// <summary>
        /// All five strings are In/Out BSTRs, so any of them may be overwritten on return. The last
        /// two are marked optional with an empty-string default in metadata. A caller that honours
        /// COM optional parameters may omit them, and in that case an empty string is passed and
        /// the value written back is discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809386)]
        bool ValidateInternetCode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strLoginPassword, 
                                  [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo1, 
                                  [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo2, 
                                  [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo3, 
                                  [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo4);

        /// <summary>
        /// Read-only int, wider than the short OptionCode and ExtendedOptionCode declared earlier.
        /// Code that treats these codes interchangeably must widen the shorts or risk truncating
        /// this value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027115)]
        int EnhancedOptionCode
        {
            [System.Runtime.InteropServices.DispId(1745027115)]
            get;
        }

        /// <summary>
        /// Returns nothing. Like Validate, any failure reaches managed code only as an exception
        /// from the checked HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809393)]
        void Invalidate();

        [System.Runtime.InteropServices.DispId(1745027122)]
        string Message
        {
            [System.Runtime.InteropServices.DispId(1745027122)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1745027122)]
            set;
        }

        /// <summary>
        /// A bool property with both accessors, marshaled as VARIANT_BOOL like the other flags.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027123)]
        bool DisplayExistingCode
        {
            [System.Runtime.InteropServices.DispId(1745027123)]
            get;
            [System.Runtime.InteropServices.DispId(1745027123)]
            set;
        }

        /// <summary>
        /// Read-only string. The getter converts the component's BSTR into a new managed string on
        /// each read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027125)]
        string Information1Value
        {
            [System.Runtime.InteropServices.DispId(1745027125)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(1745027124)]
        string Information2Value
        {
            [System.Runtime.InteropServices.DispId(1745027124)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A DateTime returned through COM marshals as an automation DATE value. That format
        /// carries no time-zone information, so the resulting DateTime has an unspecified Kind.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027126)]
        System.DateTime ExpiryDate
        {
            [System.Runtime.InteropServices.DispId(1745027126)]
            get;
        }

        /// <summary>
        /// A string, not a DateTime, so any parsing or formatting of its content is left to the
        /// caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027127)]
        string TimeStamp
        {
            [System.Runtime.InteropServices.DispId(1745027127)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(1745027128)]
        bool HideManualUnlock
        {
            [System.Runtime.InteropServices.DispId(1745027128)]
            get;
            [System.Runtime.InteropServices.DispId(1745027128)]
            set;
        }

        /// <summary>
        /// A parameterless method returning bool. Through IDispatch it must be invoked as a method,
        /// not read as a property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1610809408)]
        bool IsValid();

        /// <summary>
        /// The visible bool counterpart of the hidden int Information1Visible, with a separate
        /// DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027130)]
        bool Information1IsVisible
        {
            [System.Runtime.InteropServices.DispId(1745027130)]
            get;
            [System.Runtime.InteropServices.DispId(1745027130)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027129)]
        bool Information2IsVisible
        {
            [System.Runtime.InteropServices.DispId(1745027129)]
            get;
            [System.Runtime.InteropServices.DispId(1745027129)]
            set;
        }

        /// <summary>
        /// Both accessors are hidden, yet it remains a normal read-write string property for
        /// early-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027137)]
        string ConnectionErrorMessage
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027137)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027137)]
            set;
        }

        /// <summary>
        /// Like the other third and fourth information members, both accessors are hidden. These
        /// members line up with the optional strInfo3 and strInfo4 arguments of
        /// ValidateInternetCode only by name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027144)]
        string Information3Caption
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027144)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027144)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027143)]
        string Information4Caption
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027143)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027143)]
            set;
        }

        /// <summary>
        /// Read-only and hidden. Readers get a fresh managed copy of the component's BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027142)]
        string Information3Value
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027142)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(1745027141)]
        string Information4Value
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027141)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Hidden bool pair for the third slot, using the same VARIANT_BOOL marshaling as the
        /// visible flags.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027140)]
        bool Information3IsVisible
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027140)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027140)]
            set;
        }

        [System.Runtime.InteropServices.DispId(1745027139)]
        bool Information4IsVisible
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027139)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027139)]
            set;
        }

        /// <summary>
        /// Read-only int. Managed code can observe it but cannot change it through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027138)]
        int UsageCount
        {
            [System.Runtime.InteropServices.DispId(1745027138)]
            get;
        }

        /// <summary>
        /// Hidden read-write bool. Its DispId sits just above UserDefinedPath's, again counting
        /// down while the declaration order counts up.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027147)]
        bool IsDefaultLocation
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027147)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027147)]
            set;
        }

        /// <summary>
        /// Hidden read-write string, marshaled as BSTR in both directions like the other string
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027146)]
        string UserDefinedPath
        {
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027146)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [System.Runtime.InteropServices.DispId(1745027146)]
            set;
        }

        /// <summary>
        /// The last member, so it occupies the final vtable slot. Appending new members after it
        /// leaves every earlier slot unchanged, whereas inserting one anywhere above shifts all
        /// later slots and breaks early-bound calls against the existing component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027145)]
        System.DateTime DateStamp
        {
            [System.Runtime.InteropServices.DispId(1745027145)]
            get;
        }
    }
}
