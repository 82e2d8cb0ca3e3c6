/*
 * Builds the focus-change arguments for a DataGridCell in the shared control binding behavior.
 * They record the cell, its row's data context, the bound property path of its column, and whether
 * Shift was held.
 */
using System.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    internal class DataGridCellBindingBehavior : ControlBindingBehavior
    {
        protected override System.Type InternalGetType() { return typeof(DataGridCell); }

        protected override FocusChangingEventArgs CreateFocusChangingEventArgs(KeyboardEventArgs e, System.Windows.Controls.Control source)
        {
            if (e == null)
            {
                // A null keyboard event is rejected, because the Shift test below reads its
                // KeyboardDevice.
                throw new System.ArgumentNullException("e");
            }

            FocusChangingEventArgs f = new FocusChangingEventArgs();

            // Can not handle the change to another column
            DataGridCell c = source as DataGridCell;
            f.SourceControlDescription = new SourceControlDescription
            {
                Control = source,
                Context = c.DataContext,
                Property = DataGridColumnHelper.GetBindingPath(c.Column)
            };

            // Shift counts as pressed even together with other modifiers, because only the Shift
            // bit is masked.
            f.IsShiftKeyPressed = (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;

            return f;
        }
    }
}
