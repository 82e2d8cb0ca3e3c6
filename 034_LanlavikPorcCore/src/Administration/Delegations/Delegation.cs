using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Administration.Delegations
{
    /// <summary>
    /// Informations composant une délégation
    /// </summary>
    [DataContract]
    public class Delegation
    {
        /// <summary>
        /// Élevage ?
        /// </summary>
        [DataMember]
        public Boolean Breeding { get; set; }

        /// <summary>
        /// Génétique ?
        /// </summary>
        [DataMember]
        public Boolean Genetic { get; set; }

        /// <summary>
        /// Croissance ?
        /// </summary>
        [DataMember]
        public Boolean Growth { get; set; }

        /// <summary>
        /// Économie ?
        /// </summary>
        [DataMember]
        public Boolean Economic { get; set; }

        /// <summary>
        /// Sanitaire ?
        /// </summary>
        [DataMember]
        public Boolean Sanitary { get; set; }

        /// <summary>
        /// Saisie toutes unités de production ?
        /// </summary>
        [DataMember]
        public Boolean InputAll { get; set; }

        /// <summary>
        /// Consultation toutes unités de production ?
        /// </summary>
        [DataMember]
        public Boolean DataAll { get; set; }

        /// <summary>
        /// Portfolio délégué
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<DelegationItem> PortFolio { get; set; }
    }
}
