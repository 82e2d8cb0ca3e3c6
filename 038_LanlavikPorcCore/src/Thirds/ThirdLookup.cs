using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Only members marked DataMember are serialized. Key is both the contract member and the
    /// entity key, so two lookups with equal keys stand for the same third party.
    /// </summary>
    [DataContract]
    /// <summary>
    /// Entité UI pour l'affichage des informations dans le cadre d'un Lookup (récupération du nom dans certains tableaux)
    /// </summary>
    public class ThirdLookup
    {
        /// <summary>
        /// Identifiant du Tiers
        /// </summary>
        [DataMember]
        [Key]
        public ThirdLookupKey Key { get; set; }
        /// <summary>
        /// Type de Tiers (entreprise, commerçant, etc..)
        /// </summary>
        [DataMember]
        public ThirdType ThirdType { get; set; }
        /// <summary>
        /// Nom de l'entreprise/commerçant
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Prénom du client (non utilisé pour entreprise)
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }
        /// <summary>
        /// ADDED IN VERSION 9.29
        /// Liste des fonctions du Tiers
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<ThirdFunction> ThirdFunctions { get; set; }
        /// <summary>
        /// Depuis la version 3.22 - Défini le code postal du Tiers
        /// </summary>
        [DataMember]
        public string PostalCode { get; set; }
        /// <summary>
        /// Depuis la version 3.22 - Défini le nom de la ville du Tiers
        /// </summary>
        [DataMember]
        public string CityName { get; set; }
    }
}
