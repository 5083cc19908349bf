/*
 * Declares the managed view of a COM automation interface, identified by its GUID, through which
 * .NET code reads and sets license state, demo limits, dialog text and captions held by an
 * external component. No logic lives here: every member is an extern InternalCall stub, and the
 * runtime forwards each call to the COM object and marshals arguments and results across. Strings
 * cross as BSTRs, bools as VARIANT_BOOLs and DateTime values as COM dates. Each property's getter
 * and setter repeat the property's DispId, which is how late-bound IDispatch callers tell the get
 * and put of one property apart.
 */
namespace DrabeRen
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the runtime never builds this type itself; it only casts an existing COM
    /// object to it by this GUID. With no InterfaceType attribute the interface defaults to dual,
    /// so early-bound C# calls go through vtable slots taken from declaration order. Reordering,
    /// inserting or removing members, or their accessors, therefore shifts every later slot and
    /// makes calls land on the wrong native function. TypeLibType 0x10 is TypeLibTypeFlags.FHidden,
    /// which only marks the type as hidden in browsers.
    /// </summary>
    [ComImport]
    [TypeLibType(0x10)]
    [Guid("EB5E841F-A4B5-40C4-AA9D-329848F7CEE5")]
    public interface SecurityCtrl___v14
    {
        /// <summary>
        /// A void COM method: failure can only come back as an HRESULT, which the runtime turns
        /// into a thrown exception rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000e)]
        void Validate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000f)]
        void DisplayDialogScreen();
        /// <summary>
        /// short maps to the 16-bit COM SHORT, so the value can only lie between -32768 and 32767,
        /// and callers must not assume a wider range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030010)]
        short DaysLeftInDemo();
        /// <summary>
        /// TypeLibFunc 0x40 is TypeLibFuncFlags.FHidden and only hides the method from type
        /// browsers; the call itself is still made. The bool return is marshalled from a
        /// VARIANT_BOOL, where any nonzero native value reads as true.
        /// </summary>
        [DispId(0x60030011)]
        [TypeLibFunc(0x40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ExitApplication();
        /// <summary>
        /// The get and put share DispId 0x6803000d, and the same pairing repeats for every
        /// read-write property below; a getter and setter with different DispIds would split into
        /// two unrelated members for IDispatch callers.
        /// </summary>
        [DispId(0x6803000d)]
        string ServerAddress {
            // The returned BSTR is copied into a new managed string and the native copy is freed
            // by the marshaller, so later changes on the COM side do not alter strings already
            // read.
            [DispId(0x6803000d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [In] makes the value flow one way into the component; a null string arrives as a
            // null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803000d)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x6803000c)]
        string ServerFile {
            [DispId(0x6803000c)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803000c)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x6803000b)]
        string UnlockDialog {
            [DispId(0x6803000b)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803000b)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x6803000a)]
        string LocalDialog {
            [DispId(0x6803000a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803000a)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x68030009)]
        string InternetDialog {
            [DispId(0x68030009)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030009)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// int maps to the 32-bit COM LONG, unlike the 16-bit short properties such as DemoPeriod
        /// below.
        /// </summary>
        [DispId(0x68030008)]
        int VersionNumber {
            [DispId(0x68030008)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030008)]
            [param: In]
            set;
        }

        [DispId(0x68030007)]
        string ValidateKey1 {
            [DispId(0x68030007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030007)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x68030006)]
        string ValidateKey2 {
            [DispId(0x68030006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030006)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Like DaysLeftInDemo this is a 16-bit short, so a caller holding an int must range-check
        /// or cast it before assigning, for example 40000 does not fit and must not be cast
        /// blindly.
        /// </summary>
        [DispId(0x68030005)]
        short DemoPeriod {
            [DispId(0x68030005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030005)]
            [param: In]
            set;
        }

        [DispId(0x68030004)]
        bool IsDemo {
            [DispId(0x68030004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030004)]
            [param: In]
            set;
        }

        [DispId(0x68030003)]
        bool UseWebComponent {
            [DispId(0x68030003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030003)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns only a bool, and the interface has no out parameters here, so any detail beyond
        /// true or false can only be read afterwards through the separate get-only properties that
        /// follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030017)]
        bool VerifyLicense();
        /// <summary>
        /// Get-only: no put accessor is declared, so C# code cannot assign it and any change can
        /// only come from inside the component.
        /// </summary>
        [DispId(0x68030002)]
        string VerifyErrDescription {
            [DispId(0x68030002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Another 16-bit get-only value; reading it has no declared side effect here, and it is
        /// fetched afresh from the COM object on every access.
        /// </summary>
        [DispId(0x68030001)]
        short VerifyErrNumber {
            [DispId(0x68030001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x68030000)]
        short OptionCode {
            [DispId(0x68030000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Set-only: with no getter, C# code cannot read this value back, so compound assignments
        /// or reads of it will not compile and callers must keep their own copy if they need it.
        /// </summary>
        [DispId(0x68030018)]
        bool SuppressUnlockScreen {
            [DispId(0x68030018)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Hidden through TypeLibFunc 0x40 like other members below; hiding affects only
        /// type-library browsing, not whether the call works.
        /// </summary>
        [DispId(0x68030019)]
        short ExtendedOptionCode {
            [DispId(0x68030019)]
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0x68030021)]
        string FingerPrintCaption {
            [DispId(0x68030021)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030021)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x68030020)]
        string UnlockCodeCaption {
            [DispId(0x68030020)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030020)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x6803001f)]
        string LoginPasswordCaption {
            [DispId(0x6803001f)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803001f)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x6803001e)]
        string Information1Caption {
            [DispId(0x6803001e)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803001e)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x6803001d)]
        string Information2Caption {
            [DispId(0x6803001d)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803001d)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared as an int with hidden accessors and its own DispId, separate from the bool
        /// Information1IsVisible further down; the two are distinct COM members and setting one
        /// does nothing to the other from this side.
        /// </summary>
        [DispId(0x6803001c)]
        int Information1Visible {
            [DispId(0x6803001c)]
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(0x40)]
            [DispId(0x6803001c)]
            [param: In]
            set;
        }

        [DispId(0x6803001b)]
        int Information2Visible {
            [DispId(0x6803001b)]
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803001b)]
            [param: In]
            set;
        }

        [DispId(0x6803001a)]
        string MsgboxTitle {
            [DispId(0x6803001a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803001a)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write BSTR property with its own DispId, distinct from the strLoginPassword
        /// argument of ValidateInternetCode, which is passed separately on each call.
        /// </summary>
        [DispId(0x68030022)]
        string LoginPassword {
            [DispId(0x68030022)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030022)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// IndexerName renames the indexer's metadata to Fingerprint, so C# code reads it as
        /// ctrl[flag] while the COM side sees the Fingerprint member at DispId 0x68030023. The
        /// indexer is get-only, and its bool argument is passed by value, so it acts only as an
        /// input to the read.
        /// </summary>
        [DispId(0x68030023)]
        [IndexerName("Fingerprint")]
        string this[[In] [Out] bool bolFormated] {
            [DispId(0x68030023)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The ref BSTR is marshalled in and then back out, so after the call the caller's variable
        /// holds whatever string the component left there, which may differ from what was passed
        /// in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030029)]
        bool ValidateUnlockCode([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);
        /// <summary>
        /// All five strings are in/out refs copied back after the call, so any of the caller's
        /// variables may be overwritten. strInfo3 and strInfo4 are optional with an empty-string
        /// default; because the interface is ComImport, C# lets callers omit them, and the compiler
        /// then passes temporaries holding "" whose results are discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002a)]
        bool ValidateInternetCode([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [In] [Out] [MarshalAs(UnmanagedType.BStr)] [Optional] [DefaultParameterValue("")] ref string strInfo3, [In] [Out] [MarshalAs(UnmanagedType.BStr)] [Optional] [DefaultParameterValue("")] ref string strInfo4);
        /// <summary>
        /// A 32-bit get-only code, wider than the 16-bit OptionCode and ExtendedOptionCode, so
        /// values from the three are not interchangeable without range checks.
        /// </summary>
        [DispId(0x6803002b)]
        int EnhancedOptionCode {
            [DispId(0x6803002b)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes and returns nothing; like Validate, its only failure path back to managed code is
        /// an HRESULT raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030031)]
        void Invalidate();
        [DispId(0x68030032)]
        string Message {
            [DispId(0x68030032)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030032)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        [DispId(0x68030033)]
        bool DisplayExistingCode {
            [DispId(0x68030033)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030033)]
            [param: In]
            set;
        }

        [DispId(0x68030035)]
        string Information1Value {
            [DispId(0x68030035)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x68030034)]
        string Information2Value {
            [DispId(0x68030034)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only and marshalled from a COM DATE into DateTime, which carries no time-zone
        /// information, so it should be compared against local time the same way the component
        /// writes it.
        /// </summary>
        [DispId(0x68030036)]
        DateTime ExpiryDate {
            [DispId(0x68030036)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A string, not a DateTime, so callers must parse it themselves; contrast with ExpiryDate
        /// and DateStamp, which arrive already converted.
        /// </summary>
        [DispId(0x68030037)]
        string TimeStamp {
            [DispId(0x68030037)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x68030038)]
        bool HideManualUnlock {
            [DispId(0x68030038)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030038)]
            [param: In]
            set;
        }

        /// <summary>
        /// A parameterless bool query with its own DispId, separate from VerifyLicense and from the
        /// bool returned by Validate-style calls; each is a different COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030040)]
        bool IsValid();
        [DispId(0x6803003a)]
        bool Information1IsVisible {
            [DispId(0x6803003a)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803003a)]
            [param: In]
            set;
        }

        [DispId(0x68030039)]
        bool Information2IsVisible {
            [DispId(0x68030039)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030039)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both accessors carry the hidden flag; as elsewhere this only affects type-library
        /// display, and the BSTR marshalling is unchanged.
        /// </summary>
        [DispId(0x68030041)]
        string ConnectionErrorMessage {
            [DispId(0x68030041)]
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030041)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Caption and visibility members for the third and fourth information items come in pairs
        /// with Information3Value and Information4Value below; only the Value members lack setters.
        /// </summary>
        [DispId(0x68030048)]
        string Information3Caption {
            [DispId(0x68030048)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(0x40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x68030048)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(0x68030047)]
        string Information4Caption {
            [DispId(0x68030047)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(0x40)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x68030047)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Get-only BSTR, so C# code cannot supply this value directly; it reads back whatever the
        /// component currently holds.
        /// </summary>
        [DispId(0x68030046)]
        string Information3Value {
            [DispId(0x68030046)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [TypeLibFunc(0x40)]
            get;
        }

        [DispId(0x68030045)]
        string Information4Value {
            [DispId(0x68030045)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [TypeLibFunc(0x40)]
            get;
        }

        /// <summary>
        /// bool visibility flag marshalled as VARIANT_BOOL; assigning true sends the native value
        /// for true, and any nonzero native value reads back as true.
        /// </summary>
        [DispId(0x68030044)]
        bool Information3IsVisible {
            [DispId(0x68030044)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(0x40)]
            get;
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030044)]
            [param: In]
            set;
        }

        [DispId(0x68030043)]
        bool Information4IsVisible {
            [DispId(0x68030043)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(0x40)]
            get;
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68030043)]
            [param: In]
            set;
        }

        /// <summary>
        /// A read-only 32-bit count; there is no setter here, so it cannot be reset from managed
        /// code through this interface.
        /// </summary>
        [DispId(0x68030042)]
        int UsageCount {
            [DispId(0x68030042)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A hidden read-write bool paired with UserDefinedPath below; this interface gives the two
        /// no enforced relationship, so setting one leaves the other unchanged on this side.
        /// </summary>
        [DispId(0x6803004b)]
        bool IsDefaultLocation {
            [DispId(0x6803004b)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(0x40)]
            get;
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803004b)]
            [param: In]
            set;
        }

        /// <summary>
        /// Hidden read-write BSTR path; the string is passed through as-is, with no validation or
        /// normalisation on the managed side before it reaches the component.
        /// </summary>
        [DispId(0x6803004a)]
        string UserDefinedPath {
            [DispId(0x6803004a)]
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [TypeLibFunc(0x40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6803004a)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only DateTime converted from a COM DATE, distinct from the string TimeStamp above
        /// and from ExpiryDate; it is fetched from the component on each read.
        /// </summary>
        [DispId(0x68030049)]
        DateTime DateStamp {
            [DispId(0x68030049)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
