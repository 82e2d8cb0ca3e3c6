namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;

    /// <summary>
    /// Batches follow-up shown by the result form.
    /// </summary>
    public class UIBatchesFollowUp
    {
        /// <summary>
        /// Gets or sets the BatchesFollowUp.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchesFollowUp BatchesFollowUp { get; set; }

        /// <summary>
        /// Gets or sets the TargetCriteria.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion TargetCriteria { get; set; }

        /// <summary>
        /// Gets or sets the TotalCriteria.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion TotalCriteria { get; set; }

        /// <summary>
        /// Gets or sets the AverageCriteria.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.AverageBatchResultCriterion AverageCriteria { get; set; }

        /// <summary>
        /// Gets or sets the TargetWeanedCriteria.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion> TargetWeanedCriteria { get; set; }

        /// <summary>
        /// Gets or sets the TargetFarrowingsCriteria.
        /// </summary>
        public List<Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.BatchResultCriterion> TargetFarrowingsCriteria { get; set; }
    }
}
