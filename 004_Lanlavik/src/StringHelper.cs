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
    }
}
