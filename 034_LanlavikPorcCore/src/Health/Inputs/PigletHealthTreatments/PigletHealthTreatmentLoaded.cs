/*
 * Pairs a list of piglet health treatments with a list of HealthTreatmentBreeder entries, exposed
 * under the contract member name Breeders, in one data contract; the Order values 101 and 102 put
 * Treatments ahead of Breeders when serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    /// <summary>
    /// Traitement sanitaire affiché dans la liste des traitements
    /// </summary>
    [DataContract(Name = "PigletHealthTreatmentLoaded", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class PigletHealthTreatmentLoaded
    {
        /// <summary>
        /// Traitements
        /// </summary>
        [DataMember(Name = "Treatments", Order = 101)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<PigletHealthTreatment> Treatments { get; set; }

        /// <summary>
        /// Traitements sanitaires de porcelets
        /// </summary>
        [DataMember(Name = "Breeders", Order = 102)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<HealthTreatmentBreeder> Breeders { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public PigletHealthTreatmentLoaded()
            : base()
        {
            // Starting with empty lists lets callers add treatments or enumerate right away
            // without checking for null.
            Treatments = new List<PigletHealthTreatment>();
            // The setter is public, so this empty list can later be replaced, including by null.
            Breeders = new List<HealthTreatmentBreeder>();
        }
    }
}
