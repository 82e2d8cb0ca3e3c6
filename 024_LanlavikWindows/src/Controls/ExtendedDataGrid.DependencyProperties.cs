/*
 * Supplies the change, coerce and helper callbacks behind the extended data grid's dependency
 * properties, plus a few lazily built members. Many change callbacks only re-coerce another
 * property, such as IsReadOnly, ColumnsSettingsVisibility, CurrentRowInSelection or
 * RowHeaderWidth, so a value derived from several inputs is recomputed whenever one of them
 * changes. The coerce callbacks for SelectedItem and CanUserAddRows wrap the base grid's own
 * callbacks and add commit or cancel of pending edits. The IsReadOnly coercion adds rules from
 * selection locking, grouped typing and the columns' own read-only state. The remaining members
 * turn cell clicks into the grid's double-click event, check column drags, map sort descriptions
 * onto column sort directions, decide row selectability by reflection, and pass the data context
 * on to the footer, header, column groups and columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using DataGridEditingUnit = Microsoft.Windows.Controls.DataGridEditingUnit;
using DataGridHelper = Microsoft.Windows.Controls.DataGridHelper;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;
using DataGridSelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;


namespace Lanlavik.Windows.Controls
{
	public partial class ExtendedDataGrid : Microsoft.Windows.Controls.DataGrid, Lanlavik.Windows.Rights.IComponentFunction, Lanlavik.Windows.Input.ICommandSourceList, IContextMenuInternal
	{
		#region FreezableElementsBehaviorOnLoadingFormatState
		/// <summary>
		/// Refreshes the information rows only when the format-state loading flag returns to false.
		/// While the flag is true, nothing is refreshed here, so the refresh waits until loading
		/// ends.
		/// </summary>
		static void IsLoadingFormatStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid extendedDataGrid = ((ExtendedDataGrid)obj);
			if ((bool)e.NewValue == false)
			{
				ExtendedDataGridUtils.RefreshInformationRows(extendedDataGrid);
			}
		}
		#endregion
		/// <summary>
		/// Returns the default view of ItemsSource only when that view is an
		/// ExtendedListCollectionView. It returns null when ItemsSource is null or its default view
		/// is of another type. GetDefaultView is called once for the type test and once more for
		/// the cast.
		/// </summary>
		private Lanlavik.Windows.Data.ExtendedListCollectionView ItemsSourceAsListCollectionView
		{
			get
			{
				if (ItemsSource != null &&
					System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource) is Lanlavik.Windows.Data.ExtendedListCollectionView)
				{
					return (Lanlavik.Windows.Data.ExtendedListCollectionView)
						System.Windows.Data.CollectionViewSource.GetDefaultView(ItemsSource);
				}
				return null;
			}
		}
		/// <summary>
		/// Hides the base MouseDoubleClick. This event is raised only by HandleDoubleClick, with
		/// rebuilt event args and the grid as sender.
		/// </summary>
		public new event System.Windows.Input.MouseButtonEventHandler MouseDoubleClick;
		/// <summary>
		/// Turns two presses on the same cell into this grid's MouseDoubleClick, and does nothing
		/// when no handler is attached. A press with ClickCount 1 records the cell weakly in
		/// _lastCellClick. A press with ClickCount 2 fires the event only if the recorded cell is
		/// this same cell. Example: the first press lands on cell A and the second on cell B within
		/// the double-click time; B arrives with ClickCount 2 while A is recorded, so nothing
		/// fires. The method is static, so one record is shared by every grid.
		/// </summary>
		static void HandleDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			Microsoft.Windows.Controls.DataGridCell cell = (Microsoft.Windows.Controls.DataGridCell)sender;
			ExtendedDataGrid extendedDataGrid = (cell.DataGridOwner as ExtendedDataGrid);
			if (extendedDataGrid != null && extendedDataGrid.MouseDoubleClick != null)
			{
				if (e.ClickCount == 1)
				{
					_lastCellClick = new System.WeakReference(cell);
				}
				else if (e.ClickCount == 2)
				{
					// If the recorded cell has been collected, Target is null and the comparison
					// fails, so no event fires.
					if (_lastCellClick != null && object.Equals(cell, _lastCellClick.Target))
					{
						// contruction à la main du messageEvent
						MouseButtonEventArgs createdEvent = new
							MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton, e.StylusDevice)
						{
							// The new args carry the grid's routed MouseDoubleClickEvent and the
							// original source of the press. RoutedEventArgsHelper then marks the
							// grid as the override source.
							RoutedEvent = MouseDoubleClickEvent,
							Source = e.OriginalSource
						};
						Lanlavik.Windows.Data.RoutedEventArgsHelper.SetOverrideSource(createdEvent, extendedDataGrid);
						// Invokes the delegate directly instead of raising a routed event, so only
						// handlers attached to this event field run and nothing bubbles.
						extendedDataGrid.MouseDoubleClick(extendedDataGrid, createdEvent);
					}
					// Cleared after every second press, whether it matched or not. A press with
					// ClickCount 3 matches neither branch and fires nothing.
					_lastCellClick = null;
				}
			}
		}
		#region IsDataGridInRowDetailAndParentShareCommonBehavior DependencyProperty
		/// <summary>
		/// Une valeur booléenne pour savoir si cette datagrid a besoin de partager ext rapporter certaines valeurs avec sa datagrid paernte
		/// </summary>
		public bool IsDataGridInRowDetailAndParentShareCommonBehavior
		{
			get { return (bool)GetValue(IsDataGridInRowDetailAndParentShareCommonBehaviorProperty); }
			set { SetValue(IsDataGridInRowDetailAndParentShareCommonBehaviorProperty, value); }
		}
		#endregion
		#region context menus
		/// <summary>
		/// Permet de récupérer la contextmenu privée de cette grille
		/// </summary>
		internal ContextMenu ContextMenuInternal
		{
			get
			{
				// Built lazily on first access: the theme resource is fetched, then
				// BuildContextualActionsOfMyOwn adds this grid's actions to it. If the resource is
				// missing or is not a ContextMenu, the field stays null, and the next access tries
				// the lookup and the build again.
				if (_contextMenuInternal == null)
				{
					_contextMenuInternal = Lanlavik.Windows.Themes.ThemeHelper.FindResource("ExtendedDataGridContextMenu") as ContextMenu;
					BuildContextualActionsOfMyOwn();
				}
				return _contextMenuInternal;
			}
		}
		/// <summary>
		/// Impléméentation explicite de l'accès au ContextMenu privée
		/// </summary>
		ContextMenu IContextMenuInternal.ContextMenuInternal
		{
			// Forwards to the internal property, so the lazy creation also happens when the menu
			// is reached through the interface.
			get { return ContextMenuInternal; }
		}
		#endregion

		internal Type TypeOfBoundElement
		{
			get
			{
				// Infers the element type from the first generic argument found on the source
				// collection's runtime type or its base types. Example:
				// ObservableCollection<Customer> gives Customer. A non-generic class deriving from
				// List<Order> gives Order after one step up. The result is cached in
				// _typeOfBoundElement; if no generic type is found, it stays null and the search
				// runs again on the next access.
				if (_typeOfBoundElement == null && Items.SourceCollection != null)
				{
					Type sourceType = Items.SourceCollection.GetType();
					do
					{
						Type[] genericArguments = sourceType.GetGenericArguments();
						if (genericArguments.Length > 0)
						{
							_typeOfBoundElement = genericArguments[0];
							break;
						}
						sourceType = sourceType.BaseType;
					} while (sourceType != null);
				}
				return _typeOfBoundElement;
			}
		}

		/// <summary>
		/// Copies the dev-mode value into DebugMode, which adds or removes the debug column through
		/// its own callback, then invalidates the visual.
		/// </summary>
		private static void OnIsDevModePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid dataGrid = sender as ExtendedDataGrid;
			if (dataGrid != null)
			{
				dataGrid.DebugMode = (bool)e.NewValue;
				dataGrid.InvalidateVisual();
			}
		}

		#region DebugMode DependencyProperty

		/// <summary>
		/// permet d'activer un mode de debug de cette grille
		/// </summary>
		public bool DebugMode
		{
			get { return (bool)GetValue(DebugModeProperty); }
			set { SetValue(DebugModeProperty, value); }
		}


		/// <summary>
		/// When set to true, adds the IsSelected debug column, but only if the grid is already
		/// loaded. When set to false, removes the column and drops the cached instance, so the next
		/// enable builds a new one.
		/// </summary>
		private static void OnDebugModePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid dataGrid = sender as ExtendedDataGrid;
			if (dataGrid != null)
			{
				if ((bool)e.NewValue == true)
				{
					//creation de la colonne debug
					if (dataGrid.IsLoaded)
					{
						dataGrid.Columns.Add(dataGrid.DebugIsSelectedColumn);
					}
				}
				else
				{
					dataGrid.Columns.Remove(dataGrid.DebugIsSelectedColumn);
					dataGrid._debugIsSelectedColumn = null;
				}
				dataGrid.DebugMode = (bool)e.NewValue;
			}
		}
		/// <summary>
		/// Builds lazily a check box column headed "IsSelected". Through a DataLink it is bound to
		/// each row item's IsSelected, and FunctionManager gives it a ReadOnly override right type,
		/// so it displays selection without editing it.
		/// </summary>
		protected ExtendedDataGridCheckBoxColumn DebugIsSelectedColumn
		{
			get
			{
				if (_debugIsSelectedColumn == null)
				{
					Lanlavik.Windows.Data.DataLink dataLink = new Lanlavik.Windows.Data.DataLink("IsSelected");
					_debugIsSelectedColumn = new ExtendedDataGridCheckBoxColumn() { Header = "IsSelected" };
					_debugIsSelectedColumn.Binding = dataLink.GetBinding(_debugIsSelectedColumn);
					Lanlavik.Windows.Rights.FunctionManager.SetOverrideRightType(_debugIsSelectedColumn, Lanlavik.Rights.RightType.ReadOnly);
				}
				return _debugIsSelectedColumn;
			}
		}
		#endregion
		#region IsSettingsColumnFormVisible DependencyProperty

		public bool IsSettingsColumnFormVisible
		{
			get { return (bool)GetValue(IsSettingsColumnFormVisibleProperty); }
			set { SetValue(IsSettingsColumnFormVisibleProperty, value); }
		}

		/// <summary>
		/// The coerced value of ColumnsSettingsVisibility depends on this flag, so it is coerced
		/// again here.
		/// </summary>
		static void IsSettingsColumnFormVisiblePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid extendedDataGrid = (ExtendedDataGrid)sender;
			extendedDataGrid.CoerceValue(ColumnsSettingsVisibilityProperty);
		}
		#endregion
		#region ColumnsSettingsVisibility DependencyProperty

		/// <summary>
		/// Obtient ou définit la visibilité de la fenêtre de paramétrage des colonnes
		/// </summary>
		public System.Windows.Visibility ColumnsSettingsVisibility
		{
			get { return (System.Windows.Visibility)GetValue(ColumnsSettingsVisibilityProperty); }
			set { SetValue(ColumnsSettingsVisibilityProperty, value); }
		}

		/// <summary>
		/// Rebuilds the grid's internal actions each time the effective settings visibility
		/// changes.
		/// </summary>
		private static void ColumnsSettingsVisibilityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid extendedDataGrid = (ExtendedDataGrid)d;
			extendedDataGrid.BuildInternalActions();
		}

		/// <summary>
		/// Keeps Visible only when Visible was requested and IsSettingsColumnFormVisible is true.
		/// Every other combination, Hidden included, becomes Collapsed. Example: Visible requested
		/// with the flag false gives Collapsed; setting the flag to true later re-coerces and gives
		/// Visible.
		/// </summary>
		static object ColumnsSettingsVisibilityPropertyCoerce(object sender, object value)
		{
			System.Windows.Visibility front = (System.Windows.Visibility)value;
			ExtendedDataGrid extendedDataGrid = (ExtendedDataGrid)sender;
			if (front == System.Windows.Visibility.Visible && extendedDataGrid.IsSettingsColumnFormVisible == true)
			{
				return System.Windows.Visibility.Visible;
			}
			return System.Windows.Visibility.Collapsed;
		}
		#endregion
		#region fonctions utilitaires sur les colonnes pour faciliter le déplacement
		/// <summary>
		/// Yields the columns in display order rather than collection order, by asking
		/// ColumnFromDisplayIndex for 0 to Count-1. Columns.Count is read again on each step.
		/// </summary>
		private IEnumerable<Microsoft.Windows.Controls.DataGridColumn> columnsByDisplayIndex()
		{
			for (int i = 0; i < Columns.Count; i++)
			{
				yield return ColumnFromDisplayIndex(i);
			}
		}
		/// <summary>
		/// Decides whether a dragged column may be dropped at targetedDraggingColumnIndex, and may
		/// shift that index through the ref parameter. Each round finds the two columns that would
		/// border the drop point. It then asks ExtendedDataGridUtils whether the target must move,
		/// and repeats with the updated index until the answer is no. A null column throws. Once
		/// the index is settled, ColumnDatas are built for the mover and its neighbours, and
		/// ColumnDatasHelper gives the final answer.
		/// </summary>
		internal override bool CheckIfDraggedDataGridColumnCanBeDropped(Microsoft.Windows.Controls.DataGridColumn draggingColumn, ref int targetedDraggingColumnIndex)
		{
			if (draggingColumn == null)
			{
				throw new ArgumentNullException("draggingColumn", "La colonne à déplacer doit être passée en paramètre pour déterminer si le déplacement est possible");
			}
			bool columnDropNeedToRecalculateIndexBecauseOfFreezingColumn;
			int initialDraggingColumnIndex = draggingColumn.DisplayIndex;
			Microsoft.Windows.Controls.DataGridColumn columnRelativeToTouchingColumnOnTheLeft, columnRelativeToTouchingColumnOnTheRight;
			int currentTargetedDraggingColumnIndex;
			do
			{
				columnRelativeToTouchingColumnOnTheRight = null;
				columnRelativeToTouchingColumnOnTheLeft = null;
				currentTargetedDraggingColumnIndex = targetedDraggingColumnIndex;
				// Checked in every round: if the target, possibly after an adjustment, is back at
				// the starting index, the drop moves nothing and is allowed.
				if (currentTargetedDraggingColumnIndex == initialDraggingColumnIndex)
				{
					return true;
				}
				//permet de déterminer les colonnes avec lesquels la colonne à déplacer pourrai se retrouver "innapropriées" si elle est déplacée
				//dans la colonne à l'index targetedDraggingColumnIndex
				DetermineTargetedColumnMoveIndexRightAndLeftColumn(initialDraggingColumnIndex, currentTargetedDraggingColumnIndex, out columnRelativeToTouchingColumnOnTheLeft, out columnRelativeToTouchingColumnOnTheRight);
				columnDropNeedToRecalculateIndexBecauseOfFreezingColumn = ExtendedDataGridUtils.CheckIfTargetedColumnMoveIndexNeedToBeUpdate(initialDraggingColumnIndex, columnRelativeToTouchingColumnOnTheLeft, columnRelativeToTouchingColumnOnTheRight, ref targetedDraggingColumnIndex);
			} while (columnDropNeedToRecalculateIndexBecauseOfFreezingColumn == true);
			ColumnDatas columnDatasOfMovingColumn = ColumnDatasHelper.GetColumnDatasForDraggedColumn(this, draggingColumn, columnRelativeToTouchingColumnOnTheLeft, columnRelativeToTouchingColumnOnTheRight);
			ColumnDatas columnDataLeft = columnRelativeToTouchingColumnOnTheLeft != null ? ColumnDatasFactory.CreateColumnDatasBasedOnDataGridColumn(columnRelativeToTouchingColumnOnTheLeft) : null;
			ColumnDatas columnDataRight = columnRelativeToTouchingColumnOnTheRight != null ? ColumnDatasFactory.CreateColumnDatasBasedOnDataGridColumn(columnRelativeToTouchingColumnOnTheRight) : null;
			return ColumnDatasHelper.CheckIfColumnMoveIsPossible(this, columnDatasOfMovingColumn, columnDataLeft, columnDataRight);
		}

		/// <summary>
		/// Finds the columns that would sit left and right of the dragged column after the move. At
		/// target 0 there is only a right neighbour, and at the last index only a left one. When
		/// moving right, the columns in between shift left, so the neighbours are those at target
		/// and target+1. When moving left, they are those at target-1 and target. Example with 5
		/// columns: dragging 1 to 3 gives left 3 and right 4; dragging 3 to 1 gives left 0 and
		/// right 1. Equal indices leave both null.
		/// </summary>
		private void DetermineTargetedColumnMoveIndexRightAndLeftColumn(int draggingColumnInitialIndex, int currentTargetedDraggingColumnIndex, out Microsoft.Windows.Controls.DataGridColumn leftColumn, out Microsoft.Windows.Controls.DataGridColumn rightColumn)
		{
			leftColumn = null;
			rightColumn = null;
			if (currentTargetedDraggingColumnIndex == 0)
			{
				rightColumn = ColumnFromDisplayIndex(currentTargetedDraggingColumnIndex);
			}
			else
			{
				if (currentTargetedDraggingColumnIndex == Columns.Count - 1)
				{
					leftColumn = ColumnFromDisplayIndex(currentTargetedDraggingColumnIndex);
				}
				else
				{
					if (draggingColumnInitialIndex < currentTargetedDraggingColumnIndex)
					{
						leftColumn = ColumnFromDisplayIndex(currentTargetedDraggingColumnIndex);
						rightColumn = ColumnFromDisplayIndex(currentTargetedDraggingColumnIndex + 1);
					}
					else
					{
						if (draggingColumnInitialIndex > currentTargetedDraggingColumnIndex)
						{
							rightColumn = ColumnFromDisplayIndex(currentTargetedDraggingColumnIndex);
							leftColumn = ColumnFromDisplayIndex(currentTargetedDraggingColumnIndex - 1);
						}
					}
				}
			}
		}
		#endregion

		#region IsGroupedTypingEnabled DependencyProperty
		/// <summary>
		/// Obtient ou définitun comportement en gestion du groupement pour le champ de saisie
		/// </summary>
		internal bool IsGroupedTypingEnabled
		{
			get { return (bool)GetValue(IsGroupedTypingEnabledProperty); }
			set { SetValue(IsGroupedTypingEnabledProperty, value); }
		}

		private static void IsGroupedTypingEnabled_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid dg = (ExtendedDataGrid)obj;
			// The IsReadOnly coercion reads IsGroupedTypingEnabled, so IsReadOnly is coerced again
			// here.
			dg.CoerceValue(Microsoft.Windows.Controls.DataGrid.IsReadOnlyProperty);
		}
		#endregion

		#region CurrentRowInSelection DependencyProperty
		public bool CurrentRowInSelection
		{
			get { return (bool)GetValue(CurrentRowInSelectionProperty); }
			set { SetValue(CurrentRowInSelectionProperty, value); }
		}

		/// <summary>
		/// Outside Extended selection mode the value is forced back to the property's default.
		/// SelectionMode_PropertyChanged re-coerces this property when the mode changes.
		/// </summary>
		private static object CurrentRowInSelection_CoerceValue(DependencyObject sender, object value)
		{
			ExtendedDataGrid dataGrid = (ExtendedDataGrid)sender;
			if (dataGrid.SelectionMode != Microsoft.Windows.Controls.DataGridSelectionMode.Extended)
			{
				return CurrentRowInSelectionProperty.DefaultMetadata.DefaultValue;
			}
			return value;
		}
		/// <summary>
		/// Acts only when exactly one item is selected and it implements ISelectableObject; the new
		/// value is then written into its IsSelected. With zero or several selected items nothing
		/// is written. _isForceSelectionItem is set during the write and reset in finally, so an
		/// exception from the setter cannot leave it raised.
		/// </summary>
		private static void CurrentRowInSelection_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid dataGrid = (ExtendedDataGrid)sender;
			bool value = (bool)e.NewValue;
			if (dataGrid.SelectedItems.Count == 1)
			{
				Lanlavik.Windows.Data.ISelectableObject isSelectableObject = dataGrid.SelectedItem as Lanlavik.Windows.Data.ISelectableObject;
				if (isSelectableObject != null)
				{
					dataGrid._isForceSelectionItem = true;
					try
					{
						isSelectableObject.IsSelected = value;
					}
					finally
					{
						dataGrid._isForceSelectionItem = false;
					}
				}
			}
		}

		#endregion

		#region SortDescription

		/// <summary>
		/// Does nothing when the grid has no columns or there are no sort descriptions; otherwise
		/// each column is matched separately.
		/// </summary>
		private void ApplySortDescription(System.Collections.IList sortDescriptions)
		{
			if (Columns.Count > 0)
			{
				if (sortDescriptions.Count > 0)
				{
					foreach (Microsoft.Windows.Controls.DataGridColumn column in Columns)
					{
						ApplySortDescription(sortDescriptions, column);
					}
				}
			}
		}


		/// <summary>
		/// Looks for the first description whose PropertyName equals the column's SortMemberPath,
		/// using case-sensitive ordinal string.Equals, and copies its Direction to the column.
		/// Columns with no SortMemberPath, or with no matching description, keep their current
		/// SortDirection. If the column supplies a comparer, the comparer is registered with that
		/// description on the underlying ExtendedListCollectionView, when the view is of that type.
		/// </summary>
		private void ApplySortDescription(System.Collections.IList sortDescriptions, Microsoft.Windows.Controls.DataGridColumn column)
		{
			if (column == null)
			{
				throw new ArgumentNullException("column");
			}
			if (!string.IsNullOrEmpty(column.SortMemberPath))
			{
				if (sortDescriptions.Count > 0)
				{
					foreach (System.ComponentModel.SortDescription sortDescription in sortDescriptions)
					{
						if (column.SortMemberPath.Equals(sortDescription.PropertyName))
						{
							column.SortDirection = sortDescription.Direction;

							Lanlavik.ComponentModel.IComparerProvider comparerProvider = column as Lanlavik.ComponentModel.IComparerProvider;
							if (comparerProvider != null)
							{
								System.Collections.IComparer comparer = comparerProvider.SortComparer;
								if (comparer != null)
								{
									Lanlavik.Windows.Data.ExtendedListCollectionView listCollectionView =
										Lanlavik.Windows.Data.Internal.CollectionViewHelper.GetOriginalCollectionView(Items) as Lanlavik.Windows.Data.ExtendedListCollectionView;
									if (listCollectionView != null)
									{
										listCollectionView.SortDescriptionsRegister(sortDescription, comparer);
									}
								}
							}

							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// For each removed description, clears SortDirection on the first column whose
		/// SortMemberPath matches. Descriptions that match no column are ignored.
		/// </summary>
		private void RemoveSortDescription(System.Collections.IList sortDescriptions)
		{
			foreach (System.ComponentModel.SortDescription sortDescription in sortDescriptions)
			{
				foreach (Microsoft.Windows.Controls.DataGridColumn column in Columns)
				{
					if (sortDescription.PropertyName.Equals(column.SortMemberPath))
					{
						column.SortDirection = null;
						break;
					}
				}
			}
		}
		#endregion

		#region Gestion de la sélection d'un item dans la dataGrid

		#region IsSelectionRowReadOnly AttachedProperty
		/// <summary>
		/// Only a different Binding instance triggers the update. If the grid is already loaded,
		/// each row container that has been generated gets the new binding, or has its binding
		/// cleared when the value is null. Indices without a generated container return null and
		/// are skipped.
		/// </summary>
		public Binding IsSelectionRowReadOnlyBinding
		{
			get
			{
				return _isSelectionRowReadOnlyBinding;
			}
			set
			{
				if (_isSelectionRowReadOnlyBinding != value)
				{
					_isSelectionRowReadOnlyBinding = value;
					if (IsLoaded == true)
					{
						for (int i = 0; i < Items.Count; i++)
						{
							DataGridRow dataGridRow = (DataGridRow)ItemContainerGenerator.ContainerFromIndex(i);
							if (dataGridRow != null)
							{
								if (value != null)
								{
									BindingOperations.SetBinding(dataGridRow, IsSelectionRowReadOnlyProperty, IsSelectionRowReadOnlyBinding);
								}
								else
								{
									BindingOperations.ClearBinding(dataGridRow, IsSelectionRowReadOnlyProperty);
								}
							}
						}

					}
				}
			}
		}

		public static bool GetIsSelectionRowReadOnly(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsSelectionRowReadOnlyProperty);
		}
		public static void SetIsSelectionRowReadOnly(DependencyObject obj, bool value)
		{
			obj.SetValue(IsSelectionRowReadOnlyProperty, value);
		}

		/// <summary>
		/// Evaluates the binding path by reflection instead of through the binding engine. The path
		/// is split on '.', and each public instance property is read in turn, starting from the
		/// binding's Source if one is set and from the row item otherwise. The final value is cast
		/// to bool, and true makes the row not selectable. Example: path "Order.IsLocked" reads
		/// row.Order and then .IsLocked; if that is true, the method returns false. The method
		/// returns true while an item is loading, when no binding is set, and for the new-item
		/// placeholder.
		/// </summary>
		private bool IsRowSelectable(object rowItem)
		{
			if (_isLoadingItem == false && IsSelectionRowReadOnlyBinding != null && !ReferenceEquals(rowItem, CollectionView.NewItemPlaceholder))
			{
				object sourceObject = rowItem;
				string[] path = IsSelectionRowReadOnlyBinding.Path.Path.Split('.');
				if (IsSelectionRowReadOnlyBinding.Source != null)
				{
					sourceObject = IsSelectionRowReadOnlyBinding.Source;
				}
				for (int i = 0; i < path.Length; i++)
				{
					string p = path[i];
					PropertyInfo pi = sourceObject.GetType().GetProperty(p, BindingFlags.Public | BindingFlags.Instance);
					if (pi == null)
					{
						throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "The path : '{0}' is not valid for the row item {1}", IsSelectionRowReadOnlyBinding.Path.Path, rowItem.GetType().FullName));
					}
					sourceObject = pi.GetValue(sourceObject, null);
				}

				if ((bool)(sourceObject))
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region SelectedItem DependencyProperty
		/// <summary>
		/// Forces null when selection cannot be active. Otherwise, when the value really changes
		/// while the current cell is editing the selected row, it tries to finish that edit first,
		/// then delegates to the base coercion. For an UpdatableObjectBase, the focused element's
		/// value is pushed to its source first. If that succeeds, a non-recordable object has its
		/// row edit cancelled and a recordable one has it committed. Any other item is committed
		/// directly. A failed commit returns UnsetValue, which makes WPF keep the current
		/// selection.
		/// </summary>
		private static object SelectedItem_PropertyCoerce(DependencyObject obj, object value)
		{
			ExtendedDataGrid dataGrid = (ExtendedDataGrid)obj;
			if (!dataGrid.CanActiveSelection)
			{
				return null;
			}
			else
			{
				if (!Equals(value, dataGrid.SelectedItem))
				{
					if (dataGrid.CurrentCellContainerFromBase != null &&
							dataGrid.CurrentCellContainerFromBase.IsEditing == true &&
							object.Equals(dataGrid.CurrentCellContainerFromBase.RowDataItem, dataGrid.SelectedItem))
					{
						UpdatableObjectBase updatableObject = dataGrid.CurrentCellContainerFromBase.RowDataItem as UpdatableObjectBase;
						if (updatableObject != null)
						{
							if (BindingHelper.UpdateSourceFromFocusedElement() == true)
							{
								if (updatableObject.IsRecordable == false)
								{
									dataGrid.CancelEdit(DataGridEditingUnit.Row);
								}
								else
								{
									if (dataGrid.CommitEdit(DataGridEditingUnit.Row, true) == false)
									{
										return System.Windows.DependencyProperty.UnsetValue;
									}
								}
							}

						}
						else
						{
							if (dataGrid.CommitEdit(DataGridEditingUnit.Row, true) == false)
							{
								return System.Windows.DependencyProperty.UnsetValue;
							}
						}
					}
				}
			}

			return SelectedItemCoerceValueCallback.Invoke(obj, value);
		}



		/// <summary>
		/// If there are no columns yet, _needForceUpdateCellsSelected records that cell selection
		/// still needs updating. Then any pending asynchronous selected-item operation is aborted
		/// and the current cell is synchronised with the new item.
		/// </summary>
		private static void SelectedItem_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid extendedDataGrid = (ExtendedDataGrid)sender;
			if (extendedDataGrid.Columns.Count == 0)
			{
				extendedDataGrid._needForceUpdateCellsSelected = true;
			}
			extendedDataGrid.AbortSelectedItemAsyncOperation();
			extendedDataGrid.SynchronizeCurrentCell();
		}
		#endregion

		#region SelectionMode AttachedProperty
		/// <summary>
		/// CurrentRowInSelection and the row header width both depend on the selection mode. The
		/// master grid's header width is coerced too, when a master grid exists.
		/// </summary>
		private static void SelectionMode_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid extendedDataGrid = (ExtendedDataGrid)sender;
			extendedDataGrid.CoerceValue(CurrentRowInSelectionProperty);
			extendedDataGrid.CoerceValue(RowHeaderWidthProperty);
			if (extendedDataGrid.MasterDataGridObject != null)
			{
				extendedDataGrid.MasterDataGridObject.CoerceValue(RowHeaderWidthProperty);
			}
		}
		#endregion

		#region RowHeaderWidth
		/// <summary>
		/// The theme resource is looked up on every access and is not cached.
		/// </summary>
		internal static double RowHeaderWidthCheckBoxColumn
		{
			get { return ((double)Lanlavik.Windows.Themes.ThemeHelper.FindResource("RowHeaderWidthCheckBoxColumn")); }
		}

		internal static double RowHeaderWidthInSelectionSingle
		{
			get { return ((double)Lanlavik.Windows.Themes.ThemeHelper.FindResource("RowHeaderWidthInSelectionSingle")); }
		}

		internal static double RowHeaderWidthInSelectionExtended
		{
			get { return (RowHeaderWidthInSelectionSingle + RowHeaderWidthCheckBoxColumn); }
		}
		/// <summary>
		/// Single mode uses the single width; any other mode adds the check box width to it. The
		/// complement for the synchronised lowest group is then added. Example: with a single width
		/// of 20, a check box width of 18 and a complement of 0, Extended mode gives 38 and Single
		/// gives 20.
		/// </summary>
		private static object RowHeaderWidth_Coerce(DependencyObject obj, object value)
		{
			ExtendedDataGrid dataGrid = (ExtendedDataGrid)obj;
			double finalValue = dataGrid.SelectionMode == DataGridSelectionMode.Single ?
				RowHeaderWidthInSelectionSingle : RowHeaderWidthInSelectionExtended;
			double addedValue = GetComplementWidthForDataGridSynchronizedWithLowestGroup(dataGrid);
			finalValue += addedValue;
			return finalValue;
		}
		#endregion


		#region CanUserAddRows attached DependencyProperty

		/// <summary>
		/// While the format state is loading, the base value is returned as is and the base
		/// coercion is skipped. Otherwise the base grid's coercion runs, and the result is forced
		/// to true while a layout update in error is being retried. When coercion turns a currently
		/// true CanUserAddRows off on a read-only or disabled grid, a pending new item or row edit
		/// is cancelled on EditableItems, but only when there is no current cell container.
		/// </summary>
		private static object CanUserAddRows_PropertyCoerce(DependencyObject sender, object baseValue)
		{
			ExtendedDataGrid dataGrid = (ExtendedDataGrid)sender;

			bool currentValue = (bool)baseValue;

			if (FormatStateBehaviorBase.GetIsLoadingFormatState(dataGrid) == false)
			{
				currentValue = (bool)_canUserAddRowsPropertyMetadata.CoerceValueCallback(dataGrid, baseValue);
				if (dataGrid._isTryingToUpdateLayoutInError)
				{
					return true;
				}
				if (dataGrid.CanUserAddRows && !currentValue)
				{
					if (dataGrid.IsReadOnly || dataGrid.IsEnabled == false)
					{
						if (dataGrid.IsAddingNewItem || dataGrid.IsEditingRowItem)
						{
							if (dataGrid.CurrentCellContainerFromBase == null)
							{
								if (dataGrid.IsAddingNewItem)
								{
									dataGrid.EditableItems.CancelNew();
								}
								else
								{
									dataGrid.EditableItems.CancelEdit();
								}
							}
						}
					}
				}
			}
			return currentValue;
		}

		/// <summary>
		/// Shows or hides the new-item placeholder to match the new value.
		/// </summary>
		private static void CanUserAddRows_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid dg = (ExtendedDataGrid)sender;
			dg.UpdateNewItemPlaceholder();
		}
		#endregion


		#region FrozenColumnCount InformationRow DependencyProperty

		/// <summary>
		/// The information rows and the column groups both depend on the frozen column count, so
		/// both are refreshed.
		/// </summary>
		private static void OnNotifyFrozenColumnCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGridUtils.RefreshInformationRows((ExtendedDataGrid)d);
			((ExtendedDataGrid)d).NotifyColumnGroupCollectionChanged();
		}
		#endregion

		/// <summary>
		/// Passes horizontal offset changes to the cells presenters, the column collection and the
		/// column headers presenter.
		/// </summary>
		private static void OnNotifyHorizontalOffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((Microsoft.Windows.Controls.DataGrid)d).NotifyPropertyChanged(d, e,
				Microsoft.Windows.Controls.NotificationTarget.CellsPresenter |
				Microsoft.Windows.Controls.NotificationTarget.ColumnCollection |
				Microsoft.Windows.Controls.NotificationTarget.ColumnHeadersPresenter);
		}
		#endregion

		#region IsSelectionLocked

		#region IsSelectionLocked DependencyProperty
		public bool IsSelectionLocked
		{
			get { return (bool)GetValue(IsSelectionLockedProperty); }
			set { SetValue(IsSelectionLockedProperty, value); }
		}

		#region PropertyChanged
		/// <summary>
		/// IsReadOnly coercion reads the lock, so IsReadOnly is coerced again; then FunctionManager
		/// re-applies rights to the grid.
		/// </summary>
		private static void IsSelectionLockedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			sender.CoerceValue(Microsoft.Windows.Controls.DataGrid.IsReadOnlyProperty);
			FunctionManager.RefreshComponent(sender);
		}
		#endregion
		#region CoerceValue
		/// <summary>
		/// Forced to true whenever selection cannot be active, whatever value was requested.
		/// </summary>
		static private object IsSelectionLockedCoerce(DependencyObject obj, object baseValue)
		{
			ExtendedDataGrid extendedDataGrid = (ExtendedDataGrid)obj;
			if (extendedDataGrid.CanActiveSelection == false)
			{
				return true;
			}
			return baseValue;
		}
		#endregion
		#endregion
		#endregion

		#region IsReadOnly

		#region IsReadOnly CoerceValue
		/// <summary>
		/// An unset value is replaced by the grid's current IsReadOnly, so coercion never yields
		/// UnsetValue.
		/// </summary>
		private static object OnIsReadOnlyPropertyCoerce(DependencyObject d, object value)
		{
			if (value == DependencyProperty.UnsetValue)
			{
				return ((ExtendedDataGrid)d).IsReadOnly;
			}
			return value;
		}
		#endregion

		#region IsReadOnly Property Changed
		/// <summary>
		/// Copies the new value onto the grid's IsReadOnly, which runs IsReadOnly's own coercion
		/// and change callbacks.
		/// </summary>
		private static void OnIsReadOnlyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ExtendedDataGrid)d).IsReadOnly = (bool)e.NewValue;
		}
		#endregion



		#region IsReadOnlyColumn

		#region CoerceValue
		/// <summary>
		/// Same as the grid-level version but for a column: an unset value becomes the column's
		/// current IsReadOnly.
		/// </summary>
		private static object OnIsReadOnlyColumnPropertyCoerce(DependencyObject d, object value)
		{
			if (value == DependencyProperty.UnsetValue)
			{
				return ((DataGridColumn)d).IsReadOnly;
			}
			return value;
		}
		#endregion

		#region PropertyChanged
		/// <summary>
		/// Copies the new value onto the column's IsReadOnly.
		/// </summary>
		private static void OnIsReadOnlyColumnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DataGridColumn)d).IsReadOnly = (bool)e.NewValue;

		}
		#endregion
		#endregion

		/// <summary>
		/// Coerces the cell's read-only state again from its new source, then reapplies the
		/// read-only style to the cell's column.
		/// </summary>
		private static void InternalDataGridCellSourceIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DataGridCell cell = d as DataGridCell;
			cell.CoerceValue(Lanlavik.Windows.Controls.ExtendedDataGridHelper.IsCellReadOnlyProperty);
			Lanlavik.Windows.Controls.ExtendedDataGridUtils.ApplyStyleIsCellReadOnly(cell.Column);
		}

		/// <summary>
		/// When content is assigned for the first time (the old value is null), the cell's override
		/// right type is applied. If that right is All but the column is read-only, the content is
		/// made read-only now, or on its Loaded event if it has not loaded yet. When content is
		/// removed, or replaced by a value whose type is named NamedObject, the cell's column links
		/// are cleared. Replacing one real content with another does nothing here.
		/// </summary>
		private static void InternalDataGridCellContentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue == null)
			{
				DataGridCell dataGridCell = (DataGridCell)obj;
				RightType? rightType = dataGridCell.GetValue(ExtendedDataGridHelper.CellOverrideRightTypeProperty) as RightType?;
				Lanlavik.Windows.Controls.ExtendedDataGridUtils.ApplyCellRightType(dataGridCell, rightType.Value);
				if (rightType.Value == RightType.All)
				{
					if (dataGridCell.Column.IsReadOnly == true)
					{
						//créeer un eventhandler de chargement dans le cas ou le content est chargé en différé
						FrameworkElement content = (FrameworkElement)e.NewValue;
						if (content.IsLoaded == true)
						{
							PutContentReadOnly(dataGridCell.Content as DependencyObject);
						}
						else
						{
							content.Loaded += new RoutedEventHandler(Content_Loaded);
						}
					}
				}
			}
			else if (e.NewValue == null || e.NewValue.GetType().Name.Equals("NamedObject"))
			{
				DataGridCell dataGridCell = (DataGridCell)obj;
				Lanlavik.Windows.Controls.ExtendedDataGridUtils.ClearColumnLinksOnCell(dataGridCell);
			}
		}

		/// <summary>
		/// Detaches itself before acting, so each content is made read-only only once.
		/// </summary>
		static void Content_Loaded(object sender, RoutedEventArgs e)
		{
			FrameworkElement content = (FrameworkElement)sender;
			content.Loaded -= new RoutedEventHandler(Content_Loaded);
			PutContentReadOnly(content);
		}


		/// <summary>
		/// Makes the content read-only when it accepts a read-only state, inherits its parents'
		/// rights and is not an IContentHost. Otherwise the same test is applied to the component
		/// that ExtendedVisualTreeHelper.GetRealComponent returns, which is skipped when it is null
		/// or the content itself.
		/// </summary>
		private static void PutContentReadOnly(DependencyObject content)
		{
			if (FunctionManager.GetAcceptsReadOnlyState(content) == true && FunctionManager.GetInheritParentsRights(content) == true && !(content is IContentHost))
			{
				Lanlavik.Windows.Data.Internal.UIElementUtils.PutReadOnlyState(content, RightType.ReadOnly);
			}
			else
			{
				FrameworkElement uiTarget = content as FrameworkElement;
				FrameworkElement containerTarget = Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetRealComponent(uiTarget);
				if (containerTarget != null && containerTarget != content)
				{
					if (FunctionManager.GetAcceptsReadOnlyState(containerTarget) == true && FunctionManager.GetInheritParentsRights(containerTarget) == true && !(containerTarget is IContentHost))
					{
						Lanlavik.Windows.Data.Internal.UIElementUtils.PutReadOnlyState(containerTarget, RightType.ReadOnly);
					}
				}
			}
		}

		/// <summary>
		/// The base grid's original callback runs first. Every column's read-only style is then
		/// reapplied, and each loaded row detail gets override right ReadOnly when the grid becomes
		/// read-only, and All otherwise.
		/// </summary>
		private static void IsReadOnlyPropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			_originalIsReadOnlyPropertyMetadata.PropertyChangedCallback(obj, e);
			ExtendedDataGrid dataGrid = (ExtendedDataGrid)obj;
			bool newValue = (bool)e.NewValue;
			foreach (DataGridColumn column in dataGrid.Columns)
			{
				ExtendedDataGridUtils.ApplyStyleIsCellReadOnly(column);
			}

			foreach (FrameworkElement detail in dataGrid._rowDetailsLoaded)
			{
				FunctionManager.SetOverrideRightType(detail, newValue == true ? RightType.ReadOnly : RightType.All);
			}
		}

		#region Callback
		/// <summary>
		/// Forced to true when selection is locked or grouped typing is disabled. A requested false
		/// becomes true when no column is both visible and editable, because the loop reaches the
		/// last index without breaking. Example: 3 columns, all hidden or read-only, give true;
		/// with zero columns the loop does not run and false stays. A requested true becomes false
		/// when a visible, editable column does not inherit its parents' rights.
		/// </summary>
		private static object IsReadOnlyPropertyCoerceCallback(DependencyObject obj, object value)
		{
			ExtendedDataGrid dataGrid = (ExtendedDataGrid)obj;
			bool currentValue = (bool)value;
			if (dataGrid.IsSelectionLocked || dataGrid.IsGroupedTypingEnabled == false)
			{
				currentValue = true;
			}
			else if (currentValue == false)
			{
				for (int colIndex = 0; colIndex < dataGrid.Columns.Count; colIndex++)
				{
					DataGridColumn column = (DataGridColumn)dataGrid.Columns[colIndex];
					if (column.Visibility == Visibility.Visible && column.IsReadOnly == false)
					{
						break;
					}
					if (colIndex == dataGrid.Columns.Count - 1)
					{
						currentValue = true;
					}
				}
			}
			else//if true
			{
				for (int colIndex = 0; colIndex < dataGrid.Columns.Count; colIndex++)
				{
					DataGridColumn column = (DataGridColumn)dataGrid.Columns[colIndex];
					if (column.Visibility == Visibility.Visible && column.IsReadOnly == false && FunctionManager.GetInheritParentsRights(column) == false)
					{
						currentValue = false;
						break;
					}
				}
			}

			return currentValue;
		}
		#endregion
		public static void OnDataContextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			ExtendedDataGrid dataGrid = dependencyObject as ExtendedDataGrid;
			// A grid that names no rows of its own, given a list module (a list form's grid: the form's data context is
			// its module), shows the module's rows, its CurrentItems.
			if (e.NewValue is IUIModule && dataGrid.ReadLocalValue(ItemsSourceProperty) == DependencyProperty.UnsetValue
				&& TypeDescriptor.GetProperties(e.NewValue).Find("CurrentItems", false) != null)
			{
				dataGrid.SetBinding(ItemsSourceProperty, new Binding("CurrentItems"));
			}
			// The new data context is set explicitly on the footer, header, each column group and
			// each column, so they follow the grid's context. The footer is updated only when it
			// has an owner grid, and its sections are then reinitialised for the new context.
			if (dataGrid.FooterDescription != null && dataGrid.FooterDescription.DataGridOwner != null)
			{
				dataGrid.FooterDescription.DataContext = e.NewValue;
				dataGrid.FooterDescription.ReinitializeSectionForDataContext();
			}
			if (dataGrid.HeaderDescription != null)
			{
				dataGrid.HeaderDescription.DataContext = e.NewValue;
			}
			foreach (ExtendedDataGridColumnGroup columnGroup in dataGrid.ColumnGroups)
			{
				columnGroup.SetValue(FrameworkElement.DataContextProperty, e.NewValue);
			}
			foreach (DataGridColumn column in dataGrid.Columns)
			{
				column.SetValue(FrameworkElement.DataContextProperty, e.NewValue);
			}

		}
		#endregion
	}
}
