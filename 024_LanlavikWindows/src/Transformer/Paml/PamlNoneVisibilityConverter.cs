/*
 * One-way converter that maps a PAML visibility string to a Visibility. Hidden and Collapsed map
 * directly. Any other value, including null, returns the default of FunctionManager's
 * DefaultVisibilityWithRightTypeNone property, so it behaves as if the attribute were unset.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class PamlNoneVisibilityConverter : IValueConverter
    {
        #region IValueConverter members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value throws InvalidCastException.
            string visibility = (string)value;

            switch (visibility)
            {
                case "Hidden":
                    return Visibility.Hidden;
                case "Collapsed":
                    return Visibility.Collapsed;
            }

            return FunctionManager.DefaultVisibilityWithRightTypeNoneProperty.DefaultMetadata.DefaultValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Back conversion is unsupported, so bindings must stay one-way.
            throw new NotImplementedException();
        }

        #endregion
    }
}
