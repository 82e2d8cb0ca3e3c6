using Lanlavik.Windows.Controls.Internal;
using System;
using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Respresents the focus behavior for the framework element
    /// </summary>
    public class FrameworkElementFocusManagerBehavior : FocusManagerBehavior
    {
        /// <summary>
        /// Returns the type of visual element handled by the focus manager behavior
        /// </summary>
        /// <returns>Return the visual element type</returns>
        protected override Type InternalGetType()
        {
            return typeof(FrameworkElement);
        }

        /// <summary>
        /// Restore the focused element.
        /// </summary>
        /// <typeparam name="TUIElement">Type of next visual element</typeparam>
        /// <param name="context">Context of the focus manager</param>
        /// <param name="nextVisualElement">Recalculated element (no need for the moment)</param>
        /// <returns>True when success of the restore otherwise false</returns>
        public override bool RestoreContext<TUIElement>(FocusManagerContext context, out TUIElement nextVisualElement)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            nextVisualElement = default(TUIElement);
            // Elements that are not a FrameworkElement are left alone and the restore reports
            // failure.
            FrameworkElement element = context.Element as FrameworkElement;
            if (element != null)
            {
                // Brought into view before focusing so an element outside the visible area is
                // scrolled to first.
                element.BringIntoView();
                return element.Focus();
            }
            return false;
        }

        /// <summary>
        /// Give the focus to the visual element
        /// </summary>
        /// <param name="visualElement">Visual element to give the focus</param>
        /// <returns>True when success of the focused element otherwise false</returns>
        public override bool Focus(DependencyObject visualElement)
        {
            // Throws InvalidCastException when the element is not a FrameworkElement.
            return ((FrameworkElement)visualElement).Focus();
        }
    }
}
