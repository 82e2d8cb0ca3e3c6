/*
 * Serializable wrapper carrying a list of RepositoryConceptLink items across a data contract.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    [DataContract]
    public class RepositoryConceptLinks
    {
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptLink> Links { get; set; }

        /// <summary>
        /// The list starts empty, so an instance built in code can be filled with Add without a
        /// null check.
        /// </summary>
        public RepositoryConceptLinks()
        {
            Links = new List<RepositoryConceptLink>();
        }
    }
}
