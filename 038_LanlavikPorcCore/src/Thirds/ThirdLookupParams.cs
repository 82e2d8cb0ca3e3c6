using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Opt-in contract: Utilization has no DataMember, so it is not serialized and comes back as
    /// its default value after a round trip. Key and ThirdType are nullable; null means "not
    /// restricted".
    /// </summary>
    [DataContract]
    /// <summary>
    /// Paramètres passés à la méthode de récupération des informations sur des Tiers dans le cadre d'un lookup
    /// </summary>
    public class ThirdLookupParams
    {
        /// <summary>
        /// Défini, uniquement si le Tiers fait partie des "key", la source d'information de ce Tiers
        /// </summary>
        [DataMember]
        public ThirdSourceKey? Key { get; set; }

        /// <summary>
        /// Utilisation du Tiers
        /// </summary>
        public ThirdUtilization Utilization { get; set; }

        /// <summary>
        /// Type de Tiers recherché, si non défini, on ne fera pas attention au type de Tiers dans la récupération des informations
        /// </summary>
        [DataMember]
        public ThirdType? ThirdType { get; set; }

        /// <summary>
        /// Liste des fonctions du Tiers à prendre en compte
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
