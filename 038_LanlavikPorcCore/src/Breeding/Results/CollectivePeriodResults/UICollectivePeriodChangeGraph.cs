namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Criterion collective period graph's data for change graph.
    /// </summary>
    public class UICollectivePeriodChangeGraph
    {
        /// <summary>
        /// Gets or sets the Group id.
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Gets or sets the site number.
        /// </summary>
        public string SiteNo { get; set; }

        /// <summary>
        /// Gets or sets the production unit name.
        /// </summary>
        public string ProductionUnitName { get; set; }

        /// <summary>
        /// Gets or sets the value to display for N.
        /// </summary>
        public decimal? ValueN { get; set; }

        /// <summary>
        /// Gets or sets the N change graph tool tip text.
        /// </summary>
        public string ChangeGraphToolTipTextN { get; set; }

        /// <summary>
        /// Gets or sets the average to display.
        /// </summary>
        public decimal? AverageN { get; set; }

        /// <summary>
        /// Gets or sets the value to display for N-1.
        /// </summary>
        public decimal? ValueN1 { get; set; }

        /// <summary>
        /// Gets or sets the N-1 change graph tool tip text.
        /// </summary>
        public string ChangeGraphToolTipTextN1 { get; set; }

        /// <summary>
        /// Gets or sets the average change graph tool tip text.
        /// </summary>
        public string ChangeGraphToolTipTextAverage { get; set; }
    }
}
