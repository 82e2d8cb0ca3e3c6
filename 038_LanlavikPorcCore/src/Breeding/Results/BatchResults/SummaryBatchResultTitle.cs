namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Section of the batch result summary: the title of a result criterion, its event date and its lines.
    /// </summary>
    public class SummaryBatchResultTitle
    {
        /// <summary>
        /// Gets or sets the title of the criterion.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the date of the batch event of the section (covering, farrowing, weaning), null for the others.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Gets or sets the lines of the section.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<SummaryBatchResultItem> Items { get; set; }
    }
}
