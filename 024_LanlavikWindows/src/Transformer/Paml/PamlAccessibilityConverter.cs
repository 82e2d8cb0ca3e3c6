/*
 * One-way converter that turns a PAML accessibility string into a RightType.
 */
using System;
using System.Windows.Data;
using System.Windows;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class PamlAccessibilityConverter : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value throws InvalidCastException. A null string falls to the default
            // branch.
            string accessibility = (string)value;

            switch (accessibility)
            {
                case "ReadWrite":
                    return RightType.All;
                case "ReadOnly":
                    return RightType.ReadOnly;
                default:
                    // Any other text, including null or differently cased names, maps to
                    // RightType.None.
                    return RightType.None;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Back conversion is unsupported, so bindings using this converter must not write
            // back.
            throw new NotImplementedException();
        }

        #endregion
    }
}
