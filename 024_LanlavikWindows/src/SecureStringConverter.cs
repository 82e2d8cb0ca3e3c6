using System;
using System.Globalization;
using System.Security;
using System.Windows.Data;

using Lanlavik.Security;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Non documenté.
    /// </summary>
    internal class SecureStringConverter : IValueConverter
    {
        /// <summary>
        /// Non documenté.
        /// </summary>
        /// <param name="value">Non documenté.</param>
        /// <param name="targetType">Non documenté.</param>
        /// <param name="parameter">Non documenté.</param>
        /// <param name="culture">Non documenté.</param>
        /// <returns>Non documenté.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SecureString secureValue = value as SecureString;
            // Values that are not SecureString, including null, are returned unchanged.
            if (value != null && secureValue != null)
            {
                return SecureStringHelper.ConvertToString(secureValue);
            }
            return value;
        }

        /// <summary>
        /// Non documenté.
        /// </summary>
        /// <param name="value">Non documenté.</param>
        /// <param name="targetType">Non documenté.</param>
        /// <param name="parameter">Non documenté.</param>
        /// <param name="culture">Non documenté.</param>
        /// <returns>Non documenté.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string values are passed to the helper as null.
            return SecureStringHelper.ConvertToSecureString(value as string);
        }
    }
}
