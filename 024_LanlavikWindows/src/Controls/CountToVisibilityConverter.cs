using System;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// One-way converter: a count above zero gives Visible; zero or any non-int value gives Collapsed.
    /// </summary>
    public class CountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value is int && (int)value > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
