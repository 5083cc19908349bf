namespace DrabeRen
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The control as callers name it: its dual interface and its events, created as
    /// SecurityCtrlClass.
    /// </summary>
    [ComImport, Guid("2F73B328-E3B9-48F9-89D1-11DB4D1DF586"), CoClass(typeof(SecurityCtrlClass))]
    public interface SecurityCtrl : _SecurityCtrl, __SecurityCtrl_Event
    {
    }
}
