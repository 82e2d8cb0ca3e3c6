namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Ensemble des informations sur les performances des truies.
    /// </summary>
    [DataContract]
    public class SowsCareerPerformance
    {
        /// <summary>
        /// Performances sur truies
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<SowCareerPerformance> SowCareerPerformances { get; set; }

        /// <summary>
        /// Critères semi-élaborés des performances des truies
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<SowCareerResultSemiElaboratedCriterion> SemiElaboratedCriteria { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SowsCareerPerformance"/>.
        /// </summary>
        public SowsCareerPerformance()
        {
            // Both lists start empty so an empty result serializes as empty lists and local code
            // can add rows without creating the list. A deserialized instance skips this
            // constructor and may hold null if the sender sent null.
            this.SowCareerPerformances = new List<SowCareerPerformance>();
            // Same empty-not-null rule as SowCareerPerformances.
            SemiElaboratedCriteria = new List<SowCareerResultSemiElaboratedCriterion>();
        }
    }
}
