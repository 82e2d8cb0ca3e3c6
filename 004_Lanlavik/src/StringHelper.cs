using System;

namespace Lanlavik
{
    /// <summary>
    /// Helpers on strings.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Appends <paramref name="message"/> to <paramref name="builder"/>, on a line of its own when the builder already
        /// holds text.
        /// </summary>
        public static void AppendMessage(this System.Text.StringBuilder builder, string message)
        {
            if (builder == null)
                throw new ArgumentNullException("builder");
            if (builder.Length > 0 && builder[builder.Length - 1] != '\n')
                builder.AppendLine();
            builder.Append(message);
        }

        /// <summary>
        /// <paramref name="value"/> formatted as a binding's StringFormat does: a composite format (with "{0}"), or else the
        /// format of the value itself, in the current culture.
        /// </summary>
        public static string Format(this object value, string format)
        {
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, format.IndexOf('{') < 0 ? "{0:" + format + "}" : format, value);
        }

        /// <summary>
        /// True when the value holds the text searched, whatever the case.
        /// </summary>
        public static bool ContainsIgnoreCase(this string value, string searched)
        {
            return value != null && searched != null && value.IndexOf(searched, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// True when the value is null or empty.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return String.IsNullOrEmpty(value);
        }

        /// <summary>
        /// True when the value is a non-empty Base64 text (e.g. an already encrypted string).
        /// </summary>
        public static bool IsBase64String(this string value)
        {
            if (string.IsNullOrEmpty(value) || value.Length % 4 != 0)
            {
                return false;
            }
            try
            {
                Convert.FromBase64String(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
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

        /// <summary>
        /// Number of times the pattern occurs in the text (occurrences do not overlap; null text gives 0).
        /// </summary>
        public static int GetSearchedTextPatternCount(this string text, string pattern)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(pattern))
            {
                return 0;
            }
            int count = 0;
            for (int index = text.IndexOf(pattern, StringComparison.Ordinal); index >= 0; index = text.IndexOf(pattern, index + pattern.Length, StringComparison.Ordinal))
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// True when both strings are equal, case ignored (ordinal); two nulls are equal.
        /// </summary>
        public static bool EqualsIgnoreCase(string first, string second)
        {
            return String.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The text without any occurrence of the pattern ("A_UPPERCASE" less "_UPPERCASE" gives "A"; null text gives null).
        /// </summary>
        public static string RemoveTextPatternOccurences(this string text, string pattern)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(pattern))
            {
                return text;
            }
            return text.Replace(pattern, string.Empty);
        }
    }
}
