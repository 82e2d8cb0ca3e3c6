using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Fournisseur de format des téléphones : les formats nommés par
    /// <see cref="POValuePropertyDescriptorHelper.GetPhoneFormatText"/> ({0:FrenchPhone} …) groupent les chiffres
    /// du numéro à la manière du pays ; un numéro qui n'a pas le nombre de chiffres attendu reste tel quel.
    /// </summary>
    public sealed class POFormatProvider : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Instance partagée.
        /// </summary>
        public static readonly POFormatProvider FormatProvider = new POFormatProvider();

        /// <summary>
        /// Retourne le formateur des téléphones, ou null pour tout autre type de format.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        /// <summary>
        /// Met en forme <paramref name="arg"/> selon le format de téléphone nommé ; tout autre format est appliqué
        /// comme d'ordinaire.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            int[] groups = GetGroups(format);
            if (groups == null || arg == null)
            {
                IFormattable formattable = arg as IFormattable;
                return formattable != null ? formattable.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(arg, CultureInfo.CurrentCulture);
            }

            string text = Convert.ToString(arg, CultureInfo.CurrentCulture);
            string digits = new string(text.Where(char.IsDigit).ToArray());
            if (digits.Length != groups.Sum())
            {
                return text;
            }

            StringBuilder result = new StringBuilder();
            int start = 0;
            foreach (int length in groups)
            {
                if (result.Length > 0)
                {
                    result.Append(' ');
                }
                result.Append(digits, start, length);
                start += length;
            }
            return result.ToString();
        }

        /// <summary>
        /// Longueurs des groupes de chiffres de chaque format de téléphone.
        /// </summary>
        private static int[] GetGroups(string format)
        {
            switch (format)
            {
                case "FrenchPhone":
                    return new[] { 2, 2, 2, 2, 2 };
                case "SpainPhone":
                case "PortugalPhone":
                    return new[] { 3, 3, 3 };
                case "SwissPhone":
                    return new[] { 3, 3, 2, 2 };
                case "ItalyPhone":
                    return new[] { 3, 3, 4 };
                case "NetherlandsPhone":
                    return new[] { 3, 3, 4 };
                default:
                    return null;
            }
        }
    }
}
