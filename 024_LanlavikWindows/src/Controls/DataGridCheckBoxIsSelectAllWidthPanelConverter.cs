using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    public class DataGridCheckBoxIsSelectAllWidthPanelConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Expected order: [0] base width, [1] selection mode, [2] headers visibility, [3] group
        /// line count, [5] the owning ExtendedDataGrid. Index 4 is not read. A wrong type at any
        /// index throws on the cast.
        /// </summary>
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            var baseWidth = (double)values[0];
            var headersVisibility = (Microsoft.Windows.Controls.DataGridHeadersVisibility)values[2];
            var lineCount = (int)values[3];
            var dataGrid = (ExtendedDataGrid)values[5];

            // When row headers are shown, the incoming base width is replaced by a fixed width
            // that depends on the selection mode, rather than added to.
            if ((headersVisibility & Microsoft.Windows.Controls.DataGridHeadersVisibility.Row) == Microsoft.Windows.Controls.DataGridHeadersVisibility.Row)
            {
                // Retrieve the selection mode of the DataGrid.
                var selectionMode = (Microsoft.Windows.Controls.DataGridSelectionMode)values[1];
                if (selectionMode == Microsoft.Windows.Controls.DataGridSelectionMode.Extended)
                {
                    // The width for a mode extended.
                    baseWidth = ExtendedDataGrid.RowHeaderWidthInSelectionExtended;
                }
                else
                {
                    // The width for a mode single.
                    baseWidth = ExtendedDataGrid.RowHeaderWidthInSelectionSingle;
                }
            }

            // Add the width foreach potentially lowest group.
            if (lineCount > 0)
            {
                // 20 is the width for a group header level.
                baseWidth += (lineCount * 20);
            }

            // Add the width of synchronized data grid.
            if (dataGrid.MasterDataGridObject != null)
            {
                // Applies only when this grid is synchronized with a master grid, for example base
                // 30 with two group levels gives 70, plus this complement.
                double widthToAdd = ExtendedDataGrid.GetComplementWidthForDataGridSynchronizedWithLowestGroup(dataGrid);
                baseWidth += widthToAdd;
            }
            return baseWidth;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IMultiValueConverter Members
    }
}
