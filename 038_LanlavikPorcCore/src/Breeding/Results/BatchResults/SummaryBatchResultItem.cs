namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Common.Results;

    /// <summary>
    /// Class for results tab.
    /// </summary>
    public class SummaryBatchResultItem
    {
        /// <summary>
        /// Gets or sets the result criterion type.
        /// </summary>
        public Result ResultCriterionId { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets the difference value.
        /// </summary>
        public string DifferenceValue { get; set; }

        /// <summary>
        /// Gets or sets the gauge position.
        /// </summary>
        public decimal? GaugePosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this result
        /// needs to be emphasized.
        /// </summary>
        public bool IsImportant { get; set; }

        /// <summary>
        /// Gets or sets the difference BatchResultKind.
        /// </summary>
        public BatchResultKind DifferenceResultKind { get; set; }

        /// <summary>
        /// Gets or sets the sub items.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<SummaryBatchResultItem> SubItems { get; set; }
    }
}
