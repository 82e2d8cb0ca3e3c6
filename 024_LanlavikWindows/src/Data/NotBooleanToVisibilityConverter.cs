/*
 * Maps a boolean to the opposite visibility: true collapses the element, false shows it. The
 * incoming value must be a boxed bool, since the cast throws otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public sealed class NotBooleanToVisibilityConverter : IValueConverter
    {

        public NotBooleanToVisibilityConverter()
        {
        }

        #region Methods

        public object Convert(object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility returnValue = Visibility.Visible;

            if ((bool)value == true)
                returnValue = Visibility.Collapsed;
            
            return returnValue;
        }

        /// <summary>
        /// Inverse la valeur.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
        {
            // Only Collapsed maps back to true; Visible and Hidden both give false.
            bool returnValue = false;

            if ((Visibility)value == Visibility.Collapsed)
                returnValue = true;
            
            return returnValue;
        }

        #endregion

    }
}
