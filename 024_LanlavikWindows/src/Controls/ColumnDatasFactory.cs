/*
 * Turns the grid's columns into a list of ColumnDatas entries for column settings, nesting each
 * column that belongs to a column group under one entry that stands for the group. Both list
 * builders walk the columns in order and build a per-column entry with
 * CreateColumnDatasBasedOnDataGridColumn. They then either append that entry at top level or pass
 * it to GenerateColumnDatasFromExtendedDataGridOverColumn, which creates or extends the group's
 * entry. VisualOrder is rewritten along the way: top-level entries get their index in the list,
 * and sub-columns get their index inside their group. Sort and group flags are filled in last by
 * ColumnDatasHelper.
 */
using Microsoft.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using System.Globalization;

namespace Lanlavik.Windows.Controls
{
        internal static class ColumnDatasFactory
        {
                internal static ColumnDatas CreateColumnDatasBasedOnDataGridColumn(DataGridColumn dataGridColumn)
                {
                        Requires.NotNull(dataGridColumn, "dataGridColumn");
                        // The cast throws InvalidCastException for a column that does not
                        // implement IExtendedDataGridColumn, so every column passed here must be
                        // one of the extended column types.
                        var extendedDataGridColumn = (IExtendedDataGridColumn)dataGridColumn;

                        // Reordering is allowed only when both the owning grid and the column
                        // allow it. VisualOrder starts as the column's DisplayIndex, and both list
                        // builders below overwrite it with a list position.
                        ColumnDatas colData = new ColumnDatas
                        {
                                CanDisplay = extendedDataGridColumn.CanUserDisplay,
                                CanUserReorder = dataGridColumn.DataGridOwner.CanUserReorderColumns && dataGridColumn.CanUserReorder,
                                IsRequired = extendedDataGridColumn.IsRequired,
                                LongHeader = extendedDataGridColumn.LongHeader,
                                Header = dataGridColumn.Header != null ? dataGridColumn.Header.ToString() : null,
                                IsVisible = dataGridColumn.IsVisible,
                                Name = extendedDataGridColumn.Name,
                                VisualOrder = dataGridColumn.DisplayIndex
                        };
                        colData.IsFrozen = dataGridColumn.IsFrozen;
                        return colData;
                }

                internal static ColumnDatas CreateOverColumnDatasBasedOnExtendedDataGridColumnGroup(ExtendedDataGridColumnGroup overColumn, int groupVisualOrder, List<ColumnDatas> subColumnsDatas)
                {
                        // A nameless group gets a generated name so the list builder can later
                        // find its entry by name. The name is stored on the group itself, so later
                        // calls reuse it. The result is "OverColumn_" followed by the GUID's 32
                        // hex digits with the hyphens removed.
                        if (string.IsNullOrEmpty(overColumn.Name))
                                overColumn.Name = (string.Format(CultureInfo.InvariantCulture, "OverColumn_{0}", Guid.NewGuid().ToString())).Replace("-", string.Empty);

                        // The group's frozen state is true or false when all sub-columns agree,
                        // and null when they are mixed.
                        bool? isFrozen = ColumnDatasHelper.CheckIfOverColumnIsFrozenBasedOnSubColumnIsFrozenPropertyValues(subColumnsDatas);
                        // SubColumns is never left null here, because the helper's move rules
                        // treat a non-null SubColumns as the mark of a group entry. The group is
                        // required when it lists any column names, and it can never be sorted or
                        // grouped on.
                        ColumnDatas colData = new ColumnDatas
                        {
                                CanDisplay = true,
                                CanUserGroup = false,
                                CanUserReorder = true,
                                CanUserSort = false,
                                Name = overColumn.Name,
                                Header = overColumn.Header,
                                SubColumns = subColumnsDatas != null ? subColumnsDatas : new List<ColumnDatas>(),
                                IsRequired = string.IsNullOrEmpty(overColumn.ColumnNames) ? false : true,
                                VisualOrder = groupVisualOrder,
                                IsFrozen = isFrozen
                        };
                        return colData;
                }

