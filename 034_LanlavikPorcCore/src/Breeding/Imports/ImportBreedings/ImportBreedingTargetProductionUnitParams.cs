namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// This class has no DataContract attribute, unlike the other containers, so it is not part of
    /// the WCF contracts.
    /// </summary>
    public class ImportBreedingTargetProductionUnitParams
    {
        /// <summary>
        /// Code pays pour la sélection de site
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// Site code pour la sélection de site
        /// </summary>
        public string SiteCode { get; set; }
    }
}
