using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Entité back-office pour l'évènement de saillie
    /// </summary>
    [DataContract]
    public class SowCareerResultBreedingCovering: SowCareerResultBreedingEvent
    {
        /// <summary>
        /// Identifiant de la saillie dans le référentiel porc
        /// </summary>
        [DataMember]
        public Guid CoveringId { get; set; }

        /// <summary>
        /// Identifiant du type de saillie, dans le nomenclature des types de saillie des valeurs
        /// </summary>
        [DataMember]
        public Guid? CoveringTypeId { get; set; }

        /// <summary>
        /// Le moment dans la journée de l'action
        /// </summary>
        [DataMember]
        public DayMoment? DayMoment { get; set; }
        
        /// <summary>
        /// Identifiant du tiers opérateur
        /// </summary>
        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Identifiant du verrat 1 utilisé
        /// </summary>
        [DataMember]
        public Guid? BoarId1 { get; set; }

        /// <summary>
        /// Identifiant du verrat 2 utilisé
        /// </summary>
        [DataMember]
        public Guid? BoarId2 { get; set; }

        /// <summary>
        /// Identifiant du verrat 3 utilisé
        /// </summary>
        [DataMember]
        public Guid? BoarId3 { get; set; }

        /// <summary>
        /// Identifiant du verrat 4 utilisé
        /// </summary>
        [DataMember]
        public Guid? BoarId4 { get; set; }
    }
}
