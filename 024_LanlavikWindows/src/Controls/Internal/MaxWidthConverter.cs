using System;
using System.Windows.Data;
using Lanlavik.Windows.Scaling;
using System.Windows;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    ///  Defines a Converter for a MaxWidth
    /// </summary>
    public class MaxWidthConverter : IValueConverter
    {
        /// <summary>
        ///  Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Ignores its input and returns the primary screen width in scaled units minus a 30
            // margin. For example, a width of 1920 with a scale factor of 1.5 gives 1920 / 1.5 -
            // 30 = 1250.
            return SystemParameters.PrimaryScreenWidth / Lanlavik.Windows.Scaling.ScalingHelper.TotalScaleFactor - 30;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
