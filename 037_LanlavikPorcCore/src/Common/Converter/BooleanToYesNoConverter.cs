using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Converter
{
    /// <summary>
    /// Convertie une variable bool où bool? en YesNo
    /// </summary>
    [ValueConversion(typeof(bool?), typeof(YesNo?))]
    public class BooleanToYesNoConverter : IValueConverter
    {
        /// <summary>
        /// Effectue la conversion
        /// </summary>
        /// <param name="value">Une variable bool où bool?</param>
        /// <param name="targetType">Le type cible du binding</param>
        /// <param name="parameter">Paramètres</param>
        /// <param name="culture">Pas utilisé</param>
        /// <returns>La valeur convertie</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed bool and a boxed bool? look the same at runtime, so this accepts both plain
            // bool and nullable values; any other type is rejected below.
            if (value == null || value is bool?)
            {
                bool? val = (bool?)value;
                if (val == null)
                {
                    // A null input stays null so an unset value shows as neither Yes nor No.
                    return null;
                }
                else if (val.Value == true)
                {
                    return YesNo.Yes;
                }
                else
                {
                    return YesNo.No;
                }
            }
            else
            {
                throw new ArgumentException("Value must be a boolean", "value");
            }
        }
        /// <summary>
        /// Effectue la conversion inverse
        /// </summary>
        /// <param name="value">Une variable bool où bool?</param>
        /// <param name="targetType">Le type cible du binding</param>
        /// <param name="parameter">Paramètres</param>
        /// <param name="culture">Pas utilisé</param>
        /// <returns>La valeur convertie</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a YesNo value is accepted; anything else, including an undefined YesNo
            // value, falls through to the exception at the end.
            if (value == null || value is YesNo?)
            {
                YesNo? val = (YesNo?)value;
                if (val == null)
                {
                    return null;
                }
                else if (val.Value == YesNo.Yes)
                {
                    return true;
                }
                else if (val.Value == YesNo.No)
                {
                    return false;
                }
            }

            // Reached both for a wrong type and for a YesNo value other than Yes or No.
            throw new ArgumentException("Value must be a YesNo type", "value");
        }
    }
}
