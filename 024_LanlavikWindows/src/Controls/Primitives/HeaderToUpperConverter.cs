/*
 * Multi-binding converter that upper-cases a header string, using the binding's culture, when the
 * second value is true. No values give UnsetValue, and a single value is passed through. A
 * non-string header, or a false or non-bool flag, also returns the first value unchanged.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Lanlavik.Windows.Controls.Primitives
{
    public class HeaderToUpperConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Membres

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0)
            {
                return DependencyProperty.UnsetValue;
            }
            if (values.Length == 1)
            {
                return values[0];
            }
            string param = values[0] as string;
            bool isEnabled = values[1] is bool && (bool)values[1];
            if (param != null)
            {
                if (isEnabled)
                {
                    return param.ToUpper(culture);
                }
            }


            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion runs one way; DoNothing leaves the sources untouched.
            return new object[] { Binding.DoNothing };
        }

        #endregion
    }
}
