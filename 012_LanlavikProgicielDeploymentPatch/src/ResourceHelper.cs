/*
 * Looks up localized strings in the .resources files embedded in the running assembly. The culture
 * comes from ForcedCulture, or else the UI culture. GetString opens the chosen resource stream on
 * every call and scans it for the key, returning the key itself when the entry is absent.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;



namespace Lanlavik.Progiciel.Deployment.Patch
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal static class ResourceHelper
    {
        /// <summary>
        /// Culture forcée, prioritaire sur CultureInfo.CurrentUICulture.
        /// </summary>
        internal static CultureInfo ForcedCulture { get; set; }

        /// <summary>
        /// Culture utilisée pour les ressources : la culture forcée, sinon la culture d'interface actuelle.
        /// </summary>
        internal static CultureInfo CurrentCulture => ForcedCulture ?? CultureInfo.CurrentUICulture;

        /// <summary>
        /// Retourne la chaîne de ressource correspondant à l'identifiant, dans la culture courante.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "ResourceReader ne dispose pas son stream")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static string GetString(string id)
        {
            // The key is the default result, so a missing entry shows the identifier instead of
            // failing.
            var toReturn = id;
            using (var s = GetResourcesStream())
            using (var resourceReader = new ResourceReader(s))
            {
                try
                {
                    // Linear scan with a case-sensitive key comparison. First throws when nothing
                    // matches, and the catch turns that into the key.
                    toReturn = resourceReader.OfType<DictionaryEntry>().First(entry => entry.Key.ToString().Equals(id)).Value.ToString();
                }
                catch
                {
                    toReturn = id;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Tries four choices in order: the full IETF tag, then the two-letter language, then the
        /// English (GB) file, then a fixed French name.
        /// </summary>
        private static Stream GetResourcesStream()
        {
            var all = Assembly.GetExecutingAssembly();
            var res = all.GetManifestResourceNames();
            var culture = CurrentCulture;
            // Underscores in resource names are read as dots before the name is compared against
            // "PatchRes.<IETF tag>.resources".
            var resName = res.FirstOrDefault(
                    res1 => res1.Replace('_', '.').EndsWith("PatchRes." + culture.IetfLanguageTag + ".resources", StringComparison.OrdinalIgnoreCase));
            if (resName == null)
            {
                var language = culture.TwoLetterISOLanguageName;
                // Reads the two characters 15 from the end. For "...PatchRes_FR_FR.resources", the
                // last 15 are "FR_FR.resources", so the slice is "FR", the language part.
                resName = res.FirstOrDefault(res1 => string.Equals(res1.Substring(res1.Length - 15, 2), language, StringComparison.OrdinalIgnoreCase));

            }
            if (resName == null)
            {
                resName =
                    res.FirstOrDefault(T => T.EndsWith("PatchRes_EN_GB.resources", StringComparison.OrdinalIgnoreCase));
            }
            if (resName == null)
            {
                // Used as-is without checking the manifest list; the stream returned below depends
                // on this exact name being embedded.
                resName = "Lanlavik.Progiciel.Deployment.Patch.Resources.PatchRes_FR_FR.resources";
            }
            return all.GetManifestResourceStream(resName);
        }
    }
}
