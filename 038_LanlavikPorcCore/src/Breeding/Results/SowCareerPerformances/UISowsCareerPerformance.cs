using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    /// <summary>
    /// Career performances returned by the service, together with the criterion used to group their
    /// averages.
    /// </summary>
    public class UISowsCareerPerformance
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
        public List<SowCareerPerformance> SowCareerPerformances { get; set; }
        /// <summary>
        /// Critère de regroupement des moyennes des performances renvoyées par le service
        /// </summary>
        public SowCareerResultCriterion AverageCareerCriterion { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public UISowsCareerPerformance()
        {
            // The list starts empty, never null, so the screen can bind to it before any
            // performance arrives.
            this.SowCareerPerformances = new List<SowCareerPerformance>();
        }
        
    }
}
