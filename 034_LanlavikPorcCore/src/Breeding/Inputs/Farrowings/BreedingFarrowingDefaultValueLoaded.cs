namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Informations chargés de la saisie mise bas groupées
    /// </summary>
    public class BreedingFarrowingDefaultValueLoaded
    {
        /// <summary>
        /// Valeurs par défaut de la mise bas chargées
        /// </summary>
        public DefaultValueBreedingFarrowing DefaultValueBreedingFarrowing { get; set; }

        /// <summary>
        /// Paramètre de calcul de la date de mise bas
        /// </summary>
        public SowToFarrowParams SowToFarrowParams { get; set; }
    }
}
