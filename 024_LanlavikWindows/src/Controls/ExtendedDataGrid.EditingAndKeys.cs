/*
 * Extends the WPF toolkit DataGrid with keyboard, editing and selection behaviour. The begin-edit
 * command is wrapped so that row items marked read-only, a pending new item that fails validation,
 * or an item or property acting as a begin-edit controller can block or steer editing before the
 * base grid runs. Several private members of the base DataGrid (an auto-scroll flag, a row scroll
 * method, a row-header selection property and a cell's row data item) are reached through
 * reflection handles cached in static fields shared by every grid. OnKeyDown records the key and
 * Tab state and runs space-bar selection for read-only grids through ForceSelectionItem before
 * deferring to the base grid. Selection is tracked twice: the grid's SelectedItems, and a separate
 * RealSelectedItems set whose size is exposed as a dependency property.
 */
namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Exceptions;
    using Lanlavik.Reflection;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using Action = System.Action;
    using Microsoft.Windows.Controls;

    /// <summary>
    /// Représente un composant grille permettant d'afficher des données sous forme tabulaire.
    /// </summary>
    public partial class ExtendedDataGrid : DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        /// <summary>
        /// Builds flags for where the mouse pointer lies relative to the items host's render
        /// bounds. Over is always included, and at most one horizontal flag (Left or Right) and one
        /// vertical flag (Above or Below) are added. With no items host, only Over comes back.
        /// Example: for a host 300 high, a pointer at X = 50, Y = -5 gives Over | Above.
        /// </summary>
        private RelativeMousePositions RelativeMousePositionToItemsHost
        {
            get
            {
                var positions = RelativeMousePositions.Over;
                var itemsPresenter = InternalItemsHost;
                if (itemsPresenter != null)
                {
                    var mousePosition = Mouse.GetPosition(itemsPresenter);
                    // The bounds start at the origin because Mouse.GetPosition already returns
                    // coordinates relative to the host itself.
                    var bounds = new Rect(new Point(), itemsPresenter.RenderSize);
                    if (mousePosition.X < bounds.Left)
                    {
                        positions |= RelativeMousePositions.Left;
                    }
                    else if (mousePosition.X > bounds.Right)
                    {
                        positions |= RelativeMousePositions.Right;
                    }

                    if (mousePosition.Y < bounds.Top)
                    {
                        positions |= RelativeMousePositions.Above;
                    }
                    else if (mousePosition.Y > bounds.Bottom)
                    {
                        positions |= RelativeMousePositions.Below;
                    }
                }

                return positions;
            }
        }

        /// <summary>
        /// Reads the base DataGrid's private _hasAutoScrolled field. The FieldInfo is looked up on
        /// the first call and cached in a static field, so every grid instance shares it. The
        /// lookup depends on the base class keeping a field with exactly that name.
        /// </summary>
        private static bool GetHasAutoScrolled(ExtendedDataGrid dataGrid)
        {
            if (_fiHasAutoScrolled == null)
            {
                _fiHasAutoScrolled = typeof(DataGrid).GetField(
                    "_hasAutoScrolled",
                    BindingFlags.Instance | BindingFlags.NonPublic);
            }

            return (bool)_fiHasAutoScrolled.GetValue(dataGrid);
        }

        /// <summary>
        /// Acts only once the left button is up. If the base grid auto-scrolled during the gesture
        /// and RealSelectedItems is not empty, the selection is replaced by the last entry of that
        /// set in the set's enumeration order.
        /// </summary>
        private static void OnAnyMouseUpThunk(object sender, MouseButtonEventArgs e)
        {
            // The cast assumes the handler is only attached to ExtendedDataGrid instances.
            var grid = (ExtendedDataGrid)sender;
            if (e.LeftButton == MouseButtonState.Released)
            {
                if (grid.RealSelectedItemsCount > 0 && GetHasAutoScrolled(grid))
                {
                    grid.ReplaceSelectedItem(grid.RealSelectedItems.Last());
                }
            }
        }

        /// <summary>
        /// Adds back items from a saved list in their saved order. Items that SelectedItems already
        /// contains are skipped, so neither the current selection nor repeats in the backup produce
        /// duplicate entries.
        /// </summary>
        private void PopulateSelectedItems(List<object> selectedItemsBackup)
        {
            for (var i = 0; i < selectedItemsBackup.Count; i++)
            {
                var item = selectedItemsBackup[i];
                if (!SelectedItems.Contains(item))
                {
                    SelectedItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Looks up the cell container for an item and column. A row that is virtualized away has
        /// no container, so on a miss the pair is scrolled into view and the lookup is tried once
        /// more. A null item throws. The result is still null when the second lookup also fails.
        /// </summary>
        internal DataGridCell TryFindCellInternal(object targetItem, DataGridColumn targetColumn)
        {
            if (targetItem == null)
            {
                throw new ArgumentNullException("targetItem");
            }

            var targetCell = TryFindCell(targetItem, targetColumn);
            if (targetCell == null)
            {
                ScrollIntoView(targetItem, targetColumn);
                targetCell = TryFindCell(targetItem, targetColumn);
            }

            return targetCell;
        }

        /// <summary>
        /// Keeps the current cell on the selected item. This only happens while keyboard focus is
        /// inside the grid, no items change is in progress and the view mode is Text. The work is
        /// deferred to the dispatcher at Input priority so that it runs after the pending input has
        /// been processed. When those conditions do not hold, the focused cell and the current cell
        /// container are cleared instead.
        /// </summary>
        private void SynchronizeCurrentCell()
        {
            if (IsKeyboardFocusWithin && !_onItemsChangingBase
                && GetValue(ViewModeProperty).Equals(DisplayDataModesAvailablesBase.Text))
            {
                // Any pending synchronization is cancelled first so that only the latest request
                // runs. A new one is queued only when no operation is still recorded in the field.
                AbortSynchronizeCurrentCellDispather();
                if (_synchronizeCurrenCellDispather == null)
                {
                    var currentCell = CurrentCell;
                    // When there is no current cell, its Item is DependencyProperty.UnsetValue.
                    // That never equals the selected item, so a synchronization is queued.
                    if (!currentCell.Item.Equals(SelectedItem))
                    {
                        _synchronizeCurrenCellDispather = Dispatcher.BeginInvoke(
                                      DispatcherPriority.Input,
                                      (Action)(() =>
                                                      {
                                                          // The field is cleared as soon as the callback
                                                          // starts, so a later call can queue a fresh
                                                          // operation.
                                                          _synchronizeCurrenCellDispather = null;
                                                          // Load and focus state are checked again because
                                                          // either can change between queuing and execution.
                                                          if (IsLoaded && IsKeyboardFocusWithin)
                                                          {
                                                              // While a row-header selection check box has focus,
                                                              // or a header check box click is in progress, cell
                                                              // focus is dropped so the check box keeps the
                                                              // keyboard. Outside a header click, focus goes to
                                                              // the check box of the row at SelectedIndex.
                                                              if (Keyboard.FocusedElement is ExtendedDataGridIsSelectedCheckBoxBase
                                                                  || _isSelectedCheckBoxHeaderClickDown)
                                                              {
                                                                  FocusedCell = null;
                                                                  CurrentCellContainerFromBase = null;
                                                                  if (!_isSelectedCheckBoxHeaderClickDown)
                                                                  {
                                                                      var row = ExtendedDataGridUtils.GetRow(
                                                                          this,
                                                                          SelectedIndex);
                                                                      if (row != null)
                                                                      {
                                                                          var rowSelectedCheckBox
                                                                              = ExtendedDataGridUtils.
                                                                                  GetRowHeaderSelectedCheckBox(row);
                                                                          if (rowSelectedCheckBox != null)
                                                                          {
                                                                              rowSelectedCheckBox.Focus();
                                                                              return;
                                                                          }
                                                                      }
                                                                  }
                                                              }
                                                              else
                                                              {
                                                                  // Checked again because the current cell or the
                                                                  // selection may have moved since the operation was
                                                                  // queued.
                                                                  if (!CurrentCell.Item.Equals(SelectedItem))
                                                                  {
                                                                      var targetItem = SelectedItem;
                                                                      // A selected item that is no longer in the items
                                                                      // view gets no cell. Otherwise the cell is found
                                                                      // with TryFindCellInternal, which may scroll the row
                                                                      // into view first.
                                                                      if (targetItem != null
                                                                          && ItemsFast.Contains(targetItem))
                                                                      {
                                                                          var cell = TryFindCellInternal(
                                                                              targetItem,
                                                                              CurrentColumn);
                                                                          FocusedCell = cell;
                                                                      }
                                                                      else
                                                                      {
                                                                          FocusedCell = null;
                                                                          CurrentCellContainerFromBase = null;
                                                                      }
                                                                  }
                                                              }
                                                          }
                                                      }));
                    }
                }
            }
            else
            {
                // UnsetValue means there is no current cell, so there is nothing to clear.
                if (CurrentCell.Item != DependencyProperty.UnsetValue)
                {
                    FocusedCell = null;
                    CurrentCellContainerFromBase = null;
                }
            }
        }

        /// <summary>
        /// Retrouve la colonne du DataGrid à partir de son nom
        /// </summary>
        /// <param name="name">Le nom de la colonne</param>
        /// <returns>La Colonne associée au nom passé en paramètre. Null si la grille ne contient pas de colonne ayant pour nom
        /// <paramref name="name"/></returns>
        public DataGridColumn GetColumnByName(string name)
        {
            // Looks the name up in _columnsByName. The out variable stays null when the name is
            // missing, and that null is what the caller receives.
            DataGridColumn column;
            _columnsByName.TryGetValue(name, out column);
            return column;
        }

        /// <summary>
        /// Reads the non-public RowDataItem property of a DataGridCell through a fast accessor. The
        /// accessor is built on the first call and cached statically for all grids.
        /// </summary>
        private static object GetRowDataItem(DataGridCell cell)
        {
            if (_piCellRowDataItem == null)
            {
                _piCellRowDataItem = PropertyAccessorHelper.GetFastAccessor(
                    typeof(DataGridCell),
                    "RowDataItem",
                    BindingFlags.NonPublic | BindingFlags.Instance);
            }
            return _piCellRowDataItem.GetValue(cell);
        }

        /// <summary>
        /// Appelée lors de l'évènement par défaut sur un évènement de la nature de celui de la commande EditCommand.
        /// </summary>
        /// <param name="e">Paramètre de l'évènement</param>
        protected override void OnExecutedBeginEdit(ExecutedRoutedEventArgs e)
        {
            // The counter is raised for the whole begin-edit operation so that nested calls can be
            // detected. It is lowered in the finally block, so every return and exception path
            // restores it.
            _onBeginingEdit++;
            try
            {
                // The command is expected to run with a current cell container. Its row owner and
                // data item are dereferenced directly.
                var cell = CurrentCellContainerFromBase;

                // If the edited row is part of a multiple selection, its item is taken out of
                // RealSelectedItems before editing starts.
                if (GetIsMultipleSelectedRow(cell.RowOwner))
                {
                    RealSelectedItemsRemove(cell.RowDataItem);
                }

                // Dans le cas d'une grille à l'état ReadOnly il n'y a pas besoin d'aller plus loin
                var rowDataItem = cell.RowDataItem as OwnedEditableObjectBase;
                // Items that report IsReadOnly stop the command here. It is marked handled, so
                // neither the base grid nor the controller path starts an edit.
                if (rowDataItem != null)
                {
                    if (rowDataItem.IsReadOnly)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                // When a new item is being added and the edit targets a different row, the pending
                // new item is ended first. If its validation throws ValidationViewException, the
                // command is marked handled and the edit is abandoned, so the invalid new row
                // keeps focus.
                if (IsAddingNewItem && rowDataItem != null && !rowDataItem.Equals(Items.CurrentItem))
                {
                    var editableCurrentItem = Items.CurrentItem as IUpdatableObject;
                    if (editableCurrentItem != null && editableCurrentItem.IsModifying)
                    {
                        try
                        {
                            editableCurrentItem.EndEdit();
                        }
                        catch (ValidationViewException)
                        {
                            e.Handled = true;
                            return;
                        }
                    }
                }

                // The controller path returns true when it has already run the base begin-edit
                // itself. In that case nothing more is done here.
                if (OnExecutedBeginEditWithoutRowDataItemBeginEdit(e)) return;

                // The state keeper holds the cell for the duration of the base call. The finally
                // block releases it even if the base call throws.
                _beginEditStateKeeper.Keep(cell);
                try
                {
                    try
                    {
                        base.OnExecutedBeginEdit(e);
                    }
                    catch (IWWarningException em)
                    {
                        if (!String.IsNullOrEmpty(em.Message))
                        {
                            throw;
                        }
                    }
                }
                finally
                {
                    _beginEditStateKeeper.Release();
                }
                // After the base call, a read-only cell of a row being added may still be in edit
                // mode. That cell's edit is cancelled so it does not stay editable.
                IEditableCollectionView collectionView = Items;
                if (collectionView.IsAddingNew && CurrentCellContainerFromBase.IsReadOnly
                    && CurrentCellContainerFromBase.IsEditing)
                {
                    CurrentCellContainerFromBase.CancelEdit();
                }
            }
            finally
            {
                _onBeginingEdit--;
            }
        }

        /// <summary>
        /// Returns true when it has started the edit itself through a begin-edit controller. It
        /// returns false when the caller should continue on the standard path, either because the
        /// cell is already editing, because input-framework property editing is detected, or
        /// because no controller was found. While the base begin-edit runs, the cell controller,
        /// and the row controller when it is a different object, are disabled. Both are re-enabled
        /// in the finally block.
        /// </summary>
        private bool OnExecutedBeginEditWithoutRowDataItemBeginEdit(ExecutedRoutedEventArgs e)
        {
            var cell = CurrentCellContainerFromBase;
            var allowBeginEdit = !cell.IsEditing;
            var cellColumn = cell.Column as IInternalExtendedDataGridColumn;

            if (allowBeginEdit)
            {
                // Because && binds tighter than ||, this reads as: the column authorizes
                // begin-edit, or the command carries text input. Either case triggers the binding
                // inspection of the editing element.
                if (cellColumn != null && cellColumn.AuthorizesBeginEdit()
                    || e.Parameter is TextCompositionEventArgs)
                {
                    var expressions = BindingHelper.GetBindingExpressions(cell.EditingElement);
                    if (BindingHelper.HasPropertyEditingOfInputFramework(expressions))
                    {
                        allowBeginEdit = false;
                    }
                }
            }

            if (allowBeginEdit)
            {
                var rowBeginEditController = cell.RowDataItem as IBeginEditController;
                var cellBeginEditController = FindControllerForBeginEdit(cell);
                if (cellBeginEditController != null)
                {
                    // The row controller and the cell controller can be the same object when no
                    // column property is resolved. In that case it is disabled and re-enabled only
                    // once.
                    if (rowBeginEditController != null
                        && !rowBeginEditController.Equals(cellBeginEditController))
                    {
                        rowBeginEditController.DisableBeginEdit();
                    }
                    cellBeginEditController.DisableBeginEdit();

                    // This runs only on the path that returns true, so it never overlaps with the
                    // Keep made by the caller after a false result.
                    _beginEditStateKeeper.Keep(cell);
                    try
                    {
                        base.OnExecutedBeginEdit(e);
                        return true;
                    }
                    catch (ValidationViewException)
                    {
                        return true;
                    }
                    finally
                    {
                        cellBeginEditController.EnableBeginEdit();
                        if (rowBeginEditController != null
                            && !rowBeginEditController.Equals(cellBeginEditController))
                        {
                            rowBeginEditController.EnableBeginEdit();
                        }
                        _beginEditStateKeeper.Release();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Starts from the row's data item, read through the reflection accessor. Returns null when
        /// that item is not a begin-edit controller. Otherwise the controller is refined using the
        /// cell's column.
        /// </summary>
        private static IBeginEditController FindControllerForBeginEdit(DataGridCell cell)
        {
            var controller = GetRowDataItem(cell) as IBeginEditController;
            if (controller != null)
            {
                controller = FindRealControllerForBeginEdit(controller, cell);
            }

            return controller;
        }

        /// <summary>
        /// When the column's property can be resolved on the item, that property's value becomes
        /// the controller. It becomes null if the value is not a controller, and the caller then
        /// skips the controller path. When the property cannot be resolved, the row item itself is
        /// returned.
        /// </summary>
        private static IBeginEditController FindRealControllerForBeginEdit(IBeginEditController controller, DataGridCell cell)
        {
            var beginEditController = controller;

            PropertyDescriptor pd;
            object propertyValue;
            object[] propertyValueList;
            if (ExtendedDataGridUtils.TryGetPropertyInfo(beginEditController, cell.Column, out pd, out propertyValue,
                                                         out propertyValueList))
            {
                beginEditController = propertyValue as IBeginEditController;
            }

            return beginEditController;
        }

        /// <summary>
        /// Decides whether the new-item placeholder row is kept and whether it is shown. The flag
        /// guards against reentry while the placeholder position is being changed. Example: with
        /// CanUserAddRows false and Items holding only the placeholder, the placeholder is kept at
        /// the end but hidden. With items [a, b], hasItems is true and, when no add is in progress,
        /// the placeholder is removed.
        /// </summary>
        private void UpdateNewItemPlaceholder()
        {
            if (ItemsSource != null && !_updatingNewItemPlaceholder)
            {
                _updatingNewItemPlaceholder = true;
                try
                {
                    // The view counts as empty when it has no items, or when its only item is the
                    // placeholder itself.
                    var needNewItemPlaceholder = !CanUserAddRows &&
                                  (Items.IsEmpty || (Items.Count == 1 && ReferenceEquals(Items[0], CollectionView.NewItemPlaceholder)));

                    if (_hasEditableCollectionViewAddNewItem && (_isDataGridReloadingToApplyNewSettingsColumnFormat
                        || needNewItemPlaceholder))
                    {
                        // The position is only set when it is None, so an existing placeholder
                        // position is left as it is.
                        if (EditableItems.NewItemPlaceholderPosition == NewItemPlaceholderPosition.None)
                        {
                            EditableItems.NewItemPlaceholderPosition = NewItemPlaceholderPosition.AtEnd;
                        }
                        PlaceholderVisibility = Visibility.Hidden;
                    }
                    else
                    {
                        // With the placeholder at the end, Items[0] is the placeholder only when
                        // it is the sole entry. So this tests for at least one real item.
                        var hasItems = (!Items.IsEmpty && !ReferenceEquals(Items[0], CollectionView.NewItemPlaceholder));
                        UpdateNewItemPlaceholder(hasItems);
                        if (!CanUserAddRows)
                        {
                            if (hasItems && _hasEditableCollectionViewAddNewItem && !EditableItems.IsAddingNew)
                            {
                                EditableItems.NewItemPlaceholderPosition = NewItemPlaceholderPosition.None;
                            }
                        }
                    }
                }
                finally
                {
                    _updatingNewItemPlaceholder = false;
                }
            }
        }

        /// <summary>
        /// Fired when DataGrid is going to copy value from the same column of PreviousDataItem to the current CurrentDataItem.
        /// </summary>
        public event EventHandler<PreviousDataValueCopyingEventArgs> PreviousDataValueCopying;

        /// <summary>
        /// Moves keyboard focus out of the grid. Without modifiers, focus goes to the element after
        /// the template part PART_NextTabBorder. With Shift held, alone or with other modifiers,
        /// focus moves backward from the grid itself. The method returns false for other
        /// combinations such as Ctrl alone, or when the template part is missing.
        /// </summary>
        private bool MoveFocusOutOfGrid(KeyEventArgs e)
        {
            if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
            {
                var nextTabBorder = GetTemplateChild("PART_NextTabBorder") as System.Windows.Controls.Border;
                if (nextTabBorder != null)
                {
                    var request = new TraversalRequest(FocusNavigationDirection.Next);
                    // Traversing Next from the border lands on whatever follows the grid in tab
                    // order.
                    return nextTabBorder.MoveFocus(request);
                }
            }
            else if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                var request = new TraversalRequest(FocusNavigationDirection.Previous);
                return this.MoveFocus(request);
            }

            return false;
        }

        /// <summary>
        /// Indique s'il y a besoin de nouvelle ligne à ajouter.
        /// </summary>
        internal bool NeedAddNew
        {
            // Backing field for NeedAddNew. Its value is set elsewhere.
            get { return _needAddNew; }
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"></see> derived class.
        /// </summary>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        /// <param name="arrangeBounds">The final area within the parent that this object should use to arrange itself and its children.</param>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // An ArgumentOutOfRangeException from the base arrange is absorbed, and the offered
            // size is returned so that layout can continue. A one-off repair is then queued at
            // Loaded priority. It runs only if the items lack the placeholder, and it refreshes
            // the placeholder with hasItems false.
            try
            {
                return base.ArrangeOverride(arrangeBounds);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // Quand DataGrid.CanUserAddRows est placé à True lors d'un EndInit,
                // le PlaceHolder n'est pas ajouté aux éléments de la source.
                // Ce test que le premier item de la source n'est pas le PlaceHolder
                // et qu'il met à jour ceux si le cas contraire s'applique.
                if (!_isTryingToUpdateLayoutInError)
                {
                    if (_updateLayoutTask != null)
                    {
                        // Any previously queued repair is aborted, so at most one is pending at a
                        // time.
                        _updateLayoutTask.Abort();
                    }
                    _updateLayoutTask = Dispatcher.CurrentDispatcher.BeginInvoke(
                                       DispatcherPriority.Loaded,
                                       (Action)delegate
                                                   {
                                                       if (!Items.Contains(CollectionView.NewItemPlaceholder))
                                                       {
                                                           var initialCanUserAddRows = CanUserAddRows;
                                                           _isTryingToUpdateLayoutInError = true;
                                                           try
                                                           {
                                                               if (!initialCanUserAddRows)
                                                               {
                                                                   // CanUserAddRows is coerced once with the error flag
                                                                   // set and once more after the flag is cleared. Any
                                                                   // coercion that depends on that flag is applied for
                                                                   // the refresh and then undone. This only happens
                                                                   // when the property was false at the start.
                                                                   CoerceValue(
                                                                       DataGrid.
                                                                           CanUserAddRowsProperty);
                                                               }
                                                               UpdateNewItemPlaceholder(false);
                                                           }
                                                           finally
                                                           {
                                                               _isTryingToUpdateLayoutInError =
                                                                   false;
                                                               if (!initialCanUserAddRows)
                                                               {
                                                                   CoerceValue(
                                                                       DataGrid.
                                                                           CanUserAddRowsProperty);
                                                               }
                                                           }
                                                       }
                                                   });

                    // Both branches return the offered size unchanged. The arrange is not retried
                    // in this call.
                    return arrangeBounds;
                }
                else
                {
                    return arrangeBounds;
                }
            }
        }

        /// <summary>
        /// Fired when DataGrid has started an action in response to keyboard input.
        /// </summary>
        public event EventHandler<BeginPreviewKeyDownEventArgs> BeginPreviewKeyDown;

        /// <summary>
        /// Setting the start time to null also resets the _lastSec and _step counters to 0 and 1. A
        /// later navigation therefore starts from those values.
        /// </summary>
        private DateTime? StartNavigateTime
        {
            get
            {
                return _startNavigateTime;
            }
            set
            {
                _startNavigateTime = value;
                if (!_startNavigateTime.HasValue)
                {
                    _lastSec = 0;
                    _step = 1;
                }
            }
        }

        /// <summary>
        /// Appelée lorsqu’une touche du clavier est relâchée, si elle n’est pas gérée par une autre méthode.
        /// </summary>
        /// <param name="e">Arguments de l'évènement.</param>
        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            base.OnPreviewKeyUp(e);
            // Every key release clears the navigation start time and with it the step counters.
            StartNavigateTime = null;
        }

        /// <summary>
        /// Returns the real key when WPF reports a placeholder key. IME input arrives as
        /// ImeProcessed, dead keys as DeadCharProcessed, and Alt combinations and F10 as System.
        /// Example: Alt+Down arrives as Key.System with SystemKey equal to Down.
        /// </summary>
        private static Key GetKeyEventArgsKey(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.ImeProcessed:
                    return e.ImeProcessedKey;
                case Key.DeadCharProcessed:
                    return e.DeadCharProcessedKey;
                case Key.System:
                    return e.SystemKey;
                default:
                    return e.Key;
            }
        }

        /// <summary>Gestionnaire de l'état de la commande permettant l'annulation de l'édition de la cellule de la grille.
        ///</summary>
        protected override void OnCanExecuteCancelEdit(CanExecuteRoutedEventArgs e)
        {
            // When a current cell exists but is not being edited, cancel-edit is reported as
            // unavailable and routing continues, so ancestor command bindings can still respond.
            // With no current cell container, or with a cell in edit mode, the base grid decides.
            Requires.NotNull(e, "e");
            if (CurrentCellContainerFromBase != null && !CurrentCellContainerFromBase.IsEditing)
            {
                e.CanExecute = false;
                e.Handled = false;
                e.ContinueRouting = true;
            }
            else
            {
                base.OnCanExecuteCancelEdit(e);
            }
        }

        /// <summary>
        /// Commits any pending edit, then adds a new item to the supplied editable view. Nothing is
        /// done beyond marking the key handled when OKToChangeCurrent refuses the move. A Tab key
        /// is marked handled whenever no exception occurs. A NotCriticalException marks the key
        /// handled and is then rethrown.
        /// </summary>
        internal void AddNewLine(KeyEventArgs e, IEditableCollectionView collectionView)
        {
            try
            {
                if (OKToChangeCurrent())
                {
                    // A current cell container with no DataGridOwner is detached from the grid, so
                    // it is looked up again. If it is still detached during a row edit or add, the
                    // item's edit is ended and the cell's own edit committed directly.
                    if (CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.DataGridOwner == null)
                    {
                        CurrentCellContainerFromBase = TryFindCell(
                            CurrentCellContainerFromBase.RowDataItem, CurrentCellContainerFromBase.Column);
                        if (CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.DataGridOwner == null
                            && (IsEditingRowItem || IsAddingNewItem))
                        {
                            var currentRowDataItem = CurrentCellContainerFromBase.RowDataItem as Lanlavik.Data.IEditableObject;
                            if (currentRowDataItem != null)
                            {
                                currentRowDataItem.EndEdit();
                                if (CurrentCellContainerFromBase.IsEditing)
                                {
                                    CurrentCellContainerFromBase.CommitEdit();
                                }
                            }
                        }
                    }
                    if (IsEditingRowItem || IsAddingNewItem)
                    {
                        // The row is committed only after the cell commit succeeds. When the cell
                        // commit fails, the row stays in edit mode and the AddNew below is
                        // skipped.
                        if (CommitEdit(DataGridEditingUnit.Cell, true))
                        {
                            CommitEdit(DataGridEditingUnit.Row, true);
                        }
                    }

                    if (!IsEditingRowItem && !IsAddingNewItem)
                    {
                        // Automatic scroll-into-view is suppressed for the duration of AddNew. The
                        // finally block restores it even if AddNew throws.
                        _needScrollIntoView = false;
                        try
                        {
                            collectionView.AddNew();
                        }
                        finally
                        {
                            _needScrollIntoView = true;
                        }
                    }
                }
                else
                {
                    e.Handled = true;
                }

                if (e.Key == Key.Tab)
                {
                    e.Handled = true;
                }
            }
            catch (NotCriticalException)
            {
                e.Handled = true;
                throw;
            }
        }

        /// <summary>
        /// Moves one page from the current item, or from the selected item when focus is on a
        /// row-header check box, to a realized row. Rows that are not realized and the new-item
        /// placeholder are skipped by stepping back toward the start. If no other row qualifies,
        /// nothing moves.
        /// </summary>
        private void OnPageUpOrDownKeyDownInternal(KeyEventArgs e)
        {
            var scrollHost = InternalScrollHost;
            if (scrollHost != null)
            {
                var listItemCheckBox = Keyboard.FocusedElement as ExtendedDataGridIsSelectedCheckBoxBase;

                var currentItemOrSelection = listItemCheckBox == null ? CurrentItem : SelectedItem;
                var currentColumn = CurrentColumn;
                var itemIndex = ItemsFast.IndexOf(currentItemOrSelection);

                if (itemIndex >= 0)
                {
                    // The key is marked handled only when keyboard focus is inside the grid.
                    e.Handled = IsKeyboardFocusWithin;

                    // The page is one less than the viewport height, with a minimum of 1. With
                    // item-based scrolling that height is a row count. Example: viewport 8 from
                    // index 10 gives a page of 7, so PageDown targets 17 and PageUp targets 3.
                    var pageSize = Lanlavik.Math.Max(1, (int)scrollHost.ViewportHeight - 1);
                    var newItemIndex = (e.Key == Key.PageUp) ? itemIndex - pageSize : itemIndex + pageSize;
                    // The target is clamped to the valid index range. Example: PageDown from 95
                    // with a page of 7 in 100 items gives 102, clamped to 99.
                    newItemIndex = Lanlavik.Math.Max(0, Lanlavik.Math.Min(newItemIndex, Items.Count - 1));

                    var newItem = Items[newItemIndex];
                    ScrollRowIntoView(newItem);

                    var newRow = ExtendedDataGridUtils.GetRow(this, newItemIndex);

                    // Steps back one row at a time toward the starting index, scrolling each
                    // candidate into view, until a realized row that is not the placeholder is
                    // found. Example: PageDown onto the trailing placeholder at 99 retries index
                    // 98.
                    while (newRow == null || newItem == CollectionView.NewItemPlaceholder)
                    {
                        newItemIndex = (e.Key == Key.PageUp) ? newItemIndex + 1 : newItemIndex - 1;
                        newItem = Items[newItemIndex];

                        // Item not found
                        if (itemIndex == newItemIndex)
                        {
                            break;
                        }

                        ScrollRowIntoView(newItem);
                        newRow = ExtendedDataGridUtils.GetRow(this, newItemIndex);
                    }

                    if (itemIndex != newItemIndex)
                    {
                        // Without a current column, focus goes to the new row's header check box
                        // when that is where focus came from. Otherwise only CurrentItem changes.
                        if (currentColumn == null)
                        {
                            if (listItemCheckBox != null)
                            {
                                var rowHeaderListItemCheckBox
                                    = ExtendedDataGridUtils.GetRowHeaderSelectedCheckBox(newRow);
                                if (rowHeaderListItemCheckBox != null)
                                {
                                    SelectedItem = newItem;
                                    rowHeaderListItemCheckBox.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                CurrentItem = newItem;
                                return;
                            }
                        }
                        else
                        {
                            // With a current column, the matching cell in the new row is scrolled
                            // into view, focused and selected, following the base grid's own
                            // navigation.
                            ScrollCellIntoView(newItem, currentColumn);
                            var cell = TryFindCell(newItem, currentColumn);

                            if (cell != null)
                            {
                                // The navigating-key counter is raised before the focus change.
                                // This method does not lower it.
                                _countNavigatingKey++;
                                cell.Focus();

                                // The base grid's private ShouldSelectRowHeader decides between
                                // whole-row selection and cell selection, as it does for its own
                                // navigation.
                                if (ShouldSelectRowHeader)
                                {
                                    HandleSelectionForRowHeaderAndDetailsInput(cell.RowOwner, false);
                                }
                                else
                                {
                                    HandleSelectionForCellInput(cell, false, true, false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls the base DataGrid's private ScrollRowIntoView through a MethodInfo cached
        /// statically on first use. Exceptions from the target arrive wrapped in
        /// TargetInvocationException, as MethodInfo.Invoke does.
        /// </summary>
        private void ScrollRowIntoView(object targetRow)
        {
            if (_miScrollRowIntoView == null)
            {
                _miScrollRowIntoView = typeof(DataGrid).GetMethod(
                    "ScrollRowIntoView",
                    BindingFlags.NonPublic | BindingFlags.Instance);
            }

            _miScrollRowIntoView.Invoke(this, new object[] { targetRow });
        }

        /// <summary>
        /// Reads the base DataGrid's private ShouldSelectRowHeader property through a PropertyInfo
        /// cached statically on first use.
        /// </summary>
        private bool ShouldSelectRowHeader
        {
            get
            {
                if (_piShouldSelectRowHeader == null)
                {
                    _piShouldSelectRowHeader = typeof(DataGrid).GetProperty(
                        "ShouldSelectRowHeader",
                        BindingFlags.NonPublic | BindingFlags.Instance);
                }

                return (bool)_piShouldSelectRowHeader.GetValue(this, null);
            }
        }

        /// <summary>
        /// Returns the set instance itself, so callers see and can change the live selection
        /// record.
        /// </summary>
        internal HashSet<object> RealSelectedItems
        {
            get
            {
                return _realSelectedItems;
            }
        }

        /// <summary>
        /// Nombre d'item réellement sélectionné. Valeur à 0 si aucun item n'est sélectionné, 1 si un item seulement est sélectionné,
        /// supérieure à 1 sinon.
        /// </summary>
        public int RealSelectedItemsCount
        {
            // Backed by a dependency property, so it can be bound. Only code in this assembly can
            // set it.
            get
            {
                return (int)GetValue(RealSelectedItemsCountProperty);
            }
            internal set
            {
                SetValue(RealSelectedItemsCountProperty, value);
            }
        }

        /// <summary>
        /// Invoked when an unhandled System.Windows.Input.Keyboard.KeyDown attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
        /// </summary>
        /// <param name="e">The System.Windows.Input.KeyEventArgs that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape is marked handled unless a current cell exists that is not being edited. In
            // that one case, Escape stays unhandled and bubbles to ancestors. Navigation keys
            // switch off automatic scroll-into-view, and this method does not switch it back on.
            switch (e.Key)
            {
                case Key.Escape:
                    if (CurrentCellContainerFromBase != null && !CurrentCellContainerFromBase.IsEditing)
                    {
                        // With no current cell container the condition is false, so Escape goes to
                        // the other branch and is marked handled.
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                    break;
                case Key.Tab:
                case Key.Enter:
                case Key.Up:
                case Key.Down:
                case Key.PageUp:
                case Key.PageDown:
                    _needScrollIntoView = false;
                    break;
            }

            // The key is recorded before the Ctrl+Tab exit, so even a bypassed Ctrl+Tab is
            // remembered.
            _keyPress = e.Key;
            if (e.Key == Key.Tab)
            {
                // Ctrl+Tab returns before the base grid sees it, leaving the key unhandled for
                // other elements.
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    return;
                // The Tab flag is true only while the base handler runs. The finally block clears
                // it even if that handler throws.
                _isTabKeyPress = true;
            }

            if (IsReadOnly)
            {
                HandleReadOnlySelection(e);
            }

            try
            {
                base.OnKeyDown(e);
            }
            finally
            {
                _isTabKeyPress = false;
            }
        }

        /// <summary>
        /// Decides whether the selection may be persisted and, in grids that allow multiple
        /// selection, toggles the current row with the space bar. Persisting is turned off when the
        /// key pressed is Ctrl or Shift itself, or when exactly Shift or exactly Control is held.
        /// Ctrl+Shift together matches neither equality, so persisting stays on.
        /// </summary>
        private void HandleReadOnlySelection(KeyEventArgs e)
        {
            // Because && binds tighter than ||, the null check on KeyboardDevice only guards the
            // modifier comparisons.
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl || e.Key == Key.LeftShift || e.Key == Key.RightShift
                || e.KeyboardDevice != null && (e.KeyboardDevice.Modifiers == ModifierKeys.Shift || e.KeyboardDevice.Modifiers == ModifierKeys.Control))
            {
                _canPersistedSelection = false;
            }
            else
            {
                _canPersistedSelection = true;
            }

            // Space toggles selection only when the current row's item is an ISelectableObject.
            // Other items are ignored.
            if (SelectionMode != DataGridSelectionMode.Single && e.Key == Key.Space)
            {
                if (CurrentCellContainerFromBase != null)
                {
                    var selectableItem = CurrentCellContainerFromBase.RowDataItem as ISelectableObject;
                    if (selectableItem != null)
                    {
                        ForceSelectionItem(selectableItem);
                    }
                }
            }
        }

        /// <summary>
        /// Toggles an item's selection while keeping SelectedItems, the item's IsSelected flag and
        /// RealSelectedItems in step. There are three cases: the item is the SelectedItem, the item
        /// is not selected, or the item is selected but is not the SelectedItem. The finally block
        /// clears the force flag and the header click flag on every path past the first check.
        /// </summary>
        internal void ForceSelectionItem(ISelectableObject selectableItem)
        {
            // A row that cannot be selected returns before the try block, so the header click flag
            // is not cleared in that case.
            if (!IsRowSelectable(selectableItem))
            {
                return;
            }

            _isForceSelectionItem = true;
            try
            {
                if (selectableItem.Equals(SelectedItem))
                {
                    // The SelectedItem is already in the real set, so it is deselected. With other
                    // rows still selected, it either leaves SelectedItems (during a header check
                    // box click, or Ctrl with the left button down) or only has IsSelected
                    // cleared. When it is the sole selection, IsSelected follows
                    // CurrentRowInSelection.
                    if (RealSelectedItems.Contains(selectableItem))
                    {
                        RealSelectedItemsRemove(selectableItem);
                        if (SelectedItems.Count > 1)
                        {
                            if (_isSelectedCheckBoxHeaderClickDown
                                || ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && Mouse.LeftButton == MouseButtonState.Pressed))
                            {
                                SelectedItems.Remove(selectableItem);
                            }
                            else
                            {
                                selectableItem.IsSelected = false;
                            }
                        }
                        else
                        {
                            selectableItem.IsSelected = CurrentRowInSelection && IsRowSelectable(selectableItem);
                        }
                    }
                    else
                    {
                        // Both branches do the same two steps, in a different order. With a single
                        // selection, IsSelected is set before the item joins the real set.
                        // Otherwise the item joins the set first, so handlers reacting to
                        // IsSelected see a different set.
                        if (SelectedItems.Count == 1)
                        {
                            selectableItem.IsSelected = true;
                            RealSelectedItemsAdd(selectableItem);
                        }
                        else
                        {
                            RealSelectedItemsAdd(selectableItem);
                            selectableItem.IsSelected = true;
                        }
                    }
                }
                else if (!selectableItem.IsSelected)
                {
                    // A lone SelectedItem missing from the real set is only a current-row
                    // highlight. It is replaced by the new item, unless the new item is already in
                    // SelectedItems, in which case the new item is only recorded as really
                    // selected.
                    if (SelectedItems.Count == 1 && !RealSelectedItems.Contains(SelectedItem))
                    {
                        if (!SelectedItems.Contains(selectableItem))
                        {
                            SelectedItem = selectableItem;
                        }
                        else
                        {
                            RealSelectedItemsAdd(selectableItem);
                        }
                    }
                    else
                    {
                        if (!SelectedItems.Contains(selectableItem))
                        {
                            // A batch update is opened only when none is already running, and it
                            // is closed only by the call that opened it. Outer batches are left
                            // for their owner to close.
                            var wasSelectedItemsModifying = IsUpdatingSelectedItems;
                            if (!wasSelectedItemsModifying)
                            {
                                BeginUpdateSelectedItems();
                            }
                            try
                            {
                                //Si l'item actuel n'est pas sélectionné il faut le supprimer
                                //avant d'ajouter le nouveau sélectionné dans la collection sélectionnée
                                if (SelectedItem is ISelectableObject currentSelectedItem
                                    && !currentSelectedItem.IsSelected)
                                {
                                    SelectedItems.Remove(currentSelectedItem);
                                    // Set again after Remove, so the flag is true when Add runs
                                    // even if handlers of the removal changed it.
                                    _isForceSelectionItem = true;
                                }
                                SelectedItems.Add(selectableItem);
                            }
                            finally
                            {
                                if (!wasSelectedItemsModifying)
                                {
                                    EndUpdateSelectedItemsInternal();
                                }
                            }
                        }
                        else
                        {
                            RealSelectedItemsAdd(selectableItem);
                        }
                    }
                }
                else
                {
                    // The item is selected but is not the SelectedItem. When several items are
                    // selected and the SelectedItem is only a highlight, that highlight is removed
                    // and the item is deselected and dropped from the real set. Otherwise the item
                    // simply leaves SelectedItems.
                    if (SelectedIndex != -1 && SelectedItems.Count > 1 && !RealSelectedItems.Contains(SelectedItem))
                    {
                        var wasSelectedItemsModifying = IsUpdatingSelectedItems;
                        if (!wasSelectedItemsModifying)
                        {
                            BeginUpdateSelectedItems();
                        }
                        try
                        {
                            SelectedItems.Remove(SelectedItem);
                            selectableItem.IsSelected = false;
                            RealSelectedItemsRemove(selectableItem);
                        }
                        finally
                        {
                            if (!wasSelectedItemsModifying)
                            {
                                EndUpdateSelectedItemsInternal();
                            }
                            // ReplaceSelectedItem runs after the batch is closed, and it runs even
                            // if the removal steps throw.
                            ReplaceSelectedItem(selectableItem);
                        }
                    }
                    else
                    {
                        SelectedItems.Remove(selectableItem);
                    }
                }
            }
            finally
            {
                // Both flags are reset here, so the next selection change starts with them
                // cleared.
                _isForceSelectionItem = false;
                _isSelectedCheckBoxHeaderClickDown = false;
            }
        }
    }
}
