using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Gives the text of a lookup value (a key, or the list of keys of a multiple selection) through the manager
    /// of its <see cref="ValueToTextConverterDataObject"/>; without a manager, the value as a string.
    /// </summary>
    internal class ValueToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var data = parameter as ValueToTextConverterDataObject;
            if (data == null || data.Manager == null)
            {
                return value == null ? string.Empty : System.Convert.ToString(value, culture);
            }
            var keys = value as IList;
            return keys != null ? data.Manager.SelectedKeysToText(keys) : data.Manager.KeyToText(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
