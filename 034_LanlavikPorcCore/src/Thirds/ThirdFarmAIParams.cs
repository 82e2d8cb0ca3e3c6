using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramètres pour la recherche
    /// </summary>
    [DataContract]
    public class ThirdFarmAIParams
    {
        #region Properties

        /// <summary>
        /// Tiers associé au site 
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> ThirdIds { get; set; }
        #endregion
    }
}
