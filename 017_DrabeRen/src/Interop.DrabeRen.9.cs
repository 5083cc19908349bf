/*
 * Declares a COM interop interface through which managed code drives an existing unmanaged
 * component. Every member is a signature only, and each call is forwarded by the runtime to the
 * COM object that implements it. The members are writable configuration properties (strings,
 * flags, numbers), read-only result properties, and methods that take no arguments or take ref
 * strings and report back through booleans, shorts and the read-only properties. Strings cross the
 * boundary as BSTRs, and each property's getter and setter share one dispatch identifier. The
 * declaration order and the identifiers must match the component's type library, because calls are
 * bound by slot position and DispId rather than by name.
 */
namespace DrabeRen {
    
    
    
    /// <summary>
    /// ComImport tells the runtime that this type describes an interface implemented elsewhere in
    /// COM, so it has no managed implementation and the Guid below is the interface identifier used
    /// in QueryInterface. With no InterfaceType attribute the default dual layout applies, so
    /// vtable slots follow the order in which members are declared here. Inserting, removing or
    /// reordering members shifts every later slot and sends calls to the wrong native method.
    /// FHidden only hides the interface from type-library browsers and does not affect calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("837C6A0D-12AB-4ABE-967E-E97D689B1751")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface SecurityCtrl___v9 {
        
        /// <summary>
        /// Takes and returns nothing, so the call itself reports no result except through an
        /// exception. PreserveSig is not applied, so a failing HRESULT from the component surfaces
        /// as an exception, typically COMException, instead of a return value; this holds for every
        /// member of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        void Validate();
        
        /// <summary>
        /// Also takes and returns nothing, and the call returns only after the native method does,
        /// so whatever the component does inside it blocks the calling thread until then.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809359)]
        void DisplayDialogScreen();
        
        /// <summary>
        /// Returns a 16-bit signed value, so the result always lies between -32768 and 32767, and
        /// widening it to int for arithmetic loses nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809360)]
        short DaysLeftInDemo();
        
        /// <summary>
        /// FHidden hides this method from listings generated from the type library but leaves it
        /// callable through this interface. The bool return is marshaled as a COM VARIANT_BOOL,
        /// which is the default for bool in COM interface methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809361)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        bool ExitApplication();
        
