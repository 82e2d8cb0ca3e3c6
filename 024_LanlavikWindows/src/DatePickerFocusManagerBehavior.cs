using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using System;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows
{
	/// <summary>
	/// DatePickerFocusManagerBehavior to behave like a textbox
	/// </summary>
	public class DatePickerFocusManagerBehavior : FrameworkElementFocusManagerBehavior
	{
		/// <summary>
		/// Gets the type handled by this behavior.
		/// </summary>
		/// <returns>The Type</returns>
		protected override Type InternalGetType()
		{
			return typeof(DatePicker);
		}

		/// <summary>
		/// Restores the context by moving the focus on the specified element.
		/// </summary>
		/// <typeparam name="TUIElement">The type of element.</typeparam>
		/// <param name="context">The context.</param>
		/// <param name="nextVisualElement">The next visual element.</param>
		/// <returns><c>true</c> if focus has been restored on the specified element; <c>false</c> otherwise.</returns>
		/// <exception cref="System.ArgumentNullException">context</exception>
		public override bool RestoreContext<TUIElement>(FocusManagerContext context, out TUIElement nextVisualElement)
		{
            if (context == null)
                throw new ArgumentNullException("context");

			nextVisualElement = default(TUIElement);

			// Context elements that are not FrameworkElements are not focused, and the method
			// returns false.
			FrameworkElement visualElement = context.Element as FrameworkElement;

			if (visualElement != null)
			{
				visualElement.BringIntoView();

				bool isFocused = false;

				// Only an ExtendedDatePicker exposes its inner text box. Any other FrameworkElement
				// is not focused.
				ExtendedDatePicker extendedPicker = visualElement as ExtendedDatePicker;
				DatePickerTextBox textbox = extendedPicker != null ? extendedPicker.TextBox : null;
				if (textbox != null)
				{
					// Focus goes to the inner text box so that the picker takes typing like a text
					// box. The result reports whether focus was taken.
					isFocused = textbox.Focus();
				}

				return isFocused;
			}

			return false;
		}

		/// <summary>
		/// Moves the focus.
		/// </summary>
		/// <param name="visualElement">The visual element.</param>
		/// <returns><c>true</c> if focus has been moved; otherwise <c>false</c></returns>
		/// <exception cref="System.ArgumentNullException">visualElement</exception>
		public override bool Focus(DependencyObject visualElement)
		{
			// Focus moves to the next element inside the picker. Passing anything that is not a
			// DatePicker throws an InvalidCastException.
			return ((DatePicker)visualElement).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
		}
	}
}
