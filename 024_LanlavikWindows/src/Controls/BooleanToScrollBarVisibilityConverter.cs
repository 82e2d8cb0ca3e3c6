#region Using Directives

using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

#endregion

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Convert a boolean to matching ScrollBarVisibility enum
    /// </summary>
    public class BooleanToScrollBarVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Convert a boolean to its matching ScrollBarVisibility enum
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not used</param>
        /// <returns>Corresponding ScrollBarVisibility</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast directly, so a null or non-boolean binding value throws instead of
            // falling back. True maps to Auto, not Visible, so the bar only shows when content
            // overflows.
            return (((bool)value) ? ScrollBarVisibility.Auto : ScrollBarVisibility.Disabled);
        }

        /// <summary>
        /// Convert a ScrollBarVisibility to its matching boolean
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Not used</param>
        /// <param name="culture">Not used</param>
        /// <returns>False when the scroll bar is disabled, true otherwise</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Disabled maps back to false; Auto, Visible and Hidden all give true, so a round
            // trip from Visible or Hidden comes back as Auto. A null value throws on the cast.
            if ((ScrollBarVisibility)value == ScrollBarVisibility.Disabled)
                return false;
            else
                return true;
        }

        #endregion
    }
}
