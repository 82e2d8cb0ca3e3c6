/*
 * Links one boar to a covering event by BreedingEventId and BoarId.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreedingCoveringBoar
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid BreedingEventId { get; set; }
        public Guid BoarId { get; set; }
        /// <summary>
        /// OrderNo places this boar among the boars of the same event.
        /// </summary>
        public int OrderNo { get; set; }
        #endregion Properties
    }
}
