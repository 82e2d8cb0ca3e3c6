using System;
using System.Globalization;
using System.Windows.Data;
using Lanlavik.Rights;

namespace Lanlavik.Data.FormatState.Internal
{
    /// <summary>
    /// Converts whether a column is required into the right on its cell: a required column stays shown, so its cell is read only.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(RightType))]
    internal sealed class IsRequiredToRightTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? RightType.ReadOnly : RightType.All;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
