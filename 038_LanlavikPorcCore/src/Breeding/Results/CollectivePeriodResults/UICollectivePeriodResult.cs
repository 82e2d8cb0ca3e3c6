namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;

    /// <summary>
    /// Collective period compiled data.
    /// </summary>
    public class UICollectivePeriodResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UICollectivePeriodResult" /> class.
        /// </summary>
        public UICollectivePeriodResult()
        {
            // The two distribution graphs and the change graph start as empty lists, so a view
            // with no rows still gets a list to bind. Results gets no list here and stays null
            // until a caller sets it. TotalAverage also stays null until a caller sets it.
            this.DistributionGraph1 = new List<UICollectivePeriodDistributionGraph>();
            // DistributionGraph2 gets its own list instance. It is not shared with
            // DistributionGraph1, so adding rows to one graph never shows up in the other.
            this.DistributionGraph2 = new List<UICollectivePeriodDistributionGraph>();
            // This class has a single change graph, so ChangeGraph1 is the only change list set up
            // here.
            this.ChangeGraph1 = new List<UICollectivePeriodChangeGraph>();
        }

        /// <summary>
        /// Gets or sets the collective period result data.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<PeriodResultCriterion> Results { get; set; }

        /// <summary>
        /// Gets or sets the collective periodResult total average data.
        /// </summary>
        public PeriodResultCriterion TotalAverage { get; set; }

        /// <summary>
        /// Gets or sets the data for distribution graph 1.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<UICollectivePeriodDistributionGraph> DistributionGraph1 { get; set; }

        /// <summary>
        /// Gets or sets the data for distribution graph 2.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<UICollectivePeriodDistributionGraph> DistributionGraph2 { get; set; }

        /// <summary>
        /// Gets or sets the data for change graph 1.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<UICollectivePeriodChangeGraph> ChangeGraph1 { get; set; }
    }
}
