/*
 * Declares a typed managed view of an unmanaged COM object, so .NET code can call its methods and
 * read or set its properties without late binding. The interface holds no behavior: every call
 * goes through the runtime-callable wrapper to the COM object, and the COM object alone decides
 * results, side effects and any order in which calls must be made. Strings cross the boundary as
 * BSTRs, bools as VARIANT_BOOL, shorts as 16-bit integers and DateTime values as OLE Automation
 * dates. Each member's DispId must match the object's type library so that late-bound callers
 * reach the same member.
 */
namespace DrabeRen {
    /// <summary>
    /// ComImport means no managed class implements this interface; code reaches it by casting a COM
    /// object, and that cast calls QueryInterface with the Guid below, so a Guid that differs from
    /// the object's interface identifier makes the cast throw InvalidCastException. With no
    /// InterfaceType attribute the interface counts as dual, so early-bound calls use vtable slots
    /// in declaration order. Moving, inserting or deleting any member or accessor shifts every
    /// later slot and sends calls to the wrong native function. FHidden only hides the interface
    /// from type browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5103B0F6-A5B6-4A93-9AE2-540EDE42B1A5")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface SecurityCtrl___v2 {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its outcome reaches the caller only through
        /// an exception or through properties read afterwards. PreserveSig is not set, so a failing
        /// HRESULT from the object is thrown as a COMException or as a mapped .NET exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        void Validate();
        
        /// <summary>
        /// Takes and returns nothing, like Validate, so a failed HRESULT raised inside it surfaces
        /// as an exception at this call site.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809359)]
        void DisplayDialogScreen();
        
        /// <summary>
        /// Returns a 16-bit signed short, so the value stays within -32768 to 32767. Widen it to
        /// int before arithmetic that could pass that range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809360)]
        short DaysLeftInDemo();
        
        /// <summary>
        /// TypeLibFunc FHidden hides the method only from tools that read the type library; it
        /// stays callable here. The object returns a VARIANT_BOOL, and the marshaler maps zero to
        /// false and any nonzero value to true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809361)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        bool ExitApplication();
        
