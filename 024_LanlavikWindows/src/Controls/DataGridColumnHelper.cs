/*
 * Extension methods on grid columns that read a column's Binding path and copy that path's value
 * from the row just above an item into the item. CopyPreviousData first checks that the column,
 * item and cell can be edited. It then takes the path from GetBindingPath, walks both rows by
 * reflection and sets the value on the target.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Microsoft.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls
{
    public static class DataGridColumnHelper
    {
        /// <summary>
        /// Gets the binding path of the column
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string GetBindingPath(this DataGridColumn column)
        {
            string bindingPath = string.Empty;
            Binding columnBinding = FindBindingColumn(column);
            if (columnBinding != null)
                bindingPath = columnBinding.Path.Path;

            return bindingPath;
        }

        internal static Binding FindBindingColumn(this DataGridColumn column)
        {
            // Dynamic columns keep their binding in DynamicBinding, and other columns use the
            // Binding of a DataGridBoundColumn. Only a Binding object is returned, so a template
            // column or another binding type gives null and an empty path.
            Binding columnBinding = null;
            ExtendedDataGridDynamicColumn dynamicColumn = column as ExtendedDataGridDynamicColumn;
            if (dynamicColumn != null)
            {
                columnBinding = dynamicColumn.DynamicBinding as Binding;
            }
            else
            {
                columnBinding = FindBindingOnBoundColumn(column);
            }
            return columnBinding;
        }

        private static Binding FindBindingOnBoundColumn(DataGridColumn column)
        {
            Binding columnBinding = null;
            var boundColumn = column as DataGridBoundColumn;
            if (boundColumn != null)
            {
                columnBinding = boundColumn.Binding as Binding;
            }
            return columnBinding;
        }

        /// <summary>
        /// Copy the data from the previous column in the targeted one
        /// </summary>
        /// <param name="column">Column used for copying data</param>
        /// <param name="targetItem"></param>
        public static bool CopyPreviousData(this DataGridColumn column, object targetItem)
        {
            if (targetItem == null) throw new ArgumentNullException("targetItem");

            //Get grid owner
            DataGrid grid = column.DataGridOwner;
            Debug.Assert(grid != null, "Column is not member of a DataGrid");
            if (grid == null || column.IsReadOnly) return false;

            IEditableObject editableItem = targetItem as IEditableObject;
            if (editableItem != null && editableItem.IsReadOnly) return false;

            //Check index in list
            int filterZoneIndex = grid.Items.IndexOf(targetItem) - 1;
            // The source row is the one just before the item. An item at index 3 copies from index
            // 2, while the first row (index 0) or an item not in Items (IndexOf gives -1) gives a
            // negative index and returns false.
            if (filterZoneIndex < 0) return false;

            DataGridCell cell = null;
            if (column.Visibility == Visibility.Visible)
            {
                cell = grid.TryFindCell(targetItem, column);
                if (cell == null)
                {
                    // When no cell is found, the row and column are scrolled into view so the grid
                    // can generate the cell, and the lookup is retried once.
                    grid.ScrollIntoView(targetItem, column);
                    cell = grid.TryFindCell(targetItem, column);
                }
                if (cell == null) return false;
                if (ExtendedDataGridHelper.GetIsCellReadOnly(cell)) return false;
                if (!cell.IsEnabled) return false;
            }

            string bindingPath = GetBindingPath(column);

            string[] paths = bindingPath.Split('.');
            PropertyInfo info = null;

            object bindingCleRecord = targetItem;
            object editedItem = grid.Items[filterZoneIndex];
            // Walks the dotted path on both rows in step. For "Address.City", info ends as City
            // found on source.Address's type, bindingCleRecord ends as target.Address, and
            // editedItem ends as the value to copy. Each property is found on the source side and
            // applied to the target, so the types must match at each step. An empty path splits to
            // one empty name, GetProperty finds nothing, and the method returns false.
            foreach (string path in paths)
            {
                if (info != null)
                    bindingCleRecord = info.GetValue(bindingCleRecord, null);
                if (bindingCleRecord == null || editedItem == null) return false;
                info = editedItem.GetType().GetProperty(path);
                if (info == null) return false;

                editedItem = info.GetValue(editedItem, null);
            }

            if (bindingCleRecord is System.ComponentModel.IEditableObject)
                ((System.ComponentModel.IEditableObject)bindingCleRecord).BeginEdit();

            IViewBaseInternal baseViewInternal = bindingCleRecord as IViewBaseInternal;

            try
            {
                // The property name is set for the duration of the set, and the finally block
                // clears it on success, on a rethrow and on a false return.
                if (baseViewInternal != null)
                    baseViewInternal.PropertyChangingByVisual = info.Name;
                info.SetValue(bindingCleRecord, editedItem, null);               
            }
            catch ( TargetInvocationException tie )
            {
                // Reflection wraps setter exceptions in TargetInvocationException. Only an inner
                // IWWarningException is handled: it returns false and shows the violation when it
                // has a message. Any other inner exception is thrown again.
                IWWarningException wwe = tie.InnerException as IWWarningException;
                if ( wwe == null )
                {
                    throw tie.InnerException;
                }

                if ( string.IsNullOrEmpty( wwe.Message ) == false && baseViewInternal != null )
                {
                    baseViewInternal.DisplayViolationNotManagedVisually();
                }

                return false;
            }
            finally
            {
                if (baseViewInternal != null)
                    baseViewInternal.PropertyChangingByVisual = null;           
            }
            return true;
        }
    }
}
