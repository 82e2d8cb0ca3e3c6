using System;

namespace Lanlavik
{
    /// <summary>
    /// Outils sur les versions : forme complète (4 composants) et comparaison.
    /// </summary>
    public static class VersionUtils
    {
        /// <summary>
        /// Version vide (0.0.0.0).
        /// </summary>
        public static readonly Version Empty = new Version(0, 0, 0, 0);

        /// <summary>
        /// Retourne la version avec ses 4 composants, les composants absents valant 0 (null reste null).
        /// </summary>
        public static Version GetCompleteVersion(Version version)
        {
            if (version == null)
                return null;
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }

        /// <summary>
        /// Retourne la version complète d'une version écrite en texte (null ou vide donne null).
        /// </summary>
        public static Version GetCompleteVersion(string version)
        {
            return string.IsNullOrEmpty(version) ? null : GetCompleteVersion(new Version(version));
        }

        /// <summary>
        /// Compare deux versions sur leur forme complète (1.2 = 1.2.0.0).
        /// </summary>
        public static int Compare(Version version1, Version version2)
        {
            Version complete1 = GetCompleteVersion(version1);
            Version complete2 = GetCompleteVersion(version2);
            if (complete1 == null)
                return complete2 == null ? 0 : -1;
            return complete1.CompareTo(complete2);
        }

        /// <summary>
        /// Lit une version écrite en texte (null ou vide donne null) sous sa forme complète.
        /// </summary>
        public static Version Parse(string text)
        {
            return GetCompleteVersion(text);
        }

        /// <summary>
        /// Lit une version écrite en texte (null ou vide donne faux) et la rend sous sa forme complète.
        /// </summary>
        public static bool TryParse(string text, out Version version)
        {
            version = null;
            Version parsed;
            if (string.IsNullOrEmpty(text) || !Version.TryParse(text, out parsed))
                return false;
            version = GetCompleteVersion(parsed);
            return true;
        }
    }
}
