namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;

    /// <summary>
    /// Activity follow-up analysis shown by the result form (filter, intervals, details and graphs).
    /// </summary>
    public class UIActivityFollowUp
    {
        /// <summary>
        /// Gets or sets the Filter.
        /// </summary>
        public FilterActivityFollowUp Filter { get; set; }

        /// <summary>
        /// Gets or sets the Intervals.
        /// </summary>
        public List<DateTimeInterval> Intervals { get; set; }

        /// <summary>
        /// Gets or sets the Details.
        /// </summary>
        public List<ActivityFollowUpDetail> Details { get; set; }

        /// <summary>
        /// Gets or sets the CoveringFollowUpGraph.
        /// </summary>
        public List<ActivityFollowUpGraph> CoveringFollowUpGraph { get; set; }

        /// <summary>
        /// Gets or sets the BirthFollowUpGraph.
        /// </summary>
        public List<ActivityFollowUpGraph> BirthFollowUpGraph { get; set; }

        /// <summary>
        /// Gets or sets the BirthFollowUpGraphLiveBorn.
        /// </summary>
        public List<ActivityFollowUpGraph> BirthFollowUpGraphLiveBorn { get; set; }

        /// <summary>
        /// Gets or sets the LossFollowUpGraph.
        /// </summary>
        public List<ActivityFollowUpGraph> LossFollowUpGraph { get; set; }

        /// <summary>
        /// Gets or sets the ProductionFollowUpGraph.
        /// </summary>
        public List<ActivityFollowUpGraph> ProductionFollowUpGraph { get; set; }

        /// <summary>
        /// Gets or sets the ProductionFollowUpGraphWeanedBy.
        /// </summary>
        public List<ActivityFollowUpGraph> ProductionFollowUpGraphWeanedBy { get; set; }
    }
}
