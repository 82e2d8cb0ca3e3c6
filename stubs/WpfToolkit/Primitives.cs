// Stand-in for the WPF Toolkit's DataGrid primitives (Microsoft.Windows.Controls.Primitives, WPFToolkit.dll), handing on
// to .NET 4.8's System.Windows.Controls.Primitives classes of the same names.
using System.Windows;

namespace Microsoft.Windows.Controls.Primitives
{
    /// <summary>The row header.</summary>
    public class DataGridRowHeader : System.Windows.Controls.Primitives.DataGridRowHeader
    {
        /// <summary>The row of the header.</summary>
        public DataGridRow ParentRow
        {
            get { return DataGridHelper.FindVisualParent<System.Windows.Controls.DataGridRow>(this) as DataGridRow; }
        }
    }

    /// <summary>The column header.</summary>
    public class DataGridColumnHeader : System.Windows.Controls.Primitives.DataGridColumnHeader
    {
        /// <summary>The toolkit column of the header.</summary>
        public new DataGridColumn Column
        {
            get { return base.Column as DataGridColumn; }
        }

        /// <summary>Whether the next click on the header is not taken as a sort.</summary>
        public bool SuppressClickEvent
        {
            get { return (bool)Suppress.GetValue(this, null); }
            set { Suppress.SetValue(this, value, null); }
        }

        private static System.Reflection.PropertyInfo Suppress
        {
            get { return typeof(System.Windows.Controls.Primitives.DataGridColumnHeader).GetProperty("SuppressClickEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic); }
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
        /// <summary>The element shown as details.</summary>
        public FrameworkElement DetailsElement
        {
            get { return System.Windows.Media.VisualTreeHelper.GetChildrenCount(this) > 0 ? System.Windows.Media.VisualTreeHelper.GetChild(this, 0) as FrameworkElement : null; }
        }

        /// <summary>The row of the details.</summary>
        public DataGridRow DataGridRowOwner
        {
            get { return DataGridHelper.FindVisualParent<System.Windows.Controls.DataGridRow>(this) as DataGridRow; }
        }
    }

    /// <summary>The panel of the grid's rows.</summary>
    public class DataGridRowsPresenter : System.Windows.Controls.Primitives.DataGridRowsPresenter
    {
        /// <summary>The grid of the rows.</summary>
        public DataGrid Owner
        {
            get { return System.Windows.Controls.ItemsControl.GetItemsOwner(this) as DataGrid; }
        }
    }
}
