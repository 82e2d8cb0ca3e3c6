using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Définit un traitement prévu
    /// </summary>
    [DataContract(Name = "ScheduledHealthTreatment", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class ScheduledHealthTreatment : HealthTreatment
    {
        /// <summary>
        /// Clé pour traitement prévu
        /// </summary>
        [DataMember(Name = "Key", Order = 101)]
        [Key]
        public new ScheduledHealthTreatmentKey Key { get; set; }

        /// <summary>
        /// Pour truie?
        /// </summary>
        [DataMember(Name = "IsBreeder", Order = 102)]
        public bool IsBreeder { get; set; }

        /// <summary>
        /// Date effective du traitement prévu pour les porcelets ou les truies
        /// </summary>
        [DataMember(Name = "ScheduledDate", Order = 103)]
        public DateTime ScheduledDate { get; set; }

        /// <summary>
        /// Protocole
        /// </summary>
        [DataMember(Name = "ProtocolId", Order = 104)]
        public Guid ProtocolId { get; set; }

        /// <summary>
        /// Liste des reproductrices à traiter associé au traitement prévu
        /// </summary>
        [DataMember(Name = "Breeders", Order = 105)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<ScheduledHealthTreatmentDetail> Breeders { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ScheduledHealthTreatment() : base()
        {
            // Breeders starts empty so that a treatment built here can take details straight away.
            // This runs after the base HealthTreatment constructor, so any list the base class
            // sets up is not touched.
            Breeders = new List<ScheduledHealthTreatmentDetail>();
        }
    }
}
