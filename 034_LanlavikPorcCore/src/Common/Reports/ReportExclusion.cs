using System;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Report exclusion.
    /// </summary>
    public class ReportExclusion
    {
        /// <summary>
        /// Id du rapport qui exclus un rapport.
        /// </summary>
        public Guid ReportId { get; set; }

        /// <summary>
        /// Id du rapport exclu.
        /// </summary>
        public Guid ExcludedReportId { get; set; }
    }
}
