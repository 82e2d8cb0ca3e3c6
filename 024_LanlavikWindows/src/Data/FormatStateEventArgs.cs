/*
 * Event data for loading and saving a MainFormatState. The save variant also holds the last saved
 * state and reports whether the two differ.
 */
using Lanlavik.Data.FormatState;
using System.Windows;
using System;

namespace Lanlavik.Windows.Data
{
    public abstract class FormatStateEventArgs : EventArgs
    {
        public virtual MainFormatState MainFormatState { get; set; }
    }

    public class LoadFormatStateEventArgs : FormatStateEventArgs
    {
        public override MainFormatState MainFormatState { get; set; }
    }

    public sealed class SaveFormatStateEventArgs : FormatStateEventArgs
    {
        public override MainFormatState MainFormatState { get; set; }

        public MainFormatState LastMainFormatState { get; set; }

        /// <summary>
        /// True when UIFormatStateManager.CompareFormatStates reports that the current and last
        /// states do not match.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return !UIFormatStateManager.CompareFormatStates(MainFormatState, LastMainFormatState);
            }
        }

        /// <summary>
        /// Rejects a null state with a plain Exception; LastMainFormatState starts null and is set
        /// separately.
        /// </summary>
        public SaveFormatStateEventArgs(MainFormatState _MainFormatState)
        {
            if (_MainFormatState == null)
            {
                throw new Exception("MainFormatState cannot be null");
            }
            MainFormatState = _MainFormatState;
        }
    }
}
