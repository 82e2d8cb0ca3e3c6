namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// Window messages that the native application's hook and message filter look at.
    /// </summary>
    internal enum WinMsg
    {
        WM_SETFOCUS = 0x0007,
        WM_PAINT = 0x000F,
        WM_NCLBUTTONDOWN = 0x00A1,
        WM_KEYDOWN = 0x0100,
        WM_SYSKEYDOWN = 0x0104,
        WM_SYSKEYUP = 0x0105,
        WM_SYSCHAR = 0x0106,
        WM_KEYLAST = 0x0108,
        WM_MOUSEMOVE = 0x0200,
        WM_ENTERMENULOOP = 0x0211,
        /// <summary>Private message (WM_USER + 0x100) that the native side reads as "sync the focus".</summary>
        WM_DUMMYFOCUS = 0x0500,
        /// <summary>Private message (WM_USER + 0x101) that the native side ignores.</summary>
        WM_DUMMY = 0x0501
    }

    /// <summary>
    /// Virtual-key codes that the message filter tests.
    /// </summary>
    internal enum VirtualKeyStates
    {
        VK_TAB = 0x09,
        VK_SHIFT = 0x10,
        VK_CONTROL = 0x11,
        VK_MENU = 0x12,
        VK_F10 = 0x79
    }
}
