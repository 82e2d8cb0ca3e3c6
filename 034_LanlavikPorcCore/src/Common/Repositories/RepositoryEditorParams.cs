/*
 * Carries the repository editor identifiers to search for.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    [DataContract]
    public class RepositoryEditorParams
    {
        /// <summary>
        /// No constructor initializes this list, so it is null until a caller or the serializer
        /// assigns it.
        /// </summary>
        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        /// <summary>
        /// Liste des éditeurs recherchés
        /// </summary>
        public System.Collections.Generic.List<int> RepositoryEditorIds { get; set; }
    }
}
