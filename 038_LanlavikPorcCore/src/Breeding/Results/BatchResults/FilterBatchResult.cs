namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;

    /// <summary>
    /// Filter of the batch results.
    /// </summary>
    public class FilterBatchResult : Lanlavik.Porc.Core.Common.Modules.IProductionUnit
    {
        /// <summary>
        /// Gets or sets the ProductionUnitId.
        /// </summary>
        public System.Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the BatchId.
        /// </summary>
        public System.Guid? BatchId { get; set; }

        /// <summary>
        /// Gets or sets the StartDate.
        /// </summary>
        public System.DateTime? StartDate { get; set; }

        /// <summary>
        /// Gets or sets the EndDate.
        /// </summary>
        public System.DateTime? EndDate { get; set; }
    }
}
