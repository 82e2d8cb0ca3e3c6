using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Races chargées ou créées à partir d'autres races.
    /// </summary>
    [DataContract]
    public class BreedCreateResources
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public BreedCreateResources()
        {
            CreatedBreeds = new List<Breed>();
            BreedIds = new Dictionary<Guid, Guid?>();
        }

        /// <summary>
        /// Races créées.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_CreatedBreeds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breed> CreatedBreeds { get; set; }

        /// <summary>
        /// Race correspondante de chaque race source (null si plusieurs races conviennent).
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BreedIds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, Guid?> BreedIds { get; set; }
    }
}
