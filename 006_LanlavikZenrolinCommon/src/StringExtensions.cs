using System.Globalization;

namespace Lanlavik
{
    /// <summary>
    /// String helpers of the maintenance tool.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The string with its first character in upper case ("c:\" gives "C:\"); null and empty stay as they are.
        /// </summary>
        public static string FirstCharToUpper(this string value)
        {
            return string.IsNullOrEmpty(value) ? value : char.ToUpper(value[0], CultureInfo.InvariantCulture) + value.Substring(1);
        }
    }
}
