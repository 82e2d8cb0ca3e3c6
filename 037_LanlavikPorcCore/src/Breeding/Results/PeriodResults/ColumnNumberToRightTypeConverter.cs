using System;
using System.Globalization;
using System.Windows.Data;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>Converter permettant de convertir le numéro de colonne du filtre résultat de période en droit d&apos;edition de cette colonne</summary>
    [ValueConversion(typeof(Int32), typeof(RightType))]
    public class ColumnNumberToRightTypeConverter : IValueConverter
    {
        /// <summary>Convertit un entier correspondant à un numéro de colonne en un droit d&apos;édition</summary>
        /// <param name="value">value à convertir. Il doit s&apos;agir d&apos;un numéro de colonne</param>
        /// <param name="targetType">targetType ignoré</param>
        /// <param name="parameter">Le paramètre de type numéro de colonne à partir duquel est fait la convertion</param>
        /// <param name="culture">Culture ignorée</param>
        /// <returns>Le droit d&apos;edition associé au numéro de colonne</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value or a missing parameter yields full rights, so a binding without a
            // ConverterParameter leaves the column editable.
            if (value == null || parameter == null)
            {
                return RightType.Full;
            }
            // The parameter is expected as a string because XAML passes ConverterParameter as
            // text; a non-string parameter throws here too, despite the message naming only the
            // value.
            if (!(value is Int32) || !(parameter is String))
            {
                throw new ArgumentException("Value must be a int", "value");
            }
            // The column becomes read-only from the parameter's column number onward, e.g.
            // parameter "3" gives Read for 3 and 4 and None for 1 and 2.
            if ((Int32)value >= Int32.Parse((String)parameter, CultureInfo.InvariantCulture))
            {
                return RightType.Read;
            }
            return RightType.None;
        }

        /// <summary>Non implémenté</summary>
        /// <returns>Non implémenté</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
