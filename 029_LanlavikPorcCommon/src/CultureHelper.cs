using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Cultures installées avec l'application
    /// </summary>
    public static class CultureHelper
    {
        /// <summary>
        /// Noms des cultures dont les ressources localisées Porc (PO.Res.Localized.resources.dll) sont installées
        /// à côté de l'application ; le français est toujours le premier, même non installé.
        /// </summary>
        public static IEnumerable<string> GetInstalledCultures()
        {
            string location = Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
            List<string> cultures = new List<string> { "fr" };
            cultures.AddRange(CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Where(cultureInfo => cultureInfo.Name.Length > 0 && cultureInfo.Name != "fr" && File.Exists(Path.Combine(location, cultureInfo.Name, "PO.Res.Localized.resources.dll")))
                .Select(cultureInfo => cultureInfo.Name));
            return cultures;
        }
    }
}
