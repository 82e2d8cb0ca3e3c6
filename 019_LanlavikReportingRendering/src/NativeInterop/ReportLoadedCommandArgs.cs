/*
 * Decodes the native engine's report-loaded message into typed properties and encodes the reply
 * sent back. ReadFromSeparatedValue splits the incoming text on a fixed separator and fills
 * properties by position, reading more groups as the field count grows. UpdateArgs copies handler
 * changes from a ReportLoadedEventArgs onto this object. WriteToSeparatedValue then serializes
 * only the editable values plus the XML and label descriptions.
 */
using System;
using System.Globalization;
using System.Text;

using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.NativeReport;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop {

	/// <summary>
	/// The six properties with public setters are exactly the scalar values written back in the
	/// reply: currency, both margins, both force-export flags and the bookmark flag. The rest are
	/// read-only snapshots of the incoming message.
	/// </summary>
	public class ReportLoadedCommandArgs : ReceivedRenderCommandArgs {

		/// <summary>
		/// Written unescaped between values, so text fields such as RootContext or the file names
		/// must not contain it, or every later index shifts.
		/// </summary>
		private const string SEPARATOR = "%#&";

		public int FormComponent { get; private set; }

		public int ReportComponent { get; private set; }

		public int ReportNumber { get; private set; }

		public int PreviewReportsPageCount { get; private set; }

		public int TotalPageCount { get; private set; }

		public int TotalComponentCount { get; private set; }

		public int FormWidth { get; private set; }

		public int FormHeight { get; private set; }

		public ReportDesignType ReporType { get; private set; }

		public ReportCurrency ReportCurrency { get; set; }

		public bool HasHighDocument { get; private set; }

		public bool HasHighPage { get; private set; }

		public bool HasLowPage { get; private set; }

		public bool HasLowDocument { get; private set; }

		public int MargeLeft { get; set; }

		public int MargeTop { get; set; }

		public string FileNameExpression { get; private set; }

		public bool ForceExportInCommandLine { get; set; }

		public string FileNameExported { get; private set; }

		public bool ForceExport { get; set; }

		public ExportFileType ExportFileType { get; private set; }

		public string ExportFileExtension { get; private set; }

		public bool AddReportBookmark { get; set; }

		public XmlExportDescription XmlExportDescription { get; private set; }

		public ReportLabelDescription LabelDescription { get; private set; }

		#region Implementation RenderCommandArgs class

		internal override void ReadFromSeparatedValue(string value, NativeReporting nativeReporting) {
			// Checked first because the runner built from field 0 needs the native reporting
			// object.
			if (nativeReporting == null) throw new ArgumentException("This eventArgs ('ReportLoadedCommandArgs') must be receive a 'NativeReporting' object.", "nativeReporting");
			// StringSplitOptions.None keeps empty values, so an empty file name still occupies its
			// slot and positions stay aligned. For example, "a%#&3%#&7" yields three fields: the
			// runner from "a", FormComponent 3 and ReportComponent 7, and every later property
			// keeps its default.
			string[] field = value.Split(new[] { SEPARATOR }, StringSplitOptions.None);
			NativeGeneratingRunner = new NativeGeneratingRunner(nativeReporting, field[ 0 ]);
			// Fewer than three fields throws IndexOutOfRangeException, and a non-numeric value
			// throws FormatException from Convert.ToInt32.
			FormComponent = Convert.ToInt32(field[ 1 ], CultureInfo.InvariantCulture);
			ReportComponent = Convert.ToInt32(field[ 2 ], CultureInfo.InvariantCulture);
			// Optional groups are gated by field count: 6 or more adds the page counts, 9 or more
			// adds the component count and form size, and 30 or more adds the full layout and
			// export block.
			if (field.Length >= 6) {
				ReportNumber = Convert.ToInt32(field[ 3 ], CultureInfo.InvariantCulture);
				PreviewReportsPageCount = Convert.ToInt32(field[ 4 ], CultureInfo.InvariantCulture);
				TotalPageCount = Convert.ToInt32(field[ 5 ], CultureInfo.InvariantCulture);
			}
			if (field.Length >= 9) {
				TotalComponentCount = Convert.ToInt32(field[ 6 ], CultureInfo.InvariantCulture);
				FormWidth = Convert.ToInt32(field[ 7 ], CultureInfo.InvariantCulture);
				FormHeight = Convert.ToInt32(field[ 8 ], CultureInfo.InvariantCulture);
			}
			// Only this branch creates XmlExportDescription, and both WriteToSeparatedValue with
			// isHandled true and UpdateArgs dereference it, so they rely on a message of at least
			// 30 fields.
			if (field.Length >= 30) {
				// A true flag in field 9 marks a form design; otherwise the design is a report.
				ReporType = CommandArgs.GetTrueFalseValue(field[ 9 ]) ? ReportDesignType.Form : ReportDesignType.Report;
				// Enum values are cast from raw integers without range checks, so an unknown
				// number becomes an undefined enum value rather than an error.
				ReportCurrency = (ReportCurrency) Convert.ToInt32(field[ 10 ], CultureInfo.InvariantCulture);
				HasHighDocument = CommandArgs.GetTrueFalseValue(field[ 11 ]);
				HasHighPage = CommandArgs.GetTrueFalseValue(field[ 12 ]);
				HasLowPage = CommandArgs.GetTrueFalseValue(field[ 13 ]);
				HasLowDocument = CommandArgs.GetTrueFalseValue(field[ 14 ]);
				MargeLeft = Convert.ToInt32(field[ 15 ], CultureInfo.InvariantCulture);
				MargeTop = Convert.ToInt32(field[ 16 ], CultureInfo.InvariantCulture);
				FileNameExpression = field[ 17 ];
				ForceExportInCommandLine = CommandArgs.GetTrueFalseValue(field[ 18 ]);
				FileNameExported = field[ 19 ];
				ForceExport = CommandArgs.GetTrueFalseValue(field[ 20 ]);
				ExportFileType = (ExportFileType) Convert.ToInt32(field[ 21 ], CultureInfo.InvariantCulture);
				ExportFileExtension = field[ 22 ];
				AddReportBookmark = CommandArgs.GetTrueFalseValue(field[ 23 ]);
				XmlExportDescription = new XmlExportDescription();
				XmlExportDescription.Encoding = (XmlExportEncoding) Convert.ToInt32(field[ 24 ], CultureInfo.InvariantCulture);
				XmlExportDescription.RootContext = field[ 25 ];
				XmlExportDescription.FileWriteAppendMode = CommandArgs.GetTrueFalseValue(field[ 26 ]);
				XmlExportDescription.XslFileName = field[ 27 ];
				XmlExportDescription.XsdFileName = field[ 28 ];
				// Field 29 says whether label geometry follows. The seven label values at indices
				// 30 to 36 are read only when it is true and at least 37 fields arrived; otherwise
				// LabelDescription is set to null.
				bool b = CommandArgs.GetTrueFalseValue(field[ 29 ]);
				if (b && field.Length >= 37) {
					LabelDescription = new ReportLabelDescription();
					LabelDescription.LabelFormat = (NativeReportLabelFormat) Convert.ToInt32(field[ 30 ], CultureInfo.InvariantCulture);
					LabelDescription.WidthPerLabel = Convert.ToInt32(field[ 31 ], CultureInfo.InvariantCulture);
					LabelDescription.HeightPerLabel = Convert.ToInt32(field[ 32 ], CultureInfo.InvariantCulture);
					LabelDescription.HorizontalNumber = Convert.ToInt32(field[ 33 ], CultureInfo.InvariantCulture);
					LabelDescription.VerticalNumber = Convert.ToInt32(field[ 34 ], CultureInfo.InvariantCulture);
					LabelDescription.HorizontalGap = Convert.ToInt32(field[ 35 ], CultureInfo.InvariantCulture);
					LabelDescription.VerticalGap = Convert.ToInt32(field[ 36 ], CultureInfo.InvariantCulture);
				}
				else LabelDescription = null;
			}
		}

		/// <summary>
		/// When isHandled is false the reply is the handled flag alone. Otherwise it has 13 values:
		/// the flag, currency, left and top margins, the two force-export flags, the bookmark flag,
		/// five XML settings and the label-present flag. It has 20 values when LabelDescription
		/// adds its seven. The order is not the incoming layout; currency comes straight after the
		/// flag.
		/// </summary>
		internal override string WriteToSeparatedValue(bool isHandled) {
			var field = new StringBuilder();
			field.Append(CommandArgs.GetYesNoValue(isHandled));
			if (isHandled) {
				field.Append(SEPARATOR);
				field.Append(Convert.ToString((int) ReportCurrency, CultureInfo.InvariantCulture));
				field.Append(SEPARATOR);
				field.Append(Convert.ToString(MargeLeft, CultureInfo.InvariantCulture));
				field.Append(SEPARATOR);
				field.Append(Convert.ToString(MargeTop, CultureInfo.InvariantCulture));
				field.Append(SEPARATOR);
				field.Append(CommandArgs.GetYesNoValue(ForceExportInCommandLine));
				field.Append(SEPARATOR);
				field.Append(CommandArgs.GetYesNoValue(ForceExport));
				field.Append(SEPARATOR);
				field.Append(CommandArgs.GetYesNoValue(AddReportBookmark));
				field.Append(SEPARATOR);
				field.Append(Convert.ToString((int) XmlExportDescription.Encoding, CultureInfo.InvariantCulture));
				field.Append(SEPARATOR);
				field.Append(XmlExportDescription.RootContext);
				field.Append(SEPARATOR);
				field.Append(CommandArgs.GetYesNoValue(XmlExportDescription.FileWriteAppendMode));
				field.Append(SEPARATOR);
				field.Append(XmlExportDescription.XslFileName);
				field.Append(SEPARATOR);
				field.Append(XmlExportDescription.XsdFileName);
				field.Append(SEPARATOR);
				// The presence flag tells the reader whether the seven label values follow,
				// mirroring field 29 on input.
				field.Append(CommandArgs.GetYesNoValue(LabelDescription != null));
				if (LabelDescription != null) {
					field.Append(SEPARATOR);
					field.Append(Convert.ToString((int) LabelDescription.LabelFormat, CultureInfo.InvariantCulture));
					field.Append(SEPARATOR);
					field.Append(Convert.ToString(LabelDescription.WidthPerLabel, CultureInfo.InvariantCulture));
					field.Append(SEPARATOR);
					field.Append(Convert.ToString(LabelDescription.HeightPerLabel, CultureInfo.InvariantCulture));
					field.Append(SEPARATOR);
					field.Append(Convert.ToString(LabelDescription.HorizontalNumber, CultureInfo.InvariantCulture));
					field.Append(SEPARATOR);
					field.Append(Convert.ToString(LabelDescription.VerticalNumber, CultureInfo.InvariantCulture));
					field.Append(SEPARATOR);
					field.Append(Convert.ToString(LabelDescription.HorizontalGap, CultureInfo.InvariantCulture));
					field.Append(SEPARATOR);
					field.Append(Convert.ToString(LabelDescription.VerticalGap, CultureInfo.InvariantCulture));
				}
			}
			return field.ToString();
		}

		#endregion

		/// <summary>
		/// Copies handler results back before the reply is written. The six editable scalars and
		/// all XML settings are always overwritten, and the XML description object is updated in
		/// place rather than replaced.
		/// </summary>
		public void UpdateArgs(ReportLoadedEventArgs commandArgsReturn) {
			if (commandArgsReturn == null) throw new ArgumentNullException("commandArgsReturn", "Parameter can't be void.");
			ReportCurrency = commandArgsReturn.ReportCurrency;
			MargeLeft = commandArgsReturn.MargeLeft;
			MargeTop = commandArgsReturn.MargeTop;
			ForceExportInCommandLine = commandArgsReturn.ForceExportInCommandLine;
			ForceExport = commandArgsReturn.ForceExport;
			AddReportBookmark = commandArgsReturn.AddReportBookmark;
			XmlExportDescription.Encoding = commandArgsReturn.XmlExportDescription.Encoding;
			XmlExportDescription.RootContext = commandArgsReturn.XmlExportDescription.RootContext;
			XmlExportDescription.FileWriteAppendMode = commandArgsReturn.XmlExportDescription.FileWriteAppendMode;
			XmlExportDescription.XslFileName = commandArgsReturn.XmlExportDescription.XslFileName;
			XmlExportDescription.XsdFileName = commandArgsReturn.XmlExportDescription.XsdFileName;
			// A null label on the returned arguments leaves any existing LabelDescription
			// unchanged rather than clearing it. A non-null one is copied field by field, creating
			// the description first if this message had none.
			if (commandArgsReturn.LabelDescription != null) {
				if (LabelDescription == null)
					LabelDescription = new ReportLabelDescription();
				LabelDescription.LabelFormat = commandArgsReturn.LabelDescription.LabelFormat;
				LabelDescription.WidthPerLabel = commandArgsReturn.LabelDescription.WidthPerLabel;
				LabelDescription.HeightPerLabel = commandArgsReturn.LabelDescription.HeightPerLabel;
				LabelDescription.HorizontalNumber = commandArgsReturn.LabelDescription.HorizontalNumber;
				LabelDescription.VerticalNumber = commandArgsReturn.LabelDescription.VerticalNumber;
				LabelDescription.HorizontalGap = commandArgsReturn.LabelDescription.HorizontalGap;
				LabelDescription.VerticalGap = commandArgsReturn.LabelDescription.VerticalGap;
			}
		}

	}

}
