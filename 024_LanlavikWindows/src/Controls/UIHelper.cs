using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using IWinForms = System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Utility class that know how to work on UIElement
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Recherche dans la hierarchie visuelle un parent du type spécifié.
        /// Si non trouvé, retourne null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        public static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            // The walk starts at the element itself, so an element that is already a T is returned
            // as its own parent.
            for (UIElement ue = element; ue != null; ue = VisualTreeHelper.GetParent(ue) as UIElement)
            {
                T p = ue as T;
                if (p != null)
                    return p;
            }
            // Reached when the visual root is passed or a parent is not a UIElement, such as a
            // content element.
            return null;
        }

        /// <summary>
        /// True unless the bounds lie wholly inside the virtual screen, so a window only partly off
        /// screen also counts as out of sight.
        /// </summary>
        public static bool IsOutOfSight(Rect bounds)
        {
            Rect virtualScreen = new Rect(SystemParameters.VirtualScreenLeft, SystemParameters.VirtualScreenTop, SystemParameters.VirtualScreenWidth, SystemParameters.VirtualScreenHeight);
            return !virtualScreen.Contains(bounds);
        }

        public static bool IsOutOfSight(Window window)
        {
            if (window == null) { throw new ArgumentNullException("window"); }
            // ActualWidth and ActualHeight are zero before the first layout, so an unshown window
            // is tested as a point at its top-left corner.
            return IsOutOfSight(new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight));
        }

        /// <summary>
        /// Centres the placement on the monitor after the one holding the main window, only when it
        /// overlaps the main window and does not already fit there; otherwise it is returned
        /// unchanged.
        /// </summary>
        public static Rect GetRectOnOtherScreenAsMain(Rect originalPlacement)
        {
            Window main = Application.Current.MainWindow;
            Rect sizeLocation = originalPlacement;
            if (main != null)
            {
                // Stays at 0 when the main window spans two monitors, so the second monitor is
                // then taken as the next one.
                int currentMonitor = 0;
                Rect mainPosition = new Rect(main.Left, main.Top, main.ActualWidth, main.ActualHeight);
                var screens = IWinForms.Screen.AllScreens;

                Rect[] workAreas = new Rect[screens.Length];
                for (int i = 0; i < screens.Length; i++)
                {
                    var w = screens[i].WorkingArea;
                    workAreas[i] = new Rect(w.X, w.Y, w.Width, w.Height);
                }

                // With a single monitor there is no other screen to move to, so the placement is
                // kept.
                if (workAreas.Count() > 1)
                {
                    // recherche le moniteur courant
                    for (int i = 0; i < workAreas.Length; i++)
                    {
                        if (workAreas[i].Contains(mainPosition))
                        {
                            currentMonitor = i;
                            break;
                        }
                    }
                    // Le moniteur suivant est il disponible ?
                    Rect nextMonitor = workAreas[(currentMonitor + 1) % workAreas.Length];
                    // Moves the window only if it would cover the main window and is not already
                    // on the next monitor.
                    if ((!nextMonitor.Contains(originalPlacement)) && mainPosition.IntersectsWith(originalPlacement))
                    {
                        // Centrer la fenêtre sur l'écran suivant
                        double left = nextMonitor.Left + (nextMonitor.Width - originalPlacement.Width) / 2;
                        double top = nextMonitor.Top + (nextMonitor.Height - originalPlacement.Height) / 2;
                        // Width and height are floored to 640 by 480, while left and top are still
                        // centred on the original size, so a smaller window is not centred after
                        // growing.
                        double width = Math.Max(new double[] { originalPlacement.Width, 640 });
                        sizeLocation = new Rect(left, top, width, Math.Max(new double[] { originalPlacement.Height, 480 }));
                    }
                }
            }
            return sizeLocation;
        }

        /// <summary>
        /// Return true if the element is visible by the user in the container.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="container">The container in which the element must be visible; must not be null</param>
        /// <returns></returns>
        public static bool IsUserVisible(FrameworkElement element, FrameworkElement container)
        {
            Requires.NotNull(element, "element");
            Requires.NotNull(container, "container");

            // A hidden element, or one in a collapsed or unloaded tree, is never user-visible
            // whatever its bounds.
            if (!element.IsVisible)
            {
                return false;
            }

            bool isUserVisible = false;

            // TransformToAncestor throws unless container is an ancestor of element, so this test
            // must come first; an element outside the container is reported as not visible.
            if (container.IsAncestorOf(element))
            {
                Rect elementBounds = element.TransformToAncestor(container).
                    TransformBounds(new Rect(0.0, 0.0, element.ActualWidth, element.ActualHeight));

                Rect containerBounds = new Rect(0.0, 0.0, container.ActualWidth, container.ActualHeight);

                // Requires full containment: an element cut by the container edge counts as not
                // visible.
                isUserVisible = containerBounds.Contains(elementBounds);
            }
            return isUserVisible;
        }

        /// <summary>
        /// When multiscreen support is available , gets the monitor based on the specified options
        /// On single monitor system the returned monitor will always be the primary monitor
        /// </summary>
        /// <param name="window">window for which the control will be rendered</param>
        /// <returns>the monitor on which the window reside mostly</returns>
        public static IntPtr DetermineMonitor(Window window)
        {
            IntPtr ownerHandle = new WindowInteropHelper(window).Handle;
            // The nearest-monitor flag makes a window that lies on no monitor still map to a
            // monitor handle.
            ownerHandle = SafeNativeMethods.MonitorFromWindow(new HandleRef(null, ownerHandle), (int)MonitorOptions.MONITOR_DEFAULTTONEAREST);
            return ownerHandle;
        }


    }
}
