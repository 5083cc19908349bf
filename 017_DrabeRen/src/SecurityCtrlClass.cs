/*
 * Declares a COM-imported license control whose methods have no managed body and are dispatched by
 * their DispId to the COM object. Callers use it to validate unlock and internet codes, read the
 * demo days left, check or reset license state, and show the control's dialog. Results can also
 * arrive through the LicenseCheckComplete and LicenseCheckFailed events.
 */
namespace DrabeRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes creating the class create the registered COM class.
    /// ComSourceInterfaces names the interface whose calls back from the object feed the two events
    /// below.
    /// </summary>
    [ComSourceInterfaces("DrabeRen.__SecurityCtrl\0\0"), ClassInterface(ClassInterfaceType.None), Guid("D87A57E7-81C3-11D5-97D8-0050BA8CAAD8"), ComImport, TypeLibType(TypeLibTypeFlags.FControl)]
    public class SecurityCtrlClass : _SecurityCtrl, SecurityCtrl, __SecurityCtrl_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809385)]
        public virtual extern bool ValidateUnlockCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strUnlockCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809360)]
        public virtual extern short DaysLeftInDemo();
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(1610809361)]
        public virtual extern bool ExitApplication();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809367)]
        public virtual extern bool VerifyLicense();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809386)]
        public virtual extern bool ValidateInternetCode([In, Out, MarshalAs(UnmanagedType.BStr)] ref string strLoginPassword, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo1, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strInfo2, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strInfo3, [In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string strInfo4);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809408)]
        public virtual extern bool IsValid();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809393)]
        public virtual extern void Invalidate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809359)]
        public virtual extern void DisplayDialogScreen();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809358)]
        public virtual extern void Validate();
        /// <summary>
        /// The event has no managed add or remove body, so subscribing is handled by COM interop
        /// rather than by a delegate field in this class.
        /// </summary>
        public virtual extern event __SecurityCtrl_LicenseCheckCompleteEventHandler LicenseCheckComplete;
        public virtual extern event __SecurityCtrl_LicenseCheckFailedEventHandler LicenseCheckFailed;
    }
}
