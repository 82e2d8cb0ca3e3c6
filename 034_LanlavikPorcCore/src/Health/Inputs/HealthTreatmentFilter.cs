namespace Lanlavik.Porc.Core.Health.Inputs
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Parametres de recherche sur les traitements sanitaires
    /// </summary>
    [DataContract]
    public class HealthTreatmentFilter
    {
        /// <summary>
        /// Filtre de date de début du traitement
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Filtre de date de fin du traitement
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Filtre sur le lot
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Filtre sur le motif sanitaire
        /// </summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Filtre sur le spécialité vétérinaire
        /// </summary>
        [DataMember]
        public Guid? VeterinaryProductId { get; set; }

        /// <summary>
        /// Filtre sur le numéro de porc ou numéro de bande
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Date à partir de laquelle on fait la recherche des traitements (par défaut le today de la bd).
        /// </summary>
        [DataMember]
        public DateTime? Today { get; set; }
    }
}
