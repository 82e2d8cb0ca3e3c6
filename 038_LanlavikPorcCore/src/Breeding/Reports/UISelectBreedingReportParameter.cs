namespace Lanlavik.Porc.Core.Breeding.Reports
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Reports;

    /// <summary>
    /// Parameters of the selected breeding report.
    /// </summary>
    public class UISelectBreedingReportParameter
    {
        /// <summary>
        /// Gets or sets the ReportId.
        /// </summary>
        public System.Guid ReportId { get; set; }

        /// <summary>
        /// Gets or sets the ReportName.
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// Gets or sets the ProductionUnitId.
        /// </summary>
        public System.Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the ReportFunctionalityId.
        /// </summary>
        public Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId ReportFunctionalityId { get; set; }

        /// <summary>
        /// Gets or sets the ReportParameterDetail.
        /// </summary>
        public Lanlavik.Porc.Core.Common.Reports.ReportParameterDetail ReportParameterDetail { get; set; }
    }
}
