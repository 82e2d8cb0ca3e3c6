namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// What a command source of one kind of element does besides WPF's own command handling (for example asking its
    /// command again whether it can run when its data changes); behaviors are registered for the type they handle and
    /// attached once to the command sources bound through a CommandLink.
    /// </summary>
    public abstract class CommandBehavior
    {
        private static readonly Dictionary<Type, CommandBehavior> _behaviors = new Dictionary<Type, CommandBehavior>();

        private static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsCommandBehaviorAttached", typeof(bool), typeof(CommandBehavior), new PropertyMetadata(false));

        /// <summary>
        /// Registers <paramref name="behavior"/> for its element type; a later one for the same type replaces it.
        /// </summary>
        public static void RegisterBehavior(CommandBehavior behavior)
        {
            if (behavior == null)
            {
                throw new ArgumentNullException("behavior");
            }
            lock (_behaviors)
            {
                _behaviors[behavior.InternalGetType()] = behavior;
            }
        }

        /// <summary>
        /// The behavior registered for the type of <paramref name="element"/> or, failing that, for its nearest base
        /// type; null when none.
        /// </summary>
        internal static CommandBehavior GetBehavior(DependencyObject element)
        {
            if (element == null)
            {
                return null;
            }
            lock (_behaviors)
            {
                for (Type type = element.GetType(); type != null; type = type.BaseType)
                {
                    CommandBehavior behavior;
                    if (_behaviors.TryGetValue(type, out behavior))
                    {
                        return behavior;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Attaches the behavior to <paramref name="frameworkElement"/> once.
        /// </summary>
        internal void Attach(FrameworkElement frameworkElement)
        {
            if ((bool)frameworkElement.GetValue(IsAttachedProperty))
            {
                return;
            }
            frameworkElement.SetValue(IsAttachedProperty, true);
            OnAttach(frameworkElement);
        }

        /// <summary>
        /// The type of element handled (derived types included).
        /// </summary>
        protected abstract Type InternalGetType();

        /// <summary>
        /// Called when the behavior is attached to an element.
        /// </summary>
        protected abstract void OnAttach(FrameworkElement frameworkElement);

        /// <summary>
        /// Called when the behavior is detached from an element.
        /// </summary>
        protected abstract void OnDetach(FrameworkElement frameworkElement);
    }
}
