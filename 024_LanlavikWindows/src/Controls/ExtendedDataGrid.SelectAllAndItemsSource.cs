/*
 * Extends the grid's mouse handling, selection commands, group-expander commands and items-source
 * switching. A left-button release on a column header and a right-click on a cell both push the
 * focused editor's value to its source first, then ask whether the current row may be left, and
 * cancel the gesture if either step refuses. Select-all, unselect-all and reverse selection all
 * converge on bulk edits of SelectedItems inside an update batch; the IsSelectedAll dependency
 * property and its change callback drive select-all and unselect-all, with the _isSelectingAll and
 * _isUnselectingAll flags blocking re-entry. When ItemsSource changes, sort descriptions carry
 * over from the old view, pending edits on the old view are cancelled, selection and filter event
 * subscriptions move from the old list to the new one, and an entity view type is derived from the
 * source collection's first generic argument. Only after that does the base grid rebuild, and then
 * ItemsSourceChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using System.Collections;
using Lanlavik.Data;
using System.Windows.Input;
using Lanlavik.Windows.Data;
using System.ComponentModel;
using System.Globalization;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using System.Windows.Media;
using System.Windows;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents a grid of data that is customizable.
    /// </summary>
    public partial class ExtendedDataGrid : DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        /// <summary>
        /// Starts a drag only when a row is under the pointer, a handler is stored in
        /// _myDragAndDrop, the left button is pressed and the row is flagged as part of a multiple
        /// selection. The handler receives a new list built from RealSelectedItems and chooses the
        /// allowed effects.
        /// </summary>
        private void OnDragAndDrop(MouseButtonEventArgs e, DataGridRow rowOver)
        {
            if (rowOver != null && _myDragAndDrop != null
                && e.LeftButton == MouseButtonState.Pressed)
            {
                bool isMultipleSelectedRow = (bool)rowOver.GetValue(IsMultipleSelectedRowProperty);
                if (isMultipleSelectedRow)
                {
                    // Because calling DragDrop hijacks the LMD on the source of the drag, we have to start this process following 
                    // aLMD invent and BEFORE the LMB event OR from within a MouseMove event. I've chosen to do it here for simplicity 
                    // sake, and because we may as well steal the event.
                    ExtendedDragEventArgs args = new ExtendedDragEventArgs(RealSelectedItems.ToList());
                    _myDragAndDrop(this, args);
                    // If the handler leaves AllowedEffects at None, the event stays unhandled and
                    // no drag starts, so ordinary click handling continues.
                    if (args.AllowedEffects != DragDropEffects.None)
                    {
                        e.Handled = true;

                        // Create a new DataObject that can contain our dragged data
                        DataObject data = new DataObject(new WeakReference(args.Data));

                        //Start the Drag/Drop operation.  This does not return until the operation is complete.
                        DragDrop.DoDragDrop(this, data, args.AllowedEffects);
                    }
                    
                }

            }
        }

        /// <summary>
        /// When false, UpdateSourceFromFocusedElement reports success without pushing anything, so
        /// callers carry on as if the focused editor were already committed.
        /// </summary>
        internal bool AllowUpdateSourceFromFocusedElement
        {
            get { return _allowUpdateSourceFromFocusedElement; }
            set { _allowUpdateSourceFromFocusedElement = value; }
        }

        private bool UpdateSourceFromFocusedElement()
        {
            return UpdateSourceFromFocusedElement(null);
        }

        /// <summary>
        /// Returns true without calling BindingHelper when pushing is disabled. Otherwise the
        /// helper's result is returned, and a false result makes every caller in this class cancel
        /// the mouse gesture. The optional item is handed to the helper as is.
        /// </summary>
        private bool UpdateSourceFromFocusedElement(object sourceItemForBindingExpression)
        {
            return !_allowUpdateSourceFromFocusedElement || BindingHelper.UpdateSourceFromFocusedElement(sourceItemForBindingExpression);
        }

        /// <summary>
        /// Decides whether the current row may be left. LastCell is recorded first, and the current
        /// item's IsValidated flag is read before CollectionViewHelper is consulted. When
        /// IsSelectionLocked is set, the helper is never called and the answer is false.
        /// </summary>
        private bool OKToChangeCurrent()
        {
            bool isOk = false;

            LastCell = CurrentCellContainerFromBase;

            // IsValidated est positionné à true par OKToChangeCurrent()
            IViewBaseInternal currentEntityView = (Items as CollectionView).CurrentItem as IViewBaseInternal;
            // Snapshot taken before the helper runs, so the check below can tell whether
            // validation happened during this very call.
            bool source = currentEntityView != null ? currentEntityView.IsValidated : false;
            if (!IsSelectionLocked)
            {
                isOk = CollectionViewHelper.OKToChangeCurrent(Items);
            }
            // Only a change from not validated to validated can turn the answer into false.
            // Example: IsValidated is false, the helper returns true and sets it to true, and the
            // entity has an Error-level violation, so the result is false. An item already
            // validated before the call keeps the helper's answer.
            if (isOk && !source && currentEntityView != null && currentEntityView.IsValidated)
            {
                if (currentEntityView.HasPropertiesViolation(BusinessViolationLevel.Error)
                    || currentEntityView.HasViolation(BusinessViolationLevel.Error))
                {
                    isOk = false;
                }
            }
            return isOk;
        }

        /// <summary>
        ///  Is called when an unhandled MouseUp event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event. 
        /// </summary>
        /// <param name="e">Provides the event data.</param>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (e != null)
            {
                // Only releases over a column header get the special treatment below; every other
                // release goes straight to the normal path.
                DataGridColumnHeader columnHeader = e.OriginalSource as DataGridColumnHeader;
                if (columnHeader != null)
                {
                    // Click suppression on the header is reset on every release over it, whatever
                    // the checks below decide.
                    columnHeader.SuppressClickEvent = false; 

                    // The focused editor is pushed first so OKToChangeCurrent validates up-to-date
                    // values; short-circuiting skips the row check when the push fails. On
                    // refusal, the press-tracking fields are cleared, base runs and the event is
                    // marked handled so later handlers on the route skip it.
                    if (!UpdateSourceFromFocusedElement() || !OKToChangeCurrent())
                    {
                        _isMouseLeftButtonDown = false;
                        _mouseLeftButtonDownRow = null;
                        base.OnPreviewMouseLeftButtonUp(e);

                        // Releases the header's mouse capture so it stops receiving mouse input
                        // after the refused click.
                        if (columnHeader.IsMouseCaptured)
                        {
                            columnHeader.ReleaseMouseCapture();
                        }

                        e.Handled = true;

                        return;
                    }
                }
            }

            base.OnPreviewMouseLeftButtonUp(e);
            // On the normal path, base runs before the press-tracking fields are cleared.
            _isMouseLeftButtonDown = false;
            _mouseLeftButtonDownRow = null;


            // An operation queued during the press is aborted and the field cleared, so it cannot
            // run after the button is up and a later release finds nothing to abort.
            if (_dispatcherOnPreviewMouseLeftButtonDown != null)
            {
                _dispatcherOnPreviewMouseLeftButtonDown.Abort();
                _dispatcherOnPreviewMouseLeftButtonDown = null;
            }
        }

        /// <summary>
        /// Called when an unhandled mouse right button down event reaches an element in its route that is derived from this class. Implement this method 
        /// to add class handling for this event.
        /// </summary>
        /// <param name="e">Provides the event data.</param>
        protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
        {
            // A null argument is rejected outright, unlike OnPreviewMouseLeftButtonUp, which
            // tolerates it.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            base.OnMouseRightButtonUp(e);

            // When the grid has no current cell and no current cell container, focus is moved into
            // the grid first. _inPreviewMouseRightButtonUp is raised for the duration so handlers
            // reached through the focus change can tell, and the finally resets it even if
            // MoveFocus throws.
            if (CurrentCell == DataGridCellInfo.Unset && CurrentCellContainerFromBase == null)
            {
                _inPreviewMouseRightButtonUp = true;
                try
                {
                    // Move focus to the dataGrid
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }
                finally
                {
                    _inPreviewMouseRightButtonUp = false;
                }
            }

            // The original source is resolved to its real component, then walked up to the
            // enclosing cell; right-clicks on a row header or outside any cell yield null and
            // nothing more happens.
            FrameworkElement originalSource = ExtendedVisualTreeHelper.GetRealComponent(e.OriginalSource as IFrameworkInputElement);
            DataGridCell cell = FindCell(originalSource);
            // A cell that already holds keyboard focus is left alone, so right-clicking inside the
            // active editor does not trigger the checks.
            if (cell != null && !cell.IsKeyboardFocusWithin)
            {
                // If the focused editor cannot push its value, the click is swallowed and focus
                // stays where it is.
                if (!UpdateSourceFromFocusedElement())
                {
                    e.Handled = true;

                    return;
                }

                // Row validation is needed only when the click lands on another row's item;
                // another column of the current row skips it.
                if (!object.Equals(cell.RowDataItem, CurrentCell.Item))
                {
                    if (!OKToChangeCurrent())
                    {
                        // The refused click's source is kept in _lastHandledRightClicSource before
                        // the event is swallowed.
                        _lastHandledRightClicSource = e.OriginalSource;
                        e.Handled = true;
                        return;
                    }
                }

                // The clicked cell gets keyboard focus only after both checks have passed.
                cell.Focus();
            }
        }

        /// <summary>
        /// Walks up the visual tree from element and returns the first DataGridCell. The walk
        /// returns null when it meets a DataGridRowHeader, reaches the root, or meets a parent that
        /// is not a UIElement, and a null element also gives null.
        /// </summary>
        private static DataGridCell FindCell(UIElement element)
        {
            DataGridCell cell = null;
            for (UIElement elementToTest = element; elementToTest != null; elementToTest = VisualTreeHelper.GetParent(elementToTest) as UIElement)
            {
                cell = elementToTest as DataGridCell;

                if (cell != null)
                {
                    break;
                }

                DataGridRowHeader rowHeader = elementToTest as DataGridRowHeader;
                if (rowHeader != null)
                {
                    break;
                }
            }

            return cell;
        }

        /// <summary>
        /// The explicit interface member delegates to the private builder, so interface callers and
        /// internal code get the same set.
        /// </summary>
        Dictionary<ICommand, object> ICommandSourceList.GetCommands()
        {
            return GetCommands();
        }

        #region Select / Unselect all

        /// <summary>
        /// Builds a command-to-null dictionary in a fixed order: settings, reverse, select all,
        /// unselect all, skipping null commands. Dictionary.Add throws if two of these properties
        /// return the same instance.
        /// </summary>
        private Dictionary<ICommand, object> GetCommands()
        {
            Dictionary<ICommand, object> commands = new Dictionary<ICommand, object>();

            if (OpenSettingCommand != null)
            {
                commands.Add(OpenSettingCommand, null);
            }

            if (ReverseSelectionCommand != null)
            {
                commands.Add(ReverseSelectionCommand, null);
            }

            if (SelectedAllCommand != null)
            {
                commands.Add(SelectedAllCommand, null);
            }

            if (UnselectedAllCommand != null)
            {
                commands.Add(UnselectedAllCommand, null);
            }

            return commands;
        }

        /// <summary>
        /// Created lazily on first access; every later read returns the same instance.
        /// </summary>
        public DelegateCommand SelectedAllCommand
        {
            get
            {
                if (_selectedAllCommand == null)
                {
                    _selectedAllCommand = new DelegateCommand(SelectedAllCommand_Executed);
                }

                return _selectedAllCommand;
            }
        }

        private void SelectedAllCommand_Executed(object parameter)
        {
            // Only sets the flag, and the work happens in IsSelectedAll_PropertyChanged. If the
            // flag is already true, WPF raises no change callback and nothing happens, unlike
            // SelectAll.
            IsSelectedAll = true;
        }

        public DelegateCommand UnselectedAllCommand
        {
            get
            {
                if (_unselectedAllCommand == null)
                {
                    _unselectedAllCommand = new DelegateCommand(UnselectedAllCommand_Executed);
                }

                return _unselectedAllCommand;
            }
        }

        private void UnselectedAllCommand_Executed(object parameter)
        {
                // Delegates to UnselectAll, so executing it in single selection mode throws
                // NotSupportedException.
                UnselectAll();
        }

        /// <summary>
        /// Move all data grid items not selected in selection state.
        /// </summary>
        public void UnselectAll()
        {
            // Selection-wide operations are refused in single selection mode.
            if (SelectionMode == DataGridSelectionMode.Single)
            {
                throw new NotSupportedException();
            }

            // Clearing a set flag lets the change callback do the unselecting; when the flag is
            // already false, setting it again raises no callback, so the items are cleared
            // directly.
            if (IsSelectedAll)
            {
                IsSelectedAll = false;
            }
            else
            {
                UnselectAllItems();
            }
        }

        /// <summary>
        /// Move all data grid items in selection state.
        /// </summary>
        public void SelectAll()
        {
            if (SelectionMode == DataGridSelectionMode.Single)
            {
                throw new NotSupportedException();
            }
     
            // Mirrors UnselectAll: the first call goes through the flag's callback, and later
            // calls with the flag already true re-run SelectAllItems directly.
            if (!IsSelectedAll)
            {
                IsSelectedAll = true;
            }
            else
            {
                SelectAllItems();
            }
        }

        /// <summary>
        /// Created lazily on first access; every later read returns the same instance.
        /// </summary>
        public DelegateCommand ReverseSelectionCommand
        {
            get
            {
                if (_reverseSelectionCommand == null)
                {
                    _reverseSelectionCommand = new DelegateCommand(ReverseSelectionCommand_Executed);
                }

                return _reverseSelectionCommand;
            }
        }

        private void ReverseSelectionCommand_Executed(object parameter)
        {
            ReverseSelection();
        }

        /// <summary>
        /// Inverts selection for every item except the new-item placeholder. Example: items A, B, C
        /// with A selected end with B and C selected. The update batch is opened only when none is
        /// open, so a call nested in an outer batch leaves closing it to the caller.
        /// </summary>
        public void ReverseSelection()
        {
            if (SelectionMode == DataGridSelectionMode.Single)
            {
                throw new NotSupportedException();
            }

            bool isUpdatingSelectedItems = IsUpdatingSelectedItems;
            if (!isUpdatingSelectedItems)
            {
                BeginUpdateSelectedItems();
            }

            // _isReversingAll is raised for the whole loop and cleared in the finally, even if an
            // add or remove throws.
            _isReversingAll = true;

            try
            {
                // Membership is tested against this snapshot, not the live collection, so items
                // added during the loop are not seen as already selected.
                HashSet<object> hsSelecteditems = new HashSet<object>((IEnumerable<object>)SelectedItems);
                foreach (object item in Items)
                {
                    if (item != CollectionView.NewItemPlaceholder)
                    {
                        if (!hsSelecteditems.Contains(item))
                        {
                            SelectedItems.Add(item);
                        }
                        else
                        {
                            SelectedItems.Remove(item);
                        }
                    }
                }
            }
            finally
            {
                if (!isUpdatingSelectedItems)
                {
                    EndUpdateSelectedItems();
                }

                _isReversingAll = false;
            }
        }
        #endregion

        #region Expander

        public DelegateCommand ExpandAllGroupsCommand
        {
            get
            {
                if (_expandAllGroupsCommand == null)
                {
                    // A named command is created lazily with an execute and a can-execute
                    // delegate, and later reads return the same instance.
                    _expandAllGroupsCommand = new DelegateCommand("ExpandAllGroupsCommand", typeof(ExtendedDataGrid), ExpandAllGroupsCommand_Execute, ExpandAllGroupsCommand_CanExecute);
                }

                return _expandAllGroupsCommand;
            }
        }

        /// <summary>
        /// Enabled only when the grid has groups and at least one group expander is collapsed.
        /// </summary>
        internal virtual bool ExpandAllGroupsCommand_CanExecute(object parameter)
        {
            bool canExecute = false;
            if (HasGroups())
            {
                canExecute = IsOneOrMoreGroupsInExpandedState(false);
            }

            return canExecute;
        }

        internal virtual void ExpandAllGroupsCommand_Execute(object parameter)
        {
            ExpandAllGroups();
        }

        public DelegateCommand CollapseAllGroupsCommand
        {
            get
            {
                if (_collapseAllGroupsCommand == null)
                {
                    _collapseAllGroupsCommand = new DelegateCommand("CollapseAllGroupsCommand", typeof(ExtendedDataGrid), CollapseAllGroupsCommand_Execute, CollapseAllGroupsCommand_CanExecute);
                }

                return _collapseAllGroupsCommand;
            }
        }

        /// <summary>
        /// Enabled only when the grid has groups and at least one group expander is expanded.
        /// </summary>
        internal virtual bool CollapseAllGroupsCommand_CanExecute(object parameter)
        {
            bool canExecute = false;
            if (HasGroups())
            {
                canExecute = IsOneOrMoreGroupsInExpandedState(true);
            }

            return canExecute;
        }

        internal virtual void CollapseAllGroupsCommand_Execute(object parameter)
        {
            CollapseAllGroups();
        }

        /// <summary>
        /// Scans the weakly held expanders and stops at the first one whose IsExpanded equals
        /// expanded. Collected expanders (null Target) are skipped, and so are expanders whose
        /// DataContext type is named NamedObject.
        /// </summary>
        private bool IsOneOrMoreGroupsInExpandedState(bool expanded)
        {
            bool isOneOrMoreGroupsInExpandedState = false;

            foreach (WeakReference expanderReference in Expanders)
            {
                ExtendedDataGridExpander expander = expanderReference.Target as ExtendedDataGridExpander;
                if (expander != null)
                {
                    if (!expander.DataContext.GetType().Name.Equals("NamedObject"))
                    {
                        if (expander.IsExpanded == expanded)
                        {
                            isOneOrMoreGroupsInExpandedState = true;
                            break;
                        }
                    }
                }
            }
            return isOneOrMoreGroupsInExpandedState;
        }

        #endregion

        public bool IsSelectedAll
        {
            // Public read, internal write; every write that changes the value runs
            // IsSelectedAll_PropertyChanged.
            get { return (bool)GetValue(IsSelectedAllProperty); }
            internal set { SetValue(IsSelectedAllProperty, value); }
        }

        public bool IsSelectedAllChanging
        {
            // True only while the callback's select-all or unselect-all branch is running.
            get { return _isSelectingAll || _isUnselectingAll; }
        }

        private static void IsSelectedAll_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGrid dataGrid = sender as ExtendedDataGrid;
            // Changes are ignored in single mode, on a disabled grid, or while
            // UpdatingIsSelectedRow, _isForceSelectionItem or _inRefreshIsSelectedAll is set; the
            // new value is then only stored, with no selection work.
            if (dataGrid.SelectionMode != DataGridSelectionMode.Single
                && dataGrid.IsEnabled
                && !dataGrid.UpdatingIsSelectedRow
                && !dataGrid._isForceSelectionItem
                && !dataGrid._inRefreshIsSelectedAll)
            {
                if (dataGrid.IsSelectedAll)
                {
                    // A new row that is still being added and has not been modified is cancelled,
                    // and the current item moves to the last one, before anything is selected.
                    if (dataGrid.Items.CurrentItem is IUpdatableObject currentUpdatableObjectBeenEdited
                        && currentUpdatableObjectBeenEdited.IsAdding
                        && !currentUpdatableObjectBeenEdited.IsModifying)
                    {
                        currentUpdatableObjectBeenEdited.CancelEdit();

                        dataGrid.Items.MoveCurrentToLast();
                    }

                    // Raised before any work so IsSelectedAllChanging reports true during the bulk
                    // selection.
                    dataGrid._isSelectingAll = true;
                    try
                    {
                        // Closes the current item's pending edit. An updatable object that is
                        // being modified is committed and one that is not is cancelled; any other
                        // IEditableObject is always committed with EndEdit.
                        if (dataGrid.CurrentItem is System.ComponentModel.IEditableObject currentEditableObjectBeenEdited)
                        {
                            if (currentEditableObjectBeenEdited is IUpdatableObject currentUpdatableObject)
                            {
                                if (currentUpdatableObject.IsModifying)
                                {
                                    currentUpdatableObject.EndEdit();
                                }
                                else
                                {
                                    currentUpdatableObject.CancelEdit();
                                }
                            }
                            else
                            {
                                currentEditableObjectBeenEdited.EndEdit();
                            }
                        }


                       Lanlavik.Wait.ShowWaitStatus();
                        dataGrid.SelectAllItems();

                            // The new-item placeholder is removed from the selection in case the
                            // bulk selection left it there.
                            dataGrid.SelectedItems.Remove(CollectionView.NewItemPlaceholder);

                            // The single SelectedItem, when selectable, is also flagged IsSelected
                            // and added to RealSelectedItems unless it is null.
                            if (dataGrid.IsRowSelectable(dataGrid.SelectedItem))
                            {

                                if (dataGrid.SelectedItem is ISelectableObject selectableObject)
                                {
                                    selectableObject.IsSelected = true;
                                }

                                if (dataGrid.SelectedItem != null)
                                {
                                    dataGrid.RealSelectedItemsAdd(dataGrid.SelectedItem);
                                }
                            }

                    }
                    finally
                    {
                        // The flag is reset and RefreshIsSelectedAll runs in the finally, so both
                        // happen even when selecting throws.
                        dataGrid._isSelectingAll = false;
                        dataGrid.RefreshIsSelectedAll();
                    }
                }
                else if (!dataGrid._isUnselectingAll)
                {
                    dataGrid._isUnselectingAll = true;
                    try
                    {
                        dataGrid.UnselectAllItems();
                    }
                    finally
                    {
                        dataGrid._isUnselectingAll = false;
                        dataGrid.RefreshIsSelectedAll();
                    }
                }
            }
        }

        /// <summary>
        /// Adds every item that passes IsRowSelectable, except the new-item placeholder, to
        /// SelectedItems. The batch is opened only when none is open and is closed with
        /// EndUpdateSelectedItemsInternal.
        /// </summary>
        private void SelectAllItems()
        {
            Lanlavik.Wait.ShowWaitStatus();

            bool isUpdatingSelectedItems = IsUpdatingSelectedItems;
            if (!isUpdatingSelectedItems)
            {
                BeginUpdateSelectedItems();
            }

            try
            {
                foreach (object item in Items)
                {
                    if (IsRowSelectable(item) && item != CollectionView.NewItemPlaceholder)
                    {
                        SelectedItems.Add(item);
                    }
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

        private void UnselectAllItems()
        {
           Lanlavik.Wait.ShowWaitStatus();
           // Selection persistence is switched off before anything else changes.
           _canPersistedSelection = false;

            bool isUpdatingSelectedItems = IsUpdatingSelectedItems;
            if (!isUpdatingSelectedItems)
            {
                BeginUpdateSelectedItems();
            }

            object currentItem = null;
            try
            {
                // SelectedItem is remembered before the clear so it can be put back afterwards.
                _selectedItemToRestore = SelectedItem;

                RealSelectedItemsRemove(currentItem);

                SelectedItems.Clear();
            }
            finally
            {
                if (!isUpdatingSelectedItems)
                {
                    EndUpdateSelectedItemsInternal();
                }

                // With no list-level SelectionChanged subscription, the remembered item is
                // restored right away; otherwise _selectedItemToRestore stays set after this
                // method.
                if (!_eventNotifySelectableListPluged)
                {
                    RestoreSelectedItem();
                }
            }
        }

        /// <summary>
        /// Puts the remembered item back as SelectedItem. Its IsSelected flag becomes true only
        /// when CurrentRowInSelection holds and the row is selectable. The field is cleared
        /// afterwards, so a second call does nothing.
        /// </summary>
        private void RestoreSelectedItem()
        {
            if (_selectedItemToRestore != null)
            {
                SelectedItem = _selectedItemToRestore;

                ISelectableObject selectableObject = _selectedItemToRestore as ISelectableObject;
                if (selectableObject != null)
                {
                    selectableObject.IsSelected = CurrentRowInSelection && IsRowSelectable(selectableObject);
                }

                _selectedItemToRestore = null;
            }
        }

        private static void OnCanExecuteSelectAll(object sender, CanExecuteRoutedEventArgs e)
        {
            Microsoft.Windows.Controls.DataGrid dataGrid = (Microsoft.Windows.Controls.DataGrid)sender;
            // Enabled only outside single mode on an enabled grid; marking the event handled stops
            // the query from routing further.
            e.CanExecute = ((dataGrid.SelectionMode != DataGridSelectionMode.Single) && dataGrid.IsEnabled);
            e.Handled = true;
        }

        private static void OnExecutedSelectAll(object sender, ExecutedRoutedEventArgs e)
        {
            ExtendedDataGrid dataGrid = (ExtendedDataGrid)sender;
            // Toggles the flag, so executing the command on a fully selected grid unselects
            // everything.
            dataGrid.IsSelectedAll = !dataGrid.IsSelectedAll;
        }
        #region PropertyChanged Handlers

        private static object IsSynchronizedWithCurrentItemCoerce(DependencyObject d, object baseValue)
        {
            // When CanActiveSelection is false, IsSynchronizedWithCurrentItem is forced to false
            // whatever value was set.
            if (!((ExtendedDataGrid)d).CanActiveSelection)
            {
                return false;
            }
            return baseValue;
        }

        private static object InternalItemsSourceCoerce(DependencyObject d, object baseValue)
        {
            return baseValue;
        }

        #endregion

        // Do not fire SortDescription via InternalItemsSource (but via ItemsSource)
        private void TransfertSortDescriptions(IEnumerable oldItemsSource, IEnumerable newItemsSource)
        {
            // _inItemsSourceCoerce marks the first phase only and is reset in the finally even if
            // a view throws.
            _inItemsSourceCoerce = true;

            try
            {
                // Nothing in this phase runs when the same source is set again.
                if (oldItemsSource != newItemsSource)
                {
                    if (newItemsSource != null)
                    {
                        ICollectionView newView = newItemsSource as ICollectionView;
                        if (newView == null)
                        {
                            // A plain enumerable is given its default view; GetDefaultView returns
                            // null for a null source.
                            newView = CollectionViewSource.GetDefaultView(newItemsSource);
                        }

                        ICollectionView oldView = oldItemsSource as ICollectionView;
                        if (oldView == null)
                        {
                            oldView = CollectionViewSource.GetDefaultView(oldItemsSource);
                        }

                        if (newView != null)
                        {
                            // When the old view had no sorting, the sort saved earlier is
                            // re-applied to the new view. Example: sorted by Name, ItemsSource set
                            // to null (Name is saved), then a new list arrives and gets the Name
                            // sort. DeferRefresh limits the re-sort to once.
                            if (oldView == null || oldView.SortDescriptions.Count == 0)
                            {
                                if (_backupItemsSourceSortDescriptions != null && _backupItemsSourceSortDescriptions.Count > 0)
                                {

                                    using (newView.DeferRefresh())
                                    {
                                        newView.SortDescriptions.Clear();

                                        foreach (SortDescription item in _backupItemsSourceSortDescriptions)
                                        {
                                            newView.SortDescriptions.Add(item);
                                        }
                                    }
                                    _backupItemsSourceSortDescriptions.Clear();
                                }
                            }
                            // The backup always ends up as the new view's current sort, so the
                            // next switch compares against the latest non-null source.
                            _backupItemsSourceSortDescriptions = newView.SortDescriptions.ToList();
                        }
                    }
                    else
                    {
                        // When the new source is null, only the old view's sort is saved, for
                        // re-use when a source arrives again.
                        ICollectionView oldView = oldItemsSource as ICollectionView;
                        if (oldView == null)
                        {
                            oldView = CollectionViewSource.GetDefaultView(oldItemsSource);
                        }

                        if (oldView != null)
                        {
                            _backupItemsSourceSortDescriptions = oldView.SortDescriptions.ToList();
                        }
                    }
                }
            }
            finally
            {
                _inItemsSourceCoerce = false;
            }

            // The second phase runs only when both the old and new sources implement
            // IListViewInternal.
            if (oldItemsSource != null)
            {
                IListViewInternal oldViewInternal = oldItemsSource as IListViewInternal;
                IListViewInternal newViewInternal = newItemsSource as IListViewInternal;
                if (oldViewInternal != null && newViewInternal != null)
                {
                    var oldSortDescriptions = oldViewInternal.SortDescriptions;
                    // Sort descriptions missing from the new list are copied over, and each custom
                    // comparer registered on the old inner view is registered on the new one for
                    // the same description, all inside one deferred refresh.
                    if (oldSortDescriptions.Count > 0)
                    {
                        using (newViewInternal.InnerListCollectionView.DeferRefresh())
                        {
                            var sortDescriptions = newViewInternal.SortDescriptions;

                            foreach (SortDescription oldSortDescription in oldSortDescriptions)
                            {
                                if (!sortDescriptions.Contains(oldSortDescription))
                                {
                                    sortDescriptions.Add(oldSortDescription);
                                }

                                IComparer oldComparer = oldViewInternal.InnerListCollectionView.GetSortDescriptionComparer(oldSortDescription);
                                if (oldComparer != null)
                                {
                                    newViewInternal.InnerListCollectionView.SortDescriptionsRegister(oldSortDescription, oldComparer);
                                }
                            }
                        }
                    }
                    else if (_backupItemsSourceSortDescriptions != null)
                    {
                        IDisposable deferRefreshControl = null;
                        // When the old list had no sort, the backup is added to Items. Refresh is
                        // deferred only for two or more descriptions, since a single add causes a
                        // single refresh anyway.
                        if (_backupItemsSourceSortDescriptions.Count > 1)
                        {
                            deferRefreshControl = Items.DeferRefresh();
                        }

                        foreach (SortDescription item in _backupItemsSourceSortDescriptions)
                        {
                            Items.SortDescriptions.Add(item);
                        }

                        if (deferRefreshControl != null)
                        {
                            deferRefreshControl.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when the ItemsSource of the ExtendedDataGrid changes.
        /// </summary>
        public event DependencyPropertyChangedEventHandler ItemsSourceChanged;

        /// <summary>
        /// On becoming visible, the grid scrolls to the selected item and re-initializes header and
        /// footer summary sections that have summary lines but no custom content.
        /// </summary>
        private static void VisibilityChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGrid dataGrid = sender as ExtendedDataGrid;
            if (dataGrid != null && dataGrid.IsVisible)
            {
                dataGrid.ScrollIntoSelectedItem();

                if (dataGrid.HeaderContent == null && dataGrid.HeaderDescription != null && dataGrid.HeaderDescription.SummaryLines != null)
                {
                    dataGrid.HeaderDescription.ReinitializeSectionForDataContext();
                }

                if (dataGrid.FooterContent == null && dataGrid.FooterDescription != null && dataGrid.FooterDescription.SummaryLines != null)
                {
                    dataGrid.FooterDescription.ReinitializeSectionForDataContext();
                }
            }
        }

        internal void ClearNeedNotifyIsSelectedList()
        {
            // Safe on a null list; an empty list is left untouched.
            if (_needNotifyIsSelectedList != null && _needNotifyIsSelectedList.Count > 0)
            {
                _needNotifyIsSelectedList.Clear();
            }
        }

        /// <summary>
        /// Called when the ItemsSource property changed.
        /// </summary>
        /// <param name="oldValue">The previous items source.</param>
        /// <param name="newValue">The new items source.</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            // Group exploration is stopped before anything else touches the old source.
            GroupExplorer.Stop();

            // Sort descriptions are transferred while the old source can still be read, before
            // base rebuilds the items.
            TransfertSortDescriptions(oldValue, newValue);

            // A pending edit on the old view is cancelled when it can be. A pending add is
            // cancelled only when no edit is in progress, so the old source is not left mid-edit.
            IEditableCollectionView view = CollectionViewSource.GetDefaultView(oldValue) as IEditableCollectionView;
            if (view != null)
            {
                if (view.IsEditingItem && view.CanCancelEdit)
                {
                    view.CancelEdit();
                }
                else if (view.IsAddingNew)
                {
                    view.CancelNew();
                }
            }

            // Computed before base runs, so code reached from base.OnItemsSourceChanged already
            // sees the new value.
            _hasEditableCollectionViewAddNewItem = CollectionViewSupportAddNewItem();

            // IsSelectedChanged Event Notification
            ISelectableListInternal oldSelectablelist = oldValue as ISelectableListInternal;
            // The old list's SelectionChanged subscription is removed only if that list allows
            // listening.
            if (oldSelectablelist != null && oldSelectablelist.CanListenToSelectionChangedEvent)
            {
                UnPlugNotifySelectableList(oldSelectablelist);
            }

            ISelectableListInternal selectablelist = newValue as ISelectableListInternal;
            // The new list is subscribed only when the grid allows IsSelected notification and
            // active selection and the list allows listening.
            if (selectablelist != null && CanNotifyIsSelectedInternal && CanActiveSelection && selectablelist.CanListenToSelectionChangedEvent)
            {
                PlugNotifySelectableList(selectablelist);
            }

            // Filter refresh subscriptions move only when users may filter columns; plugging also
            // clears the user filters.
            if (CanUserFilterColumns)
            {
                // Filter List
                IFilteredColumnSource oldColumnSource = oldValue as IFilteredColumnSource;
                if (oldColumnSource != null)
                {
                    UnPlugNotifyRefreshBegins(oldColumnSource);
                }

                IFilteredColumnSource newColumnSource = newValue as IFilteredColumnSource;
                if (newColumnSource != null)
                {
                    PlugNotifyRefreshBegins(newColumnSource);
                }
            }

            _itemsViewType = null;
            if (Items.SourceCollection != null)
            {
                // Derives the entity view type from the source collection's first generic
                // argument. Example: items of type T, where T implements IEntityViewBase and its
                // UpdatingEntity property has type E, give _itemsViewType = EntityViewBase<E>. A
                // non-generic source leaves _itemsViewType null.
                Type[] genericsArguments = Items.SourceCollection.GetType().GetGenericArguments();
                if (genericsArguments.Length > 0)
                {
                    Type genericsType = genericsArguments[0];
                    if (genericsType.GetInterface("IEntityViewBase") != null)
                    {
                        _itemsEntityType = genericsType.GetProperty("UpdatingEntity").PropertyType;

                        Type itemsViewType = typeof(EntityViewBase<>);
                        itemsViewType = itemsViewType.MakeGenericType(_itemsEntityType);
                        _itemsViewType = itemsViewType;
                    }
                }
            }

            // Deferred indexing is pushed to the new list view only when the setting was filled in
            // and the source is a list collection view.
            if (_canDeferredIndexingFilled && ItemsSourceAsListCollectionView != null)
            {
                ItemsSourceAsListCollectionView.CanDeferredIndexing = CanDeferredIndexing;
            }

            // Base runs only after the sorts, subscriptions and type information above are in
            // place.
            base.OnItemsSourceChanged(oldValue, newValue);

            // Columns are generated here only for a loaded grid with auto-generation on and no
            // columns yet.
            if (IsLoaded && AutoGenerateColumns && Columns.Count == 0)
            {
                GenerateColumnsInternal();
            }

            UpdateNewItemPlaceholder();

            ApplySortDescription(Items.SortDescriptions);

            // ItemsSourceChanged is raised last, after the placeholder and sort have been applied,
            // with ItemsSourceProperty and both values.
            if (ItemsSourceChanged != null)
            {
                ItemsSourceChanged(this, new DependencyPropertyChangedEventArgs(ItemsSourceProperty, oldValue, newValue));
            }

            _lastItemsSource = newValue;

            // Every source change scrolls the grid back to its left edge.
            if (InternalScrollViewer != null)
            {
                InternalScrollViewer.ScrollToHorizontalOffset(0);
            }
        }

        /// <summary>
        /// Subscribes to one item's PropertyChanged and tracks it in _itemsPropertyChanged. It
        /// throws NotSupportedException when the source is an ISelectableList that is not
        /// ISelectableListInternal or that allows listening to its SelectionChanged event.
        /// </summary>
        private void PlugIsSelectedPropertyChanged(INotifyPropertyChanged item)
        {
            if (ItemsSource is ISelectableList)
            {
                ISelectableListInternal selectableList = ItemsSource as ISelectableListInternal;
                if (selectableList == null || selectableList.CanListenToSelectionChangedEvent)
                {
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture,
                        "Monitoring the change selection of instances of the ItemsSource should not be performed because the list is {0}.", typeof(ISelectableList).FullName));
                }
            }

            item.PropertyChanged += NotifyIsSelectedPropertyChanged;
            _itemsPropertyChanged.Add(item);
        }

        /// <summary>
        /// Applies the same guard as the plug method before removing the item's handler and its
        /// entry in _itemsPropertyChanged.
        /// </summary>
        private void UnplugIsSelectedPropertyChanged(INotifyPropertyChanged item)
        {
            if (ItemsSource is ISelectableList)
            {
                ISelectableListInternal selectableList = ItemsSource as ISelectableListInternal;
                if (selectableList == null || selectableList.CanListenToSelectionChangedEvent)
                {
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture,
                        "Monitoring the change selection of instances of the ItemsSource should not be performed because the list is {0}.", typeof(ISelectableList).FullName));
                }
            }

            item.PropertyChanged -= NotifyIsSelectedPropertyChanged;
            _itemsPropertyChanged.Remove(item);
        }

        /// <summary>
        /// _eventNotifySelectableListPluged allows at most one SelectionChanged subscription per
        /// grid. UnselectAllItems also reads it to decide whether to restore the selected item.
        /// </summary>
        private void PlugNotifySelectableList(ISelectableList selectableList)
        {
            if (_eventNotifySelectableListPluged) return;
            selectableList.SelectionChanged += NotifyItemsSource_SelectionChanged;
            _eventNotifySelectableListPluged = true;
        }

        private void UnPlugNotifySelectableList(ISelectableList selectableList)
        {
            if (!_eventNotifySelectableListPluged) return;
            selectableList.SelectionChanged -= NotifyItemsSource_SelectionChanged;
            _eventNotifySelectableListPluged = false;
        }

        /// <summary>
        /// Guarded by _eventNotifyRefreshBegins so the handler is attached only once. User filters
        /// are cleared only when the subscription is actually made.
        /// </summary>
        private void PlugNotifyRefreshBegins(IFilteredColumnSource columnSource)
        {
            if (_eventNotifyRefreshBegins) return;
            columnSource.RefreshBegins += FilteredColumnSource_RefreshBegins;

            ClearUserFilters();
            _eventNotifyRefreshBegins = true;
        }

        private void UnPlugNotifyRefreshBegins(IFilteredColumnSource columnSource)
        {
            // Does nothing unless a subscription was made, so unplugging twice is harmless.
            if (!_eventNotifyRefreshBegins) return;
            columnSource.RefreshBegins -= FilteredColumnSource_RefreshBegins;
            _eventNotifyRefreshBegins = false;
        }
    }
}
