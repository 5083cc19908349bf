/*
 * Declares SecurityCtrl___v3, a COM-imported interface with no managed implementation: each call
 * goes through the runtime-callable wrapper to the COM object the caller holds. Its members are a
 * few actions (Validate, VerifyLicense, ValidateUnlockCode, ValidateInternetCode, Invalidate,
 * IsValid and others) plus properties that are read-write, read-only or, for SuppressUnlockScreen,
 * write-only, each bound to a fixed dispatch identifier. Strings cross as BSTR, flags as
 * VARIANT_BOOL and dates as OLE Automation DATE values. The interface is treated as dual, so the
 * vtable slots follow declaration order, and members must keep their present sequence and
 * signatures.
 */
namespace DrabeRen {
    
    
    /// <summary>
    /// The short argument is read as TypeLibTypeFlags, where 16 is FHidden. Object browsers and
    /// tools that honor type library flags therefore hide the interface, while code can still cast
    /// a COM object to it and call every member normally.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    [System.Runtime.InteropServices.GuidAttribute("00FA7AC7-F2CA-4FF8-A0C0-32A1B6CD9CC8")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface SecurityCtrl___v3 {
        
        /// <summary>
        /// Takes and returns nothing, so a caller sees the outcome only through later property
        /// reads. Without PreserveSig, a failing HRESULT from the object is raised as a managed
        /// exception instead of being returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809358)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Validate();
        
        
        /// <summary>
        /// Void with no arguments. The call blocks until the COM object returns, and for an object
        /// living in a single-threaded apartment it is marshalled to that apartment's thread.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809359)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DisplayDialogScreen();
        
        
        /// <summary>
        /// Returns a 16-bit signed value, so results lie between -32768 and 32767; widening to int
        /// is lossless, but narrowing to byte needs a range check first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809360)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        short DaysLeftInDemo();
        
        
        /// <summary>
        /// The bool result is marshalled as VARIANT_BOOL by default in COM interop, where 0
        /// converts to false and the standard true value -1 converts to true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809361)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        bool ExitApplication();
        
        
        /// <summary>
        /// The property and both of its accessors carry the same DispId, which is how COM pairs a
        /// get with a put. Changing one of them without the others makes late-bound reads and
        /// writes reach different members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
        string ServerAddress {
            [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter also uses this property's DispId, so a late-bound assignment and a
            // late-bound read address the same member.
            [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Same read-write BSTR shape as ServerAddress. A null assigned here reaches the component
        /// as a null BSTR, which COM convention treats the same as an empty string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
        string ServerFile {
            [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027084)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Each get converts the returned BSTR into a fresh managed string. Two reads of an
        /// unchanged value are therefore equal by value, but they are not the same reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
        string UnlockDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027083)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property with its own DispId. Assigning and then reading back returns
        /// whatever text the object holds at the time of the read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
        string LocalDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027082)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property like the other dialog strings; the value goes in as an In-only
        /// copy, so later changes to the managed variable do not reach the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
        string InternetDialog {
            [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027081)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A 32-bit int crosses as a plain four-byte integer with no conversion, so any value from
        /// int.MinValue to int.MaxValue passes through unchanged in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
        int VersionNumber {
            [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter takes the int by value; the In attribute only makes the one-way direction
            // explicit.
            [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property. Because it is marshalled by copy, the object keeps its own
        /// string and does not hold a reference to the managed one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
        string ValidateKey1 {
            [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027079)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Same get/put BSTR pair as ValidateKey1 but under a separate DispId, so the two values
        /// are independent members of the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
        string ValidateKey2 {
            [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027078)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A 16-bit signed property. Assigning a wider value requires an explicit cast that wraps
        /// in unchecked code: for example, (short)40000 gives 40000 - 65536 = -25536, and that
        /// negative number is what the object receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
        short DemoPeriod {
            [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027077)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Marshalled as VARIANT_BOOL: assigning true sends -1 and false sends 0. On read, zero
        /// converts back to false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        bool IsDemo {
            [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-write flag with the same VARIANT_BOOL conversion as IsDemo, held under its own
        /// DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
        bool UseWebComponent {
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027075)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Unlike Validate, this returns a VARIANT_BOOL result. A failure HRESULT still surfaces as
        /// an exception rather than as a false return.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809367)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool VerifyLicense();
        
        
        /// <summary>
        /// Only a getter is declared, so assigning this property is a compile error. The text
        /// returned is whatever the object reports at the moment of the read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
        string VerifyErrDescription {
            [System.Runtime.InteropServices.DispIdAttribute(1745027074)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only 16-bit value. The object sets it, and managed code can only observe it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
        short VerifyErrNumber {
            [System.Runtime.InteropServices.DispIdAttribute(1745027073)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The option codes differ in width: OptionCode and ExtendedOptionCode are short, while
        /// EnhancedOptionCode is int, so code that combines them must widen the short values first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
        short OptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027072)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Only a setter is declared, so C# can assign this flag but never read it back; an
        /// expression that reads the property does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
        bool SuppressUnlockScreen {
            [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only 16-bit value whose getter is flagged hidden. It can still be read in code even
        /// though browsers do not list it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027097)]
        short ExtendedOptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027097)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
        }
        
        /// <summary>
        /// Read-write BSTR property; a null assigned here arrives at the object as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
        string FingerPrintCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027105)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property. Each get returns a newly built managed string copied from the
        /// object's BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
        string UnlockCodeCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027104)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property with its own DispId, separate from the LoginPassword value
        /// further down.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
        string LoginPasswordCaption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027103)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DispIds in this block run downward as declaration goes on (Information1Caption is one
        /// above Information2Caption), while vtable slots run upward. The two orders are unrelated,
        /// and neither may be "corrected" to match the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
        string Information1Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027102)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property, marshalled the same way as Information1Caption.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
        string Information2Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027101)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// An int property whose name stem matches the bool Information1IsVisible, but with a
        /// different DispId and type, so the object treats them as separate members. Both of its
        /// accessors are flagged hidden.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
        int Information1Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            // The hidden setter sends the int by value; assigning it has no effect on
            // Information1IsVisible unless the object links the two itself.
            [System.Runtime.InteropServices.DispIdAttribute(1745027100)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Hidden int counterpart of Information2IsVisible, with the same shape and marshalling as
        /// Information1Visible.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
        int Information2Visible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027099)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property; each read builds a new managed string from the returned BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
        string MsgboxTitle {
            [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027098)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property. Each get produces a new managed string, which stays in managed
        /// memory until it is collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
        string LoginPassword {
            [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027106)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IndexerName makes this parameterised property appear as Fingerprint to COM and to other
        /// .NET languages, while C# reads it with indexer syntax such as ctrl[true] or ctrl[false].
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Fingerprint")]
        [System.Runtime.InteropServices.DispIdAttribute(1745027107)]
        string this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] bool bolFormated] {
            [System.Runtime.InteropServices.DispIdAttribute(1745027107)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// strUnlockCode is by reference with In and Out: the caller's string goes in as a BSTR,
        /// and on return the variable is overwritten with the BSTR the object leaves there. The
        /// argument must therefore be an assignable variable, and its value after the call may
        /// differ from the one passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809385)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ValidateUnlockCode(
                    [System.Runtime.InteropServices.In()] 
                    [System.Runtime.InteropServices.Out()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strUnlockCode);
        
        
        /// <summary>
        /// All five strings are in-out BSTRs, so every variable may come back changed. strInfo3 and
        /// strInfo4 are optional with an empty-string default; a C# caller omitting them gets a
        /// temporary holding "", and whatever the object writes into that temporary is discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ValidateInternetCode(
                    [System.Runtime.InteropServices.In()] 
                    [System.Runtime.InteropServices.Out()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strLoginPassword, 
                    [System.Runtime.InteropServices.In()] 
                    [System.Runtime.InteropServices.Out()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strInfo1, 
                    [System.Runtime.InteropServices.In()] 
                    [System.Runtime.InteropServices.Out()] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strInfo2, 
                    [System.Runtime.InteropServices.In()] 
                    [System.Runtime.InteropServices.Out()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strInfo3, 
                    [System.Runtime.InteropServices.In()] 
                    [System.Runtime.InteropServices.Out()] 
                    [System.Runtime.InteropServices.OptionalAttribute()] 
                    [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string strInfo4);
        
        
        /// <summary>
        /// Read-only 32-bit value. Unlike the two short option codes, it can hold values beyond
        /// 32767 without wrapping.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027115)]
        int EnhancedOptionCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027115)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Void with no arguments. As with the other void actions, its effect can be seen only
        /// through later reads, and a failing HRESULT is thrown as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Invalidate();
        
        
        /// <summary>
        /// Read-write BSTR property; the set is one-way and the get returns a fresh managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
        string Message {
            [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027122)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-write VARIANT_BOOL flag: setting true sends -1 and false sends 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
        bool DisplayExistingCode {
            [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027123)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only string: there is no setter, so managed code cannot supply this value and only
        /// reads what the object holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027125)]
        string Information1Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027125)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only counterpart of Information1Value under its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027124)]
        string Information2Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027124)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// DateTime crosses as an OLE Automation DATE, a double converted as by
        /// DateTime.FromOADate. The result has DateTimeKind.Unspecified, so no time-zone conversion
        /// is applied on the way in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027126)]
        System.DateTime ExpiryDate {
            [System.Runtime.InteropServices.DispIdAttribute(1745027126)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Unlike ExpiryDate and DateStamp, this comes back as text rather than DateTime, so any
        /// parsing and culture handling is left to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027127)]
        string TimeStamp {
            [System.Runtime.InteropServices.DispIdAttribute(1745027127)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-write VARIANT_BOOL flag with a getter and a setter under one DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
        bool HideManualUnlock {
            [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027128)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// A method rather than a property, so each call invokes the object afresh. The
        /// VARIANT_BOOL result converts to false only for zero.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809408)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsValid();
        
        
        /// <summary>
        /// Bool counterpart of the hidden int Information1Visible; the two are distinct members
        /// with different DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
        bool Information1IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027130)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Bool counterpart of the hidden int Information2Visible, marshalled as VARIANT_BOOL in
        /// both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
        bool Information2IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027129)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-write BSTR property with both accessors flagged hidden, so it is missing from
        /// browsers but can be used in code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
        string ConnectionErrorMessage {
            [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027137)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Hidden read-write BSTR property. Here too the DispId is one above the next member's,
        /// while the slot is one below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
        string Information3Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027144)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Hidden read-write BSTR property paired with Information3Caption.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
        string Information4Caption {
            [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027143)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Hidden and read-only: code can read the string, but there is no setter to assign one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027142)]
        string Information3Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027142)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Hidden read-only string, marshalled like Information3Value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027141)]
        string Information4Value {
            [System.Runtime.InteropServices.DispIdAttribute(1745027141)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Hidden read-write VARIANT_BOOL flag. Unlike the first two information slots, there is no
        /// int Visible counterpart for slots three and four.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
        bool Information3IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027140)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Hidden read-write flag paired with Information3IsVisible.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
        bool Information4IsVisible {
            [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027139)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Read-only 32-bit count returned without conversion; managed code has no way to set it
        /// through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027138)]
        int UsageCount {
            [System.Runtime.InteropServices.DispIdAttribute(1745027138)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Hidden read-write VARIANT_BOOL flag; hiding affects only browsers, not how code binds to
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
        bool IsDefaultLocation {
            [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027147)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Hidden read-write BSTR property. A null assigned here is sent as a null BSTR, not as a
        /// missing argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
        string UserDefinedPath {
            [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1745027146)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only DateTime converted from an OLE Automation DATE like ExpiryDate; the value
        /// arrives with DateTimeKind.Unspecified.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027145)]
        System.DateTime DateStamp {
            [System.Runtime.InteropServices.DispIdAttribute(1745027145)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
