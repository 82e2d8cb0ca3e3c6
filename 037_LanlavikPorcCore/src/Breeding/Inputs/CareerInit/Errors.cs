namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Keys of the error messages of the career initialisation.
    /// </summary>
    internal static class Errors
    {
        public const string AdditionalNoAllreadyExists = "Core.Breeding.Inputs.CareerInit.Errors.AdditionalNoAllreadyExists";
    }
}
