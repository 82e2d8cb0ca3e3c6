// Stand-in for the WPF Toolkit's DataGrid rows and cells (Microsoft.Windows.Controls, WPFToolkit.dll, the IW.WPFToolkit
// build with some internals public), handing on to .NET 4.8's System.Windows.Controls.DataGridRow / DataGridCell.
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    /// <summary>The toolkit row: .NET's row, giving out the toolkit's cells and its owner grid.</summary>
    public class DataGridRow : System.Windows.Controls.DataGridRow
    {
        /// <summary>The grid the row belongs to.</summary>
        public DataGrid DataGridOwner
        {
            get { return ItemsControl.ItemsControlFromItemContainer(this) as DataGrid; }
        }

        /// <summary>The presenter of the row's details.</summary>
        public Primitives.DataGridDetailsPresenter DetailsPresenter
        {
            get { return System.Linq.Enumerable.FirstOrDefault(DataGridHelper.FindVisualChildren<Primitives.DataGridDetailsPresenter>(this)); }
        }

        /// <summary>The cell at <paramref name="index"/> if it is generated, else null.</summary>
        public DataGridCell TryGetCell(int index)
        {
            return typeof(System.Windows.Controls.DataGridRow).GetMethod("TryGetCell", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, new object[] { index }) as DataGridCell;
        }

        /// <summary>The header of the row.</summary>
        public Primitives.DataGridRowHeader RowHeader
        {
            get { return typeof(System.Windows.Controls.DataGridRow).GetProperty("RowHeader", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this, null) as Primitives.DataGridRowHeader; }
        }
    }

    /// <summary>The toolkit cell: .NET's cell, its owner grid, row and item given out publicly.</summary>
    public class DataGridCell : System.Windows.Controls.DataGridCell
    {
        /// <summary>The row of the cell.</summary>
        public DataGridRow RowOwner
        {
            get { return DataGridHelper.FindVisualParent<System.Windows.Controls.DataGridRow>(this) as DataGridRow; }
        }

        /// <summary>The grid of the cell.</summary>
        public DataGrid DataGridOwner
        {
            get
            {
                System.Windows.Controls.DataGridColumn column = Column;
                return (column == null ? null : DataGridColumn.DataGridOwnerOf(column) as DataGrid)
                    ?? DataGridHelper.FindVisualParent<DataGrid>(this);
            }
        }

        /// <summary>The item of the cell's row.</summary>
        public object RowDataItem
        {
            get
            {
                System.Windows.Controls.DataGridRow row = DataGridHelper.FindVisualParent<System.Windows.Controls.DataGridRow>(this);
                return row != null ? row.Item : DataContext;
            }
        }

        /// <summary>Puts the cell in edit mode (it becomes the grid's current cell); false when the grid refuses.</summary>
        public bool BeginEdit(RoutedEventArgs e)
        {
            System.Windows.Controls.DataGrid grid = DataGridOwner;
            if (grid == null)
                return false;
            grid.CurrentCell = new System.Windows.Controls.DataGridCellInfo(this);
            return grid.BeginEdit(e);
        }

        /// <summary>The element editing the cell's value while the cell is in edit mode, else null.</summary>
        public FrameworkElement EditingElement
        {
            get { return IsEditing ? Content as FrameworkElement : null; }
        }

        /// <summary>Leaves edit mode, keeping the edited value.</summary>
        public void CommitEdit()
        {
            typeof(System.Windows.Controls.DataGridCell).GetMethod("CommitEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
        }

        /// <summary>Leaves edit mode, dropping the edited value.</summary>
        public void CancelEdit()
        {
            typeof(System.Windows.Controls.DataGridCell).GetMethod("CancelEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
        }

        /// <summary>The toolkit column of the cell.</summary>
        public new DataGridColumn Column
        {
            get { return base.Column as DataGridColumn; }
            set { typeof(System.Windows.Controls.DataGridCell).GetProperty("Column").GetSetMethod(true).Invoke(this, new object[] { value }); }
        }
    }

    /// <summary>A cell named by its item and column (the toolkit's struct; converts to and from .NET's).</summary>
    public struct DataGridCellInfo
    {
        private readonly System.Windows.Controls.DataGridCellInfo _info;

        /// <summary>The cell of <paramref name="item"/> in <paramref name="column"/>.</summary>
        public DataGridCellInfo(object item, System.Windows.Controls.DataGridColumn column)
        {
            _info = new System.Windows.Controls.DataGridCellInfo(item, column);
        }

        /// <summary>The cell of <paramref name="item"/> in <paramref name="column"/> of <paramref name="owner"/>.</summary>
        public DataGridCellInfo(object item, System.Windows.Controls.DataGridColumn column, DataGrid owner)
            : this(item, column)
        {
        }

        /// <summary>The cell given.</summary>
        public DataGridCellInfo(System.Windows.Controls.DataGridCell cell)
        {
            _info = new System.Windows.Controls.DataGridCellInfo(cell);
        }

        private DataGridCellInfo(System.Windows.Controls.DataGridCellInfo info)
        {
            _info = info;
        }

        /// <summary>The cell named by no item and no column.</summary>
        public static DataGridCellInfo Unset
        {
            get { return (System.Windows.Controls.DataGridCellInfo)typeof(System.Windows.Controls.DataGridCellInfo).GetProperty("Unset", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null, null); }
        }

        /// <summary>The item of the cell's row.</summary>
        public object Item
        {
            get { return _info.Item; }
        }

        /// <summary>The toolkit column of the cell.</summary>
        public DataGridColumn Column
        {
            get { return _info.Column as DataGridColumn; }
        }

        /// <summary>Whether item and column are set.</summary>
        public bool IsValid
        {
            get { return _info.IsValid; }
        }

        public static implicit operator System.Windows.Controls.DataGridCellInfo(DataGridCellInfo info)
        {
            return info._info;
        }

        public static implicit operator DataGridCellInfo(System.Windows.Controls.DataGridCellInfo info)
        {
            return new DataGridCellInfo(info);
        }

        public static bool operator ==(DataGridCellInfo left, DataGridCellInfo right)
        {
            return left._info == right._info;
        }

        public static bool operator !=(DataGridCellInfo left, DataGridCellInfo right)
        {
            return left._info != right._info;
        }

        public override bool Equals(object obj)
        {
            return obj is DataGridCellInfo other && other._info == _info;
        }

        public override int GetHashCode()
        {
            return _info.GetHashCode();
        }
    }

    /// <summary>A column width (the toolkit's struct; converts to and from .NET's).</summary>
    public struct DataGridLength
    {
        private readonly System.Windows.Controls.DataGridLength _length;

        /// <summary>A width in pixels.</summary>
        public DataGridLength(double pixels)
        {
            _length = new System.Windows.Controls.DataGridLength(pixels);
        }

        /// <summary>A width of the given kind.</summary>
        public DataGridLength(double value, DataGridLengthUnitType type)
        {
            _length = new System.Windows.Controls.DataGridLength(value, (System.Windows.Controls.DataGridLengthUnitType)(int)type);
        }

        private DataGridLength(System.Windows.Controls.DataGridLength length)
        {
            _length = length;
        }

        /// <summary>The width's value.</summary>
        public double Value
        {
            get { return _length.Value; }
        }

        /// <summary>The width's kind.</summary>
        public DataGridLengthUnitType UnitType
        {
            get { return (DataGridLengthUnitType)(int)_length.UnitType; }
        }

        /// <summary>Whether sized to content or header.</summary>
        public bool IsAuto
        {
            get { return _length.IsAuto; }
        }

        /// <summary>Whether in pixels.</summary>
        public bool IsAbsolute
        {
            get { return _length.IsAbsolute; }
        }

        /// <summary>Whether a share of the room left.</summary>
        public bool IsStar
        {
            get { return _length.IsStar; }
        }

        /// <summary>The width wanted.</summary>
        public double DesiredValue
        {
            get { return _length.DesiredValue; }
        }

        /// <summary>The width shown.</summary>
        public double DisplayValue
        {
            get { return _length.DisplayValue; }
        }

        /// <summary>Sized to content or header.</summary>
        public static DataGridLength Auto
        {
            get { return new DataGridLength(System.Windows.Controls.DataGridLength.Auto); }
        }

        public static implicit operator System.Windows.Controls.DataGridLength(DataGridLength length)
        {
            return length._length;
        }

        public static implicit operator DataGridLength(System.Windows.Controls.DataGridLength length)
        {
            return new DataGridLength(length);
        }

        public static implicit operator DataGridLength(double pixels)
        {
            return new DataGridLength(pixels);
        }

        public static bool operator ==(DataGridLength left, DataGridLength right)
        {
            return left._length == right._length;
        }

        public static bool operator !=(DataGridLength left, DataGridLength right)
        {
            return left._length != right._length;
        }

        public override bool Equals(object obj)
        {
            return obj is DataGridLength other && other._length == _length;
        }

        public override int GetHashCode()
        {
            return _length.GetHashCode();
        }

        public override string ToString()
        {
            return _length.ToString();
        }
    }

    /// <summary>Kinds of column width (same values as .NET's).</summary>
    public enum DataGridLengthUnitType
    {
        Auto,
        Pixel,
        SizeToCells,
        SizeToHeader,
        Star,
    }

    /// <summary>How many items can be selected (same values as .NET's).</summary>
    public enum DataGridSelectionMode
    {
        Single,
        Extended,
    }

    /// <summary>What a copy to the clipboard takes (same values as .NET's).</summary>
    public enum DataGridClipboardCopyMode
    {
        None,
        ExcludeHeader,
        IncludeHeader,
    }

    /// <summary>Which headers are shown (same values as .NET's).</summary>
    [System.Flags]
    public enum DataGridHeadersVisibility
    {
        None = 0x00,
        Column = 0x01,
        Row = 0x02,
        All = Row | Column,
    }

    /// <summary>What an edit is committed or cancelled on (same values as .NET's).</summary>
    public enum DataGridEditingUnit
    {
        Cell,
        Row,
    }

    /// <summary>When row details show (same values as .NET's).</summary>
    public enum DataGridRowDetailsVisibilityMode
    {
        Collapsed,
        Visible,
        VisibleWhenSelected,
    }
}
