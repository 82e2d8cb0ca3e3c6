/*
 * Decides a toolbar's visibility from the visibility of its items, not from the bound value. The
 * items collection comes in as the converter parameter. The converter only works one way, because
 * ConvertBack throws.
 */
using Microsoft.Windows.Controls.Ribbon;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Converter that shows a toolbar only if at least one of its items is visible
    /// </summary>
    internal class RibbonBooleanToToolBarVisibilityConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value is ignored; a null parameter hides the toolbar.
            if (parameter != null)
            {
                // The parameter must be an ItemCollection whose entries are FrameworkElements, or
                // the cast throws; the first visible item ends the scan.
                foreach (FrameworkElement k in (ItemCollection)parameter)
                {
                    if (k.Visibility == Visibility.Visible) return Visibility.Visible;
                }
                // For example, an empty collection, or one whose items are all Collapsed or
                // Hidden, gives Hidden, so the toolbar keeps its layout space.
                return Visibility.Hidden;
            }
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
