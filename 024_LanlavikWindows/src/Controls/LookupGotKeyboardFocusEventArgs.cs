/*
 * Keyboard focus-changed event args that add a writable ShowLookup flag, false unless set, so a
 * handler can carry that choice along with the focus change.
 */
using System.Windows.Input;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public class LookupGotKeyboardFocusEventArgs : KeyboardFocusChangedEventArgs
    {
        private bool _showLookup = false;
        public LookupGotKeyboardFocusEventArgs(KeyboardDevice keyboard, int timestamp, IInputElement oldFocus, IInputElement newFocus)
            : base(keyboard, timestamp, oldFocus, newFocus)
        {
        }
        public bool ShowLookup
        {
            get { return _showLookup; }
            set { _showLookup = value; }
        }
    }
}
