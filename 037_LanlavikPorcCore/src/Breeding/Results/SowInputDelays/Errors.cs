namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    /// <summary>
    /// Clés des messages d'erreur des délais de saisie des truies.
    /// </summary>
    internal static class Errors
    {
        public const string CoveringWithoutFarrowingMinError = "Core.Breeding.Results.SowInputDelays.Errors.CoveringWithoutFarrowingMinError";
    }
}
