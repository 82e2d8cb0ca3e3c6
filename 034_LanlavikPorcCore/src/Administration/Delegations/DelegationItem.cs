using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Administration.Delegations
{
    /// <summary>
    /// Définit une unité de production utilisée dans une délégation
    /// </summary>
    [DataContract]
    public class DelegationItem
    {
        /// <summary>
        /// Id de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// l'unité de production est-elle une unité de saisie ?
        /// </summary>
        [DataMember]
        public Boolean Input { get; set; }

        /// <summary>
        /// L'unité de production est-elle une unité de consultation ?
        /// </summary>
        [DataMember]
        public Boolean Data { get; set; }
    }
}
