using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using System.Text;
using System.Windows.Threading;
using System.Globalization;
using System.Windows.Data;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Automation.Peers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;
using MSControls = Microsoft.Windows.Controls;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;
using DataGridCellInfo = Microsoft.Windows.Controls.DataGridCellInfo;
using DataGridEditingUnit = Microsoft.Windows.Controls.DataGridEditingUnit;
using Lanlavik.Windows.Controls.Internal;
using Action = System.Action;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents an extended data grid.
    /// </summary>
    public partial class ExtendedDataGrid : MSControls.DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        ///<summary>Called before the <see cref="UIElement.PreviewLostKeyboardFocus" /> event occurs.  This member overrides <see cref="M:System.Windows.UIElement.OnPreviewLostKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs)" />.</summary>
        ///<param name="e">Event data for the event.</param>
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Focus leaving a cell, or leaving the current cell's content, records which cell is
            // left so later focus and selection logic can use it as LastCell.
            if (e.OldFocus is DataGridCell || (CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.Content != null && CurrentCellContainerFromBase.Content.Equals(e.OldFocus)))
            {
                // A cell other than the current container losing focus is taken as the last cell
                // directly; the current container counts only when focus moves off its editing
                // element or onto the cell itself.
                if (e.OldFocus is DataGridCell && !((DataGridCell)e.OldFocus).Equals(CurrentCellContainerFromBase))
                {
                    LastCell = (DataGridCell)e.OldFocus;
                }
                else if ((CurrentCellContainerFromBase.EditingElement != null && !CurrentCellContainerFromBase.EditingElement.Equals(e.NewFocus)) || CurrentCellContainerFromBase.Equals(e.NewFocus))
                {
                    LastCell = CurrentCellContainerFromBase;
                }
            }
            // A Tab press leaving the last column of a row that is still being added sets a flag,
            // so the add can be treated as finished from the keyboard.
            if (_isTabKeyPress)
            {
                int index = Columns.IndexOf(CurrentCell.Column);

                if (index == this.Columns.Count - 1)
                {
                    EditableAdapterBase newItem = this.CurrentItem as EditableAdapterBase;

                    if (newItem != null)
                    {
                        if (newItem.IsAdding)
                        {
                            _isLastColumnTabOfAddingItem = true;
                        }
                    }
                }
            }

            if (CurrentCellContainerFromBase != null || Keyboard.FocusedElement is ExtendedDataGridIsSelectedCheckBoxBase)
            {

                DataGridCell newFocusCell = e.NewFocus as DataGridCell;


                // _isCellValidating is a reentrancy guard: committing or cancelling below can move
                // focus again and re-enter this handler, and the guard stops nested validation.
                if (_isCellValidating == false)
                {
                    if (newFocusCell != null && newFocusCell.DataGridOwner == this)
                    {
                        // The new item placeholder has no values to push to the source, so
                        // validation is skipped while the current cell sits on it.
                        if (!CurrentCell.Item.Equals(CollectionView.NewItemPlaceholder))
                        {
                            _isCellValidating = true;

                            try
                            {
                                // Moving to another row pushes the focused editor's value to the
                                // source first, then asks OKToChangeCurrent; either one failing
                                // marks the event handled, which keeps focus in the current cell.
                                if (!newFocusCell.RowDataItem.Equals(SelectedItem) && !_inLoadingNewItem)
                                {
                                    if (UpdateSourceFromFocusedElement() == false)
                                    {
                                        e.Handled = true;
                                        return;
                                    }

                                    else if (OKToChangeCurrent())
                                    {
                                        // The row commit runs only after OKToChangeCurrent agrees,
                                        // so a refused row change never commits the add or edit.
                                        if (this.IsAddingNewItem || IsEditingRowItem)
                                        {
                                            IViewBaseInternal iViewBase = ((CollectionView)Items).CurrentItem as IViewBaseInternal;

                                            if (iViewBase != null && !newFocusCell.Equals(CurrentCellContainerFromBase))
                                            {
                                                // Sachant qu'il y a un binding en twoway sur le mode CommitOnLostFocus
                                                // on sait que l'on est pas en train de sauvegarder car le source à été mis à jour
                                                // donc on peut commiter l'ajout

                                                base.CommitEdit(DataGridEditingUnit.Row, true);
                                            }
                                        }

                                        Lanlavik.Data.IEditableObject iEditableObject = this.SelectedItem as Lanlavik.Data.IEditableObject;
                                        IUpdatableObject iUpdatableObject = this.SelectedItem as IUpdatableObject;

                                        // An item is in add state if the grid is adding it or the
                                        // item reports IsAdding itself.
                                        bool isAddState = IsAddingNewItem || (iUpdatableObject != null && iUpdatableObject.IsAdding);

                                        // An added item the user never modified is cancelled when
                                        // leaving its row, so an untouched new row is not kept.
                                        if (iEditableObject != null && iEditableObject.IsModifying == false)
                                        {
                                            if (isAddState)
                                            {
                                                iEditableObject.CancelEdit();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        e.Handled = true;
                                        return;
                                    }
                                }

                                //Troque avec la section au-dessus car il ne faut pas commiter l'élément si on fait un OKToChange false

                                //1.0 Les mise à jour sont faites sur la ligne de l'élément courant sélectionné.
                                else if (UpdateSourceFromFocusedElement() == false)
                                {
                                    e.Handled = true;
                                    return;
                                }
                            }
                            finally
                            {
                                // The guard is reset in finally so an exception or early return
                                // cannot leave validation switched off for good.
                                _isCellValidating = false;
                            }
                        }
                    }
                }
            }

            _newFocusElement = e.NewFocus;
            // try find the true parent if template control.
            FrameworkElement newFocusElementParent = e.NewFocus as FrameworkElement;

            if (newFocusElementParent != null)
            {
                // Climbs TemplatedParent links to the outermost templated control, so the element
                // recorded as the new focus carries the real tab index used by cell validation.
                while (newFocusElementParent != null && newFocusElementParent.TemplatedParent != null)
                {
                    FrameworkElement parentFrameworkElement = newFocusElementParent.TemplatedParent as FrameworkElement;
                    // When a TemplatedParent is not a FrameworkElement the variable never changes,
                    // so the loop only ends when every parent up the chain is a FrameworkElement.
                    if (parentFrameworkElement != null)
                    {
                        newFocusElementParent = parentFrameworkElement;
                    }
                }

                _newFocusElement = newFocusElementParent; // this element will give us the true next tabindex witch is indispensable in 
                // in cell  validation (IsLastCellIndex) ()
            }
            // external newfocus element
            if (CurrentCellContainerFromBase != null)
            {
                // Focus going outside this grid while the current cell is editing keeps the
                // editing content in _lostEditingElement, so PreviewGotKeyboardFocus can check the
                // move; without editing, the begin-edit marker is cleared so the next cell change
                // begins editing again.
                if ((e.NewFocus as DataGridCell) == null || !this.Equals(((DataGridCell)e.NewFocus).DataGridOwner))
                {
                    if (CurrentCellContainerFromBase.IsEditing && _newFocusElement != null && !_newFocusElement.Equals(CurrentCellContainerFromBase.EditingElement))
                    {
                        _lostEditingElement = CurrentCellContainerFromBase.Content as Control;
                    }
                    else if (!CurrentCellContainerFromBase.IsEditing) // row item selection
                    {
                        _lastCellBeginEdit = null;
                    }
                }
            }

            base.OnPreviewLostKeyboardFocus(e);
        }

        /// <summary>
        /// Surchage de l'événement OnLostKeyboardFocus de DataGrid.
        /// </summary>        
        /// <param name="e">Arguments pour l'événement <see cref="UIElement.LostKeyboardFocus" /></param>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            // Clearing the marker after focus leaves lets OnCurrentCellChanged begin editing again
            // when focus comes back to the same cell.
            _lastCellBeginEdit = null;
        }

        /// <summary>
        /// Runs when focus arrives after an editor lost it, and only if focus did not land on the
        /// element recorded in PreviewLostKeyboardFocus. A row change that OKToChangeCurrent
        /// refuses is cancelled and selection goes back to the last cell.
        /// </summary>
        private void ValidateCurrentCellOnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            if (_lostEditingElement != null && e.NewFocus != null)
            {
                if (_newFocusElement != null && !e.NewFocus.Equals(_newFocusElement))
                {
                    // Cleared before the checks so the pending check is used once, whatever the
                    // outcome.
                    _lostEditingElement = null;

                    var newFocusCell = e.NewFocus as DataGridCell;
                    if (CurrentCellContainerFromBase == null || Keyboard.FocusedElement is ExtendedDataGridIsSelectedCheckBoxBase)
                    {
                        if (_lastCell != null)
                        {
                            if (_isCellValidating == false)
                            {
                                if (newFocusCell != null && newFocusCell.DataGridOwner == this)
                                {
                                    _isCellValidating = true;
                                    try
                                    {
                                        //On commite pas de valeur si jamais on change de ligne
                                        if (!newFocusCell.RowDataItem.Equals(SelectedItem) && OKToChangeCurrent() == false)
                                        {
                                            e.Handled = true;
                                            // Puts selection back on the cell in error, such as
                                            // after an arrow key move that OKToChangeCurrent
                                            // refused.
                                            ReplaceHandleSelectionForCellInput(); // Si on est en mode keyboard et que l'on appuie sur la flèches du haut et que le okToChange = false.
                                            return;
                                        }
                                    }
                                    finally
                                    {
                                        _isCellValidating = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.UIElement.PreviewGotKeyboardFocus" /> routed event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        /// <remarks>
        /// There seems to be a bug in the framework with cells becomming focused before being in edit mode.
        /// When a binding error still exists on the cell's editing element, the exclamation mark adorner appears pretty far on the left of the cell editing element.
        /// </remarks>
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Runs first, because once it marks the event handled the rest of the focus handling
            // must not run.
            ValidateCurrentCellOnPreviewGotKeyboardFocus(e);

            if (e.Handled)
            {
                return;
            }

            //On remet la détection d'erreur à false dès que l'utilisateur bouge
            if (HasCellValidationError)
            {
                IEditableCollectionView items = this.Items;
                // A cell validation error is cleared only when no add or edit is still pending;
                // otherwise the error must survive the focus move.
                if (!items.IsAddingNew && !items.IsEditingItem)
                {
                    HasCellValidationError = false;
                }
            }

            // Shift+Tab or Shift+F6 arriving from outside the grid: the grid steers focus itself
            // instead of letting it land on whatever element WPF picked. _forceChangingCellFocus
            // stops the Focus call below from re-entering this branch.
            if (!_forceChangingCellFocus && this.IsKeyboardFocusWithin == false && e.NewFocus != this && (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                if (e.KeyboardDevice.IsKeyDown(Key.Tab) || e.KeyboardDevice.IsKeyDown(Key.F6))
                {
                    // A grid inside a parent's row details that shares its behaviour lets default
                    // routing run, so backward navigation from the parent is not taken over here.
                    if (IsDataGridInRowDetailAndParentShareCommonBehavior && TemplatedParent is MSControls.Primitives.DataGridDetailsPresenter)
                    {
                        base.OnPreviewGotKeyboardFocus(e);
                        return;
                    }

                    // backward navigation enters the grid on the last tab cell of the selected item
                    if (!CanNavigateColumnsHeaders && SelectedItem != null)
                    {
                        int lastTabColumnIndex = GetLastTabColumnIndexFromItem(SelectedItem);
                        DataGridCell lastTabCell = TryFindCellInternal(SelectedItem, GetColumnByDisplayIndex(lastTabColumnIndex));
                        if (lastTabCell != null)
                        {
                            // The flag stays set only for the Focus call and is reset in finally,
                            // so a failed Focus cannot leave the guard on.
                            _forceChangingCellFocus = true;
                            try
                            {
                                lastTabCell.Focus();
                                e.Handled = true;
                            }
                            finally
                            {
                                _forceChangingCellFocus = false;
                            }
                            return;
                        }
                    }

                    // With no cell to target, focus goes to the grid itself, and
                    // OnGotKeyboardFocus then picks the cell.
                    e.Handled = true;
                    Focus();
                    return;
                }
            }
            base.OnPreviewGotKeyboardFocus(e);
        }

        /// <summary>
        /// Change la valeur de la propriété <see cref="P:ExtendedDataGrid.IsKeyboardFocusWithin"/>.
        /// </summary>
        /// <param name="e">Les arguments de l'événement <see cref="E:ExtendedDataGrid.IsKeyboardFocusWithinChanged"/>.</param>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // Kept so OnGotKeyboardFocus runs its one-time entry logic only right after focus
            // first comes into the grid, not on every inner focus move.
            _isKeyboardFocusWithinForGotKeyboardFocus = (bool)e.NewValue;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.UIElement.GotKeyboardFocus" /> routed event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);

            // The selection check box is not a cell; clearing the focused and current cell stops
            // OnGotKeyboardFocusInternal from focusing or selecting a cell when it takes focus.
            var extendedDataGridIsSelectedCheckBoxBase = e.OriginalSource as ExtendedDataGridIsSelectedCheckBoxBase;
            if (extendedDataGridIsSelectedCheckBoxBase != null)
            {
                // if i don't refuse, next GotKeyboardFocus in OnGotKeyboardFocusInternal 
                // i have the current cell that is going to be selected. and c'est vraiment pas bon
                // it's a small trick
                FocusedCell = null;
                CurrentCellContainerFromBase = null;
            }
            else if (ContextMenu != null)
            {
                var menuItem = e.OldFocus as MenuItem;
                if (menuItem != null)
                {
                    // L'ancien focus était un ExtendedMenuItem ou un menu item.
                    // il ne faut pas setter le focus dans la grille.
                    if (ContextMenu.Items.Contains(menuItem) || ContextMenu.Items.Contains(menuItem.Header))
                    {
                        return;
                    }
                }
            }

            // Reset right away so a second GotKeyboardFocus for the same entry does not run the
            // entry logic again.
            if (_isKeyboardFocusWithinForGotKeyboardFocus)
            {
                // avoid double focus
                _isKeyboardFocusWithinForGotKeyboardFocus = false;

                FrameworkElement feOldFocusParent = e.OldFocus as FrameworkElement;

                if (feOldFocusParent != null)
                {
                    // Walks up logical parents and falls back to TemplatedParent where the logical
                    // parent is missing. If focus came from inside this grid or one of its cells,
                    // this is not a fresh entry and nothing more is done.
                    feOldFocusParent = feOldFocusParent.Parent as FrameworkElement;
                    if (feOldFocusParent == null)
                    {
                        feOldFocusParent = ((FrameworkElement)e.OldFocus).TemplatedParent as FrameworkElement;
                    }

                    while (feOldFocusParent != null)
                    {
                        if (this.Equals(feOldFocusParent))
                        {
                            //Because we can have a DataGrid that contain a DataGrid through a DataTemplate
                            return;
                        }

                        DataGridCell dataGridCell = feOldFocusParent as DataGridCell;
                        if (dataGridCell != null)
                        {
                            if (dataGridCell.DataGridOwner == this || dataGridCell.Equals(LastCell))
                            {
                                //Because we need the last cell base for the user behavior in OnScrollViewerPreviewMouseWheel
                                return;
                            }
                        }

                        FrameworkElement feOldFocusElementParentParent = feOldFocusParent.Parent as FrameworkElement;
                        if (feOldFocusElementParentParent != null)
                        {
                            feOldFocusParent = feOldFocusElementParentParent;
                            continue;
                        }

                        // if we have only header column with only title visible, we have this.
                        // the parent is the container of the title, in this case the name is BckGrpBrd, but the recuperation of the parent is sometimes radically different
                        feOldFocusParent = feOldFocusParent.TemplatedParent as FrameworkElement;
                    }
                }

                // On entry, a grid that has a nested details grid under the focused current cell
                // clears that nested grid's selection.
                if (IsDataGridInRowDetailAndParentShareCommonBehavior)
                {
                    if (RowDetailsTemplate != null)
                    {
                        if (CurrentCellContainerFromBase != null)
                        {
                            if (CurrentCellContainerFromBase.IsKeyboardFocusWithin)
                            {
                                ExtendedDataGrid dggrid = CurrentCellContainerFromBase.RowOwner.DetailsPresenter.DetailsElement as ExtendedDataGrid;

                                if (dggrid != null)
                                {
                                    dggrid.SelectedItem = null;
                                }
                            }
                        }
                    }
                }

                if (this.Equals(e.NewFocus))
                {
                    // Only keyboard entry, or an entry with all mouse buttons released and not
                    // during a right button up, moves focus to a cell; a mouse click places focus
                    // itself.
                    if (IsMouseOver == false || (IsMouseOver && !_inPreviewMouseRightButtonUp && Mouse.LeftButton == MouseButtonState.Released && Mouse.MiddleButton == MouseButtonState.Released && Mouse.RightButton == MouseButtonState.Released))
                    {
                        // While a scroll bar context menu is open, focus must stay where it is.
                        if (IsMenuOpenOnScrollBar() == false)
                        {
                            if (CanNavigateColumnsHeaders)
                            {
                                this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                                return;
                            }
                            else
                            {
                                OwnedEditableObjectBase childItemSource = this.ItemsSource as OwnedEditableObjectBase;
                                if (SelectedItem == null)
                                {
                                    // With nothing selected, the first row is selected; this is
                                    // skipped while the owning source defers refresh, and the
                                    // placeholder is picked only when it is visible.
                                    if (childItemSource == null || !childItemSource.IsDeferredRefresh)
                                    {
                                        CurrentCellContainerFromBase = null;
                                        if (Items.Count > 0 && CanActiveSelection)
                                        {
                                            if (Items[0] != CollectionView.NewItemPlaceholder || PlaceholderVisibility == Visibility.Visible)
                                            {
                                                SelectedItem = Items[0];
                                            }
                                        }
                                    }
                                }
                                OnGotKeyboardFocusInternal(e);
                            }
                        }                        
                    }
                }                
            }
            _newFocusElement = null;
        }

        /// <summary>
        /// Returns false until the grid is loaded, because the scroll viewer's menu state is only
        /// checked after load.
        /// </summary>
        private bool IsMenuOpenOnScrollBar()
        {
            bool res = false;
            if (this.IsLoaded)
            {
                var scrollViewer = InternalScrollViewer as ExtendedScrollViewer;
                if (scrollViewer != null && scrollViewer.IsScrollBarContextMenuOpened())
                {
                    res = true;
                }
            }
            return res;
        }

        /// <summary>
        /// Display index of the first visible column, or 0 when none is reported visible.
        /// </summary>
        private int FirstColumnVisibleDisplayIndex
        {
            get
            {
                if (InternalColumns.FirstVisibleDisplayIndex != -1)
                {
                    return InternalColumns.FirstVisibleDisplayIndex;
                }

                // Columns.Count is never negative, so this branch never returns -1.
                if (Columns.Count < 0)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.UIElement.OnGotKeyboardFocus" /> routed event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected virtual void OnGotKeyboardFocusInternal(KeyboardFocusChangedEventArgs e)
        {
            if (SelectedItem != null)
            {
                int firstTabColumnIndex;

                // tabulation backward
                if (Keyboard.IsKeyDown((Key.Tab)))
                {
                    firstTabColumnIndex = GetFirstTabColumnIndexFromItem(SelectedItem);
                }
                else
                {
                    firstTabColumnIndex = FirstColumnVisibleDisplayIndex;
                }

                DataGridColumn firstTabColumn = GetColumnByDisplayIndex(firstTabColumnIndex);

                bool isBeginingEditing = SetFocusOnFirstCellEditableFromColumn(firstTabColumn);
                if (!isBeginingEditing)
                {
                    Action action = null;
                    {
                        if (GroupExplorer.DataGridRowWorker != null)
                        {
                            // Marks that the first cell still needs focus, and it is cleared once
                            // a cell actually takes it.
                            NeedFocusInFirstCell = true;
                            // Il faut savoir pour la suite s'il faut chercher le premier essai car il se peut que le contrôle
                            // s'ouvre lors d'une initialisation.
                        }

                        // try to find the cell, because we cannot be sure
                        DataGridCell firstCell = this.TryFindCell(SelectedItem, firstTabColumn);

                        if (firstCell == null)
                        {
                            // A row that is not yet generated has no cell, so focus waits for an
                            // Input-priority dispatch. At most one such operation is queued, and
                            // the reference is cleared when it runs.
                            if (_onGotKeyboardFocusInternalSetFocusCellDispatcherOperation == null)
                            {
                                // Permet d'attendre que la ligne soit généré car quand on clic sur un cell qui est pas encore généré
                                // On voit apparaître le focus sur la cellule deux colonne avant laquelle nous avons cliqué
                                _onGotKeyboardFocusInternalSetFocusCellDispatcherOperation = ApplicationBase.Current.Dispatcher.BeginInvoke(action ?? (action = () =>
                                {
                                    _onGotKeyboardFocusInternalSetFocusCellDispatcherOperation = null;

                                    // Selection may have been cleared by the time the dispatch
                                    // runs, so the first item is selected again when one exists.
                                    if (SelectedItem == null && Items.Count > 0)
                                    {
                                        SelectedItem = Items[0];
                                    }

                                    if (SelectedItem != null)
                                    {
                                        firstCell = TryFindCellInternal(SelectedItem, firstTabColumn);
                                        if (firstCell != null && firstCell.Focus())
                                        {
                                            NeedFocusInFirstCell = false;
                                        }
                                    }
                                    return;
                                }), DispatcherPriority.Input);
                            }
                        }
                        else if (firstCell.Focus())
                        {
                            NeedFocusInFirstCell = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls the base grid's non-public HandleSelectionForCellInput on LastCell through
        /// reflection, caching the MethodInfo. The arguments match what ContextMenuOpening passes,
        /// with the drag flag true only when nothing holds mouse capture.
        /// </summary>
        private void ReplaceHandleSelectionForCellInput()
        {
            if (LastCell == null)
            {
                return;
            }

            if (_miHandleSelectionForCellInput == null)
            {
                _miHandleSelectionForCellInput = GetType().GetMethod("HandleSelectionForCellInput", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            _miHandleSelectionForCellInput.Invoke(this, new object[] { LastCell, Mouse.Captured == null, true, true });
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.UIElement.CurrentCellChanged" /> event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);

            // Aborts any pending current-cell synchronization so it cannot undo the newly set
            // cell.
            this.AbortSynchronizeCurrentCellDispather();

            // A nonzero _onBeginingEdit means this change came from BeginEditCellInternal itself,
            // so editing is not started again and recursion is avoided.
            if (this._onBeginingEdit == 0)
            {
                // Landing on the placeholder begins editing after the current dispatch, so the
                // placeholder becomes a new row to type into.
                if (CurrentItem == CollectionView.NewItemPlaceholder)
                {
                    if (_removingItemsIsKeyboardFocusWithindispatcherOperation == null)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                BeginEditCellInternal();
                            }));
                    }
                }
                else
                {
                    // important because we're don't want displayed a previous RealSelectedItem (i.e. RealSelectedItem not with is DataGrid parent (this))
                    if (SelectedItems.Count == 1 && _countNavigatingKey <= 1 && CurrentCellContainerFromBase != null && !CurrentCellContainerFromBase.Equals(_lastCellBeginEdit))
                    {
                        // !
                        // sometimes, the OnLoadingRow is called after this method (OnCurrentCellChanged) !
                        // for this usage the row must be generate and the first cell too.
                        // ! dispatcher to fix row generation

                        // If IsEditingItem, in OnItemsChanged [items change] we cancel the cell item edit.
                        DataGridRow currentRow = ((DataGridRow)ItemContainerGenerator.ContainerFromItem(SelectedItem));
                        var childItemSource = ItemsSource as OwnedEditableObjectBase;
                        // When the row is loaded and the source is not deferring refresh, editing
                        // starts at once; otherwise it is dispatched so the row and its first cell
                        // exist first.
                        if (currentRow != null && currentRow.IsLoaded)
                        {
                            if (childItemSource == null || !childItemSource.IsDeferredRefresh)
                            {
                                BeginEditCellInternal();
                                return;
                            }
                        }
                        this.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                BeginEditCellInternal();
                            }));
                    }
                }
            }

            // isScroll into with common width of column if any.
            if (!_inLoadingNewItem)
            {
                if (CurrentCell.Item != DependencyProperty.UnsetValue)
                {
                    if (CurrentCell.Column != null && this.InternalScrollHost != null
                        && InternalScrollHost.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
                    {
                        Action action = null;
                        {
                            // Width of the row header plus the frozen columns to the left; these
                            // never scroll. For example, a 20 wide header plus a frozen 80 column
                            // gives 100, so in a 500 wide host a column wider than 400 cannot fit
                            // beside them.
                            double incompressibleWidth = CalculateIncompressibleWidth(CurrentCell.Column.DisplayIndex);

                            if (CurrentCell.Column.ActualWidth > InternalScrollHost.ActualWidth - incompressibleWidth)
                            {
                                // Only the newest scroll request is kept; an older pending one is
                                // aborted.
                                if (_scrollIntoCurrentCellDispatcher != null)
                                {
                                    _scrollIntoCurrentCellDispatcher.Abort();
                                }

                                _scrollIntoCurrentCellDispatcher = this.Dispatcher.BeginInvoke(action ?? (action = () =>
                                {
                                    // Every condition is checked again at Render priority, since
                                    // the current cell, scroll bar or visibility may have changed
                                    // before the dispatch runs.
                                    if (CurrentCell.Item != DependencyProperty.UnsetValue) // protection
                                    {
                                        if (this.InternalScrollHost != null
                                        && InternalScrollHost.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
                                        {
                                            if (CurrentCell.Column.ActualWidth > this.InternalScrollHost.ActualWidth - incompressibleWidth && this.IsVisible)
                                            {
                                                FrameworkElement dElt = this.InternalScrollHost.Content as FrameworkElement;
                                                if (dElt == null || dElt.IsVisible)
                                                {
                                                    ScrollIntoView(SelectedItem, CurrentColumn);
                                                }
                                            }
                                        }
                                    }
                                    _scrollIntoCurrentCellDispatcher = null;
                                }), DispatcherPriority.Render);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the widths of frozen columns by index in Columns, which matches display order only
        /// when no column has been reordered.
        /// </summary>
        private double CalculateIncompressibleWidth(int currentColumnIndex)
        {
            double incompressibleWidth = RowHeaderActualWidth;
            for (int i = 0; i < currentColumnIndex; i++)
            {
                DataGridColumn column = (DataGridColumn)Columns[i];
                if (column.IsFrozen)
                {
                    incompressibleWidth += column.ActualWidth;
                }
            }
            return incompressibleWidth;
        }

        /// <summary>
        /// Replace Datagrid enter by a simple ContinueRouting = true;
        /// </summary>
        /// <param name="e">Les arguments de l'événement <see cref="E:ExtendedDataGrid.CanExecuteBeginEdit"/>.</param>
        protected override void OnCanExecuteBeginEdit(CanExecuteRoutedEventArgs e)
        {
            // Begin edit is allowed only for one navigation step on a writable current cell with a
            // selected item, no pending mouse-down focus and no multi-selection. Otherwise the
            // command is handled and passed on to ancestors.
            if (_countNavigatingKey <= 1 && CurrentCellContainerFromBase != null && SelectedItem != null && _previewMouseLeftButtonDownCellFocusing == false
                && this.RealSelectedItems.Count == 0 && ExtendedDataGridHelper.GetIsCellReadOnly(CurrentCellContainerFromBase) == false)
            {
                base.OnCanExecuteBeginEdit(e);
            }
            else
            {
                e.ContinueRouting = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The counter is raised around BeginEdit so the OnCurrentCellChanged it causes can tell it
        /// came from here; the cell is recorded so the same cell is not put in edit again.
        /// </summary>
        private void BeginEditCellInternal()
        {
            try
            {
                this._onBeginingEdit++;
                BeginEdit();
            }
            finally
            {
                this._onBeginingEdit--;
                // to prevent many msg retriving in the dispatcher.
                this._lastCellBeginEdit = CurrentCellContainerFromBase;
            }
        }

        /// <summary>
        /// Prepares the specified container to display the specified item.
        /// </summary>
        /// <param name="element">Container element used to display the specified item.</param>
        /// <param name="item">Specified item to display.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // A recycled row container whose current cell belonged to the placeholder is getting a
            // different item, so the stale current cell reference is dropped before the base
            // prepares it.
            if (CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.RowOwner == element && CurrentCellContainerFromBase.RowDataItem != item)
            {
                if (CurrentCellContainerFromBase.RowDataItem == CollectionView.NewItemPlaceholder)
                {
                    CurrentCellContainerFromBase = null;
                }
            }

            base.PrepareContainerForItemOverride(element, item);
        }

        /// <summary>
        /// Called when the DataGridRow.IsLoadingRow property on this row is set to true. This method is invoked on each row that was marked as hidden using a call to DataGrid.SetRowsHidden.
        ///  This method also invoked on rows that were displayed using DataGrid.SetRowsHidden and now need to be displayed again (PrepareContainerForItemOverride is not
        ///  called on rows that were hidden/shown).
        /// </summary>
        /// <param name="e">The System.Windows.Controls.DataGridRowEventArgs that contains the event data.</param>
        protected override void OnLoadingRow(MSControls.DataGridRowEventArgs e)
        {
            base.OnLoadingRow(e);

            EditableAdapterBase newItem = SelectedItem as EditableAdapterBase;

            // When the row of a selected item being added or just added loads while it is not
            // current, it becomes current and its first editable cell is put in edit. This is
            // skipped during key navigation and for a grid outside the active form's validation
            // scope.
            if (!_inNavigateKeyDown && newItem != null)
            {
                if (newItem.IsAdding || newItem.IsAdded)
                {
                    if (newItem.Equals(e.Row.Item) && !newItem.Equals(CurrentItem))
                    {
                        UserControl currentUserControl = ValidationScopeManager.Instance.ActiveForm;
                        if (currentUserControl == null || ValidationScopeManager.CompareValidationScope(this, currentUserControl))
                        {
                            // _inLoadingNewItem blocks focus validation and scrolling while
                            // CurrentItem and CurrentCell are being set here.
                            this._inLoadingNewItem = true;
                            try
                            {
                                // A pending cell edit is committed and any pending synchronization
                                // aborted first, so neither applies to the wrong item after the
                                // switch.
                                if (CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.IsEditing)
                                {
                                    CurrentCellContainerFromBase.CommitEdit();
                                }
                                AbortSynchronizeCurrentCellDispather();

                                CurrentItem = newItem;

                                // Add and Edit newItem, so i go to the first editable column in the inserting row(if isAdding)
                                {
                                    DataGridColumn firstColumnFocusableAndEditable = GetFirstFocusableAndEditableColumn();
                                    if (firstColumnFocusableAndEditable != null && !newItem.IsReadOnly)
                                    {
                                        CurrentCell = new DataGridCellInfo(newItem, firstColumnFocusableAndEditable, this);
                                    }
                                    if (newItem.IsAdding)
                                    {
                                        DataGridColumn col = null;
                                        
                                        DataGridCellInfo dataGridCellInfo = CurrentCell;
                                        if (dataGridCellInfo.IsValid)
                                        {
                                            col = CurrentCell.Column;
                                        }

                                        // Subscribers to DataGridCellFocusing may replace the
                                        // column; editing and focus then run at Render priority,
                                        // once the cell exists.
                                        col = FindColumnToFocus(col);

                                        var callback = new System.Action(() =>
                                            {
                                                DataGridCell cell = this.TryFindCell(newItem, col);
                                                if (cell != null)
                                                {
                                                    if (!cell.IsEditing)
                                                    {
                                                        cell.BeginEdit(new RoutedEventArgs());
                                                    }
                                                    SetFocusOnCell(cell);
                                                }
                                            });
                                        this.Dispatcher.BeginInvoke(callback, DispatcherPriority.Render);
                                    }
                                }
                            }
                            finally
                            {
                                this._inLoadingNewItem = false;
                            }
                        }
                    }
                }
            }

            if (RealSelectedItems.Contains(e.Row.Item))
            {
                SetIsMultipleSelectedRow(e.Row, true);
            }
            else
            {
                SetIsMultipleSelectedRow(e.Row, false);
            }
            if (IsSelectionRowReadOnlyBinding != null)
            {
                e.Row.SetBinding(ExtendedDataGrid.IsSelectionRowReadOnlyProperty, IsSelectionRowReadOnlyBinding);
            }

            // Row names use the container index, or a fixed marker for the placeholder, and are
            // given up again when the row unloads.
            string rowIndex = e.Row.Item == CollectionView.NewItemPlaceholder ?
                "NewItemPlaceholder" : ItemContainerGenerator.IndexFromContainer(e.Row).ToString(CultureInfo.InvariantCulture);
            e.Row.Name = new StringBuilder(Name).Append("_DataGridRow_").Append(rowIndex).ToString();

            // A row that comes back while _beginEditStateKeeper still holds it in begin edit
            // reopens editing on the kept column once it renders.
            if (this._beginEditStateKeeper.IsInBeginEdit(e.Row.Item))
            {
                DataGridColumn col = this._beginEditStateKeeper.GetColumn();
                object item = e.Row.Item;
                var callback = new Action(() =>
                {
                    col = FindColumnToFocus(col);
                    DataGridCell cell = this.TryFindCell(item, col);

                    if (cell != null && !cell.IsEditing)
                    {
                        cell.BeginEdit(new RoutedEventArgs());
                        SetFocusOnCell(cell);
                    }
                });
                this.Dispatcher.BeginInvoke(callback, DispatcherPriority.Render);
            }
        }

        ///<summary>Called when the DataGridRow.IsLoadingRow property on this row is set to false (this means that row virtualization removed this row).  This method is not invoked on rows that were hidden using a call to DataGrid.SetRowsHidden.</summary>
        ///<param name="e">The System.Windows.Controls.DataGridRowEventArgs that contains the event data.</param>
        protected override void OnUnloadingRow(MSControls.DataGridRowEventArgs e)
        {
            // Unloaded rows may be reused for other items, so name, binding, multi-select mark,
            // validation violations and dynamic content are all cleared before the base unloads
            // the row.
            e.Row.Name = String.Empty;
            BindingOperations.ClearBinding(e.Row, ExtendedDataGrid.IsSelectionRowReadOnlyProperty);
            SetIsMultipleSelectedRow(e.Row, false);

            for (int colIndex = 0; colIndex < Columns.Count; colIndex++)
            {
                DataGridCell cell = e.Row.TryGetCell(colIndex);
                if (cell != null)
                {
                   if (cell.EditingElement != null
                        && Validation.GetHasError(cell.EditingElement))
                   {
                       ValidationManager.RemoveDataGridCellViolation(cell.EditingElement);
                   }
                   if (Validation.GetHasError(cell))
                   {
                       ValidationManager.RemoveDataGridCellViolation(cell);
                   }
                    DynamicControl dynamicControl = cell.Content as DynamicControl;
                    if (dynamicControl != null)
                    {
                        cell.Content = null;
                    }
                }
            }

            base.OnUnloadingRow(e);
        }

        /// <summary>
        /// Occurs when the current cell changes.
        /// </summary>
        public event EventHandler<DataGridCellFocusEventArgs> DataGridCellFocusing;

        /// <summary>
        /// To override the default column to focus we can use DataGridCellFocusing event
        /// </summary>
        /// <returns>was one of binded column that we show in grid by default or with user preference we ovverde this behavior for the next column to focus binded ex: ColumnX</returns>
        private DataGridColumn FindColumnToFocus(Microsoft.Windows.Controls.DataGridColumn col)
        {
            // Returns col unchanged unless a subscriber names a column that GetColumnByName finds.
            DataGridColumn result = col;

            if (DataGridCellFocusing != null)
            {
                var args = new DataGridCellFocusEventArgs();
                DataGridCellFocusing(this, args); // call client event can be subscribe by the client data

                if (!String.IsNullOrEmpty(args.ColumnName)) // after call of the event DataGridCellFocusing if the client data define the column name
                {
                    var columnChild = GetColumnByName(args.ColumnName);
                    if (columnChild != null)
                    {
                        result = columnChild;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.FrameworkElement.ContextMenuOpening" /> event.
        /// </summary>
        /// <param name="e">The arguments.</param>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // With selection locked the method returns before the base call, so the menu gets no
            // further processing here.
            if (IsSelectionLocked)
            {
                return;
            }

            // A right click already handled earlier suppresses the menu once for that same source;
            // the marker is always cleared, so only one opening is blocked.
            if (_lastHandledRightClicSource != null)
            {
                if (_lastHandledRightClicSource.Equals(e.OriginalSource))
                {
                    _lastHandledRightClicSource = null;
                    e.Handled = true;
                    return;
                }

                _lastHandledRightClicSource = null;
            }

            CheckBuildContextMenu();

            if (this.IsKeyboardFocusWithin)
            {
                var container = ExtendedVisualTreeHelper.GetRealComponent(e.OriginalSource as IFrameworkInputElement);
                var cell = FindCell(container);

                // Right clicking an unselected row while editing first validates the current row;
                // the menu opens only if the value is pushed and the row change is allowed, and
                // the clicked cell is then selected.
                if (cell != null && cell.RowOwner.IsSelected == false && AmIInWritingState())
                {
                    if (BindingHelper.UpdateSourceFromFocusedElement() == true && this.OKToChangeCurrent())
                    {
                        // normalement inutile pcq deja géré dans l'update source du OKToChange = oui
                        this.HandleSelectionForCellInput(cell, false, true, true);
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }

            base.OnContextMenuOpening(e);

            // Group commands are refreshed after opening so their enabled state matches the
            // current grouping.
            this.CollapseAllGroupsCommand.Refresh();
            ExpandAllGroupsCommand.Refresh();
        }

        /// <summary>
        /// Any right type other than RemoteInvocation counts as a writing state.
        /// </summary>
        private bool AmIInWritingState()
        {
            return FunctionManager.GetOverrideRightType(this) != RightType.ApiRight;
        }
    }
}
