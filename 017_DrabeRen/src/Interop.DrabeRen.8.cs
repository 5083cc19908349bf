/*
 * Declares how .NET code sees the interface of an external COM object, so a caller holding that
 * object can cast it to SecurityCtrl___v8 and call into it. The runtime's interop layer forwards
 * each call to the native implementation, which owns all the state. The accessors here only read
 * and write that object's state. On the way, strings cross as BSTRs, bool values as VARIANT_BOOLs,
 * DateTime as OLE Automation dates and short and int as 16- and 32-bit integers. The member order,
 * which fixes the vtable slots, and the DispId values, which serve late-bound calls, together form
 * the contract with the component. Neither can be changed on the managed side alone.
 */
namespace DrabeRen
{


    /// <summary>
    /// Without an InterfaceType attribute, a ComImport interface defaults to dual, so early-bound
    /// calls go to vtable slots in declaration order, with accessors taking slots in the order
    /// written. Inserting, removing or reordering a member, or swapping a getter and setter, shifts
    /// every later slot and sends calls to the wrong native function. The Guid must equal the
    /// component's interface ID. If it does not, QueryInterface fails and the cast surfaces as
    /// InvalidCastException. The FHidden flag only changes how type-library browsers list the
    /// interface, not whether calls work.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.Guid("7394FF21-F07A-4047-B2E7-8F2C001B7E4A")]
    [global::System.Runtime.InteropServices.ComImport()]
    public interface SecurityCtrl___v8
    {
        /// <summary>
        /// Returns nothing, so any outcome has to be read from the object's properties afterwards.
        /// A failing HRESULT from the component is turned into a .NET exception by the interop
        /// layer rather than returned, because these members do not preserve signatures.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809358)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Validate();

        /// <summary>
        /// A synchronous call with no arguments: control comes back to the caller only when the
        /// component's implementation returns. Any exception raised inside the component arrives as
        /// a COMException or a mapped .NET exception at this call site.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809359)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DisplayDialogScreen();

        /// <summary>
        /// The result is a 16-bit signed value in the range -32768 to 32767. Storing it in an int
        /// widens it without loss, but arithmetic that writes back into a short needs an explicit
        /// cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809360)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short DaysLeftInDemo();

        /// <summary>
        /// The function carries the FHidden flag, which hides it from type-library browsers but
        /// leaves it callable from .NET. Its VARIANT_BOOL result is mapped by the marshaler to a
        /// .NET bool, where a native value of 0 becomes false.
        /// </summary>
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.InteropServices.DispId(1610809361)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ExitApplication();

