/*
 * Holds a list of health protocol populations as a parameter object, and starts that list empty so
 * callers can add to it without first checking for null.
 */
namespace Lanlavik.Porc.Core.Health.Lists
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Parametres
    /// </summary>
    public class HealthProtocolPopulationParams
    {
        public HealthProtocolPopulationParams()
        {
            // A new instance thus means no populations rather than null, though the public setter
            // can still replace the list.
            this.Populations = new List<HealthProtocolPopulation>();
        }

        /// <summary>
        /// Assesseurs Populations
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<HealthProtocolPopulation> Populations { get; set; }
    }
}
