using System;
using System.Globalization;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Converter permettant d'obtenir le format d'un critère de résultat à partir d'une valeur
    /// </summary>
    [ValueConversion(typeof(decimal), typeof(string))]
    public class ResultCriterionFormatConverter : IValueConverter
    {
        #region IValueConverter Membres

        /// <summary>
        /// Converti une valeur brute au format du critère de résultat.
        /// </summary>
        /// <param name="value">Valeur brute.</param>
        /// <param name="targetType">Type cible attendu.</param>
        /// <param name="parameter">Identifiant du critère de résultat.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>
        /// Valeur convertie.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An empty string is returned when either the value or the criterion id is null.
            string result = string.Empty;

            // Ne formate la valeur que si celle-ci n'est pas nulle
            if (value != null && parameter != null)
            {
                // The parameter must be a Result; any other non-null type throws an invalid cast
                // here.
                ResultCriterion resultCriterion = new ObjectContext().InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion((Result)parameter);
                // With no criterion or no format, the value falls back to its default text form.
                if ((resultCriterion != null) && (!string.IsNullOrEmpty(resultCriterion.Format)))
                {
                    // This converter formats with the culture given by the binding. With format
                    // "0.00", 12.3 gives "12.30".
                    result = string.Format(culture, "{0:" + resultCriterion.Format + "}", value);
                }
                else
                {
                    // Fallback to plain output in the binding culture.
                    result = string.Format(culture, "{0}", value);
                }
            }
            return result;
        }

        /// <summary>
        /// Converti un texte au format d'affichage vers une valeur brute.
        /// </summary>
        /// <param name="value">Texte au format d'affichage.</param>
        /// <param name="targetType">Type cible désiré.</param>
        /// <param name="parameter">Non utilisé.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Valeur convertie.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way; edited text is never turned back into a value.
            return null;
        }

        #endregion
    }

}
