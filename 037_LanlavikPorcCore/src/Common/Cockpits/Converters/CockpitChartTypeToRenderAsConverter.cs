namespace Lanlavik.Porc.Core.Common.Cockpits.Converters
{
    /// <summary>
    /// Représente un convertisseur d'un type de graphique (pour un critère) en un rendu de séries de points (pour Visifire).
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(CockpitChartType), typeof(Visifire.Charts.RenderAs))]
    public class CockpitChartTypeToRenderAsConverter: System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Convertit une valeur en une valeur effectivement utilisée par la source de donnée. Cette méthode est appelée lorsque la valeur
        /// passe depuis la source de donnée vers la cible.
        /// </summary>
        /// <returns>
        /// Type du point.
        /// </returns>
        /// <param name="targetType">Type de la cible.</param>
        /// <param name="value">Valeur de la source.</param>
        /// <param name="parameter">Paramètre du convertisseur.</param>
        /// <param name="culture">Culture à utiliser.</param>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visifire.Charts.RenderAs renderAs;

            // Bar is the result for any value that is not a CockpitChartType, such as null or
            // DependencyProperty.UnsetValue while the binding has no data yet. The DataSeries
            // therefore always gets a valid RenderAs.
            renderAs = Visifire.Charts.RenderAs.Bar;
            if (value is CockpitChartType)
            {
                switch ((CockpitChartType)value)
                {
                    case CockpitChartType.Column:
                        renderAs = Visifire.Charts.RenderAs.Column;
                      break;

                    case CockpitChartType.Line:
                        renderAs = Visifire.Charts.RenderAs.Line;
                      break;

                    case CockpitChartType.Pie:
                        renderAs = Visifire.Charts.RenderAs.Pie;
                      break;

                    case CockpitChartType.StackedColumn:
                        renderAs = Visifire.Charts.RenderAs.StackedColumn;
                      break;

                    // Any CockpitChartType member without its own case also renders as Bar, so
                    // each new chart type needs a case here.
                    default:
                        renderAs = Visifire.Charts.RenderAs.Bar;
                      break;
                }
            }

            return renderAs;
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
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing leaves the source unchanged. The chart type only flows from the
            // entity to the chart and is never written back.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
