namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;

    /// <summary>
    /// The covering batch.
    /// </summary>
    public class CoveringBatch
    {
        #region Properties

        /// <summary>
        /// Gets or sets the batch id.
        /// </summary>
        public Guid BatchId { get; set; }

        /// <summary>
        /// Gets or sets the minimum expected covering date.
        /// </summary>
        public DateTime CoveringExpectedDateMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum expected covering date.
        /// </summary>
        public DateTime CoveringExpectedDateMax { get; set; }

        #endregion
    }
}
