/*
 * Tracks one application-wide error tooltip, shown for an element that has error tooltip content
 * and has keyboard focus or the mouse over it. OpenToolTip queues the opening on the application
 * dispatcher, and the queued action replaces whatever tooltip is current. DisableToolTip and
 * EnableToolTip adjust a shared counter, and calls to them should be paired. While the counter is
 * above zero, closing leaves the tooltip open and openings only remember the element.
 * EnableToolTip later reopens that element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>Represents an <see cref="ErrorToolTip" /> of <see cref="Lanlavik.Windows" />.</summary>
    public class ErrorToolTip : ToolTip
    {
        /// <summary>
        /// The tooltip currently open; it is null when none is tracked.
        /// </summary>
        private static ToolTip _LastTooltip = null;
        
        /// <summary>
        /// Nesting depth of DisableToolTip calls; the tooltip can only open or close while it is
        /// zero.
        /// </summary>
        private static int _countDisableToolTip = 0;

        /// <summary>
        /// Element whose tooltip should reappear when EnableToolTip runs.
        /// </summary>
        private static UIElement _backupUIElement;
        
        /// <summary>
        /// Pending queued opening, kept so that a newer request can abort it.
        /// </summary>
        private static DispatcherOperation _openToolTipDispatcherOperation = null;

        #region Constructors

        /// <summary>
        /// Overriding the default style key makes the theme's ErrorToolTip style apply instead of
        /// the plain ToolTip style.
        /// </summary>
        static ErrorToolTip()
        {
            Type type = typeof(ErrorToolTip);

            DefaultStyleKeyProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(type));
        }

        /// <summary>Creates a new instance of the <see cref="ErrorToolTip" /> class.</summary>
        public ErrorToolTip()
        {
        }

        internal ErrorToolTip(UIElement component)
        {
            PlacementTarget = component;
        }
        #endregion  Constructors

        /// <summary>
        /// On the first disable the counter is still zero, so the current tooltip really closes,
        /// and its target is remembered for reopening.
        /// </summary>
        internal static void DisableToolTip()
        {
            if (_LastTooltip !=null)
            {
                _backupUIElement = _LastTooltip.PlacementTarget;
                CloseToolTip();
            }
            _countDisableToolTip ++;
        }

        internal static void EnableToolTip()
        {
            // The counter is decremented before reopening, so a balanced Enable lets the queued
            // action pass its zero check.
            _countDisableToolTip--;
            if (_backupUIElement != null)
            {
                OpenToolTip(_backupUIElement);
                _backupUIElement = null;
            }
        }
        internal static UIElement CloseToolTip()
        {
            UIElement uiElement = null;
            if(_LastTooltip != null)
            {
                if (_countDisableToolTip == 0)
                {
                    uiElement = _LastTooltip.PlacementTarget;
                    _LastTooltip.IsOpen = false;
                    _LastTooltip = null;
                }
                else
                {
                    // While disabled the tooltip stays open, but the remembered element is dropped
                    // so Enable won't reopen it.
                    _backupUIElement = null;
                }
            }
            return uiElement;
        }

        internal static void OpenToolTip(UIElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            Action toolTipAction = null;

            object content = element.GetValue(UIElementUtils.ErrorToolTipProperty);
            if (content != null)
            {
                if (element.IsKeyboardFocusWithin
                    || element.IsMouseOver)
                {
                    // Aborting the earlier request means that only the latest element's tooltip
                    // opens.
                    if (_openToolTipDispatcherOperation != null)
                    {
                        _openToolTipDispatcherOperation.Abort();
                    }
                    Dispatcher dispatcher = ApplicationBase.Current.Dispatcher;
                    if (toolTipAction == null)
                    {
                        toolTipAction = () =>
                            {
                                _openToolTipDispatcherOperation = null;
                                // The counter is checked again at run time, because Disable may
                                // have been called after the action was queued.
                                if (_countDisableToolTip == 0)
                                {
                                    // Content, focus and hover are read again because they may
                                    // have changed while the action waited at Loaded priority.
                                    content = element.GetValue(UIElementUtils.ErrorToolTipProperty);
                                    if ((content != null) && (element.IsKeyboardFocusWithin || element.IsMouseOver))
                                    {
                                        CloseToolTip();

                                        _LastTooltip = new ErrorToolTip(element)
                                        {
                                            Content = content,
                                            IsOpen = true
                                        };
                                    }
                                }
                                else
                                {
                                    _backupUIElement = element;
                                }
                            };
                    }
                    _openToolTipDispatcherOperation = dispatcher.BeginInvoke(
                        toolTipAction,
                        DispatcherPriority.Loaded,
                        null);
                }
            }
        }
        
    }
}
