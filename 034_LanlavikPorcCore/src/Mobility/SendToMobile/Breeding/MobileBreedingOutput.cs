using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Départ en production des truies en production
    /// </summary>
    public class MobileBreedingOutput
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant du cycle de production<remarks> non nullable en table</remarks>
        /// </summary>
        public Guid BreedingEventId { get; set; }
        /// <summary>
        /// Identifiant du motif de réforme<remarks> nullable en table</remarks>
        /// </summary>
        public Guid? CullingCauseId { get; set; }
        /// <summary>
        /// Identifiant du motif de départ<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 LeavingReasonId { get; set; }
        /// <summary>
        /// Identifiant de l'état gestatif<remarks> nullable en table</remarks>
        /// </summary>
        public String PregnancyStateId { get; set; }
        
    }
}
