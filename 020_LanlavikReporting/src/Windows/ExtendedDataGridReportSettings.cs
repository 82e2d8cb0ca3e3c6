/*
 * A mutable holder for the grid report's content option, which ApplySettings can copy from another
 * instance.
 */
namespace Lanlavik.Reporting.Windows
{
	public sealed class ExtendedDataGridReportSettings
	{
		#region Data members

		private ExtendedDataGridReportContentOption _contentOption;

		#endregion

		#region Properties

		public ExtendedDataGridReportContentOption ContentOption
		{
			get { return _contentOption; }
			set { _contentOption = value; }
		}

		#endregion

		#region Methods

		public void ApplySettings(ExtendedDataGridReportSettings reportSettings)
		{
			// A null source returns early and keeps the current option, so optional settings can
			// be passed without a check.
			if (reportSettings == null)return;
			ContentOption = reportSettings.ContentOption;
		}

		#endregion
	}
}
