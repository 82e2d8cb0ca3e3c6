using System;

namespace Lanlavik.Windows.Lookups.Internal
{
    /// <summary>
    /// Arguments of the creation of a new item from a text the lookup does not know.
    /// </summary>
    public class UnknownValueToNewItemArgs : EventArgs
    {
        /// <summary>
        /// True to cancel the typed value instead of keeping it (false by default).
        /// </summary>
        public bool CancelValue { get; set; }
    }
}
