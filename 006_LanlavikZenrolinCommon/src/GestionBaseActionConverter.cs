using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Classe permettant de convertir une action de gestion de base.
    /// </summary>
    [ValueConversion(typeof(GestionBaseAction), typeof(string))]
    public class GestionBaseActionConverter : IValueConverter
    {
        /// <summary>
        /// Convertit une action de gestion de base.
        /// </summary>
        /// <param name="value">Action à convertir.</param>
        /// <param name="targetType">Type désiré.</param>
        /// <param name="parameter">Suffixe ajouté à l'identifiant de ressource de l'action. Si 'Duration' ou 'Critical', la ressource correspondante est d'abord résolue.</param>
        /// <param name="culture">Culture utilisée.</param>
        /// <returns>Action convertit.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a GestionBaseAction leaves action null, so the method falls
            // through to UnsetValue at the end.
            GestionBaseAction? action = value as GestionBaseAction?;
            string actionAsString = null;
            string parameterAsString = parameter as string;
            if (action != null)
            {
                if (!String.IsNullOrEmpty(parameterAsString))
                {
                    // The resource id of the action and the parameter are joined with no
                    // separator, so Supervision with "Duration" gives the id followed directly by
                    // "Duration".
                    actionAsString = String.Format(CultureInfo.InvariantCulture, "{0}{1}", Lanlavik.Data.EnumHelper.GetResourceId((GestionBaseAction)action), parameterAsString);

                    // For Duration and Critical the joined key is looked up first, so
                    // actionAsString then holds a resource text, such as a level, not a key.
                    if (String.Equals(parameterAsString, "Duration", StringComparison.Ordinal) || String.Equals(parameterAsString, "Critical", StringComparison.Ordinal))
                    {
                        actionAsString = ApplicationResources.Instance.GetString(String.Format(CultureInfo.InvariantCulture, "Application.GestionBaseForm.{0}", actionAsString));
                    }
                }
                else
                {
                    actionAsString = Lanlavik.Data.EnumHelper.GetResourceId((GestionBaseAction)action);
                }

                // The string target looks the key up again. For Duration or Critical this second
                // lookup uses the text returned by the first.
                if (targetType == typeof(string))
                {
                    return ApplicationResources.Instance.GetString(String.Format(CultureInfo.InvariantCulture, "Application.GestionBaseForm.{0}", actionAsString));
                }
                else if (targetType == typeof(Brush))
                {
                    Color color;
                    // Levels are compared ordinally, so the resource text has to read exactly
                    // High, Mild or Low, with that case, to get a colour.
                    if (String.Equals(actionAsString, "High", StringComparison.Ordinal))
                    {
                        color = Colors.Red;
                    }
                    else if (String.Equals(actionAsString, "Mild", StringComparison.Ordinal))
                    {
                        color = Colors.Orange;
                    }
                    else if (String.Equals(actionAsString, "Low", StringComparison.Ordinal))
                    {
                        color = Colors.ForestGreen;
                    }
                    else
                    {
                        // Any other text, including a null lookup result, is drawn in black.
                        color = Colors.Black;
                    }
                    return new SolidColorBrush(color);
                }
                else if (targetType == typeof(FontWeight))
                {
                    // Only High is shown bold. Every other value, including Mild, stays normal.
                    if (String.Equals(actionAsString, "High", StringComparison.Ordinal))
                    {
                        return FontWeights.Bold;
                    }
                    return FontWeights.Normal;
                }
                else
                {
                    // Target types other than string, Brush and FontWeight are not handled, and
                    // the binding then falls back to its default.
                    return DependencyProperty.UnsetValue;
                }
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Conversion inverse non prise en charge.
        /// </summary>
        /// <param name="value">Action à reconvertir.</param>
        /// <param name="targetType">Type désiré.</param>
        /// <param name="parameter">Non pris en charge.</param>
        /// <param name="culture">Culture pour la conversion.</param>
        /// <returns>Aucune valeur n'est retournée.</returns>
        /// <exception cref="System.NotSupportedException"> Une exception de ce type est toujours levée.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
