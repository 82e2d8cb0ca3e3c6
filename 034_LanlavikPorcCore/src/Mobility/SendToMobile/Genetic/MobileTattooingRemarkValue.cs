/*
 * One remark value on a tattooing, keyed by TattooingId and RemarkId. It has the same typed slots
 * as MobileBreedingEventRemarkValue.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic
{
    public class MobileTattooingRemarkValue
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid TattooingId { get; set; }
        public Guid RemarkId { get; set; }
        public Guid? RemarkListValueId { get; set; }
        public bool? BoolValue { get; set; }
        public decimal? NumericValue { get; set; }
        public string TextValue { get; set; }
        public DateTime? DateValue { get; set; }
        public string TimeValue { get; set; }
        #endregion Properties
    }
}
