using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    /// <summary>
    /// Entité utilisée pour le batch de mise à jour du poids des portées sevrées
    /// </summary>
    [DataContract]
    public class WeaningWeightChange
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Liste des identifiants de lot de naissance
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>
        /// Date min des sevrages
        /// </summary>
        [DataMember]
        public DateTime? DateStart { get; set; }

        /// <summary>
        /// Date max des sevrages
        /// </summary>
        [DataMember]
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// Poids du sevrage
        /// </summary>
        [DataMember]
        public decimal? WeanedWeight { get; set; }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public WeaningWeightChange()
        {
            // An empty BatchIds list is the default. This constructor is not run when WCF
            // deserializes the object, so a missing list arrives as null.
            this.BatchIds = new List<Guid>();
        }
    }
}
