using System;
using System.Runtime.InteropServices;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Orders
{
    /// <summary>
    /// Win32 calls used to bring the app's window back to the front after RALRITO starts.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int HWND_BROADCAST = 0xffff;
        internal static readonly int WM_ACTIVATE_INSTANCE = RegisterWindowMessage("WM_ACTIVATE_INSTANCE");

        [DllImport("user32", CharSet = CharSet.Unicode)]
        internal static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessage(string message);
    }
}
