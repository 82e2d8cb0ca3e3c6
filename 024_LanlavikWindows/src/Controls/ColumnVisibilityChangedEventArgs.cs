namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Windows;

    /// <summary>
    /// Data of a change of a grid column's visibility.
    /// </summary>
    public class ColumnVisibilityChangedEventArgs : EventArgs
    {
        public ColumnVisibilityChangedEventArgs(Visibility oldVisibility, Visibility newVisibility)
        {
            OldVisibility = oldVisibility;
            NewVisibility = newVisibility;
        }

        public Visibility OldVisibility { get; private set; }

        public Visibility NewVisibility { get; private set; }
    }
}
