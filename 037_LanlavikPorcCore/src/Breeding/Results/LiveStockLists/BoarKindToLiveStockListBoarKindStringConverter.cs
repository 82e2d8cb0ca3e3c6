using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    /// <summary>
    /// Convertisseur d'un boarKind en sa traduction pour les filtres LiveStockListBoar
    /// </summary>
    /// <seealso cref="System.Windows.Data.IValueConverter" />
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instancié dans le xaml")]
    [ValueConversion(typeof(BoarKind), typeof(string))]
    [ValueConversion(typeof(BoarKind), typeof(string))]
    class BoarKindToLiveStockListBoarKindStringConverter : IValueConverter
    {
        /// <summary>
        /// Convertie la bonne chaine de caractères à afficher selon le champ boarKind
        /// </summary>
        /// <param name="value">Le champ boarKind</param>
        /// <param name="targetType">Le type (string)</param>
        /// <param name="parameter">Paramètre null</param>
        /// <param name="culture">Culture defaut</param>
        /// <returns>La chaine de caractères à afficher</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value, such as an unset binding, gives no text instead of an error.
            if (value == null)
            {
                return null;
            }

            // The nullable cast yields null for any value that is not a BoarKind, which is then
            // reported as an invalid argument.
            BoarKind? boarKind = value as BoarKind?;
            if (boarKind == null)
            {
                throw new ArgumentException("Value must be a BoarKind", "value");
            }

            // Uses the same label source as the boar kind lookup, so the converted text matches
            // the list entries.
            return BoarRule.GetLiveStockListBoarKindLabel(boarKind.Value);
        }

        /// <summary>
        /// Convertissement en retour (non supporté, méthode de IValueConverter)
        /// </summary>
        /// <param name="value">Champ boarKind</param>
        /// <param name="targetType">Type (string)</param>
        /// <param name="parameter">Paramètre null</param>
        /// <param name="culture">Culture defaut</param>
        /// <returns>BoarKind (Non supporté)</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: the label cannot be turned back into a BoarKind, so a two-way binding
            // on this converter will throw.
            throw new NotSupportedException();
        }
    }
}
