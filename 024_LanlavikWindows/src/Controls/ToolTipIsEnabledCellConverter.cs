/*
 * Turns a cell into an enabled flag for its tooltip: true for every row except the grid's new-item
 * placeholder row.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Themes;
using Microsoft.Windows.Controls;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;

namespace Lanlavik.Windows.Controls
{
    internal class ToolTipIsEnabledCellConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value is ignored; the converter parameter must be the DataGridCell itself,
            // or this cast throws.
            var cell = (DataGridCell)parameter;
            return cell.RowDataItem != CollectionView.NewItemPlaceholder;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
