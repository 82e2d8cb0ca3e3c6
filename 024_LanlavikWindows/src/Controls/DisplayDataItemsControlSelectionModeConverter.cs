using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Gives the image list view of a <see cref="DisplayDataItemsControl"/> the selection mode of the grid.
    /// </summary>
    public class DisplayDataItemsControlSelectionModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The toolkit's and .NET's DataGridSelectionMode have the same values (Single, Extended).
            return (DataGridSelectionMode)System.Convert.ToInt32(value, culture) == DataGridSelectionMode.Single ? SelectionMode.Single : SelectionMode.Extended;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
