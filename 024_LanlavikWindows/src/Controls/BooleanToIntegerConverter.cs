using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converts a yes/no value to a number (1 for yes, 0 for no, null when none), as reports export it.
    /// </summary>
    public class BooleanToIntegerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool))
            {
                return null;
            }
            return (bool)value ? 1 : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            return System.Convert.ToInt32(value, culture) != 0;
        }
    }
}
