/*
 * Maps the date picker's display mode to a corner radius for its buttons: ButtonOnly gets the
 * theme resource keyed CornerRadius21, and every other mode gets CornerRadius18. It converts in
 * one direction only.
 */
using System;
using System.Windows.Data;
using Lanlavik.Windows.Themes;
using System.Windows;
using System.Globalization;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converter for DatePicker's buttons corner radius
    /// </summary>
    [ValueConversion(typeof(ExtendedDatePickerDisplayMode), typeof(CornerRadius))]
    public class DateButtonCornerRadiusConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be an ExtendedDatePickerDisplayMode; any other type fails the cast
            // and throws.
            var displayMode = (ExtendedDatePickerDisplayMode)value;
            return displayMode == ExtendedDatePickerDisplayMode.ButtonOnly
                       ? (CornerRadius)ThemeHelper.FindResource("CornerRadius21")
                       : (CornerRadius)ThemeHelper.FindResource("CornerRadius18");
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back always throws, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
