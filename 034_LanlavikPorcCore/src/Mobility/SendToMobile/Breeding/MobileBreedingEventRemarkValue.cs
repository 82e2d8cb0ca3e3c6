/*
 * One remark value on a breeding event, keyed by RemarkId.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBreedingEventRemarkValue
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid BreedingEventId { get; set; }

        public Guid RemarkId { get; set; }
        /// <summary>
        /// Each value kind has its own nullable slot: list entry, bool, number, text, date, and a
        /// time kept as a string rather than a TimeSpan.
        /// </summary>
        public Guid? RemarkListValueId { get; set; }
        public bool? BoolValue { get; set; }
        public decimal? NumericValue { get; set; }
        public string TextValue { get; set; }
        public DateTime? DateValue { get; set; }
        public string TimeValue { get; set; }
        #endregion Properties
    }
}
