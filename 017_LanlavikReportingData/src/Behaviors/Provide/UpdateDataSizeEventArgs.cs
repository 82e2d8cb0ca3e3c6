using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
	public class UpdateDataSizeEventArgs : BehaviorEventArgs
	{
		/// <summary>
		/// Starts at 0. Handlers set it to report the size of the data.
		/// </summary>
		public long DataSize { get; set; }

		public ReportDataContext Context { get; internal set; }

		/// <summary>
		/// Backoffice compatibility : if report is not new this method is not raised.
		/// </summary>
		public bool IsNewReport { get; internal set; }

		/// <summary>
		/// A null context is accepted without a check.
		/// </summary>
		public UpdateDataSizeEventArgs(ReportDataContext context, bool isNewReport)
			: base()
		{
			this.Context = context;
			DataSize = 0;
			IsNewReport = isNewReport;
		}
	}
}
