/*
 * Extends the grid's selection handling by reordering the added and removed items by their
 * position in the items, then mirroring every change into the ISelectableObject.IsSelected flags
 * and the RealSelectedItems set. After a multi-row change it picks which item should become
 * SelectedItem, and it brings the selected row into view. Clipboard copying is limited to selected
 * rows and to columns that allow copying. Private flags shared with the rest of the class steer
 * the decisions, such as the header checkbox click, items-changing, loading and sorting states.
 * UpdatingIsSelectedRow marks the stretches where this code changes the selection itself.
 * Follow-up work is queued on the Dispatcher, and a pending scroll or cell synchronization is
 * aborted before a new one is queued.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Reflection;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using GeneratorStatus = System.Windows.Controls.Primitives.GeneratorStatus;
using ItemContainerGenerator = System.Windows.Controls.ItemContainerGenerator;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
using static System.Math;
using Action = System.Action;
using DataGridClipboardCellContent = System.Windows.Controls.DataGridClipboardCellContent;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents a control that displays data in a customizable grid.
    /// </summary>
    public partial class ExtendedDataGrid : DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        /// <summary>
        /// Header rows are built here rather than by the base class so that hidden and non-copyable
        /// columns are skipped and a custom clipboard header can be used. Data rows are copied only
        /// when their item belongs to the current selection. Afterwards, cells of columns that
        /// refuse copying are removed in both cases.
        /// </summary>
        protected override void OnCopyingRowClipboardContent(DataGridRowClipboardEventArgs args)
        {
            if (args.IsColumnHeadersRow)
            {
                // Both display-index bounds are inclusive. The loop walks columns in display
                // order, not in declaration order.
                for (int i = args.StartColumnDisplayIndex; i <= args.EndColumnDisplayIndex; i++)
                {
                    DataGridColumn column = ColumnFromDisplayIndex(i);
                    IExtendedDataGridColumn col = column as IExtendedDataGridColumn;

                    // A column that does not implement IExtendedDataGridColumn has no copy switch,
                    // so it is copied whenever it is visible.
                    if (column.IsVisible && (col == null || col.CanCopyClipboard))
                    {
                        object header = column.Header;
                        // ReadLocalValue only sees a value set directly on the column. A column
                        // whose ClipboardHeaderContent is not set locally keeps its normal Header.
                        if (col != null && column.ReadLocalValue(ExtendedDataGridHelper.ClipboardHeaderContentProperty) != DependencyProperty.UnsetValue)
                        {
                            header = col.ClipboardHeaderContent;
                        }

                        args.ClipboardRowContent.Add(new DataGridClipboardCellContent(args.Item, column, header));
                    }
                }
            }
            else
            {
                // With several rows selected, membership is checked against RealSelectedItems
                // instead of SelectedItems. A row that is in SelectedItems but not in that set is
                // left out of the copy.
                if (SelectedItems.Count > 1)
                {
                    if (!RealSelectedItems.Contains(args.Item))
                    {
                        return;
                    }
                }
                else
                {
                    // With zero or one selected item, only an item in SelectedItems is copied. A
                    // row that is not selected adds no cells at all.
                    if (!SelectedItems.Contains(args.Item))
                    {
                        return;
                    }
                }

                // The base class fills the cells of a data row, and the filter below then trims
                // them.
                base.OnCopyingRowClipboardContent(args);
            }

            // The loop runs backwards so that RemoveAt does not shift the indexes still to be
            // visited. It also trims the header row, which in the loop above already kept only
            // copyable columns.
            for (int i = args.ClipboardRowContent.Count - 1; i >= 0; i--)
            {
                IExtendedDataGridColumn col = args.ClipboardRowContent[i].Column as IExtendedDataGridColumn;
                if (col != null && !col.CanCopyClipboard)
                {
                    args.ClipboardRowContent.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Property-changed callback that forwards one change to both the columns and the column
        /// headers of the grid that owns the property.
        /// </summary>
        private static void OnNotifyColumnAndColumnHeaderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).NotifyPropertyChanged(d, e, NotificationTarget.Columns | NotificationTarget.ColumnHeaders);
        }

        /// <summary>
        /// The added and removed items are copied into lists sorted by their index in ItemsFast
        /// before the base class raises the event. Handlers and UpdateIsSelectedRow therefore see
        /// them in grid order. For example, a change that adds the rows at indexes 5 and 2 is
        /// passed on as [2, 5].
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            List<object> selectedItems = new List<object>();
            foreach (object item in e.AddedItems)
            {
                selectedItems.Add(item);
            }
            // OrderBy is a stable sort, so items with the same index keep their original relative
            // order.
            selectedItems = selectedItems.OrderBy(item => ItemsFast.IndexOf(item)).ToList();

            List<object> removedItems = new List<object>();
            foreach (object removedItem in e.RemovedItems)
            {
                removedItems.Add(removedItem);
            }
            removedItems = removedItems.OrderBy(item => ItemsFast.IndexOf(item)).ToList();

            // A new event args object carrying the same RoutedEvent replaces the incoming one, so
            // the base handler and every later step use the sorted lists.
            SelectionChangedEventArgs selectionChanged = new SelectionChangedEventArgs(e.RoutedEvent, removedItems, selectedItems);
            base.OnSelectionChanged(selectionChanged);

            // This runs after the base handler, so SelectedItems and SelectedItem already reflect
            // the change when the flags are synchronized.
            UpdateIsSelectedRow(selectionChanged);

            // When a row loses its selection and its details area hosts a nested ExtendedDataGrid,
            // that grid's selection is cleared. Only the first removed item is checked, and only
            // when the row container and its details presenter exist.
            if (selectionChanged.RemovedItems.Count > 0 && RowDetailsTemplate != null && IsDataGridInRowDetailAndParentShareCommonBehavior && Items.Count > 0)
            {
                object itemToRemove = selectionChanged.RemovedItems[0];
                DataGridRow row = ExtendedDataGridUtils.GetRow(this, itemToRemove);
                if (row != null && row.DetailsPresenter != null)
                {
                    ExtendedDataGrid ex = row.DetailsPresenter.DetailsElement as ExtendedDataGrid;
                    if (ex != null)
                    {
                        ex.SelectedItem = null;
                    }
                }
            }

            // The scroll is requested only when the first added item is now the SelectedItem.
            // Adding rows to an existing selection without moving SelectedItem does not scroll.
            if (selectionChanged.AddedItems.Count > 0 && selectionChanged.AddedItems[0].Equals(SelectedItem))
            {
                ScrollIntoSelectedItem();
            }

            // The header checkbox click flag is cleared after an ordinary selection change. It is
            // kept while an item is being forced into the selection or while this code is updating
            // the selection itself.
            if (!_isForceSelectionItem && !UpdatingIsSelectedRow)
            {
                _isSelectedCheckBoxHeaderClickDown = false;
            }
        }

        /// <summary>
        /// True while keyboard focus is somewhere inside the scroll content presenter that hosts
        /// the cells.
        /// </summary>
        private bool isKeyboardFocusInCellsPresenter =>
            InternalScrollContentPresenter.IsKeyboardFocusWithin;

        /// <summary>
        /// The scroll is skipped when the grid is not loaded or not visible. It is also skipped
        /// while the user is extending a selection, unless this code is applying the change itself.
        /// When _needScrollIntoView has been cleared, the scroll is also skipped while focus is
        /// inside the cells. The flag is set back to true on every call, so clearing it suppresses
        /// at most one scroll.
        /// </summary>
        protected internal void ScrollIntoSelectedItem()
        {
            if (IsLoaded && IsVisible && (_needScrollIntoView || !isKeyboardFocusInCellsPresenter) &&
                (!IsExtendedSelectionOnSelectedItem || UpdatingIsSelectedRow))
            {
                // Groups are expanded before scrolling, because an item inside a collapsed group
                // has no row to scroll to.
                ExpandCollectionViewGroupsToItemIfNecessary(SelectedItem);

                // Scrolling is attempted only when the vertical scroll bar is shown, since
                // otherwise every row already fits in view.
                if (InternalScrollHost != null && InternalScrollHost.ComputedVerticalScrollBarVisibility == Visibility.Visible && SelectedItem != null)
                {
                    ScrollIntoSelectedItemInternal();
                }
            }

            _needScrollIntoView = true;
        }

        /// <summary>
        /// A null container means the row is not realized. Under grouping, this can be because an
        /// enclosing group is collapsed, so the group explorer is asked to expand the path to the
        /// item. The step does nothing when there is no grouping, the grid is not loaded, the item
        /// is null, or performance features are disabled.
        /// </summary>
        private void ExpandCollectionViewGroupsToItemIfNecessary(object item)
        {
            if (IsGrouping && IsLoaded && item != null && !DisableFeaturesForPerformance)
            {
                DataGridRow row = ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                if (row == null)
                {
                    GroupExplorer.ExpandCollectionViewGroupsToItem(item);
                }
            }
        }

        /// <summary>
        /// The group explorer is created on first use and then reused for the life of the grid.
        /// </summary>
        private ExtendedDataGridGroupExplorer GroupExplorer
        {
            get
            {
                if (_groupExplorer == null)
                {
                    _groupExplorer = new ExtendedDataGridGroupExplorer(this);
                }

                return _groupExplorer;
            }
        }

        /// <summary>
        ///     Détection du précédent et suivant pour afficher les premiers éléments du groupe.
        ///     Correction du bug de remontée des lignes en scrollant avec la souris de page en page.
        /// </summary>
        internal bool DataGridRowGettingWorker_ScrollIntoView(FrameworkElement root, ItemContainerGenerator parentGenerator, object item)
        {
            // Without any group descriptions, the request is reported as handled straight away.
            if (((CollectionView)Items).GroupDescriptions.IsEmpty())
            {
                return true;
            }

            // The page-by-page scan needs the parent generator to have finished creating its
            // containers. Until then the method returns false.
            if (parentGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                DataGridRowsPresenter itemsHost = root.FindVisualChild<DataGridRowsPresenter>();
                if (itemsHost != null)
                {
                    // The item must belong to this generator's items. When it does not, nothing
                    // scrolls and false is returned.
                    int index = parentGenerator.Items.IndexOf(item);
                    if (index >= 0)
                    {
                        // The rounded stored offset is compared with the rounded current offset.
                        // If they are equal, the previous PageDown did not move, so the view jumps
                        // back to the top and stores -1, which a real offset never matches.
                        // Otherwise the current offset is stored and another page is scrolled. For
                        // example, stored 120 and current 120 leads to offset 0 and stored -1. The
                        // next call then stores 0 and pages down.
                        if (Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, verticalOffset, 5) == Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, itemsHost.VerticalOffset, 5))
                        {
                            itemsHost.SetVerticalOffset(0);
                            verticalOffset = -1;
                        }
                        else
                        {
                            verticalOffset = itemsHost.VerticalOffset;
                            itemsHost.PageDown();
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// If the selected row already has a container, it is scrolled to directly, keeping the
        /// current column. If not, the scroll is deferred to Background priority so that layout and
        /// row generation can run first. Any scroll still pending from an earlier call is aborted,
        /// so only the latest one runs.
        /// </summary>
        protected virtual void ScrollIntoSelectedItemInternal()
        {
            DataGridRow row = SelectedIndex >= 0 ? (DataGridRow)ItemContainerGenerator.ContainerFromIndex(SelectedIndex) : null;
            if (row != null)
            {
                ScrollIntoView(SelectedItem, CurrentColumn);
            }
            else
            {
                if (_scrollIntoSelectedItemDispatcher != null)
                {
                    _scrollIntoSelectedItemDispatcher.Abort();
                }

                _scrollIntoSelectedItemDispatcher = Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The field is cleared first, so a later call does not abort a callback that
                    // has already started.
                    _scrollIntoSelectedItemDispatcher = null;
                    // The conditions are checked again because the scroll bar, the selection or
                    // the visibility may have changed while the callback waited in the queue.
                    if (InternalScrollHost != null && InternalScrollHost.ComputedVerticalScrollBarVisibility == Visibility.Visible && SelectedItem != null && IsVisible)
                    {
                        EditableAdapterBase item = SelectedItem as EditableAdapterBase;
                        // A selected EditableAdapterBase whose IsAdding is set is scrolled to the
                        // bottom first while grouping is active. ScrollIntoView then positions it
                        // precisely.
                        if (IsGrouping && item != null && item.IsAdding)
                        {
                            InternalScrollHost.ScrollToBottom();
                        }

                        FrameworkElement f = InternalScrollHost.Content as FrameworkElement;
                        // The scroll is skipped when the scroll host's content is a
                        // FrameworkElement that is not visible.
                        if (f == null || f.IsVisible)
                        {
                            ScrollIntoView(SelectedItem);
                        }
                    }
                }), DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Renvoi vrai si l'item sélectionné doit faire par de la sélection courante.
        /// </summary>
        protected bool IsExtendedSelectionOnSelectedItem
        {
            // Decides whether the current change extends the selection rather than replacing it.
            // The checks run in order, and the first match decides. Single mode gives false.
            // Shift+Tab gives false. Select-all or a header checkbox click gives true. Ctrl or
            // Shift with a mouse button pressed gives true only when keyboard focus is inside the
            // grid. Ctrl or Shift from the keyboard gives true only with Up, Down, PageUp or
            // PageDown held. Anything else defers to the base grid's own answer.
            get
            {
                if (SelectionMode == DataGridSelectionMode.Single)
                {
                    return false;
                }

                bool isControlPressed = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
                bool isShiftPressed = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;

                // Shift+Tab moves focus backwards, so it must not be read as a Shift-extended
                // selection.
                if (isShiftPressed && Keyboard.IsKeyDown(Key.Tab))
                {
                    return false;
                }

                if (_isSelectingAll || _isSelectedCheckBoxHeaderClickDown)
                {
                    return true;
                }

                if (isControlPressed || isShiftPressed)
                {
                    if (Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed)
                    {
                        return IsKeyboardFocusWithin;
                    }

                    // With Ctrl or Shift held but no mouse button pressed, only the navigation
                    // keys count as extending. Ctrl or Shift alone does not.
                    return Keyboard.IsKeyDown(Key.PageDown) ||
                        Keyboard.IsKeyDown(Key.PageUp) ||
                        Keyboard.IsKeyDown(Key.Down) ||
                        Keyboard.IsKeyDown(Key.Up);
                }

                // The decision falls back to the non-public ShouldExtendSelection property of the
                // base DataGrid.
                return ShouldExtendSelectionInternal;
            }
        }

        private bool ShouldExtendSelectionInternal
        {
            get
            {
                // The property accessor is looked up by name once and cached in a field. It
                // therefore depends on DataGrid exposing a non-public instance member called
                // ShouldExtendSelection.
                if (_piShouldExtendSelection == null)
                {
                    _piShouldExtendSelection = PropertyAccessorHelper.GetFastAccessor(typeof(DataGrid), "ShouldExtendSelection", BindingFlags.NonPublic | BindingFlags.Instance);
                }

                return (bool)_piShouldExtendSelection.GetValue(this);
            }
        }

        /// <summary>
        /// Marks the stretches in which this code changes the selection or the IsSelected flags
        /// itself. UpdateIsSelectedRow skips its Extended-mode work while it is set.
        /// ReplaceSelectedItem saves the previous value and only clears the mark if it set it, so
        /// nested calls do not clear an outer caller's mark.
        /// </summary>
        private bool UpdatingIsSelectedRow
        {
            get
            {
                return _updatingIsSelectedRow;
            }
            set
            {
                if (_updatingIsSelectedRow != value)
                {
                    _updatingIsSelectedRow = value;
                }
            }
        }

        private bool CanPersistedSelection
        {
            get
            {
                // Selection is never persisted during select-all, unselect-all or reverse-all.
                if (!_isSelectingAll && !_isUnselectingAll && !_isReversingAll)
                {
                    // Persisting is allowed when the grid is read-only and already has real
                    // selected items, or while an item is loading. Any of these blocks it: an
                    // items change in progress, _canPersistedSelection being off, an IsSelected
                    // notification in progress, or the user extending the selection.
                    if ((IsReadOnly && RealSelectedItems.Count > 0 || _isLoadingItem) &&
                        !_onItemsChangingBase && _canPersistedSelection && !_onNotifyIsSelectedChanged && !IsExtendedSelectionOnSelectedItem)
                    {
                        return true;
                    }

                    // Focus on an IsSelected row checkbox also persists the selection, unless the
                    // change comes from a header checkbox click.
                    if (Keyboard.FocusedElement is ExtendedDataGridIsSelectedCheckBoxBase && !_isSelectedCheckBoxHeaderClickDown)
                    {
                        return true;
                    }

                    // Re-sorting a loaded grid keeps the existing selection.
                    if (_inSorting && IsLoaded)
                    {
                        return true;
                    }

                    // The selection is also persisted when the focused component is a QueryControl
                    // attached to this grid and one of its plugins is a SearchPlugin.
                    QueryControl query = BindingHelper.GetFocusComponent() as QueryControl;
                    if (query != null && Equals(query.AttachedDataGrid))
                    {
                        foreach (IQueryPlugin plugin in query.Plugins)
                        {
                            if (plugin is SearchPlugin)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Calls the base DataGrid's non-public UpdateSelectedCells method through a cached
        /// MethodInfo and a cached fast accessor. The returned IDisposable is disposed by the
        /// caller when its cell changes are done, as the using block in UpdateIsSelectedRow does.
        /// </summary>
        private IDisposable UpdateSelectedCells()
        {
            if (_miUpdateSelectedCells == null)
            {
                _miUpdateSelectedCells = typeof(DataGrid).GetMethod("UpdateSelectedCells", BindingFlags.NonPublic | BindingFlags.Instance);
            }

            if (_maUpdateSelectedCells == null)
            {
                _maUpdateSelectedCells = MethodAccessorHelper.GetFastAccessor(_miUpdateSelectedCells);
            }

            return (IDisposable)_maUpdateSelectedCells.Execute(this, null);
        }

        private void UpdateIsSelectedRow(SelectionChangedEventArgs e)
        {
            // In Single mode at most one item is removed and one added. The removed item's flag is
            // cleared, and the added item's flag is set.
            if (SelectionMode == DataGridSelectionMode.Single)
            {
                UpdatingIsSelectedRow = true;
                try
                {
                    // The removed item's flag is left alone only when a reset action and a base
                    // items change are both under way.
                    if (!_onItemsChangingResetAction || !_onItemsChangingBase)
                    {
                        if (e.RemovedItems.Count > 0)
                        {
                            if (e.RemovedItems[0] is ISelectableObject selectableItem)
                            {
                                selectableItem.IsSelected = false;
                            }
                        }
                    }

                    if (e.AddedItems.Count > 0)
                    {
                        if (e.AddedItems[0] is ISelectableObject selectableItem)
                        {
                            selectableItem.IsSelected = true;
                        }
                    }

                    // Cell selection of the selected row is synchronized later, at Normal
                    // priority. Any earlier pending synchronization is aborted first, so only one
                    // runs.
                    if (SelectedItem != null)
                    {
                        if (_synchronizeSelectedCellsDispatcher != null)
                        {
                            _synchronizeSelectedCellsDispatcher.Abort();
                            _synchronizeSelectedCellsDispatcher = null;
                        }
                        _synchronizeSelectedCellsDispatcher = Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _synchronizeSelectedCellsDispatcher = null;
                            UpdateSelectionOfCellsInRow(SelectedItem, true);
                        }), DispatcherPriority.Normal);
                    }
                }
                finally
                {
                    // In Single mode the flag is cleared unconditionally, not restored to a
                    // previous value.
                    UpdatingIsSelectedRow = false;
                }
            }
            else
            {
                // The Extended-mode logic runs only for an enabled grid, and never while this code
                // is already updating the selection.
                if (!UpdatingIsSelectedRow && SelectionMode == DataGridSelectionMode.Extended && IsEnabled)
                {
                    UpdatingIsSelectedRow = true;
                    try
                    {
                        // The previous selection size is rebuilt from the change. For example, 3
                        // items selected now, 2 of them added and none removed, means 1 item was
                        // selected before.
                        int selectedItemsCountOld = SelectedItems.Count - e.AddedItems.Count + e.RemovedItems.Count;

                        // When the selection grows from one item to several, the previous single
                        // item is still SelectedItem. After a header checkbox click it is dropped
                        // if it is not in RealSelectedItems. Otherwise, if its row is selectable,
                        // its flag is set and it joins RealSelectedItems.
                        if (selectedItemsCountOld == 1 && SelectedItems.Count > 1)
                        {
                            object item = SelectedItem;
                            if (!_onItemsChangingResetAction && _isSelectedCheckBoxHeaderClickDown && !RealSelectedItems.Contains(item))
                            {
                                SelectedItems.Remove(item);
                                if (item is ISelectableObject selectableItem)
                                {
                                    selectableItem.IsSelected = false;
                                }
                            }
                            else
                            {
                                if (IsRowSelectable(item))
                                {
                                    if (item is ISelectableObject selectableItem)
                                    {
                                        selectableItem.IsSelected = true;
                                    }

                                    RealSelectedItemsAdd(item);
                                }
                            }
                        }
                        else if (!_onItemsChangingResetAction && !_inSorting && selectedItemsCountOld > 1 && SelectedItems.Count == 1)
                        {
                            //  On remet à zéro si on annule l'opération.
                            if (SelectedItem is ISelectableObject selectableItem && (!CanPersistedSelection || _isSelectedCheckBoxHeaderClickDown))
                            {
                                // When several items collapse to one, a cleared flag becomes true
                                // only if the current row counts as selected and is selectable. A
                                // set flag is cleared unless the current row counts as selected or
                                // the item is being forced. The item leaves RealSelectedItems
                                // unless the header checkbox was clicked or Space is held.
                                if (!selectableItem.IsSelected)
                                {
                                    selectableItem.IsSelected = CurrentRowInSelection && IsRowSelectable(selectableItem);
                                }
                                else
                                {
                                    if (!CurrentRowInSelection && !_isForceSelectionItem)
                                    {
                                        selectableItem.IsSelected = false;
                                    }

                                    if (!_isSelectedCheckBoxHeaderClickDown && !Keyboard.IsKeyDown(Key.Space))
                                    {
                                        RealSelectedItemsRemove(selectableItem);
                                    }
                                }
                            }
                        }
                        else if (IsExtendedSelectionOnSelectedItem && SelectedItems.Count >= 2 && e.AddedItems.Count > 0)
                        {
                            // While the user extends the selection and items are added to a
                            // selection of two or more, the SelectedItem is marked and added to
                            // RealSelectedItems if its row is selectable.
                            if (SelectedItem is ISelectableObject selectableItem && IsRowSelectable(selectableItem))
                            {
                                selectableItem.IsSelected = true;
                                RealSelectedItemsAdd(SelectedItem);
                            }
                        }
                        else if (IsExtendedSelectionOnSelectedItem && SelectedItems.Count == 2 && selectedItemsCountOld > 2 && !_isSelectedCheckBoxHeaderClickDown)
                        {
                            // When an extended selection shrinks from more than two items to
                            // exactly two, the SelectedItem is marked and kept in
                            // RealSelectedItems.
                            if (SelectedItem is ISelectableObject selectableItem)
                            {
                                selectableItem.IsSelected = true;
                                RealSelectedItemsAdd(SelectedItem);
                            }
                        }

                        // Removed items are processed unless a reset action happens during a base
                        // items change. Sorting forces processing even then.
                        if (!_onItemsChangingResetAction || !_onItemsChangingBase || _inSorting)
                        {
                            if (e.RemovedItems.Count > 0)
                            {
                                // Updates are batched only when no batch is already open, so an
                                // outer batch is not ended early.
                                bool isUpdatingSelectedItems = IsUpdatingSelectedItems;
                                if (!isUpdatingSelectedItems)
                                {
                                    BeginUpdateSelectedItems();
                                }

                                foreach (object item in e.RemovedItems)
                                {
                                    if (item is ISelectableObject selectableItem)
                                    {
                                        // When the selection cannot persist, a removed item loses
                                        // both its flag and its place in RealSelectedItems.
                                        if (!CanPersistedSelection)
                                        {
                                            selectableItem.IsSelected = false;
                                            RealSelectedItemsRemove(selectableItem);
                                        }
                                        else if (RealSelectedItems.Contains(selectableItem))
                                        {
                                            if (!_isSelectedCheckBoxHeaderClickDown)
                                            {
                                                // A persisted item that is still in
                                                // RealSelectedItems is put back into SelectedItems,
                                                // so the removal is undone. After a header checkbox
                                                // click it is released instead.
                                                SelectedItems.Add(selectableItem);
                                            }
                                            else
                                            {
                                                selectableItem.IsSelected = false;
                                                RealSelectedItemsRemove(selectableItem);
                                            }
                                        }
                                        else
                                        {
                                            // A removed item that was never in RealSelectedItems
                                            // only has its flag cleared.
                                            selectableItem.IsSelected = false;
                                        }
                                    }
                                    else if (RealSelectedItems.Contains(item) && !CanPersistedSelection)
                                    {
                                        RealSelectedItemsRemove(item);
                                    }
                                }

                                if (!isUpdatingSelectedItems)
                                {
                                    EndUpdateSelectedItems();
                                }
                            }
                        }

                        if (e.AddedItems.Count > 0)
                        {
                            //  Vérifie si la sélection inverse est effectuée (ctrl+a)
                            int itemsCount = CountItemsWithoutPlaceHolder();
                            // For example, with 10 rows and no placeholder, a change adding all 10
                            // counts as a reverse selection, and every added item goes into
                            // RealSelectedItems. A change adding a single item never counts, even
                            // in a one-row grid.
                            bool selectionReverse = e.AddedItems.Count > 1 && e.AddedItems.Count == itemsCount;

                            for (int i = 0; i < e.AddedItems.Count; i++)
                            {
                                object item = e.AddedItems[i];

                                if (item is ISelectableObject selectableItem)
                                {
                                    // Otherwise CanPutItemInRealSelectedItems decides whether the
                                    // item belongs in RealSelectedItems.
                                    if (selectionReverse || CanPutItemInRealSelectedItems(selectableItem))
                                    {
                                        RealSelectedItemsAdd(selectableItem);
                                    }

                                    AbortSelectedItemAsyncOperation();

                                    if (!CanPersistedSelection)
                                    {
                                        if (!_onItemsChangingResetAction)
                                        {
                                            // Outside a reset action, any deferred flag updates
                                            // still counted are cancelled by zeroing the counter,
                                            // so their callbacks do nothing.
                                            if (_nbSelectedItemsResetAction > 0)
                                            {
                                                _nbSelectedItemsResetAction = 0;
                                            }

                                            //  Seulement le premier sélectionné peut avoir l'importance de la sélection courante.
                                            if (SelectedItems.Count == 1 && !_isForceSelectionItem && !_onNotifyIsSelectedChanged && !_isLoadingItem)
                                            {
                                                selectableItem.IsSelected = CurrentRowInSelection && IsRowSelectable(selectableItem);
                                            }
                                            else
                                            {
                                                // Every other added item is flagged according to
                                                // whether its row is selectable.
                                                selectableItem.IsSelected = IsRowSelectable(selectableItem);
                                            }
                                        }
                                        else
                                        {
                                            // During a reset action the flag is set later, at
                                            // Loaded priority, and the counter records how many
                                            // such updates are pending. A callback does nothing if
                                            // the counter has been zeroed meanwhile. It skips the
                                            // flag if the item is no longer in ItemsFast, but it
                                            // still decrements the counter.
                                            _nbSelectedItemsResetAction++;
                                            _selectedItemAsync = Dispatcher.BeginInvoke(new Action(() =>
                                            {
                                                if (_nbSelectedItemsResetAction > 0)
                                                {
                                                    if (ItemsFast.Contains(selectableItem))
                                                    {
                                                        // The deferred update sets UpdatingIsSelectedRow, so
                                                        // flag changes it triggers are not handled as user
                                                        // selection.
                                                        UpdatingIsSelectedRow = true;
                                                        try
                                                        {
                                                            if (SelectedItems.Count == 1 && !_isForceSelectionItem)
                                                            {
                                                                selectableItem.IsSelected = CurrentRowInSelection && IsRowSelectable(selectableItem);
                                                            }
                                                            else
                                                            {
                                                                selectableItem.IsSelected = true;
                                                            }
                                                        }
                                                        finally
                                                        {
                                                            UpdatingIsSelectedRow = false;
                                                        }
                                                    }

                                                    _nbSelectedItemsResetAction--;
                                                }
                                            }), DispatcherPriority.Loaded);
                                        }
                                    }
                                    else
                                    {
                                        // Seulement l'élément sélectionné peut avoir l'importance de la sélection courante.
                                        if (selectableItem.Equals(SelectedItem))
                                        {
                                            // When the selection persists, only the SelectedItem
                                            // of a one-item selection follows the current row.
                                            // Other added items are always flagged.
                                            if (SelectedItems.Count == 1 && !_onNotifyIsSelectedChanged && !_isLoadingItem)
                                            {
                                                selectableItem.IsSelected = CurrentRowInSelection && IsRowSelectable(selectableItem);
                                            }
                                        }
                                        else
                                        {
                                            selectableItem.IsSelected = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Items without IsSelected only join RealSelectedItems when
                                    // CanPutItemInRealSelectedItems allows it.
                                    if (CanPutItemInRealSelectedItems(item))
                                    {
                                        RealSelectedItemsAdd(item);
                                    }
                                }
                            }
                        }

                        // UpdateSelectedItem picks the item that should become SelectedItem, and
                        // ReplaceSelectedItem applies it. This is skipped while select-all is
                        // changing.
                        if (SelectedItem != null && !IsSelectedAllChanging)
                        {
                            object replaceSelectedItem = UpdateSelectedItem(e, selectedItemsCountOld);
                            ReplaceSelectedItem(replaceSelectedItem);
                        }

                        // A cell edit in progress is cancelled when the user extends the selection
                        // to several rows.
                        if (SelectedItems.Count > 1 && e.AddedItems.Count > 0 && IsExtendedSelectionOnSelectedItem &&
                            CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.IsEditing)
                        {
                            CurrentCellContainerFromBase.CancelEdit();
                        }

                        // For read-only grids, _canPersistedSelection is turned off while
                        // extending and on otherwise. Editable grids and unselect-all leave it
                        // unchanged.
                        if (!_isUnselectingAll)
                        {
                            if (IsReadOnly && IsExtendedSelectionOnSelectedItem)
                            {
                                _canPersistedSelection = false;
                            }
                            else if (IsReadOnly)
                            {
                                _canPersistedSelection = true;
                            }
                        }

                        //  Corrige la synchronisation des cellules sélectionnées.
                        int numSelectedCells = SelectedItems.Count * Columns.Count;
                        // Every selected row should have one selected cell per column, so 3 rows
                        // and 4 columns expect 12. If fewer cells are selected, a
                        // resynchronization is queued, replacing any pending one.
                        if (SelectedCells.Count < numSelectedCells)
                        {
                            if (_synchronizeSelectedCellsDispatcher != null)
                            {
                                _synchronizeSelectedCellsDispatcher.Abort();
                                _synchronizeSelectedCellsDispatcher = null;
                            }

                            _synchronizeSelectedCellsDispatcher = Dispatcher.BeginInvoke(new Action(() =>
                            {
                                _synchronizeSelectedCellsDispatcher = null;
                                // The count is checked again when the callback runs, using the
                                // expected total captured at queue time. The cells may already
                                // have caught up by then.
                                if (SelectedCells.Count < numSelectedCells)
                                {
                                    // All rows are updated inside one UpdateSelectedCells scope,
                                    // which ends when the using block disposes it.
                                    using (UpdateSelectedCells())
                                    {
                                        foreach (object item in SelectedItems)
                                        {
                                            UpdateSelectionOfCellsInRow(item, true);
                                        }
                                    }
                                }
                            }), DispatcherPriority.Normal);
                        }
                    }
                    finally
                    {
                        UpdatingIsSelectedRow = false;
                    }
                }
            }
        }

        /// <summary>
        /// Items other than SelectedItem are always allowed. When SelectedItem is the only selected
        /// item, it is allowed only after a header checkbox click, during an IsSelected
        /// notification, or while loading. In a larger selection, it is refused when the selection
        /// persists.
        /// </summary>
        private bool CanPutItemInRealSelectedItems(object item)
        {
            bool canPutItemInRealSelectedItems = true;
            if (item.Equals(SelectedItem))
            {
                if (SelectedItems.Count == 1)
                {
                    if (!_isSelectedCheckBoxHeaderClickDown && !_onNotifyIsSelectedChanged && !_isLoadingItem)
                    {
                        canPutItemInRealSelectedItems = false;
                    }
                }
                else if (CanPersistedSelection)
                {
                    canPutItemInRealSelectedItems = false;
                }
            }

            return canPutItemInRealSelectedItems;
        }

        /// <summary>
        /// The row under the mouse pointer, or null when the pointer is not over a DataGridRow.
        /// </summary>
        private static DataGridRow MouseOverRow
            => (Mouse.DirectlyOver as UIElement)?.FindVisualParent<DataGridRow>();

        /// <summary>
        /// Gets the object to select for select the datagrid item.
        /// </summary>
        /// <param name="e">Les informations sur l'événement.</param>
        /// <returns>object to select.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected virtual object UpdateSelectedItem(SelectionChangedEventArgs e, int selectedItemsCountOld)
        {
            // Null means SelectedItem stays as it is. Otherwise the returned item is meant to
            // replace it.
            object replaceSelectedItem = null;

            // The removal branch runs only when removed items will not be kept by persistence.
            if (e.RemovedItems.Count > 0 && !CanPersistedSelection)
            {
                if ((IsSelectionRowReadOnlyBinding != null && e.AddedItems.Count > 0) ||
                    (selectedItemsCountOld > 2 && SelectedItems.Count == 2))
                {
                    if (IsExtendedSelectionOnSelectedItem)
                    {
                        // During a mouse gesture, the row under the pointer wins. The row where
                        // the left button went down is the fallback.
                        if (_mouseLeftButtonDownRow != null && !_isSelectedCheckBoxHeaderClickDown)
                        {
                            DataGridRow over = MouseOverRow;
                            if (over != null)
                            {
                                replaceSelectedItem = over.Item;
                            }
                            else
                            {
                                replaceSelectedItem = _mouseLeftButtonDownRow.Item;
                            }
                        }
                        else
                        {
                            // From the keyboard, Up proposes the last added item and Down proposes
                            // the first. The proposal is kept only if it is strictly closer to the
                            // removed item than the first selected item is. For example, with
                            // removed index 5, a proposal at 4 and a first selected item at 2, the
                            // deltas are 1 and 3, so 4 is kept. Equal distances discard the
                            // proposal.
                            int removedItemIndex = ItemsFast.IndexOf(e.RemovedItems[0]);
                            int selectedItemIndex = ItemsFast.IndexOf(SelectedItems[0]);

                            if (Keyboard.IsKeyDown(Key.Up) && e.AddedItems.Count > 0)
                            {
                                replaceSelectedItem = e.AddedItems[e.AddedItems.Count - 1];
                            }
                            else if (Keyboard.IsKeyDown(Key.Down) && e.AddedItems.Count > 0)
                            {
                                replaceSelectedItem = e.AddedItems[0];
                            }

                            if (replaceSelectedItem != null)
                            {
                                int itemSelectedIndex = ItemsFast.IndexOf(replaceSelectedItem);
                                int deltaRemoved = Abs(removedItemIndex - itemSelectedIndex);
                                int deltaSelected = Abs(removedItemIndex - selectedItemIndex);

                                if (Min(deltaSelected, deltaRemoved) == deltaSelected)
                                {
                                    replaceSelectedItem = null;
                                }
                            }
                        }
                    }
                }

                // Without a better candidate, the first item in SelectedItems becomes the selected
                // item.
                if (replaceSelectedItem == null && SelectedItems.Count > 0)
                {
                    replaceSelectedItem = SelectedItems[0];
                }
            }
            else if (e.AddedItems.Count > 0 && IsExtendedSelectionOnSelectedItem)
            {
                // When items are added by a mouse gesture, the row under the pointer is preferred,
                // and the row where the button went down is the fallback.
                if (_mouseLeftButtonDownRow != null)
                {
                    DataGridRow over = MouseOverRow;
                    if (over != null)
                    {
                        replaceSelectedItem = over.Item;
                    }
                    else
                    {
                        replaceSelectedItem = _mouseLeftButtonDownRow.Item;
                    }

                    // The new-item placeholder row must not become SelectedItem, so the first
                    // added item is used instead.
                    if (replaceSelectedItem == CollectionView.NewItemPlaceholder)
                    {
                        replaceSelectedItem = e.AddedItems[0];
                    }
                }
                else if (!CanPersistedSelection || (SelectedItems.Count > 1 && selectedItemsCountOld == 1))
                {
                    // Shift+PageDown makes the last added item current, so the focus follows the
                    // bottom of the extended range.
                    if (Keyboard.IsKeyDown(Key.PageDown) && (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
                    {
                        replaceSelectedItem = e.AddedItems[e.AddedItems.Count - 1];
                    }
                    else
                    {
                        // With a row read-only binding and several added items, Up selects the
                        // first added item and Down selects the last.
                        if (IsSelectionRowReadOnlyBinding != null && e.AddedItems.Count > 1)
                        {
                            if (Keyboard.IsKeyDown(Key.Up))
                            {
                                replaceSelectedItem = e.AddedItems[0];
                            }
                            else if (Keyboard.IsKeyDown(Key.Down))
                            {
                                replaceSelectedItem = e.AddedItems[e.AddedItems.Count - 1];
                            }
                        }

                        // In every other case, the first added item becomes SelectedItem.
                        if (replaceSelectedItem == null)
                        {
                            replaceSelectedItem = e.AddedItems[0];
                        }
                    }
                }
            }

            return replaceSelectedItem;
        }

        private void ReplaceSelectedItem(object replaceSelectedItem)
        {
            // Nothing is replaced while a mouse drag has auto-scrolled and the pointer is outside
            // the items host.
            if (IsOptimizationOfMultiSelectionByMouseActive(this))
            {
                return;
            }

            // The previous value is saved so that only a call that set the flag clears it again.
            bool isUpdatingSelectedRow = UpdatingIsSelectedRow;
            if (!isUpdatingSelectedRow)
            {
                UpdatingIsSelectedRow = true;
            }

            try
            {
                // Before SelectedItem is assigned, the other selectable items are collected,
                // excluding the placeholder and the replacement. Assigning SelectedItem can change
                // SelectedItems, so the collected items are then handed to PopulateSelectedItems
                // inside a batch.
                if (replaceSelectedItem != null && !replaceSelectedItem.Equals(SelectedItem))
                {
                    List<object> removedItems = new List<object>();
                    foreach (object selectedItem in SelectedItems)
                    {
                        if (!selectedItem.Equals(replaceSelectedItem) && selectedItem != CollectionView.NewItemPlaceholder && IsRowSelectable(selectedItem))
                        {
                            removedItems.Add(selectedItem);
                        }
                    }

                    // When synchronization with the current item is explicitly off, the view's
                    // current item is moved to the new selection directly.
                    if (IsSynchronizedWithCurrentItem != null && IsSynchronizedWithCurrentItem.Value == false)
                    {
                        ((CollectionView)Items).MoveCurrentTo(replaceSelectedItem);
                    }

                    SelectedItem = replaceSelectedItem;

                    bool isUpdatingSelectedItems = IsUpdatingSelectedItems;
                    if (!isUpdatingSelectedItems)
                    {
                        BeginUpdateSelectedItems();
                    }

                    try
                    {
                        PopulateSelectedItems(removedItems);
                    }
                    finally
                    {
                        if (!isUpdatingSelectedItems)
                        {
                            EndUpdateSelectedItemsInternal();
                        }
                    }

                    // The new SelectedItem is brought into view after the selection is rebuilt.
                    ScrollIntoSelectedItem();
                }
                else if (replaceSelectedItem != null && IsSelectionRowReadOnlyBinding != null)
                {
                    // When SelectedItem is already correct but a row read-only binding exists,
                    // rows that are not selectable are removed from the selection, except the
                    // replacement item.
                    List<object> removedItems = new List<object>();
                    foreach (object item in SelectedItems)
                    {
                        if (!item.Equals(replaceSelectedItem) && !IsRowSelectable(item))
                        {
                            removedItems.Add(item);
                        }
                    }

                    if (removedItems.Count > 0)
                    {
                        bool isUpdatingSelectedItems = IsUpdatingSelectedItems;
                        if (!isUpdatingSelectedItems)
                        {
                            BeginUpdateSelectedItems();
                        }

                        try
                        {
                            for (int i = 0; i < removedItems.Count; i++)
                            {
                                SelectedItems.Remove(removedItems[i]);
                            }
                        }
                        finally
                        {
                            if (!isUpdatingSelectedItems)
                            {
                                EndUpdateSelectedItemsInternal();
                            }
                        }
                    }
                }
            }
            finally
            {
                // Cleared only if this call set it, which leaves an outer caller's mark in place.
                if (!isUpdatingSelectedRow)
                {
                    UpdatingIsSelectedRow = false;
                }
            }
        }

        /// <summary>
        /// True while the left button is held, the grid has auto-scrolled, and the pointer is not
        /// over the items host.
        /// </summary>
        private static bool IsOptimizationOfMultiSelectionByMouseActive(ExtendedDataGrid dataGrid)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed && GetHasAutoScrolled(dataGrid) && dataGrid.RelativeMousePositionToItemsHost != RelativeMousePositions.Over)
            {
                return true;
            }

            return false;
        }
    }
}
