/*
 * Event data through which a handler reports a two-letter country code and language code;
 * SetCountryAndLanguage fills both from a culture.
 */
using System;
using System.Globalization;

namespace Lanlavik.Runtime.InteropServices
{
    public class GetCountryAndLanguageEventArgs : EventArgs
    {
        public GetCountryAndLanguageEventArgs()
        {
        }

        public string Country { get; set; }

        public string Language { get; set; }

        public static void SetCountryAndLanguage(GetCountryAndLanguageEventArgs e, CultureInfo culture)
        {
            Requires.NotNull(e, "e");
            Requires.NotNull(culture, "culture");
            // The region comes from the culture name, so fr-FR gives Country FR and Language fr.
            RegionInfo rg = new RegionInfo(culture.Name);
            e.Country = rg.TwoLetterISORegionName;
            e.Language = culture.TwoLetterISOLanguageName;
        }
    }
}
