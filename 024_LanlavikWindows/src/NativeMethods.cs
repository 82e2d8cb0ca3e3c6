using System.Runtime.InteropServices;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Win32 messages and functions of the user interface.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int WM_KEYDOWN = 0x0100;

        [DllImport("user32.dll")]
        internal static extern void PostQuitMessage(int nExitCode);
    }
}
