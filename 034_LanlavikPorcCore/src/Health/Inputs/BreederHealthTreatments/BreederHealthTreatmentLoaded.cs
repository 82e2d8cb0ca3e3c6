/*
 * Pairs a list of breeder health treatments with a list of HealthTreatmentBreeder entries in one
 * data contract, so both are carried as a single object; the Order values 101 and 102 put
 * Treatments before Breeders in the serialized form.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    /// <summary>
    /// Traitement sanitaire affiché dans la liste des traitements
    /// </summary>
    [DataContract(Name = "BreederHealthTreatmentLoaded", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class BreederHealthTreatmentLoaded
    {
        /// <summary>
        /// Traitements
        /// </summary>
        [DataMember(Name = "Treatments", Order = 101)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<BreederHealthTreatment> Treatments { get; set; }

        /// <summary>
        /// Traitements sanitaires de reproductrices
        /// </summary>
        [DataMember(Name = "Breeders", Order = 102)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<HealthTreatmentBreeder> Breeders { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public BreederHealthTreatmentLoaded()
            : base()
        {
            // Both lists start empty, so a new instance can be filled or enumerated without a null
            // check.
            Treatments = new List<BreederHealthTreatment>();
            // The setters are public, so a caller can still replace this list with another one or
            // with null.
            Breeders = new List<HealthTreatmentBreeder>();
        }
    }
}
