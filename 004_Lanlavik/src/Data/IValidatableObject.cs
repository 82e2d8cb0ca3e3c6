using System.Globalization;

namespace Lanlavik.Data
{
    /// <summary>
    /// An object validated before its edit ends.
    /// </summary>
    public interface IValidatableObject
    {
        /// <summary>
        /// Validates the object: false if a rule refuses it.
        /// </summary>
        bool Validate(CultureInfo cultureInfo);

        /// <summary>
        /// A warning the validation left, shown once the edit ended (null or empty: none).
        /// </summary>
        string EndEditWarningMessage { get; }
    }
}
