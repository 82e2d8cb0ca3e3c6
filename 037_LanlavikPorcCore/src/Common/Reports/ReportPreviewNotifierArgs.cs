using System;
using Lanlavik.Reporting.Rendering;

namespace Lanlavik.Porc.Core.Common.Reports
{
	/// <summary>Provides <see cref="EventArgs"/> for events used when firing reportPreview.</summary>
	public class ReportPreviewNotifierArgs : EventArgs
	{
		#region Properties

		/// <summary>Gets or sets the report functionality id.</summary>
		/// <value>The report functionality id.</value>
		public ReportFunctionalityId ReportFunctionalityId { get; set; }

		/// <summary>Gets or sets the preview data context.</summary>
		/// <value>The preview data context.</value>
		public DocumentRenderDataContext PreviewDataContext { get; set; }

		#endregion Properties
	}
}
