/*
 * Collects the message keys of the breeding entry errors as string constants; each key is the
 * namespace, the class name and the constant name joined by dots.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Keys of the error messages of the breeding entries.
    /// </summary>
    internal static class Errors
    {
        public const string AdditionalNoExistGrid = "Core.Breeding.Inputs.Entries.Errors.AdditionalNoExistGrid";
        public const string BoarAIPresentWithNo = "Core.Breeding.Inputs.Entries.Errors.BoarAIPresentWithNo";
        /// <summary>
        /// Keys ending in 2 are separate keys with their own messages, not aliases of the
        /// unnumbered ones.
        /// </summary>
        public const string BoarAIPresentWithNo2 = "Core.Breeding.Inputs.Entries.Errors.BoarAIPresentWithNo2";
        public const string BreederPresentWithNo = "Core.Breeding.Inputs.Entries.Errors.BreederPresentWithNo";
        public const string BreederPresentWithNo2 = "Core.Breeding.Inputs.Entries.Errors.BreederPresentWithNo2";
        public const string RegisterNoExistGrid = "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistGrid";
        public const string RegisterNoExistWithNo = "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistWithNo";
    }
}
