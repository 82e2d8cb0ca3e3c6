/*
 * Key gesture marked as IExtendedInputGesture so it can be passed to ExtendedCommand constructors,
 * whose gesture matching calls the inherited KeyGesture.Matches; each constructor only forwards
 * its arguments to KeyGesture.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
namespace Lanlavik.Windows.Input
{
	public class ExtendedKeyGesture : KeyGesture, IExtendedInputGesture
	{
		public ExtendedKeyGesture(Key key) : base(key)
		{
		}

		public ExtendedKeyGesture(Key key, ModifierKeys modifiers) : base(key, modifiers)
		{
		}

		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
		public ExtendedKeyGesture(Key key, ModifierKeys modifiers, string displayString) : base(key, modifiers, displayString)
		{
		}
	}
}