        /// <summary>
        /// Read-write string property. The getter and setter carry the same DispId as the property,
        /// and late-bound callers using IDispatch address both halves by that one number, so
        /// changing one identifier without the others breaks late-bound access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
        string ServerAddress {
            // The getter's BSTR result is converted by the runtime into a managed string, and a
            // null BSTR comes back as a null string.
            [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In marks the value as travelling only toward the component. The managed string is
            // converted to a BSTR for the call, and nothing the component does to it flows back
            // into the caller's string.
            [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
        string ServerFile {
            [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// UnlockDialog, LocalDialog and InternetDialog follow the same BSTR get/set pattern as
        /// ServerAddress. Their DispIds fall by one in declaration order, but that numbering has no
        /// effect on vtable slots, which follow declaration order alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
        string UnlockDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
        string LocalDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
        string InternetDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// An int property with no MarshalAs, so it crosses as a plain 32-bit signed integer in
        /// both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
        int VersionNumber {
            [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// ValidateKey1 and ValidateKey2 are read-write BSTR properties like the ones above. This
        /// interface passes any string set here, including an empty one, straight to the component
        /// and performs no check of its own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
        string ValidateKey1 {
            [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
        string ValidateKey2 {
            [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Typed short, so a value set here must fit in -32768..32767. Assigning from an int needs
        /// an explicit cast in C#, and in an unchecked context that cast silently truncates
        /// out-of-range values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
        short DemoPeriod {
            [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// IsDemo and UseWebComponent are read-write flags. Each bool is marshaled as VARIANT_BOOL,
        /// so true travels as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        bool IsDemo {
            [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
        bool UseWebComponent {
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Returns its bool result directly. It sits after the flag properties in the vtable even
        /// though its DispId lies in the same numeric range as the other methods, which shows that
        /// DispIds and slot order are independent of each other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809367)]
        bool VerifyLicense();
        
        /// <summary>
        /// Only a getter is declared, so assigning to this property does not compile.
        /// VerifyErrDescription, VerifyErrNumber and OptionCode below can be read through this
        /// interface but not written.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
        string VerifyErrDescription {
            [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A short, so comparing it with int constants widens it implicitly with no loss.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
        short VerifyErrNumber {
            [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
        short OptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
            get;
        }
        
        /// <summary>
        /// Write-only: only a setter exists, so the current value cannot be read back through this
        /// interface. Code that needs to know the value must keep track of what it last assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
        bool SuppressUnlockScreen {
            [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Only the getter is FHidden, not the property itself, and the flag affects type-library
        /// browsing only. ExtendedOptionCode is a short while EnhancedOptionCode further down is an
        /// int, so the two do not share a range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027097)]
        short ExtendedOptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027097)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
        }
        
        /// <summary>
        /// The caption properties from here to MsgboxTitle all follow the plain BSTR get/set
        /// pattern. On the managed side an empty string and null are distinct values, and a null
        /// string is marshaled as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
        string FingerPrintCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
        string UnlockCodeCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
        string LoginPasswordCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
        string Information1Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
        string Information2Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Information1Visible and Information2Visible are typed int and hidden in the type
        /// library, while Information1IsVisible and Information2IsVisible further down are typed
        /// bool and not hidden. Whether setting one changes the other is decided by the component
        /// and cannot be read from this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
        int Information1Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
        int Information2Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
        string MsgboxTitle {
            [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR. The assigned value is copied into native memory for the call, and
        /// reading the property back returns a new managed string, not the instance that was
        /// assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
        string LoginPassword {
            [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IndexerName makes this C# indexer appear in metadata as a parameterized property named
        /// Fingerprint, with accessor get_Fingerprint, while C# callers still use element syntax
        /// such as control[true]. Only a getter is declared, so the indexer is read-only. Its
        /// single bool argument is passed as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Fingerprint")]
        [System.Runtime.InteropServices.DispIdAttribute(1745027107)]
        string this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] bool bolFormated] {
            [System.Runtime.InteropServices.DispIdAttribute(1745027107)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Passed by ref with In and Out, so the string goes to the component as a BSTR, and
        /// whatever the component leaves in that parameter is copied back into the caller's
        /// variable after the call. The caller must supply an assignable variable, and its value
        /// after the call may differ from the one passed in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809385)]
        bool ValidateUnlockCode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strUnlockCode);
        
        /// <summary>
        /// All five in/out BSTR parameters behave like the one in ValidateUnlockCode, so the
        /// component may rewrite each of them before returning. The last two carry Optional and a
        /// default of an empty string. C# lets callers of ComImport interface methods omit ref
        /// arguments; when they are omitted, a temporary holds the default and any value written
        /// back into it is discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        bool ValidateInternetCode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strLoginPassword, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo1, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo2, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo3, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo4);
        
        /// <summary>
        /// Declared as int, unlike the short OptionCode and ExtendedOptionCode, so its values are
        /// not limited to the 16-bit range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027115)]
        int EnhancedOptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027115)]
            get;
        }
        
        /// <summary>
        /// Takes and returns nothing, like Validate. Any effect it has on other members is decided
        /// inside the component and is not expressed by this signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        void Invalidate();
        
        /// <summary>
        /// Message is a read-write BSTR. DisplayExistingCode and HideManualUnlock below are
        /// read-write flags marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
        string Message {
            [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
        bool DisplayExistingCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Information1Value through Information4Value declare getters only, so values held by the
        /// component can be read through this interface but not overridden.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027125)]
        string Information1Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027125)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027124)]
        string Information2Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027124)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A DateTime return is marshaled from an OLE Automation DATE, a double that counts days
        /// and fractions of a day from a fixed epoch. The resulting DateTime carries no time-zone
        /// kind, and its precision is limited by that floating-point form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027126)]
        System.DateTime ExpiryDate {
            [System.Runtime.InteropServices.DispIdAttribute(1745027126)]
            get;
        }
        
        /// <summary>
        /// TimeStamp is a read-only string while DateStamp at the end is a read-only DateTime. Code
        /// that compares them must convert one form to the other itself, because this interface
        /// offers no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027127)]
        string TimeStamp {
            [System.Runtime.InteropServices.DispIdAttribute(1745027127)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
        bool HideManualUnlock {
            [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// A method rather than a property, so it is called with parentheses. Each call crosses
        /// into the component again instead of reading a cached managed value, and its result
        /// arrives as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809408)]
        bool IsValid();
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
        bool Information1IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
        bool Information2IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// From here on, most accessors carry FHidden on each getter and setter rather than on the
        /// property. This hides them from type-library browsers only, and they stay callable
        /// through this interface like any other member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
        string ConnectionErrorMessage {
            [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Information3Caption and Information4Caption follow the same hidden BSTR get/set pattern
        /// as ConnectionErrorMessage, while Information3Value and Information4Value below are
        /// getter-only and Information3IsVisible and Information4IsVisible are hidden read-write
        /// flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
        string Information3Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
        string Information4Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027142)]
        string Information3Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027142)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027141)]
        string Information4Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027141)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
        bool Information3IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
        bool Information4IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only 32-bit signed int, so it can be read through this interface but not reset.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027138)]
        int UsageCount {
            [System.Runtime.InteropServices.DispIdAttribute(1745027138)]
            get;
        }
        
        /// <summary>
        /// IsDefaultLocation and UserDefinedPath are hidden read-write members. The interface sets
        /// no link between them; any rule about when the path is used is decided by the component.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
        bool IsDefaultLocation {
            [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
        string UserDefinedPath {
            [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The last declared member, so it occupies the final vtable slot. Every member above keeps
        /// its slot only while the declaration order matches the component's type library, so
        /// reordering anything above this point moves this slot as well.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027145)]
        System.DateTime DateStamp {
            [System.Runtime.InteropServices.DispIdAttribute(1745027145)]
            get;
        }
    }
}
