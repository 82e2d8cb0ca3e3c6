/*
 * Defines event argument types for export and preview. One lets a handler supply an export file
 * path, one reports the path of a PDF made in preview, and two carry no data.
 */
using System;
using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Rendering {

	public class NeedExportFilePathEventArgs : BehaviorEventArgs {

		public string ExportFilePath { get; set; }

		public bool IsImageExport { get; private set; }

		public NeedExportFilePathEventArgs() : this(false) { }

		internal NeedExportFilePathEventArgs(bool imageExport) {
			// Starts empty rather than null.
			ExportFilePath = String.Empty;
			IsImageExport = imageExport;
		}

	}

	public class FieldHelpEventArgs : BehaviorEventArgs { }

	public class PdfGeneratedInPreviewEventArgs : EventArgs {

		public string GeneratedPdfFilePath { get; private set; }

		public PdfGeneratedInPreviewEventArgs(string generatedPdfFilePath) {
			GeneratedPdfFilePath = generatedPdfFilePath;
		}

	}

	public class PrintGeneratedInPreviewEventArgs : EventArgs { }

}
