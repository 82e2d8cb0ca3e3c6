namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Collective period graph's data for distribution graph.
    /// </summary>
    public class UICollectivePeriodDistributionGraph
    {
        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets start group.
        /// </summary>
        public decimal StartGroup { get; set; }

        /// <summary>
        /// Gets or sets end group.
        /// </summary>
        public decimal EndGroup { get; set; }

        /// <summary>
        /// Gets or sets productionUnit number.
        /// </summary>
        public int ProductionUnitNumber { get; set; }

        /// <summary>
        /// Gets or sets productionUnit rate.
        /// </summary>
        public string ProductionUnitRate { get; set; }

        /// <summary>
        /// Gets or sets the site number.
        /// </summary>
        public string SiteNos { get; set; }

        /// <summary>
        /// Gets or sets the distribution graph tool tip text.
        /// </summary>
        public string DistributionGraphToolTipText { get; set; }
    }
}
