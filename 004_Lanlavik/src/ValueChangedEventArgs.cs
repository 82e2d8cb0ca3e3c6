using System;

namespace Lanlavik
{
    /// <summary>
    /// Data of an event raised after a value changed: the value before and after.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Event data for a change from <paramref name="oldValue"/> to <paramref name="newValue"/>.
        /// </summary>
        public ValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// The value before the change.
        /// </summary>
        public object OldValue { get; private set; }

        /// <summary>
        /// The value after the change.
        /// </summary>
        public object NewValue { get; private set; }
    }
}
