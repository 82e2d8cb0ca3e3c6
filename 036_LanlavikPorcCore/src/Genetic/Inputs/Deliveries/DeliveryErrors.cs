namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Clés des messages d'erreur des livraisons.
    /// </summary>
    internal static class Errors
    {
        public const string DeliveryNoNotUnique = "Core.Genetic.Inputs.Deliveries.Errors.DeliveryNoNotUnique";
        public const string TattooingUnknown = "Core.Genetic.Inputs.Deliveries.Errors.TattooingUnknown";
        public const string EarTagNoNotUnique = "Core.Genetic.Inputs.Deliveries.Errors.EarTagNoNotUnique";
        public const string SpecificNoNotUnique = "Core.Genetic.Inputs.Deliveries.Errors.SpecificNoNotUnique";
    }

    /// <summary>
    /// Clés des messages d'erreur de la reproduction utilisées par les livraisons.
    /// </summary>
    internal static class BreedingErrors
    {
        public const string ProductionUnitUnknown = "Core.Breeding.Errors.ProductionUnitUnknown";
    }
}
