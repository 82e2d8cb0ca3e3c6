using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Shows a duration in minutes as a time with the default time mask (125 gives 02:05); no duration gives null.
    /// </summary>
    public class DecimalToTimeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            return StringFormatHelper.GetFormatedStringFromMinutes(System.Convert.ToDecimal(value, culture), StringFormatHelper.DefaultTimeFormatText);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
