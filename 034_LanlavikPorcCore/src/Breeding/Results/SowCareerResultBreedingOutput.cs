using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Evènement sortie
    /// </summary>
    [DataContract]
    public class SowCareerResultBreedingOutput: SowCareerResultBreedingEvent
    {
        /// <summary>
        /// Etat physiologique
        /// </summary>
        [DataMember]
        public PregnancyState? PregnancyState { get; set; }

        /// <summary>
        /// La motif de sortie de la bête
        /// </summary>
        [DataMember]
        public LeavingMode LeavingReason { get; set; }

        /// <summary>
        /// Le déclassement (cause de réforme uniquement)
        /// </summary>
        [DataMember]
        public Guid? CullingCauseId { get; set; }
    }
}