        /// <summary>
        /// The getter and setter carry the same DispId as the property. IDispatch clients reach
        /// both through that one ID and tell them apart by the invoke kind, property get or
        /// property put. The setter's value is marked In only, so the component's copy of the BSTR
        /// is never written back into the caller's string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027085)]
        string ServerAddress
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027085)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027085)]
            set;
        }

        /// <summary>
        /// Same shape as ServerAddress: a read-write BSTR property. Its DispId differs from its
        /// neighbour's by one, but the DispIds in this interface do not follow declaration order. A
        /// new member's ID must therefore come from the component, not be derived from its position
        /// here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027084)]
        string ServerFile
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027084)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027084)]
            set;
        }

        /// <summary>
        /// A read-write string property. The marshaler allocates a BSTR from the managed string on
        /// set and frees the BSTR returned on get after copying it into a new .NET string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027083)]
        string UnlockDialog
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027083)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027083)]
            set;
        }

        /// <summary>
        /// A read-write BSTR property with its own DispId. Early-bound calls ignore that ID and use
        /// the vtable slot fixed by this property's place between UnlockDialog and InternetDialog.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027082)]
        string LocalDialog
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027082)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027082)]
            set;
        }

        /// <summary>
        /// A read-write string property. Like the other string members, a null .NET string crosses
        /// as a null BSTR, and the component's own handling decides what that means.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027081)]
        string InternetDialog
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027081)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027081)]
            set;
        }

        /// <summary>
        /// A 32-bit int, matching the COM long type. Being blittable, it needs no MarshalAs, and
        /// the value passes through unchanged in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027080)]
        int VersionNumber
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027080)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027080)]
            set;
        }

        /// <summary>
        /// A read-write BSTR property. Setting it hands the component a copy of the string, so
        /// later changes to the caller's variable do not reach the component unless the property is
        /// set again.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027079)]
        string ValidateKey1
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027079)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027079)]
            set;
        }

        /// <summary>
        /// Declared with the same marshaling as ValidateKey1 but under a separate DispId. The two
        /// properties are distinct slots on the native object, not aliases of each other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027078)]
        string ValidateKey2
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027078)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027078)]
            set;
        }

        /// <summary>
        /// Stored as a 16-bit short, so a value computed as an int must be cast before assignment.
        /// An unchecked cast wraps silently, as in (short)40000, which gives -25536. Range checks
        /// therefore have to happen before the cast, since the component only ever sees the wrapped
        /// value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027077)]
        short DemoPeriod
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027077)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027077)]
            set;
        }

        /// <summary>
        /// A read-write bool marshaled as VARIANT_BOOL. Setting true sends -1 and setting false
        /// sends 0, and on read the marshaler turns the native value back into a .NET bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027076)]
        bool IsDemo
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027076)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027076)]
            set;
        }

        /// <summary>
        /// A read-write bool with the same VARIANT_BOOL marshaling as IsDemo, under its own DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027075)]
        bool UseWebComponent
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027075)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027075)]
            set;
        }

        /// <summary>
        /// A method with no arguments that returns a VARIANT_BOOL mapped to bool. Detail about a
        /// result is exposed separately through the read-only VerifyErrDescription and
        /// VerifyErrNumber properties declared next.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809367)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool VerifyLicense();

        /// <summary>
        /// Declares only a getter, so the C# compiler rejects any assignment, without the component
        /// being called. The BSTR the component returns is copied into a managed string and then
        /// freed by the marshaler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027074)]
        string VerifyErrDescription
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027074)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A read-only 16-bit value. Like the other short members, it can hold negative numbers, so
        /// comparisons should not assume it is non-negative.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027073)]
        short VerifyErrNumber
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027073)]
            get;
        }

        /// <summary>
        /// A read-only short. It sits next to ExtendedOptionCode, also a short, and
        /// EnhancedOptionCode, an int. Each is a separate slot and DispId, so reading one never
        /// updates the others on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027072)]
        short OptionCode
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027072)]
            get;
        }

        /// <summary>
        /// Write-only: there is no getter, so code that needs the current value must track it
        /// itself. A plain assignment is the only valid use, because compound forms such as ^= need
        /// a read and fail to compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027096)]
        bool SuppressUnlockScreen
        {
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027096)]
            set;
        }

        /// <summary>
        /// A read-only short whose getter is flagged FHidden in the type library. The flag affects
        /// browsing only; the accessor still occupies its vtable slot and can be called.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027097)]
        short ExtendedOptionCode
        {
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027097)]
            get;
        }

        /// <summary>
        /// A read-write caption string. Its DispId is higher than those of the four captions after
        /// it, which again shows that IDs are assigned by the component and not by order here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027105)]
        string FingerPrintCaption
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027105)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027105)]
            set;
        }

        /// <summary>
        /// A read-write BSTR caption with its own getter and setter slots. Replacing it sends the
        /// whole new string; no partial update exists.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027104)]
        string UnlockCodeCaption
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027104)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027104)]
            set;
        }

        /// <summary>
        /// A read-write caption string. It is separate from the LoginPassword property further
        /// down, which has its own DispId and vtable slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027103)]
        string LoginPasswordCaption
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027103)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027103)]
            set;
        }

        /// <summary>
        /// A read-write caption string. Four caption properties share this pattern in total, with
        /// the third and fourth declared later with FHidden accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027102)]
        string Information1Caption
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027102)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027102)]
            set;
        }

        /// <summary>
        /// Same BSTR get and put pair as Information1Caption, under the next DispId down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027101)]
        string Information2Caption
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027101)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027101)]
            set;
        }

        /// <summary>
        /// An int property with both accessors hidden. It is a different member from the bool
        /// Information1IsVisible declared later, with its own DispId and slots. Setting one does
        /// not change the other on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027100)]
        int Information1Visible
        {
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027100)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027100)]
            set;
        }

        /// <summary>
        /// The accessor attributes are listed in a different order than in Information1Visible.
        /// Attribute order has no effect on marshaling or dispatch; only member order and DispId
        /// matter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027099)]
        int Information2Visible
        {
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.InteropServices.DispId(1745027099)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027099)]
            set;
        }

        /// <summary>
        /// A read-write BSTR property whose attributes are written in another order. That changes
        /// nothing, since the MarshalAs and DispId values are the same as on the other string
        /// properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027098)]
        string MsgboxTitle
        {
            [global::System.Runtime.InteropServices.DispId(1745027098)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.DispId(1745027098)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A read-write string property. ValidateInternetCode below takes a login password as its
        /// own by-ref argument, so this property and that argument are separate inputs as far as
        /// these declarations show.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027106)]
        string LoginPassword
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027106)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027106)]
            set;
        }

        /// <summary>
        /// IndexerName gives the accessor the metadata name get_Fingerprint, so C# callers write
        /// ctrl[true] or ctrl[false], while VB.NET sees a parameterized Fingerprint property. The
        /// bool argument crosses as a VARIANT_BOOL, and with no setter the indexer is read-only.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Fingerprint")]
        [global::System.Runtime.InteropServices.DispId(1745027107)]
        string this[[global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.Out()] bool bolFormated]
        {
            [global::System.Runtime.InteropServices.DispId(1745027107)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The string is passed by reference as a BSTR with In and Out, so the component receives
        /// the caller's value and may replace it. Any replacement is copied back into the caller's
        /// variable after the call. For example, after ValidateUnlockCode(ref code), code holds
        /// whatever string the component left there. The bool result is separate from that
        /// write-back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809385)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ValidateUnlockCode([global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strUnlockCode);

        /// <summary>
        /// Five by-reference BSTR arguments, each In and Out, so the component can read and replace
        /// every one. The last two are marked optional with an empty-string default. Because this
        /// is a ComImport interface, C# lets callers omit them and drop the ref keyword; the
        /// compiler then passes temporaries and discards what the component writes into them.
        /// strInfo4 can only be given positionally if strInfo3 is, unless named arguments are used.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809386)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ValidateInternetCode([global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strLoginPassword, [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo1, [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo2, [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.DefaultParameterValue("")] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo3, [global::System.Runtime.InteropServices.Optional()] [global::System.Runtime.InteropServices.Out()] [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.DefaultParameterValue("")] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string strInfo4);

        /// <summary>
        /// A read-only 32-bit value, wider than the short OptionCode and ExtendedOptionCode. A
        /// reader that assigns it to a short must cast and may lose the upper bits.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027115)]
        int EnhancedOptionCode
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027115)]
            get;
        }

        /// <summary>
        /// A void method with no arguments. Like Validate, it reports only through the object's
        /// later state or through an exception raised from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809393)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Invalidate();

        /// <summary>
        /// A read-write BSTR property. Reading it always yields a fresh managed string, so
        /// comparing two reads with reference equality is false even when the text matches.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027122)]
        string Message
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027122)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027122)]
            set;
        }

        /// <summary>
        /// A read-write bool crossing as VARIANT_BOOL, with getter and setter sharing one DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027123)]
        bool DisplayExistingCode
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027123)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027123)]
            set;
        }

        /// <summary>
        /// Read-only. The component supplies this string, and no managed setter exists to change
        /// it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027125)]
        string Information1Value
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027125)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only string with the same marshaling as Information1Value. The two are distinct
        /// DispIds and slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027124)]
        string Information2Value
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027124)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DateTime crosses as an OLE Automation DATE, a double that counts days from the OLE base
        /// date with the fraction giving the time of day. A native value of 1.5 therefore arrives
        /// as noon on the day after the base. There is no setter, so it can only be read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027126)]
        global::System.DateTime ExpiryDate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027126)]
            get;
        }

        /// <summary>
        /// Returned as a BSTR string, not a DateTime, so any date arithmetic needs parsing by the
        /// caller. DateStamp below is the DateTime-typed read-only member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027127)]
        string TimeStamp
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027127)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A read-write bool marshaled as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027128)]
        bool HideManualUnlock
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027128)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027128)]
            set;
        }

        /// <summary>
        /// A parameterless method returning a VARIANT_BOOL as bool. It is a method slot, not a
        /// property, so every read means a new call into the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1610809408)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsValid();

        /// <summary>
        /// A bool read-write property with its own DispId. It is not tied on the managed side to
        /// the int Information1Visible declared earlier.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027130)]
        bool Information1IsVisible
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027130)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027130)]
            set;
        }

        /// <summary>
        /// Same VARIANT_BOOL get and put pair as Information1IsVisible, under the next DispId down.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027129)]
        bool Information2IsVisible
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027129)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027129)]
            set;
        }

        /// <summary>
        /// Both accessors are flagged FHidden. Hidden members still sit in the vtable in this order
        /// and cannot be dropped from the declaration without shifting later slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027137)]
        string ConnectionErrorMessage
        {
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.InteropServices.DispId(1745027137)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.DispId(1745027137)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A hidden read-write caption string. Together with Information4Caption, Information3Value
        /// and Information4Value it mirrors the first two information groups.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027144)]
        string Information3Caption
        {
            [global::System.Runtime.InteropServices.DispId(1745027144)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.DispId(1745027144)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A hidden BSTR property whose attribute order differs from Information3Caption's without
        /// any effect on how it is called.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027143)]
        string Information4Caption
        {
            [global::System.Runtime.InteropServices.DispId(1745027143)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.DispId(1745027143)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A hidden read-only string. ValidateInternetCode's optional strInfo3 argument is a
        /// separate by-ref parameter, not a write path into this property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027142)]
        string Information3Value
        {
            [global::System.Runtime.InteropServices.DispId(1745027142)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A hidden read-only BSTR, declared after Information3Value, which fixes its slot
        /// position.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027141)]
        string Information4Value
        {
            [global::System.Runtime.InteropServices.DispId(1745027141)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A hidden read-write bool crossing as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027140)]
        bool Information3IsVisible
        {
            [global::System.Runtime.InteropServices.DispId(1745027140)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.InteropServices.DispId(1745027140)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A hidden read-write bool, the fourth in the IsVisible series.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027139)]
        bool Information4IsVisible
        {
            [global::System.Runtime.InteropServices.DispId(1745027139)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.InteropServices.DispId(1745027139)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A read-only 32-bit int with no setter, so callers cannot reset it through this
        /// interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027138)]
        int UsageCount
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027138)]
            get;
        }

        /// <summary>
        /// A hidden read-write bool. Its getter and setter sit just before UserDefinedPath in slot
        /// order.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027147)]
        bool IsDefaultLocation
        {
            [global::System.Runtime.InteropServices.DispId(1745027147)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.InteropServices.DispId(1745027147)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A hidden read-write string property. The value is passed as a BSTR and is not checked or
        /// normalized on the managed side before it reaches the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027146)]
        string UserDefinedPath
        {
            [global::System.Runtime.InteropServices.DispId(1745027146)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.In()]
            [global::System.Runtime.InteropServices.DispId(1745027146)]
            [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A read-only DateTime converted from an OLE Automation DATE by the marshaler. As the last
        /// member, it takes the final vtable slot, so a new member can only be appended after it
        /// without shifting existing slots.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1745027145)]
        global::System.DateTime DateStamp
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1745027145)]
            get;
        }
    }
}
