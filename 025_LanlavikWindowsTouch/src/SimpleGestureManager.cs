using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// SimpleGestureManager class
    /// </summary>
    public static class SimpleGestureManager
    {
        #region TYPE GESTURE ATTACHED PROPERTY

        /// <summary>
        /// Type gesture param
        /// </summary>
        public static readonly DependencyProperty TypeGestureProperty =
            DependencyProperty.RegisterAttached("TypeGesture", typeof(TypeGesture), typeof(SimpleGestureManager),
                                                new FrameworkPropertyMetadata(OnTypeGestureChanged));

        /// <summary>
        /// Set the type gesture to root of container
        /// </summary>
        public static void SetTypeGesture(UIElement element, TypeGesture value)
        {
            element.SetValue(TypeGestureProperty, value);
        }

        /// <summary>
        /// Get the type gesture to root of container
        /// </summary>
        public static TypeGesture GetTypeGesture(UIElement element)
        {
            return (TypeGesture)element.GetValue(TypeGestureProperty);
        }

        /// <summary>
        /// Called when mode type gesture changed.
        /// Add or Remove PreviewStylusDown, PreviewStylusMove and PreviewStylusUp event handler
        /// </summary>
        private static void OnTypeGestureChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            UIElement container = obj as UIElement;
            if (container != null)
            {
                // Any value other than NONE adds the handlers. Any earlier subscription is removed
                // first, so changing from one non-NONE value to another keeps a single subscription.
                if ((TypeGesture)args.NewValue != TypeGesture.NONE)
                {
                    container.PreviewStylusDown -= element_PreviewStylusDown;
                    container.PreviewStylusMove -= element_PreviewStylusMove;
                    container.PreviewStylusUp -= element_PreviewStylusUp;
                    container.PreviewStylusDown += element_PreviewStylusDown;
                    container.PreviewStylusMove += element_PreviewStylusMove;
                    container.PreviewStylusUp += element_PreviewStylusUp;
                }
                else
                {
                    // Removing a handler that was never added has no effect, so setting NONE on an
                    // element that never had a gesture is harmless.
                    container.PreviewStylusDown -= element_PreviewStylusDown;
                    container.PreviewStylusMove -= element_PreviewStylusMove;
                    container.PreviewStylusUp -= element_PreviewStylusUp;
                }
            }
        }

        #endregion TYPE GESTURE ATTACHED PROPERTY

        #region BOOLEAN DEPENDENCY PROPERTY FOR START GESTURE IF 3 POINTS OR MORE

        /// <summary>
        /// Boolean param
        /// have start gesture if 3 points or more
        /// </summary>
        public static readonly DependencyProperty HaveStartGestureProperty =
            DependencyProperty.RegisterAttached("HaveStartGesture", typeof(bool), typeof(SimpleGestureManager),
                                                new UIPropertyMetadata(false));

        /// <summary>
        /// Get the have start gesture param
        /// </summary>
        public static bool GetHaveStartGesture(DependencyObject obj)
        {
            return (bool)obj.GetValue(HaveStartGestureProperty);
        }

        /// <summary>
        /// Set the have start gesture param
        /// </summary>
        public static void SetHaveStartGesture(DependencyObject obj, bool value)
        {
            obj.SetValue(HaveStartGestureProperty, value);
        }

        #endregion BOOLEAN DEPENDENCY PROPERTY FOR START GESTURE IF 3 POINTS OR MORE

        #region SIMPLE GESTURE EVENT

        /// <summary>
        /// SimpleGesture event param
        /// </summary>
        public static readonly RoutedEvent SimpleGestureEvent =
            EventManager.RegisterRoutedEvent("SimpleGesture", RoutingStrategy.Bubble,
                                             typeof(EventHandler<GestureRoutedEventArgs>), typeof(SimpleGestureManager));

        /// <summary>
        /// Add SimpleGesture event handler
        /// </summary>
        public static void AddSimpleGestureHandler(DependencyObject d, EventHandler<GestureRoutedEventArgs> handler)
        {
            UIElement uie = d as UIElement;
            // Handlers can only be attached to UIElements. For any other DependencyObject, the add
            // and remove calls do nothing.
            if (uie != null)
            {
                uie.AddHandler(SimpleGestureEvent, handler);
            }
        }

        /// <summary>
        /// Remove SimpleGesture event handler
        /// </summary>
        public static void RemoveSimpleGestureHandler(DependencyObject d, EventHandler<GestureRoutedEventArgs> handler)
        {
            UIElement uie = d as UIElement;
            if (uie != null)
            {
                uie.RemoveHandler(SimpleGestureEvent, handler);
            }
        }

        #endregion SIMPLE GESTURE EVENT

        /// <summary>
        /// A single tracker manager is shared by every element that opts in. Concurrent touches on
        /// different elements are kept apart only by device id.
        /// </summary>
        private static GestureTrackerManager gestureTrackerManager = new GestureTrackerManager();
        
        /// <summary>
        /// Raise Simple Gesture Event
        /// </summary>
        private static void RaiseSimpleGestureEvent(UIElement element, TypeGesture typeGesture)
        {
            // The event is raised with the container as its source and bubbles up from there, so
            // ancestors can also handle it.
            element.RaiseEvent(new GestureRoutedEventArgs(typeGesture, SimpleGestureEvent, element));
        }
        
        #region PRIVATE EVENT HANDLER INPUT

        /// <summary>
        /// Called when PreviewStylusDown event raised.
        /// Reset HaveStartGesture.
        /// </summary>
        private static void element_PreviewStylusDown(object sender, StylusDownEventArgs e)
        {
            gestureTrackerManager.Process_TouchDown(sender, e);
            // Tracking starts before the flag is reset. A new touch therefore never inherits the
            // started state left over from an earlier gesture on the same element.
            SetHaveStartGesture(sender as DependencyObject, false);
        }

        /// <summary>
        /// Called when PreviewStylusMove event raised.
        /// Set HaveStartGesture if the tracked points count == 3.
        /// </summary>
        private static void element_PreviewStylusMove(object sender, StylusEventArgs e)
        {
            gestureTrackerManager.Process_TouchMove(sender, e);
            // The tracker is looked up by stylus device id, so each finger or pen is followed on
            // its own. This assumes Process_TouchMove has already created or kept a tracker for
            // this id.
            GestureTracker gestureTracker = gestureTrackerManager.GetGestureTracker(e.StylusDevice.Id);
            // Checks for exactly 3 rather than at least 3, so the flag is set once, on the move
            // that brings the tracked points to three. It is never cleared during the move, so it
            // stays true until the next up or down.
            if (gestureTracker.points.Count == 3)
            {
                SetHaveStartGesture(sender as DependencyObject, true);
            }
        }

        /// <summary>
        /// Called when PreviewStylusUp event raised.
        /// Get the type gesture to root container.
        /// Check if the recognized gesture corresponds to the root container.
        /// If check is ok then, it raises a SimpleGesture event on the root container.
        /// </summary>
        private static void element_PreviewStylusUp(object sender, StylusEventArgs e)
        {
            DependencyObject dependencyObject = sender as DependencyObject;
            // The tracker manager returns null or NONE when no gesture was recognized. Both cases
            // clear HaveStartGesture without raising an event.
            TypeGesture? typeGestureDetected = gestureTrackerManager.Process_TouchUp(sender, e);
            if (typeGestureDetected != null && (typeGestureDetected != TypeGesture.NONE))
            {
                UIElement containerElement = sender as UIElement;
                TypeGesture typeGesture = GetTypeGesture(containerElement);
                // Accepts the detected gesture only if all of its bits are set in the element's
                // TypeGesture, so TypeGesture works as a set of flags. Example: an element
                // allowing two gestures accepts either one, while a detected value carrying a bit
                // the element lacks gets no event.
                if ((typeGesture & typeGestureDetected.Value) == typeGestureDetected)
                {
                    RaiseSimpleGestureEvent(containerElement, typeGestureDetected.Value);
                }
                else
                    SetHaveStartGesture(dependencyObject, false);
            }
            else
                SetHaveStartGesture(dependencyObject, false);
        }

        #endregion PRIVATE EVENT HANDLER INPUT
    }
}
