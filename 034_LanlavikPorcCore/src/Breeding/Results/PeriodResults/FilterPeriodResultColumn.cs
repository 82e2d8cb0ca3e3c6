/*
 * Describes one column of a period-results filter: its position, kind, optional date range and sow
 * filter. The constructor gives each new column its own SowFilterResult with Presence set to All
 * and the production-unit and register-number display flags off, so SowFilterResult is never null
 * on a new instance.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    [DataContract]
    public class FilterPeriodResultColumn
    {
        /// <summary>
        /// ColumnNo is the key and matches the 1-based position that FilterPeriodResult assigns.
        /// </summary>
        [DataMember]
        [Key]
        public int ColumnNo { get; set; }

        [DataMember]
        public PeriodResultKind Kind { get; set; }

        [DataMember]
        public DateTime? DateFrom { get; set; }

        [DataMember]
        public DateTime? DateTo { get; set; }

        [DataMember]
        public SowFilterResult SowFilterResult { get; set; }

        public FilterPeriodResultColumn()
        {
            this.SowFilterResult = new SowFilterResult();
            this.SowFilterResult.Presence = SowFilterPresence.All;
            this.SowFilterResult.ShowProductionUnitSingle = false;
            this.SowFilterResult.ShowProductionUnitExtended = false;
            this.SowFilterResult.ShowRegisterNo = false;
        }
    }
}
