/*
 * Turns a theme resource key held in a string into the brush found by ThemeHelper.FindResource. A
 * null or empty key gives a black brush. ConvertBack returns the value's string form, or an empty
 * string for null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Messaging
{

    /// <summary>
    /// A converter between a string and ColorBrush
    /// </summary>
    [ValueConversion(typeof(string), typeof(SolidColorBrush))]
    public class StringToColorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null value that is not a string makes this cast throw.
            var valueString = (String)value;
            if(string.IsNullOrEmpty(valueString))
            {
                return new SolidColorBrush(Colors.Black);
            }
            return ThemeHelper.FindResource(valueString.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value != null)
            {
                return value.ToString();
            }
            return string.Empty;
        }
    }
}
