using System.Reflection;
using Lanlavik.Reflection;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Gets and sets internal layout properties of RibbonContextualTabGroup through reflection
    /// accessors.
    /// </summary>
    internal static class RibbonContextualTabGroupExtensions
    {
        /// <summary>
        /// Each accessor is created once on first use and shared by all tab groups; the getter and
        /// setter of a property share one accessor.
        /// </summary>
        private static IFastPropertyAccessor _arrangeWidthAccessor;
        private static IFastPropertyAccessor _arrangeXAccessor;
        private static IFastPropertyAccessor _desiredWidthAccessor;
        private static IFastPropertyAccessor _showLabelToolTipAccessor;
        
        public static double GetArrangeWidth(this RibbonContextualTabGroup tabGroup)
        {
            if (_arrangeWidthAccessor == null)
            {
                // RibbonContextualTabGroup has an ArrangeWidth property but is internal, so we have to use reflection
                _arrangeWidthAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "ArrangeWidth", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // Throws when the property cannot be read, and the cast assumes the property is a
            // double.
            return (double)_arrangeWidthAccessor.GetValue(tabGroup);
        }

        public static void SetArrangeWidth(this RibbonContextualTabGroup tabGroup, double value)
        {
            if (_arrangeWidthAccessor == null)
            {
                // RibbonContextualTabGroup has an ArrangeWidth property but is internal, so we have to use reflection
                _arrangeWidthAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "ArrangeWidth", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // The value is written through reflection, so any validation the ribbon performs for
            // its own layout is not guaranteed to run here.
            _arrangeWidthAccessor.SetValue(tabGroup, value);
        }

        public static double GetArrangeX(this RibbonContextualTabGroup tabGroup)
        {
            if (_arrangeXAccessor == null)
            {
                // RibbonContextualTabGroup has an ArrangeX property but is internal, so we have to use reflection
                _arrangeXAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "ArrangeX", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // Horizontal arrange position of the group, used together with ArrangeWidth to place
            // the group header.
            return (double)_arrangeXAccessor.GetValue(tabGroup);
        }

        public static void SetArrangeX(this RibbonContextualTabGroup tabGroup, double value)
        {
            if (_arrangeXAccessor == null)
            {
                // RibbonContextualTabGroup has an ArrangeX property but is internal, so we have to use reflection
                _arrangeXAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "ArrangeX", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            _arrangeXAccessor.SetValue(tabGroup, value);
        }

        public static double GetDesiredWidth(this RibbonContextualTabGroup tabGroup)
        {
            if (_desiredWidthAccessor == null)
            {
                // RibbonContextualTabGroup has a DesiredWidth property but is internal, so we have to use reflection
                _desiredWidthAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "DesiredWidth", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // The width the group asks for, compared with ArrangeWidth when space is tight.
            return (double)_desiredWidthAccessor.GetValue(tabGroup);
        }

        public static void SetDesiredWidth(this RibbonContextualTabGroup tabGroup, double value)
        {
            if (_desiredWidthAccessor == null)
            {
                // RibbonContextualTabGroup has a DesiredWidth property but is internal, so we have to use reflection
                _desiredWidthAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "DesiredWidth", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            _desiredWidthAccessor.SetValue(tabGroup, value);
        }

        public static bool GetShowLabelToolTip(this RibbonContextualTabGroup tabGroup)
        {
            if (_showLabelToolTipAccessor == null)
            {
                // RibbonContextualTabGroup has a ShowLabelToolTip property but is internal, so we have to use reflection
                _showLabelToolTipAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "ShowLabelToolTip", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // The cast assumes the internal property is a bool.
            return (bool)_showLabelToolTipAccessor.GetValue(tabGroup);
        }

        public static void SetShowLabelToolTip(this RibbonContextualTabGroup tabGroup, bool value)
        {
            if (_showLabelToolTipAccessor == null)
            {
                // RibbonContextualTabGroup has a ShowLabelToolTip property but is internal, so we have to use reflection
                _showLabelToolTipAccessor = PropertyAccessorHelper.GetFastAccessor(typeof(RibbonContextualTabGroup), "ShowLabelToolTip", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            // Controls whether the group label shows a tooltip, for example when the label is cut
            // short.
            _showLabelToolTipAccessor.SetValue(tabGroup, value);
        }
    }
}