        /// <summary>
        /// The property and both of its accessors carry one DispId, because a COM property get/put
        /// pair shares a single member id. MarshalAs BStr on the getter makes the runtime copy the
        /// returned BSTR into a managed string and free the native one. The setter has no MarshalAs
        /// and uses the default COM string marshaling, which is also BSTR. Later string properties
        /// in this interface follow the same pattern.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
        string ServerAddress {
            // Each accessor repeats the property's DispId. Changing one accessor without the other
            // would split the pair for late-bound callers.
            [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
        string ServerFile {
            [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
            set;
        }
        
        /// <summary>
        /// UnlockDialog, LocalDialog and InternetDialog are plain read-write strings. Nothing here
        /// limits their length or content, so any check on them happens inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
        string UnlockDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
        string LocalDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
        string InternetDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
            set;
        }
        
        /// <summary>
        /// A C# int is 32 bits and matches the COM long in the vtable signature. Changing it to
        /// short or long would break the slot's calling layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
        int VersionNumber {
            [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
            set;
        }
        
        /// <summary>
        /// ValidateKey1 and ValidateKey2 are separate read-write strings with their own DispIds and
        /// vtable slots. The interface does not tie them together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
        string ValidateKey1 {
            [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
        string ValidateKey2 {
            [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
            set;
        }
        
        /// <summary>
        /// A 16-bit short, like the value returned by DaysLeftInDemo. A value assigned here must
        /// fit in -32768 to 32767 or the C# assignment will not compile without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
        short DemoPeriod {
            [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
            set;
        }
        
        /// <summary>
        /// A read-write bool marshaled as VARIANT_BOOL in both directions. Writing true sends the
        /// COM true value, not 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        bool IsDemo {
            [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
        bool UseWebComponent {
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            set;
        }
        
        /// <summary>
        /// A method placed among properties. Its vtable position comes from where it is declared,
        /// not from its DispId, so it must stay between UseWebComponent and VerifyErrDescription.
        /// Its bool result follows the same zero-false, nonzero-true mapping as ExitApplication.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809367)]
        bool VerifyLicense();
        
        /// <summary>
        /// Only a getter is declared, so only one vtable slot exists for this property. Adding a
        /// setter here would insert a slot and shift every member after it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
        string VerifyErrDescription {
            [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only short, paired by name with VerifyErrDescription. Both are read through
        /// separate calls, so the two values are not fetched together in one step.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
        short VerifyErrNumber {
            [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
            get;
        }
        
        /// <summary>
        /// Read-only 16-bit value. EnhancedOptionCode, declared later, is a 32-bit int, so the two
        /// cannot be assumed to share a range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
        short OptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
            get;
        }
        
        /// <summary>
        /// Declares only a setter, so the property is write-only from C#. Reading it does not
        /// compile, and the current value cannot be read back through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
        bool SuppressUnlockScreen {
            [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
            set;
        }
        
        /// <summary>
        /// Read-only, and its getter is hidden from type browsers. It can still be called from
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027097)]
        short ExtendedOptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027097)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// FingerPrintCaption, UnlockCodeCaption, LoginPasswordCaption, Information1Caption and
        /// Information2Caption are read-write strings marshaled as BSTR. Each has its own DispId
        /// and slot in this order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
        string FingerPrintCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
        string UnlockCodeCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
        string LoginPasswordCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
        string Information1Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
        string Information2Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
            set;
        }
        
        /// <summary>
        /// An int whose getter and setter are hidden from browsers. Information1IsVisible, declared
        /// later, is a separate bool property with its own DispId and slot, and this interface does
        /// not say how the two relate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
        int Information1Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        /// <summary>
        /// Same shape as Information1Visible: an int with hidden accessors, separate from the bool
        /// Information2IsVisible.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
        int Information2Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        /// <summary>
        /// Read-write string with the standard BSTR getter and default-marshaled setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
        string MsgboxTitle {
            [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
            set;
        }
        
        /// <summary>
        /// Read-write string. A value set here crosses the boundary as a BSTR and is held
        /// afterwards as an ordinary managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
        string LoginPassword {
            [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
            set;
        }
        
        /// <summary>
        /// IndexerName gives this indexer the metadata name Fingerprint, so late-bound and
        /// other-language callers see a parameterized property Fingerprint taking one bool. In C#
        /// it is read as obj[true] or obj[false]. Only a getter exists. The returned BSTR is copied
        /// into a managed string and freed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027107)]
        [System.Runtime.CompilerServices.IndexerName("Fingerprint")]
        string this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] bool bolFormated] {
            [System.Runtime.InteropServices.DispIdAttribute(1745027107)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The code is passed by reference with In and Out, so the object receives the caller's
        /// BSTR and may write a different one back. After the call, the caller's variable holds
        /// whatever the object left there. The bool result follows the VARIANT_BOOL mapping.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809385)]
        bool ValidateUnlockCode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strUnlockCode);
        
        /// <summary>
        /// All five strings are In/Out by-reference BSTRs, so any of them may come back changed.
        /// strInfo3 and strInfo4 are Optional with a default of "", and because the interface is
        /// ComImport, C# lets callers drop the ref keyword and leave out those two trailing
        /// arguments. For example, a call with three variables sends "" for the last two and
        /// discards whatever the object writes into them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        bool ValidateInternetCode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strLoginPassword, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo3, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo4);
        
        /// <summary>
        /// A read-only 32-bit int, wider than the short OptionCode and ExtendedOptionCode.
        /// Narrowing it to short would lose values beyond the 16-bit range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027115)]
        int EnhancedOptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027115)]
            get;
        }
        
        /// <summary>
        /// Takes and returns nothing. Like the other void members, it reports failure only by
        /// throwing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        void Invalidate();
        
        /// <summary>
        /// Read-write string marshaled as BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
        string Message {
            [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
            set;
        }
        
        /// <summary>
        /// Read-write bool marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
        bool DisplayExistingCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
            set;
        }
        
        /// <summary>
        /// Information1Value and Information2Value are get-only, unlike their read-write caption
        /// counterparts. Their contents can be read here but not set through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027125)]
        string Information1Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027125)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027124)]
        string Information2Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027124)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// The COM DATE the object returns is converted to DateTime as an OLE Automation date. The
        /// result carries no time-zone information, so comparisons against local or UTC times must
        /// account for that.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027126)]
        System.DateTime ExpiryDate {
            [System.Runtime.InteropServices.DispIdAttribute(1745027126)]
            get;
        }
        
        /// <summary>
        /// Returned as a string, while DateStamp below returns a DateTime. The interface defines no
        /// format for this text, so any parsing is up to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027127)]
        string TimeStamp {
            [System.Runtime.InteropServices.DispIdAttribute(1745027127)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-write bool marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
        bool HideManualUnlock {
            [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
            set;
        }
        
        /// <summary>
        /// A bool method with no arguments, separate from VerifyLicense, with its own slot. The
        /// interface does not say whether the two agree.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809408)]
        bool IsValid();
        
        /// <summary>
        /// Information1IsVisible and Information2IsVisible are read-write bools, distinct from the
        /// int-typed Information1Visible and Information2Visible declared earlier.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
        bool Information1IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
        bool Information2IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
            set;
        }
        
        /// <summary>
        /// Read-write string with both accessors hidden from type browsers. It remains callable
        /// from code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
        string ConnectionErrorMessage {
            [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        /// <summary>
        /// Information3Caption and Information4Caption are read-write strings with hidden
        /// accessors, declared in that order for their vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
        string Information3Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
        string Information4Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        /// <summary>
        /// Information3Value and Information4Value are get-only strings with hidden getters,
        /// mirroring the shown Information1Value and Information2Value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027142)]
        string Information3Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027142)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027141)]
        string Information4Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027141)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Information3IsVisible and Information4IsVisible are read-write bools whose accessors are
        /// hidden from browsers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
        bool Information3IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
        bool Information4IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        /// <summary>
        /// Read-only 32-bit count, so values range up to 2147483647 and cannot be set through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027138)]
        int UsageCount {
            [System.Runtime.InteropServices.DispIdAttribute(1745027138)]
            get;
        }
        
        /// <summary>
        /// Read-write bool with hidden accessors, marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
        bool IsDefaultLocation {
            [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        /// <summary>
        /// Read-write string with hidden accessors. Nothing here checks the path text; it is passed
        /// to the object as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
        string UserDefinedPath {
            [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            set;
        }
        
        /// <summary>
        /// Read-only DateTime converted from a COM DATE, like ExpiryDate. It is the last declared
        /// member, so its vtable slot is the final one this interface uses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027145)]
        System.DateTime DateStamp {
            [System.Runtime.InteropServices.DispIdAttribute(1745027145)]
            get;
        }
    }
}
