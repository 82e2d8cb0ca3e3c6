/*
 * Pairs a collective period filter with its loaded semi-elaborated criteria, grouped in Details by
 * date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    [DataContract]
    public class LoadedCollectivePeriodResult
    {
        [DataMember]
        public FilterCollectivePeriodResult Filter { get; set; }
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>> Details { get; set; }

        public LoadedCollectivePeriodResult()
        {
            this.Details = new Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>>();
        }
    }
}
