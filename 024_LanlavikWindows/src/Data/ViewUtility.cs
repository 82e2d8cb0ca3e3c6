using System;
using System.Globalization;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Helpers of the generated views.
    /// </summary>
    public static class ViewUtility
    {
        /// <summary>
        /// The exception thrown when <paramref name="value"/> is not of the type <paramref name="expectedType"/> a view property
        /// takes.
        /// </summary>
        public static InvalidCastException NewInvalidTypeException(Type expectedType, object value)
        {
            return new InvalidCastException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a {1}.", value == null ? "null" : value.GetType().FullName, expectedType));
        }
    }
}
