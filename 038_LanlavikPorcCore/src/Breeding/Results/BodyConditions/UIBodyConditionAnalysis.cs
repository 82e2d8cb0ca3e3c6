namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;

    /// <summary>
    /// Body condition analysis shown by the result form (details, averages, summaries and graphs).
    /// </summary>
    public class UIBodyConditionAnalysis
    {
        /// <summary>
        /// Gets or sets the Details.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetail> Details { get; set; }

        /// <summary>
        /// Gets or sets the AverageParityCriterion.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion AverageParityCriterion { get; set; }

        /// <summary>
        /// Gets or sets the AverageCareerCriterion.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion AverageCareerCriterion { get; set; }

        /// <summary>
        /// Gets or sets the AverageBodyConditions.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionValue> AverageBodyConditions { get; set; }

        /// <summary>
        /// Gets or sets the AverageBodyConditionGainLoss.
        /// </summary>
        public decimal?[] AverageBodyConditionGainLoss { get; set; }

        /// <summary>
        /// Gets or sets the AnalysisClassesSummary.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionClassesSummary> AnalysisClassesSummary { get; set; }

        /// <summary>
        /// Gets or sets the AnalysisEvolutionSummary.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionEvolutionSummary> AnalysisEvolutionSummary { get; set; }

        /// <summary>
        /// Gets or sets the DistributionGraphs.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> DistributionGraphs { get; set; }

        /// <summary>
        /// Gets or sets the ByParityGraphs.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> ByParityGraphs { get; set; }

        /// <summary>
        /// Gets or sets the PerformanceGraphs.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> PerformanceGraphs { get; set; }

        /// <summary>
        /// Gets or sets the EvolutionGraphEntrys.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> EvolutionGraphEntrys { get; set; }

        /// <summary>
        /// Gets or sets the EvolutionGraphCoverings.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> EvolutionGraphCoverings { get; set; }

        /// <summary>
        /// Gets or sets the EvolutionGraphEarlyPregnancies.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> EvolutionGraphEarlyPregnancies { get; set; }

        /// <summary>
        /// Gets or sets the EvolutionGraphPregnancies.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> EvolutionGraphPregnancies { get; set; }

        /// <summary>
        /// Gets or sets the EvolutionGraphFarrowings.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> EvolutionGraphFarrowings { get; set; }

        /// <summary>
        /// Gets or sets the EvolutionGraphWeanings.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionGraph> EvolutionGraphWeanings { get; set; }
    }
}
