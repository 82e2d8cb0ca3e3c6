using System;
using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.Windows.Commands.Behavior
{
    /// <summary>
    /// Implementation of <see cref="CommandBehavior"/> for <see cref="FrameworkElement"/>.
    /// </summary>
    public abstract class FrameworkElementCommandBehavior : Controls.CommandBehavior
    {
        /// <summary>
        /// Called when the <see cref="FrameworkElement"/> is attached.
        /// </summary>
        /// <param name="frameworkElement">The <see cref="FrameworkElement"/>.</param>
        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            if (frameworkElement == null)
            {
                throw new ArgumentNullException("frameworkElement");
            }

            // OnDetach must remove this same handler, otherwise the element keeps the behavior
            // alive.
            frameworkElement.DataContextChanged += DataContextChanged;
        }

        /// <summary>
        /// Called when the <see cref="FrameworkElement"/> is detached.
        /// </summary>
        /// <param name="frameworkElement">The <see cref="FrameworkElement"/>.</param>
        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            if (frameworkElement == null)
            {
                throw new ArgumentNullException("frameworkElement");
            }

            frameworkElement.DataContextChanged -= DataContextChanged;
        }

        /// <summary>
        /// Commands whose can-execute trigger is explicit are not re-queried by WPF on their own,
        /// so a data context swap would leave the control enabled or disabled for the old data.
        /// </summary>
        private void DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement frameworkElement = (FrameworkElement)sender;

            // Runs only when a previous data context existed; the first assignment from null skips
            // the refresh.
            if (e.OldValue != null)
            {
                IEnumerable<Input.ExtendedCommand> commands = CommandSourceHelper.GetExtendedCommands(frameworkElement);
                foreach (Input.ExtendedCommand command in commands)
                {
                    if (command.CanExecuteTrigger == Input.CanExecuteTrigger.Explicit)
                    {
                        UpdateCanExecuteForCommandWithExplicitTrigger(frameworkElement, command);
                    }
                }
            }
        }

        /// <summary>
        /// Called to update the can execute state of the control when the can execute trigger is explicit.
        /// </summary>
        /// <param name="frameworkElement">The framework element.</param>
        /// <param name="command">The command.</param>
        protected abstract void UpdateCanExecuteForCommandWithExplicitTrigger(FrameworkElement frameworkElement, Input.ExtendedCommand command);
    }
}
