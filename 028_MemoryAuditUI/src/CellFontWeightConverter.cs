using Microsoft.Windows.Controls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace MemoryAudit.UI
{
    /// <summary>
    ///     Used to change the appearance of a cell in the DataGrid.
    ///     There is one complication we have to worry about, and that 
    ///     is that the DataGrid is virtualized. This means that a cell 
    ///     that has been formatted (and therefore is made bold) might 
    ///     later be reused by the DataGrid to represent a different row 
    ///     during scrolling. To handle this, we need to undo the 
    ///     bold-ness of cells that are reused.
    /// </summary>
    public class CellFontWeightConverter : IMultiValueConverter
    {
        #region IMultiValueConverter

        /// <summary>
        /// Bold is returned only when the row's item is a DumpHeapStatObject with at least one root
        /// whose TypeObject is not "WEAKSH"; every other case falls through to Regular, which also
        /// resets a recycled cell.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be the DataGridCell itself, as the cast throws otherwise; a row of
            // any other item type gets Regular.
            if (DataGridHelper.GetDataRowItem((DataGridCell)values[0]) is Core.DumpHeapStatObject)
            {
                Core.DumpHeapStatObject item = (Core.DumpHeapStatObject)DataGridHelper.GetDataRowItem((DataGridCell)values[0]);
                // Null or empty lists are skipped rather than treated as strong references.
                if (item.Informations != null && item.Informations.Count > 0)
                {
                    foreach (Core.DumpHeapStatObjectInfo info in item.Informations)
                    {
                        if (info.ObjectsList != null && info.ObjectsList.Count > 0)
                        {
                            foreach (Core.GCRootObject root in info.ObjectsList)
                            {
                                // The comparison upper-cases first, so "weaksh" and "WeakSh" also
                                // count as weak; the first non-weak root ends the scan.
                                if (!root.TypeObject.ToUpper(CultureInfo.CurrentCulture).Equals("WEAKSH")) return FontWeights.Bold;
                            }
                        }
                    }
                }
            }
            return FontWeights.Regular;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IMultiValueConverter
    }
}
