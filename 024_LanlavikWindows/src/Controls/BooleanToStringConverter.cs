using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converts a yes/no value to its text (null when none), as the clipboard takes it.
    /// </summary>
    public class BooleanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool))
            {
                return null;
            }
            return ((bool)value).ToString(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool result;
            return value != null && bool.TryParse(value.ToString(), out result) ? (object)result : null;
        }
    }
}
