/*
 * Saves and restores an ExtendedDataGrid's layout (column order, visibility, width, sorting and
 * grouping) as an ExtendedDataGridFormatState. Setting a state delegates the work to
 * ExtendedDataGridFormatStateApplier, and AfterSetFormatState then invalidates rows and refreshes
 * over-columns and information rows. Reading a state walks the grid's group descriptions and
 * columns to build a new state object, and returns null if any column has a negative display
 * index. ApplyColumnDisplayIndexes maps saved Order values onto the current columns while
 * compensating for saved columns that no longer exist.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data.FormatState;
using System.ComponentModel;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedDataGridFormatStateBehavior : TabbedControlFormatStateBehavior
    {
        /// <summary>
        /// Calls the tabbed base first, then shows the columns-settings control on the grid.
        /// </summary>
        protected override void OnElementAttached(FrameworkElement frameworkElement)
        {
            base.OnElementAttached(frameworkElement);
            ((ExtendedDataGrid)frameworkElement).ColumnsSettingsVisibility = System.Windows.Visibility.Visible;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void SetFormatStateOverride(System.Windows.DependencyObject obj, FormatStateElementBase format)
        {
            // Direct casts: any other element or state type throws InvalidCastException.
            ExtendedDataGrid dataGrid = (ExtendedDataGrid)obj;
            ExtendedDataGridFormatState formatControl = (ExtendedDataGridFormatState)format;
            ExtendedDataGridFormatStateApplier applier = new ExtendedDataGridFormatStateApplier(dataGrid, formatControl);
            applier.ApplyFormat();
        }

        internal static void ApplyColumnDisplayIndexes(ExtendedDataGrid dataGrid, ExtendedDataGridFormatState formatControl)
        {
            // Counts saved states already passed that matched no column, so later orders can close
            // the gaps they leave.
            int ajustingOrderShift = 0;

            // Sorted by Order so that a missing column shifts only the states that come after it.
            List<ExtendedDataGridColumnFormatState> columnFormatStates
                = formatControl.ColumnFormatStates
                    .OrderBy(Item => Item.Order)
                    .ToList();

            for (int formatStateIndex = 0; formatStateIndex < columnFormatStates.Count; formatStateIndex++)
            {
                ExtendedDataGridColumnFormatState columnState = columnFormatStates[formatStateIndex];
                bool isColumnFound = false;

                // Stops at the first column with the saved name; columns with empty names never
                // match.
                for (int columnIndex = 0; columnIndex < dataGrid.Columns.Count && !isColumnFound; columnIndex++)
                {
                    var column = dataGrid.Columns[columnIndex];
                    var extendedColumn = (IExtendedDataGridColumn)column;

                    if (!String.IsNullOrEmpty(extendedColumn.Name)
                        && extendedColumn.Name == columnState.Name)
                    {
                        // Example: saved A=0, X=1 (no such column), B=2. A gets 0, X raises the
                        // shift to 1, and B gets 2-1=1.
                        int displayIndex = columnState.Order - ajustingOrderShift;

                        // Clamps to the last valid position, because DataGrid rejects a
                        // DisplayIndex equal to or above the column count.
                        if (displayIndex >= dataGrid.Columns.Count)
                        {
                            displayIndex = dataGrid.Columns.Count - 1;
                        }

                        column.DisplayIndex = displayIndex;
                        isColumnFound = true;
                    }
                }

                if (!isColumnFound)
                {
                    ajustingOrderShift++;
                }
            }
        }

        public override void AfterSetFormatState(DependencyObject obj, FormatStateElementBase format)
        {
            // Base steps run first; rows are invalidated before the over-columns and information
            // rows are refreshed.
            base.AfterSetFormatState(obj, format);
            var dataGrid = (ExtendedDataGrid)obj;

            dataGrid.InvalidateRows();
            ExtendedDataGridUtils.RefreshOverColumns(dataGrid);
            ExtendedDataGridUtils.RefreshInformationRows(dataGrid);
        }

        protected override FormatStateElementBase GetFormatStateOverride(DependencyObject obj)
        {
            ExtendedDataGridFormatState format = new ExtendedDataGridFormatState();
            ExtendedDataGrid dataGrid = (ExtendedDataGrid)obj;
            // A negative DisplayIndex marks a column that is not yet placed in the grid, so no
            // partial layout is saved.
            if (dataGrid.Columns.Any(c => c.DisplayIndex < 0))
                return null;
            format.Name = dataGrid.Name;

            if (dataGrid.Items.GroupDescriptions.Count > 0)
            {
                var propertyGroupDescriptionList = new ObservableCollection<GroupDescription>();
                foreach (GroupDescription groupDescription in dataGrid.Items.GroupDescriptions)
                {
                    propertyGroupDescriptionList.Add(groupDescription);
                }
                // Every group description must be a PropertyGroupDescription, otherwise the cast
                // throws; only property names are stored.
                format.GroupDescriptions = propertyGroupDescriptionList.Select(g => ((PropertyGroupDescription)g).PropertyName).ToList();
            }
            foreach (DataGridColumn column in dataGrid.Columns)
            {
                IExtendedDataGridColumn extendedColumn = column as IExtendedDataGridColumn;

                // Unnamed columns are skipped, matching the apply side, which cannot find them by
                // name.
                if (extendedColumn.Name.Length > 0)
                {
                    ExtendedDataGridColumnFormatState colState = new ExtendedDataGridColumnFormatState();

                    colState.Name = extendedColumn.Name;
                    // Visibility is read through the rights function manager's override and is
                    // true only when it returns Visible.
                    colState.IsVisible = Rights.FunctionManager.GetOverrideVisibility(column) == System.Windows.Visibility.Visible;
                    colState.Order = column.DisplayIndex;
                    // Auto and Star widths are stored as 0, so only fixed widths keep their pixel
                    // value.
                    colState.Width = column.Width.UnitType == System.Windows.Controls.DataGridLengthUnitType.Auto || column.Width.UnitType == System.Windows.Controls.DataGridLengthUnitType.Star ? 0 : column.Width.DisplayValue;

                    // Sort information is recorded only for columns visible by rights; the others
                    // keep the state's defaults.
                    if (ExtendedDataGridUtils.IsColumnVisibleByRights(column))
                    {
                        if (column.CanUserSort)
                        {
                            colState.SortDirection = column.SortDirection;

                            if (dataGrid.Items.SortDescriptions.Count > 0)
                            {
                                if (column.SortDirection.HasValue)
                                {
                                    // SortOrder is the position of the column's sort description
                                    // matched by SortMemberPath. Example: descriptions [Name,
                                    // Date] with this column sorted by Date gives 1.
                                    var columnDescription = dataGrid.Items.SortDescriptions.ToList().Find(Item => Item.PropertyName == column.SortMemberPath);
                                    colState.SortOrder = dataGrid.Items.SortDescriptions.IndexOf(columnDescription);
                                }
                            }
                        }
                        else
                        {
                            // Non-sortable columns are saved with no direction.
                            colState.SortDirection = null;
                        }
                    }

                    format.ColumnFormatStates.Add(colState);
                }
            }

            return format;
        }

        protected override Type InternalGetType()
        {
            // Reports the grid type this behavior targets.
            return typeof(ExtendedDataGrid);
        }
    }
}
