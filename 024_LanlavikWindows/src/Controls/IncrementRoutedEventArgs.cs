using System.Windows;

using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Contains arguments for the increment events.
    /// </summary>
    public class IncrementRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Fixed at construction; the public parameterless constructor is hidden so every instance
        /// carries an action.
        /// </summary>
        private readonly GradualAction _action;

        /// <summary>
        /// Prevents the default instance of the <see cref="IncrementRoutedEventArgs"/> class from being created.
        /// </summary>
        private IncrementRoutedEventArgs()
            : base()
        { }

        /// <summary>
        /// Creates the arguments without a source; RaiseEvent then sets the source to the raising
        /// element.
        /// </summary>
        internal IncrementRoutedEventArgs(GradualAction action, RoutedEvent routedEvent)
            : this(action, routedEvent, null) { }

        internal IncrementRoutedEventArgs(GradualAction action, RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
            _action = action;
        }

        /// <summary>
        /// Gets the gradual action.
        /// </summary>
        /// <value>The gradual action.</value>
        public GradualAction Action
        {
            get { return _action; }
        }
    }
}
