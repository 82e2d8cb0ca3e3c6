/*
 * Turns stylus and touch input on a ScrollViewer into finger panning, with inertia, through one
 * ManipulationInertiaProcessor per attached viewer. Attach hooks stylus events that feed down,
 * move and up points into that processor, and the processor's Started, Delta, BeforeInertia and
 * Completed events drive the viewer's offsets. Per-gesture state lives in a PanningInfo from
 * ManipulationStarted until completion or cancel. A drag first has to pass a 30 pixel start test
 * that depends on the panning mode, and after that a looser 5 pixel test keeps it scrolling.
 * Processors are retired after each gesture and disposed on the next touch down or on Detach.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Windows7.Multitouch;
using Windows7.Multitouch.Manipulation;
using Windows7.Multitouch.WPF;
using ManipulationStartedEventArgs = Windows7.Multitouch.Manipulation.ManipulationStartedEventArgs;
using ManipulationDeltaEventArgs = Windows7.Multitouch.Manipulation.ManipulationDeltaEventArgs;
using ManipulationCompletedEventArgs = Windows7.Multitouch.Manipulation.ManipulationCompletedEventArgs;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// Static state shared by every attached ScrollViewer, keyed by viewer instance, with no
    /// locking.
    /// </summary>
    internal static class TouchScrollingLogic
    {
        #region Fields

        /// <summary>
        /// Holds the panning state of the gesture in progress. An entry exists from
        /// ManipulationStarted, when the panning mode is not None, until the gesture completes or
        /// the start test cancels it.
        /// </summary>
        private static Dictionary<ScrollViewer, PanningInfo> dicPanningsInfo = new Dictionary<ScrollViewer, PanningInfo>();
        
        /// <summary>
        /// Holds the live processor of each viewer, created lazily by GetManipulationProcessor. It
        /// is also the reverse lookup GetScrollViewer uses to map an event sender back to its
        /// viewer.
        /// </summary>
        private static Dictionary<ScrollViewer, ManipulationInertiaProcessor> DicManipulators = new Dictionary<ScrollViewer, ManipulationInertiaProcessor>();
        /// <summary>
        /// Holds processors retired by ResetManipulationProcessor that still wait for unhooking and
        /// Dispose. Retiring happens inside the Completed handler of that same processor, so
        /// disposal is put off to the next GetManipulationProcessor or Detach.
        /// </summary>
        private static Dictionary<ScrollViewer, ManipulationInertiaProcessor> DicManipulatorsToDispose = new Dictionary<ScrollViewer, ManipulationInertiaProcessor>();

        #endregion

        #region Accessors

        /// <summary>
        /// Returns null when no gesture state exists for the viewer, either before
        /// ManipulationStarted or after completion or cancel. Callers treat null as "ignore this
        /// event".
        /// </summary>
        internal static PanningInfo GetPanningInfo(ScrollViewer scrollViewer)
        {
            if (!dicPanningsInfo.ContainsKey(scrollViewer))
                return null;
            else
                return dicPanningsInfo[scrollViewer];
        }

        #endregion

        #region Methods

        /// <summary>
        /// Besides hooking the four handlers, this sets the horizontal scrollbar to Auto and turns
        /// off WPF's press-and-hold, flick, tap feedback and touch feedback handling on the viewer.
        /// </summary>
        internal static void Attach(ScrollViewer scrollViewer)
        {
            scrollViewer.StylusDown += new StylusDownEventHandler(ScrollViewer_StylusDown);
            scrollViewer.StylusMove += new StylusEventHandler(ScrollViewer_StylusMove);
            scrollViewer.StylusUp += new StylusEventHandler(ScrollViewer_StylusUp);
            scrollViewer.PreviewMouseUp += new MouseButtonEventHandler(ScrollViewer_PreviewMouseUp);
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            Stylus.SetIsPressAndHoldEnabled(scrollViewer, false);
            Stylus.SetIsFlicksEnabled(scrollViewer, false);
            Stylus.SetIsTapFeedbackEnabled(scrollViewer, false);
            Stylus.SetIsTouchFeedbackEnabled(scrollViewer, false);
        }

        /// <summary>
        /// Unhooks the same handlers, then retires and disposes the live processor right away. It
        /// also drops any pending gesture state, so a later Attach starts clean.
        /// </summary>
        internal static void Detach(ScrollViewer scrollViewer)
        {
            scrollViewer.StylusDown -= new StylusDownEventHandler(ScrollViewer_StylusDown);
            scrollViewer.StylusMove -= new StylusEventHandler(ScrollViewer_StylusMove);
            scrollViewer.StylusUp -= new StylusEventHandler(ScrollViewer_StylusUp);
            scrollViewer.PreviewMouseUp -= new MouseButtonEventHandler(ScrollViewer_PreviewMouseUp);

            // The order matters: Reset moves the live processor into the dispose dictionary, and
            // only then can DisposeManipulationProcessors find and release it.
            ResetManipulationProcessor(scrollViewer);
            DisposeManipulationProcessors(scrollViewer);

            if (dicPanningsInfo.ContainsKey(scrollViewer))
                dicPanningsInfo.Remove(scrollViewer);
        }

        /// <summary>
        /// Feeds each touch-down to the processor, keyed by stylus device id, but only when panning
        /// is enabled for this viewer. Marking the event handled keeps it from going on to other
        /// handlers.
        /// </summary>
        private static void ScrollViewer_StylusDown(object sender, StylusDownEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            PointF p = e.GetPosition(scrollViewer).ToDrawingPointF();

            if (TouchScrolling.GetPanningMode(scrollViewer) != PanningMode.None)
            {
                GetManipulationProcessor(scrollViewer).ProcessDown((uint)e.StylusDevice.Id, p);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Once the start test has turned IsScrolling on, this captures the stylus to the viewer,
        /// so later moves and the up arrive here even when the finger leaves the viewer.
        /// </summary>
        private static void ScrollViewer_StylusMove(object sender, StylusEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            PointF p = e.GetPosition(scrollViewer).ToDrawingPointF();

            if (TouchScrolling.GetPanningMode(scrollViewer) != PanningMode.None)
            {
                GetManipulationProcessor(scrollViewer).ProcessMove((uint)e.StylusDevice.Id, p);

                PanningInfo panningInfo = GetPanningInfo(scrollViewer);
                if (panningInfo != null && panningInfo.IsScrolling)
                    e.StylusDevice.Capture(scrollViewer);
            }
        }

        /// <summary>
        /// Releases the capture taken in StylusMove before passing the up point on. The processor's
        /// Completed or BeforeInertia handlers may run from ProcessUp.
        /// </summary>
        private static void ScrollViewer_StylusUp(object sender, StylusEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            PointF p = e.GetPosition(scrollViewer).ToDrawingPointF();
            
            if (TouchScrolling.GetPanningMode(scrollViewer) != PanningMode.None)
            {
                if (e.StylusDevice.Captured != null && scrollViewer.IsStylusCaptured)
                    e.StylusDevice.Capture(scrollViewer, CaptureMode.None);

                GetManipulationProcessor(scrollViewer).ProcessUp((uint)e.StylusDevice.Id, p);
            }
        }

        /// <summary>
        /// When a pan is in progress and the viewer sits inside an ItemsControl, the preview
        /// mouse-up is marked handled. That keeps it from reaching the elements inside the viewer
        /// as a normal mouse-up.
        /// </summary>
        private static void ScrollViewer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            PanningInfo panningInfo = GetPanningInfo(scrollViewer);

            if (panningInfo != null && panningInfo.IsScrolling)
            {
                ItemsControl itemsControlParent = ExtendedVisualTreeHelper.GetParentByType(typeof(ItemsControl), scrollViewer) as ItemsControl;
                if (itemsControlParent != null)
                    e.Handled = true;
            }
        }
        
        /// <summary>
        /// Lazily creates the viewer's processor, first disposing any processor retired earlier.
        /// Axes come from the panning mode read at creation time: HorizontalOnly gives X only,
        /// VerticalOnly gives Y only, and Both, HorizontalFirst and VerticalFirst give both axes. A
        /// change of mode therefore takes effect only after the processor is next retired.
        /// </summary>
        private static ManipulationInertiaProcessor GetManipulationProcessor(ScrollViewer scrollViewer)
        {
            if (!DicManipulators.ContainsKey(scrollViewer) || DicManipulators[scrollViewer] == null)
            {
                // Releases a processor left over from the previous gesture before a new one takes
                // its slot.
                DisposeManipulationProcessors(scrollViewer);
                ProcessorManipulations translate = ProcessorManipulations.TRANSLATE_X | ProcessorManipulations.TRANSLATE_Y;
                PanningMode panningMode = TouchScrolling.GetPanningMode(scrollViewer);
                if (panningMode == PanningMode.HorizontalOnly)
                    translate = ProcessorManipulations.TRANSLATE_X;
                else if (panningMode == PanningMode.VerticalOnly)
                    translate = ProcessorManipulations.TRANSLATE_Y;

                ManipulationInertiaProcessor manipulationProcessor = new ManipulationInertiaProcessor(translate, Factory.CreateTimer());
                manipulationProcessor.ManipulationStarted += new EventHandler<ManipulationStartedEventArgs>(ManipulationProcessor_ManipulationStarted);
                manipulationProcessor.ManipulationCompleted += new EventHandler<ManipulationCompletedEventArgs>(ManipulationProcessor_ManipulationCompleted);
                manipulationProcessor.ManipulationDelta += new EventHandler<ManipulationDeltaEventArgs>(ManipulationProcessor_ManipulationDelta);
                manipulationProcessor.BeforeInertia += new EventHandler<BeforeInertiaEventArgs>(ManipulationProcessor_BeforeInertia);
                DicManipulators[scrollViewer] = manipulationProcessor;
            }
            return DicManipulators[scrollViewer];
        }
        
        /// <summary>
        /// Linear reverse lookup from processor to viewer. It returns null once the processor has
        /// been retired from DicManipulators.
        /// </summary>
        private static ScrollViewer GetScrollViewer(ManipulationInertiaProcessor manip)
        {
            foreach (KeyValuePair<ScrollViewer, ManipulationInertiaProcessor> kvp in DicManipulators)
            {
                if (kvp.Value != null && kvp.Value == manip)
                {
                    return kvp.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the live processor from the active dictionary into the dispose dictionary without
        /// disposing it. The next GetManipulationProcessor then builds a fresh one.
        /// </summary>
        private static void ResetManipulationProcessor(ScrollViewer scrollViewer)
        {
            ManipulationInertiaProcessor manip = null;
            if (DicManipulators.ContainsKey(scrollViewer))
                manip = DicManipulators[scrollViewer];

            if (manip != null)
            {
                DicManipulatorsToDispose[scrollViewer] = manip;
                DicManipulators.Remove(scrollViewer);
            }
        }

        /// <summary>
        /// Unhooks all four handlers from the retired processor, disposes it and forgets it. It
        /// does nothing if no processor is pending for the viewer.
        /// </summary>
        private static void DisposeManipulationProcessors(ScrollViewer scrollViewer)
        {
            if (DicManipulatorsToDispose.ContainsKey(scrollViewer) && DicManipulatorsToDispose[scrollViewer] != null)
            {
                ManipulationInertiaProcessor manip = DicManipulatorsToDispose[scrollViewer];
                manip.ManipulationStarted -= new EventHandler<ManipulationStartedEventArgs>(ManipulationProcessor_ManipulationStarted);
                manip.ManipulationCompleted -= new EventHandler<ManipulationCompletedEventArgs>(ManipulationProcessor_ManipulationCompleted);
                manip.ManipulationDelta -= new EventHandler<ManipulationDeltaEventArgs>(ManipulationProcessor_ManipulationDelta);
                manip.BeforeInertia -= new EventHandler<BeforeInertiaEventArgs>(ManipulationProcessor_BeforeInertia);
                manip.Dispose();
                DicManipulatorsToDispose.Remove(scrollViewer);
            }
        }

        #endregion

        #region Manipulation
        
        /// <summary>
        /// Builds the gesture's PanningInfo. It records the offsets at touch start as the origin
        /// and works out how many pixels of drag match one unit of scroll offset on each axis.
        /// </summary>
        private static void ManipulationProcessor_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            ScrollViewer scrollViewer = GetScrollViewer(((ManipulationInertiaProcessor)sender));
            PanningInfo panningInfo = null;

            PanningMode panningMode = TouchScrolling.GetPanningMode(scrollViewer);
            if (panningMode != PanningMode.None)
            {
                // The content presenter's size is used when the template has one; otherwise the
                // viewer's own size is the fallback.
                ScrollContentPresenter scrollContentPresenter = scrollViewer.FindName("PART_ScrollContentPresenter") as ScrollContentPresenter;
                panningInfo = new PanningInfo();
                panningInfo.OriginalVerticalOffset = scrollViewer.VerticalOffset;
                panningInfo.OriginalHorizontalOffset = scrollViewer.HorizontalOffset;

                // Viewport plus one is the divisor. Example: a presenter 400 pixels high showing 9
                // items in item-based scrolling gives 400 / 10 = 40 pixels per offset unit. With
                // pixel scrolling and a 400 pixel viewport it gives 400 / 401, which is close to
                // 1.
                double verticalOffset = scrollViewer.ViewportHeight + 1;
                double horizontalOffset = scrollViewer.ViewportWidth + 1;
                if (scrollContentPresenter != null)
                {
                    panningInfo.DeltaPerVerticalOffset = DoubleUtil.AreClose(verticalOffset, 0) ? 0 : scrollContentPresenter.ActualHeight / verticalOffset;
                    panningInfo.DeltaPerHorizontalOffset = DoubleUtil.AreClose(horizontalOffset, 0) ? 0 : scrollContentPresenter.ActualWidth / horizontalOffset;
                }
                else
                {
                    panningInfo.DeltaPerVerticalOffset = DoubleUtil.AreClose(verticalOffset, 0) ? 0 : scrollViewer.ActualHeight / verticalOffset;
                    panningInfo.DeltaPerHorizontalOffset = DoubleUtil.AreClose(horizontalOffset, 0) ? 0 : scrollViewer.ActualWidth / horizontalOffset;
                }
            }

            if (panningInfo != null)
                dicPanningsInfo[scrollViewer] = panningInfo;
        }
        
        /// <summary>
        /// Runs the state machine for each delta. While not scrolling, the strict start test
        /// decides whether to begin scrolling, keep waiting or cancel the gesture. While scrolling,
        /// the loose test decides whether to keep scrolling or drop back to not scrolling.
        /// </summary>
        private static void ManipulationProcessor_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            ScrollViewer scrollViewer = GetScrollViewer(((ManipulationInertiaProcessor)sender));
            PanningInfo panningInfo = GetPanningInfo(scrollViewer);
            if (panningInfo != null)
            {
                // Cumulative translation is measured from the first touch point of the gesture, so
                // both tests look at the total drag and not the last step.
                VectorF cumulativeTranslation = new VectorF() { X = e.CumulativeTranslation.Width, Y = e.CumulativeTranslation.Height };
                bool cancelManipulation = false;

                if (!panningInfo.IsScrolling)
                {
                    if (CanStartScrollManipulation(scrollViewer, cumulativeTranslation, out cancelManipulation))
                    {
                        panningInfo.IsScrolling = true;
                        ManipulateScroll(scrollViewer, e);
                    }
                    else if (cancelManipulation)
                    {
                        // Cancelling removes the state, so the remaining deltas of this gesture
                        // are ignored and BeforeInertia cancels inertia.
                        panningInfo = null;
                        dicPanningsInfo.Remove(scrollViewer);
                    }
                }
                else
                {
                    if (!CanManipulateScroll(scrollViewer, cumulativeTranslation))
                    {
                        // Dropping back to not scrolling sends the next delta through the 30 pixel
                        // start test again. Example: in Both mode, dragging back to within 5
                        // pixels of the start stops scrolling until the drag again exceeds 30.
                        panningInfo.IsScrolling = false;
                    }
                    else
                    {
                        ManipulateScroll(scrollViewer, e);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the gesture by dropping its state and retiring the processor. The next touch-down
        /// gets a fresh processor that reads the current panning mode.
        /// </summary>
        private static void ManipulationProcessor_ManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            ScrollViewer scrollViewer = GetScrollViewer(((ManipulationInertiaProcessor)sender));
            PanningInfo panningInfo = GetPanningInfo(scrollViewer);

            if (panningInfo != null)
            {
                panningInfo = null;
                dicPanningsInfo.Remove(scrollViewer);
                ResetManipulationProcessor(scrollViewer);
            }
        }

        /// <summary>
        /// Decides whether the gesture coasts after release. With no state, or with state that
        /// never started scrolling, inertia is cancelled; in the second case the manipulation is
        /// also ended right away.
        /// </summary>
        private static void ManipulationProcessor_BeforeInertia(object sender, BeforeInertiaEventArgs e)
        {
            ScrollViewer scrollViewer = GetScrollViewer((ManipulationInertiaProcessor)sender);
            PanningInfo panningInfo = GetPanningInfo(scrollViewer);

            if (panningInfo != null)
            {
                if (!panningInfo.IsScrolling)
                {
                    e.CancelInertia = true;
                    ((ManipulationInertiaProcessor)sender).CompleteManipulation();
                }
                else
                {
                    // For inertia, the current offsets become the new origin. The unnumbered lines
                    // then set a 15 ms timer interval in ticks (15 × 10,000 = 150,000), at most
                    // 200 steps, the release velocity and the attached deceleration.
                    if (panningInfo != null)
                    {
                        panningInfo.OriginalVerticalOffset = scrollViewer.VerticalOffset;
                        panningInfo.OriginalHorizontalOffset = scrollViewer.HorizontalOffset;
                    }
                    ((ManipulationInertiaProcessor)sender).InertiaProcessor.InertiaTimerInterval = (int)new TimeSpan(0, 0, 0, 0, 15).Ticks;
                    ((ManipulationInertiaProcessor)sender).InertiaProcessor.MaxInertiaSteps = 200;
                    ((ManipulationInertiaProcessor)sender).InertiaProcessor.InitialVelocity = ((ManipulationInertiaProcessor)sender).Velocity;
                    ((ManipulationInertiaProcessor)sender).InertiaProcessor.DesiredDeceleration = (float)TouchScrolling.GetPanningDeceleration(scrollViewer);
                }
            }
            else
            {
                // No state means the start test cancelled this gesture or it never began, so no
                // inertia is allowed.
                e.CancelInertia = true;
            }
        }

        #endregion

        #region Manipulation computation

        /// <summary>
        /// Start test with a 30 pixel threshold on the absolute cumulative translation. Both,
        /// HorizontalOnly and VerticalOnly start as soon as a permitted axis passes the threshold.
        /// HorizontalFirst and VerticalFirst also need the preferred axis to be at least as large
        /// as the other, and they cancel when the other axis passes the threshold first.
        /// </summary>
        private static bool CanStartScrollManipulation(ScrollViewer scrollViewer, VectorF translation, out bool cancelManipulation)
        {
            cancelManipulation = false;
            PanningMode panningMode = TouchScrolling.GetPanningMode(scrollViewer);
            if (panningMode == PanningMode.None)
            {
                cancelManipulation = true;
                return false;
            }

            bool xTranslation = DoubleUtil.GreaterThan(System.Math.Abs(translation.X), 30);
            bool yTranslation = DoubleUtil.GreaterThan(System.Math.Abs(translation.Y), 30);
            if ((panningMode == PanningMode.Both && (xTranslation || yTranslation))
                ||
                (panningMode == PanningMode.HorizontalOnly && xTranslation)
                ||
                (panningMode == PanningMode.VerticalOnly && yTranslation))
                return true;

            // HorizontalFirst examples: X=35, Y=10 starts scrolling. X=10, Y=40 cancels the
            // gesture. X=35, Y=40 cancels because X does not dominate. X=20, Y=20 returns false
            // without cancelling, so later deltas are tested again.
            switch (panningMode)
            {
                case PanningMode.HorizontalFirst:
                    bool xDominance = DoubleUtil.GreaterThanOrClose(System.Math.Abs(translation.X), System.Math.Abs(translation.Y));
                    if (xTranslation)
                    {
                        if (xDominance)
                            return true;
                    }
                    if (yTranslation)
                    {
                        cancelManipulation = true;
                        return false;
                    }
                    break;
                case PanningMode.VerticalFirst:
                    bool yDominance = DoubleUtil.GreaterThanOrClose(System.Math.Abs(translation.Y), System.Math.Abs(translation.X));
                    if (yTranslation)
                    {
                        if (yDominance)
                            return true;
                    }
                    if (xTranslation)
                    {
                        cancelManipulation = true;
                        return false;
                    }
                    break;
            }

            // Reached when neither axis has passed the threshold yet; the gesture stays pending
            // and is not cancelled.
            return false;
        }

        /// <summary>
        /// Continuation test with the same rules as the start test but a 5 pixel threshold and no
        /// cancel output. A false result only clears IsScrolling; the gesture state stays.
        /// </summary>
        private static bool CanManipulateScroll(ScrollViewer scrollViewer, VectorF translation)
        {
            PanningMode panningMode = TouchScrolling.GetPanningMode(scrollViewer);
            if (panningMode == PanningMode.None)
                return false;

            bool xTranslation = DoubleUtil.GreaterThan(System.Math.Abs(translation.X), 5);
            bool yTranslation = DoubleUtil.GreaterThan(System.Math.Abs(translation.Y), 5);
            if ((panningMode == PanningMode.Both && (xTranslation || yTranslation))
                ||
                (panningMode == PanningMode.HorizontalOnly && xTranslation)
                ||
                (panningMode == PanningMode.VerticalOnly && yTranslation))
                return true;

            // In the "First" modes, scrolling stops as soon as the cross axis moves more than 5
            // pixels while the preferred axis does not dominate.
            switch (panningMode)
            {
                case PanningMode.HorizontalFirst:
                    bool xDominance = DoubleUtil.GreaterThanOrClose(System.Math.Abs(translation.X), System.Math.Abs(translation.Y));
                    if (xTranslation)
                    {
                        if (xDominance)
                            return true;
                    }
                    if (yTranslation)
                    {
                        return false;
                    }
                    break;
                case PanningMode.VerticalFirst:
                    bool yDominance = DoubleUtil.GreaterThanOrClose(System.Math.Abs(translation.Y), System.Math.Abs(translation.X));
                    if (yTranslation)
                    {
                        if (yDominance)
                            return true;
                    }
                    if (xTranslation)
                    {
                        return false;
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Splits the delta by axis: VerticalOnly skips the horizontal axis, HorizontalOnly skips
        /// the vertical axis, and every other mode updates both.
        /// </summary>
        private static void ManipulateScroll(ScrollViewer scrollViewer, ManipulationDeltaEventArgs e)
        {
            PanningMode panningMode = TouchScrolling.GetPanningMode(scrollViewer);
            if (panningMode != PanningMode.VerticalOnly)
            {
                ManipulateScroll(scrollViewer, e.TranslationDelta.Width, e.CumulativeTranslation.Width, true);
            }
            if (panningMode != PanningMode.HorizontalOnly)
            {
                ManipulateScroll(scrollViewer, e.TranslationDelta.Height, e.CumulativeTranslation.Height, false);
            }
        }

        /// <summary>
        /// Works out one axis. The step delta only decides whether the viewer is scrolled, and it
        /// tracks drag pushed past an edge as unused translation. The new offset itself comes from
        /// the cumulative translation measured against the recorded origin.
        /// </summary>
        private static void ManipulateScroll(ScrollViewer scrollViewer, double deltaTranslation, double cumulativeTranslation, bool isHorizontal)
        {
            PanningInfo panningInfo = GetPanningInfo(scrollViewer);

            double unusedTranslation = isHorizontal ? panningInfo.UnusedTranslation.X : panningInfo.UnusedTranslation.Y;
            double offsetToPosition = isHorizontal ? scrollViewer.HorizontalOffset : scrollViewer.VerticalOffset;
            // The scrollable extent, not the visible viewport, bounds the offset; a value of zero
            // means the axis cannot scroll at all.
            double viewport = isHorizontal ? scrollViewer.ScrollableWidth : scrollViewer.ScrollableHeight;

            // With nothing to scroll, both the unused amount and the step are cleared, so no
            // scroll call happens on this axis.
            if (DoubleUtil.AreClose(viewport, 0))
            {
                unusedTranslation = 0;
                deltaTranslation = 0;
            }
            else if ((DoubleUtil.GreaterThan(deltaTranslation, 0) && DoubleUtil.AreClose(offsetToPosition, 0))
                || (DoubleUtil.LessThan(deltaTranslation, 0) && DoubleUtil.AreClose(offsetToPosition, viewport)))
            {
                // Dragging toward the start while already at offset 0, or toward the end while at
                // the maximum, only adds to the unused amount.
                unusedTranslation += deltaTranslation;
                deltaTranslation = 0;
            }
            else if (DoubleUtil.LessThan(deltaTranslation, 0) && DoubleUtil.GreaterThan(unusedTranslation, 0))
            {
                // Moving back from an edge first uses up the stored overshoot. Example: unused 20
                // and delta -30 give unused max(-10, 0) = 0 and delta -30 + 20 = -10, so only 10
                // pixels count as a real move.
                double unusedTranslationOld = unusedTranslation;
                unusedTranslation = Lanlavik.Math.Max(unusedTranslation + deltaTranslation, 0);
                deltaTranslation += unusedTranslationOld - unusedTranslation;
            }
            else if (DoubleUtil.GreaterThan(deltaTranslation, 0) && DoubleUtil.LessThan(unusedTranslation, 0))
            {
                // Mirror case for overshoot stored at the far edge, with negative unused
                // translation and a positive delta.
                double unusedTranslationOld = unusedTranslation;
                unusedTranslation = Lanlavik.Math.Min(unusedTranslation + deltaTranslation, 0);
                deltaTranslation += unusedTranslationOld - unusedTranslation;
            }

            if (isHorizontal)
            {
                // Offset = origin − round(ratio × cumulative / pixels per unit). Example: origin
                // 5, ratio 1, cumulative -120 and 40 pixels per unit give 5 + 3 = 8.
                if (!DoubleUtil.AreClose(deltaTranslation, 0))
                    scrollViewer.ScrollToHorizontalOffset(panningInfo.OriginalHorizontalOffset - System.Math.Round(TouchScrolling.GetPanningRatio(scrollViewer) * cumulativeTranslation / panningInfo.DeltaPerHorizontalOffset));
                // The unused amount is stored per axis so the other component survives;
                // PanningInfo is a class, so the change is kept in the dictionary entry.
                panningInfo.UnusedTranslation = new Vector(unusedTranslation, panningInfo.UnusedTranslation.Y);
            }
            else
            {
                if (!DoubleUtil.AreClose(deltaTranslation, 0))
                    scrollViewer.ScrollToVerticalOffset(panningInfo.OriginalVerticalOffset - System.Math.Round(TouchScrolling.GetPanningRatio(scrollViewer) * cumulativeTranslation / panningInfo.DeltaPerVerticalOffset));
                panningInfo.UnusedTranslation = new Vector(panningInfo.UnusedTranslation.X, unusedTranslation);
            }
        }

        #endregion

        #region Inner classes

        /// <summary>
        /// The PanningInfo class is used as container for the parameters
        /// necessary for panning a ScrollViewer.
        /// </summary>
        internal class PanningInfo
        {
            #region Properties

            private double _originalVerticalOffset;
            /// <summary>
            /// Vertical offset that cumulative translation is measured from; set at
            /// ManipulationStarted and reset to the current offset before inertia.
            /// </summary>
            public double OriginalVerticalOffset
            {
                get { return _originalVerticalOffset; }
                set { _originalVerticalOffset = value; }
            }

            private double _deltaPerVerticalOffset;
            /// <summary>
            /// Pixels of drag per unit of vertical offset, computed at ManipulationStarted as
            /// presenter height divided by viewport height plus one.
            /// </summary>
            public double DeltaPerVerticalOffset
            {
                get { return _deltaPerVerticalOffset; }
                set { _deltaPerVerticalOffset = value; }
            }

            private double _originalHorizontalOffset;
            public double OriginalHorizontalOffset
            {
                get { return _originalHorizontalOffset; }
                set { _originalHorizontalOffset = value; }
            }

            private double _deltaPerHorizontalOffset;
            public double DeltaPerHorizontalOffset
            {
                get { return _deltaPerHorizontalOffset; }
                set { _deltaPerHorizontalOffset = value; }
            }

            private bool _isScrolling;
            /// <summary>
            /// True once the start test has passed and until the continuation test fails. It gates
            /// stylus capture, mouse-up suppression and inertia.
            /// </summary>
            public bool IsScrolling
            {
                get { return _isScrolling; }
                set { _isScrolling = value; }
            }

            private Vector _unusedTranslation;
            /// <summary>
            /// Drag stored past the scroll edges, in pixels, X for horizontal and Y for vertical.
            /// It is positive at the start edge and negative at the far edge.
            /// </summary>
            public Vector UnusedTranslation
            {
                get { return _unusedTranslation; }
                set { _unusedTranslation = value; }
            }
            #endregion
        }

        #endregion
    }
}
