using System;
using System.Globalization;
using System.Windows.Data;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converts a boolean to a right: true is <see cref="RightType.ReadWrite"/> (the cell is editable), false
    /// <see cref="RightType.ReadOnly"/>.
    /// </summary>
    public class BooleanToReadWriteRightTypeConverter : IValueConverter
    {
        /// <summary>
        /// ReadWrite for true, ReadOnly otherwise.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && (bool)value) ? RightType.ReadWrite : RightType.ReadOnly;
        }

        /// <summary>
        /// True for ReadWrite.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is RightType && (RightType)value == RightType.ReadWrite;
        }
    }
}
