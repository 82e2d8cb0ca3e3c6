using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Win32 functions of the user interface without side effect (keyboard mapping, monitors).
    /// </summary>
    internal static class SafeNativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern uint MapVirtualKey(uint uCode, uint uMapType);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszBuff, int cchBuff, uint wFlags);

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(HandleRef hwnd, int dwFlags);
    }
}
