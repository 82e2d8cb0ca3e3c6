// Stand-in for the WPF Toolkit's DataGrid (Microsoft.Windows.Controls, WPFToolkit.dll, in the IW.WPFToolkit build
// that made some internals public). It hands on to .NET 4.8's System.Windows.Controls.DataGrid, which grew out of it.
using System.Windows;
using System.Windows.Media;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Lanlavik")]

namespace Microsoft.Windows.Controls
{
    /// <summary>The toolkit DataGrid: .NET's own, giving out the toolkit's rows.</summary>
    public class DataGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>The horizontal offset of the cells panel (internal in .NET, public in the toolkit build).</summary>
        public static readonly DependencyProperty CellsPanelHorizontalOffsetProperty =
            DependencyProperty.Register("CellsPanelHorizontalOffset", typeof(double), typeof(DataGrid), new FrameworkPropertyMetadata(0d));

        /// <summary>The horizontal scroll offset of the grid (.NET's internal property).</summary>
        public static readonly DependencyProperty HorizontalScrollOffsetProperty = (DependencyProperty)typeof(System.Windows.Controls.DataGrid)
            .GetField("HorizontalScrollOffsetProperty", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);

        /// <summary>The rows are the toolkit's rows.</summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataGridRow();
        }

        /// <summary>Whether the item is a row of this grid.</summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is System.Windows.Controls.DataGridRow;
        }

        /// <summary>Raised when a row is prepared, with the toolkit's row.</summary>
        public new event System.EventHandler<DataGridRowEventArgs> LoadingRow;

        /// <summary>Raised when the grid generates a column.</summary>
        public new event System.EventHandler<DataGridAutoGeneratingColumnEventArgs> AutoGeneratingColumn;

        /// <summary>Raised when a cell enters edit mode, with the toolkit's column and row.</summary>
        public new event System.EventHandler<DataGridPreparingCellForEditEventArgs> PreparingCellForEdit;

        /// <summary>Raised before a column moves.</summary>
        public new event System.EventHandler<DataGridColumnReorderingEventArgs> ColumnReordering;

        /// <summary>Raised after a column moved.</summary>
        public new event System.EventHandler<DataGridColumnEventArgs> ColumnReordered;

        /// <summary>The cell of an item in a column, or null while its row is not generated.</summary>
        public DataGridCell TryFindCell(object item, System.Windows.Controls.DataGridColumn column)
        {
            System.Windows.Controls.DataGridRow row = ItemContainerGenerator.ContainerFromItem(item) as System.Windows.Controls.DataGridRow;
            if (row == null || column == null)
                return null;
            FrameworkElement content = column.GetCellContent(row);
            return content == null ? null : DataGridHelper.FindVisualParent<DataGridCell>(content);
        }

        /// <summary>The toolkit column shown at a display index.</summary>
        public new DataGridColumn ColumnFromDisplayIndex(int displayIndex)
        {
            return base.ColumnFromDisplayIndex(displayIndex) as DataGridColumn;
        }

        /// <summary>Commits the edit of the unit (toolkit's enum).</summary>
        public bool CommitEdit(DataGridEditingUnit editingUnit, bool exitEditingMode)
        {
            return base.CommitEdit((System.Windows.Controls.DataGridEditingUnit)(int)editingUnit, exitEditingMode);
        }

        /// <summary>Cancels the edit of the unit (toolkit's enum).</summary>
        public bool CancelEdit(DataGridEditingUnit editingUnit)
        {
            return base.CancelEdit((System.Windows.Controls.DataGridEditingUnit)(int)editingUnit);
        }

        /// <summary>What a copy to the clipboard takes (toolkit's enum).</summary>
        public new DataGridClipboardCopyMode ClipboardCopyMode
        {
            get { return (DataGridClipboardCopyMode)(int)base.ClipboardCopyMode; }
            set { base.ClipboardCopyMode = (System.Windows.Controls.DataGridClipboardCopyMode)(int)value; }
        }

        /// <summary>How many items can be selected (toolkit's enum).</summary>
        public new DataGridSelectionMode SelectionMode
        {
            get { return (DataGridSelectionMode)(int)base.SelectionMode; }
            set { base.SelectionMode = (System.Windows.Controls.DataGridSelectionMode)(int)value; }
        }

        /// <summary>Which headers are shown (toolkit's enum).</summary>
        public new DataGridHeadersVisibility HeadersVisibility
        {
            get { return (DataGridHeadersVisibility)(int)base.HeadersVisibility; }
            set { base.HeadersVisibility = (System.Windows.Controls.DataGridHeadersVisibility)(int)value; }
        }

        /// <summary>When row details show (toolkit's enum).</summary>
        public new DataGridRowDetailsVisibilityMode RowDetailsVisibilityMode
        {
            get { return (DataGridRowDetailsVisibilityMode)(int)base.RowDetailsVisibilityMode; }
            set { base.RowDetailsVisibilityMode = (System.Windows.Controls.DataGridRowDetailsVisibilityMode)(int)value; }
        }

        /// <summary>The current cell (toolkit's struct).</summary>
        public new DataGridCellInfo CurrentCell
        {
            get { return base.CurrentCell; }
            set { base.CurrentCell = value; }
        }

        /// <summary>The column of the current cell (toolkit's column).</summary>
        public new DataGridColumn CurrentColumn
        {
            get { return base.CurrentColumn as DataGridColumn; }
            set { base.CurrentColumn = value; }
        }

        protected sealed override void OnLoadingRow(System.Windows.Controls.DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);
            OnLoadingRow(new DataGridRowEventArgs(e.Row));
        }

        /// <summary>Raises <see cref="LoadingRow"/>.</summary>
        protected virtual void OnLoadingRow(DataGridRowEventArgs e)
        {
            LoadingRow?.Invoke(this, e);
        }

        protected sealed override void OnPreparingCellForEdit(System.Windows.Controls.DataGridPreparingCellForEditEventArgs e)
        {
            base.OnPreparingCellForEdit(e);
            OnPreparingCellForEdit(new DataGridPreparingCellForEditEventArgs(e.Column, e.Row, e.EditingEventArgs, e.EditingElement));
        }

        /// <summary>Raises <see cref="PreparingCellForEdit"/>.</summary>
        protected virtual void OnPreparingCellForEdit(DataGridPreparingCellForEditEventArgs e)
        {
            PreparingCellForEdit?.Invoke(this, e);
        }

        protected sealed override void OnAutoGeneratingColumn(System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs e)
        {
            base.OnAutoGeneratingColumn(e);
            var args = new DataGridAutoGeneratingColumnEventArgs(e);
            OnAutoGeneratingColumn(args);
            e.Cancel = args.Cancel;
            e.Column = ((System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs)args).Column;
        }

        /// <summary>Raises <see cref="AutoGeneratingColumn"/>.</summary>
        protected virtual void OnAutoGeneratingColumn(DataGridAutoGeneratingColumnEventArgs e)
        {
            AutoGeneratingColumn?.Invoke(this, e);
        }

        private int _draggedColumnIndex = -1;

        protected sealed override void OnColumnReordering(System.Windows.Controls.DataGridColumnReorderingEventArgs e)
        {
            _draggedColumnIndex = e.Column.DisplayIndex;
            base.OnColumnReordering(e);
            var args = new DataGridColumnReorderingEventArgs(e.Column) { Cancel = e.Cancel };
            OnColumnReordering(args);
            e.Cancel = args.Cancel;
        }

        /// <summary>Raises <see cref="ColumnReordering"/>.</summary>
        protected virtual void OnColumnReordering(DataGridColumnReorderingEventArgs e)
        {
            ColumnReordering?.Invoke(this, e);
        }

        protected sealed override void OnColumnReordered(System.Windows.Controls.DataGridColumnEventArgs e)
        {
            var column = e.Column as DataGridColumn;
            if (column != null && _draggedColumnIndex >= 0)
            {
                int target = column.DisplayIndex;
                if (!CheckIfDraggedDataGridColumnCanBeDropped(column, ref target))
                    target = _draggedColumnIndex;
                if (target != column.DisplayIndex)
                    column.DisplayIndex = target;
            }
            _draggedColumnIndex = -1;
            base.OnColumnReordered(e);
            OnColumnReordered(new DataGridColumnEventArgs(e.Column));
        }

        /// <summary>Raises <see cref="ColumnReordered"/>.</summary>
        protected virtual void OnColumnReordered(DataGridColumnEventArgs e)
        {
            ColumnReordered?.Invoke(this, e);
        }

        protected sealed override void OnColumnDisplayIndexChanged(System.Windows.Controls.DataGridColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            OnColumnDisplayIndexChanged(new DataGridColumnEventArgs(e.Column));
        }

        /// <summary>Called when a column's display index changed.</summary>
        protected internal virtual void OnColumnDisplayIndexChanged(DataGridColumnEventArgs e)
        {
        }

        protected sealed override void OnUnloadingRow(System.Windows.Controls.DataGridRowEventArgs e)
        {
            base.OnUnloadingRow(e);
            OnUnloadingRow(new DataGridRowEventArgs(e.Row));
        }

        /// <summary>Called when a row is released.</summary>
        protected virtual void OnUnloadingRow(DataGridRowEventArgs e)
        {
        }

        /// <summary>The display index of the first column the focus can go to (the first visible one), or -1.</summary>
        protected virtual int GetIndexFirstFocusableColumn()
        {
            for (int index = 0; index < Columns.Count; index++)
            {
                System.Windows.Controls.DataGridColumn column = ColumnFromDisplayIndex(index);
                if (column.Visibility == Visibility.Visible)
                    return index;
            }
            return -1;
        }

        /// <summary>Whether a dragged column can be dropped at <paramref name="targetedDraggingColumnIndex"/>, which
        /// may be moved to the index it is to take instead.</summary>
        internal virtual bool CheckIfDraggedDataGridColumnCanBeDropped(DataGridColumn draggingColumn, ref int targetedDraggingColumnIndex)
        {
            return true;
        }

        protected sealed override void OnCopyingRowClipboardContent(System.Windows.Controls.DataGridRowClipboardEventArgs args)
        {
            base.OnCopyingRowClipboardContent(args);
            OnCopyingRowClipboardContent(new DataGridRowClipboardEventArgs(args));
        }

        /// <summary>Called when a row is copied to the clipboard.</summary>
        protected virtual void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
        }

        protected sealed override void OnLoadingRowDetails(System.Windows.Controls.DataGridRowDetailsEventArgs e)
        {
            base.OnLoadingRowDetails(e);
            OnLoadingRowDetails(new DataGridRowDetailsEventArgs(e.Row, e.DetailsElement));
        }

        /// <summary>Called when a row's details are prepared.</summary>
        protected virtual void OnLoadingRowDetails(DataGridRowDetailsEventArgs e)
        {
        }

        protected sealed override void OnUnloadingRowDetails(System.Windows.Controls.DataGridRowDetailsEventArgs e)
        {
            base.OnUnloadingRowDetails(e);
            OnUnloadingRowDetails(new DataGridRowDetailsEventArgs(e.Row, e.DetailsElement));
        }

        /// <summary>Called when a row's details are released.</summary>
        protected virtual void OnUnloadingRowDetails(DataGridRowDetailsEventArgs e)
        {
        }

        private const System.Reflection.BindingFlags NonPublic = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        private object GetBase(string name)
        {
            return typeof(System.Windows.Controls.DataGrid).GetProperty(name, NonPublic).GetValue(this, null);
        }

        private void SetBase(string name, object value)
        {
            typeof(System.Windows.Controls.DataGrid).GetProperty(name, NonPublic).SetValue(this, value, null);
        }

        private void CallBase(string name, params object[] args)
        {
            typeof(System.Windows.Controls.DataGrid).GetMethod(name, NonPublic).Invoke(this, args);
        }

        /// <summary>The container of the current cell (.NET's internal CurrentCellContainer).</summary>
        public DataGridCell CurrentCellContainerFromBase
        {
            get { return GetBase("CurrentCellContainer") as DataGridCell; }
            set { SetBase("CurrentCellContainer", value); }
        }

        /// <summary>The cell holding the keyboard focus.</summary>
        public DataGridCell FocusedCell
        {
            get { return GetBase("FocusedCell") as DataGridCell; }
            set { SetBase("FocusedCell", value); }
        }

        /// <summary>The items, read without going through the view again.</summary>
        public System.Windows.Controls.ItemCollection ItemsFast
        {
            get { return Items; }
        }

        /// <summary>The columns by display index.</summary>
        public DataGridColumnCollection InternalColumns
        {
            get { return new DataGridColumnCollection(this); }
        }

        /// <summary>The items as an editable view.</summary>
        public System.ComponentModel.IEditableCollectionView EditableItems
        {
            get { return (System.ComponentModel.IEditableCollectionView)Items; }
        }

        /// <summary>Whether a new item is being added.</summary>
        public bool IsAddingNewItem
        {
            get { return EditableItems.IsAddingNew; }
        }

        /// <summary>Whether an item is being edited.</summary>
        public bool IsEditingRowItem
        {
            get { return EditableItems.IsEditingItem; }
        }

        /// <summary>The scroll viewer of the template.</summary>
        public System.Windows.Controls.ScrollViewer InternalScrollHost
        {
            get { return (System.Windows.Controls.ScrollViewer)GetBase("InternalScrollHost"); }
        }

        /// <summary>The presenter of the scrolled content.</summary>
        public System.Windows.Controls.ScrollContentPresenter InternalScrollContentPresenter
        {
            get { return (System.Windows.Controls.ScrollContentPresenter)GetBase("InternalScrollContentPresenter"); }
        }

        /// <summary>The panel of the rows.</summary>
        public System.Windows.Controls.Panel InternalItemsHost
        {
            get { return (System.Windows.Controls.Panel)GetBase("InternalItemsHost"); }
        }

        /// <summary>The visibility of the new item placeholder row.</summary>
        public Visibility PlaceholderVisibility
        {
            get { return (Visibility)GetBase("PlaceholderVisibility"); }
            set
            {
                typeof(System.Windows.Controls.DataGrid).GetField("_placeholderVisibility", NonPublic).SetValue(this, value);
                (ItemContainerGenerator.ContainerFromItem(System.Windows.Data.CollectionView.NewItemPlaceholder) as UIElement)?.CoerceValue(VisibilityProperty);
            }
        }

        /// <summary>Puts the new item placeholder where <see cref="System.Windows.Controls.DataGrid.CanUserAddRows"/> wants it.</summary>
        public void UpdateNewItemPlaceholder(bool isAddingNewItem)
        {
            CallBase("UpdateNewItemPlaceholder", isAddingNewItem);
        }

        /// <summary>Adds the cells of the row of <paramref name="rowItem"/> to the selected cells, or takes them out
        /// (.NET keeps them itself when whole rows are selected).</summary>
        public void UpdateSelectionOfCellsInRow(object rowItem, bool isSelected)
        {
            if (SelectionUnit == System.Windows.Controls.DataGridSelectionUnit.FullRow)
                return;
            foreach (System.Windows.Controls.DataGridColumn column in Columns)
            {
                var cell = new System.Windows.Controls.DataGridCellInfo(rowItem, column);
                if (!isSelected)
                    SelectedCells.Remove(cell);
                else if (!SelectedCells.Contains(cell))
                    SelectedCells.Add(cell);
            }
        }

        /// <summary>Selects as a click on <paramref name="cell"/> does.</summary>
        public void HandleSelectionForCellInput(DataGridCell cell, bool startDragging, bool allowsExtendSelect, bool allowsMinimalSelect)
        {
            CallBase("HandleSelectionForCellInput", cell, startDragging, allowsExtendSelect, allowsMinimalSelect);
        }

        /// <summary>Selects as a click on the header or details of <paramref name="row"/> does.</summary>
        public void HandleSelectionForRowHeaderAndDetailsInput(DataGridRow row, bool startDragging)
        {
            CallBase("HandleSelectionForRowHeaderAndDetailsInput", row, startDragging);
        }

        /// <summary>Tells the parts named by <paramref name="target"/> that a property of the grid changed.</summary>
        public void NotifyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e, NotificationTarget target)
        {
            NotifyPropertyChanged(d, string.Empty, e, target);
        }

        /// <summary>Tells the parts named by <paramref name="target"/> that a property of the grid changed.</summary>
        public virtual void NotifyPropertyChanged(DependencyObject d, string propertyName, DependencyPropertyChangedEventArgs e, NotificationTarget target)
        {
            if ((target & NotificationTarget.ColumnCollection) != 0 && d is DataGridColumn column)
            {
                column.InvalidateProperty(e.Property);
            }
            if ((target & NotificationTarget.CellsPresenter) != 0 || (target & NotificationTarget.Cells) != 0)
            {
                foreach (var row in DataGridHelper.FindVisualChildren<System.Windows.Controls.DataGridRow>(this))
                {
                    row.InvalidateMeasure();
                }
            }
            if ((target & NotificationTarget.ColumnHeadersPresenter) != 0 || (target & NotificationTarget.ColumnHeaders) != 0)
            {
                foreach (var header in DataGridHelper.FindVisualChildren<System.Windows.Controls.Primitives.DataGridColumnHeader>(this))
                {
                    header.InvalidateMeasure();
                }
            }
        }
    }

    /// <summary>The grid's columns seen by display index.</summary>
    public class DataGridColumnCollection
    {
        private readonly DataGrid _owner;

        internal DataGridColumnCollection(DataGrid owner)
        {
            _owner = owner;
        }

        /// <summary>Whether the columns got their display indexes.</summary>
        public bool DisplayIndexMapInitialized
        {
            get { return (bool)_owner.Columns.GetType().GetProperty("DisplayIndexMapInitialized", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(_owner.Columns, null); }
        }

        /// <summary>The display index of the first visible column, or -1.</summary>
        public int FirstVisibleDisplayIndex
        {
            get
            {
                for (int index = 0; index < _owner.Columns.Count; index++)
                {
                    if (((System.Windows.Controls.DataGrid)_owner).ColumnFromDisplayIndex(index).Visibility == Visibility.Visible)
                        return index;
                }
                return -1;
            }
        }

        /// <summary>The display index of the last visible column, or -1.</summary>
        public int LastVisibleDisplayIndex
        {
            get
            {
                for (int index = _owner.Columns.Count - 1; index >= 0; index--)
                {
                    if (((System.Windows.Controls.DataGrid)_owner).ColumnFromDisplayIndex(index).Visibility == Visibility.Visible)
                        return index;
                }
                return -1;
            }
        }
    }

    /// <summary>The parts of a grid a property change is told to.</summary>
    [System.Flags]
    public enum NotificationTarget
    {
        None = 0x00,
        Cells = 0x01,
        CellsPresenter = 0x02,
        Columns = 0x04,
        ColumnCollection = 0x08,
        ColumnHeaders = 0x10,
        ColumnHeadersPresenter = 0x20,
        DataGrid = 0x40,
        DetailsPresenter = 0x80,
        RefreshCellContent = 0x100,
        RowHeaders = 0x200,
        Rows = 0x400,
        All = 0x0FFF,
    }

    /// <summary>Helpers the toolkit kept on its grid.</summary>
    public static class DataGridHelper
    {
        /// <summary>All visual descendants of <paramref name="parent"/> of type <typeparamref name="T"/>.</summary>
        public static System.Collections.Generic.IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>The nearest visual ancestor of type <typeparamref name="T"/>, or null.</summary>
        public static T FindVisualParent<T>(DependencyObject element) where T : DependencyObject
        {
            DependencyObject current = element == null ? null : VisualTreeHelper.GetParent(element);
            while (current != null && !(current is T))
            {
                current = VisualTreeHelper.GetParent(current);
            }
            return current as T;
        }
    }
}
