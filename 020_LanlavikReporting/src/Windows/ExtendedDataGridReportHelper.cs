/*
 * A static entry point for reporting an ExtendedDataGrid in a single call. Each method builds a
 * new ExtendedDataGridReportManager from the grid and the optional render and report settings. It
 * then runs one output operation (print, preview, modal preview or PDF export) and returns that
 * operation's Boolean result. The using block disposes the manager as soon as that call returns,
 * even if it throws. Callers needing several outputs from one manager must create it themselves.
 */
using System;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Reporting.Windows
{
	public static class ExtendedDataGridReportHelper
	{
		#region Public methods

		/// <summary>
		/// Every settings argument defaults to null and is forwarded unchanged, so the manager
		/// decides what a null setting means.
		/// </summary>
		public static Boolean Print(ExtendedDataGrid dataGrid, RenderSettings renderSettings=null, ExtendedDataGridReportSettings reportSettings = null, Rendering.PrintSettings printSettings = null)
		{
			using (var reportManager = new ExtendedDataGridReportManager(dataGrid, renderSettings, reportSettings)) {
				return reportManager.Print(printSettings);
			}
		}
		public static Boolean Show(ExtendedDataGrid dataGrid, RenderSettings renderSettings=null, ExtendedDataGridReportSettings reportSettings = null, PreviewSettings previewSettings = null)
		{
			using (var reportManager = new ExtendedDataGridReportManager(dataGrid, renderSettings, reportSettings)) {
				return reportManager.Show(previewSettings);
			}
		}
		public static Boolean ShowDialog(ExtendedDataGrid dataGrid, RenderSettings renderSettings=null, ExtendedDataGridReportSettings reportSettings = null, PreviewSettings previewSettings = null)
		{
			using (var reportManager = new ExtendedDataGridReportManager(dataGrid, renderSettings, reportSettings)) {
				return reportManager.ShowDialog(previewSettings);
			}
		}
		/// <summary>
		/// Stops code analysis rule CA1709 from flagging the all-capital "PDF" in the method name.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF")]
		public static Boolean ExportToPDF(ExtendedDataGrid dataGrid, RenderSettings renderSettings = null, ExtendedDataGridReportSettings reportSettings = null, Rendering.ExportPdfSettings exportPdfSettings = null)
		{
			using (var reportManager = new ExtendedDataGridReportManager(dataGrid, renderSettings, reportSettings)) {
				return reportManager.ExportToPDF(exportPdfSettings);
			}
		}

		#endregion
	}
}
