using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// Donnée nécessaire lorsque les champs présents dans <c>ReportDescription.Report.DetailFields</c>
    /// ne sont pas présents dans le <see cref="IRecordCursor"/> contenu dans le <see cref="NeedReportDataEventArgs"/>.
	/// </summary>
	/// <remarks>
	/// Il peut être utilisé par le script de rapport pour obtenir de nouvelles informations ou remplir des variables globales.
	/// </remarks>
	public class NeedDetailFieldsDataEventArgs : NeedReportFieldsDataEventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NeedDetailFieldsDataEventArgs"/> class.
		/// </summary>
		/// <param name="report">
		/// Description du rapport.
		/// </param>
		public NeedDetailFieldsDataEventArgs(Report report)
			: base(FieldData.GetFieldsData(report.DetailFields), report)
        {
        }
	}
}
