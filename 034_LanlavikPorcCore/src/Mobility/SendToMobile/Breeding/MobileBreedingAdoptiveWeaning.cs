/*
 * Adoptive weaning figures tied to a breeding event by BreedingEventId, held as plain properties.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreedingAdoptiveWeaning
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// The four counts are non-nullable ints that read 0 until set. The average age, total
        /// weight and piglet localization that follow may be null.
        /// </summary>
        public int Adopted { get; set; }
        public int Removed { get; set; }
        public int Dead { get; set; }
        public int WeanedBy { get; set; }
        public int? WeanedAverageAge { get; set; }
        public decimal? WeanedTotalWeight { get; set; }
        public Guid? PigletsLocalizationId { get; set; }
        #endregion Properties
    }
}
