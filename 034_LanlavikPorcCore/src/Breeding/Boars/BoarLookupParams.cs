using Lanlavik.Porc.Core.Breeding.Lists;
using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Représente les paramètres pour la recherche de verrats
    /// </summary>
    [DataContractAttribute]
    public class BoarLookupParams
    {
        /// <summary>
        /// Get or set Id production unit
        /// </summary>
        /// <remarks>Propriété non utilisé depuis passage en mode multi-site mais nécessaire pour le mécanisme 
        /// des services et plugins</remarks>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Get or set ShowFarmBoar
        /// </summary>
        [DataMemberAttribute]
        public bool ShowFarmBoar { get; set; }

        /// <summary>
        /// Get or set ShowBoarAI
        /// </summary>
        [DataMemberAttribute]
        public bool ShowBoarAI { get; set; }

        /// <summary>
        /// Get or set BreedIdFarm
        /// </summary>
        [DataMemberAttribute]
        public Guid? BreedIdFarm { get; set; }

        /// <summary>
        /// Get or set BreedIdAI
        /// </summary>
        [DataMemberAttribute]
        public Guid? BreedIdAI { get; set; }

        /// <summary>
        /// Get or set BornSinceFarm
        /// </summary>
        [DataMemberAttribute]
        public int? BornSinceFarm { get; set; }

        /// <summary>
        /// Get or set BornSinceAI
        /// </summary>
        [DataMemberAttribute]
        public int? BornSinceAI { get; set; }

        /// <summary>
        /// Get or set InProductionAt
        /// </summary>
        [DataMemberAttribute]
        public DateTime? InProductionAt { get; set; }

        /// <summary>
        /// Get or set AvailableAt
        /// </summary>
        [DataMemberAttribute]
        public DateTime? AvailableAt { get; set; }

        /// <summary>
        /// Not a DataMember, so this flag and IsUseAI below are dropped by DataContract
        /// serialization and keep their default false on the receiving side.
        /// </summary>
        [DataMemberAttribute]
        public bool IsUseFarm { get; set; }

        [DataMemberAttribute]
        public bool IsUseAI { get; set; }

        /// <summary>
        /// Gets or sets the ID of the Center that is responsible for this boar
        /// </summary>
        [DataMemberAttribute]
        public Guid? CenterAIThirdId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the Farm from which this boar comes
        /// </summary>
        [DataMemberAttribute]
        public Guid? FarmAIId { get; set; }

        /// <summary>
        ///  Gets or sets the boar origin (farm or boar stud) which corresponds with the covering date
        /// </summary>
        public CoveringTypeBoarOrigin? BoarOrigin { get; set; }

        /// <summary>
        /// Get or set CoveringDate
        /// </summary>
        public DateTime CoveringDate { get; set; }
    }
}
