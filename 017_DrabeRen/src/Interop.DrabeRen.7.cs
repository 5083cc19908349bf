/*
 * Declares the managed view of a COM interface, so .NET code can call into a COM component that
 * implements it. No member has a managed body. The runtime forwards each call to the COM object
 * behind a runtime-callable wrapper, using the member's position in the interface and its declared
 * DispId. Strings cross the boundary as BSTRs, and most string, bool and numeric properties are
 * read and written through paired getters and setters. Callers get an instance by casting a COM
 * object that supports the interface GUID. The interface holds no state of its own, so any
 * required order of calls is decided by the COM object.
 */
namespace DrabeRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to this type. If it changes, that cast fails with InvalidCastException. ComImport
    /// marks this as a description of an existing COM interface rather than one implemented in
    /// managed code, and FHidden only hides it in type-library browsers. With no InterfaceType
    /// attribute, the interface is treated as dual, so members are called through vtable slots
    /// assigned in declaration order. Reordering, inserting or removing members makes calls land on
    /// the wrong native function.
    /// </summary>
    [Guid("7DE417FD-0A77-4BA2-BD4E-5F85AA09B23C")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface SecurityCtrl___v4
    {
        /// <summary>
        /// InternalCall tells the runtime there is no managed implementation; together with
        /// ComImport, this routes the call to the COM object. The DispId must match the component's
        /// type library, because late-bound callers use it through IDispatch rather than the vtable
        /// slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000E)]
        void Validate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000F)]
        void DisplayDialogScreen();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030010)]
        short DaysLeftInDemo();
        /// <summary>
        /// TypeLibFunc FHidden only hides this method from browsing tools. It is still callable and
        /// still occupies its vtable slot, so its position must be kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x60030011)]
        bool ExitApplication();
        /// <summary>
        /// Each property accessor takes its own vtable slot, getter before setter, in the order
        /// written. The value is marshaled as a BSTR: the getter's result becomes a managed string,
        /// and the setter's string is converted to a BSTR for the call.
        /// </summary>
        [DispId(0x6803000D)]
        string ServerAddress { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000D)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000D)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000C)]
        string ServerFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000C)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000C)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000B)]
        string UnlockDialog { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000B)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000B)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000A)]
        string LocalDialog { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803000A)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030009)]
        string InternetDialog { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030009)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030009)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// int maps to a 32-bit signed native value and needs no MarshalAs, unlike the string
        /// properties around it.
        /// </summary>
        [DispId(0x68030008)]
        int VersionNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030008)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030008)] [param: In] set; }
        [DispId(0x68030007)]
        string ValidateKey1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030007)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030007)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030006)]
        string ValidateKey2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030006)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030006)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// short is 16-bit, so only values from -32768 to 32767 can be passed or returned.
        /// Assigning an int here needs an explicit cast, which wraps larger values in an unchecked
        /// context.
        /// </summary>
        [DispId(0x68030005)]
        short DemoPeriod { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030005)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030005)] [param: In] set; }
        [DispId(0x68030004)]
        bool IsDemo { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030004)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030004)] [param: In] set; }
        [DispId(0x68030003)]
        bool UseWebComponent { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030003)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030003)] [param: In] set; }
        /// <summary>
        /// A bool returned from a COM interface is marshaled as VARIANT_BOOL by default and
        /// converted to true or false for the caller. Its DispId is out of numeric sequence with
        /// its neighbours, which is harmless: slot order follows the declaration, not the DispId
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030017)]
        bool VerifyLicense();
        /// <summary>
        /// Read-only: only a getter slot is declared, so assigning this property does not compile.
        /// </summary>
        [DispId(0x68030002)]
        string VerifyErrDescription { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030002)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030001)]
        short VerifyErrNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030001)] get; }
        [DispId(0x68030000)]
        short OptionCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030000)] get; }
        /// <summary>
        /// Set-only: no getter is declared, so the value cannot be read back through this
        /// interface. Code that needs the current setting has to keep track of it itself.
        /// </summary>
        [DispId(0x68030018)]
        bool SuppressUnlockScreen { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030018)] [param: In] set; }
        /// <summary>
        /// The getter is hidden from type-library browsers but otherwise works like the other
        /// read-only short properties.
        /// </summary>
        [DispId(0x68030019)]
        short ExtendedOptionCode { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030019)] get; }
        [DispId(0x68030021)]
        string FingerPrintCaption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030021)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030021)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030020)]
        string UnlockCodeCaption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030020)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030020)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803001F)]
        string LoginPasswordCaption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001F)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001F)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803001E)]
        string Information1Caption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001E)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001E)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803001D)]
        string Information2Caption { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001D)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001D)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// These two int properties are members separate from the bool Information1IsVisible and
        /// Information2IsVisible declared later, each with its own DispId. All four must stay,
        /// because removing any one shifts every later vtable slot.
        /// </summary>
        [DispId(0x6803001C)]
        int Information1Visible { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803001C)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803001C)] [param: In] set; }
        [DispId(0x6803001B)]
        int Information2Visible { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803001B)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803001B)] [param: In] set; }
        [DispId(0x6803001A)]
        string MsgboxTitle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001A)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803001A)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030022)]
        string LoginPassword { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030022)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030022)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// IndexerName makes the compiler emit this indexer as a property named Fingerprint. C#
        /// reads it as obj[true] or obj[false], while other languages see Fingerprint with one
        /// argument. The bool is declared In and Out, but indexer syntax passes it by value, so the
        /// caller never sees a change the COM side makes to it.
        /// </summary>
        [DispId(0x68030023), IndexerName("Fingerprint")]
        string this[[In, Out] bool bolFormated] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030023)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The code is passed by reference as a BSTR marshaled in both directions, so the COM
        /// method may replace the caller's string. The argument must be a variable, and it may hold
        /// a different value after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030029)]
        bool ValidateUnlockCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);
        /// <summary>
        /// All five strings are ref BSTRs marshaled in and out, so each argument variable may be
        /// changed by the call. The last two carry Optional and DefaultParameterValue, so callers
        /// that support optional COM arguments can leave them out and the declared default is sent
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002A)]
        bool ValidateInternetCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [In, Out, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] ref string strInfo3, [In, Out, MarshalAs(UnmanagedType.BStr), Optional, DefaultParameterValue("")] ref string strInfo4);
        [DispId(0x6803002B)]
        int EnhancedOptionCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803002B)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030031)]
        void Invalidate();
        [DispId(0x68030032)]
        string Message { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030032)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030032)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030033)]
        bool DisplayExistingCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030033)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030033)] [param: In] set; }
        [DispId(0x68030035)]
        string Information1Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030035)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030034)]
        string Information2Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030034)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// DateTime crosses the boundary as an OLE Automation DATE, so the value carries no
        /// time-zone information.
        /// </summary>
        [DispId(0x68030036)]
        DateTime ExpiryDate { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030036)] get; }
        [DispId(0x68030037)]
        string TimeStamp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030037)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030038)]
        bool HideManualUnlock { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030038)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030038)] [param: In] set; }
        /// <summary>
        /// This is declared as a method rather than a property, so it takes a single vtable slot
        /// and is called with parentheses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030040)]
        bool IsValid();
        [DispId(0x6803003A)]
        bool Information1IsVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803003A)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803003A)] [param: In] set; }
        [DispId(0x68030039)]
        bool Information2IsVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030039)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030039)] [param: In] set; }
        /// <summary>
        /// This string property is hidden from browsers, but it still needs both accessor slots at
        /// this position.
        /// </summary>
        [DispId(0x68030041)]
        string ConnectionErrorMessage { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030041)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030041)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030048)]
        string Information3Caption { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030048)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030048)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030047)]
        string Information4Caption { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030047)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030047)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030046)]
        string Information3Value { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030046)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030045)]
        string Information4Value { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030045)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030044)]
        bool Information3IsVisible { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030044)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030044)] [param: In] set; }
        [DispId(0x68030043)]
        bool Information4IsVisible { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030043)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x68030043)] [param: In] set; }
        /// <summary>
        /// A read-only 32-bit value; only a getter exists, so it cannot be set through this
        /// interface.
        /// </summary>
        [DispId(0x68030042)]
        int UsageCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030042)] get; }
        [DispId(0x6803004B)]
        bool IsDefaultLocation { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803004B)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803004B)] [param: In] set; }
        [DispId(0x6803004A)]
        string UserDefinedPath { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803004A)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x6803004A)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// As the last member, this is the only place where a new member can be added without
        /// shifting existing slots. The DateTime is converted from a COM DATE, as with ExpiryDate.
        /// </summary>
        [DispId(0x68030049)]
        DateTime DateStamp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030049)] get; }
    }
}
