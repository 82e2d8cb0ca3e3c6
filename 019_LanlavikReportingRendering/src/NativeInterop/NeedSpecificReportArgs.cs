#region Directives
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Reporting.NativeInterop;
#endregion


namespace Lanlavik.Reporting.Rendering.NativeInterop
{
	/// <summary>
	/// Informations about the request to generate a specified report.
	/// </summary>
	/// <remarks>
	/// Response to this event is made by <see cref="NativeReporting"/> object.
	/// <see cref="NeedSpecificReportArgs"/> object contains new properties to set to generate the specific report.
	/// </remarks>
	/// <seealso cref="NativeReporting">NativeReporting</seealso>
	/// <seealso cref="NativeReporting.NeedSpecificReport">NeedSpecificReport</seealso>
	/// <seealso cref="NativeReporting.MultiPassAfterInprogress">MultiPassAfterInprogress</seealso>
	/// <seealso cref="NativeReporting.StartLabelAfterInprogress">StartLabelAfterInprogress</seealso>
	/// <seealso cref="NativeReporting.StartPageAfterInprogress">StartPageAfterInprogress</seealso>
	/// <seealso cref="NativeReporting.RectoVersoAfterInprogress">RectoVersoAfterInprogress</seealso>
	/// <seealso cref="NativeReporting.ExportFilePathAfterInprogress">ExportFilePathAfterInprogress</seealso>
	/// <seealso cref="NativeReporting.ExportFileTypeAfterInprogress">ExportFileTypeAfterInprogress</seealso>
	public class NeedSpecificReportArgs : CommandArgs
	{
		#region Properties

		/// <summary>
		/// Gets the index of the requested report.
		/// </summary>
		public Int32 ReportIndexNeed
		{
			get;
			internal set;
		}

		/// <summary>
		/// Gets or sets the path and file name of the report that must be generated during the event.
		/// </summary>
		public String ReportFilePath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether a specific report must be in 2 passes.
		/// </summary>
		public Boolean MultiPass
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the label number where generation of the specific report must start.
		/// </summary>
		public Int32 StartLabelNumber
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the page number where generation of the specific report must start.
		/// (only for listings)
		/// </summary>
		public Int32 StartPageNumber
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the first page of specific report will be generated on its recto or its verso.
		/// (only for listings with recto/verso printing).
		/// </summary>
		public FirstPageSide RectoVerso
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the path and file name to generate for the specific report instead of printing or previewing it.
		/// </summary>
		public String ExportFilePath
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether generation of file must be one file don't containing others <see cref="NativeReporting"/>.
		/// </summary>
		public Boolean DoNotGenerateMultiFile
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the type of the export file to generate.
		/// </summary>
		public Data.NativeReport.ExportFileType ExportFileType
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a BusinessResult object which will inform about the webapplication status
		/// </summary>
		public BusinessResult BusinessResult
		{
			get;
			set;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="NeedSpecificReportArgs"/>.
		/// </summary>
		public NeedSpecificReportArgs()
		{
			ReportIndexNeed = 0;
			ReportFilePath = String.Empty;
			MultiPass = false;
			// -1 is sent to the engine when no start label or page has been chosen.
			StartLabelNumber = -1;
			StartPageNumber = -1;
			RectoVerso = FirstPageSide.Current;
			ExportFilePath = String.Empty;
			DoNotGenerateMultiFile = false;
			ExportFileType = Data.NativeReport.ExportFileType.Pdf;
			BusinessResult = new BusinessResult();
		}

		// Copy parameters into properties.
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.IndexOf(System.String,System.StringComparison)")]
		internal virtual void ReadFromSeparatedValue(String value, NativeReporting nativeReporting)
		{
			if (nativeReporting == null)
				throw new ArgumentException("This eventArgs ('NeedBackgroundCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			String[] result = value.Split(new String[] { "%#&" }, StringSplitOptions.None);
			Int32 intTemp;
			// Only the first entry is used; a missing, empty or non-numeric index falls back to 0
			// instead of throwing.
			if (result != null && result.Length > 0 && !String.IsNullOrEmpty(result[0]) && Int32.TryParse(result[0], out intTemp))
			{
				ReportIndexNeed = intTemp;
			}
			else
			{
				ReportIndexNeed = 0;
			}
		}

		internal virtual String WriteToSeparatedValue(Boolean isHandled)
		{
			StringBuilder result = new StringBuilder();
			result.Append(CommandArgs.GetYesNoValue(isHandled));
			if (isHandled)
			{
				result.Append("%#&");
				// Paths are written as is, so a path containing "%#&" would shift the entries the
				// engine reads.
				result.Append(ReportFilePath);
				result.Append("%#&");
				result.Append(CommandArgs.GetYesNoValue(MultiPass));
				result.Append("%#&");
				result.Append(Convert.ToString(StartLabelNumber, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(Convert.ToString(StartPageNumber, CultureInfo.InvariantCulture));
				result.Append("%#&");
				// Enums are written by their names, not their numeric values, unlike the other
				// classes here.
				result.Append(Convert.ToString(RectoVerso, CultureInfo.InvariantCulture));
				result.Append("%#&");
				result.Append(ExportFilePath);
				result.Append("%#&");
				result.Append(CommandArgs.GetYesNoValue(DoNotGenerateMultiFile));
				result.Append("%#&");
				result.Append(Convert.ToString(ExportFileType, CultureInfo.InvariantCulture));
			}
			return result.ToString();
		}
		#endregion
	}
}
