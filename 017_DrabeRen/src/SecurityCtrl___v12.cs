/*
 * Declares the managed view of a COM interface so that .NET code can call a component implemented
 * outside the runtime. The interface is imported rather than implemented. The runtime wraps the
 * COM object and forwards each call to it, marshalling strings as BSTRs and bools as VARIANT_BOOL,
 * and raising failing HRESULTs as exceptions. Captions, keys, flags, counters and dates all live
 * in the COM object, and managed code reads or writes them only through these members. Keep the
 * members in their declared order, because an imported interface's slots follow declaration order.
 */
namespace DrabeRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the interface id the runtime passes to QueryInterface, so it must match the
    /// component's interface exactly or casting the COM object to this type fails. No InterfaceType
    /// attribute is given, so the interface is treated as dual. Early-bound calls use vtable slots
    /// laid out in declaration order after the IDispatch methods, and each DispId serves late-bound
    /// callers. FHidden only hides the type in type-library browsers and does not change how calls
    /// work.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("AC674024-4E4F-4659-B1CD-582009F4C24C")]
    [ComImport()]
    public interface SecurityCtrl___v12
    {
        /// <summary>
        /// InternalCall means there is no managed body, so the runtime sends the call straight to
        /// the COM object. PreserveSig is not set, so a failing HRESULT from the component is
        /// thrown as an exception instead of being returned. A void return gives the caller nothing
        /// to check, so a failure can only be noticed through that exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000e)]
        void Validate();
        
        /// <summary>
        /// Like every method here, this is dispatched by its slot position for early binding and by
        /// its DispId for late binding. Moving it changes the slot, and calls would then reach a
        /// different member of the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000f)]
        void DisplayDialogScreen();
        
        /// <summary>
        /// The result is a 16-bit short, so any value the component reports is limited to -32768
        /// through 32767. Widening it here would not match the component's signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030010)]
        short DaysLeftInDemo();
        
        /// <summary>
        /// FHidden on TypeLibFunc only hides the member in type-library tools, and managed callers
        /// can still invoke it. The bool return is marshalled from a VARIANT_BOOL, in which the
        /// component reports true as -1 and false as 0.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030011)]
        bool ExitApplication();
        
        /// <summary>
        /// Each string property pairs a getter and a setter that share the property's DispId. The
        /// getter's BSTR return is turned into a managed string. The setter sends the assigned
        /// value in as a BSTR, and In marks it as input only, so the caller's string is not written
        /// back.
        /// </summary>
        [DispId(0x6801000d)]
        string ServerAddress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000d)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ServerFile follows the same BSTR get/set pattern as ServerAddress, with its own DispId.
        /// The two are independent members, and setting one does not touch the other from this
        /// side.
        /// </summary>
        [DispId(0x6801000c)]
        string ServerFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000c)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000c)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The dialog string properties use the same marshalling as the others. Each setter only
        /// stores a value in the component, and the declaration does not show when the component
        /// reads it.
        /// </summary>
        [DispId(0x6801000b)]
        string UnlockDialog
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000b)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000b)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x6801000a)]
        string LocalDialog
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801000a)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x68010009)]
        string InternetDialog
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010009)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010009)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// An int here is a 32-bit COM long, so this accepts the full Int32 range, unlike the short
        /// properties below.
        /// </summary>
        [DispId(0x68010008)]
        int VersionNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010008)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010008)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// ValidateKey1 and ValidateKey2 are separate BSTR properties with adjacent DispIds. Each
        /// must be assigned on its own, and neither setter changes the other.
        /// </summary>
        [DispId(0x68010007)]
        string ValidateKey1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010007)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x68010006)]
        string ValidateKey2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010006)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010006)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DemoPeriod is a 16-bit short on both get and set. Assigning from an int therefore needs
        /// a cast, and values outside -32768 through 32767 cannot be represented.
        /// </summary>
        [DispId(0x68010005)]
        short DemoPeriod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010005)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010005)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The bool properties marshal as VARIANT_BOOL in both directions. When read, any nonzero
        /// value from the component becomes true.
        /// </summary>
        [DispId(0x68010004)]
        bool IsDemo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010004)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010004)]
            [param: In]
            set;
        }
        
        [DispId(0x68010003)]
        bool UseWebComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010003)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010003)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// VerifyLicense returns a VARIANT_BOOL result directly. A failing HRESULT surfaces as an
        /// exception rather than as a false return, so callers may need to handle both outcomes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030017)]
        bool VerifyLicense();
        
        /// <summary>
        /// Only a getter is declared, so managed code can read this description but never assign
        /// it, and its content can only come from the component.
        /// </summary>
        [DispId(0x68010002)]
        string VerifyErrDescription
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010002)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// VerifyErrNumber is a read-only short, so codes are limited to the 16-bit range and can
        /// only be set inside the component.
        /// </summary>
        [DispId(0x68010001)]
        short VerifyErrNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010001)]
            get;
        }
        
        /// <summary>
        /// OptionCode is a read-only short. EnhancedOptionCode further down is a separate read-only
        /// int with its own DispId.
        /// </summary>
        [DispId(0x68010000)]
        short OptionCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010000)]
            get;
        }
        
        /// <summary>
        /// This property is write-only because no getter exists. Code that needs the current value
        /// has to remember what it last assigned.
        /// </summary>
        [DispId(0x68010018)]
        bool SuppressUnlockScreen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010018)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The only accessor is hidden from type-library tools, but it is still callable. The
        /// property remains read-only from managed code.
        /// </summary>
        [DispId(0x68010019)]
        short ExtendedOptionCode
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010019)]
            get;
        }
        
        /// <summary>
        /// The caption properties are plain BSTR get/set pairs. Each keeps its own DispId, so
        /// renaming one in C# is harmless, but changing a DispId or moving the member breaks
        /// binding.
        /// </summary>
        [DispId(0x68010021)]
        string FingerPrintCaption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010021)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010021)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x68010020)]
        string UnlockCodeCaption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010020)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010020)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x6801001f)]
        string LoginPasswordCaption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001f)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001f)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x6801001e)]
        string Information1Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001e)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001e)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x6801001d)]
        string Information2Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001d)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Information1Visible is an int, while Information1IsVisible further down is a bool with a
        /// different DispId. They are distinct members, so assigning one does nothing to the other
        /// on the managed side.
        /// </summary>
        [DispId(0x6801001c)]
        int Information1Visible
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001c)]
            get;
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001c)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The accessors of this int property are hidden from type-library tools. Attribute order
        /// on an accessor has no effect, so the differing order compared with Information1Visible
        /// changes nothing.
        /// </summary>
        [DispId(0x6801001b)]
        int Information2Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001b)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001b)]
            [param: In]
            set;
        }
        
        [DispId(0x6801001a)]
        string MsgboxTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801001a)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// LoginPassword is a BSTR get/set pair like the captions. The getter hands back whatever
        /// string the component currently holds.
        /// </summary>
        [DispId(0x68010022)]
        string LoginPassword
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010022)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010022)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is declared as a method rather than a property because it takes an argument, which
        /// a C# property cannot. The bool goes in and out by reference as a VARIANT_BOOL, so the
        /// caller's variable can hold a value set by the component when the call returns. The
        /// returned BSTR arrives as a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x68010023)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Fingerprint([In, Out] ref bool bolFormated);
        
        /// <summary>
        /// The unlock code is passed by reference with In and Out, so the caller's string variable
        /// may hold a different value when the call returns. Pass a copy if the original text must
        /// be kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030029)]
        bool ValidateUnlockCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);
        
        /// <summary>
        /// Five strings are passed by reference. The last two are marked Optional with an
        /// empty-string default, so COM-aware callers may leave them out, while the first three
        /// must always be supplied. Every argument is In and Out, so the component may overwrite
        /// any of the caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003002a)]
        bool ValidateInternetCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strInfo3, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strInfo4);
        
        /// <summary>
        /// EnhancedOptionCode is read-only and 32 bits wide, so it can carry values that do not fit
        /// in the short OptionCode.
        /// </summary>
        [DispId(0x6801002b)]
        int EnhancedOptionCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801002b)]
            get;
        }
        
        /// <summary>
        /// The DispId attribute comes before MethodImpl here, but attribute order has no effect.
        /// The member's slot depends only on where it is declared.
        /// </summary>
        [DispId(0x60030031)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate();
        
        [DispId(0x68010032)]
        string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010032)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010032)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DisplayExistingCode is a read/write VARIANT_BOOL property.
        /// </summary>
        [DispId(0x68010033)]
        bool DisplayExistingCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010033)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010033)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Information1Value and Information2Value are read-only strings, so they can only be set
        /// inside the component, not assigned from managed code.
        /// </summary>
        [DispId(0x68010035)]
        string Information1Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010035)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(0x68010034)]
        string Information2Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010034)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// A DateTime property marshals from a COM DATE, a double that counts days with the time of
        /// day as its fraction. The value shows up as an ordinary DateTime, and this property is
        /// read-only.
        /// </summary>
        [DispId(0x68010036)]
        DateTime ExpiryDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010036)]
            get;
        }
        
        /// <summary>
        /// TimeStamp is a read-only string, unlike the DateTime properties ExpiryDate and
        /// DateStamp. Any parsing of its text is left to the caller.
        /// </summary>
        [DispId(0x68010037)]
        string TimeStamp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010037)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(0x68010038)]
        bool HideManualUnlock
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010038)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010038)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// IsValid returns a VARIANT_BOOL and takes no arguments. As with the other methods, an
        /// error HRESULT is thrown rather than reported as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030040)]
        bool IsValid();
        
        /// <summary>
        /// These bool visibility properties are separate from the int properties
        /// Information1Visible and Information2Visible, which have their own DispIds.
        /// </summary>
        [DispId(0x6801003a)]
        bool Information1IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801003a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x6801003a)]
            [param: In]
            set;
        }
        
        [DispId(0x68010039)]
        bool Information2IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010039)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010039)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Both accessors are hidden from type-library tools but stay callable. The value is a BSTR
        /// that managed code can read and assign.
        /// </summary>
        [DispId(0x68010041)]
        string ConnectionErrorMessage
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010041)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010041)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The Information3 and Information4 members are all hidden from type-library tools. Apart
        /// from that, they marshal the same way as the Information1 and Information2 members.
        /// </summary>
        [DispId(0x68010048)]
        string Information3Caption
        {
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010048)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010048)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(0x68010047)]
        string Information4Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x68010047)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010047)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Information3Value and Information4Value are read-only strings with hidden getters, so
        /// managed code cannot assign them.
        /// </summary>
        [DispId(0x68010046)]
        string Information3Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x68010046)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(0x68010045)]
        string Information4Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x68010045)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(0x68010044)]
        bool Information3IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x68010044)]
            get;
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010044)]
            [param: In]
            set;
        }
        
        [DispId(0x68010043)]
        bool Information4IsVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x68010043)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x68010043)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// UsageCount is read-only and 32 bits wide, so the component alone controls its value.
        /// </summary>
        [DispId(0x68010042)]
        int UsageCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010042)]
            get;
        }
        
        /// <summary>
        /// IsDefaultLocation and UserDefinedPath have hidden accessors in both directions. Both
        /// remain readable and writable from managed code.
        /// </summary>
        [DispId(0x6801004b)]
        bool IsDefaultLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x6801004b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x6801004b)]
            [param: In]
            set;
        }
        
        [DispId(0x6801004a)]
        string UserDefinedPath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x6801004a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(0x6801004a)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DateStamp is the last declared slot. Any new member must be added after it so that every
        /// earlier slot keeps its position.
        /// </summary>
        [DispId(0x68010049)]
        DateTime DateStamp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x68010049)]
            get;
        }
    }
}
