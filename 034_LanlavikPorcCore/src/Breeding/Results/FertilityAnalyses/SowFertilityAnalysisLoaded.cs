/*
 * Carries a loaded sow fertility analysis: its filter, the semi-elaborated criteria, the coverings
 * and the boar results.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    [DataContract]
    public class SowFertilityAnalysisLoaded
    {
        [DataMember]
        public FilterSowFertilityAnalysis Filter { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FertilityAnalysisSemiElaboratedCriterion> FertilityAnalysisSemiElaboratedCriteria { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FertilityAnalysisCovering> Coverings { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BoarResult> Boars { get; set; }
        
        /// <summary>
        /// The three lists start empty so they can be filled straight away. Filter is not set here,
        /// and since FilterSowFertilityAnalysis is a class it stays null until assigned. A
        /// deserialized payload without Filter leaves it null as well.
        /// </summary>
        public SowFertilityAnalysisLoaded()
        {
            this.FertilityAnalysisSemiElaboratedCriteria = new List<FertilityAnalysisSemiElaboratedCriterion>();
            this.Coverings = new List<FertilityAnalysisCovering>();
            this.Boars = new List<BoarResult>();
        }
    }
}
