using System;
using System.Globalization;

namespace Lanlavik
{
    /// <summary>
    /// The requires class is a client parameters verification.
    /// </summary>
    public static class Requires
    {
        /// <summary>
        /// Virify the client argument isn't null.
        /// </summary>
        /// <typeparam name="T">The type of the argument.</typeparam>
        /// <param name="value">The client argument.</param>
        /// <param name="parameterName">The argument name.</param>
        /// <returns>Returns the argument.</returns>
        [System.Diagnostics.DebuggerStepThrough]
        public static T NotNull<T>([ValidatedNotNull] T value, string parameterName) where T : class
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }

            // Returning the argument lets callers check and assign in one expression, e.g. _x =
            // Requires.NotNull(x, "x").
            return value;
        }

        /// <summary>
        /// Verify the client argument isn't null or empty.
        /// </summary>
        /// <param name="value">The client argument.</param>
        /// <param name="parameterName">The argument name.</param>
        [System.Diagnostics.DebuggerStepThrough]
        public static void NotNullOrEmpty([ValidatedNotNull] string value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }

            // A string whose first character is '\0' is rejected like an empty one.
            // Whitespace-only strings pass.
            if (value.Length == 0 || value[0] == '\0')
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "'{0}' cannot be an empty string(\") or start with the null character.",
                        parameterName),
                    parameterName);
            }                        
        }
    }
}
