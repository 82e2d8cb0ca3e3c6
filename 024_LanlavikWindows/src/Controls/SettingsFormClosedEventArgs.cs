/*
 * Empty event data: raising it carries no information beyond the event itself.
 */
using System;

namespace Lanlavik.Windows.Controls
{
    public class SettingsFormClosedEventArgs : EventArgs
    {
        #region Constructors

        public SettingsFormClosedEventArgs()
        { }

        #endregion Constructors
    }
}
