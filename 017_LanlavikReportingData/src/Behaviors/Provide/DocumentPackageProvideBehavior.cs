/*
 * Adds document packaging on top of an inner ReportDataProvideBehavior, forwarding nearly every
 * behavior callback to it before doing its own work. HowManyReportsPerPackage decides the
 * package's lifetime: with AllInOne one package is opened in InitializeDocument and closed in
 * FinalizeDocument, and with OnlyOne a package is opened in InitializeReport and closed in
 * FinalizeReport. ProvideReport records the current report name and native report stream, and
 * these key everything later added to the open package: image field values, background images, the
 * native report and the report data file written by the inner behavior. The open writer, report
 * name and stream are shared state across callbacks, so the event order of the reporting process
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Diagnostics;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.IO.DocumentPackage;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
	/// <summary>
	/// Owns the inner behavior and disposes it; the package writer lives only between the
	/// initialize and finalize callbacks chosen by HowManyReportsPerPackage.
	/// </summary>
	internal sealed class DocumentPackageProvideBehavior : DisposableBase,
		IProvideBehavior
	{

		#region Private Fields

		/// <summary>
		/// Null until InitializeDocumentPackageWriter creates it, and null again after
		/// FinalizeDocumentPackageWriter; UpdateDataSize checks for null before reading its length.
		/// </summary>
		private DocumentPackageWriter _documentPackageWriter;
		/// <summary>
		/// Declared as the interface, but it is cast to ReportDataProvideBehavior to read
		/// ReportDataPath and to dispose it.
		/// </summary>
		private IProvideBehavior _reportDataProvideBehavior;
		/// <summary>
		/// Empty until ProvideReport sets it; FinalizeReport adds nothing to the package while it
		/// is empty.
		/// </summary>
		private string _reportName;
		/// <summary>
		/// Set by ProvideReport; it is added to the package as the native report only when
		/// FinalizeReport sees a new report.
		/// </summary>
		private Stream _natifReportStream;

		#endregion
		#region Constructors

		/// <summary>
		/// Starts with no report name and an empty package path; the directory stays null, so named
		/// packages go to the temporary directory.
		/// </summary>
		public DocumentPackageProvideBehavior()
		{
			_reportDataProvideBehavior = new ReportDataProvideBehavior();
			_reportName = string.Empty;
			DocumentPackageFilePath = string.Empty;
		}

		public DocumentPackageProvideBehavior(HowManyReportsPerPackage howManyReportsPerPackage)
			: this()
		{
			this.HowManyReportsPerPackage = howManyReportsPerPackage;
		}

		public DocumentPackageProvideBehavior(HowManyReportsPerPackage howManyReportsPerPackage, string documentPackageDirectoryPath)
			: this(howManyReportsPerPackage)
		{
			DocumentPackageDirectoryPath = documentPackageDirectoryPath;
		}

		#endregion

		#region Internal Properties

		/// <summary>
		/// Get the full document package file path
		/// </summary>
		internal string DocumentPackageFilePath { get; private set; }

		/// <summary>
		/// AllInOne opens one package per document and OnlyOne one package per report; with any
		/// other value this class never opens a writer.
		/// </summary>
		private HowManyReportsPerPackage HowManyReportsPerPackage
		{
			get;
			set;
		}

		/// <summary>
		/// Used only for named, per-report packages; when null or empty, the system temporary
		/// directory is used instead.
		/// </summary>
		private string DocumentPackageDirectoryPath
		{
			get;
			set;
		}
		#endregion

		#region Private Methods


		/// <summary>
		/// Adds each image field's picture to the open package under the current report name. A
		/// stream value is passed straight to the writer. A byte array is first written to a
		/// temporary file, rewound and passed, and the file is deleted when the using block closes
		/// it.
		/// </summary>
		private void UpdateImageFields(IEnumerable<FieldData> iEnumerable)
		{
			foreach (FieldData fi in iEnumerable)
			{
				// Fields of type Image that are not ImageFieldData, or whose Value is null, are
				// skipped.
				if (fi.Field.FieldType == Lanlavik.Reporting.ReportDescription.FieldType.Image)
				{
					ImageFieldData ifi = fi as ImageFieldData;
					if (ifi != null
						&& fi.Value != null)
					{
						if (ifi.IsStreamValue)
						{
					_documentPackageWriter.AddRessource(_reportName, ifi.ImageName, ifi.StreamValue);
						}
						else if (ifi.IsBitsValue)
						{
							// GetTempFileName has already created the empty file, so FileMode.Open
							// succeeds, and DeleteOnClose removes it when the stream is disposed.
							using (FileStream fs = new FileStream(Path.GetTempFileName(),
									FileMode.Open, FileAccess.ReadWrite, FileShare.None,
									1, FileOptions.DeleteOnClose))
							{
								fs.Seek(0, SeekOrigin.Begin);
								fs.Write(ifi.BitsValue, 0, ifi.BitsValue.Length);

								// Rewinds after writing so the package writer reads the image from
								// its first byte.
								fs.Seek(0, SeekOrigin.Begin);
					_documentPackageWriter.AddRessource(_reportName, ifi.ImageName, fs);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Chooses the package path and creates the writer. IO, access and ReportingDataException
		/// failures become errors on the returned result instead of being thrown, and the writer
		/// field then keeps its previous value.
		/// </summary>
		private BusinessResult InitializeDocumentPackageWriter(string fileName)
		{
			BusinessResult result = new BusinessResult();
			try
			{
				// The AllInOne path passes null here, so the whole document goes into a unique
				// temporary file.
				if (string.IsNullOrEmpty(fileName))
				{
					DocumentPackageFilePath = Path.GetTempFileName();
				}
				else
				{
					string directoryPath =
						string.IsNullOrEmpty(DocumentPackageDirectoryPath)
						? Path.GetTempPath()
						: DocumentPackageDirectoryPath;
					// The number of .xdp files already in the directory becomes a three-digit
					// prefix. For example, with two existing packages and the name "Sales.xdp" the
					// result is "002_Sales.xdp".
					var listDocumentPackage = Directory.GetFiles(directoryPath, "*.xdp");

					DocumentPackageFilePath = Path.Combine(directoryPath, string.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:000}_{1}",
						listDocumentPackage.Length,
						fileName));
				}

				// DocumentPackageFilePath is assigned before this call, so it holds the chosen
				// path even when creating the package fails.
				_documentPackageWriter = DocumentPackageWriter.NewDocumentPackage(DocumentPackageFilePath);
			}
			catch (IOException ioEx)
			{
				result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError,
					ResourceTypes.Reporting,
					"Errors.ExceptionOnReportingGenerationDPError",
					ioEx.Message);
			}
			catch (UnauthorizedAccessException uaEx)
			{
				result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError,
					ResourceTypes.Reporting,
					"Errors.ExceptionOnReportingGenerationDPError",
					uaEx.Message);
			}
			catch (ReportingDataException rdEx)
			{
				result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError,
					ResourceTypes.Reporting,
					"Errors.ExceptionOnReportingGenerationDPError",
					rdEx.Message);
			}
			return result;
		}

		/// <summary>
		/// Closes the current package and drops the reference, so UpdateDataSize stops counting it
		/// and a later initialize can open a new one.
		/// </summary>
		private void FinalizeDocumentPackageWriter()
		{
			_documentPackageWriter.Dispose();
			_documentPackageWriter = null;
		}
		#endregion
		#region IProvideBehavior Members

		/// <summary>
		/// A null e does nothing, not even the forward. With AllInOne a temporary-file package is
		/// opened for the whole document, and any creation errors are merged into e.BusinessResult.
		/// </summary>
		void IBehavior.InitializeDocument( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, DocumentEventArgs e )
		{
			if (e != null)
			{
				_reportDataProvideBehavior.InitializeDocument(sender, e);
				if (this.HowManyReportsPerPackage == HowManyReportsPerPackage.AllInOne)
				{
					e.BusinessResult.Merge(InitializeDocumentPackageWriter(null));

				}
			}
		}

		/// <summary>
		/// Closes the document-wide package only after the inner behavior has finalized.
		/// </summary>
		void IBehavior.FinalizeDocument( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, DocumentEventArgs e )
		{
			_reportDataProvideBehavior.FinalizeDocument(sender, e);
			if (this.HowManyReportsPerPackage == HowManyReportsPerPackage.AllInOne)
			{
				FinalizeDocumentPackageWriter();
			}
		}

		/// <summary>
		/// With OnlyOne each report gets its own package named after the report with an .xdp
		/// extension; for example "Sales.rpt" becomes "Sales.xdp", which then gets the count
		/// prefix.
		/// </summary>
		void IBehavior.InitializeReport( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ReportEventArgs e )
		{
			_reportDataProvideBehavior.InitializeReport(sender, e);
			if (this.HowManyReportsPerPackage == HowManyReportsPerPackage.OnlyOne)
			{
				e.BusinessResult.Merge(InitializeDocumentPackageWriter(Path.ChangeExtension(e.ReportName, ".xdp")));
			}
		}

		/// <summary>
		/// The inner behavior is finalized first so that its report data file exists at
		/// ReportDataPath. Content is added only when a native stream, an existing data file and a
		/// report name are all present; then an OnlyOne package is closed.
		/// </summary>
		void IBehavior.FinalizeReport( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ReportEventArgs e )
		{
			_reportDataProvideBehavior.FinalizeReport(sender, e);
			String reportDataPath = (_reportDataProvideBehavior as ReportDataProvideBehavior)?.ReportDataPath;
			if ( _natifReportStream != null 
				&& !String.IsNullOrEmpty(reportDataPath)
				&& File.Exists(reportDataPath)
				&& !String.IsNullOrEmpty(_reportName)
				)
			{
				// The native report is stored once, when the report is new, while its report data
				// is added every time this block runs.
				if (e.IsNewReport)
				{
				_documentPackageWriter.AddNativeReport(_reportName, _natifReportStream);
				}
				_documentPackageWriter.AddReportData(_reportName, reportDataPath);
				
			}

			if (this.HowManyReportsPerPackage == HowManyReportsPerPackage.OnlyOne)
			{
				FinalizeDocumentPackageWriter();
			}
		}


		/// <summary>
		/// Pure pass-through: data breaks need no package work.
		/// </summary>
		void IProvideBehavior.NotifyDataBreak( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, SplitDataEventArgs e )
		{
			_reportDataProvideBehavior.NotifyDataBreak(sender, e);
		}

		void IProvideBehavior.NotifyDataContinue( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, SplitDataEventArgs e )
		{
			_reportDataProvideBehavior.NotifyDataContinue(sender, e);
		}

		/// <summary>
		/// Throws on a null e. The inner behavior sets its size first, then the open package's
		/// current length is added, plus the native stream's length for a new report; for example
		/// 500 + 2000 + 300 = 2800.
		/// </summary>
		void IProvideBehavior.UpdateDataSize( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, UpdateDataSizeEventArgs e )
		{
			if ( e == null )
			{
				throw new ArgumentNullException("e");
			}

			_reportDataProvideBehavior.UpdateDataSize(sender, e);

			// If a length cannot be read, the exception is swallowed and DataSize keeps whatever
			// had been added before the failure.
			try
			{
				if ( _documentPackageWriter != null )
				{
					e.DataSize += _documentPackageWriter.CurrentLength;
				}

				if ( _natifReportStream != null
					&& e.IsNewReport
					)
				{
					e.DataSize += _natifReportStream.Length;
				}
			}
			catch ( NotSupportedException )
			{
			}
			catch ( IOException )
			{
			}
		}

		void IRenderBehavior.FormNotGenerated( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, FormNotGeneratedEventArgs e )
		{
			_reportDataProvideBehavior.FormNotGenerated(sender, e);
		}

		void IRenderBehavior.NewPassGeneration( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, NewPassGenerationEventArgs e )
		{
			_reportDataProvideBehavior.NewPassGeneration(sender, e);
		}

		void IRenderBehavior.GenerationStep( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, GenerationStepEventArgs e )
		{
			_reportDataProvideBehavior.GenerationStep(sender, e);
		}

		void IRenderBehavior.ProvidePageNumber( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvidePageNumberEventArgs e )
		{
			_reportDataProvideBehavior.ProvidePageNumber(sender, e);
		}

		void IRenderBehavior.ReportLoaded( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ReportLoadedEventArgs e )
		{
			_reportDataProvideBehavior.ReportLoaded(sender, e);
		}

		/// <summary>
		/// The name and stream are stored after forwarding and used by all later package writes for
		/// this report.
		/// </summary>
		void IProvideBehavior.ProvideReport( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideReportEventArgs e )
		{
			_reportDataProvideBehavior.ProvideReport(sender, e);
			_reportName = e.ReportName;
			_natifReportStream = e.ReportStream;
		}

		/// <summary>
		/// Images are added only after the inner behavior has processed the same field data.
		/// </summary>
		void IProvideBehavior.ProvideUniqueFieldsData( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideUniqueFieldsDataEventArgs e )
		{
			_reportDataProvideBehavior.ProvideUniqueFieldsData(sender, e);
			UpdateImageFields(e.FieldsData);
		}

		void IProvideBehavior.ProvideTilesInfoField( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideTilesInfoFieldEventArgs e )
		{
			_reportDataProvideBehavior.ProvideTilesInfoField(sender, e);
		}

		void IProvideBehavior.ProvideTileDataField( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideTileDataFieldEventArgs e )
		{
			_reportDataProvideBehavior.ProvideTileDataField(sender, e);
		}

		void IProvideBehavior.ProvideDetailFieldsData( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideDetailFieldsDataEventArgs e )
		{
			_reportDataProvideBehavior.ProvideDetailFieldsData(sender, e);
			UpdateImageFields(e.FieldsData);
		}

		/// <summary>
		/// Images are added only when an occurrence was actually read.
		/// </summary>
		void IProvideBehavior.ProvideIterationOccurrenceData( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideIterationOccurrenceDataEventArgs e )
		{
			_reportDataProvideBehavior.ProvideIterationOccurrenceData(sender, e);
			if (e.IsOccurrenceExist)
			{
				UpdateImageFields(e.FieldsData);
			}
		}

		void IProvideBehavior.ProvideArrayOccurrenceData( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideArrayOccurrenceDataEventArgs e )
		{
			_reportDataProvideBehavior.ProvideArrayOccurrenceData(sender, e);
			if (e.IsOccurrenceExist)
			{
				UpdateImageFields(e.FieldsData);
			}
		}

		void IProvideBehavior.ProvideDetailOccurrenceData( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideDetailOccurrenceDataEventArgs e )
		{
			_reportDataProvideBehavior.ProvideDetailOccurrenceData(sender, e);
			if (e.IsOccurrenceExist)
			{
				UpdateImageFields(e.FieldsData);
			}
		}


		void IProvideBehavior.ProvideDisplayFormatStyles( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideDisplayFormatStyleEventArgs e )
		{
			_reportDataProvideBehavior.ProvideDisplayFormatStyles(sender, e);
		}

		void IProvideBehavior.ProvideDisplayFormatOverload( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideDisplayFormatOverLoadEventArgs e )
		{
			_reportDataProvideBehavior.ProvideDisplayFormatOverload(sender, e);
		}

		void IProvideBehavior.ProvideGraphicStyles( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideGraphicStyleEventArgs e )
		{
			_reportDataProvideBehavior.ProvideGraphicStyles(sender, e);
		}

		/// <summary>
		/// A background image is added only when both its name and stream are present.
		/// </summary>
		void IProvideBehavior.ProvideBackground( [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Done in ProvidePdfReportingBehavior")] System.Object sender, ProvideBackgroundEventArgs e )
		{
			_reportDataProvideBehavior.ProvideBackground(sender, e);

			if (!string.IsNullOrEmpty(e.ImageName) && e.ImageStream != null)
			{
		_documentPackageWriter.AddRessource(_reportName, e.ImageName, e.ImageStream);
			}
		}

		#endregion

		/// <summary>
		/// Disposes the inner behavior after the base class cleanup.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();

			(_reportDataProvideBehavior as ReportDataProvideBehavior).Dispose();
		}
	}
}
