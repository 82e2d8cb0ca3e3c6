using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    /// <summary>
    /// Information concernant les valeurs des champs du document.
    /// </summary>
    public class NeedUniqueFieldsDataEventArgs
        : NeedReportFieldsDataEventArgs
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public NeedUniqueFieldsDataEventArgs(Report report)
            : base(FieldData.GetFieldsData(report.Fields), report)
        {
        }
    }
}
