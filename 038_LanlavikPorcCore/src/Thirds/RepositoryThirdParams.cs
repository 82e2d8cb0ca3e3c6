using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Data contracts are opt-in: only members marked DataMember travel with this type.
    /// </summary>
    [DataContract]
    /// <summary>
    /// Paramètres passés au repository pour restreindre les Tiers à afficher suivant les infos dont il dispose
    /// </summary>
    public class RepositoryThirdParams
    {
        /// <summary>
        /// Identifiant du repository source
        /// </summary>
        [DataMember]
        public Guid RepositoryId { get; set; }
    }
}
