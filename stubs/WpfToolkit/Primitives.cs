// Stand-in for the WPF Toolkit's DataGrid primitives (Microsoft.Windows.Controls.Primitives, WPFToolkit.dll), handing on
// to .NET 4.8's System.Windows.Controls.Primitives classes of the same names.
using System.Windows;

namespace Microsoft.Windows.Controls.Primitives
{
    /// <summary>The row header.</summary>
    public class DataGridRowHeader : System.Windows.Controls.Primitives.DataGridRowHeader
    {
    }

    /// <summary>The column header.</summary>
    public class DataGridColumnHeader : System.Windows.Controls.Primitives.DataGridColumnHeader
    {
        /// <summary>The toolkit column of the header.</summary>
        public new DataGridColumn Column
        {
            get { return base.Column as DataGridColumn; }
        }
    }

    /// <summary>The presenter of a row's cells; its cells are the toolkit's.</summary>
    public class DataGridCellsPresenter : System.Windows.Controls.Primitives.DataGridCellsPresenter
    {
        /// <summary>A toolkit cell.</summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataGridCell();
        }

        /// <summary>Whether the item is a cell already.</summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is System.Windows.Controls.DataGridCell;
        }
    }

    /// <summary>The presenter of a row's details.</summary>
    public class DataGridDetailsPresenter : System.Windows.Controls.Primitives.DataGridDetailsPresenter
    {
    }

    /// <summary>The panel of the grid's rows.</summary>
    public class DataGridRowsPresenter : System.Windows.Controls.Primitives.DataGridRowsPresenter
    {
    }
}
