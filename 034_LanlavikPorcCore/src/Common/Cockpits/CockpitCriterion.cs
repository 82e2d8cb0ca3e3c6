using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Criteria to display in the cockpit.
    /// </summary>
    [DataContract]
    public class CockpitCriterion
    {
        /// <summary>
        /// Criterion to display in the cockpit.
        /// </summary>
        [DataMember]
        public Results.ResultCriterion Criterion { get; set; }

        /// <summary>
        /// Average value of the criterion for the current periode.
        /// </summary>
        [DataMember]
        public Decimal? PeriodAverageValue { get; set; }

        /// <summary>
        /// Value of the criterion for the current Sequence.
        /// </summary>
        [DataMember]
        public Decimal? LastSequenceValue { get; set; }

        /// <summary>
        /// Id of the Chart to show when click on this criterion
        /// </summary>
        [DataMember]
        public Int32 CockpitChartId { get; set; }
    }
}
