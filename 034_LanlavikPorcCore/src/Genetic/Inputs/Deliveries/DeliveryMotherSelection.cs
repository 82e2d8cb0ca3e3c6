using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Caractéristique sélection Mère saisie expés genealogiques.
    /// </summary>
    [DataContract]
    public class DeliveryMotherSelection
    {
        /// <summary>
        /// Obtient ou définit le numéro optionnel.
        /// </summary>
        /// <value>
        /// Le numéro optionnel.
        /// </value>
        [DataMember]
        [Key]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le matricule.
        /// </summary>
        /// <value>
        /// Le matricule.
        /// </value>
        [DataMember]
        public string RegisterNo{ get; set; }
    }
}
