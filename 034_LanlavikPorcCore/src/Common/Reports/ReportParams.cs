namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Parameters for reports.
    /// </summary>
    public class ReportParams
    {
        /// <summary>
        /// Id of the functionality.
        /// </summary>
        public ReportFunctionalityId ReportFunctionalityId { get; set; }
    }
}
