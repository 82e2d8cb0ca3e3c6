/*
 * Covering details tied to a breeding event by BreedingEventId, held as plain properties.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreedingCovering
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid BreedingEventId { get; set; }
        public Guid? CoveringTypeId { get; set; }
        public Guid? BoarBreedId { get; set; }
        /// <summary>
        /// BoarNumber is a plain int; the boars themselves are listed as separate
        /// MobileBreedingCoveringBoar objects for the same event.
        /// </summary>
        public int BoarNumber { get; set; }
        #endregion Properties
    }
}
