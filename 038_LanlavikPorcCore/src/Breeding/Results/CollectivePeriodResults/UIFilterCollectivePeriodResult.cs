namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Group filter values for a collective period results.
    /// </summary>
    public class UIFilterCollectivePeriodResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIFilterCollectivePeriodResult" /> class.
        /// </summary>
        public UIFilterCollectivePeriodResult()
        {
            // The production unit list starts empty, not null, so a new filter can be read without
            // a null check. An empty list means no units are chosen yet. The sow filter is built
            // here as well, so SowFilter is never null on a new instance. It stays that way unless
            // a caller sets it to null.
            this.ProductionUnitIds = new List<Guid>();
            // Each filter gets its own SowFilterCollectivePeriodResult. Changing the sow filter on
            // one filter instance leaves every other instance alone.
            this.SowFilter = new SowFilterCollectivePeriodResult();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the calculus
        /// will be based on Period.
        /// </summary>
        public bool IsSelectPeriod { get; set; }

        /// <summary>
        /// Gets or sets the kind.
        /// </summary>
        public CollectivePeriodResultKind? Kind { get; set; }

        /// <summary>
        /// Gets or sets the period'id.
        /// </summary>
        public string SelectPeriodId { get; set; }

        /// <summary>
        /// Gets or sets the period's from date if the results
        /// are based on Period.
        /// </summary>
        public DateTime? PeriodDateFrom { get; set; }

        /// <summary>
        /// Gets or sets the period's to date if the results
        /// are based on Period.
        /// </summary>
        public DateTime? PeriodDateTo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the calculus
        /// will be based on Date lapse.
        /// </summary>
        public bool IsSelectDate { get; set; }

        /// <summary>
        /// Gets or sets the begin-date of the period to calculate data.
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Gets or sets the end-date of the period to calculate data.
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Gets or sets the productionUnit Ids selected in production Tree.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Gets or sets the sow filter.
        /// </summary>
        public SowFilterCollectivePeriodResult SowFilter { get; set; }
    }
}
