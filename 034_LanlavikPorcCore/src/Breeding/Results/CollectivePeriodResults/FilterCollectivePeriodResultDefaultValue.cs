/*
 * Default settings for the collective period filter: a period-selection flag, an optional kind and
 * an optional date range, all starting as false or null.
 */
using System.Runtime.Serialization;
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    [DataContract]
    public class FilterCollectivePeriodResultDefaultValue
    {
        [DataMember]
        public bool IsSelectPeriod { get; set; }
        [DataMember]
        public CollectivePeriodResultKind? Kind { get; set; }
        [DataMember]
        public DateTime? DateFrom { get; set; }
        [DataMember]
        public DateTime? DateTo { get; set; }
    }
}
