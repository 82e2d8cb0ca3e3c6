/*
 * Maps a tooltip title to Visible when it is non-null and to Collapsed when it is null, so an
 * absent title takes no layout space; it only converts one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Converter that display a TextBlock only if its value isn't null
    /// </summary>
    internal class RibbonToolTipTitleToVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }

}
