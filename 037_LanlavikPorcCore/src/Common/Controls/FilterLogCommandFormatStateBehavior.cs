/*
 * Saves and restores the advanced-mode flag of FilterLogCommandControl through the format-state
 * hooks of UserControlFormatStateBehavior. GetFormatStateOverride copies the control's Name and
 * IsAdvancedMode into a new FilterLogCommandFormatState. SetFormatStateOverride writes the flag
 * from such a state back onto a control. InternalGetType ties this behavior to the
 * FilterLogCommandControl type.
 */
#region

using System;
using System.Windows;
using Lanlavik.Porc.Common.FormatStates;
using Lanlavik.Windows.Controls;
using Lanlavik.Data.FormatState;

#endregion

namespace Lanlavik.Porc.Core.Common.Controls
{
    /// <summary>
    /// #21785 - Classe permettant la serialisation de la disposition des composants fils de FilterLogCommandControl
    /// </summary>
    public class FilterLogCommandFormatStateBehavior : UserControlFormatStateBehavior
    {
        protected override void SetFormatStateOverride(DependencyObject obj, FormatStateElementBase format)
        {
            var filterLogCommandControl = obj as FilterLogCommandControl;
            var filterLogCommandFormatState = format as FilterLogCommandFormatState;
            // If either the target is not a FilterLogCommandControl or the format is not a
            // FilterLogCommandFormatState, the call does nothing and throws nothing.
            if (filterLogCommandControl != null && filterLogCommandFormatState != null)
            {
                filterLogCommandControl.IsAdvancedMode = filterLogCommandFormatState.IsAdvancedMode;
            }
        }

        protected override FormatStateElementBase GetFormatStateOverride(DependencyObject obj)
        {
            var filterLogCommandFormatState = new FilterLogCommandFormatState();
            var filterLogCommandControl = obj as FilterLogCommandControl;
            if (filterLogCommandFormatState != null && filterLogCommandControl != null)
            {
                filterLogCommandFormatState.Name = filterLogCommandControl.Name;
                filterLogCommandFormatState.IsAdvancedMode = filterLogCommandControl.IsAdvancedMode;
            }

            // When obj is not a FilterLogCommandControl, a fresh state with default Name and
            // IsAdvancedMode is returned rather than null.
            return filterLogCommandFormatState;
        }

        protected override Type InternalGetType()
        {
            return typeof(FilterLogCommandControl);
        }
    }
}
