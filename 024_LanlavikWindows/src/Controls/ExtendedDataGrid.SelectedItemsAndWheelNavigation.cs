/*
 * Keeps a separate set of "real" selected items in step with row visuals and an IsSelectedAll
 * flag, and drives row and column navigation by keyboard, mouse wheel, nested detail grids and
 * row-header selection checkboxes. A wheel event flows from OnPreviewMouseWheel to
 * OnNavigateMouseWheel, which first offers it to the detail-grid logic, then to checkbox
 * navigation, then to NavigateTo or a direct SelectedItem change. NavigateTo focuses the target
 * cell and defers through the dispatcher when that cell's container is not generated yet. Tab-stop
 * helpers walk columns by display index and ask GetIsCellReadWrite whether each cell is editable.
 * Shared fields such as _needScrollIntoView, _forceNavigateKeyDown, _navigatetoOperation, _step
 * and _lastSec carry state between these calls.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid : Microsoft.Windows.Controls.DataGrid,
        Lanlavik.Windows.Rights.IComponentFunction, Lanlavik.Windows.Input.ICommandSourceList, 
        IContextMenuInternal
    {
		/// <summary>
		/// The base batch update is finished first, so the current cell is synchronized against the
		/// completed selection.
		/// </summary>
		protected void EndUpdateSelectedItemsInternal() {
			base.EndUpdateSelectedItems();
			this.SynchronizeCurrentCell();
		}

		/// <summary>
		/// Adds an item to the real selection and returns true only when it was actually added.
		/// Null throws. The new-item placeholder and items already present are ignored and return
		/// false. Rows rejected by IsRowSelectable also return false. On success it aborts any
		/// pending async selected-item operation, flags the row if realized, and recomputes
		/// IsSelectedAll and RealSelectedItemsCount.
		/// </summary>
		protected virtual bool RealSelectedItemsAdd(object item)
		{
			if (item == null) { throw new ArgumentNullException("item"); }
			var added = false;
			if (item != CollectionView.NewItemPlaceholder && !this.RealSelectedItems.Contains(item))
			{
				if (!this.IsRowSelectable(item)) {
				    return false;
				}
				this.RealSelectedItems.Add(item);
				
				this.AbortSelectedItemAsyncOperation();

				added = true;
				// ContainerFromItem returns null for rows without a generated container, so
				// virtualized rows get no visual flag here.
				var row = (DataGridRow)this.ItemContainerGenerator.ContainerFromItem(item);
				if (row != null) {
				    SetIsMultipleSelectedRow(row, true);
				}

				this.RefreshIsSelectedAll();
				this.RealSelectedItemsCount = this.RealSelectedItems.Count;
			}
			
			return added;
		}

		/// <summary>
		/// Clearing the field after Abort makes repeated calls no-ops until a new async operation
		/// is stored.
		/// </summary>
		private void AbortSelectedItemAsyncOperation()
		{
			if (this._selectedItemAsync != null)
			{
				this._selectedItemAsync.Abort();
				this._selectedItemAsync = null;
			}
		}

		/// <summary>
		/// Visual and count updates run only when Remove reports success, so removing an absent
		/// item has no side effects.
		/// </summary>
		protected virtual bool RealSelectedItemsRemove(object item) {
		    var removed = this.RealSelectedItems.Remove(item);
			if (removed) {
			    this.AfterRealSelectedItemsRemove(item);
			}
			return removed;
		}

		/// <summary>
		/// Items are copied before Clear because afterwards there would be nothing left to tell
		/// which rows must lose their multiple-selected flag.
		/// </summary>
		private void RealSelectedItemsClear(){
		    var removedItems = new object[this.RealSelectedItems.Count];
            _realSelectedItems.CopyTo(removedItems);
			this.RealSelectedItems.Clear();
		    this.AfterRealSelectedItemsRemove(removedItems);
		}

		/// <summary>
		/// The params signature accepts either one removed item or the whole cleared array. Each
		/// realized row is unflagged, then IsSelectedAll and the count are recomputed once.
		/// </summary>
		private void AfterRealSelectedItemsRemove(params object[] items)
		{
			foreach (var item in items)
			{
				var row = (DataGridRow)this.ItemContainerGenerator.ContainerFromItem(item);
				if (row != null) {
				    SetIsMultipleSelectedRow(row, false);
				}
			}

			this.RefreshIsSelectedAll();
			this.RealSelectedItemsCount = this.RealSelectedItems.Count;
		}

		/// <summary>
		/// Does nothing during a reset of the items or while select-all or unselect-all is running,
		/// and acts only in Extended selection mode. _inRefreshIsSelectedAll is raised while it
		/// works, and finally lowers it even if an exception escapes. IsSelectedAll becomes true
		/// only when the selected count equals the number of selectable rows. Example: 10 items
		/// excluding the placeholder, 2 not selectable, so count is 8; 8 selected gives true, 7
		/// gives false. An empty grid gives false.
		/// </summary>
		private void RefreshIsSelectedAll()
		{
			if (this._onItemsChangingResetAction || this._isSelectingAll || this._isUnselectingAll) { return; }
			this._inRefreshIsSelectedAll = true;
			try
			{
				if (this.SelectionMode == DataGridSelectionMode.Extended)
				{
					var count = CountItemsWithoutPlaceHolder();

				    // Without a selection read-only binding, every row counts as selectable, so
				    // the per-item check is skipped.
				    if (this.IsSelectionRowReadOnlyBinding != null) {
				        foreach (var item in this.Items) {
				            if (!IsRowSelectable(item)) {
				                count--;
				            }
				        }
				    }

				    if (count == 0) {
						this.IsSelectedAll = false;
					}
					else
					{
						// Less cost to check with real selection than put flag SelectionChanged added to check with CountSelected.
						var countSelected = this.RealSelectedItems.Count;
						if (countSelected == count) {
							this.IsSelectedAll = true;
						}
						else {
							this.IsSelectedAll = false;
						}
					}
				}
			}
			finally
			{
				this._inRefreshIsSelectedAll = false;
			}
		}

		/// <summary>
		/// Releasing a key clears _keyPress. If navigation keys were counted during the press, the
		/// counter is reset and the current cell enters edit mode unless it is already editing, so
		/// editing starts only once navigation stops.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e) {
			base.OnKeyUp(e);
			this._keyPress = Key.None;
			if (this._countNavigatingKey > 0) {
				this._countNavigatingKey = 0;
				if (this.CurrentCellContainerFromBase != null && !this.CurrentCellContainerFromBase.IsEditing) {
				    this.BeginEditCellInternal();
				}
			}
		}

        /// <summary>
        /// False when nothing is selected or the placeholder is selected; otherwise true only at
        /// index 0 of ItemsFast.
        /// </summary>
        private bool IsFirstRow {
            get
            {
                if (this.SelectedItem == null) {
                    return false;
                }

                if (this.SelectedItem == CollectionView.NewItemPlaceholder) {
                    //there is only NewItemPlaceholder and this is the first row
                    return false;
                }
                var index = this.ItemsFast.IndexOf(this.SelectedItem);
                return index == 0;
            }
        }

        private bool IsFirstColumn
        {
            get
            {
                return ExtendedDataGridUtils.IsFirstColumn(this, this.CurrentCell);
            }
        }

        /// <summary>
        /// A selected placeholder counts as the last row only when it is the sole item. Otherwise
        /// the index is compared with the count excluding the placeholder, e.g. 5 data items plus
        /// placeholder gives last index 4.
        /// </summary>
        private bool IsLastRow
        {
            get
            {
                if (this.SelectedItem == null) {
                    return false;
                }

                if (this.SelectedItem == CollectionView.NewItemPlaceholder) {
                    //there is only NewItemPlaceholder and this is the first row
                    return ((CollectionView)this.Items).Count == 1;
                }

                var index = this.ItemsFast.IndexOf(this.SelectedItem);
                var countCollection = CountItemsWithoutPlaceHolder();
                var lastIndexCollection = countCollection - 1;
                return index == lastIndexCollection;
            }
        }

        private bool IsLastColumn
        {
            get
            {
                return ExtendedDataGridUtils.IsLastColumn(this, this.CurrentCell);
            }
        }

        private int FirstTabColumnIndex
        {
            get
            {
                return GetFirstTabColumnIndexFromItem(SelectedItem);
            }
        }

        /// <summary>
        /// With a null item the first item is used, if there is one. Display indexes are scanned
        /// upward and the first editable tab-stop cell wins. If none is found, it returns the
        /// visible current column's display index, or failing that the first visible display index.
        /// </summary>
        internal int GetFirstTabColumnIndexFromItem(object item)
        {
            if (item == null && ((CollectionView)Items).Count > 0)
            {
                item = Items[0];
            }

            if (item != null)
            {
                for (int i = 0; i < this.Columns.Count; i++)
                {
                    if (GetIsCellReadWrite(item, i))
                    {
                        return i;
                    }
                }
            }

            if (this.CurrentColumn != null && this.CurrentColumn.Visibility == Visibility.Visible)
            {
				return this.CurrentColumn.DisplayIndex;
            }

            return this.FirstColumnVisibleDisplayIndex;
        }

        private int GetFirstTabColumnIndexFromIndex(int index)
        {
            return GetFirstTabColumnIndexFromItem(Items[index]);
        }

        /// <summary>
        /// Hidden columns are never tab stops. Visible plain columns always are, and extended
        /// columns decide through their own IsColumnTabStop.
        /// </summary>
        private bool IsColumnTabStop(DataGridColumn column)
        {
            bool isTabStop = column.Visibility == Visibility.Visible;
            if (isTabStop)
            {
                var idgColumn = column as IExtendedDataGridColumn;
                if (idgColumn != null)
                {
                    isTabStop = idgColumn.IsColumnTabStop;
                }
            }
            return isTabStop;
        }

        /// <summary>
        /// True when no editable tab-stop cell lies left of the current column for the selected
        /// item. False when there is no current cell container.
        /// </summary>
        private bool IsFirstTabColumn
        {
            get
            {
                if (this.CurrentCellContainerFromBase == null)
                {
                    return false;
                }

                for (int i = this.CurrentColumn.DisplayIndex - 1; i >= 0; i--)
                {
                    if (GetIsCellReadWrite(this.SelectedItem, i))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        private int LastTabColumnIndex
        {
            get
            {
                return GetLastTabColumnIndexFromItem(SelectedItem);
            }
        }

        /// <summary>
        /// Mirror of the first-tab search: scans display indexes downward, then falls back to the
        /// visible current column, then to the last visible display index.
        /// </summary>
        private int GetLastTabColumnIndexFromItem(object item)
        {
            for (int i = this.Columns.Count - 1; i >= 0; i--)
            {

                if (GetIsCellReadWrite(item, i))
                {
                    return i;
                }
            }

            if (this.CurrentColumn != null && this.CurrentColumn.Visibility == Visibility.Visible)
            {
				return this.CurrentColumn.DisplayIndex;
            }

            return this.InternalColumns.LastVisibleDisplayIndex;
        }

        /// <summary>
        /// The index is a display index. Non-tab-stop columns answer false. When the real cell is
        /// not realized, a detached DataGridCell bound to the item and column is built and
        /// initialized, so the attached IsCellReadOnly value can still be evaluated for virtualized
        /// rows. The answer is true when that value is false.
        /// </summary>
        private bool GetIsCellReadWrite(object item, int columnIndex)
        {
            var column = this.ColumnFromDisplayIndex(columnIndex);

            if (IsColumnTabStop(column))
            {
                var cell = this.TryFindCell(item, column);

                if (cell == null)
                {
                    cell = new DataGridCell();
                    cell.Column = column;
                    cell.DataContext = item;
                    ExtendedDataGridUtils.InitializeCellElement(cell, (IExtendedDataGridColumn) column);
                }

                if (cell == null || !(bool) cell.GetValue(ExtendedDataGridHelper.IsCellReadOnlyProperty))
                {
                    return true;
                }
            }
            return false;
        }

        private int GetLastTabColumnIndexFromIndex(int index)
        {
            return GetLastTabColumnIndexFromItem(Items[index]);
        }

        private bool IsLastTabColumn
        {
            get
            {
                if (this.CurrentCellContainerFromBase == null)
                {
                    return false;
                }

                for (int i = this.CurrentColumn.DisplayIndex + 1; i < this.Columns.Count; i++)
                {
                    if (GetIsCellReadWrite(this.SelectedItem, i))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// With no current column the scan starts at Columns.Count, so it covers every column from
        /// the last. Returns -1 when none qualifies. Example: current column 3, columns 2 and 1
        /// read-only, column 0 editable, result 0.
        /// </summary>
        private int PreviousColumnTabStop
        {
            get
            {
                var currentDisplayIndex = this.CurrentColumn == null ? this.Columns.Count : this.CurrentColumn.DisplayIndex;
                for (int i = currentDisplayIndex - 1; i >= 0; i--)
                {
                    if (GetIsCellReadWrite(this.SelectedItem, i))
                    {
                        return i;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// With no current column the scan starts at -1, so the first candidate is column 0.
        /// Returns -1 when nothing to the right qualifies.
        /// </summary>
        private int NextColumnTabStop
        {
            get
            {
                var currentDisplayIndex = this.CurrentColumn == null ? -1 : this.CurrentColumn.DisplayIndex;
                for (int i = currentDisplayIndex + 1; i < this.Columns.Count; i++)
                {
                    if (GetIsCellReadWrite(this.SelectedItem, i))
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

		/// <summary>
		/// A positive Delta moves up one row and a negative one moves down: nextItem =
		/// SelectedIndex - Sign(Delta). Example: SelectedIndex 4 with Delta 120 gives 3, with Delta
		/// -120 gives 5. The detail-grid handler runs first and ends processing if it handles the
		/// event. The range check uses the count without the placeholder.
		/// </summary>
		private void OnNavigateMouseWheel(MouseWheelEventArgs e) {
			var currentItem = this.SelectedIndex;
            var nextItem = currentItem - Math.Sign(e.Delta);
            var countItemsCollection = CountItemsWithoutPlaceHolder();

            this.OnNavigateMouseWheelToDataGridRowDetail(e);
            if (e.Handled)
            {
                return;
            }

            if (nextItem >= 0 && nextItem < countItemsCollection)
            {
                e.Handled = true;

			    this.OnNavigateToIsSelectedCheckBox(e);

				if (this.CurrentCellContainerFromBase != null) {
                    this.NavigateTo(this.CurrentColumn.DisplayIndex, nextItem, true, e);
				}
			    else {
					var item = this.Items[nextItem];
					// While a new item is being added, landing on the placeholder steps back one
					// row to the item being edited.
					if (this.IsAddingNewItem && item == CollectionView.NewItemPlaceholder) {
						nextItem--;
						item = this.Items[nextItem];
					}

					var row = (DataGridRow)this.ItemContainerGenerator.ContainerFromItem(item);
					if (row != null && row.IsVisible) {
						// The focused element's binding must commit and OKToChangeCurrent must
						// agree; otherwise the event is consumed and the selection stays.
						if (!BindingHelper.UpdateSourceFromFocusedElement() || !this.OKToChangeCurrent()) {
                            e.Handled = true;
                            return;
                        }
			            this.SelectedItem = row.Item;
					}
			    }
            }
            else if(IsDataGridInRowDetailAndParentShareCommonBehavior)
            {
                e.Handled = true;
            }
		}

        /// <summary>
        /// Acts only when a row-details template exists and the shared detail behavior applies. If
        /// focus is inside the selected row's detail grid, wheel down moves to the next detail row
        /// until its last. Wheel up moves to the previous detail row, or from detail row 0 back to
        /// the parent row. If focus is outside, wheel down enters detail row 0. Wheel up selects
        /// the previous parent row and then that row's last detail row. Any case left unhandled
        /// falls through to plain row navigation.
        /// </summary>
        private void OnNavigateMouseWheelToDataGridRowDetail(MouseWheelEventArgs e)
        {
            if (this.RowDetailsTemplate == null || !IsDataGridInRowDetailAndParentShareCommonBehavior)
            {
                return;
            }

            var parentRow = this.GetDataGridRow(this.SelectedIndex);
            if (parentRow == null)
            {
                return;
            }

            var direction = Math.Sign(e.Delta);
            if (GetIsDataGridRowDetailKeyboardFocusWithin(parentRow))
            {
                var dataGridRowDetail = parentRow.DetailsPresenter.DetailsElement as ExtendedDataGrid;
                if (dataGridRowDetail == null)
                {
                    return;
                }

                if (direction == -1)
                {
                    if (dataGridRowDetail.SelectedIndex < dataGridRowDetail.Items.Count - 1)
                    {
                        dataGridRowDetail.NavigateTo(CurrentColumn.DisplayIndex, dataGridRowDetail.SelectedIndex + 1,
                            true, e);
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    if (dataGridRowDetail.SelectedIndex == 0)
                    {
                        // The flag makes NavigateTo proceed even though the target is the parent's
                        // own row, whose cell may already be current; it is lowered immediately
                        // after.
                        this._forceNavigateKeyDown = true;
                        NavigateTo(CurrentColumn.DisplayIndex, SelectedIndex, true, e);
                        this._forceNavigateKeyDown = false;
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        dataGridRowDetail.NavigateTo(dataGridRowDetail.CurrentColumn.DisplayIndex,
                            dataGridRowDetail.SelectedIndex - 1, true, e);
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                var dataGridRowDetail = parentRow.DetailsPresenter.DetailsElement as ExtendedDataGrid;
                if (dataGridRowDetail != null && dataGridRowDetail.Items.Count > 0)
                {
                    if (direction == -1)
                    {
                        dataGridRowDetail.NavigateTo(CurrentColumn.DisplayIndex, 0, true, e);
                    }
                    else
                    {
                        // On the first parent row this returns unhandled, leaving the caller's
                        // range check to decide.
                        if (SelectedIndex <= 0)
                        {
                            return;
                        }
                        NavigateTo(CurrentColumn.DisplayIndex, SelectedIndex - 1, true, e);
                        parentRow = this.GetDataGridRow(this.SelectedIndex);
                        dataGridRowDetail = parentRow.DetailsPresenter.DetailsElement as ExtendedDataGrid;
                        if (dataGridRowDetail != null && dataGridRowDetail.Items.Count > 0)
                        {
                            dataGridRowDetail.NavigateTo(CurrentColumn.DisplayIndex, dataGridRowDetail.Items.Count - 1,
                                true, e);
                        }
                    }
                    e.Handled = true;
                    return;
                }
            }
            
        }

		/// <summary>
		/// A locked selection ignores the wheel entirely, without calling the base.
		/// _canPersistedSelection only ever turns on here. Scroll-into-view is disabled during
		/// navigation and restored in finally, even if navigation throws.
		/// </summary>
		protected override void OnPreviewMouseWheel(MouseWheelEventArgs e) {
			if (this.IsSelectionLocked) {
			    return;
			}
			base.OnPreviewMouseWheel(e);
			if (NavigateOnMouseWheel)
			{
				this._canPersistedSelection = this._canPersistedSelection || (this.IsReadOnly && !this.IsExtendedSelectionOnSelectedItem);
                this._needScrollIntoView = false;
			    try {
			        this.OnNavigateMouseWheel(e);
			    }
			    finally {
			        this._needScrollIntoView = true;
			    }
			}
		}

        /// <summary>
        /// e.Handled is set before any check, so every path consumes the event, including the early
        /// return for a negative display index.
        /// </summary>
        private void NavigateTo(int nextDisplayIndex, int nextRowIndex, bool wasEditing, RoutedEventArgs e)
        {
            var currentCellContainer = this.CurrentCellContainerFromBase;
            var selectedItem = this.SelectedItem;
            var selectedIndex = this.ItemsFast.IndexOf(selectedItem);

            e.Handled = true;

            if (nextDisplayIndex < 0)
            {
                return;
            }

            var nextColumn = this.ColumnFromDisplayIndex(nextDisplayIndex);
            var nextItem = this.Items[nextRowIndex];
            if (this.IsAddingNewItem && nextItem == CollectionView.NewItemPlaceholder)
            {
                nextRowIndex--;
                nextItem = this.Items[nextRowIndex];
            }

            var nextCellContainer = this.TryFindCellInternal(nextItem,nextColumn);
            //if we are adding the new row and the new row has not yet been arranged in the view
            //nextCellContainer fails to be found so we have to wait in a low priority dispatcher
            if (nextCellContainer == null)
            {
                // A row still being added is retried at Loaded priority. The callback looks the
                // cell up again and gives up if it is missing or unchanged, otherwise focusing it
                // and applying selection.
                var updatableObject = nextItem as IUpdatableObject;
                if (updatableObject != null && updatableObject.IsAdding)
                {
                    var dispatcher = ApplicationBase.Current.Dispatcher;
                    dispatcher.BeginInvoke(new Action(() =>
                    {
                        nextCellContainer = this.TryFindCell(nextItem, nextColumn);
                        if (nextCellContainer == null || nextCellContainer == currentCellContainer)
                        {
                            return;
                        }
                        nextCellContainer.Focus();
                        this.SelectAndEditOnFocusMove(e, currentCellContainer, wasEditing, this.IsExtendedSelectionOnSelectedItem, true);
                    }), DispatcherPriority.Loaded);
                    return;
                }
                // A missing container under grouping is resolved by NavigateToGroup; in every
                // other case nothing happens.
                if (this.IsGrouping)
                {
                    this.NavigateToGroup(nextDisplayIndex, nextRowIndex, wasEditing, e, nextItem);
                }
                return;
            }
            else
            {
                // A realized placeholder on a different row is never navigated to.
                if (selectedIndex != nextRowIndex && nextItem == CollectionView.NewItemPlaceholder)
                {
                    return;
                }
            }

            // Navigating to the cell that is already current does nothing unless
            // _forceNavigateKeyDown is set.
            if(!this._forceNavigateKeyDown && nextCellContainer == currentCellContainer)
            {
                return;
            }
            
            var canSelect = true;
            // Focus is captured before the target cell takes it, so the checkbox test below sees
            // where focus came from.
            var focuseElement = Keyboard.FocusedElement;
            // When focus cannot reach the cell under grouping, selection is left to
            // NavigateToGroup, whose return decides whether to select now.
            if (!nextCellContainer.Focus() && !nextCellContainer.IsKeyboardFocusWithin && this.IsGrouping)
            {
                canSelect = this.NavigateToGroup(nextDisplayIndex, nextRowIndex, wasEditing, e, nextItem);
            }

            // If focus came from the target row's header checkbox, that checkbox keeps the
            // interaction and no selection or edit happens.
            var headerSelectedCheckbox = focuseElement as ExtendedDataGridIsSelectedCheckBoxBase;
            if(headerSelectedCheckbox != null && headerSelectedCheckbox.Item.Equals(nextCellContainer.RowDataItem))
            {
                return;
            }

            //If we have grouping then we will have to delay execution(we need to wait for dispatcher to finalize)
            if (canSelect)
            {
                this.SelectAndEditOnFocusMove(e, currentCellContainer, wasEditing, this.IsExtendedSelectionOnSelectedItem, true);
            }
        }

        /// <summary>
        /// Allows one pending retry: a finished operation is cleared, and while one is pending this
        /// returns false and does nothing. Otherwise it sets SelectedItem with scroll-into-view
        /// enabled, then schedules NavigateTo at Background priority for after the containers are
        /// generated. It returns true only when it scheduled that retry.
        /// </summary>
        private bool NavigateToGroup(int nextDisplayIndex, int nextRowIndex, bool wasEditing, RoutedEventArgs e, object nextItem)
        {
            var result = false;
            if (this.IsGrouping)
            {
                DispatcherOperationUtils.ResetIfTerminated(ref this._navigatetoOperation);
                if (this._navigatetoOperation == null)
                {
                    this._needScrollIntoView = true;
                    try
                    {
                        this.SelectedItem = nextItem;
                    }
                    finally
                    {
                        this._needScrollIntoView = false;
                    }
                    this._navigatetoOperation = ApplicationBase.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.NavigateTo(nextDisplayIndex, nextRowIndex, wasEditing, e);
                    }), DispatcherPriority.Background);

                    result = true;
                }
            }

            return result;
        }

		/// <summary>
		/// Works only in Extended mode. A wheel Delta is mapped to Up for positive and Down for
		/// negative. While a row-header checkbox has focus, Up, Down and Enter move between rows;
		/// Ctrl jumps to the first or last row, and at either end the event is simply consumed.
		/// Left on the first column moves focus to the current row's checkbox. Right on the last
		/// column moves it to the next row's checkbox.
		/// </summary>
		private void OnNavigateToIsSelectedCheckBox(RoutedEventArgs e)
		{
			if (this.SelectionMode != DataGridSelectionMode.Extended) { return; }
			var index = this.ItemsFast.IndexOf(this.SelectedItem);
			var headerHasFocus = Keyboard.FocusedElement is ExtendedDataGridIsSelectedCheckBoxBase;
			DataGridRow row = null;
			var newIndex = -1;
			var key = Key.None;

			var keyArgs = e as KeyEventArgs;
		    if (keyArgs == null) {
			    var wheelEventArgs = e as MouseWheelEventArgs;
                if (wheelEventArgs != null) {
                    var sign = Math.Sign(wheelEventArgs.Delta);
                    if (sign > 0) {
                        key = Key.Up;
                    }
                    else if (sign < 0) {
                        key = Key.Down;
                    }
                }
		    }
		    else {
				key = keyArgs.Key;
			}

            switch (key)
			{
				case Key.Up:
					if (headerHasFocus)
					{
						if (index == 0)
						{
							e.Handled = true;
						}
						else
						{
							newIndex = Keyboard.Modifiers == ModifierKeys.Control ? 0 : index - 1;
						}
					}
					break;
				case Key.Down:
				case Key.Enter:
                    if (headerHasFocus)
					{
						// With CanUserAddRows the trailing placeholder is excluded, e.g. 6 items
						// gives last row index 4.
						var lastRowIndex = this.CanUserAddRows
							? this.Items.Count - 2
							: this.Items.Count - 1;
						if (index == lastRowIndex)
						{
							e.Handled = true;
						}
						else
						{
							newIndex = Keyboard.Modifiers == ModifierKeys.Control ? lastRowIndex : index + 1;
						}
					}
					break;
				case Key.Left:
					if (!headerHasFocus && IsFirstColumn)
					{
						row = this.CurrentCellContainerFromBase.RowOwner;
					}
					break;
				case Key.Right:
					if (!headerHasFocus && IsLastColumn)
					{
                        var lastRowIndexCollection = this.Items.Count -1;
                        if (this.Items[lastRowIndexCollection] == CollectionView.NewItemPlaceholder)
				        {
                            lastRowIndexCollection--;
                        }
						if (index >= lastRowIndexCollection)
						{
							return;
						}
						newIndex = index + 1;
					}
					break;
			}

			if (newIndex != -1)
			{
				// The row may be virtualized, so it is scrolled into view and the container is
				// requested again.
				row = (DataGridRow)this.ItemContainerGenerator.ContainerFromIndex(newIndex);
				if (row == null) {
				    this.ScrollIntoView(this.Items[newIndex]);
				    row =(DataGridRow) this.ItemContainerGenerator.ContainerFromIndex(newIndex);
				}

				// With Ctrl, the target walks back toward the current index until a container
				// exists, stopping if it reaches the current index.
				if (row == null && Keyboard.Modifiers == ModifierKeys.Control)
				{
					while (row == null)
					{
						if (key == Key.Up)
						{
							newIndex++;
						}
						else if (key == Key.Down ||
								 key == Key.Enter ||
								 key == Key.Right)
						{
							newIndex--;
						}

						if (newIndex == index)
						{
							break;
						}

					    this.ScrollIntoView(this.Items[newIndex]);
					    row = (DataGridRow) this.ItemContainerGenerator.ContainerFromIndex(newIndex);
					}
				}
			}

			// Placeholder rows never receive checkbox focus. An unloaded row gets focus later
			// through its Loaded event.
			if (row != null && row.Item!=CollectionView.NewItemPlaceholder)
			{
				e.Handled = true;
				if (!row.Item.Equals(this.SelectedItem)) {
					this.SelectedItem = row.Item;
					
				}

				if (row.IsLoaded)
				{
					var cb = row.GetRowHeaderSelectedCheckBox();
					if (cb != null) {
					    cb.Focus();
					}
				}
				else {
					row.Loaded += this.Row_NavigateSelectedCheckBox_Loaded;
				}

			}
		}

		/// <summary>
		/// A one-shot handler: it unsubscribes itself before focusing, so each navigation focuses
		/// at most once.
		/// </summary>
		private void Row_NavigateSelectedCheckBox_Loaded(object sender, RoutedEventArgs e)
		{
			var row = (DataGridRow)sender;
			row.Loaded -= this.Row_NavigateSelectedCheckBox_Loaded;
			var cb = row.GetRowHeaderSelectedCheckBox();
			if (cb != null) {
			    cb.Focus();
			}
		}

	    /// <summary>
	    /// Returns whether keyboard focus actually ended inside the cell, and false when no
	    /// editable realized cell was found.
	    /// </summary>
	    public bool SetFocusOnFirstCellEditableFromColumn(DataGridColumn column)
        {
            var cell = this.GetFirstCellEditableCellFrom(column);
            if (cell != null)
            {
                cell.Focus();
                return cell.IsKeyboardFocusWithin;
            }
            return false;
        }

	    /// <summary>
	    /// Starts at the column's display index, or 0 for null. TryFindCell can still return null
	    /// for an editable cell without a container.
	    /// </summary>
	    private DataGridCell GetFirstCellEditableCellFrom(DataGridColumn column)
	    {
            var columnIdx = column == null ? 0 : column.DisplayIndex;
            for (var i = columnIdx; i < this.Columns.Count; i++)
            {
                if (GetIsCellReadWrite(SelectedItem, i))
                {
                    return this.TryFindCell(SelectedItem, ColumnFromDisplayIndex(i));
                }
            }
	        return null;
	    }

		/// <summary>
		/// Picks the first visible extended column that is a tab stop; plain columns are never
		/// chosen here. The fallback is Columns[0], taken by collection position rather than
		/// display index.
		/// </summary>
		private DataGridCellInfo GetFirstFocusableCellForItem(object item) {
			DataGridColumn firstFocusableColumn = null;
            for (var i = 0; i < Columns.Count; i++){
				var isColumnTabStop = false;
				var column = this.GetColumnByDisplayIndex(i);
				var idgColumn = column as IExtendedDataGridColumn;
				if (idgColumn != null) {
				    isColumnTabStop = idgColumn.IsColumnTabStop;
				}

				if (column.IsVisible) {
				    if (isColumnTabStop)
				    {
				        firstFocusableColumn = column;
				        break;
				    }
				}
			}

			firstFocusableColumn = firstFocusableColumn == null ? (DataGridColumn)this.Columns[0] : firstFocusableColumn;
			
			var cellInfo = new DataGridCellInfo(item, firstFocusableColumn, this);

			return cellInfo;
		}

		/// <summary>
		/// Returns null when the grid is read-only or no visible, writable tab-stop column exists.
		/// </summary>
		private DataGridColumn GetFirstFocusableAndEditableColumn() {
			DataGridColumn firstFocusableColumn = null;
		    if (!this.IsReadOnly) {
		        for (var i = 0;  i < this.Columns.Count; i++){
		            var column = this.GetColumnByDisplayIndex(i);
		            if (!column.IsReadOnly) {
		                var isColumnTabStop = IsColumnTabStop(column);
		                if (isColumnTabStop && column.Visibility == Visibility.Visible) {
		                    firstFocusableColumn = column;
		                    break;
		                }
		            }
				}
			}
		    return firstFocusableColumn;
		}


		/// <summary>
		/// Selects which step formula CalculateNavigationStep applies.
		/// </summary>
		public ScrollingStepMode ScrollingStepMode
		{
			get
			{
			    return this._scrollingStepMode;
			}
			set
			{
                this._scrollingStepMode = value;
			}
		}

		/// <summary>
		/// Returns 1 while no navigation start time is set. Stairs grows with elapsed time: up to 3
		/// s gives 1, up to 6 s gives 5, up to 10 s gives 10, beyond that 50, so 7 s gives 10.
		/// PowerOfTwo doubles _step once per call whenever the whole-second count passes _lastSec.
		/// It is capped at the larger of 200 and a tenth of the item count, e.g. 5000 items gives
		/// 500. _step and _lastSec persist between calls.
		/// </summary>
		private int CalculateNavigationStep()
		{
		    int step = 1;
		    var startNavigateTimeValue = StartNavigateTime;
			if (startNavigateTimeValue.HasValue)
			{
				var duration = DateTime.Now - StartNavigateTime.Value;
				switch (this.ScrollingStepMode)
				{
					case ScrollingStepMode.Normal:
						step = 1;
						break;

					case ScrollingStepMode.Stairs:
                        var seconds = duration.TotalSeconds;
				        if (seconds <=3)
				        {
				            step = 1;
				        }
				        else if (seconds <= 6)
				        {
				            step = 5;
				        }
				        else if (seconds <= 10)
				        {
				            step = 10;
				        }
				        else
				        {
				            step = 50;
				        }
					    break;

					case ScrollingStepMode.PowerOfTwo:
				        var maxStep = 200;
				        var temp = ((CollectionView)this.Items).Count / 10;
				        if (maxStep < temp)
				        {
				            maxStep = temp;
				        }

					    var currentSec = (int)duration.TotalSeconds;
					    if (currentSec > this._lastSec) {
					        this._lastSec = currentSec;
					        this._step *= 2;
					    }

					    if (this._step > maxStep)
					    {
					        this._step = maxStep;
					    }

				        step = this._step;
						break;

					default:
						step = 1;
						break;
				}
			}
			return step;
		}

		/// <summary>
		/// False without an ItemsSource or default view. Otherwise the view's type is checked for
		/// the add-new-item interface by its name through reflection.
		/// </summary>
		private bool CollectionViewSupportAddNewItem()
		{
		    if (this.ItemsSource != null)
		    {
                var cv = System.Windows.Data.CollectionViewSource.GetDefaultView(this.ItemsSource);
		        if (cv != null)
		        {
		            return cv.GetType().GetInterface("IEditableCollectionViewAddNewItem") != null;
		        }
		    }
		    return false;
		}
    }
}
