using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Définit un expedition.
    /// </summary>
    [DataContract]
    public class Delivery
    {
        /// <summary>
        /// Obtient ou définit l'identifiant unique de départ.
        /// </summary>
        /// <value>
        /// L'identifiant unique de départ.
        /// </value>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le numero de l'expedition.
        /// </summary>
        /// <value>
        /// le numéro de l'expedition.
        /// </value>
        [DataMember]
        public string DeliveryNo { get; set; }

        /// <summary>
        /// Obtient ou définit le statut d'utilisation du départ.
        /// </summary>
        /// <value>
        /// Valeur si départ utilisé pour export.
        /// </value>
        [DataMember]
        public bool IsUsedForExport { get; set; }

        /// <summary>
        /// Obtient ou définit le statut départ modifié.
        /// </summary>
        /// <value>
        ///  Valeur si départ modifié.
        /// </value>
        [DataMember]
        public bool IsEdited { get; set; }

        /// <summary>
        /// Obtient ou définit le statut départ exporté.
        /// </summary>
        /// <value>
        ///  Valeur si départ exporté.
        /// </value>
        [DataMember]
        public bool IsExported { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'expédition.
        /// </summary>
        /// <value><
        /// Date d'expedition.
        /// </value>
        [DataMember]
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// Obtient ou définit le temps de chargement.
        /// </summary>
        /// <value>
        /// Temps de chargeemnt.
        /// </value>
        [DataMember]
        public decimal? LoadingTime { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du destinataire.
        /// </summary>
        /// <value>
        /// L'identifiant du destinataire.
        /// </value>
        [DataMember]
        public Guid? RecipientThirdId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du transporteur.
        /// </summary>
        /// <value>
        ///  L'identifiant du transporteur.
        /// </value>
        [DataMember]
        public Guid? CarrierThirdId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du chauffeur
        /// </summary>
        /// <value>
        /// L'identifiant du chauffeur
        /// </value>
        [DataMember]
        public Guid? ThirdDriverId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du sélectionneur.
        /// </summary>
        /// <value>
        /// L'identifiant du sélectionneur.
        /// </value>
        [DataMember]
        public Guid? ThirdRegistrationId { get; set; }

        /// <summary>
        /// Obtient ou définit le commentaire.
        /// </summary>
        /// <value>
        /// Le commentaire.
        /// </value>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Obtient ou définit le poids total de l'expedition.
        /// </summary>
        /// <value>
        ///  Le Poids total de l'expedition.
        /// </value>
        [DataMember]
        public decimal? TotalWeight { get; set; }

        /// <summary>
        /// Obtient ou définit Tattooings.
        /// </summary>
        /// <value>
        /// Tattooings.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Projet Entities")]
        public List<DeliveryTattooing> Tattooings { get; set; }

        /// <summary>
        /// Définit un nouvel expedition.
        /// </summary>
        public Delivery()
        {
            // Starts empty for local use. Deserialized instances skip this constructor, so
            // Tattooings is null when the message carries no such member.
            Tattooings = new List<DeliveryTattooing>();
        }
    }
}
