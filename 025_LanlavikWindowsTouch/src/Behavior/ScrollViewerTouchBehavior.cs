/*
 * Ties touch scrolling to scroll viewers: attaching this behavior hands the element to
 * TouchScrollingLogic, and detaching takes it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Touch.Behavior
{
    /// <summary>
    /// Scrolls a scroll viewer by touch (see <see cref="TouchScrollingManager"/>).
    /// </summary>
    public class ScrollViewerTouchBehavior : TouchBehavior
    {
        /// <summary>
        /// The casts in OnAttach and OnDetach throw unless the element is a ScrollViewer, the type
        /// given here.
        /// </summary>
        protected override Type InternalGetType()
        {
            return typeof(ScrollViewer);
        }

        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            TouchScrollingLogic.Attach((ScrollViewer)frameworkElement);
        }

        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            TouchScrollingLogic.Detach((ScrollViewer)frameworkElement);
        }
    }
}
