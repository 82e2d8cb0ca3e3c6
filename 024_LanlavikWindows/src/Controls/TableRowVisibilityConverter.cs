using System;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// One-way converter from a column's visibility to its table row's: a visible column gives Visible; a hidden or
    /// collapsed one gives Collapsed, so its row takes no room.
    /// </summary>
    public class TableRowVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value is Visibility && (Visibility)value == Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
