/*
 * Moves keyboard focus to the element tree when a focused repeat button becomes disabled, so focus
 * is not left on a disabled control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Controls;
using System.Windows.Threading;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Logique d'interaction pour PamlDesignerControl.xaml
    /// </summary>
    public partial class PamlDesignerControl : UIControl
    {
		private void ExtendedButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Only the change to disabled matters.
			if((bool)e.NewValue == false && ((ExtendedRepeatButton)sender).IsFocused)
			{
				UIFocusManager.SetFocus(xPamlDesignerElementsTreeview);
			}
		}
    }
}
