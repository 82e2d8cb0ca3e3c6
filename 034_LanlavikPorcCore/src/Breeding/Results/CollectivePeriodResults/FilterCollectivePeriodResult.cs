/*
 * Filter for collective period results: an optional date range plus a StartDateN1 date, one
 * observation date per Guid key, and a nested sow filter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    [DataContract]
    public class FilterCollectivePeriodResult
    {
        [DataMember]
        public DateTime? StartDate { get; set; }
        [DataMember]
        public DateTime? EndDate { get; set; }
        [DataMember]
        public DateTime? StartDateN1 { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public Dictionary<Guid, DateTime?> ObservationDates { get; set; }
        [DataMember]
        public SowFilterCollectivePeriodResult SowFilter { get; set; }

        /// <summary>
        /// The nested sow filter is built here, so it is not null after construction.
        /// </summary>
        public FilterCollectivePeriodResult()
        {
            this.ObservationDates = new Dictionary<Guid, DateTime?>();
            this.SowFilter = new SowFilterCollectivePeriodResult();
        }
    }
}
