/*
 * Keyboard helpers for WPF key events: one detects a pressed space key, the other tests whether a
 * key produces a digit by translating it to a character using the current keyboard state.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Text;

namespace Lanlavik.Windows.Controls
{
	public static class KeyboardHelper
	{
		public static bool IsSpaceKeyDown(RoutedEventArgs e)
		{
			System.Windows.Input.KeyEventArgs args = e as KeyEventArgs;
			// True only for a KeyEventArgs whose key is Space and whose state includes Down; any
			// other routed event args give false.
			if (args != null && (args.KeyStates & KeyStates.Down) == KeyStates.Down && args.Key == Key.Space)
				return true;
			return false;
		}
		public static bool IsNumericKeyPress(KeyEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");
			bool result = false;
			// '\0', returned for keys that translate to no character, is not a digit, so such keys
			// count as non-numeric.
			char c = KeyboardHelper.GetCharFromKey(e.Key);
			if (Char.IsDigit(c))
				result = true;
			return result;
		}
		internal static char GetCharFromKey(Key key)
		{
			char ch = '\0';
			int virtualKey = KeyInterop.VirtualKeyFromKey(key);
			byte[] keyboardState = new byte[256];
			UnsafeNativeMethods.GetKeyboardState(keyboardState);
			uint scanCode = SafeNativeMethods.MapVirtualKey((uint)virtualKey, 0);
			StringBuilder stringBuilder = new StringBuilder(2);
			int result = SafeNativeMethods.ToUnicode((uint)virtualKey, scanCode, keyboardState, stringBuilder, stringBuilder.Capacity, 0);
			// A result of -1 or 0 leaves '\0'; any other result returns the first buffered
			// character, even when more than one was produced.
			switch (result)
			{
				case -1:
					break;
				case 0:
					break;
				case 1:
					ch = stringBuilder[0];
					break;
				default:
					ch = stringBuilder[0];
					break;
			}
			return ch;
		}
	}
}
