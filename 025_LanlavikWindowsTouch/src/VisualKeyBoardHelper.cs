using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// Pilote le clavier visuel de Windows (osk.exe) : lancement, restauration et réduction de sa fenêtre.
    /// </summary>
    public static class VisualKeyBoardHelper
    {
        private const string KeyboardProcessName = "osk";
        private const int SW_MINIMIZE = 6;
        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private static Process FindKeyboard()
        {
            return Process.GetProcessesByName(KeyboardProcessName).FirstOrDefault(p => p.MainWindowHandle != IntPtr.Zero);
        }

        /// <summary>
        /// Lance le clavier visuel, ou restaure sa fenêtre s'il tourne déjà.
        /// </summary>
        public static void StartOrRestore()
        {
            Process keyboard = FindKeyboard();
            if (keyboard != null)
                ShowWindow(keyboard.MainWindowHandle, SW_RESTORE);
            else if (!Process.GetProcessesByName(KeyboardProcessName).Any())
                Process.Start(KeyboardProcessName + ".exe");
        }

        /// <summary>
        /// Réduit la fenêtre du clavier visuel s'il tourne.
        /// </summary>
        public static void Minimize()
        {
            Process keyboard = FindKeyboard();
            if (keyboard != null)
                ShowWindow(keyboard.MainWindowHandle, SW_MINIMIZE);
        }

        /// <summary>
        /// Indique si le clavier doit être caché : le focus n'est pas passé à une autre zone de saisie de texte.
        /// </summary>
        public static bool needHideKeyboard()
        {
            return !(Keyboard.FocusedElement is TextBoxBase || Keyboard.FocusedElement is PasswordBox);
        }
    }
}
