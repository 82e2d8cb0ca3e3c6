using System.ComponentModel;

namespace Lanlavik
{
    /// <summary>
    /// Data of an event raised before a value changes; a handler sets Cancel to refuse the change.
    /// </summary>
    public class ValueChangingCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Event data for a change from <paramref name="oldValue"/> to <paramref name="newValue"/>.
        /// </summary>
        public ValueChangingCancelEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// The current value.
        /// </summary>
        public object OldValue { get; private set; }

        /// <summary>
        /// The value asked for.
        /// </summary>
        public object NewValue { get; private set; }
    }
}
