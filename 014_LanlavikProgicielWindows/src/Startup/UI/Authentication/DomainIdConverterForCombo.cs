using System;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Windows.Data;
using Lanlavik.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Diagnostics;
using Lanlavik.Windows;
using System.Globalization;
using Lanlavik.Windows.Rights;
using Lanlavik.Progiciel.Data.Domain;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using System.Windows;
using Lanlavik.ComponentModel;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Converter used to replace the 0 value of the domain id id the combo by an empty string
    /// </summary>
    public class DomainIdConverterForCombo : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null"/>,
        /// the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or zero id shows as an empty cell. The value is unboxed as int, so any other
            // boxed type throws.
            if (value == null || ((int)value) == 0)
	        {
                return string.Empty;
	        }
            // Any other id is passed through unchanged, for example 12 stays 12.
            return value;

        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">
        /// The value that is produced by the binding target.
        /// </param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null"/>,
        /// the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //used in twoway binding
            return null;
        }
    }
}
