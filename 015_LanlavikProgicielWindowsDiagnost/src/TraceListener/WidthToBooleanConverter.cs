using System;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener
{
    /// <summary>
    /// Value converter to select template for displaying a trace item according to the width of the listview (greater than zero or not set).
    /// It simulate a Visible (true) / Hidden (false) flag.
    /// </summary>
    public class WidthToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Converts a width to a visibility flag.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
#pragma warning disable 1591
            // NaN means no width is set (an auto-sized column), so it counts as visible; zero or a
            // negative width hides. value must be a boxed double or the cast throws.
            return ((double)value) > 0 || Double.IsNaN((double)value);
#pragma warning restore 1591
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
#pragma warning disable 1591
            // One-way only; a two-way binding that writes back throws here.
            throw new NotSupportedException();
#pragma warning restore 1591
        }
    }
}
