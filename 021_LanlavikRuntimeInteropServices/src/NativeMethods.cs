/*
 * Declares user32 functions for window focus, parent–child tests, message sending and a message
 * loop. Each BOOL result is marshalled as a 4-byte Win32 BOOL.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// User32 calls used by the native control host and the native application's message filter.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsChild(IntPtr hWndParent, IntPtr hWnd);

        /// <summary>
        /// PostMessage queues the message and returns at once, while SendMessage waits for the
        /// window procedure's result.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// In a message loop, TranslateMessage turns key messages into character messages before
        /// DispatchMessage delivers the message.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool TranslateMessage(ref MSG msg);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr DispatchMessage(ref MSG msg);
    }
}
