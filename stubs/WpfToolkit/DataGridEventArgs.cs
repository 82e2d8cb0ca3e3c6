// Stand-in for the WPF Toolkit's DataGrid event data (Microsoft.Windows.Controls, WPFToolkit.dll), each handing on to
// .NET 4.8's own class of the same name and giving out the toolkit's row, column and cell.
using System.Windows;

namespace Microsoft.Windows.Controls
{
    /// <summary>Data of a row event.</summary>
    public class DataGridRowEventArgs : System.Windows.Controls.DataGridRowEventArgs
    {
        /// <summary>Event data for <paramref name="row"/>.</summary>
        public DataGridRowEventArgs(System.Windows.Controls.DataGridRow row) : base(row)
        {
        }

        /// <summary>The toolkit row.</summary>
        public new DataGridRow Row
        {
            get { return base.Row as DataGridRow; }
        }
    }

    /// <summary>Data of a column event.</summary>
    public class DataGridColumnEventArgs : System.Windows.Controls.DataGridColumnEventArgs
    {
        /// <summary>Event data for <paramref name="column"/>.</summary>
        public DataGridColumnEventArgs(System.Windows.Controls.DataGridColumn column) : base(column)
        {
        }

        /// <summary>The toolkit column.</summary>
        public new DataGridColumn Column
        {
            get { return base.Column as DataGridColumn; }
        }
    }

    /// <summary>Data of a column about to move; can be cancelled.</summary>
    public class DataGridColumnReorderingEventArgs : System.Windows.Controls.DataGridColumnReorderingEventArgs
    {
        /// <summary>Event data for <paramref name="column"/>.</summary>
        public DataGridColumnReorderingEventArgs(System.Windows.Controls.DataGridColumn column) : base(column)
        {
        }

        /// <summary>The toolkit column.</summary>
        public new DataGridColumn Column
        {
            get { return base.Column as DataGridColumn; }
        }
    }

    /// <summary>Data of a column the grid generates.</summary>
    public class DataGridAutoGeneratingColumnEventArgs : System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs
    {
        /// <summary>Event data for a column of <paramref name="propertyName"/>.</summary>
        public DataGridAutoGeneratingColumnEventArgs(string propertyName, System.Type propertyType, System.Windows.Controls.DataGridColumn column)
            : base(propertyName, propertyType, column)
        {
        }

        /// <summary>Event data carried over from .NET's, its generated column turned into the toolkit's.</summary>
        internal DataGridAutoGeneratingColumnEventArgs(System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs e)
            : base(e.PropertyName, e.PropertyType, ToToolkitColumn(e.Column))
        {
            Cancel = e.Cancel;
        }

        /// <summary>The toolkit column generated.</summary>
        public new DataGridColumn Column
        {
            get { return base.Column as DataGridColumn; }
            set { base.Column = value; }
        }

        // The toolkit generates its own columns, of the same kinds as .NET's.
        private static System.Windows.Controls.DataGridColumn ToToolkitColumn(System.Windows.Controls.DataGridColumn column)
        {
            var comboBox = column as System.Windows.Controls.DataGridComboBoxColumn;
            var bound = column as System.Windows.Controls.DataGridBoundColumn;
            DataGridColumn toolkitColumn;
            if (comboBox != null)
                toolkitColumn = new DataGridComboBoxColumn { SelectedItemBinding = comboBox.SelectedItemBinding, ItemsSource = comboBox.ItemsSource };
            else if (column is System.Windows.Controls.DataGridCheckBoxColumn)
                toolkitColumn = new DataGridCheckBoxColumn { Binding = bound.Binding };
            else if (column is System.Windows.Controls.DataGridHyperlinkColumn)
                toolkitColumn = new DataGridHyperlinkColumn { Binding = bound.Binding };
            else if (column is System.Windows.Controls.DataGridTextColumn)
                toolkitColumn = new DataGridTextColumn { Binding = bound.Binding };
            else
                return column;
            toolkitColumn.Header = column.Header;
            toolkitColumn.SortMemberPath = column.SortMemberPath;
            toolkitColumn.IsReadOnly = column.IsReadOnly;
            return toolkitColumn;
        }
    }

    /// <summary>Data of a cell about to be edited.</summary>
    public class DataGridPreparingCellForEditEventArgs : System.Windows.Controls.DataGridPreparingCellForEditEventArgs
    {
        /// <summary>Event data for the cell of <paramref name="column"/> in <paramref name="row"/>.</summary>
        public DataGridPreparingCellForEditEventArgs(System.Windows.Controls.DataGridColumn column, System.Windows.Controls.DataGridRow row, RoutedEventArgs editingEventArgs, FrameworkElement editingElement)
            : base(column, row, editingEventArgs, editingElement)
        {
        }

        /// <summary>The toolkit column.</summary>
        public new DataGridColumn Column
        {
            get { return base.Column as DataGridColumn; }
        }

        /// <summary>The toolkit row.</summary>
        public new DataGridRow Row
        {
            get { return base.Row as DataGridRow; }
        }
    }

    /// <summary>Data of a row details event.</summary>
    public class DataGridRowDetailsEventArgs : System.Windows.Controls.DataGridRowDetailsEventArgs
    {
        /// <summary>Event data for <paramref name="row"/> and its details element.</summary>
        public DataGridRowDetailsEventArgs(System.Windows.Controls.DataGridRow row, FrameworkElement detailsElement) : base(row, detailsElement)
        {
        }

        /// <summary>The toolkit row.</summary>
        public new DataGridRow Row
        {
            get { return base.Row as DataGridRow; }
        }
    }

    /// <summary>Data of a row copied to the clipboard.</summary>
    public class DataGridRowClipboardEventArgs : System.Windows.Controls.DataGridRowClipboardEventArgs
    {
        private readonly System.Windows.Controls.DataGridRowClipboardEventArgs _inner;

        /// <summary>Event data carried over from .NET's; the cells' content stays shared with it.</summary>
        internal DataGridRowClipboardEventArgs(System.Windows.Controls.DataGridRowClipboardEventArgs inner)
            : base(inner.Item, inner.StartColumnDisplayIndex, inner.EndColumnDisplayIndex, inner.IsColumnHeadersRow)
        {
            _inner = inner;
        }

        /// <summary>The content of the row's cells, as .NET's event holds them.</summary>
        public new System.Collections.Generic.List<System.Windows.Controls.DataGridClipboardCellContent> ClipboardRowContent
        {
            get { return _inner.ClipboardRowContent; }
        }
    }
}
