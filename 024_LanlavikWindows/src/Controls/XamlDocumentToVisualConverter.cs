using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Permet de convertir un texte au format xaml en son visual réel permettant ainsi de résoudre partiellement les dépendances
    /// (videos, images,...) à un texte xaml.
    /// </summary>
    public class XamlDocumentToVisualConverter : IValueConverter
    {
        #region IValueConverter Membres

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            // Non-string values throw InvalidCastException here. Null and empty text are handled
            // just below.
            var xaml = (String)value;
            // Empty or null text gives a transparent Border, so the target still receives an
            // element.
            if ( String.IsNullOrEmpty( xaml ) )
            {
                // On retourne un border vide mais transparent.
                return new Border { Background = new SolidColorBrush( Colors.Transparent ) };
            }
            // Only XamlParseException is caught. Any other exception raised while parsing goes
            // back to the binding.
            try
            {
                return XamlReader.Parse( xaml );
            }
            catch ( XamlParseException ex )
            {
                // Le XAML a un problème...
                var errorMessage = ex.Message;
                // When there is an inner exception, its message is added to the same line after "
                // : ".
                if ( ex.InnerException != null )
                {
                    errorMessage += " : " + ex.InnerException.Message;
                }
                // The fallback shows "Erreur : " with the message, then a blank line, then "Xaml
                // :" and the full source text. It is read-only and scrollable, so the faulty
                // markup can be read where the content would have been.
                return new ExtendedTextBox {         // On retourne la source du xaml avec son erreur.                        
                    Text = "Erreur : "+ errorMessage + Environment.NewLine + Environment.NewLine + "Xaml :" + Environment.NewLine + xaml
                    , HorizontalAlignment = System.Windows.HorizontalAlignment.Left
                    , IsReadOnly = true
                    , TextWrapping = System.Windows.TextWrapping.WrapWithOverflow
                    , AcceptsReturn = true
                    , VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto
                    , HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto
                    , SelectAllOnFocus = false
                };
            }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
