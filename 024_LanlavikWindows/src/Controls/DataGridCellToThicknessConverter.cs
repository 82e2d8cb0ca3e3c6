/*
 * Multi-value converter that computes a data grid cell's border thickness from focus, validation
 * and selection state. It reads only values[0], casts it to a DataGridCell and tests a priority
 * chain: a focused or invalid cell first, then a focused row, then a selected row, and otherwise
 * no border.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    public class DataGridCellToThicknessConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null values array yields null rather than a Thickness.
            if (values == null) return null;

            var thicknessBorder = new Thickness(0);

            var dataGridCell = (Microsoft.Windows.Controls.DataGridCell)values[0];

            // Cells in rows flagged as multiply selected keep a zero border.
            if (!ExtendedDataGrid.GetIsMultipleSelectedRow(dataGridCell.RowOwner))
            {
                // Cell behaviour holds in single selection mode or under the Essential201803
                // theme; it lets the first column gain a left edge.
                var isCellBehavior = dataGridCell.DataGridOwner.SelectionMode == Microsoft.Windows.Controls.DataGridSelectionMode.Single || Lanlavik.Windows.Themes.ThemeHelper.Theme == Themes.ThemeIds.Essential201803;

                if (dataGridCell.IsKeyboardFocusWithin || !string.IsNullOrEmpty(Lanlavik.Windows.Data.ValidationManager.GetErrorTemplateName(dataGridCell)))
                {
                    thicknessBorder = new Thickness(2);
                }
                else if (dataGridCell.RowOwner.IsKeyboardFocusWithin)
                {
                    // When focus is elsewhere in the same row, only the bottom edge is drawn.
                    thicknessBorder = new Thickness(0, 0, 0, 2);
                }
                else if (dataGridCell.RowOwner.IsSelected)
                {
                    // In a selected row the top and bottom are always 2; the last column adds a
                    // right edge, and under cell behaviour the first column adds a left edge, so a
                    // one-column grid gets 2 on all sides.
                    if (dataGridCell.DataGridOwner.IsLastColumn(new Microsoft.Windows.Controls.DataGridCellInfo(dataGridCell)))
                    {
                        if (isCellBehavior && dataGridCell.DataGridOwner.IsFirstColumn(new Microsoft.Windows.Controls.DataGridCellInfo(dataGridCell)))
                        {
                            thicknessBorder = new Thickness(2, 2, 2, 2);
                        }
                        else
                        {
                            thicknessBorder = new Thickness(0, 2, 2, 2);
                        }
                    }
                    else if (dataGridCell.DataGridOwner.IsFirstColumn(new Microsoft.Windows.Controls.DataGridCellInfo(dataGridCell)) != false && isCellBehavior != false)
                    {
                        thicknessBorder = new Thickness(2, 2, 0, 2);
                    }
                    else
                    {
                        thicknessBorder = new Thickness(0, 2, 0, 2);
                    }
                }
            }

            return thicknessBorder;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IMultiValueConverter Members
    }
}
