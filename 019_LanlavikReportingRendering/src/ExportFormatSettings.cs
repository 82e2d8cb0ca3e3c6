/*
 * Groups the options for each export format into small settings classes derived from
 * ExportBaseSettings: image, PDF, text and XML. Only the PDF class has logic. Its constructor sets
 * default standard and font-mode values, and DoFormAddTitleBookMark forwards to the bookmark
 * event.
 */
using System;
using Lanlavik.Reporting.Data.Behaviors;

namespace Lanlavik.Reporting.Rendering {
	public class ExportImageSettings : ExportBaseSettings {

		public ExportImageFormat ImageFormat { get; set; }

	}

	public class ExportPdfSettings : ExportBaseSettings {

		public bool ExportAndPrint { get; set; }

		public string BookMarkText { get; set; }

		public JpegQuality JpegQuality { get; set; }

		public PdfNorme PdfNorme { get; set; }

		public PdfFontMode PdfFontMode { get; set; }

		public bool MustShowFileSaveDialogInPreview { get; set; }

		public event EventHandler<FormAddTitleBookMarkEventArgs> FormAddTitleBookMarkEventArgs;

		internal void DoFormAddTitleBookMark(object sender, FormAddTitleBookMarkEventArgs e) {
			// With no subscriber attached the call does nothing.
			if (FormAddTitleBookMarkEventArgs != null) FormAddTitleBookMarkEventArgs(sender, e);
		}

		public ExportPdfSettings() {
			PdfNorme = PdfNorme.PdfA_1B;
			PdfFontMode = PdfFontMode.PdfFont_EmbSubTT_UC;
		}

	}

	public class ExportTxtSettings : ExportBaseSettings {

		public bool AutorizedRichFormat { get; set; }

	}

	public class ExportXmlSettings : ExportBaseSettings {

		public string RootContext { get; set; }

	}

}
