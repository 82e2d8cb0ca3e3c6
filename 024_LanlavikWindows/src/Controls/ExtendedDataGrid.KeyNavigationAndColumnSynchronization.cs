/*
 * Handles keyboard navigation between cells for the extended grid and keeps a slave grid's columns
 * bound to a master grid's columns. OnNavigateKeyDown turns a key and its modifiers into a target
 * column display index and item index, then calls NavigateTo. Before moving, several keys are
 * offered to the selection checkbox and to OnNavigateKeyDownToDataGridRowDetail, which can move
 * focus into a grid nested in a row's details or back out to the grid that hosts this one. The
 * _forceNavigateKeyDown flag on the other grid stops that grid from redirecting the key straight
 * back. InitializeColumnsSynchronization binds each slave column's width, visibility, right type
 * and display index to the master columns it lines up with, and InitializeSynchronisation tears
 * down and rebuilds every kind of synchronization that the options select. Defining CODE_ANALYSIS
 * keeps the SuppressMessage attribute in the build, because that attribute is conditional on this
 * symbol.
 */
#define CODE_ANALYSIS

using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Custom <see cref="DataGrid"/> control.
	/// </summary>
	public partial class ExtendedDataGrid : DataGrid, Lanlavik.Windows.Rights.IComponentFunction, ICommandSourceList, IContextMenuInternal
	{
		#region Navigation

		/// <summary>
		/// Works out newColumn as a display index and newItem as an index into ItemsFast, starting
		/// from the current cell. Early returns leave e.Handled untouched unless a helper already
		/// set it. Only keys that reach the end of the switch call NavigateTo, and they always pass
		/// raiseError as true. _inNavigateKeyDown stays true for the whole call, including any
		/// nested NavigateTo.
		/// </summary>
		protected internal virtual void OnNavigateKeyDown(KeyEventArgs e)
		{
			_inNavigateKeyDown = true;
			try
			{
				#region Local variables

				DataGridCell currentCellContainer = CurrentCellContainerFromBase;
				bool readOnlyCheckBoxFocused = Keyboard.FocusedElement is ExtendedDataGridIsSelectedCheckBox;
				// With no selected item, or with no current cell container while focus is not on
				// the selection checkbox, the key is left unhandled so default handling runs.
				if (base.SelectedItem == null || (currentCellContainer == null && !readOnlyCheckBoxFocused))
				{
					e.Handled = false;
					return;
				}
				bool raiseError = true;
				UIElement focusedElement = Keyboard.FocusedElement as UIElement;
                ContentElement focusedContentElement = focusedElement == null ? Keyboard.FocusedElement as ContentElement : null;
				// When focus is on neither a UIElement nor a ContentElement, the method returns
				// without moving.
				if (focusedElement == null && focusedContentElement == null)
				{
					return;
				}
				// In Once mode the grid is a single stop. Focus moves only when PredictFocus finds
				// an element outside this grid, and no cell navigation happens either way.
				KeyboardNavigationMode directionalNavigationMode = KeyboardNavigation.GetDirectionalNavigation(this);
				if (directionalNavigationMode == KeyboardNavigationMode.Once)
				{
					DependencyObject next = this.PredictFocus(KeyToTraversalDirection(e.Key));
					if (next != null && !this.IsAncestorOf(next))
					{
						Keyboard.Focus(next as IInputElement);
					}
					return;
				}
				#endregion
				// Without a current column this is -1, and newColumn starts from that value.
				int columnDisplayIndex = base.CurrentColumn != null ? base.CurrentColumn.DisplayIndex : -1;
				object item = base.SelectedItem;
				int itemIndex = base.ItemsFast.IndexOf(item);
				// Determine resulting column and row values if we have processed the key here.
				int newColumn = columnDisplayIndex;
				int newItem = itemIndex;
				bool control = (e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
				bool shift = (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
				Key key = e.Key;
				// In right-to-left layout Left and Right are swapped, so the display-index
				// arithmetic below follows the visual direction.
				if (base.FlowDirection == FlowDirection.RightToLeft)
				{
					if (key == Key.Left) key = Key.Right;
					else if (key == Key.Right) key = Key.Left;
				}
				switch (key)
				{
					// The row-detail handling gets the first chance at Tab and can consume it.
					case Key.Tab:
						OnNavigateKeyDownToDataGridRowDetail(e);
						if (e.Handled) return;
						if (!shift)
						{
							// In a read-only grid, Tab on the last row first tries to move focus
							// out of the grid.
							if (base.IsReadOnly && IsLastRow)
							{
								if (this.MoveFocusOutOfGrid(e))
								{
									e.Handled = true;
									return;
								}
							}
							// When the current item implements IUpdatableObject, its IsAdding flag
							// replaces IsAddingNewItem as the add-mode test.
							bool addMode = IsAddingNewItem;
							IUpdatableObject editedObject = Items.CurrentItem as IUpdatableObject;
							if (editedObject != null)
							{
								addMode = editedObject.IsAdding;
							}
							bool addedItemLineChanged = false;
							if (addMode)
							{
								DataGridCellInfo tmpSelectedCell = base.CurrentCell;
								// On the last tab column of the last row, while that row is the
								// item being added, Tab goes to the first tab column and steps
								// newItem back by one. For example, item 5 becomes 4. At item 0
								// the method returns unless there is an edited object and the
								// items contain the new-item placeholder, in which case it stays
								// on row 0.
								if (tmpSelectedCell.Item.Equals(editedObject) && IsLastRow && IsLastTabColumn)
								{
									newColumn = FirstTabColumnIndex;
									if (--newItem < 0)
									{
										if (!(editedObject != null && base.ItemsFast.Contains(CollectionView.NewItemPlaceholder)))
										{
											return;
										}
										newItem = 0;
									}
									addedItemLineChanged = true;
								}
							}
							if (!addedItemLineChanged)
							{
								// From the last tab column, Tab moves to the next row. On the last
								// row it still advances when users can add rows and the selection
								// is not the placeholder. A result of -1 from
								// GetFirstTabColumnIndexFromIndex makes the loop try later rows.
								// In a read-only grid the loop does not run, and running out of
								// rows restores tmpItem.
								if (IsLastTabColumn)
								{
									if (!IsLastRow || (base.CanUserAddRows && base.SelectedItem != CollectionView.NewItemPlaceholder))
									{
										++newItem;
									}

									int tmpItem = newItem;
									newColumn = GetFirstTabColumnIndexFromIndex(newItem);
									while (newColumn == -1 && !base.IsReadOnly)
									{
										if (++newItem > Items.Count - 1)
										{
											newItem = tmpItem;
											break;
										}
										newColumn = GetFirstTabColumnIndexFromIndex(newItem);
									}
									// A target row beyond the last item ends the method without
									// navigating.
									if (newItem > Items.Count - 1) return;
								}
								else
								{
									newColumn = NextColumnTabStop;
								}
							}
							// If no tab column was found, the current column (or the first visible
							// one) is kept, and the row moves down one if it has not changed yet
							// and is not the last row.
							if (newColumn < 0)
							{
								newColumn = (columnDisplayIndex == -1 ? FirstColumnVisibleDisplayIndex : columnDisplayIndex);
								if (newItem == itemIndex && newItem < Items.Count - 1) newItem++;
							}
						}
						else
						{
							// Shift+Tab on the first tab column, or from the selection checkbox,
							// goes to the previous row's last tab column. Row 0 returns unhandled.
							// If that row has no tab column, the loop searches earlier rows and
							// falls back to tmpItem.
							if (IsFirstTabColumn || readOnlyCheckBoxFocused)
							{
								if (--newItem < 0) return;
								int tmpItem = newItem;
								newColumn = GetLastTabColumnIndexFromIndex(newItem);
								while (newColumn == -1 && !base.IsReadOnly)
								{
									if (--newItem < 0)
									{
										newItem = tmpItem;
										break;
									}
									newColumn = GetFirstTabColumnIndexFromIndex(newItem);
								}
								if (newItem < 0) return;
							}
							else
							{
								newColumn = PreviousColumnTabStop;
							}
							// This mirrors the forward case: it keeps the column and steps one row
							// up if the row has not changed yet and is not row 0.
							if (newColumn < 0)
							{
								newColumn = (columnDisplayIndex == -1 ? FirstColumnVisibleDisplayIndex : columnDisplayIndex);
								if (newItem == itemIndex && newItem > 0) newItem--;
							}
						}
						break;
					// Ctrl+Left jumps to the first visible column. Otherwise the loop scans left
					// past hidden columns, so display index 3 with column 2 hidden lands on 1.
					// Running past the first column offers the key to the checkbox and the row
					// detail, then wraps to the previous row's last visible column.
					case Key.Left:
						if (control) newColumn = FirstColumnVisibleDisplayIndex;
						else
						{
							newColumn--;
							for (;newColumn >= 0; newColumn--)
							{
								DataGridColumn column = base.ColumnFromDisplayIndex(newColumn);
								if (column.IsVisible) break;
							}
							if (newColumn < 0)
							{
								OnNavigateToIsSelectedCheckBox(e);
								if (e.Handled) return;
								OnNavigateKeyDownToDataGridRowDetail(e);
								if (e.Handled) return;
								if (--newItem < 0) return;
								newColumn = InternalColumns.LastVisibleDisplayIndex;
							}
						}
						break;
					case Key.Right:
						// Ctrl+Right jumps to the last visible column, and Max keeps the result at
						// 0 or above.
						if (control) newColumn = Lanlavik.Math.Max(0, InternalColumns.LastVisibleDisplayIndex);
						else
						{
							newColumn++;
							for (;newColumn < Columns.Count; newColumn++)
							{
								DataGridColumn column = base.ColumnFromDisplayIndex(newColumn);
								if (column.IsVisible) break;
							}
							// Running past the last column on the last cell of the item being
							// added wraps to column 0 and one row back. Otherwise the checkbox and
							// the row detail get the key, and then it wraps to the next row's
							// first visible column. On the last row the method returns without
							// navigating.
							if (newColumn >= base.Columns.Count)
							{
								if (IsAddingNewItem)
								{
									object currentAddItem = base.EditableItems.CurrentAddItem;
									DataGridCellInfo tmpSelectedCell = base.CurrentCell;
									if (currentAddItem.Equals(tmpSelectedCell.Item) && IsLastRow && IsLastTabColumn)
									{
										newColumn = 0;
										if (--newItem < 0) return;
										break;
									}
								}
								OnNavigateToIsSelectedCheckBox(e);
								if (e.Handled) return;
								OnNavigateKeyDownToDataGridRowDetail(e);
								if (e.Handled) return;
								if (++newItem == base.Items.Count) return;
								newColumn = FirstColumnVisibleDisplayIndex;
							}
						}
						break;
					// Ctrl+Up goes to row 0 after the checkbox has had its chance. Plain Up moves
					// back by CalculateNavigationStep rows, and a result below 0 returns
					// unhandled.
					case Key.Up:
						if (control)
						{
							OnNavigateToIsSelectedCheckBox(e);
							if (e.Handled) return;
							newItem = 0;
						}
						else
						{
							OnNavigateToIsSelectedCheckBox(e);
							if (e.Handled) return;
							OnNavigateKeyDownToDataGridRowDetail(e);
							if (e.Handled) return;
							// When focus is on the checkbox and there is no current column, the
							// target column becomes the first visible one.
							if (newColumn < 0)
							{
								if (readOnlyCheckBoxFocused)
								{
									newColumn = FirstColumnVisibleDisplayIndex;
								}
							}

							newItem -= this.CalculateNavigationStep();
							if (newItem < 0) return;
						}
						break;
					// Home and End change only the column and keep the row.
					case Key.Home:
						newColumn = FirstColumnVisibleDisplayIndex;
						break;
					case Key.End:
						newColumn = Lanlavik.Math.Max(0, InternalColumns.LastVisibleDisplayIndex);
						break;
					// Enter, Down and every key not matched above share this branch. Ctrl goes to
					// the last row (0 when the grid is empty), and otherwise the row moves forward
					// by CalculateNavigationStep.
					case Key.Enter:
					case Key.Down:
					default:
						if (control)
						{
						    OnNavigateToIsSelectedCheckBox(e);
                            if (e.Handled) return;
							newItem = Lanlavik.Math.Max(0 ,Items.Count - 1);
						}
						else
						{
							OnNavigateToIsSelectedCheckBox(e);
                            if (e.Handled) return;
							OnNavigateKeyDownToDataGridRowDetail(e);
							if (e.Handled) return;
							if (newColumn < 0)
							{
								if (readOnlyCheckBoxFocused)
								{
									newColumn = FirstColumnVisibleDisplayIndex;
								}
							}

							newItem += this.CalculateNavigationStep();
							// Stepping past the last item returns without navigating.
							if (newItem >= Items.Count) return;
						}
						break;
				}
				// _countNavigatingKey counts only the keys that actually reach NavigateTo.
				_countNavigatingKey++;
				NavigateTo(newColumn, newItem, raiseError, e);
			}
			finally
			{
				// The finally block clears the flag on every early return and on any exception.
				_inNavigateKeyDown = false;
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void OnNavigateKeyDownToDataGridRowDetail(KeyEventArgs e)
		{
			// Runs only when the grid shares behaviour with its row detail and
			// _forceNavigateKeyDown is not set. A grid with a RowDetailsTemplate acts as the
			// parent and can move into a nested grid. A grid without one acts as a possible nested
			// grid and can move out to its parent.
			if (!_forceNavigateKeyDown && this.IsDataGridInRowDetailAndParentShareCommonBehavior)
			{
				if (this.RowDetailsTemplate != null)
				{
					DataGridRow slveparentrow = null;
					// Up, Left and Shift+Tab look at the details of the previous row, which sit
					// above the current row. Down, Enter, Right and plain Tab look at the selected
					// row's own details. Shift+Tab has to be tested before the plain Tab case.
					if (e.Key == Key.Up || e.Key == Key.Left || (e.Key == Key.Tab && (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift))
					{
						if (this.SelectedIndex > 0)
						{
							slveparentrow = ExtendedDataGridUtils.GetRow(this, SelectedIndex - 1);
						}
					}
					else if (e.Key == Key.Down || e.Key == Key.Enter || e.Key == Key.Right || e.Key == Key.Tab)
					{
						slveparentrow = ExtendedDataGridUtils.GetRow(this, SelectedItem);
					}

					if (slveparentrow != null && slveparentrow.DetailsPresenter != null)
					{
						ExtendedDataGrid detailParentDataGrid = slveparentrow.DetailsPresenter.DetailsElement as ExtendedDataGrid;
						if (detailParentDataGrid != null && detailParentDataGrid.Items.Count > 0)
						{
							// When the nested grid has no selection yet, focus enters it. Before
							// that, Up and Left move this grid back one row when possible. Up then
							// lands on the nested grid's last row in this grid's current column
							// display index, and Left lands on the nested grid's last visible
							// column.
							if (detailParentDataGrid.SelectedItem == null)
							{
								if (e.Key == Key.Up || e.Key == Key.Left)
								{
									if (this.SelectedIndex > 0)
									{
										this.NavigateTo(this.CurrentColumn.DisplayIndex, this.SelectedIndex - 1, true, e);
									}

									if (e.Key == Key.Up)
									{
										detailParentDataGrid.NavigateTo(this.CurrentColumn.DisplayIndex, detailParentDataGrid.Items.Count - 1, true, e);
									}
									else
									{
										detailParentDataGrid.NavigateTo(detailParentDataGrid.InternalColumns.LastVisibleDisplayIndex, detailParentDataGrid.Items.Count - 1, true, e);
									}
								}
								else if (e.Key == Key.Down || e.Key == Key.Enter || e.Key == Key.Tab)
								{
									if (e.Key == Key.Tab)
									{
										if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
										{
											// Shift+Tab enters the nested grid only from the first
											// tab column. The force flag makes the nested grid
											// skip its own row-detail redirection while it moves
											// to its last row's last tab column.
											if (this.IsFirstTabColumn)
											{
												if (this.SelectedIndex > 0)
												{
													this.NavigateTo(this.CurrentColumn.DisplayIndex, this.SelectedIndex - 1, true, e);
												}

												detailParentDataGrid._forceNavigateKeyDown = true;
												try
												{
													detailParentDataGrid.NavigateTo(detailParentDataGrid.GetLastTabColumnIndexFromIndex(detailParentDataGrid.Items.Count - 1), detailParentDataGrid.Items.Count - 1, true, e);
												}
												finally
												{
													detailParentDataGrid._forceNavigateKeyDown = false;
												}
											}
										}
										else
										{
                                            // Tab enters the nested grid's first row only from the
                                            // last tab column. In every case the key is still
                                            // marked handled below.
                                            if (this.IsLastTabColumn)
											{
												detailParentDataGrid.NavigateTo(detailParentDataGrid.GetFirstTabColumnIndexFromIndex(0), 0, true, e);
											}
										}
									}
									else
									{
										// Down and Enter go to the nested grid's first row in this
										// grid's current column display index.
										detailParentDataGrid.NavigateTo(this.CurrentColumn.DisplayIndex, 0, true, e);
									}
								}
								else if (e.Key == Key.Right)
								{
									detailParentDataGrid.NavigateTo(detailParentDataGrid.FirstColumnVisibleDisplayIndex, 0, true, e);
								}
							}
							else
							{
								// A nested grid that already has a selection receives the key
								// through its own OnNavigateKeyDown. The force flag keeps that
								// grid from immediately handing the key back out.
								try
								{
									detailParentDataGrid._forceNavigateKeyDown = true;
									detailParentDataGrid.OnNavigateKeyDown(e);
								}
								finally
								{
									detailParentDataGrid._forceNavigateKeyDown = false;
								}
							}

							// The key is consumed whenever a nested grid with items was found,
							// even if no branch moved focus.
							e.Handled = true;
							return;
						}
					}
				}
				else
				{
                    // skipScrollUp marks a key that would leave this grid's edge: Down or Enter on
                    // the last row, Up on the first row, Tab on the last cell, Shift+Tab on the
                    // first cell, Right on the last column of the last row, or Left on the first
                    // column of the first row.
                    bool skipScrollUp = false;
					if (e.Key == Key.Down || e.Key == Key.Enter)
					{
                        skipScrollUp = (this.SelectedIndex == this.Items.Count - 1);
					}
					else if (e.Key == Key.Up)
					{
                        skipScrollUp = (this.SelectedIndex == 0);
					}
					else if (e.Key == Key.Tab)
					{
						if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
						{
							skipScrollUp = (this.SelectedIndex == 0 && this.IsFirstTabColumn);
						}
						else
						{
							skipScrollUp = (this.SelectedIndex == this.Items.Count - 1 && this.IsLastTabColumn);
						}
					}
					else if (e.Key == Key.Right)
					{
						skipScrollUp = (this.IsLastColumn && this.SelectedIndex == this.Items.Count - 1);
					}
					else if (e.Key == Key.Left)
					{
						skipScrollUp = (this.IsFirstColumn && this.SelectedIndex == 0);
					}

					if (skipScrollUp)
					{
						// A DataGridDetailsPresenter as TemplatedParent shows that this grid is
						// hosted in a row detail. The parent grid is reached through the
						// presenter's row owner.
						DataGridDetailsPresenter dp = this.TemplatedParent as DataGridDetailsPresenter;
						if (dp != null)
						{
							// need to move up
							ExtendedDataGrid parentDataGrid = dp.DataGridRowOwner.DataGridOwner as ExtendedDataGrid;
							if (parentDataGrid != null)
							{
								parentDataGrid._forceNavigateKeyDown = true;
								try
								{
									// Up reselects the parent's current row using this grid's
									// current column display index. Left does the same with this
									// grid's last visible index, but only when the parent row is
									// above 0. Right goes to the parent's next row when one
									// exists.
									if (e.Key == Key.Up)
									{
										parentDataGrid.NavigateTo(this.CurrentColumn.DisplayIndex, parentDataGrid.SelectedIndex, true, e);
									}
									else if (e.Key == Key.Left)
									{
										if (parentDataGrid.SelectedIndex > 0)
										{
											parentDataGrid.NavigateTo(this.InternalColumns.LastVisibleDisplayIndex, parentDataGrid.SelectedIndex, true, e);
										}
									}
									else if (e.Key == Key.Right)
									{
										if (parentDataGrid.SelectedIndex < parentDataGrid.Items.Count - 1)
										{
											parentDataGrid.NavigateTo(this.FirstColumnVisibleDisplayIndex, parentDataGrid.SelectedIndex + 1, true, e);
										}
									}
									else if (e.Key == Key.Tab)
									{
										// Shift+Tab moves to the last tab column of the parent's
										// current row when that row is above 0. Tab forwards the
										// key to the parent's OnNavigateKeyDown only when the
										// parent has a later row.
										if ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
										{
											if (parentDataGrid.SelectedIndex > 0)
											{
												parentDataGrid.NavigateTo(parentDataGrid.GetLastTabColumnIndexFromIndex(parentDataGrid.SelectedIndex), parentDataGrid.SelectedIndex, true, e);
											}
										}
										else
										{
											if (parentDataGrid.SelectedIndex < parentDataGrid.Items.Count - 1)
											{
												parentDataGrid.OnNavigateKeyDown(e);
											}
										}
									}
									else
									{
										// Down and Enter reach this branch and are replayed on the
										// parent. The force flag stops the parent from sending the
										// key back into this grid.
										parentDataGrid.OnNavigateKeyDown(e);
									}
								}
								finally
								{
									parentDataGrid._forceNavigateKeyDown = false;
								}

								// Once a parent grid is found the key counts as handled, even when
								// the edge checks above prevented any move.
								e.Handled = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Calls the base DataGrid's non-public ScrollCellIntoView through reflection. The
		/// MethodInfo is looked up on the first call and cached in _scrollCellIntoView for later
		/// calls.
		/// </summary>
		private void ScrollCellIntoView(object nextItem, Microsoft.Windows.Controls.DataGridColumn nextColumn)
		{
			if (_scrollCellIntoView == null)
			{
				_scrollCellIntoView = typeof(Microsoft.Windows.Controls.DataGrid).GetMethod("ScrollCellIntoView", BindingFlags.NonPublic | BindingFlags.Instance);
			}
			_scrollCellIntoView.Invoke(this, new object[] { nextItem, nextColumn });
		}

		/// <summary>
		/// Maps arrow keys to a direction for PredictFocus. Any other key, Tab included, maps to
		/// Down.
		/// </summary>
		private static FocusNavigationDirection KeyToTraversalDirection(Key key)
		{
			switch (key)
			{
				case Key.Left:
					return FocusNavigationDirection.Left;
				case Key.Right:
					return FocusNavigationDirection.Right;
				case Key.Up:
					return FocusNavigationDirection.Up;
				case Key.Down:
				default:
					return FocusNavigationDirection.Down;
			}
		}

		/// <summary>
		/// Runs after focus has moved, and only when the focused cell belongs to this grid.
		/// Selection follows the focused cell when the row changed or there was no old cell,
		/// provided the Control key is ignored or the event is a key event without Control. Editing
		/// restarts when the grid was editing and focus stayed in the same row on a cell that is
		/// not editing and is not the placeholder.
		/// </summary>
		private void SelectAndEditOnFocusMove(
			System.Windows.RoutedEventArgs e,
			DataGridCell oldCell,
			bool wasEditing,
			bool allowsExtendSelect,
			bool ignoreControlKey)
		{
			DataGridCell cellNowFocused = this.GetCellForSelectAndEditOnFocusMove();
			if (cellNowFocused != null && cellNowFocused.DataGridOwner == this)
			{
				KeyEventArgs kbArgs = e as KeyEventArgs;
				if (ignoreControlKey || (kbArgs != null && ((kbArgs.KeyboardDevice.Modifiers & ModifierKeys.Control) == 0)))
				{
					// Row change is tested with Equals here, while the edit test below compares
					// the row items by reference.
					if (oldCell == null || !(cellNowFocused.RowDataItem).Equals(oldCell.RowDataItem))
					{
						this.HandleSelectionForCellInput(cellNowFocused, false, allowsExtendSelect, false);
					}
				}

				if (wasEditing && oldCell != null &&
					!cellNowFocused.IsEditing &&
					!(cellNowFocused.RowDataItem).Equals(CollectionView.NewItemPlaceholder) &&
					oldCell.RowDataItem == cellNowFocused.RowDataItem)
				{
					this.BeginEdit(e);
				}
			}
		}

		/// <summary>
		/// Returns the focused cell itself. When focus is on an element inside the current cell
		/// container, such as an editor, that container is returned instead, and otherwise the
		/// result is null.
		/// </summary>
		private DataGridCell GetCellForSelectAndEditOnFocusMove()
		{
			DataGridCell cellNowFocused = Keyboard.FocusedElement as DataGridCell;
			if (cellNowFocused == null && this.CurrentCellContainerFromBase != null && this.CurrentCellContainerFromBase.IsKeyboardFocusWithin)
			{
				cellNowFocused = CurrentCellContainerFromBase;
			}

			return cellNowFocused;
		}

		#endregion Navigation

		#region Visual Modifications

		/// <summary>
		/// Returns early, leaving the flag unset so a later call can try again, when the slave has
		/// no columns, is already synchronized or is still initializing. Slave columns are walked
		/// in order while countMaster tracks the master column each one lines up with.
		/// </summary>
		protected internal static void InitializeColumnsSynchronization(ExtendedDataGrid master, ExtendedDataGrid slave)
		{
			int countMaster = 0;

			if (slave.Columns.Count == 0)
			{
				return;
			}

			if (slave._isColumnSynchronisationEnabled)
			{
				return;
			}

			if (slave.IsInitializing)
			{
				return;
			}
			// If any slave column spans several master columns, display-index binding is turned
			// off for every slave column, because indices can no longer map one to one.
			bool canSynchronizeDisplayIndex = true;
			for (int i = 0; i < slave.Columns.Count; i++)
			{
				if (GetColumnSpan(slave.Columns[i]) > 1)
				{
					canSynchronizeDisplayIndex = false;
					break;
				}
			}

			for (int i = 0; i < slave.Columns.Count; i++)
			{
				// The slave's lookup flag comes from HasDisplayIndexes, while master lookups
				// always pass true.
				DataGridColumn childColumn = slave.GetColumnByIndex(i, HasDisplayIndexes(slave));
				int colSpan = GetColumnSpan(childColumn);
				// When the master runs out of columns, the remaining slave columns get no
				// bindings. For example, with 3 master columns and slave spans of 2, 1 and 1, the
				// third slave column stays unbound.
				if (countMaster >= master.Columns.Count)
				{
					break;
				}

				if (colSpan <= 1)
				{
					DataGridColumn parentColumn = master.GetColumnByIndex(countMaster, true);
					if (slave.SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsWidth))
					{
						// The converter receives, in this order, the master column's ActualWidth,
						// the slave's MasterDataGridFirstColumnDelta and the master column's
						// Visibility, with the slave column and the slave grid passed as its
						// parameter. The order must match what the converter reads.
						MultiBinding widthMultiBinding = new MultiBinding();
						widthMultiBinding.Converter = WidthWithoutColspanConverter;
						widthMultiBinding.ConverterParameter = new object[] { childColumn, slave };

						Binding widthBinding = new Binding
						{
							Source = parentColumn,
							Path = new PropertyPath(DataGridColumn.ActualWidthProperty)
						};
						widthMultiBinding.Bindings.Add(widthBinding);
						widthBinding = new Binding
						{
							Source = slave,
							Path = new PropertyPath(ExtendedDataGrid.MasterDataGridFirstColumnDeltaProperty)
						};
						widthMultiBinding.Bindings.Add(widthBinding);
						widthBinding = new Binding
						{
							Source = parentColumn,
							Path = new PropertyPath(DataGridColumn.VisibilityProperty)
						};
						widthMultiBinding.Bindings.Add(widthBinding);

						BindingOperations.SetBinding(childColumn, DataGridColumn.WidthProperty, widthMultiBinding);
					}

					if (slave.SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsVisibility))
					{
						MultiBinding visibilityMultiBinding = new MultiBinding();
						visibilityMultiBinding.Converter = ColumnVisibilityConverter;
						// The converter parameter records whether the slave is the master's
						// OverColumnsContent.
						visibilityMultiBinding.ConverterParameter = new object[] { master.OverColumnsContent == slave };

						Binding columnBinding = new Binding(IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty.Name)
						{
							Source = master
						};
						visibilityMultiBinding.Bindings.Add(columnBinding);
						columnBinding = new Binding(DataGridColumn.VisibilityProperty.Name)
						{
							Source = parentColumn
						};
						visibilityMultiBinding.Bindings.Add(columnBinding);

						BindingOperations.SetBinding(childColumn, FunctionManager.OverrideVisibilityProperty, visibilityMultiBinding);
					}

					if (slave.SynchronizeElement(MasterDataGridSynchronizationOptions.OverrideRightType))
					{
						// TwoWay mode lets a right-type override on either column flow to the
						// other.
						Binding rightTypeOverrideBinding = new Binding
						{
							Mode = BindingMode.TwoWay,
							Source = parentColumn,
							Path = new PropertyPath(Lanlavik.Windows.Rights.FunctionManager.OverrideRightTypeProperty)
						};
						BindingOperations.SetBinding(childColumn, Lanlavik.Windows.Rights.FunctionManager.OverrideRightTypeProperty, rightTypeOverrideBinding);
					}

					if (canSynchronizeDisplayIndex && slave.SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsDisplayIndex))
					{
						// OneWay mode copies the master's DisplayIndex into
						// InternalDisplayIndexOnColumnProperty rather than into the slave's
						// DisplayIndex.
						Binding displayIndexBinding = new Binding
						{
							Mode = BindingMode.OneWay,
							Source = parentColumn,
							Path = new PropertyPath(DataGridColumn.DisplayIndexProperty)
						};

						BindingOperations.SetBinding(childColumn, ExtendedDataGrid.InternalDisplayIndexOnColumnProperty, displayIndexBinding);
					}

					countMaster++;
				}
				else
				{
					if (slave.SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsWidth))
					{
						// For a spanning column the delta comes first, followed by three bindings
						// for each spanned master column: ActualWidth, Visibility and the column
						// itself. A span of 2 therefore gives the converter 7 values, and the
						// result goes to InternalWidthOnColumnProperty.
						MultiBinding widthMultiBinding = new MultiBinding();
						widthMultiBinding.Converter = WidthWithColspanConverter;
						widthMultiBinding.ConverterParameter = new object[] { childColumn, slave };

						Binding widthBinding = new Binding
						{
							Source = slave,
							Path = new PropertyPath(ExtendedDataGrid.MasterDataGridFirstColumnDeltaProperty)
						};
						widthMultiBinding.Bindings.Add(widthBinding);
						for (int j = 0; j < colSpan; j++)
						{
							DataGridColumn parentColumn = master.GetColumnByIndex(countMaster + j, true);

							widthBinding = new Binding
							{
								Source = parentColumn,
								Path = new PropertyPath(DataGridColumn.ActualWidthProperty)
							};
							widthMultiBinding.Bindings.Add(widthBinding);
							widthBinding = new Binding
							{
								Source = parentColumn,
								Path = new PropertyPath(DataGridColumn.VisibilityProperty)
							};
							widthMultiBinding.Bindings.Add(widthBinding);
							widthBinding = new Binding
							{
								Source = parentColumn
							};
							widthMultiBinding.Bindings.Add(widthBinding);
						}

						BindingOperations.SetBinding(childColumn, ExtendedDataGrid.InternalWidthOnColumnProperty, widthMultiBinding);
					}
					if (slave.SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsVisibility))
					{
						MultiBinding visibilityMultiBinding = new MultiBinding();
						visibilityMultiBinding.Converter = ColumnVisibilityConverter;
						// The group-hidden flag comes first, followed by the Visibility of each
						// spanned master column.
						visibilityMultiBinding.ConverterParameter = new object[] { master.OverColumnsContent == slave };

						Binding columnBinding = new Binding
						{
							Source = master,
							Path = new PropertyPath(IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty)
						};
						visibilityMultiBinding.Bindings.Add(columnBinding);
						for (int j = 0; j < colSpan; j++)
						{
							DataGridColumn parentColumn = master.GetColumnByIndex(countMaster + j, true);
							columnBinding = new Binding
							{
								Source = parentColumn,
								Path = new PropertyPath(DataGridColumn.VisibilityProperty)
							};
							visibilityMultiBinding.Bindings.Add(columnBinding);
						}

						BindingOperations.SetBinding(childColumn, FunctionManager.OverrideVisibilityProperty, visibilityMultiBinding);
					}

					// The master position advances by the span, so the next slave column lines up
					// after the last spanned master column.
					countMaster += colSpan;
				}
			}
            
			// Set only after every binding is in place, so a second call returns at once.
			slave._isColumnSynchronisationEnabled = true;
		}

		/// <summary>
		/// Returns true if all columns have a DisplayIndex != -1
		/// </summary>
		private static bool HasDisplayIndexes(ExtendedDataGrid grid)
		{
			// A grid with no columns also yields true.
			bool result = true;

			foreach (DataGridColumn column in grid.Columns)
			{
				if (column.DisplayIndex == -1)
				{
					result = false;
					break;
				}
			}

			return result;
		}
		#endregion Visual Modifications
		#region Synchronization

		/// <summary>
		/// When group descriptions change, RowHeaderWidth is coerced again on this grid and, when
		/// it has one, on its master grid.
		/// </summary>
		private void MasterDataGrid_GroupDescription_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
				this.CoerceValue(DataGrid.RowHeaderWidthProperty);
				if (this.MasterDataGridObject != null)
				{
					this.MasterDataGridObject.CoerceValue(DataGrid.RowHeaderWidthProperty);
				}
		}
		#endregion Synchronization

		#region Methods Dependency properties
		#region MasterDataGridOptionsProperty

		#region MasterDataGridOptionsPropertyChanged

		/// <summary>
		/// A change to the synchronization options rebuilds the bindings unless the grid is still
		/// initializing.
		/// </summary>
		private static void MasterDataGridOptionsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid sharedDataGrid = sender as ExtendedDataGrid;
			if (sharedDataGrid != null && !sharedDataGrid.IsInitializing)
			{
				sharedDataGrid.InitializeSynchronisation();
			}
		}
		#endregion MasterDataGridOptionsPropertyChanged
		#endregion MasterDataGridOptionsProperty
		#endregion

		#region Initialisation synchronisation


		/// <summary>
		/// Initialise synchronisation if master is defined
		/// </summary>
		private void InitializeSynchronisation()
		{
				// Existing column, collection view, frozen-count and scroll synchronization is
				// removed first. When both option groups below select column synchronization, the
				// second InitializeColumnsSynchronization call finds the flag already set by the
				// first and returns, unless the first one returned early.
				if (this.MasterDataGridObject != null)
				{
					DisableColumnsSynchronization(this);
					DisableCollectionViewSynchronization(this.MasterDataGridObject);
					DisableFrozenColumnCountSynchronization(this);
					DisableScrollSynchronization(this.MasterDataGridObject, this);

					if (SynchronizeElement(MasterDataGridSynchronizationOptions.HorizontalScroll) ||
						SynchronizeElement(MasterDataGridSynchronizationOptions.VerticalScroll))
					{
						InitializeScrollSynchronization(this.MasterDataGridObject, this);
					}

					if (SynchronizeElement(MasterDataGridSynchronizationOptions.SortColumns) ||
						SynchronizeElement(MasterDataGridSynchronizationOptions.GroupColumns) ||
						SynchronizeElement(MasterDataGridSynchronizationOptions.CurrentIndex))
					{
						InitializeCollectionViewSynchronisation(this.MasterDataGridObject);
						InitializeColumnsSynchronization(this.MasterDataGridObject, this);
					}

					if (SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsDisplayIndex) ||
						SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsVisibility) ||
						SynchronizeElement(MasterDataGridSynchronizationOptions.ColumnsWidth) ||
						SynchronizeElement(MasterDataGridSynchronizationOptions.OverrideRightType) ||
						SynchronizeElement(MasterDataGridSynchronizationOptions.SortColumns))
					{
						InitializeColumnsSynchronization(this.MasterDataGridObject, this);
					}

					if (SynchronizeElement(MasterDataGridSynchronizationOptions.FrozenColumnCount))
					{
						InitializeFrozenColumnCountSynchronization(this.MasterDataGridObject, this);
					}
				}
		}

		/// <summary>
		/// Undoes only the column and scroll synchronization, with scrolling undone against the old
		/// master passed in.
		/// </summary>
		private void DisableSynchronisation(ExtendedDataGrid oldMasterDataGrid)
		{
			DisableColumnsSynchronization(this);
			DisableScrollSynchronization(oldMasterDataGrid, this);
		}
		#endregion Initialisation synchronisation;
	}
}
