/*
 * Declares the managed view of an external COM licensing object, so .NET code can set its
 * configuration strings and flags, call its validation methods and read results back. Calls and
 * property accesses go through runtime interop to the COM object; no member here has a managed
 * body. Strings cross as BSTRs, flags as COM booleans and dates as COM dates. Read/write members
 * carry settings in, read-only members return results, and validation methods report success as a
 * bool.
 */
namespace DrabeRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to a COM object that exposes that interface
    /// identifier. With no InterfaceType attribute the runtime treats it as dual and calls through
    /// the vtable in declaration order. Inserting, removing or reordering members makes later calls
    /// reach the wrong native slot. TypeLibType only records type library flags and does not change
    /// how calls are bound.
    /// </summary>
    [ComImport, Guid("662ABC14-2300-424A-9285-DEAB2B004AFD"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface SecurityCtrl___v7
    {
        /// <summary>
        /// InternalCall with no PreserveSig means a failing HRESULT from the COM side is raised as
        /// an exception rather than returned. Validate returns nothing, so its outcome can only be
        /// seen through other members or an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000e)]
        void Validate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000f)]
        void DisplayDialogScreen();
        /// <summary>
        /// short is a 16-bit COM integer, so any day count the COM side reports must fit in -32768
        /// to 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        short DaysLeftInDemo();
        /// <summary>
        /// FHidden only hides the member from type library browsers; managed callers can still
        /// invoke ExitApplication.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030011)]
        bool ExitApplication();
        /// <summary>
        /// The DispId on the property and on both accessors is the same value; late-bound IDispatch
        /// callers look members up by it, so the three must stay equal.
        /// </summary>
        [DispId(0x6803000d)]
        string ServerAddress
        {
            // The returned BSTR is converted to a managed string, and the runtime frees the native
            // copy.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The assigned string is converted to a BSTR for the call, and In keeps the marshaller
            // from copying anything back.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000d)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803000c)]
        string ServerFile
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000c)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000c)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803000b)]
        string UnlockDialog
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000b)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000b)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803000a)]
        string LocalDialog
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000a)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x68030009)]
        string InternetDialog
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030009)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030009)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// int is a 32-bit COM integer and is blittable, so it needs no MarshalAs, unlike the
        /// string members.
        /// </summary>
        [DispId(0x68030008)]
        int VersionNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030008)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030008)]
            [param: In]
            set;
        }
        [DispId(0x68030007)]
        string ValidateKey1
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030007)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x68030006)]
        string ValidateKey2
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030006)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DemoPeriod is 16-bit like DaysLeftInDemo, so the same range limit applies to both.
        /// </summary>
        [DispId(0x68030005)]
        short DemoPeriod
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030005)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030005)]
            [param: In]
            set;
        }
        /// <summary>
        /// In COM interop a bool is marshalled by default as VARIANT_BOOL, which is two bytes with
        /// -1 for true, not as a one-byte value.
        /// </summary>
        [DispId(0x68030004)]
        bool IsDemo
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030004)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030004)]
            [param: In]
            set;
        }
        [DispId(0x68030003)]
        bool UseWebComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030003)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030003)]
            [param: In]
            set;
        }
        /// <summary>
        /// VerifyLicense reports its outcome as a bool; VerifyErrDescription and VerifyErrNumber
        /// below are read-only and have no setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        bool VerifyLicense();
        /// <summary>
        /// Only a getter is declared, so assigning VerifyErrDescription from C# is a compile error.
        /// </summary>
        [DispId(0x68030002)]
        string VerifyErrDescription
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x68030001)]
        short VerifyErrNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)]
            get;
        }
        [DispId(0x68030000)]
        short OptionCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)]
            get;
        }
        /// <summary>
        /// SuppressUnlockScreen has a setter and no getter, so it can be assigned but reading it
        /// does not compile.
        /// </summary>
        [DispId(0x68030018)]
        bool SuppressUnlockScreen
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030018)]
            [param: In]
            set;
        }
        /// <summary>
        /// ExtendedOptionCode is 16-bit like OptionCode, but EnhancedOptionCode further down is
        /// 32-bit; pick the matching type when storing any of them.
        /// </summary>
        [DispId(0x68030019)]
        short ExtendedOptionCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030019), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }
        [DispId(0x68030021)]
        string FingerPrintCaption
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030021)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030021)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x68030020)]
        string UnlockCodeCaption
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030020)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030020)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803001f)]
        string LoginPasswordCaption
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001f)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001f)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803001e)]
        string Information1Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001e)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001e)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x6803001d)]
        string Information2Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001d)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Information1Visible is an int property with its own DispId, separate from the bool
        /// Information1IsVisible declared later; the two have different types and slots.
        /// </summary>
        [DispId(0x6803001c)]
        int Information1Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001c), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001c), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }
        [DispId(0x6803001b)]
        int Information2Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001b), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001b), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }
        [DispId(0x6803001a)]
        string MsgboxTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001a)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// LoginPassword can be both read and written as a BSTR.
        /// </summary>
        [DispId(0x68030022)]
        string LoginPassword
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030022)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030022)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// C# cannot declare a named property that takes a parameter, so this accessor appears as a
        /// plain method. The ref bool is marshalled in and out, so the COM side can change the
        /// caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030023)]
        string get_Fingerprint([In, Out] ref bool bolFormated);
        /// <summary>
        /// The unlock code travels in and out as a BSTR, so after the call the caller's string
        /// variable may hold a value the COM side wrote back. Passing a variable with ref is the
        /// only way to see that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030029)]
        bool ValidateUnlockCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);
        /// <summary>
        /// All five strings are in/out BSTRs, and each may be replaced by the COM side. The last
        /// two are marked Optional with a default value, so C# callers using this COM interface may
        /// leave them out. Passing them explicitly as ref variables is the only way to read back
        /// what was written into them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002a)]
        bool ValidateInternetCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strInfo3, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strInfo4);
        /// <summary>
        /// EnhancedOptionCode is a 32-bit integer, unlike the 16-bit OptionCode and
        /// ExtendedOptionCode.
        /// </summary>
        [DispId(0x6803002b)]
        int EnhancedOptionCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803002b)]
            get;
        }
        /// <summary>
        /// Invalidate is a void COM call; any change it makes can only be observed through other
        /// members such as IsValid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030031)]
        void Invalidate();
        /// <summary>
        /// Message is a read/write BSTR; null and string values both go through the BSTR conversion
        /// described above.
        /// </summary>
        [DispId(0x68030032)]
        string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030032)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030032)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DisplayExistingCode is a read/write COM boolean.
        /// </summary>
        [DispId(0x68030033)]
        bool DisplayExistingCode
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030033)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030033)]
            [param: In]
            set;
        }
        /// <summary>
        /// Information1Value and Information2Value are read-only; only their captions and
        /// visibility can be set.
        /// </summary>
        [DispId(0x68030035)]
        string Information1Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030035)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x68030034)]
        string Information2Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030034)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The COM DATE value is converted to System.DateTime by default marshalling, which uses
        /// the OLE Automation date encoding.
        /// </summary>
        [DispId(0x68030036)]
        DateTime ExpiryDate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030036)]
            get;
        }
        /// <summary>
        /// TimeStamp comes back as a string, while DateStamp at the end of the interface comes back
        /// as a DateTime.
        /// </summary>
        [DispId(0x68030037)]
        string TimeStamp
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030037)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x68030038)]
        bool HideManualUnlock
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030038)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030038)]
            [param: In]
            set;
        }
        /// <summary>
        /// IsValid is declared as a method with its own DispId, not as a property, so it must be
        /// called with parentheses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030040)]
        bool IsValid();
        /// <summary>
        /// Information1IsVisible and Information2IsVisible are bool properties, separate from the
        /// int Information1Visible and Information2Visible members.
        /// </summary>
        [DispId(0x6803003a)]
        bool Information1IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803003a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803003a)]
            [param: In]
            set;
        }
        [DispId(0x68030039)]
        bool Information2IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030039)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030039)]
            [param: In]
            set;
        }
        /// <summary>
        /// Both accessors of ConnectionErrorMessage are hidden in the type library but remain
        /// callable from C#.
        /// </summary>
        [DispId(0x68030041)]
        string ConnectionErrorMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030041)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030041), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// The Information3 and Information4 caption, value and visibility members are all marked
        /// hidden. Hiding affects only type library browsing, not whether they can be called.
        /// </summary>
        [DispId(0x68030048)]
        string Information3Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030048), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030048), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(0x68030047)]
        string Information4Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030047)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030047)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Information3Value and Information4Value have getters only, like the first two value
        /// properties.
        /// </summary>
        [DispId(0x68030046)]
        string Information3Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030046), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x68030045)]
        string Information4Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030045), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x68030044)]
        bool Information3IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030044)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030044)]
            [param: In]
            set;
        }
        [DispId(0x68030043)]
        bool Information4IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030043)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030043)]
            [param: In]
            set;
        }
        /// <summary>
        /// UsageCount is a read-only 32-bit integer.
        /// </summary>
        [DispId(0x68030042)]
        int UsageCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030042)]
            get;
        }
        /// <summary>
        /// IsDefaultLocation and UserDefinedPath are hidden read/write members; the path crosses as
        /// a BSTR like the other strings.
        /// </summary>
        [DispId(0x6803004b)]
        bool IsDefaultLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803004b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803004b), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            set;
        }
        [DispId(0x6803004a)]
        string UserDefinedPath
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803004a), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803004a), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// DateStamp is the last vtable slot, so new members can only be appended after it without
        /// shifting the slots of existing ones.
        /// </summary>
        [DispId(0x68030049)]
        DateTime DateStamp
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030049)]
            get;
        }
    }
}
