/*
 * One piglet mortality line tied to a breeding event, with its own Id.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreedingEventPigletMortalityValue
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Number, Date, Weight and PigletMortalityId are all nullable, so a line may leave any of
        /// them empty.
        /// </summary>
        public Guid Id { get; set; }
        public int? Number { get; set; }
        public DateTime? Date { get; set; }
        public decimal? Weight { get; set; }
        public Guid? PigletMortalityId { get; set; }
        #endregion Properties
    }
}
