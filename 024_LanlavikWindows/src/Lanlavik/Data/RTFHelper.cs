using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Outils sur les textes au format RTF.
    /// </summary>
    public static class RTFHelper
    {
        /// <summary>
        /// Indique si le texte est un document RTF (il commence par l'en-tête {\rtf).
        /// </summary>
        public static bool IsRtf(string text)
        {
            return text != null && text.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal);
        }
    }
}
