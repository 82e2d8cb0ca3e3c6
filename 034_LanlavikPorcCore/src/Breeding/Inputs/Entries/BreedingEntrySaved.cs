using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Représente la classe retournée par le service de sauvegarde des entrées de reproduction
    /// </summary>
    public class BreedingEntrySaved
    {
        /// <summary>
        /// Liste des entrées qui n'ont pas été supprimées
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<System.Guid> NotDeletedIds
        {
            // Optional, so it may come back null rather than empty; check before iterating.
            set;
            get;
        }

        /// <summary>
        /// Liste des entrées de reproduction
        /// </summary>
        [DataMember(IsRequired = false)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<BreedingEntry> Entries
        {
            // Also optional and not initialized here, so it is null unless the service fills it.
            set;
            get;
        }
    }
}
