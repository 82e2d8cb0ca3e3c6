namespace Lanlavik.Porc.Core.Health.Lists
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Parametre de récupératin des protocles sanitaires déjà existant, utilisé pour l'écran de rechercehe des protocoles
    /// </summary>
    public class HealthProtocolParams
    {
        /// <summary>
        /// IsOnlyVisible defaults to true, so a search built with the bare constructor leaves
        /// hidden protocols out unless the caller clears the flag. The IsVaccine and IsNotVaccine
        /// flags both default to false.
        /// </summary>
        public HealthProtocolParams()
        {
            this.IsOnlyVisible = true;
            // Populations starts as an empty list rather than null, so callers can add population
            // filters directly.
            this.Populations = new List<HealthProtocolPopulation>();
        }

        /// <summary>
        /// Assesseurs IsOnlyVisible
        /// </summary>
        public bool IsOnlyVisible { get; set; }

        /// <summary>
        /// Assesseurs IsVaccine
        /// </summary>
        public bool IsVaccine { get; set; }

        /// <summary>
        /// Assesseurs IsNotVaccine
        /// </summary>
        public bool IsNotVaccine { get; set; }

        /// <summary>
        /// Assesseurs Populations
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<HealthProtocolPopulation> Populations { get; set; }
    }
}
