using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters
{
   
    /// <summary>
    /// Classe définissant les filtres de sélection des expédions génétiques.
    /// </summary>
    [DataContract]
    public class FilterDelivery
    {
        /// <summary>
        /// Obtient ou définit la valeur de datefrom.
        /// </summary>
        /// <value>
        /// La valeur de datefrom.
        /// </value>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de Date To.
        /// </summary>
        /// <value>
        /// La valeur de date to.
        /// </value>
        [DataMember]
        public DateTime? DateTo { get; set; }
       
        /// <summary>
        /// Obtient ou définit les Ids Tiers destinataire.
        /// </summary>
        /// <value>
        /// Les Ids tiers destinataire.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
             Justification = "Projet Entities")]
        public List<Guid> RecipientThirdIds { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de l'expedition.
        /// </summary>
        /// <value>
        ///  le numéro de l'expedition.
        /// </value>
        [DataMember]
        public string DeliveryNo { get; set; }

        /// <summary>
        /// Obtient ou définit le tatouage.
        /// </summary>
        /// <value>
        ///  Le TatouaTgE.
        /// </value>
        [DataMember]
        public string TattooingNo { get; set; }

        /// <summary>
        /// Obtient ou définit FilteredDeliveries.
        /// </summary>
        /// <value>
        /// Expedition filtrée.
        /// </value>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
             Justification = "Projet Entities")]
        public List<FilteredDelivery> FilteredDeliveries { get; set; }

        /// <summary>
        /// Définit une nouvelle instance de la classe FilterDelivery.
        /// </summary>
        public FilterDelivery()
        {
            // Starts with no recipient filter. This is a DataContract type, so a deserialized
            // instance has null here when the member was not sent.
            RecipientThirdIds = new List<Guid>();
            // Holds the result rows, each carrying the number of tattooed animals per delivery. It
            // is null after deserialization if the member was absent.
            FilteredDeliveries = new List<FilteredDelivery>();
        }
    }
}
