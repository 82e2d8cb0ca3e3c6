using System.Windows;
using DataGrid = Microsoft.Windows.Controls.DataGrid;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The part of a <see cref="QueryPlugin"/> that runs the queries of <see cref="QueryControl"/>s.
    /// </summary>
    public abstract class QueryPluginOnQueryControl : QueryPluginBase<QueryControl>
    {
        protected QueryPluginOnQueryControl(QueryPlugin owner)
        {
            Owner = owner;
        }

        protected QueryPlugin Owner { get; private set; }

        protected abstract void Execute(QueryControl control, QueryControlExecuteEventArgs e);

        protected override void AttachControl(QueryControl control)
        {
            control.ExecuteRequested += Control_ExecuteRequested;
            if (control.AttachedDataGrid != null)
            {
                AttachDataGrid(control.AttachedDataGrid);
            }
        }

        protected override void DetachControl(QueryControl control)
        {
            control.ExecuteRequested -= Control_ExecuteRequested;
            if (control.AttachedDataGrid != null)
            {
                DetachDataGrid(control.AttachedDataGrid);
            }
        }

        /// <summary>Called when a grid is attached to a control of the plugin.</summary>
        protected internal virtual void AttachDataGrid(DataGrid grid)
        {
        }

        /// <summary>Called when a grid is detached from a control of the plugin.</summary>
        protected internal virtual void DetachDataGrid(DataGrid grid)
        {
        }

        /// <summary>An option of the owner changed: the next query of each control starts over.</summary>
        internal virtual void OptionChanged(DependencyProperty property, object newValue)
        {
            foreach (QueryControl control in Controls)
            {
                control.IsNewQuery = true;
            }
        }

        /// <summary>The paths the control's query runs on.</summary>
        protected string[] GetCurrentPaths(QueryControl control)
        {
            return Owner.GetDefaultPaths();
        }

        /// <summary>Clears the selection of the grids of the controls.</summary>
        protected void ClearSelection()
        {
            foreach (QueryControl control in Controls)
            {
                if (control.AttachedDataGrid != null)
                {
                    control.AttachedDataGrid.UnselectAll();
                }
            }
        }

        private void Control_ExecuteRequested(object sender, QueryControlExecuteEventArgs e)
        {
            Execute((QueryControl)sender, e);
        }
    }
}
