/*
 * Caches reflection handles to non-public members of the ribbon library's RibbonDropDownButton
 * (its _popup field and UpdateToolTip method) and of WPF's Visual (its _parent field), so callers
 * can read or invoke them without repeating the lookup.
 */
using System.Reflection;
using System.Windows.Media;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Input.InternalHelper
{
    // specific fields and methods
    internal class ExtendedRibbonDropDownHelper
    {
        private static FieldInfo _popupFieldInfo;
        private static MethodInfo _updateToolTipMethodInfo;
        private static FieldInfo _visualParentFieldInfo;

        internal static FieldInfo PopupFieldInfo
        {
            get
            {
                // Each getter resolves its member on first use and keeps the handle in a static
                // field. If the member is not found, the lookup gives null, which the getter
                // returns, and the lookup is tried again on the next call.
                if (_popupFieldInfo == null)
                {
                    _popupFieldInfo = typeof(RibbonDropDownButton).GetField("_popup", BindingFlags.Instance | BindingFlags.NonPublic);
                }
                return _popupFieldInfo;
            }
        }

        internal static MethodInfo UpdateToolTipMethodInfo
        {
            get
            {
                if (_updateToolTipMethodInfo == null)
                {
                    _updateToolTipMethodInfo = typeof(RibbonDropDownButton).GetMethod("UpdateToolTip", BindingFlags.Instance | BindingFlags.NonPublic);
                }
                return _updateToolTipMethodInfo;
            }
        }

        internal static FieldInfo VisualParentFieldInfo
        {
            get
            {
                if (_visualParentFieldInfo == null)
                {
                    _visualParentFieldInfo = typeof(Visual).GetField("_parent", BindingFlags.Instance | BindingFlags.NonPublic);
                }
                return _visualParentFieldInfo;
            }
        }
    }
}
