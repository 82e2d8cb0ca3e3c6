/*
 * Attached Visible property that, when set to true on an element, opens that element's own ToolTip
 * object centered over it, scaled like the window's content and showing the element's icon;
 * setting it to false closes it. Each open stores the tooltip in one static weak reference shared
 * by all elements. CloseToolTip closes only that most recently opened tooltip, so one highlight
 * tooltip is tracked at a time.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Windows.Media;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    public class TreeviewHighlightTooltip : ToolTip
    {
        /// <summary>
        /// Defaults to false; the callback runs only when the value actually changes, so setting
        /// true twice in a row opens the tooltip once.
        /// </summary>
        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.RegisterAttached("Visible", typeof(bool), typeof(TreeviewHighlightTooltip),
                   new FrameworkPropertyMetadata(false,
                       new PropertyChangedCallback(VisiblePropertyChanged)));

        public static bool GetVisible(DependencyObject obj)
        {
            return (bool)obj.GetValue(VisibleProperty);
        }
        public static void SetVisible(DependencyObject obj, bool value)
        {
            obj.SetValue(VisibleProperty, value);
        }

        /// <summary>
        /// Weak so that a remembered tooltip can still be collected once nothing else holds it;
        /// overwritten on every open.
        /// </summary>
        private static WeakReference _oldTooltip = null;
        private static void VisiblePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                FrameworkElement item = o as FrameworkElement;

                if (item != null)
                {
                    // The item's ToolTip must already be a ToolTip instance; a string or other
                    // content leaves this null and nothing is shown.
                    ToolTip tooltip = item.ToolTip as ToolTip;
                    if (tooltip == null)
                    {
                        return;
                    }

                    tooltip.PlacementTarget = item;
                    tooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;

                    Window parent = Window.GetWindow(item);
                    if (parent != null)
                    {
                        // The window's first visual child carries the layout transform applied to
                        // the window content; copying it makes the popup, which has its own visual
                        // tree, render at the same scale.
                        FrameworkElement content = VisualTreeHelper.GetChild(parent, 0) as FrameworkElement;
                        if (content != null)
                        {
                            tooltip.LayoutTransform = content.LayoutTransform;
                        }
                    }

                    tooltip.IsOpen = true;
                    // With Bottom placement the tooltip's top starts at the item's bottom;
                    // shifting up by half the summed heights centers it on the item. Example: an
                    // item 20 high and a tooltip 30 high give -25, so the tooltip spans -5 to 25
                    // and is centered at 10 like the item.
                    tooltip.VerticalOffset = -(item.ActualHeight + tooltip.ActualHeight) / 2;

                    // Get the icon eventually associated to the item
                    Image itemIcon = ExtendedVisualTreeHelper.GetChildByType(typeof(Image), o) as Image;
                    if (itemIcon != null)
                    {
                        // Only a template element named ImageIcon receives the icon; without one,
                        // the tooltip opens without it.
                        Image tooltipIcon = tooltip.Template.FindName("ImageIcon", tooltip) as Image;
                        if (tooltipIcon != null)
                        {
                            tooltipIcon.Source = itemIcon.Source;
                        }
                    }

                    _oldTooltip = new WeakReference(tooltip);
                }
            }
            else
            {
                CloseToolTip();
            }
        }
        public static void CloseToolTip()
        {
            ToolTip oldTooltip = null;
            if (_oldTooltip != null && _oldTooltip.IsAlive)
            {
                oldTooltip = _oldTooltip.Target as ToolTip;
            }
            if (oldTooltip != null)
            {
                oldTooltip.IsOpen = false;
            }
        }
    }
}
