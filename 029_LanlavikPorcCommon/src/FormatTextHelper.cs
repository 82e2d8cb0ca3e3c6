using System;
using System.Linq;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Outils des formats de saisie numériques ("##0.0" : 3 chiffres entiers au plus, 1 décimale).
    /// </summary>
    public static class FormatTextHelper
    {
        /// <summary>
        /// Valeur arrondie au nombre de décimales du format, nulle si elle est nulle ou si sa partie entière
        /// a plus de chiffres que le format n'en permet.
        /// </summary>
        public static decimal? UpdateValueWithFormatText(this decimal? value, string formatText)
        {
            if (!value.HasValue || string.IsNullOrEmpty(formatText))
            {
                return value;
            }

            string[] parts = formatText.Split('.');
            int decimals = parts.Length > 1 ? parts[1].Count(c => c == '0' || c == '#') : 0;
            int integerDigits = parts[0].Count(c => c == '0' || c == '#');

            decimal rounded = System.Math.Round(value.Value, decimals, MidpointRounding.AwayFromZero);
            decimal integerPart = System.Math.Truncate(System.Math.Abs(rounded));
            if (integerDigits > 0 && integerPart.ToString(System.Globalization.CultureInfo.InvariantCulture).Length > integerDigits)
            {
                return null;
            }

            return rounded;
        }

        /// <summary>
        /// Ce que le nouveau format ne peut plus garder des valeurs saisies sous l'ancien : moins de chiffres entiers
        /// (<see cref="BusinessErrorKindsCommon.FirstPartChange"/>, les valeurs ne tiennent plus), moins de décimales
        /// (<see cref="BusinessErrorKindsCommon.SecondPartChange"/>, elles sont arrondies), les deux
        /// (<see cref="BusinessErrorKindsCommon.AllPartChange"/>) ; aucun avertissement sinon.
        /// </summary>
        public static Lanlavik.Data.BusinessResult FormatTextIncompatible(string oldFormatText, string newFormatText)
        {
            Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();
            if (string.IsNullOrEmpty(oldFormatText) || string.IsNullOrEmpty(newFormatText))
            {
                return result;
            }

            bool firstPartChange = newFormatText.Split('.')[0].Count(c => c == '0' || c == '#') < oldFormatText.Split('.')[0].Count(c => c == '0' || c == '#');
            bool secondPartChange = newFormatText.NbDecimalInFormat() < oldFormatText.NbDecimalInFormat();
            if (firstPartChange && secondPartChange)
            {
                result.AddWarning(BusinessErrorKindsCommon.AllPartChange, "Common.Errors.FormatTextAllPartChange");
            }
            else if (firstPartChange)
            {
                result.AddWarning(BusinessErrorKindsCommon.FirstPartChange, "Common.Errors.FormatTextFirstPartChange");
            }
            else if (secondPartChange)
            {
                result.AddWarning(BusinessErrorKindsCommon.SecondPartChange, "Common.Errors.FormatTextSecondPartChange");
            }
            return result;
        }

        /// <summary>
        /// Nombre de décimales du format (chiffres après le point).
        /// </summary>
        public static int NbDecimalInFormat(this string formatText)
        {
            if (string.IsNullOrEmpty(formatText))
            {
                return 0;
            }

            string[] parts = formatText.Split('.');
            return parts.Length > 1 ? parts[1].Count(c => c == '0' || c == '#') : 0;
        }

        /// <summary>
        /// Borne minimale ramenée à la précision du format (arrondie à ses décimales), nulle si elle est nulle.
        /// </summary>
        public static decimal? FormatMinValue(string formatText, decimal? minValue)
        {
            return minValue.HasValue ? System.Math.Round(minValue.Value, formatText.NbDecimalInFormat(), MidpointRounding.AwayFromZero) : minValue;
        }

        /// <summary>
        /// Borne maximale ramenée à la précision du format (arrondie à ses décimales), nulle si elle est nulle.
        /// </summary>
        public static decimal? FormatMaxValue(string formatText, decimal? maxValue)
        {
            return maxValue.HasValue ? System.Math.Round(maxValue.Value, formatText.NbDecimalInFormat(), MidpointRounding.AwayFromZero) : maxValue;
        }

        /// <summary>
        /// Le format tel que l'utilisateur le lit : le point décimal du format est remplacé par le séparateur de la culture.
        /// </summary>
        public static string SystemToUserFormatText(this string formatText, IFormatProvider culture)
        {
            if (string.IsNullOrEmpty(formatText))
            {
                return formatText;
            }

            return formatText.Replace(".", System.Globalization.NumberFormatInfo.GetInstance(culture).NumberDecimalSeparator);
        }
    }
}
