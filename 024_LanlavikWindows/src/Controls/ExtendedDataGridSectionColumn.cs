using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Column of the one-row grids that draw a section over or under the columns of a grid (groups of
    /// columns, information rows): its cell shows <see cref="CellControl"/>, over ColumnSpan columns.
    /// </summary>
    [RuntimeNameProperty("Name")]
    public class ExtendedDataGridSectionColumn : DataGridColumn
    {
        private FrameworkElement _cellControl;

        static ExtendedDataGridSectionColumn()
        {
            ExtendedDataGridHelper.NameProperty.AddOwner(typeof(ExtendedDataGridSectionColumn));
        }

        /// <summary>
        /// Gets or sets the name of the column in its grid.
        /// </summary>
        public string Name
        {
            get { return (string)GetValue(ExtendedDataGridHelper.NameProperty); }
            set { SetValue(ExtendedDataGridHelper.NameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the element the cell shows; the cells are built again when it changes.
        /// </summary>
        public FrameworkElement CellControl
        {
            get { return _cellControl; }
            set
            {
                if (!ReferenceEquals(_cellControl, value))
                {
                    _cellControl = value;
                    NotifyPropertyChanged("CellControl");
                }
            }
        }

        /// <summary>
        /// The cell shows CellControl, taken from a cell that showed it before.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            if (_cellControl != null)
            {
                ContentControl oldCell = LogicalTreeHelper.GetParent(_cellControl) as DataGridCell;
                if (oldCell != null && !ReferenceEquals(oldCell, cell))
                    oldCell.Content = null;
            }
            return _cellControl;
        }

        /// <summary>
        /// The section is not edited: the cell keeps showing CellControl.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }

        /// <summary>
        /// Builds the cells again when CellControl changes.
        /// </summary>
        protected override void RefreshCellContent(FrameworkElement element, string propertyName)
        {
            DataGridCell cell = element as DataGridCell;
            if (cell != null && propertyName == "CellControl")
                cell.Content = GenerateElement(cell, cell.DataContext);
            else
                base.RefreshCellContent(element, propertyName);
        }
    }
}
