using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows.Scaling
{
    /// <summary>
    /// Gives the application's current scale (zoom and start-up DPI factor) whatever the bound value, so an element
    /// shown outside the scaled windows (a popup) is scaled like them each time the binding is refreshed.
    /// </summary>
    public class ScaleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ScalingHelper.TotalScaleFactor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
