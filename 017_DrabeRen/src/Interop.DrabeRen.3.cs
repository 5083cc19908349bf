/*
 * Declares the COM interface that .NET code uses to drive an external licensing component. Through
 * it, callers validate and invalidate a license, show the component's dialogs, read demo days,
 * expiry, usage and verification error values, and set captions, visibility flags and server
 * settings. No member has a managed body. Each call, including every property read or write, goes
 * through the runtime's COM wrapper to the unmanaged object, and the managed side keeps no state
 * of its own.
 */
namespace DrabeRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface ID the component implements. Casting a COM object to this
    /// interface asks the object for that ID, and a mismatch fails the cast. With no InterfaceType
    /// attribute the runtime treats the interface as dual, so early-bound calls use vtable slots in
    /// declaration order. Reordering, inserting or removing any member or accessor shifts every
    /// later slot and calls the wrong function. The value 0x10 is the hidden type flag, which only
    /// affects how type browsers list the interface.
    /// </summary>
    [Guid("8d7ae9d3-029c-4526-a961-272660bee4f3"), ComImport, TypeLibType((short) 0x10)]
    public interface SecurityCtrl___v15
    {
        /// <summary>
        /// MethodImpl with InternalCall and Runtime marks a member whose body the runtime supplies
        /// by forwarding to the COM object. The DispId is used only for late-bound calls through
        /// IDispatch, for example via dynamic. It must match the component's dispatch table no
        /// matter where the member sits in slot order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000e)]
        void Validate();
        /// <summary>
        /// PreserveSig is not set on any member, so a failing HRESULT returned by this or any other
        /// call surfaces as an exception rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000f)]
        void DisplayDialogScreen();
        /// <summary>
        /// The short return maps to a 16-bit signed value, so the result lies between -32768 and
        /// 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030010)]
        short DaysLeftInDemo();
        /// <summary>
        /// TypeLibFunc 0x40 is the hidden function flag. It changes only what browsers show, not
        /// how the call is made. Without a MarshalAs attribute, a bool return on a COM interface
        /// marshals as VARIANT_BOOL.
        /// </summary>
        [TypeLibFunc((short) 0x40), DispId(0x60030011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ExitApplication();
        /// <summary>
        /// Each property takes one vtable slot per accessor, getter before setter, as written. The
        /// string is converted to a new BSTR on set, and a returned BSTR is copied into a managed
        /// string and freed by the marshaler. The DispId on the property and on its accessors must
        /// agree.
        /// </summary>
        [DispId(0x6803000d)]
        string ServerAddress { [DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000c)]
        string ServerFile { [DispId(0x6803000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Same accessor pattern as ServerAddress. Each read returns a fresh managed string copied
        /// from the component's current value.
        /// </summary>
        [DispId(0x6803000b)]
        string UnlockDialog { [DispId(0x6803000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803000a)]
        string LocalDialog { [DispId(0x6803000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030009)]
        string InternetDialog { [DispId(0x68030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The int maps to a 32-bit signed value. The In attribute on the setter's parameter marks
        /// it as sent to the component only, with nothing copied back.
        /// </summary>
        [DispId(0x68030008)]
        int VersionNumber { [DispId(0x68030008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x68030008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x68030007)]
        string ValidateKey1 { [DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030006)]
        string ValidateKey2 { [DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Same 16-bit range as DaysLeftInDemo, so values above 32767 cannot be set.
        /// </summary>
        [DispId(0x68030005)]
        short DemoPeriod { [DispId(0x68030005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x68030005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x68030004)]
        bool IsDemo { [DispId(0x68030004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x68030004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x68030003)]
        bool UseWebComponent { [DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// The DispIds do not follow declaration order: 0x60030017 sits among property IDs.
        /// Dispatch lookup uses the ID, while early binding uses the slot, so both must be kept as
        /// they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030017)]
        bool VerifyLicense();
        /// <summary>
        /// Read-only, with only a getter slot, so managed code cannot change this value and can
        /// only read what the component reports.
        /// </summary>
        [DispId(0x68030002)]
        string VerifyErrDescription { [DispId(0x68030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Read-only 16-bit value with a single getter slot.
        /// </summary>
        [DispId(0x68030001)]
        short VerifyErrNumber { [DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Read-only 16-bit value. The separate int EnhancedOptionCode further down has its own
        /// slot and DispId.
        /// </summary>
        [DispId(0x68030000)]
        short OptionCode { [DispId(0x68030000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Write-only: only a setter slot exists, so C# code cannot read the value back. A caller
        /// that needs it later must keep its own copy.
        /// </summary>
        [DispId(0x68030018)]
        bool SuppressUnlockScreen { [DispId(0x68030018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Only the getter carries the hidden flag. The property is still callable and its slot
        /// must stay in place.
        /// </summary>
        [DispId(0x68030019)]
        short ExtendedOptionCode { [DispId(0x68030019), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x68030021)]
        string FingerPrintCaption { [DispId(0x68030021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030021), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030020)]
        string UnlockCodeCaption { [DispId(0x68030020), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030020), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803001f)]
        string LoginPasswordCaption { [DispId(0x6803001f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803001f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803001e)]
        string Information1Caption { [DispId(0x6803001e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803001e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x6803001d)]
        string Information2Caption { [DispId(0x6803001d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803001d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The int Information1Visible and the bool Information1IsVisible further down each take
        /// their own slots. Neither can be removed from the interface even if one goes unused.
        /// </summary>
        [DispId(0x6803001c)]
        int Information1Visible { [TypeLibFunc((short) 0x40), DispId(0x6803001c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x6803001c), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Hidden int counterpart of Information2IsVisible, with its own getter and setter slots.
        /// </summary>
        [DispId(0x6803001b)]
        int Information2Visible { [DispId(0x6803001b), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x6803001b), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x6803001a)]
        string MsgboxTitle { [DispId(0x6803001a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x6803001a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Unlike the caption properties, this one carries a value rather than a label text, yet it
        /// marshals the same way as a BSTR in both directions.
        /// </summary>
        [DispId(0x68030022)]
        string LoginPassword { [DispId(0x68030022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// A getter written as an ordinary method because it takes a parameter. It occupies one
        /// slot at this point in the order. The ref bool is copied to the component and then copied
        /// back, so the caller's variable holds whatever the component left in it.
        /// </summary>
        [DispId(0x68030023), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Fingerprint([In, Out] ref bool bolFormated);
        /// <summary>
        /// The caller's string goes in as a BSTR. On return the variable is replaced with the
        /// string the component leaves there, which may differ from the input. The argument must
        /// therefore be a variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030029)]
        bool ValidateUnlockCode([MarshalAs(UnmanagedType.BStr), In, Out] ref string strUnlockCode);
        /// <summary>
        /// strInfo3 and strInfo4 are optional ref parameters. Because the interface is ComImport,
        /// C# lets callers omit them, and the compiler then passes a temporary holding the declared
        /// default. All five strings are copied back into the caller's variables after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003002a)]
        bool ValidateInternetCode([MarshalAs(UnmanagedType.BStr), In, Out] ref string strLoginPassword, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strInfo1, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strInfo2, [In, Optional, MarshalAs(UnmanagedType.BStr), Out, DefaultParameterValue("")] ref string strInfo3, [Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr), In, Out] ref string strInfo4);
        /// <summary>
        /// A 32-bit read-only value, wider than the short OptionCode and ExtendedOptionCode.
        /// </summary>
        [DispId(0x6803002b)]
        int EnhancedOptionCode { [DispId(0x6803002b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// A void call with no result; a failure shows only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030031)]
        void Invalidate();
        [DispId(0x68030032)]
        string Message { [DispId(0x68030032), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030032), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// A bool read/write property with a getter and a setter slot, marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(0x68030033)]
        bool DisplayExistingCode { [DispId(0x68030033), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x68030033), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x68030035)]
        string Information1Value { [DispId(0x68030035), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030034)]
        string Information2Value { [DispId(0x68030034), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A DateTime returned over COM arrives as an OLE Automation date and is converted to a
        /// managed DateTime by the marshaler.
        /// </summary>
        [DispId(0x68030036)]
        DateTime ExpiryDate { [DispId(0x68030036), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x68030037)]
        string TimeStamp { [DispId(0x68030037), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// On this property the attribute order differs between the two accessors, but order inside
        /// an attribute list has no effect on the slot or DispId.
        /// </summary>
        [DispId(0x68030038)]
        bool HideManualUnlock { [DispId(0x68030038), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030038)] [param: In] set; }
        /// <summary>
        /// Its DispId 0x60030040 comes after properties with lower IDs but before IDs such as
        /// 0x68030041. The IDs are fixed by the component, not by position.
        /// </summary>
        [DispId(0x60030040), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsValid();
        [DispId(0x6803003a)]
        bool Information1IsVisible { [DispId(0x6803003a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x6803003a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x68030039)]
        bool Information2IsVisible { [DispId(0x68030039), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030039)] [param: In] set; }
        /// <summary>
        /// A hidden string property with the same BSTR get and set marshaling as the visible
        /// captions.
        /// </summary>
        [DispId(0x68030041)]
        string ConnectionErrorMessage { [DispId(0x68030041), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030041), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030048)]
        string Information3Caption { [DispId(0x68030048), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030048), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x68030047)]
        string Information4Caption { [DispId(0x68030047), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x68030047), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Read-only and hidden, so only the component can set this value.
        /// </summary>
        [DispId(0x68030046)]
        string Information3Value { [DispId(0x68030046), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030045)]
        string Information4Value { [TypeLibFunc((short) 0x40), DispId(0x68030045), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x68030044)]
        bool Information3IsVisible { [TypeLibFunc((short) 0x40), DispId(0x68030044), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [TypeLibFunc((short) 0x40), DispId(0x68030044), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x68030043)]
        bool Information4IsVisible { [TypeLibFunc((short) 0x40), DispId(0x68030043), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [TypeLibFunc((short) 0x40), DispId(0x68030043), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// A read-only 32-bit count; managed code has no way to set it.
        /// </summary>
        [DispId(0x68030042)]
        int UsageCount { [DispId(0x68030042), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// A hidden bool pair whose getter and setter each keep a slot.
        /// </summary>
        [DispId(0x6803004b)]
        bool IsDefaultLocation { [TypeLibFunc((short) 0x40), DispId(0x6803004b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [TypeLibFunc((short) 0x40), DispId(0x6803004b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x6803004a)]
        string UserDefinedPath { [TypeLibFunc((short) 0x40), DispId(0x6803004a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [TypeLibFunc((short) 0x40), DispId(0x6803004a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The last slot in the interface. New members can only be added after it, and only if the
        /// component's interface really has matching functions there.
        /// </summary>
        [DispId(0x68030049)]
        DateTime DateStamp { [DispId(0x68030049), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}
