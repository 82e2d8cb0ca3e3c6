using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Renvoi toujours une chaine vide.
    /// </summary>
    [ValueConversion(typeof(object), typeof(string))]
    public class ObjectToEmptyStringConverter : IValueConverter
    {
         /// <summary>
         /// Whatever the source value, the target always shows an empty string, so the bound value
         /// never appears as text.
         /// </summary>
         public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The edited value goes back to the source unchanged; only the display direction is
            // blanked.
            return value;
        }
    }
}
