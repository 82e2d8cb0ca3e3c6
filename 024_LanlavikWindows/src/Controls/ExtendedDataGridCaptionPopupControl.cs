/*
 * Declares a content control for the grid caption popup with no behavior beyond ContentControl.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
        internal class ExtendedDataGridCaptionPopupControl : System.Windows.Controls.ContentControl
        {
                public ExtendedDataGridCaptionPopupControl() { }
        }
}
