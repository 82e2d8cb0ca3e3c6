using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Convertisseur permettant d'obtenir le libellé d'une ressource à partir de son identifiant.
    /// </summary>
    public class ResourceStringConverter : IValueConverter
    {
        /// <summary>
        /// Convertit une valeur. 
        /// </summary>
        /// <returns>
        /// Une valeur convertie. Si la méthode retourne <c>null</c>, la valeur valide <c>null</c> est utilisée.
        /// </returns>
        /// <param name="value">La valeur produite par la source de liaison.</param><param name="targetType">Le type de la propriété de la cible de liaison.</param><param name="parameter">Le paramètre de convertisseur à utiliser.</param><param name="culture">La culture à utiliser dans le convertisseur.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes a null resource id, which is passed through to the
            // resource lookup unchanged.
            string resourceId = value as string;
            // The converter parameter selects the resource set; anything other than a
            // ResourcesSource value falls back to application resources.
            ResourcesSource? resource = parameter as ResourcesSource?;

            if (!resource.HasValue)
            {
                resource = ResourcesSource.Application;
            }

            // Any source other than Application is read from the framework resources.
            if (resource.Value == ResourcesSource.Application)
                return GetLib(resourceId);
            else
                return GetLibFramework(resourceId);
        }

        /// <summary>
        /// Convertit une valeur.
        /// </summary>
        /// <returns>
        /// Une valeur convertie. Si la méthode retourne <c>null</c>, la valeur valide <c>null</c> est utilisée.
        /// </returns>
        /// <param name="value">La valeur produite par la cible de liaison.</param><param name="targetType">Le type à convertir.</param><param name="parameter">Le paramètre de convertisseur à utiliser.</param><param name="culture">La culture à utiliser dans le convertisseur.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: binding this converter in two-way mode throws when the target pushes a
            // value back.
            throw new NotImplementedException();
        }

        private static string GetLib(string resourceId)
        {
            // With no current-language delegate set, the default culture lookup is used; otherwise
            // the language it returns picks the text.
            if (Lanlavik.Data.Internal.ServiceModel.OperationContextFunc.GetCurrentLanguage == null)
            {
                return ApplicationResources.Instance.GetString(resourceId);
            }

            return ApplicationResources.Instance.GetStringByLanguage(resourceId, Lanlavik.Data.Internal.ServiceModel.OperationContextFunc.GetCurrentLanguage());
        }

        private static string GetLibFramework(string resourceId)
        {
            // Same language rule as GetLib, applied to framework resources.
            if (Lanlavik.Data.Internal.ServiceModel.OperationContextFunc.GetCurrentLanguage == null)
            {
                return FrameworkResources.Instance.GetString(resourceId);
            }

            return FrameworkResources.Instance.GetStringByLanguage(resourceId, Lanlavik.Data.Internal.ServiceModel.OperationContextFunc.GetCurrentLanguage());
        }
    }
}
