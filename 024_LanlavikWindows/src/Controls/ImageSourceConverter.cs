using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Cette classe sert à convertir des chaines de caractères en <c>ImageSource</c>
    /// Elle est utile pour remplacer les entrées "hardcodées" d'image source xaml et 
    /// les remplacer par un <c>ImageSource</c> lié à un thème.
    /// </summary>
    public class ImageSourceConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converti une chaîne de caratère en <c>ImageSource</c>
        /// </summary>
        /// <param name="value">Contient le chemin de l'image</param>
        /// <param name="targetType">Contient le type des parametres d'entrées (string ou de type <c>ImageSource</c>)</param>
        /// <param name="parameter">Contient la surcharge d'attribut</param>
        /// <param name="culture">Culture aux formats à appliquer sur <c>value</c></param>
        /// <returns>Un objet de type <c>ImageSource</c></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a string, including null, and an empty string both produce no
            // image.
            if (string.IsNullOrEmpty(value as string))
            {
                return null;
            }

            // A name that contains .bmp or .png after its first character is treated as a path to
            // a file. It is returned as it is, so WPF's own conversion handles it. Any other name
            // is looked up as a themed resource key.
            if (value.ToString().IndexOf(".bmp", StringComparison.Ordinal) > 0 || value.ToString().IndexOf(".png", StringComparison.Ordinal) > 0)
            {
                return value;
            }
            
            return ThemeHelper.FindResource((string)value);
        }

        /// <summary>
        /// Conversion inverse non prise en charge
        /// </summary>
        /// <param name="value">Contient l'<c>ImageSource</c> à convertir</param>
        /// <param name="targetType">Type de <c>value</c></param>
        /// <param name="parameter">Contient la surcharge d'attribut</param>
        /// <param name="culture">Culture aux formats à appliquer sur <c>value</c></param>
        /// <exception cref="NotSupportedException">Cette méthode n'est pas prise en charge dans cette classe.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
