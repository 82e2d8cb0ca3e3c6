using System;

namespace Lanlavik
{
    /// <summary>
    /// Helpers on strings.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// True when the value is null or empty.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return String.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Word number <paramref name="position"/> (from 1) of the text cut by the separator, or an empty
        /// string when the text has fewer words. "Client_Prod_x" gives "Prod" for position 2 and "_".
        /// </summary>
        public static string ExtractWord(int position, string text, string separator)
        {
            if (string.IsNullOrEmpty(text) || position < 1)
            {
                return string.Empty;
            }
            string[] words = text.Split(new[] { separator }, StringSplitOptions.None);
            return position <= words.Length ? words[position - 1] : string.Empty;
        }
    }
}
