namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;

    /// <summary>
    /// Entity for performances results.
    /// </summary>
    public class BatchResultEntity
    {
        /// <summary>
        /// Gets or sets the summary values.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<SummaryBatchResultTitle> SummaryBatchResults { get; set; }

        /// <summary>
        /// Gets or sets the sows results details.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<SowBatchResult> SowBatchResults { get; set; }

        /// <summary>
        /// Gets or sets batch criteria.
        /// </summary>
        public BatchResultCriterion BatchCriterion { get; set; }
    }
}
