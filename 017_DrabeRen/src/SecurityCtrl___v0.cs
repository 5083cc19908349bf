/*
 * Declares the managed view of a COM component's interface so that C# code can drive that
 * component through COM interop. Every method and accessor here carries
 * MethodImplOptions.InternalCall and has no body, so each call is forwarded by the runtime to the
 * COM object behind the reference; no logic runs in managed code. The interface exposes string,
 * flag and number properties that callers can set or read, plus parameterless methods and two
 * validation methods that take strings by reference. Whatever state links these members lives
 * inside the component. This code fixes only each member's signature, dispatch identifier and
 * marshaling, and all of these must match the component's type library exactly.
 */
namespace DrabeRen {
    /// <summary>
    /// ComImport tells the runtime this type is defined in COM, so the Guid must equal the
    /// interface identifier the component reports. Casting a COM object to this type queries for
    /// that identifier and throws InvalidCastException if the object does not provide it. With no
    /// InterfaceType attribute, the interface defaults to dual: after the IUnknown and IDispatch
    /// slots, vtable slots follow declaration order. Reordering, inserting or removing members
    /// therefore shifts every later slot and sends calls to the wrong methods. TypeLibType 16 is
    /// TypeLibTypeFlags.FHidden, which only hides the interface in type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)16)]
    [System.Runtime.InteropServices.Guid("8B4B3B95-B3A0-11D5-8FF3-0060B0A44813")]
    public interface SecurityCtrl___v0 {
        /// <summary>
        /// Takes no arguments and returns nothing, so any outcome can only be observed by reading
        /// properties afterwards. No member here uses PreserveSig, so a failing HRESULT from the
        /// component is turned into a managed exception, usually COMException, rather than being
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809358)]
        void Validate();

        /// <summary>
        /// The call is synchronous: control returns to the caller only when the component's method
        /// returns, so the calling thread waits for as long as the component takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809359)]
        void DisplayDialogScreen();

        /// <summary>
        /// The result is a 16-bit signed value, ranging from -32768 to 32767. Storing it in an int
        /// widens it without loss, while arithmetic between two shorts is promoted to int in C# and
        /// must be cast back to fit a short.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809360)]
        short DaysLeftInDemo();

        /// <summary>
        /// TypeLibFunc 64 is TypeLibFuncFlags.FHidden, which hides the member from type-library
        /// browsers but still lets C# call it normally. The bool result, like every bool in this
        /// interface, is marshaled by default as a COM VARIANT_BOOL, where any nonzero value reads
        /// as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc((short)64)]
        [System.Runtime.InteropServices.DispId(1610809361)]
        bool ExitApplication();

        /// <summary>
        /// A read-write string property. Its getter and setter share one DispId, as IDispatch
        /// requires; a late-bound caller tells them apart only by the property-get or property-put
        /// invoke flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027085)]
        string ServerAddress {
            // The BSTR the component returns is copied into a new managed string and then freed by
            // the marshaler. Each read is a separate COM call, and nothing is cached on the
            // managed side.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027085)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In flag means the string is marshaled into the call only; the component cannot
            // hand a different string back through this parameter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027085)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same BSTR get/set shape as ServerAddress, with its own DispId. The declaration order of
        /// the two accessors also fixes their vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027084)]
        string ServerFile {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027084)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027084)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property. Whatever the component does with the assigned text happens
        /// entirely inside the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027083)]
        string UnlockDialog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027083)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027083)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property following the same pattern as the string properties above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027082)]
        string LocalDialog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027082)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027082)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property, the last of the group of string properties declared before
        /// VersionNumber.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027081)]
        string InternetDialog {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027081)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027081)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// An int here maps to a 32-bit COM integer, so values pass unchanged in both directions
        /// and need no MarshalAs attribute, unlike the string properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027080)]
        int VersionNumber {
            // Each read crosses into the component; a value read once can go stale if the
            // component changes it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027080)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027080)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write BSTR property. Any check the component applies to the assigned text happens
        /// inside the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027079)]
        string ValidateKey1 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027079)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027079)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same BSTR get/set pattern as ValidateKey1, under its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027078)]
        string ValidateKey2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027078)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027078)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A 16-bit property. Assigning an int that does not fit needs an explicit cast, and in an
        /// unchecked context that cast silently wraps: for example, 40000 becomes -25536.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027077)]
        short DemoPeriod {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027077)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027077)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A bool property marshaled as VARIANT_BOOL. The getter reports what the component
        /// currently holds, which need not be the value last assigned here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027076)]
        bool IsDemo {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027076)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027076)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A read-write flag property with the same VARIANT_BOOL marshaling as IsDemo.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027075)]
        bool UseWebComponent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027075)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027075)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Returns a bool rather than raising an error for a false outcome. Exceptions come only
        /// from failing HRESULTs, so callers must test the return value as well as catch
        /// exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809367)]
        bool VerifyLicense();

        /// <summary>
        /// Read-only here: no setter is declared, so assigning it in C# does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027074)]
        string VerifyErrDescription {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027074)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only 16-bit value. Like every getter in this interface, each read makes a fresh
        /// call into the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027073)]
        short VerifyErrNumber {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027073)]
            get;
        }

        /// <summary>
        /// Read-only 16-bit value. Code that needs a wider range must use EnhancedOptionCode, which
        /// is a separate, 32-bit property with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027072)]
        short OptionCode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027072)]
            get;
        }

        /// <summary>
        /// Write-only: no getter is declared, so C# cannot read the current value back through this
        /// interface and callers must track what they assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027096)]
        bool SuppressUnlockScreen {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027096)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A read-only, hidden 16-bit property. The TypeLibFunc flag sits on the getter, the only
        /// accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027097)]
        short ExtendedOptionCode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027097)]
            get;
        }

        /// <summary>
        /// Read-write BSTR caption property. This block of caption properties each uses the same
        /// get/set pattern under a separate DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027105)]
        string FingerPrintCaption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027105)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027105)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property in the same caption group.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027104)]
        string UnlockCodeCaption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027104)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027104)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property. Reads return a fresh managed copy of the component's text.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027103)]
        string LoginPasswordCaption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027103)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027103)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property, paired by naming with Information2Caption.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027102)]
        string Information1Caption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027102)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027102)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property with the same marshaling as Information1Caption.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027101)]
        string Information2Caption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027101)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027101)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// An int property whose get and set accessors are both flagged hidden. It is a separate
        /// member, with its own DispId, from the bool Information1IsVisible declared further down.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027100)]
        int Information1Visible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027100)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027100)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A hidden int property with the same layout as Information1Visible. It is distinct from
        /// the bool Information2IsVisible.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027099)]
        int Information2Visible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027099)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027099)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-write BSTR property. Setting it passes the text in only, through an In parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027098)]
        string MsgboxTitle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027098)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027098)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write BSTR property. It is a different member from the strLoginPassword argument
        /// that ValidateInternetCode takes by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027106)]
        string LoginPassword {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027106)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027106)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        // Fingerprint
        [System.Runtime.CompilerServices.IndexerName("Fingerprint")]
        [System.Runtime.InteropServices.DispId(1745027107)]
        string this[[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] bool bolFormated] {
            // IndexerName makes C# reach this member as an indexer, for example ctl[true], while
            // metadata and COM see a parameterized property named Fingerprint. It is get-only, and
            // the bool argument is the property's index.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027107)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The string is marshaled in both directions: the caller's text goes in, and the BSTR the
        /// component leaves behind replaces the caller's variable on return. Because this is a
        /// ComImport interface, C# lets callers omit the ref keyword and pass a plain value, in
        /// which case the compiler uses a temporary and any returned text is discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809385)]
        bool ValidateUnlockCode([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strUnlockCode);

        /// <summary>
        /// All five strings are in/out BSTRs, so each caller variable may hold different text after
        /// the call. strInfo3 and strInfo4 are Optional with a DefaultParameterValue, so C# callers
        /// may leave them out. The compiler then supplies the default in a temporary, and whatever
        /// the component writes to those two is lost.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809386)]
        bool ValidateInternetCode([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strLoginPassword, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo1, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo2, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue(""), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo3, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.DefaultParameterValue(""), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo4);

        /// <summary>
        /// Read-only 32-bit value. It is not widened from OptionCode or ExtendedOptionCode, because
        /// each of the three has its own DispId and COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027115)]
        int EnhancedOptionCode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027115)]
            get;
        }

        /// <summary>
        /// Parameterless and void. Its effects can only be seen through later reads of other
        /// members, and a failing HRESULT still surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809393)]
        void Invalidate();

        /// <summary>
        /// Read-write BSTR property with the same copy-on-read behavior as the other strings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027122)]
        string Message {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027122)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027122)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write flag marshaled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027123)]
        bool DisplayExistingCode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027123)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027123)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Read-only string. Unlike Information1Caption, it has no setter, so C# code cannot assign
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027125)]
        string Information1Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027125)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only string, with the same shape as Information1Value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027124)]
        string Information2Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027124)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The runtime marshals a DateTime here from a COM DATE, a double that counts days from 30
        /// December 1899 with the fraction giving the time of day. A DATE carries no time zone, so
        /// the value arrives without one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027126)]
        System.DateTime ExpiryDate {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027126)]
            get;
        }

        /// <summary>
        /// Returned as text rather than a DateTime, so comparing it with ExpiryDate or DateStamp
        /// requires the caller to parse it first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027127)]
        string TimeStamp {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027127)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027128)]
        bool HideManualUnlock {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027128)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027128)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A method rather than a property, so each call invokes the component afresh and may
        /// return a different answer after other members change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1610809408)]
        bool IsValid();

        /// <summary>
        /// A bool property, separate from the int Information1Visible; each has its own DispId and
        /// its own calls into the component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027130)]
        bool Information1IsVisible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027130)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027130)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A bool property, separate from the int Information2Visible, with the same marshaling as
        /// Information1IsVisible.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027129)]
        bool Information2IsVisible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027129)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027129)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A hidden read-write BSTR property. Both accessors carry the FHidden flag, which affects
        /// only type-library browsing, not C# access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027137)]
        string ConnectionErrorMessage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027137)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027137)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Hidden read-write caption. It mirrors Information1Caption and Information2Caption but
        /// has its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027144)]
        string Information3Caption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027144)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027144)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Hidden read-write caption with the same pattern as Information3Caption.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027143)]
        string Information4Caption {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027143)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027143)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A hidden read-only string. With no setter declared, the text can only come from the
        /// component.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027142)]
        string Information3Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027142)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A hidden read-only string with the same shape as Information3Value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027141)]
        string Information4Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027141)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A hidden bool property. Unlike the first two information slots, no int-typed visibility
        /// property is declared for this one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027140)]
        bool Information3IsVisible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027140)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027140)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A hidden bool property matching Information3IsVisible.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027139)]
        bool Information4IsVisible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027139)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027139)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A read-only 32-bit count, refreshed from the component on every read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027138)]
        int UsageCount {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027138)]
            get;
        }

        /// <summary>
        /// A hidden read-write VARIANT_BOOL flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027147)]
        bool IsDefaultLocation {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [System.Runtime.InteropServices.DispId(1745027147)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027147)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A hidden read-write BSTR property. The text crosses the boundary exactly as passed, and
        /// this declaration applies no path checks.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027146)]
        string UserDefinedPath {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027146)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027146)]
            [System.Runtime.InteropServices.TypeLibFunc((short)64)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A read-only DateTime, marshaled from a COM DATE like ExpiryDate. As the last member, it
        /// occupies the final vtable slot, so any new member must be added after it to keep earlier
        /// slots in place.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1745027145)]
        System.DateTime DateStamp {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1745027145)]
            get;
        }
    }
}
