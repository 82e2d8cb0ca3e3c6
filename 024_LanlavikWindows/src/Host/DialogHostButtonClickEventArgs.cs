using System;
using System.Windows;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// Event Arguments used by the <see cref="DialogHost.DialogHostButtonClickEvent">ButtonClickEvent</see> event
    /// </summary>
    public class DialogHostButtonClickEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        internal DialogHostButtonClickEventArgs(DialogHostFlags action, DialogResult result)
            : this(DialogHost.DialogHostButtonClickEvent, action, result)
        {

        }

        /// <summary>
        /// Create a new instance of the DialogHostButtonClickEventArgs class having the specified event Id
        /// </summary>
        /// <param name="id"></param>
        public DialogHostButtonClickEventArgs(RoutedEvent id, DialogHostFlags action, DialogResult result)
        {
            // A routed event id is required, because RoutedEventArgs uses it to route the event
            // and to pick which handlers run.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            this.RoutedEvent = id;
            this.Action = action;
            this.DialogResult = result;
        }

        /// <summary>
        /// Handlers for this event must be DialogHostButtonClickEventHandler delegates; any other
        /// delegate type makes this cast throw InvalidCastException.
        /// </summary>
        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            var custom = (DialogHostButtonClickEventHandler)genericHandler;
            custom(genericTarget, this);
        }

        /// <summary>
        /// Gets or sets the action to do when the button is clicked
        /// </summary>
        public DialogHostFlags Action { get; private set; }

        /// <summary>
        /// Gets or sets the dialog result code
        /// </summary>
        public DialogResult DialogResult { get; set; }
    }
}
