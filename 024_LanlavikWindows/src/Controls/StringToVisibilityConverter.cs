/*
 * Maps a binding value to Visibility: a non-empty string gives Visible, and null, an empty string
 * or any non-string value gives Collapsed. Converting back is not supported and throws
 * NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    public class StringToVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string icoName = string.Empty;
            if (value is string)
            {
                icoName = (string)value;
            }

            return string.IsNullOrEmpty(icoName) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }

}
