using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    /// <summary>
    /// Import options passed between client and services.
    /// </summary>
    [DataContract]
    public class ImportBoarAISetting
    {
        /// <summary>
        /// Gets or sets a boolean indicating whether it should import genealogy.
        /// </summary>
        [DataMember]
        public bool ImportGenealogy { get; set; }

        /// <summary>
        /// Nullable, so no editor selected is distinct from any id.
        /// </summary>
        [DataMember]
        public int? RepositoryEditorId { get; set; }
    }
}
