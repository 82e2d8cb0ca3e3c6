/*
 * Turns a calculator result into display text for a multi-binding. values[0] is the result as a
 * double, values[1] a divide-by-zero flag, optional values[2] a format string and optional
 * values[3] a TextType. The flag wins over the value, and an explicit format wins over the
 * TextType; anything unreadable yields null.
 */
using System;
using System.Text;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Convertisseur pour l'affichage du résultat dans la calculatrice
    /// </summary>
    public class CalculatorResultConverter : IMultiValueConverter
    {
        #region ================================== IMultiValueConverter ==============================

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {


            string result = null;
            // A null array, fewer than two inputs or a non-string target returns null, so the
            // bound text stays empty.
            if (values != null && values.Length >= 2 && targetType == typeof(string))
            {
                // The "as" casts leave null for a missing or wrong-typed entry instead of
                // throwing. A null value with no divide-by-zero flag also ends as null.
                bool? divideByZero = values[1] as bool?;
                double? value = values[0] as double?;
                string formatString = values.Length > 2 ? values[2] as string : null;
                TextType? textType = values.Length > 3 ? values[3] as TextType? : null;

                if (divideByZero != null && divideByZero.Value)
                {
                    // Division par 0
                    result = FrameworkResources.Instance.GetString("CalculatorForm.UnableDivideByZero");
                }
                else if (value != null)
                {
                    // Example: 3.456 with no format and a non-Integer TextType gives "3.46", and
                    // with TextType.Integer it gives "3". The decimal separator comes from
                    // culture.
                    if (!string.IsNullOrEmpty(formatString))
                    {
                        // Valeur au format demandé
                        result = value.Value.ToString(formatString, culture);
                    }
                    else if (textType == Lanlavik.Windows.Controls.TextType.Integer)
                    {
                        // Valeur entière sans format : pas de décimales
                        result = value.Value.ToString("0", culture);
                    }
                    else
                    {
                        // Valeur décimale au format par défaut
                        result = value.Value.ToString("0.00", culture);
                    }
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion is one-way only, so any two-way binding would throw here.
            throw new NotSupportedException();
        }

        #endregion
    }

}
