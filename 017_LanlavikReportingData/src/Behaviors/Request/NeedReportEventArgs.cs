using System;
using System.IO;
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// NeedReport use NeedReportEventArgs
	/// </summary>
	public class NeedReportEventArgs : BehaviorEventArgs
	{
		#region Private Fields

		internal String _reportName;
		#endregion
		#region Public Properties

		public ReportDataContext Context
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the index of the report need.
		/// </summary>
		/// <value>The index of the report need.</value>
		public Int32 ReportIndexNeed { get; protected set; }

		/// <summary>
		/// Gets a value indicating whether force reload report.
		/// </summary>
		/// <value><c>true</c> if force reload report; otherwise, <c>false</c>.</value>
		public Boolean ForceReloadReport { get; internal set; }

		/// <summary>
		/// With no name set, each read returns a new GUID, so two reads give different names.
		/// </summary>
		public String ReportName
		{
			get
			{
				if ( _reportName != null )
				{
					return _reportName;
				}

				return System.Guid.NewGuid().ToString();
			}
			set
			{
				// Names containing characters invalid in a file name are rejected; null resets to
				// GUID naming.
				if ( value != null && value.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1 )
				{
					throw new ArgumentOutOfRangeException( "value" );
				}
				_reportName = value;
			}
		}

		public Stream ReportStream
		{
			get;
			set;
		}

		public Boolean IsDocumentCompleted
		{
			get;
			set;
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Defaults ask for no particular report index (-1) and treat the document as completed
		/// unless a handler says otherwise.
		/// </summary>
		public NeedReportEventArgs(Int32 reportIndexNeed = -1, Boolean forceReloadReport = false)
		{
			ReportIndexNeed = reportIndexNeed;
			ForceReloadReport = forceReloadReport;
			IsDocumentCompleted = true;
		}

		public NeedReportEventArgs(ReportDataContext context)
			: this()
		{
			Context = context;
		}
		#endregion
	}
}
