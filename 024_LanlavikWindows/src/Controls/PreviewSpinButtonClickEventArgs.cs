/*
 * Event arguments with a settable Handled flag that is false when constructed.
 */
using System.Windows;
using System;

namespace Lanlavik.Windows.Controls
{
    public class PreviewSpinButtonClickEventArgs : EventArgs
    {
        public bool Handled { get; set; }

        public PreviewSpinButtonClickEventArgs()
        {
            Handled = false;
        }
    }
}
