/*
 * Sow-level filter for collective period results, holding only a list of repository breed keys.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    [DataContract]
    public class SowFilterCollectivePeriodResult
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> RepositoryBreedIds { get; set; }
        /// <summary>
        /// The list starts empty, and FilterCollectivePeriodResult creates this object in its own
        /// constructor, so the list is ready after constructing either type.
        /// </summary>
        public SowFilterCollectivePeriodResult()
        {
            this.RepositoryBreedIds = new List<RepositoryConceptEntityKey>();
        }
    }
}
