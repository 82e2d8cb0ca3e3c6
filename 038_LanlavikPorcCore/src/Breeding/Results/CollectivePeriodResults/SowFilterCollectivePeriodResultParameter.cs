namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    using System;
    using Lanlavik.ComponentModel;

    /// <summary>
    /// This class is used to parameter sow filter management.
    /// </summary>
    public class SowFilterCollectivePeriodResultParameter
    {
        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        public IObjectProvider Context { get; set; }

        /// <summary>
        /// Gets or sets the save handler.
        /// </summary>
        public Action<SowFilterCollectivePeriodResult> SaveHandler { get; set; }

        /// <summary>
        /// Gets or sets the sow filter result set in the menu.
        /// </summary>
        public SowFilterCollectivePeriodResult SowFilterResult { get; set; }
    }
}
