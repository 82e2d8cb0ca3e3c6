using System;
using System.Linq;
using System.Windows.Media;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Provides methods used to deal with font changes of Lanlavik.Windows pass
    /// </summary>
    public static class FontHelper
    {
        /// <summary>
        /// Used when the theme mode is Multiple.
        /// </summary>
        private static readonly FontFamily _multipleThemeFontFamily = new FontFamily("Tahoma");
        /// <summary>
        /// Any other theme mode uses Roboto, with Tahoma as the fallback in the family list.
        /// </summary>
        private static readonly FontFamily _uniqueThemeFontFamily = new FontFamily("Roboto,Tahoma");
        public static FontFamily ApplicationFont
        {
            get
            {
                return ThemeHelper.ThemeMode == ThemeMode.Multiple ? _multipleThemeFontFamily : _uniqueThemeFontFamily;
            }
        }

        /// <summary>
        /// Return wheter the font installed or not
        /// </summary>
        /// <param name="fontName">Font name</param>
        public static bool IsFontInstalled(string fontName)
        {
            // Null, empty or blank names always count as not installed.
            if (String.IsNullOrWhiteSpace(fontName))
                return false;

            string lFontName = fontName.ToUpperInvariant();

            // WPF resolves an unknown name to a fallback family, so the first family name differs
            // from the request when the font is missing.
            var fontFamily = new FontFamily(fontName);

            // The comparison ignores case, for example "tahoma" matches a family named "Tahoma".
            return (GetFontName(fontFamily) ?? "").ToUpperInvariant().Equals(lFontName);
        }

        /// <summary>
        /// Return the first font name found in the specified font family
        /// </summary>
        /// <param name="fontFamily">Font family containing different font name</param>
        private static string GetFontName(FontFamily fontFamily)
        {
            if (fontFamily == null || fontFamily.FamilyNames == null || fontFamily.FamilyNames.Values == null)
                return "";

            // Returns null when the family has no names.
            return fontFamily.FamilyNames.Values.FirstOrDefault();
        }

        /// <summary>
        /// Return the application font name based on the ApplicationFont.FamilyNames
        /// </summary>
        public static string ApplicationFontName
        {
            get
            {
                // For the unique theme, this is the first name of "Roboto,Tahoma" as WPF reports
                // it, not necessarily the whole string.
                return GetFontName(ApplicationFont);
            }
        }
    }
}
