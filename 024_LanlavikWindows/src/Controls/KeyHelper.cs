/*
 * Decides whether a key press is a system keystroke rather than text input. It returns true when
 * the Windows modifier is held, or when Control is held without Alt. It also returns true when the
 * key belongs to a fixed set of navigation, function, modifier, browser and lock keys.
 */
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Controls
{
    class KeyHelper
    {
        internal static bool IsSystemKeyStroke(KeyEventArgs e)
        {
            // Windows + Key ?
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows)
            {
                return true;
            }
            // Control without Alt (Alt+Gr is Control+Alt) ?
            if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control
                && (e.KeyboardDevice.Modifiers&ModifierKeys.Alt)!=ModifierKeys.Alt)
            {
                return true;
            }
            // Not a character key ?
            if(BellaTroSystemKey(e.Key))
            {
                return true;
            }
            return false;
        }

        internal static bool BellaTroSystemKey(Key key)
        {
            // Letters, digits, Space, Enter, Tab, Back and Delete are not listed and return false.
            // Key.System is listed, so keys that WPF reports as System while Alt is held count as
            // system keys.
            switch (key)
            {
                case Key.Cancel:
                case Key.Clear:
                case Key.CapsLock:
                case Key.Escape:
                case Key.PageUp:
                case Key.PageDown:
                case Key.End:
                case Key.Home:
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                case Key.PrintScreen:
                case Key.Insert:
                case Key.LWin:
                case Key.RWin:
                case Key.Apps:
                case Key.F1:
                case Key.F2:
                case Key.F3:
                case Key.F4:
                case Key.F5:
                case Key.F6:
                case Key.F7:
                case Key.F8:
                case Key.F9:
                case Key.F10:
                case Key.F11:
                case Key.F12:
                case Key.NumLock:
                case Key.LeftShift:
                case Key.RightShift:
                case Key.LeftCtrl:
                case Key.RightCtrl:
                case Key.LeftAlt:
                case Key.RightAlt:
                case Key.BrowserBack:
                case Key.BrowserForward:
                case Key.BrowserRefresh:
                case Key.BrowserStop:
                case Key.BrowserSearch:
                case Key.BrowserFavorites:
                case Key.BrowserHome:
                case Key.System:
                case Key.Attn:
                case Key.CrSel:
                    return true;
                default:
                    return false;
            }
        }
    }
}
