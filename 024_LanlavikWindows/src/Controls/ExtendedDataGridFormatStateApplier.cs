using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Microsoft.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Applies one saved ExtendedDataGridFormatState to one grid. The state covers groups, column
	/// visibility, widths and sorts. _hasSortAppliedOnDataGrid is never reset, so use one instance
	/// per application.
	/// </summary>
	internal class ExtendedDataGridFormatStateApplier
	{
		private bool _hasSortAppliedOnDataGrid;
		private ExtendedListCollectionView _listCollectionView;
		private ExtendedDataGrid _dataGrid;
		private ExtendedDataGridFormatState _formatControl;

		public ExtendedDataGridFormatStateApplier(ExtendedDataGrid dataGrid, ExtendedDataGridFormatState format)
		{
			Requires.NotNull(dataGrid, "dataGrid");
			Requires.NotNull(format, "format");

			_dataGrid = dataGrid;
			_hasSortAppliedOnDataGrid = false;
			// Null when the grid's original view is not an ExtendedListCollectionView. In that
			// case sorts still apply, but column comparers are never registered.
			_listCollectionView = CollectionViewHelper.GetOriginalCollectionView(_dataGrid.Items) as ExtendedListCollectionView;
			_formatControl = format;
		}

		#region Format applying entry point

		/// <summary>
		/// Order matters. Selection is read before the view changes. Edits are cancelled before the
		/// view changes, because WPF refuses sort or group changes during an edit or add-new
		/// transaction. Display indexes are applied last.
		/// </summary>
		internal void ApplyFormat()
		{
			int gridSelectedIndex = FindSelectedIndex();
			EndEditOnSourceList();

			// Clearing and re-adding sort and group descriptions collapses into a single refresh
			// when this scope is disposed.
			using (_dataGrid.Items.DeferRefresh())
			{
				ClearSortAndGroupDescriptions();

				ApplyGroupsIfExist();
				ApplyColumnFormats();
			}

			// The index is restored, not the item, so after a new sort it can point to another
			// row.
			if (gridSelectedIndex >= 0)
			{
				_dataGrid.SelectedIndex = gridSelectedIndex;
			}
			else if (_hasSortAppliedOnDataGrid)
			{
				_dataGrid.SelectOrDeferSelectFirstIfInConsultingMode();
			}

			// Runs after the column loop, which only sets width, visibility and sort.
			ExtendedDataGridFormatStateBehavior.ApplyColumnDisplayIndexes(_dataGrid, _formatControl);
		}

		#endregion

		#region Group related

		/// <summary>
		/// Format contains only group property names, let the user apply the real group description object he wants.
		/// <para>If DataGrid doesn't contain any column with group property, then group description is not applied.</para>
		/// </summary>
		private void ApplyGroupsIfExist()
		{
			if (_dataGrid.CanUserGroupColumns && _formatControl.GroupDescriptions != null)
			{
				foreach (string groupDescriptionString in _formatControl.GroupDescriptions)
				{
					ApplyGroup(groupDescriptionString);
				}
			}
		}

		private void ApplyGroup(string groupDescriptionString)
		{
			// Throws NotSupportedException if a handler nulls out the description.
			PropertyGroupDescription groupDescription = AskForOverridingGroupDescription(groupDescriptionString);

			string groupPropertyName = groupDescription.PropertyName;
			var column = _dataGrid.FindColumnFromGroupPropertyName(groupPropertyName);

			// The group is kept when no column matches its property. It is dropped only when the
			// matching column is hidden by rights.
			if (column == null || column.IsColumnVisibleByRights())
				_dataGrid.Items.GroupDescriptions.Add(groupDescription);
		}

        private PropertyGroupDescription AskForOverridingGroupDescription(string groupDescription)
        {
            // Handlers may replace the description built from the saved property name.
            var args = new SettingFormGeneratingGroupDescriptionEventArgs(new PropertyGroupDescription(groupDescription));
            _dataGrid.OnSettingsFormGeneratingGroupDescription(_dataGrid, args);
            if (args.PropertyGroupDescription == null)
            {
                throw new NotSupportedException("The GroupDescription is not instancied");
            }
            return args.PropertyGroupDescription;
        } 
		#endregion

		#region Columns related

		private void ApplyColumnFormats()
		{
			// Ordering Column Formats by SortOrder is very important : It's the way columns are reordered in right order
			_formatControl.ColumnFormatStates = _formatControl.ColumnFormatStates.OrderBy(Item => Item.SortOrder).ToList();
			foreach (ExtendedDataGridColumnFormatState columnFormat in _formatControl.ColumnFormatStates)
			{
				ApplyColumnFormat(columnFormat);
			}
		}

		private void ApplyColumnFormat(ExtendedDataGridColumnFormatState columnFormat)
		{
			DataGridColumn column;
			for (int i = 0; i < _dataGrid.Columns.Count; i++)
			{
				column = (DataGridColumn)_dataGrid.Columns[i];
				IExtendedDataGridColumn extColumn = (column as IExtendedDataGridColumn);

				// Empty names never match. Matching is ordinal and case-sensitive, and only the
				// first matching column takes the format.
				if (extColumn.Name.Length > 0 && (string.Equals(extColumn.Name, columnFormat.Name, StringComparison.Ordinal)))
				{
					BindingExpressionBase be = BindingOperations.GetBindingExpressionBase(column, FunctionManager.OverrideVisibilityProperty);
					// A bound OverrideVisibility is left alone so a local value does not replace
					// the binding.
					if (be == null)
					{
						FunctionManager.SetOverrideVisibility(column, columnFormat.IsVisible ? Visibility.Visible : Visibility.Collapsed);
					}
					// A width of zero or less keeps the column's current width.
					if (columnFormat.Width > 0)
					{
						column.Width = new DataGridLength(columnFormat.Width);
					}
					else if (column.Width.IsAuto)
					{
						// IsAuto is Bugged in DataGridLength comparisons methods which are based only on IsAbsolute and IsAuto Boolean properties
						// It leads to confusion with IsStar because each IsStar has got also its IsAuto(Unfortunate design disaster!)
						column.Width = DataGridLength.Auto;
					}

					// Formats arrive ordered by SortOrder, so descriptions are added in that order
					// and the first one added is the primary sort key.
					ApplySortsIfPossibleOnColumn(column, columnFormat); 

					// Go to the next column format (no need to find another matching column)
					break;
				}
			}
		}

		#endregion

		#region Sort related

		/// <summary>
		/// Returns -1 when ItemsSource is unbound or its binding is not yet active. In the inactive
		/// case it also queues, at Background priority, a selection of row 0 if rows exist by then.
		/// </summary>
		private int FindSelectedIndex()
		{
			int gridSelectedIndex = -1;
			BindingExpressionBase it = BindingOperations.GetBindingExpressionBase(_dataGrid, ExtendedDataGrid.ItemsSourceProperty);
			if (it != null)
			{
				// because the ItemsSource is apparently Asynchronous and CollectionView is redefined.
				// We need to do it in Dispatcherto ensure the build of new ItemsSource (but it's bad because if another line is selected)
				if (it.Status != BindingStatus.Active)
				{
					// select first row
					_dataGrid.Dispatcher.BeginInvoke(new Action<ExtendedDataGrid>(dg =>
						{
							if (dg.Items.Count > 0)
								dg.SelectedIndex = 0;
						}), System.Windows.Threading.DispatcherPriority.Background, _dataGrid);
				}
				else
				{
					gridSelectedIndex = _dataGrid.SelectedIndex;
				}
			}
			return gridSelectedIndex;
		}

		private void EndEditOnSourceList()
		{
			// Pending edits or new rows are discarded, not committed.
			IEditableCollectionView collectionView = _dataGrid.Items;
			if (collectionView.IsEditingItem)
			{
				collectionView.CancelEdit();
			}
			else if (collectionView.IsAddingNew)
			{
				collectionView.CancelNew();
			}
		}

		/// <summary>
		/// Clear Sort and GroupDescriptions on DataGrid only if its CanUserSortColumns or CanUserGroupColumns is true, else it may interfere with XAML ones.
		/// </summary>
		private void ClearSortAndGroupDescriptions()
		{
			if (_dataGrid.CanUserSortColumns)
			{
				_dataGrid.Items.SortDescriptions.Clear();
			}
			if (_dataGrid.CanUserGroupColumns)
			{
				_dataGrid.Items.GroupDescriptions.Clear();
			}
		}

		private void ApplySortsIfPossibleOnColumn(DataGridColumn column, ExtendedDataGridColumnFormatState columnFormat)
		{
			// Columns hidden by rights keep whatever SortDirection they had.
			if (_dataGrid.CanUserSortColumns && column.IsColumnVisibleByRights())
			{
				// Apply column SortDirection only if DataGridColumn.CanUserSort is true
				// Because if it is false, the application of sorting throws exceptions.
				if (column.CanUserSort)
				{
					column.SortDirection = columnFormat.SortDirection;

					// Without a SortMemberPath only the header arrow is set and the rows stay
					// unsorted.
					if (column.SortDirection.HasValue && !string.IsNullOrEmpty(column.SortMemberPath))
					{
						ApplySortDescriptionOnItems(column, columnFormat);
					}
					// Set even when the saved direction is null, so any visible sortable column
					// counts.
					_hasSortAppliedOnDataGrid = true;
				}
				else
				{
					column.SortDirection = null;
				}
			}
		}

		private void ApplySortDescriptionOnItems(DataGridColumn column, ExtendedDataGridColumnFormatState columnFormat)
		{
			// Only reached with a value, so anything not Ascending becomes Descending.
			SortDescription sortDesc = new SortDescription(column.SortMemberPath,
				columnFormat.SortDirection == ListSortDirection.Ascending
				? ListSortDirection.Ascending
				: ListSortDirection.Descending);

			_dataGrid.Items.SortDescriptions.Add(sortDesc);

			if (_listCollectionView != null)
			{
				ExtractComparerFromColumn(column, sortDesc);
			}
		}

		private void ExtractComparerFromColumn(DataGridColumn column, SortDescription sortDescription)
		{
			IComparerProvider columnComparerProvider = column as IComparerProvider;

			if (columnComparerProvider != null)
				AssociateSortDescriptionAndSortComparer(sortDescription, columnComparerProvider);
		}

		private void AssociateSortDescriptionAndSortComparer(SortDescription sortDescription, IComparerProvider columnComparerProvider)
		{
			IComparer columnSortComparer = columnComparerProvider.SortComparer;
			// Columns without a provider or comparer fall back on the view's default comparison.
			if (columnSortComparer != null)
				_listCollectionView.SortDescriptionsRegister(sortDescription, columnSortComparer);
		}

		#endregion
	}
}
