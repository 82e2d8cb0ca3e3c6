/*
 * Supplies the lookups and rules used while building column settings and while dragging a column
 * header. These cover finding an entry by name across both levels, building entries for a dragged
 * column or its whole group, deriving a group's frozen state, and deciding whether a drop position
 * is allowed. CheckIfColumnMoveIsPossible chains the reorder flag, the group rules and the frozen
 * rules, and returns false at the first one that fails. The class also fills in sort and group
 * flags and the header text shown for each column in the settings form, from the column type, grid
 * flags, rights and bindings.
 */
using Microsoft.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
        internal static class ColumnDatasHelper
        {
                /// <summary>
                /// Extension on SettingExtended. Top-level entries are searched first, so a
                /// top-level name wins over an equal sub-column name. Only the first match counts,
                /// and null is returned when neither level matches.
                /// </summary>
                internal static ColumnDatas GetCorrespondingColumn(this SettingExtended settingExtended, DatagridSettingsColumnVisibility column)
                {
                        // On cherche d'abord dans les colonnes de 1er niveau pour trouver la colonne correspondant au nom column.Name
                        ColumnDatas associatedColumn = settingExtended.ColumnsVisibility.Find(c => string.Equals(c.Name, column.Name));

                        // Si non trouvée, on cherche dans les sous-colonnes des sur-colonnes (2eme niveau)
                        if (associatedColumn == null)
                                foreach (ColumnDatas cd in settingExtended.ColumnsVisibility)
                                        if (cd.SubColumns != null)
                                        {
                                                associatedColumn = cd.SubColumns.Find(c => string.Equals(c.Name, column.Name));
                                                if (associatedColumn != null)
                                                        break;
                                        }
                        return associatedColumn;
                }

                /// <summary>
                /// Builds plain entries for the group's members in the order OverColumnHelper lists
                /// their names. Names are trimmed before lookup, and a name with no matching grid
                /// column is skipped without error. These entries keep DisplayIndex as their
                /// VisualOrder, unlike the entries built by the factory's list builders.
                /// </summary>
                internal static List<ColumnDatas> GetOverColumnSubColumnsDatas(ExtendedDataGridColumnGroup overColumn)
                {
                        ExtendedDataGrid dataGrid = overColumn.DataGridOwner;
                        List<ColumnDatas> coldatas = new List<ColumnDatas>();

                        foreach (string subColumnName in OverColumnHelper.GetOverColumnColumnsNames(overColumn))
                        {
                                DataGridColumn currentColumn = dataGrid.GetColumnByName(subColumnName.Trim());
                                if (currentColumn != null)
                                {
                                        ColumnDatas colData = ColumnDatasFactory.CreateColumnDatasBasedOnDataGridColumn(currentColumn);
                                        coldatas.Add(colData);
                                }
                        }
                        return coldatas;
                }

                /// <summary>
                /// When the dragged column belongs to a group and OverColumnHelper says the drop
                /// carries the whole group, the returned entry stands for the group, with
                /// VisualOrder 0 and its members attached. Otherwise it is a single-column entry. A
                /// column outside any group always gives the single-column entry.
                /// </summary>
                internal static ColumnDatas GetColumnDatasForDraggedColumn(ExtendedDataGrid dataGrid, DataGridColumn startDragNDropColumn, DataGridColumn leftColumn, DataGridColumn rightColumn)
                {
                        ColumnDatas colData;

                        bool requiresOverColumnMove = false;
                        ExtendedDataGridColumnGroup overColumn = dataGrid.ColumnGroups.FindOverColumn(((IExtendedDataGridColumn)startDragNDropColumn).Name);
                        if (overColumn != null)
                                requiresOverColumnMove = OverColumnHelper.CheckIfOverColumnMoveIsRequiredForColumnMove(dataGrid, leftColumn, rightColumn, overColumn);

                        if (requiresOverColumnMove)
                        {
                                var subColumnsDatas = GetOverColumnSubColumnsDatas(overColumn);
                                colData = ColumnDatasFactory.CreateOverColumnDatasBasedOnExtendedDataGridColumnGroup(overColumn, 0, subColumnsDatas);
                        }
                        else
                                colData = ColumnDatasFactory.CreateColumnDatasBasedOnDataGridColumn(startDragNDropColumn);

                        return colData;
                }

                /// <summary>
                /// Example: sub-columns frozen true, true, false. The first sets result to true,
                /// the second matches, and the third differs and turns result null, which is kept
                /// to the end. A null or empty list returns false, and a single entry returns its
                /// own value.
                /// </summary>
                internal static bool? CheckIfOverColumnIsFrozenBasedOnSubColumnIsFrozenPropertyValues(List<ColumnDatas> subColumnsDatas)
                {
                        bool? result = false;
                        bool firstInitialized = false;

                        if (subColumnsDatas == null)
                                return result;

                        foreach (var subColumnData in subColumnsDatas)
                        {
                                if (firstInitialized && result != subColumnData.IsFrozen)
                                {
                                        result = null;
                                        continue;
                                }

                                if (!firstInitialized)
                                {
                                        firstInitialized = true;
                                        result = subColumnData.IsFrozen;
                                }
                        }

                        return result;
                }

                /// <summary>
                /// Check if a move of the dragging column/over column is possible following some rules.
                /// If not, this function returns false.
                /// </summary>
                internal static bool CheckIfColumnMoveIsPossible(ExtendedDataGrid dataGrid, ColumnDatas draggingColumnDatas,
                        ColumnDatas targetPreviousColumnDatas, ColumnDatas targetNextColumnDatas)
                {
                        // If CanUserReorder = false, move is not possible
                        if (draggingColumnDatas.CanUserReorder == false)
                                return false;

                        // If ExtendedDataGrid.ColumnGroups is empty, move is possible
                        // else move has to follow some rules to be possible.
                        if (dataGrid.ColumnGroups != null && dataGrid.ColumnGroups.Any())
                                if (!CheckIfMoveIsPossibleFollowingOverColumnsRules(dataGrid, draggingColumnDatas, targetPreviousColumnDatas, targetNextColumnDatas))
                                        return false;

                        // If ExtendedDataGrid.FrozenColumnCount is 0, move is possible
                        // else move has to follow some rules to be possible.
                        if (dataGrid.FrozenColumnCount > 0)
                                if (!CheckIfMoveIsPossibleFollowingFrozenColumnsRules(draggingColumnDatas, targetPreviousColumnDatas, targetNextColumnDatas))
                                        return false;

                        // Reached only when every check that applies has passed, so a grid with no
                        // groups and no frozen columns allows any move of a reorderable column.
                        return true;
                }

                /// <summary>
                /// A drop point lies inside a group only when both neighbors belong to the same
                /// group. Example: neighbors B and C both in G give true, while neighbors C
                /// (ungrouped) and A (in G) give false because the drop is at the group's edge. A
                /// drop at either end of the grid, where one neighbor is null, never counts as
                /// inside.
                /// </summary>
                internal static bool CheckIfTargetPositionIsInsideAnOverColumn(ExtendedDataGrid dataGrid, ColumnDatas targetPreviousColumnDatas, ColumnDatas targetNextColumnDatas)
                {
                        if (targetPreviousColumnDatas != null && targetNextColumnDatas != null)
                        {
                                var previousOverColumn = dataGrid.ColumnGroups.FindOverColumn(targetPreviousColumnDatas.Name);
                                var nextOverColumn = dataGrid.ColumnGroups.FindOverColumn(targetNextColumnDatas.Name);

                                // The non-null check keeps two ungrouped neighbors, which both
                                // give null, from counting as inside a group.
                                if (previousOverColumn != null && previousOverColumn == nextOverColumn)
                                        return true;
                        }

                        return false;
                }

                internal static bool CheckIfMoveIsPossibleFollowingOverColumnsRules(ExtendedDataGrid dataGrid, ColumnDatas draggingColumnDatas, ColumnDatas targetPreviousColumnDatas, ColumnDatas targetNextColumnDatas)
                {
                        bool isTargetPositionInsideAnOverColumn = CheckIfTargetPositionIsInsideAnOverColumn(dataGrid, targetPreviousColumnDatas, targetNextColumnDatas);
                        bool isMoveAllowed;

                        // Does the dragging object is an over column ? If yes, this over column can't be in another over column.
                        if (draggingColumnDatas.SubColumns != null)
                                isMoveAllowed = !isTargetPositionInsideAnOverColumn;
                        else
                        {
                                // Does the dragging object is a column already in an over column ? If yes, this column must stay in the same over column.
                                var overColumnOwner = dataGrid.ColumnGroups.FindOverColumn(draggingColumnDatas.Name);
                                // A column that already has a group passes this check wherever it
                                // is dropped, and this method places no limit on it.
                                if (overColumnOwner == null)
                                        isMoveAllowed = !isTargetPositionInsideAnOverColumn;
                                else
                                        isMoveAllowed = true;
                        }

                        return isMoveAllowed;
                }

                internal static bool CheckIfMoveIsPossibleFollowingFrozenColumnsRules(ColumnDatas draggingColumnDatas, ColumnDatas targetPreviousColumnDatas, ColumnDatas targetNextColumnDatas)
                {
                        // Does the dragging object is an over column which is or not frozen ? If yes, over column mustn't be frozen AND not frozen at the same time.
                        if (draggingColumnDatas.SubColumns != null)
                                if (draggingColumnDatas.IsFrozen == null)
                                        return false;

                        // Does the dragging object is a column or an over column not frozen ? If yes,
                        // the target next column must be not frozen or null (null means targeting after the last column).
                        if ((bool)draggingColumnDatas.IsFrozen == false &&
                                targetNextColumnDatas != null &&
                                (targetNextColumnDatas.IsFrozen == null || (bool)targetNextColumnDatas.IsFrozen == true))
                                return false;

                        // Does the dragging object is a column or an over column frozen ? If yes,
                        // the target previous column must be frozen or null (null means targeting before the first column).
                        if ((bool)draggingColumnDatas.IsFrozen == true &&
                                targetPreviousColumnDatas != null &&
                                (targetPreviousColumnDatas.IsFrozen == null || (bool)targetPreviousColumnDatas.IsFrozen == false))
                                return false;
                        // Example: frozen F1 and F2, then unfrozen U1. Dropping U1 between F1 and
                        // F2 fails because its next neighbor F2 is frozen. Dropping F1 between F2
                        // and U1 passes because its previous neighbor F2 is frozen. A neighbor
                        // with a mixed (null) frozen state blocks the move on the side that is
                        // checked.
                        return true;
                }

                /// <summary>
                /// Exact type comparisons are used, so a class derived from either column type
                /// takes the else branch. A row-detail button column, or a template column without
                /// a SortMemberPath, can be neither sorted nor grouped.
                /// </summary>
                internal static void SynchronizeCanUserSortAndCanUserGroupProperties(ExtendedDataGrid dataGrid, DataGridColumn currentColumn, ColumnDatas currentColumnDatas)
                {
                        var currentExtendedDataGridColumn = currentColumn as IExtendedDataGridColumn;

                        if ((currentColumn.GetType() == typeof(ExtendedDataGridRowDetailButtonColumn)) ||
                                (currentColumn.GetType() == typeof(ExtendedDataGridTemplateColumn) && string.IsNullOrEmpty(((DataGridColumn)currentColumn).SortMemberPath)))
                        {
                                currentColumnDatas.CanUserGroup = false;
                                currentColumnDatas.CanUserSort = false;
                        }
                        else
                        {
                                // Otherwise each flag is true only when both the grid-wide switch
                                // and the column's own switch are true.
                                currentColumnDatas.CanUserGroup = dataGrid.CanUserGroupColumns && currentExtendedDataGridColumn.CanUserGroup;
                                currentColumnDatas.CanUserSort = dataGrid.CanUserSortColumns && currentExtendedDataGridColumn.CanUserSort;
                        }
                }

                /// <summary>
                /// Fills an entry for the settings form with the header text, whether the most
                /// restrictive visual right on the column is None, and the visibility from the
                /// saved state instead of the live column.
                /// </summary>
                internal static void UpdateDataGridColumnDatasForDisplayInExtendedDataGridSettingsForm(Lanlavik.Data.FormatState.ExtendedDataGridColumnFormatState fs, DataGridColumn currentColumn, ColumnDatas currentColumnDatas)
                {
                        var currentColumnRightType = FunctionManager.GetVisualRightTypeMoreRestrictive(currentColumn);
                        currentColumnDatas.Header = UpdateColumnDatasHeaderForDisplayInExtendedDataGridSettingsForm(currentColumn, currentColumnRightType);
                        // A column for which no right type is found (null) counts as not None.
                        currentColumnDatas.IsRightTypeNone = currentColumnRightType.HasValue && currentColumnRightType.Value == RightType.None;
                        currentColumnDatas.IsVisible = fs.IsVisible;
                }

                /// <summary>
                /// Takes the first non-empty source in this order: the settings display name
                /// attached to the column, the column header, the long header, a fixed name for
                /// row-detail button columns, and then the last segment of the column's binding
                /// path. Line breaks in the result are then turned into spaces.
                /// </summary>
                private static string UpdateColumnDatasHeaderForDisplayInExtendedDataGridSettingsForm(DataGridColumn currentColumn, RightType? currentColumnRightType)
                {
                        string header = string.Empty;
                        var currentExtendedDataGridColumn = currentColumn as IExtendedDataGridColumn;

                        // Runs before any header source is read, so whatever it updates on the
                        // column is seen by the checks below.
                        LocalizedResourceManager.RefreshResourceStringFrom(currentColumn);

                        string settingsColumnDisplayNameString = currentColumn.GetValue(UIFormatStateManager.SettingsColumnDisplayNameProperty) as string;

                        if (!string.IsNullOrEmpty(settingsColumnDisplayNameString))
                        {
                                header = settingsColumnDisplayNameString;
                        }
                        else if (currentColumn.Header != null && !string.IsNullOrEmpty(currentColumn.Header.ToString()))
                        {
                                header = currentColumn.Header.ToString();
                        }
                        else if (!string.IsNullOrEmpty(currentExtendedDataGridColumn.LongHeader))
                        {
                                header = currentExtendedDataGridColumn.LongHeader;
                        }
                        else if (currentColumn.GetType() == typeof(ExtendedDataGridRowDetailButtonColumn))
                        {
                                // Reaching this branch means no header text was found, so the type
                                // name serves as the label.
                                header = "ExtendedDataGridRowDetailButtonColumn";
                        }
                        else
                        {
                                var currentDataGridBoundColumn = currentColumn as DataGridBoundColumn;
                                if (currentDataGridBoundColumn != null && currentDataGridBoundColumn.Binding as Binding != null)
                                {
                                        // Example: the binding path "Customer.Address.City" gives
                                        // "City". A binding that is not a Binding leaves the
                                        // header empty.
                                        string[] sPath = (currentDataGridBoundColumn.Binding as Binding).Path.Path.Split('.');
                                        header = sPath[sPath.Length - 1];
                                }

                                if (currentExtendedDataGridColumn.IsRequired || (currentColumnRightType != RightType.None && currentExtendedDataGridColumn.CanUserDisplay))
                                {
                                        Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
                                        {
                                        }), DispatcherPriority.Input);
                                }
                        }

                        // Retrait des "retour chariot" potentiellement present dans le header en les remplacant par des espaces.
                        if (!string.IsNullOrEmpty(header))
                        {
                                // The two-character pair is replaced first, so "Line1\r\nLine2"
                                // becomes "Line1 Line2" instead of keeping a stray carriage return
                                // before the space. A lone carriage return is left as it is.
                                header = header.Replace("\r\n", " ");
                                header = header.Replace("\n", " ");
                        }

                        return header;
                }
        }
}
