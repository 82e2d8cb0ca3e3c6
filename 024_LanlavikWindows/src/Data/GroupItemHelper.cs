/*
 * Reads the non-public Expander property of a WPF GroupItem through reflection, caching the
 * PropertyInfo in a static field after the first lookup.
 */
using System.Reflection;
using System.Windows.Controls;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Provides helper members for the GroupItem class
    /// </summary>
    public static class GroupItemHelper
    {
        private static PropertyInfo _piExpander;

        public static Expander GetExpander(GroupItem groupItem)
        {
            if (_piExpander == null)
            {
                _piExpander = typeof(GroupItem).GetProperty("Expander", BindingFlags.Instance | BindingFlags.NonPublic);
            }

            // Yields null when the value is null or not an Expander.
            return _piExpander.GetValue(groupItem) as Expander;
        }
    }
}
