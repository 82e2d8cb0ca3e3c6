using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Résultat de recherche
    /// </summary>
    [DataContract]
    public class CoveringSowFilter
    {
        /// <summary>
        /// Brebis
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<CoveringSow> CoveringSows { get; set; }

        /// <summary>
        /// Parametre de recherche utilisés
        /// </summary>
        [DataMember]
        public CoveringSowParams Filter { get; set; }
    }
}