                /// <summary>
                /// Entries follow dataGrid.Columns order. Example with columns A and B in group G
                /// and C ungrouped: A creates G at VisualOrder 0 with A at sub-order 0, B joins G
                /// at sub-order 1, and C gets VisualOrder 1, which is the count of entries then in
                /// the list.
                /// </summary>
                internal static List<ColumnDatas> GenerateColumnsDatasListFromDataGrid(ExtendedDataGrid dataGrid)
                {
                        List<ColumnDatas> coldatas = new List<ColumnDatas>();

                        foreach (DataGridColumn currentColumn in dataGrid.Columns)
                        {
                                ColumnDatas colData = CreateColumnDatasBasedOnDataGridColumn(currentColumn);

                                ExtendedDataGridColumnGroup overColumn = dataGrid.ColumnGroups.FindOverColumn(((IExtendedDataGridColumn)currentColumn).Name);

                                if (overColumn != null)
                                        GenerateColumnDatasFromExtendedDataGridOverColumn(overColumn, coldatas, colData);
                                else
                                {
                                        colData.VisualOrder = coldatas.Count;
                                        coldatas.Add(colData);
                                }

                                // This runs after the entry was stored, which works because the
                                // list holds the same object, so the sort and group flags land on
                                // it in place.
                                ColumnDatasHelper.SynchronizeCanUserSortAndCanUserGroupProperties(dataGrid, currentColumn, colData);
                        }
                        return coldatas;
                }

                /// <summary>
                /// Entries follow the order of the saved format states instead of the grid's order.
                /// First throws InvalidOperationException when a state names no grid column, so
                /// every state must match an existing column name.
                /// </summary>
                internal static List<ColumnDatas> GenerateColumnsDatasListFromFormatStates(ExtendedDataGrid dataGrid, IEnumerable<Lanlavik.Data.FormatState.ExtendedDataGridColumnFormatState> formatStates)
                {
                        List<ColumnDatas> coldatas = new List<ColumnDatas>();

                        foreach (Lanlavik.Data.FormatState.ExtendedDataGridColumnFormatState fs in formatStates)
                        {
                                ColumnDatas colData;
                                DataGridColumn currentColumn;

                                currentColumn = (DataGridColumn)dataGrid.Columns.First(col => string.Equals(((IExtendedDataGridColumn)col).Name, fs.Name));
                                colData = CreateColumnDatasBasedOnDataGridColumn(currentColumn);
                                // This replaces the header with the settings display text and
                                // takes IsVisible from the saved state.
                                ColumnDatasHelper.UpdateDataGridColumnDatasForDisplayInExtendedDataGridSettingsForm(fs, currentColumn, colData);

                                // A column whose display header comes out empty is left out of the
                                // list altogether and is not added to any group.
                                if (!string.IsNullOrEmpty((string)colData.Header))
                                {
                                        var overColumn = dataGrid.ColumnGroups.FindOverColumn(((IExtendedDataGridColumn)currentColumn).Name);

                                        if (overColumn != null)
                                                GenerateColumnDatasFromExtendedDataGridOverColumn(overColumn, coldatas, colData);
                                        else
                                        {
                                                colData.VisualOrder = coldatas.Count;
                                                coldatas.Add(colData);
                                        }

                                        ColumnDatasHelper.SynchronizeCanUserSortAndCanUserGroupProperties(dataGrid, currentColumn, colData);
                                }
                        }

                        return coldatas;
                }

                /// <summary>
                /// Finds the group's entry by name among the top-level entries. The first member
                /// met creates that entry at the current end of the list, so the group sits where
                /// its first member appears.
                /// </summary>
                private static void GenerateColumnDatasFromExtendedDataGridOverColumn(ExtendedDataGridColumnGroup overColumn, List<ColumnDatas> coldatas, ColumnDatas columnData)
                {
                        ColumnDatas overColumnData = coldatas.FirstOrDefault(cd => string.Equals(cd.Name, overColumn.Name));

                        if (overColumnData == null)
                        {
                                columnData.VisualOrder = 0;
                                overColumnData = CreateOverColumnDatasBasedOnExtendedDataGridColumnGroup(overColumn, coldatas.Count, new List<ColumnDatas> { columnData });
                                coldatas.Add(overColumnData);
                        }
                        else
                        {
                                columnData.VisualOrder = overColumnData.SubColumns.Count;
                                // Once one sub-column disagrees with the group's frozen state, the
                                // group becomes null (mixed) and stays null, because this branch
                                // only ever writes null.
                                if (overColumnData.IsFrozen != columnData.IsFrozen)
                                        overColumnData.IsFrozen = null;
                                overColumnData.SubColumns.Add(columnData);
                        }
                }
        }
}
