namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis;

    /// <summary>
    /// Return analysis shown by the result form.
    /// </summary>
    public class UIReturnAnalysis
    {
        /// <summary>
        /// Gets or sets the PreferenceParity.
        /// </summary>
        public PreferenceReturnAnalysis PreferenceParity { get; set; }

        /// <summary>
        /// Gets or sets the PreferenceIntervalCoveringOnCovering.
        /// </summary>
        public PreferenceReturnAnalysis PreferenceIntervalCoveringOnCovering { get; set; }

        /// <summary>
        /// Gets or sets the PreferenceIntervalWeaningFirstCovering.
        /// </summary>
        public PreferenceReturnAnalysis PreferenceIntervalWeaningFirstCovering { get; set; }

        /// <summary>
        /// Gets or sets the CoveringAnalysisResults.
        /// </summary>
        public List<CoveringAnalysisResult> CoveringAnalysisResults { get; set; }

        /// <summary>
        /// Gets or sets the CoveringAnalysisDetails.
        /// </summary>
        public List<CoveringAnalysisDetail> CoveringAnalysisDetails { get; set; }

        /// <summary>
        /// Gets or sets the ChartReturnByInterval.
        /// </summary>
        public List<ReturnAnalysisGraph> ChartReturnByInterval { get; set; }

        /// <summary>
        /// Gets or sets the ChartReturnByWeaningFirstCoveringInterval.
        /// </summary>
        public List<ReturnAnalysisGraph> ChartReturnByWeaningFirstCoveringInterval { get; set; }

        /// <summary>
        /// Gets or sets the ChartReturnByParityInterval.
        /// </summary>
        public List<ReturnAnalysisGraph> ChartReturnByParityInterval { get; set; }

        /// <summary>
        /// Gets or sets the ChartWeaningFirstCoveringIntervalByParityInterval.
        /// </summary>
        public List<ReturnAnalysisGraph> ChartWeaningFirstCoveringIntervalByParityInterval { get; set; }
    }
}
