using System.Linq;

namespace Lanlavik.Porc.Core.Common.Cockpits.Converters
{
    /// <summary>
    /// Représente un convertisseur d'une liste de vues de critères en une vue de critère correspondant au critère spécifié.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(Windows.Data.ListView<CockpitViews.CockpitCriterionView>), typeof(CockpitCriterion))]
    public class CockpitCriteriasToCriterionConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Convertit une valeur en une valeur effectivement utilisée par la source de donnée. Cette méthode est appelée lorsque la valeur
        /// passe depuis la source de donnée vers la cible.
        /// </summary>
        /// <returns>
        /// Une vue correspondant au critère spécifié.
        /// </returns>
        /// <param name="targetType">Type de la cible.</param>
        /// <param name="value">Valeur de la source.</param>
        /// <param name="parameter">Critère de la liste à retourner.</param>
        /// <param name="culture">Culture à utiliser.</param>
        public object Convert (object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs both the criterion list and a Result parameter of the expected types.
            // Otherwise it returns null, and the criterion control gets no data context. It picks
            // the first view whose Criterion.Id equals the parameter, or null if none matches, for
            // example while the list is empty.
            if (value is Windows.Data.ListView<CockpitViews.CockpitCriterionView> && parameter is Results.Result)
                return ((Windows.Data.ListView<CockpitViews.CockpitCriterionView>)value).FirstOrDefault(view => view.Criterion.Id == (Results.Result)parameter);
            else
                return null;
        }

        /// <summary>
        /// Convertit une valeur. Cette méthode est appelée lorsque la valeur remonte depuis la cible de la liaison à la source.
        /// </summary>
        /// <returns>
        /// Une valeur convertie. Si la méthode retourne null, la valeur valide null est utilisée.
        /// </returns>
        /// <param name="targetType">Type de la source.</param>
        /// <param name="value">Valeur de la cible.</param>
        /// <param name="parameter">Paramètre du convertisseur.</param>
        /// <param name="culture">Culture à utiliser.</param>
        public object ConvertBack (object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the list untouched. The picked criterion view is only read
            // by the control and is never written back to the source.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
