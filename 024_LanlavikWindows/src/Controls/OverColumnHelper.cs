using System.Collections.Generic;
using System.Linq;
using Microsoft.Windows.Controls;
using System.Windows;
using System;

namespace Lanlavik.Windows.Controls
{
	internal class OverColumnHelper
	{
		#region Is Over Column Displayed

		internal static bool HasVisibleOverColumn(ExtendedDataGrid datagrid)
		{

			bool result = false;
			
			// Without groups the result is false without scanning columns; otherwise the scan
			// stops at the first visible extended column with a visible over column.
			if (datagrid.ColumnGroups.Any())
			{
				foreach (DataGridColumn column in datagrid.Columns)
				{
					IExtendedDataGridColumn extendedColumn = IsVisibleAndExtended(column);
					if (extendedColumn != null)
					{		
						if (datagrid.ColumnGroups.HasVisibleOverColumn(extendedColumn.Name))
						{
							result = true;
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Return the column casted as an <see cref="IExtendedDataGridColumn"/>. Only return an non-null value when the column is visible and it implements the casted interface.
		/// </summary>
		/// <param name="column">Original column</param>
		/// <returns>The column as an IExtendedDataGridColumn</returns>
		private static IExtendedDataGridColumn IsVisibleAndExtended(DataGridColumn column)
		{
			IExtendedDataGridColumn returnValue = null;
			if (column.Visibility == Visibility.Visible)
			{
				returnValue = column as IExtendedDataGridColumn;
				
			}
			return returnValue;
		}

		#endregion

		#region OverColumn property methods

		internal static bool IsDisplayed(ExtendedDataGridColumnGroup overColumn)
		{
			// A null group counts as not displayed.
			return overColumn != null && overColumn.GetControlVisibility() == Visibility.Visible ;
		}

		internal static List<string> GetOverColumnColumnsNames(ExtendedDataGridColumnGroup overColumn)
		{
			Requires.NotNull(overColumn, "overColumn");
			List<string> columns = new List<string>();
			// Empty entries are dropped before trimming, so "a, ,b" gives "a", "" and "b".
			foreach (string column in overColumn.ColumnNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				columns.Add(column.Trim());
			}
            return columns;
		}

		/// <summary>
		/// Est-ce qu'il faut procéder à un déplacement de OverColumn ?
		/// </summary>
		/// <param name="dataGrid">DataGrid target.</param>
		/// <param name="rightColumn">Colonne située à droite de la zone de relachement (peut être nulle).</param>
		/// <param name="leftColumn">Colonne située à gauche de la zone de relachement (peut être nulle).</param>
		/// <param name="startDragNDropColumnOverColumn">OverColumn associée à la DataGridColumn de début du drag'n'drop.</param>
		/// <returns>True si aucune des colonnes autour de la zone de relachement n'appartient à startDragNDropColumnOverColumn.</returns>
		internal static bool CheckIfOverColumnMoveIsRequiredForColumnMove(ExtendedDataGrid dataGrid,
			 DataGridColumn leftColumn, DataGridColumn rightColumn, ExtendedDataGridColumnGroup startDragNDropColumnOverColumn)
        {
			// Non-null neighbours must implement IExtendedDataGridColumn or the cast throws.
			// Groups are compared by reference; with no starting group, a drop between two
			// ungrouped or missing columns gives false.
			ExtendedDataGridColumnGroup rightColumnsOverColumn = rightColumn != null ? dataGrid.ColumnGroups.FindOverColumn(((IExtendedDataGridColumn)rightColumn).Name) : null;
			ExtendedDataGridColumnGroup leftColumnsOverColumn = leftColumn != null ? dataGrid.ColumnGroups.FindOverColumn(((IExtendedDataGridColumn)leftColumn).Name) : null;

			bool result = (rightColumnsOverColumn != startDragNDropColumnOverColumn) && (leftColumnsOverColumn != startDragNDropColumnOverColumn);
			return result;
		}

		#endregion
	}
}
