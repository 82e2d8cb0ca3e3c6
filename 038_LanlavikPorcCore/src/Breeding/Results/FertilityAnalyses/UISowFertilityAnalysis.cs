namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Sow fertility analysis shown by the result form.
    /// </summary>
    public class UISowFertilityAnalysis
    {
        /// <summary>
        /// Gets or sets the Filter.
        /// </summary>
        public FilterSowFertilityAnalysis Filter { get; set; }

        /// <summary>
        /// Gets or sets the Intervals.
        /// </summary>
        public List<Lanlavik.Porc.Core.Common.DateTimeInterval> Intervals { get; set; }

        /// <summary>
        /// Gets or sets the Batches.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Batches.Batch> Batches { get; set; }

        /// <summary>
        /// Gets or sets the Details.
        /// </summary>
        public List<FertilityAnalysisDetail> Details { get; set; }

        /// <summary>
        /// Gets or sets the Coverings.
        /// </summary>
        public List<FertilityAnalysisCovering> Coverings { get; set; }

        /// <summary>
        /// Gets or sets the FertilityRateEvolutionChart.
        /// </summary>
        public List<FertilityAnalysisChart> FertilityRateEvolutionChart { get; set; }

        /// <summary>
        /// Gets or sets the NotFertilizingCoveringNextEventChart.
        /// </summary>
        public List<FertilityAnalysisChart> NotFertilizingCoveringNextEventChart { get; set; }

        /// <summary>
        /// Gets or sets the CoveringNumberEvolutionChart.
        /// </summary>
        public List<FertilityAnalysisChart> CoveringNumberEvolutionChart { get; set; }

        /// <summary>
        /// Gets or sets the CoveringPerformancesChart.
        /// </summary>
        public List<FertilityAnalysisChart> CoveringPerformancesChart { get; set; }
    }
}
