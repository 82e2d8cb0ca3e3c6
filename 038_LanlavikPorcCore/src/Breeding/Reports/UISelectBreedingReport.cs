namespace Lanlavik.Porc.Core.Breeding.Reports
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
    using Lanlavik.Porc.Core.Common.Reports;

    /// <summary>
    /// Breeding report selection (the report chosen and its parameters).
    /// </summary>
    public class UISelectBreedingReport
    {
        /// <summary>
        /// Gets or sets the Functionality.
        /// </summary>
        public Lanlavik.Porc.Core.Common.Reports.ReportFunctionality Functionality { get; set; }

        /// <summary>
        /// Gets or sets the ProductionUnitId.
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the ReportId.
        /// </summary>
        public Guid ReportId { get; set; }

        /// <summary>
        /// Gets or sets the BreederIds.
        /// </summary>
        public List<Guid> BreederIds { get; set; }
    }
}
