using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// How a scroll viewer pans by touch: the panning mode and deceleration of the scroll viewer itself.
    /// </summary>
    public static class TouchScrolling
    {
        /// <summary>
        /// The directions the viewer pans in.
        /// </summary>
        public static PanningMode GetPanningMode(DependencyObject element)
        {
            return ScrollViewer.GetPanningMode(element);
        }


        /// <summary>
        /// How fast panning slows once the finger is lifted, in pixels per square millisecond.
        /// </summary>
        public static double GetPanningDeceleration(DependencyObject element)
        {
            return ScrollViewer.GetPanningDeceleration(element);
        }


        /// <summary>
        /// How much the content moves for a move of the finger.
        /// </summary>
        public static double GetPanningRatio(DependencyObject element)
        {
            return ScrollViewer.GetPanningRatio(element);
        }
    }
}
