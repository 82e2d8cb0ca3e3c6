/*
 * Serializable wrapper carrying a list of RepositoryProjectConceptLink items.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    [DataContract]
    public class RepositoryProjectConceptLinks
    {
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryProjectConceptLink> Links { get; set; }

        /// <summary>
        /// The empty list only helps instances built in code; a data contract serializer skips
        /// constructors, so a payload without Links leaves it null.
        /// </summary>
        public RepositoryProjectConceptLinks()
        {
            Links = new List<RepositoryProjectConceptLink>();
        }
    }
}
