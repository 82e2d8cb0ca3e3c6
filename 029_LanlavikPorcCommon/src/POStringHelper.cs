using System.Globalization;

namespace Lanlavik.Porc
{
    /// <summary>
    /// Comparaisons de textes saisis (codes, noms) des applications Porc : sans tenir compte de la casse
    /// ni des accents.
    /// </summary>
    public static class POStringHelper
    {
        private const CompareOptions Options = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;

        /// <summary>
        /// Vrai si les deux textes sont égaux (deux textes nuls le sont, un texte nul ne l'est d'aucun autre).
        /// </summary>
        public static bool AreEqual(this string first, string second)
        {
            if (first == null || second == null)
            {
                return first == second;
            }
            return CultureInfo.InvariantCulture.CompareInfo.Compare(first, second, Options) == 0;
        }

        /// <summary>
        /// Vrai si le texte contient la partie cherchée (un texte nul ne contient rien, une partie vide est partout).
        /// </summary>
        public static bool Contains(string value, string part)
        {
            if (string.IsNullOrEmpty(part))
            {
                return true;
            }
            return value != null && CultureInfo.InvariantCulture.CompareInfo.IndexOf(value, part, Options) >= 0;
        }

        /// <summary>
        /// Vrai si le texte commence par le début cherché (un texte nul ne commence par rien, un début vide convient).
        /// </summary>
        public static bool StartWith(string value, string start)
        {
            if (string.IsNullOrEmpty(start))
            {
                return true;
            }
            return value != null && CultureInfo.InvariantCulture.CompareInfo.IsPrefix(value, start, Options);
        }
    }
}
