using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Affiche une durée en minutes ([0]) selon le masque de temps ([1], "00.00" par défaut), par exemple 125 donne 02:05 ;
    /// une durée absente donne null.
    /// </summary>
    public class TimeFormatTextColumnConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] == null || values[0] == DependencyProperty.UnsetValue)
            {
                return null;
            }
            string formatText = values[1] as string;
            return StringFormatHelper.GetFormatedStringFromMinutes(System.Convert.ToDecimal(values[0], culture),
                string.IsNullOrEmpty(formatText) ? StringFormatHelper.DefaultTimeFormatText : formatText);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
