/*
 * Plain settable data holder for a culling cause, with no logic; its Guid Id matches the type of
 * MobileBreedingOutput.CullingCauseId, and its int LeavingReasonId matches MobileLeavingReason.Id.
 */
using System;
namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileCullingCause
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        public Guid Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsUsedForSow { get; set; }
        public bool IsUsedForBoar { get; set; }
        public int LeavingReasonId { get; set; }
        public int Sort { get; set; }
        public bool Visible { get; set; }
    }
}
