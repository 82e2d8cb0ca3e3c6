using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters
{
    /// <summary>
    /// Classe définissant un modèle de filtre des expédions génétiques.
    /// </summary>
    [DataContract]
    public class FilteredDelivery
    {
        /// <summary>
        /// Obtient ou définit un identifiant unique de départ.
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
        /// Obtient ou définit si expedition modifié.
        /// </summary>
        /// <value>
        /// Valeur si expedition modifié.
        /// </value>
        [DataMember]
        public bool IsEdited { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur si expedition exporté.
        /// </summary>
        /// <value>
        /// La valeur si expedition exporté.
        /// </value>
        [DataMember]
        public bool IsExported { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'expédition.
        /// </summary>
        /// <value>
        /// Date d'expedition.
        /// </value>
        [DataMember]
        public DateTime DeliveryDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant unique du destinataire.
        /// </summary>
        /// <value>
        /// L'identifiant du destinataire.
        /// </value>
        [DataMember]
        public Guid RecipientThirdId { get; set; }

        /// <summary>
        /// Obtient ou définit le nombre de tatouages.
        /// </summary>
        /// <value>
        /// Le nombre de tatouages.
        /// </value>
        [DataMember]
        public int TattooedNumber { get; set; }
    }
}
