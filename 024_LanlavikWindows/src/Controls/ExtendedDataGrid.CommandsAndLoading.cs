using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Interop;
using Microsoft.Win32;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Exceptions;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Host;
using Action = System.Action;

namespace Lanlavik.Windows.Controls {
	/// <summary>
	/// Represents a control that displays data in a customizable grid.
	/// </summary>
	public partial class ExtendedDataGrid : DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal {
		#region SortDescriptions

		/// <summary>Resets the sort direction of every column and applies the sort descriptions of the items again.</summary>
		private void ResetSortDescription() {
			SortDescriptionCollection sortDescriptions = Items.SortDescriptions;
			foreach (DataGridColumn column in this.Columns) {
				column.SortDirection = null;
				ApplySortDescription(sortDescriptions, column);
			}
		}

        private void SortDescription_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Sort changes made while the items source is being coerced are ignored here, so
            // column sort directions are not touched during that coercion.
            if (_inItemsSourceCoerce) {
                return;
            }
            if (this.ItemsSource != null) {
                // _inSorting stays true until the dispatcher reaches Input priority. Every sort
                // change made in the same burst therefore sees it set, and it is cleared only once
                // after the burst.
                if (!_inSorting) {
                    _inSorting = true;
                    // The reset is queued rather than done inline, so the flag outlives the
                    // current call stack. Pending render, data-binding and higher-priority work
                    // runs before it clears.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)delegate() {
                        _inSorting = false;
                    });
                }
            }
            switch (e.Action) {
				case NotifyCollectionChangedAction.Add: {
						foreach (SortDescription newSortDescription in e.NewItems) {
							//If we add a SortDescription for the same PropertyName, we need to remove the old SortDescription
							//To not recreate the sortdescription because it is not necessary to keep the order in this case
							for (int k = Items.SortDescriptions.Count - 1; k >= 0; k--) {
								SortDescription sortDescription = Items.SortDescriptions[k];
								// The reference comparison keeps the new description itself. Any
								// other description with the same PropertyName is dropped,
								// whatever its direction.
								if (sortDescription != newSortDescription && sortDescription.PropertyName.Equals(newSortDescription.PropertyName)) {
									Items.SortDescriptions.Remove(sortDescription);
								}
							}
						}
						ApplySortDescription(e.NewItems);
					}
					break;
                case NotifyCollectionChangedAction.Remove: {
						RemoveSortDescription(e.OldItems);
					}
					break;
				case NotifyCollectionChangedAction.Reset: {
						// A Reset carries no old items, so every column is cleared and rebuilt
						// from the current sort descriptions.
						ResetSortDescription();
					}
					break;
			}
        }

		#endregion

		#region CopyPreviousData

		#region CopyPreviousData Private static methods

		private static bool CopyPreviousDataCommand_CanExecute(object parameter) {
			ExtendedDataGrid sourceDataGrid = parameter as ExtendedDataGrid;
			if (sourceDataGrid == null) {
				throw new ArgumentException("The parameter must be of " + typeof(ExtendedDataGrid).Name + ".", "parameter");
			}

			//3) Column is readonly => if the CurrentCell is readonly then returns false
			//4) CurrentCell is readonly => if the CurrentCell is readonly then returns false
			//5) No previous row => if the index is < 0 then returns false
			//6) IsEnabled => Cell must be enabled

			bool bOperable = true;
			// The rules are checked in this order. No current cell or a read-only cell, then a
			// dynamic column, then a cell marked read-only by the helper or disabled, and finally
			// the row position. Any match disables the command.
			if (sourceDataGrid.CurrentCellContainerFromBase == null || sourceDataGrid.CurrentCellContainerFromBase.IsReadOnly) {
				bOperable = false;
			}
			else if (sourceDataGrid.CurrentColumn.GetType() == typeof(ExtendedDataGridDynamicColumn)) {
				bOperable = false;
			}
			else if (ExtendedDataGridHelper.GetIsCellReadOnly(sourceDataGrid.CurrentCellContainerFromBase) || !sourceDataGrid.CurrentCellContainerFromBase.IsEnabled) {
				bOperable = false;
			}
			else {
				// This is the position of the previous row. With the selected item at index 0 it
				// gives -1, which disables the command. An item not found also gives -1 - 1 = -2.
				int index = sourceDataGrid.ItemsFast.IndexOf(sourceDataGrid.SelectedItem) - 1;
				if (index < 0) {
					bOperable = false;
				}
			}
			return bOperable;
		}

		private static void CopyPreviousDataCommand_Executed(object parameter) {
			ExtendedDataGrid sourceDataGrid = parameter as ExtendedDataGrid;
			if (sourceDataGrid == null) {
				throw new ArgumentException("The parameter must be of " + typeof(ExtendedDataGrid).Name + ".", "parameter");
			}

			// The same computation as in CanExecute. Executing without a true CanExecute can
			// produce a negative index into Items.
			int rowIndex = sourceDataGrid.ItemsFast.IndexOf(sourceDataGrid.SelectedItem) - 1;
			object previousRowItem = sourceDataGrid.Items[rowIndex];
			DataGridColumn currentColumn = sourceDataGrid.CurrentColumn;
			object selectedItem = sourceDataGrid.SelectedItem;
			//Raise a event to permit a derivate object to do something before the getting of the previous
			PreviousDataValueCopyingEventArgs eventArgs = new PreviousDataValueCopyingEventArgs(currentColumn, selectedItem, previousRowItem);
			// Handlers may set Handled to copy the value themselves. They may also set
			// LostFocusColumn to choose the cell from which the simulated Tab starts.
			if (sourceDataGrid.PreviousDataValueCopying != null) {
				sourceDataGrid.PreviousDataValueCopying(sourceDataGrid, eventArgs);
			}

			//Gets the value of the previous item and the current item
			if (eventArgs.Handled == false) {
				// Handled becomes true when the default copy reports failure (returns false). A
				// successful copy leaves Handled false, so focus then moves on.
				eventArgs.Handled = DataGridColumnHelper.CopyPreviousData(currentColumn, selectedItem) == false;
			}

			//If LostFocusColumn and the current column are different then re-calculates the cell to focus and simlutes the Tabulation key
			if (eventArgs.Handled && eventArgs.LostFocusColumn == currentColumn) {
				//Nothing
			}
			else {
				// A column taken from another grid, for example a nested one, is not in Columns
				// and would not locate a cell here.
				if ((eventArgs.LostFocusColumn == null) || (sourceDataGrid.Columns.Contains(eventArgs.LostFocusColumn) == false)) {
					//If the LostFocusColumn is null, we initialize it with the current column
					//If the LostFocusColumn is not contained in the DataGrid, we reset it with the current column
					//This can arrive when you use the FindChildContainer.GetColumnFromCell.
					eventArgs.LostFocusColumn = currentColumn;
				}

				DataGridCell cell = sourceDataGrid.TryFindCellInternal(selectedItem, eventArgs.LostFocusColumn);
				// No cell is found when its row is virtualized away; focus then stays unchanged
				// and no Tab is sent.
				if (cell != null) {
					SetFocusOnCell(cell);
					SimulateTab();
				}
			}
		}

		/// <summary>
		/// When the cell is editing, the editing element receives focus, so the Tab is processed by
		/// the editor and moves to the next cell.
		/// </summary>
		private static void SetFocusOnCell(DataGridCell cell) {
			if (cell.IsEditing) {
				cell.EditingElement.Focus();
			}
			else {
				cell.Focus();
			}
		}

		/// <summary>
		/// This raises a WM_KEYDOWN for the Tab key through the thread's ComponentDispatcher. It
		/// enters the normal keyboard pipeline as if the user had pressed Tab, and it acts on the
		/// element that currently has focus.
		/// </summary>
		private static void SimulateTab() {
			MSG msg = new MSG();
			msg.message = NativeMethods.WM_KEYDOWN;
			msg.wParam = new IntPtr(KeyInterop.VirtualKeyFromKey(Key.Tab));
			ComponentDispatcher.RaiseThreadMessage(ref msg);
		}

		#endregion

		#region CopyPreviousData Statics members

		/// <summary>
		/// Gets a <see cref="ICommand"/> that copies the value of the previous row into the current cell of the <see cref="ExtendedDataGrid.CurrentColumn"/>.
		/// </summary>
		/// <value>A <see cref="ICommand"/>.</value>
		public static Input.DelegateCommand CopyPreviousDataCommand {
			get {
				// One command instance is created lazily and shared by every grid. The grid to act
				// on is always passed as the command parameter; any other parameter throws
				// ArgumentException.
				if (_copyPreviousDataCommand == null) {
					_copyPreviousDataCommand = new Input.DelegateCommand(CopyPreviousDataCommand_Executed, CopyPreviousDataCommand_CanExecute);
				}

				return _copyPreviousDataCommand;
			}
		}

		#endregion

		#endregion

        #region Opening setting form commands

        /// <summary>
        /// Gets the command to display the parameter form.
        /// </summary>
        /// <value>A <see cref="DelegateCommand"/> that represents the command to display the parameter form.</value>
        public DelegateCommand OpenSettingCommand {
            get { return _openSettingCommand; }
        }

        /// <summary>
        /// Occurs when the parameter form generates a group description.
        /// </summary>
        public event EventHandler<SettingFormGeneratingGroupDescriptionEventArgs> SettingsFormGeneratingGroupDescription;

        internal void OnSettingsFormGeneratingGroupDescription(object sender, SettingFormGeneratingGroupDescriptionEventArgs eventArgs) {
            if (SettingsFormGeneratingGroupDescription != null) {
                SettingsFormGeneratingGroupDescription(sender, eventArgs);
            }
        }

        internal bool IsDataGridReloadingToApplyNewSettingsColumnFormat {
            get { return _isDataGridReloadingToApplyNewSettingsColumnFormat; }
            set { _isDataGridReloadingToApplyNewSettingsColumnFormat = value; }
        }

        /// <summary>
        /// Occurs when the parameter form is about to apply settings.
        /// </summary>
        public event EventHandler<SettingsFormBeforeApplyEventArgs> SettingsFormBeforeApply;

        /// <summary>
        /// Occurs when the parameter form has applied settings.
        /// </summary>
        public event EventHandler<SettingsFormAfterApplyEventArgs> SettingsFormAfterApply;

        /// <summary>
        /// Occurs when the parameter form has been closed.
        /// </summary>
        public event EventHandler<SettingsFormClosedEventArgs> SettingsFormClosed;

        /// <summary>
        /// Occurs when the parameter form is loading.
        /// </summary>
        public event EventHandler<SettingsInitializationEventArgs> SettingsFormLoad;


        private void form_InitSettings(object sender, SettingsInitializationEventArgs e) {
            if (SettingsFormLoad != null) {
                SettingsFormLoad(this, e);
            }
        }

        private void form_BeforApplySettings(object sender, SettingsFormBeforeApplyEventArgs e) {
            if (SettingsFormBeforeApply != null) {
                SettingsFormBeforeApply(this, e);
            }
        }

        private void form_AfterApplySettings(object sender, SettingsFormAfterApplyEventArgs e) {
            if (SettingsFormAfterApply != null) {
                SettingsFormAfterApply(this, e);
            }
        }

        private void form_Closed(object sender, EventArgs e) {
            ExtendedDataGridSettingsColumnForm form = (ExtendedDataGridSettingsColumnForm)sender;
            // The form is created for each opening, so its Closed handler is detached here. This
            // keeps the grid from being referenced by a closed form's handler list.
            form.Closed -= new EventHandler(form_Closed);

            if (SettingsFormClosed != null) {
                SettingsFormClosed(this, new SettingsFormClosedEventArgs());
            }
        }

        internal ExtendedDataGridSettingsColumnForm SettingForm {
            get { return _SettingForm; }
            private set { _SettingForm = value; }
        }

        private void OpenSettingCommand_Executed(object parameter) {
            try {
                // The focused editor's value is pushed to the source first. The dialog opens only
                // if that succeeds and the current item may change, or selection is locked.
                if (UpdateSourceFromFocusedElement(Items)) {
                    if (OKToChangeCurrent() || IsSelectionLocked) {
                        //End the edition first
                        if (IsAddingNewItem || IsEditingRowItem) {
                            IViewBaseInternal viewBase = Items.CurrentItem as IViewBaseInternal;
                            if (viewBase != null) {
                                // Ending the edit goes through the current item's own
                                // IViewBaseInternal. A current item without it keeps editing, and
                                // the dialog is then not shown.
                                ((Lanlavik.Data.IEditableObject)viewBase).EndEdit();
                            }
                        }

                        Lanlavik.Data.IEditableObject editableObject = SelectedItem as Lanlavik.Data.IEditableObject;
                        Lanlavik.Data.IUpdatableObject updatableObject = SelectedItem as Lanlavik.Data.IUpdatableObject;

                        bool isAdding = IsAddingNewItem || (updatableObject != null && updatableObject.IsAdding);

                        // A new row that has not been modified is cancelled, so an empty added row
                        // is not kept while columns are reconfigured.
                        if (editableObject != null && !editableObject.IsModifying) {
                            if (isAdding) {
                                editableObject.CancelEdit();
                            }
                        }

                        // The check is repeated after EndEdit and CancelEdit. The dialog opens
                        // only when neither an edit nor an add is still pending.
                        if (!IsEditingRowItem && !IsAddingNewItem) {
                            ExtendedDataGridSettingsColumnForm form = new ExtendedDataGridSettingsColumnForm(this);
                            form.Closed += new EventHandler(form_Closed);
                            form.BeforeApplySettings += new EventHandler<SettingsFormBeforeApplyEventArgs>(form_BeforApplySettings);
                            form.AfterApplySettings += new EventHandler<SettingsFormAfterApplyEventArgs>(form_AfterApplySettings);
                            form.InitSettings += new EventHandler<SettingsInitializationEventArgs>(form_InitSettings);

                            SettingForm = form;

                            // SettingForm is cleared in finally. It is non-null only while the
                            // modal dialog is running, even if the dialog throws.
                            try {
                                UIManager.ShowDialog(form);
                            }
                            finally {
                                SettingForm = null;
                            }
                        }
                    }
                }
            }
            catch (Lanlavik.Exceptions.NotCriticalException) {
                throw;
            }
        }

        #endregion

        #region IsMultipleSelectedRow 

        /// <summary>
        /// Gets a value indicating whether the specified dependency object is in multiple select mode.
        /// </summary>
        /// <param name="obj">The dependency object instance from which the property value is read.</param>
        /// <returns>A bool that is true if the dependency object is in multiple select mode; otherwise, false.</returns>
        /// <remarks>This method is called by WPF property system to read the value of the <see cref="IsMultipleSelectedRowProperty" /> property. You do not call this method directly to retrieve the value of the <see cref="IsMultipleSelectedRowProperty" /> property in your code. Instead, use the IsMultipleSelectedRow attached property in your code.</remarks>
        public static bool GetIsMultipleSelectedRow(DependencyObject obj) {
            return (bool)obj.GetValue(IsMultipleSelectedRowProperty);
        }

        /// <summary>
        /// Sets a value indicating whether the the dependency object is in multiple select mode.
        /// </summary>
        /// <param name="obj">The dependency object instance to set the property value on.</param>
        /// <param name="value">A bool that is true if the dependency object to set is in multiple selection mode; otherwise, false.</param>
        /// <remarks>This method is called whenever the IsMultipleSelectedRow attached property value is changed. You do not call this method directly to set the value of the IsMultipleSelectedRow attached property. Instead, set the value of the IsMultipleSelectedRow attached property.</remarks>
        public static void SetIsMultipleSelectedRow(DependencyObject obj, bool value) {
            obj.SetValue(IsMultipleSelectedRowProperty, value);
        }

        private static object IsMultipleSelectedRow_PropertyCoerce(DependencyObject sender, object value) {
            DataGridRow row = (DataGridRow)sender;

            // The cast assumes the row belongs to an ExtendedDataGrid; with any other owner,
            // ownerDataGrid is null and the next test throws when value is true.
            ExtendedDataGrid ownerDataGrid = row.DataGridOwner as ExtendedDataGrid;
            bool isCoContainedOwner = (bool)value;

            //If the OwnerDataGrid is edited and the IsMultipleSelectedRow attached property is set to true, then CommitEdit the OwnerDataGrid
            if (isCoContainedOwner && ownerDataGrid.CurrentCellContainerFromBase != null && ownerDataGrid.CurrentCellContainerFromBase.RowDataItem.Equals(row.Item) && ownerDataGrid.CurrentCellContainerFromBase.IsEditing) {
                if (!(ownerDataGrid.CommitEdit(DataGridEditingUnit.Cell, true) && ownerDataGrid.CommitEdit(DataGridEditingUnit.Row, true))) {
                    //Impossible to commit the edition, the row stays out of the multiple selection
                    return !isCoContainedOwner;
                }
            }

            return value;
        }

        private static void IsMultipleSelectedRow_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
        }

        #endregion

        #region IsBackgroundModifiedOnReadOnly

        /// <summary>
        /// Gets or sets a value indicating whether a read-only <see cref="ExtendedDataGrid"/> content is visually modified to reflect whether the content is read-only.
        /// </summary>
        /// <value>A <see cref="bool"/> that is true if a  read-only <see cref="ExtendedDataGrid"/> content is visually modified to reflect whether the content is read-only; otherwise, false.</value>
        public bool IsBackgroundModifiedOnReadOnly {
            get { return (bool)GetValue(IsBackgroundModifiedOnReadOnlyProperty); }
            set { SetValue(IsBackgroundModifiedOnReadOnlyProperty, value); }
        }

        #endregion

        #region IsDataGridRowDetailKeyboardFocusWithin

        /// <summary>
        /// Returns a value that indicates whether the keyboard focus or the selection is within the row details of the specified row.
        /// </summary>
        /// <param name="obj">The dependency object instance from which the property value is read.</param>
        /// <returns>A bool that is true if the keyboard focus or the selection is within the row details of the specified row; otherwise false.</returns>
        /// <remarks>This method is called by WPF property system to read the value of the <see cref="IsDataGridRowDetailKeyboardFocusWithinProperty" /> property. You do not call this method directly to retrieve the value of the <see cref="IsDataGridRowDetailKeyboardFocusWithinProperty" /> property in your code.</remarks>
        public static bool GetIsDataGridRowDetailKeyboardFocusWithin(DependencyObject obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            return (bool)obj.GetValue(IsDataGridRowDetailKeyboardFocusWithinProperty);
        }

        /// <summary>
        /// Sets a value that indicates whether the keyboard focus or the selection is within the row details of the specified row.
        /// </summary>
        /// <param name="obj">The dependency object instance to set the property value on.</param>
        /// <param name="value">A bool that is true if the keyboard focus or the selection is within the row details; otherwise, false.</param>
        /// <remarks>This method is called whenever the IsDataGridRowDetailKeyboardFocusWithin attached property value is changed. You do not call this method directly to set the value of the IsDataGridRowDetailKeyboardFocusWithin attached property. Instead, set the value of the IsDataGridRowDetailKeyboardFocusWithin attached property.</remarks>
        public static void SetIsDataGridRowDetailKeyboardFocusWithin(DependencyObject obj, bool value) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            obj.SetValue(IsDataGridRowDetailKeyboardFocusWithinProperty, value);
        }

        #endregion

        #region Loading

        private void ExtendedDataGrid_Loaded(object sender, RoutedEventArgs e) {
            ExtendedDataGrid dataGrid = (ExtendedDataGrid)sender;
            // The one-time setup runs on the first Loaded only. Later Loaded events, after the
            // grid is unloaded and shown again, re-attach the scroll synchronization that Unloaded
            // removed.
            if (_isFirstTimeLoaded) {
                InitializeSynchronisation();
                DeferLoadingDefaultItems();
                ApplySortDescription(Items.SortDescriptions);
                if (DebugMode && _debugIsSelectedColumn == null) {
                    this.Columns.Add(DebugIsSelectedColumn);
                }
                foreach (DataGridColumn column in this.Columns) {
                    ExtendedDataGridUtils.ApplyStyleIsCellReadOnly(column);
                }
                // A fixed-width grid loaded with an empty source is flagged so that columns are
                // resized once items arrive.
                if (!CanUserResizeColumns && ItemsSource != null && Items.Count == 0) {
                    _needResizeColumns = true;
                }
                // IsReadOnly is coerced again now that the grid is in the tree and its columns are
                // styled.
                CoerceValue(DataGrid.IsReadOnlyProperty);
                _isFirstTimeLoaded = false;
            }
            else {
                DeferLoadingDefaultItems();
                InitializeScrollSynchronization(MasterDataGridObject, this);
            }
            RefreshIsSelectedAll();
            // A grid hosted in another grid's row details does not scroll to its selection, so the
            // parent's scroll position is not disturbed.
            if (!IsRowDetailTemplate(dataGrid)) {
                ScrollIntoSelectedItem();
            }
            // With both virtualizations off, item-based scrolling is switched to pixel scrolling.
            if (!EnableRowVirtualization && !EnableColumnVirtualization && InternalScrollViewer != null && InternalScrollViewer.CanContentScroll) {
                InternalScrollViewer.CanContentScroll = false;
            }
        }

        private void ExtendedDataGrid_Unloaded(object sender, RoutedEventArgs e) {
            DisableScrollSynchronization(MasterDataGridObject, this);
        }

        internal void SelectOrDeferSelectFirstIfInConsultingMode() {
            // With no source, or an empty one, the selection of the first element is deferred
            // through a flag until items are available.
            if (ItemsSource == null || (ItemsSource != null && Items.Count == 0)) {
                _needSelectFirstElementIfInConsultingMode = true;
            }
            else {
                SelectFirstElementIfInConsultingMode();
            }
        }

        private void SelectFirstElementIfInConsultingMode() {
            Lanlavik.Data.IUpdatableObject updatableObject = Items.CurrentItem as Lanlavik.Data.IUpdatableObject;
            // An added row that has not been modified keeps currency, so consulting mode does not
            // move away from a fresh new row. The cast assumes every IUpdatableObject is also an
            // IEditableObject.
            bool isAddingNewItem = updatableObject != null && updatableObject.IsAdding && !((Lanlavik.Data.IEditableObject)updatableObject).IsModifying;
            if (!isAddingNewItem) {
                Items.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// This walks templated parents upward and jumps through cells, selection check boxes and
        /// rows to their owning grid. A grid counts as a row detail if any ancestor in that chain
        /// is a DataGridDetailsPresenter.
        /// </summary>
        private bool IsRowDetailTemplate(FrameworkElement component) {
            if (component != null) {
                FrameworkElement parent = component.TemplatedParent as FrameworkElement;
                while (parent != null) {
                    if (parent is DataGridDetailsPresenter) {
                        return true;
                    }
                    DataGridCell cell = parent as DataGridCell;
                    if (cell != null) {
                        parent = cell.DataGridOwner;
                    }
                    else {
                        ExtendedDataGridIsSelectedCheckBoxBase checkBox = parent as ExtendedDataGridIsSelectedCheckBoxBase;
                        if (checkBox != null) {
                            parent = checkBox.DataGridOwner;
                        }
                        else {
                            DataGridRow row = parent as DataGridRow;
                            if (row != null) {
                                parent = row.DataGridOwner;
                            }
                            else {
                                parent = parent.TemplatedParent as FrameworkElement;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private void DeferLoadingDefaultItems() {
            // This runs only once the grid is loaded and a list of items to restore is pending. It
            // is called from Loaded and OnApplyTemplate, whichever comes last does the work.
            if (IsLoaded && _needNotifyIsSelectedList != null) {
                _isLoadingItem = true;
                try {
                    // In Extended mode an update already in progress is reused and not ended here,
                    // so nested calls do not close the outer update early.
                    bool isAlreadyUpdating = IsUpdatingSelectedItems && SelectionMode == DataGridSelectionMode.Extended;
                    if (!isAlreadyUpdating) {
                        BeginUpdateSelectedItems();
                    }
                    try {
                        AbortSynchronizeCurrentCellDispather();
                        // In Extended mode, when the current SelectedItem is not among the items
                        // to restore, the first restorable item replaces it. Every other item is
                        // loaded as an additional selection.
                        bool needReplaceSelectedItem = SelectionMode == DataGridSelectionMode.Extended && !_needNotifyIsSelectedList.Contains(SelectedItem as ISelectableObject);
                        for (int index = 0; index < _needNotifyIsSelectedList.Count; index++) {
                            ISelectableObject item = _needNotifyIsSelectedList[index];
                            // Items no longer in the view are skipped silently.
                            if (ItemsFast.Contains(item)) {
                                if (needReplaceSelectedItem && !item.Equals(SelectedItem)) {
                                    AbortSelectedItemAsyncOperation();
                                    ISelectableObject oldSelectedItem = SelectedItem as ISelectableObject;
                                    if (oldSelectedItem != null) {
                                        oldSelectedItem.IsSelected = false;
                                    }
                                    needReplaceSelectedItem = false;
                                    if (SelectedItems.Contains(SelectedItem)) {
                                        SelectedItems.Remove(SelectedItem);
                                    }
                                    SelectedItems.Add(item);
                                    item.IsSelected = true;
                                    RealSelectedItemsAdd(item);
                                }
                                else {
                                    LoadingDefaultItems(item);
                                }
                            }
                        }
                    }
                    finally {
                        // The pending list is cleared even when restoring fails, so the restore is
                        // attempted only once.
                        _needNotifyIsSelectedList = null;
                        if (!isAlreadyUpdating) {
                            EndUpdateSelectedItems();
                        }
                    }
                }
                finally {
                    _isLoadingItem = false;
                }
            }
        }

        private void AbortSynchronizeCurrentCellDispather() {
            if (_synchronizeCurrenCellDispather != null) {
                _synchronizeCurrenCellDispather.Abort();
                _synchronizeCurrenCellDispather = null;
            }
        }

        private void GroupDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // On a Reset the cached group expansion states are dropped, because they describe
            // groups that no longer exist.
            GroupDescriptionsCount = Items.GroupDescriptions.Count;
            if (e.Action == NotifyCollectionChangedAction.Reset) {
                _massGroupAction = null;
                _specificStatesOfGroups.Clear();
            }
        }

        #endregion

        #region Row details

        protected override void OnLoadingRowDetails(DataGridRowDetailsEventArgs e) {
            base.OnLoadingRowDetails(e);
            if (e.DetailsElement != null) {
                // The details element is bound to its row's item explicitly, so recycled rows do
                // not show a previous item's details.
                if (e.DetailsElement.DataContext != e.Row.Item) {
                    e.DetailsElement.DataContext = e.Row.Item;
                }
                _rowDetailsLoaded.Add(e.DetailsElement);
                // Row details take read or write rights from the grid's IsReadOnly at load time.
                // Later changes to IsReadOnly do not reach details that are already loaded.
                FunctionManager.SetOverrideRightType(e.DetailsElement, IsReadOnly ? RightType.Read : RightType.All);

                ExtendedDataGrid detailsDataGrid = e.DetailsElement as ExtendedDataGrid;
                // A nested grid shares behavior only when the parent enables it. It then starts
                // with no selection and leaves mouse-wheel scrolling to the parent.
                if (detailsDataGrid != null && IsDataGridInRowDetailAndParentShareCommonBehavior) {
                    detailsDataGrid.IsDataGridInRowDetailAndParentShareCommonBehavior = true;
                    detailsDataGrid.SelectedIndex = -1;
                    detailsDataGrid.NavigateOnMouseWheel = false;
                    detailsDataGrid.IsKeyboardFocusWithinChanged += new DependencyPropertyChangedEventHandler(DataGridDetailsElement_IsKeyboardFocusWithinChanged);
                    detailsDataGrid.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(DataGridDetail_SelectionChanged);
                    if (detailsDataGrid.InternalScrollViewer != null) {
                        detailsDataGrid.InternalScrollViewer.SetValue(ExtendedScrollViewer.HandlesMouseWheelProperty, false);
                    }
                }
            }
        }

        private void DataGridDetail_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            ExtendedDataGrid detailsDataGrid = (ExtendedDataGrid)sender;
            DataGridDetailsPresenter detailsPresenter = detailsDataGrid.TemplatedParent as DataGridDetailsPresenter;
            // The parent row is marked as holding the detail focus whenever the nested grid has a
            // selected item.
            SetIsDataGridRowDetailKeyboardFocusWithin(detailsPresenter.DataGridRowOwner, detailsDataGrid.SelectedItem != null);
        }

        protected override void OnUnloadingRowDetails(DataGridRowDetailsEventArgs e) {
            e.DetailsElement.DataContext = null;
            _rowDetailsLoaded.Remove(e.DetailsElement);
            // Only the focus handler is detached here; the SelectionChanged handler added at load
            // time stays attached.
            e.DetailsElement.IsKeyboardFocusWithinChanged -= new DependencyPropertyChangedEventHandler(DataGridDetailsElement_IsKeyboardFocusWithinChanged);
            base.OnUnloadingRowDetails(e);
        }

        private void DataGridDetailsElement_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // On losing focus, the nested selection is cleared when the parent row is unselected,
            // or when focus has returned to the parent row itself.
            if (!(bool)e.NewValue) {
                ExtendedDataGrid detailsDataGrid = (ExtendedDataGrid)sender;
                if (detailsDataGrid != null) {
                    DataGridDetailsPresenter presenter = detailsDataGrid.TemplatedParent as DataGridDetailsPresenter;
                    if (!presenter.DataGridRowOwner.IsSelected) {
                        detailsDataGrid.SelectedItem = null;
                    }
                    else if (presenter.DataGridRowOwner.IsKeyboardFocusWithin) {
                        detailsDataGrid.SelectedItem = null;
                    }
                }
            }

            FrameworkElement detailsElement = (FrameworkElement)sender;
            DataGridDetailsPresenter detailsPresenter = detailsElement.TemplatedParent as DataGridDetailsPresenter;
            // The row flag follows the focus only while the parent grid holds keyboard focus, so
            // moving focus out of the whole grid leaves the flag as it was.
            if (detailsPresenter.DataGridRowOwner.DataGridOwner.IsKeyboardFocusWithin) {
                SetIsDataGridRowDetailKeyboardFocusWithin(detailsPresenter.DataGridRowOwner, (bool)e.NewValue);
            }
        }

        #endregion

        #region Template

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // If the first column has no resource context, every column inherits the grid's
            // context and both headers are refreshed. Otherwise only LongHeader is refreshed.
            if (this.Columns.Count >= 1) {
                if (LocalizedResourceManager.GetResourceContext(this.Columns[0]) == null) {
                    foreach (DataGridColumn column in this.Columns) {
                        LocalizedResourceManager.SetResourceContext(column, LocalizedResourceManager.GetResourceContext(column.DataGridOwner));
                        LocalizedResourceManager.RefreshResourceStringFrom(column, "Header");
                        LocalizedResourceManager.RefreshResourceStringFrom(column, "LongHeader");
                    }
                }
                else {
                    foreach (DataGridColumn column in this.Columns) {
                        LocalizedResourceManager.RefreshResourceStringFrom(column, "LongHeader");
                    }
                }
            }
            CoerceValue(DataGrid.RowHeaderWidthProperty);
            // The cached template parts are dropped, so they are looked up again in the new
            // template.
            _internalScrollViewer = null;
            _groupExpanderButtonColumn = null;
            ForceUpdateCellsSelected();
            DeferLoadingDefaultItems();
        }

        private void ForceUpdateCellsSelected() {
            // The deferred full-row selection runs only once columns exist, because cells are
            // needed to mark it.
            if (_needForceUpdateCellsSelected && this.Columns.Count > 0) {
                if (SelectedItem != null) {
                    MakeFullRowSelection(SelectedItem, true, true);
                }
                _needForceUpdateCellsSelected = false;
            }
        }

        internal void ExtendedNotifyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e, NotificationTarget target) {
            // (target | Columns) == Columns holds only when target is Columns or has no flags, so
            // other targets skip the name index.
            if ((target | NotificationTarget.Columns) == NotificationTarget.Columns && e.Property == ExtendedDataGridHelper.NameProperty) {
                string oldName = e.OldValue as string;
                string newName = e.NewValue as string;
                if (!string.IsNullOrEmpty(oldName)) {
                    _columnsByName.Remove(oldName);
                }
                if (!string.IsNullOrEmpty(newName)) {
                    // Dictionary.Add throws if two columns share a name, so column names must be
                    // unique within a grid.
                    _columnsByName.Add(newName, (DataGridColumn)d);
                }
            }
        }

        #endregion
    }
}
