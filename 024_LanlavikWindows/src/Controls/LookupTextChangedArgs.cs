namespace Lanlavik.Windows.Controls
{
    using System;

    /// <summary>
    /// Data of a change of a lookup's selected text: the old and new text, what changed it, and whether the selection
    /// is being cleared.
    /// </summary>
    public class LookupTextChangedArgs : EventArgs
    {
        public LookupTextChangedArgs(string oldValue, string newValue, LookupTextChangeTrigger trigger, bool isClearingSelectedText)
        {
            OldValue = oldValue;
            NewValue = newValue;
            Trigger = trigger;
            IsClearingSelectedText = isClearingSelectedText;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }

        public LookupTextChangeTrigger Trigger { get; private set; }

        public bool IsClearingSelectedText { get; private set; }
    }
}
