using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Caractéristiques Selection Tatouage saisie des expés génealogiques
    /// </summary>
    [DataContract]
    public class TattooingSelection
    {
        /// <summary>
        /// Obtient ou définit l'identifiant unique du tatouage.
        /// </summary>
        /// <value>
        /// L'identifiant unique du tatouage.
        /// </value>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le tatouage formaté.
        /// </summary>
        /// <value>
        /// Le TatouaTgE.
        /// </value>
        [DataMember]
        public string FmtTattooingNo { get; set; }

        /// <summary>
        /// Obtient ou définit le sexe.
        /// </summary>
        /// <value>
        /// Le sexe.
        /// </value>
        [DataMember]
        public Sex Sex { get; set; }
    }
}
