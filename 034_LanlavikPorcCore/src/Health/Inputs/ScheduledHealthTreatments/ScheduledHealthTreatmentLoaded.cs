/*
 * Holds scheduled treatments indexed by ScheduledHealthTreatmentKey alongside
 * HealthTreatmentBreeder records indexed by Guid, both as data-contract members. Lookups in the
 * first dictionary go through the key struct's Equals and GetHashCode overrides, which combine
 * scheduled date, product, batch and protocol.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Classe permettant de stocker une liste de traitements prévus
    /// </summary>
    [DataContract(Name = "ScheduledHealthTreatmentLoaded", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class ScheduledHealthTreatmentLoaded
    {
        /// <summary>
        /// Liste des traitements prévus
        /// </summary>
        [DataMember(Name = "ScheduledHealthTreatments", Order = 101)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<ScheduledHealthTreatmentKey, ScheduledHealthTreatment> ScheduledHealthTreatments { get; set; }

        /// <summary>
        /// Liste des reproductrices associées aux traitements prévus
        /// </summary>
        [DataMember(Name = "HealthTreatmentBreeders", Order = 102)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<Guid, HealthTreatmentBreeder> HealthTreatmentBreeders { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ScheduledHealthTreatmentLoaded()
        {
            // Dictionary.Add throws on a key that is already present, while the indexer overwrites
            // the stored treatment.
            this.ScheduledHealthTreatments = new Dictionary<ScheduledHealthTreatmentKey, ScheduledHealthTreatment>();
            // Because it is keyed by Guid, this holds at most one HealthTreatmentBreeder per id.
            this.HealthTreatmentBreeders = new Dictionary<Guid, HealthTreatmentBreeder>();
        }
    }
}
