/*
 * Abortion details tied to a breeding event by BreedingEventId, holding only an optional Runt
 * count.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreedingAbortion
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid BreedingEventId { get; set; }

        public int? Runt { get; set; }
        #endregion Properties
    }
}
