using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using System;
using System.Windows.Threading;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Restores focus to a row selection checkbox in an ExtendedDataGrid, finding it again when
    /// rows were regenerated.
    /// </summary>
    internal sealed class ExtendedDataGridIsSelectedCheckBoxFocusManagerBehavior : FrameworkElementFocusManagerBehavior
    {
        /// <summary>
        /// The dispatcher operation to manage the restore context deferral
        /// </summary>
        DispatcherOperation _deferRestoreContext;

        /// <summary>
        /// Returns the type of visual element handled by the focus manager behavior
        /// </summary>
        /// <returns>Return the visual element type</returns>
        protected override Type InternalGetType()
        {
            return typeof(ExtendedDataGridIsSelectedCheckBox);
        }

        /// <summary>
        /// Restore the focused element.
        /// </summary>
        /// <typeparam name="TUIElement">Type of next visual element</typeparam>
        /// <param name="context">Context of the focus manager</param>
        /// <param name="nextVisualElement">Recalculated element (no need for the moment)</param>
        /// <returns>True when success of the restore otherwise false</returns>
        public override bool RestoreContext<TUIElement>(FocusManagerContext context, out TUIElement nextVisualElement)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            nextVisualElement = default(TUIElement);
            ExtendedDataGridIsSelectedCheckBox checkBox = context.Element as ExtendedDataGridIsSelectedCheckBox;
            if (checkBox != null)
            {
                ExtendedDataGrid dataGrid = context.DataItem as ExtendedDataGrid;
                // An unloaded checkbox may belong to a recycled row, so the current row for the
                // same item is looked up to get its live checkbox.
                if (!checkBox.IsLoaded && dataGrid != null)
                {
                    var row = ExtendedDataGridUtils.GetRow(dataGrid, checkBox.Item);
                    if (row != null)
                    {
                        checkBox = ExtendedDataGridUtils.GetRowHeaderSelectedCheckBox(row);
                    }
                }
                // The lookup may yield null, so both null and loaded state are checked again.
                if (checkBox != null && checkBox.IsLoaded)
                {
                    return checkBox.Focus();
                }
                else if (_deferRestoreContext == null)
                {
                    // Retries once layout reaches Loaded priority, when the row checkbox should
                    // exist.
                    _deferRestoreContext = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, 
                        new Action(() =>
                        {
                            TUIElement v;
                            RestoreContext<TUIElement>(context, out v);
                            // Cleared after the retry so a later restore can queue another one; a
                            // retry that defers again keeps its new operation only until this line
                            // clears it.
                            _deferRestoreContext = null;
                        })
                    );
                }
            }
            // The base restore still runs, so a focus attempt is made on the original element even
            // when a retry was queued.
            return base.RestoreContext<TUIElement>(context, out nextVisualElement);
        }
    }
}
