namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
    using System;
    using System.Collections.Generic;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Lists;

    /// <summary>
    /// Piglet mortality analysis shown by the result form.
    /// </summary>
    public class UIPigletMortalityAnalysis
    {
        /// <summary>
        /// Gets or sets the PigletMortalityAnalysis.
        /// </summary>
        public PigletMortalityAnalysis PigletMortalityAnalysis { get; set; }

        /// <summary>
        /// Gets or sets the PigletMortalityAnalysisAnimals.
        /// </summary>
        public List<PigletMortalityAnalysisAnimal> PigletMortalityAnalysisAnimals { get; set; }

        /// <summary>
        /// Gets or sets the PigletMortalityIds.
        /// </summary>
        public List<System.Guid> PigletMortalityIds { get; set; }

        /// <summary>
        /// Gets or sets the PigletMortalityChange.
        /// </summary>
        public List<PigletMortalityAnalysisDetail> PigletMortalityChange { get; set; }

        /// <summary>
        /// Gets or sets the PigletMortalityChangePreference.
        /// </summary>
        public List<PigletMortalityAnalysisDetail> PigletMortalityChangePreference { get; set; }

        /// <summary>
        /// Gets or sets the PigletMortalityAgeDistribution.
        /// </summary>
        public List<PigletMortalityAnalysisDetail> PigletMortalityAgeDistribution { get; set; }

        /// <summary>
        /// Gets or sets the PigletMortalityParityDistribution.
        /// </summary>
        public List<PigletMortalityAnalysisDetail> PigletMortalityParityDistribution { get; set; }
    }
}
