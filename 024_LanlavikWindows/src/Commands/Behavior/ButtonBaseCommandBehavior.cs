using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Commands.Behavior
{
    /// <summary>
    /// Implementation of <see cref="CommandBehavior"/> for <see cref="ButtonBase"/>.
    /// </summary>
    public class ButtonBaseCommandBehavior : FrameworkElementCommandBehavior
    {
        /// <summary>
        /// Gets the type of the element this behavior is attached to.
        /// </summary>
        /// <returns>The type of the element this behavior is attached to.</returns>
        protected override Type InternalGetType()
        {
            // Only ButtonBase elements get this behavior, which makes the cast in the update
            // method valid.
            return typeof(ButtonBase);
        }

        /// <summary>
        /// Called to update the can execute state of the control when the can execute trigger is explicit.
        /// </summary>
        /// <param name="frameworkElement">The framework element.</param>
        /// <param name="command">The command.</param>
        protected override void UpdateCanExecuteForCommandWithExplicitTrigger(FrameworkElement frameworkElement, Input.ExtendedCommand command)
        {
            // Makes the button ask its command again for CanExecute after its data context
            // changed.
            CommandSourceHelper.UpdateCanExecute((ButtonBase)frameworkElement);
        }
    }
}
