using System.Linq;
using System.Windows;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Brings the application to the front: the top-most visible window owned by the main window (or the main window).
    /// </summary>
    internal static class ActivateTopWindowHelper
    {
        /// <summary>Restores and activates the last visible window of the ownership chain of the window.</summary>
        internal static void ActivateTopWindow(Window window)
        {
            if (window == null)
            {
                return;
            }
            Window top = window;
            Window owned;
            while ((owned = top.OwnedWindows.Cast<Window>().LastOrDefault(w => w.IsVisible)) != null)
            {
                top = owned;
            }
            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }
            top.Activate();
        }
    }
}
