/*
 * Mouse gesture marked as IExtendedInputGesture so it can be attached to an ExtendedCommand; each
 * constructor only forwards its arguments to MouseGesture.
 */
using System.Windows;
using System.Windows.Input;
namespace Lanlavik.Windows.Input
{
	public class ExtendedMouseGesture : MouseGesture, IExtendedInputGesture
    {
        public ExtendedMouseGesture()
		{
		}

        public ExtendedMouseGesture(MouseAction mouseAction) : base(mouseAction)
		{
		}

        public ExtendedMouseGesture(MouseAction mouseAction, ModifierKeys modifiers) : base(mouseAction, modifiers)
		{
		}
	}
}
