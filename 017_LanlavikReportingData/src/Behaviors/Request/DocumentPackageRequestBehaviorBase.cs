/*
 * Serves the report generator's request and render callbacks from a document package. For each
 * report it reads the native layout into memory and the data into a file in a per-document temp
 * directory. Most data requests are then passed to an inner ReportDataRequestBehavior, which gets
 * that file's path through GetReportData. InitializeDocument must run before the report and data
 * callbacks, since it creates the inner behavior and the temp directory; FinalizeDocument or
 * disposal tears them down along with the package reader. After the inner behavior answers, image
 * fields and backgrounds are filled from package resources, and the tile callbacks crop images
 * locally when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.Reporting;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.IO;
using Lanlavik.Reporting.Data.IO.DocumentPackage;
using Lanlavik.Reporting.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	public abstract class DocumentPackageRequestBehaviorBase : DisposableBase, IRequestBehavior, IRenderBehavior
	{
		#region Member
		/// <summary>
		/// Set by derived classes through the property. It is used by NeedReport, the image
		/// updates, backgrounds and later passes, and is disposed and cleared at document end and
		/// on disposal.
		/// </summary>
		DocumentPackageReader _documentPackageReader;
		/// <summary>
		/// Rebuilt on every document initialization and cleared at finalization. Most request
		/// callbacks dereference it, so calling them outside an initialized document fails with a
		/// null reference.
		/// </summary>
		IRequestBehavior _reportDataRequestBehavior;
		/// <summary>
		/// Unique directory that holds the extracted data files of the current document. If its
		/// creation fails, it keeps its previous value.
		/// </summary>
		string _tempDirectory;
		#endregion

		#region AutoProperty

		/// <summary>
		/// Data file of the report most recently extracted by NeedReport; it stays empty until the
		/// first extraction.
		/// </summary>
		string _reportDataFilePath = string.Empty;
		#endregion

		#region Property



		protected DocumentPackageReader DocumentPackageReader
		{
			get
			{
				return _documentPackageReader;
			}
			set
			{
				_documentPackageReader = value;
			}
		}
		protected IRequestBehavior  ReportDataRequestBehavior
		{
			get
			{
				return _reportDataRequestBehavior;
			}
		}
		protected string TempDirectory
		{
			get
			{
				return _tempDirectory;
			}
		}
		protected string ReportDataFilePath
		{
			get { return _reportDataFilePath; }
			set { _reportDataFilePath = value; }
		}

		#endregion

		#region Event
		/// <summary>
		/// NeedReport returns an empty, completed result without doing anything else when no
		/// handler is attached to this event.
		/// </summary>
		public event EventHandler<NeedDocumentPackageEventArgs> NeedDocumentPackage;
		/// <summary>
		/// Raised only for passes after the first; a handler may set NeedAskFirstDocumentPackage to
		/// restart the document.
		/// </summary>
		public event EventHandler<NewPassGenerationForDPEventArgs> GenerationNewPass;

		public event EventHandler<GenerationStepEventArgs> GenerationStep;

		/// <summary>
		/// An attached handler for either tile event replaces the built-in image measuring or tile
		/// cropping below.
		/// </summary>
		public event EventHandler<NeedTilesInfoFieldEventArgs> NeedTilesInfoField;
		public event EventHandler<NeedTileDataFieldEventArgs> NeedTileDataField;
		#endregion
		#region Method
		protected void DoNeedDocumentPackage(object sender, NeedDocumentPackageEventArgs args)
		{
			if (NeedDocumentPackage != null)
				NeedDocumentPackage(sender, args);
		}
		protected void DoNewPassGeneration(object sender, NewPassGenerationForDPEventArgs args)
		{
			if (GenerationNewPass != null)
				GenerationNewPass(sender, args);

		}
		
		
		/// <summary>
		/// Hooked to the inner behavior's NeedReportData event, so the inner behavior reads
		/// whatever data file NeedReport extracted last.
		/// </summary>
		protected void GetReportData(object sender, NeedReportDataEventArgs e)
		{
			e.ReportDataPath = _reportDataFilePath;
		}

		/// <summary>
		/// Replaces the Value of each image field that carries an image name with a new
		/// MemoryStream. The stream is filled from the resource of that name under the reader's
		/// current report. Other fields, and image fields with no name, keep what the inner
		/// behavior set.
		/// </summary>
		private void UpdateImageFields(IEnumerable<FieldData> iEnumerable)
		{
			foreach (FieldData fieldData in iEnumerable)
			{
				if (fieldData.Field.FieldType != FieldType.Image)
					continue;

				ImageFieldData imageFieldData = fieldData as  ImageFieldData;
				if (imageFieldData != null && !string.IsNullOrEmpty(imageFieldData.ImageName))
				{
					imageFieldData.Value = new MemoryStream();
					_documentPackageReader.GetResource(_documentPackageReader.ReportName, imageFieldData.ImageName, (MemoryStream)imageFieldData.Value);
				}
			}
		}

		/// <summary>
		/// Called by NeedReport after the args are reset; the name left in e.ReportName decides
		/// which report is extracted, and the reader must be set by then for any extraction to
		/// happen.
		/// </summary>
		protected abstract void InternalNeedReport(object sender, NeedReportEventArgs e);
		

		/// <summary>
		/// A null e does nothing. Otherwise the previous inner behavior is unhooked and disposed, a
		/// new one is hooked and initialized, and then a temp directory is created. IO, access or
		/// ReportingDataException failures during creation become errors on e.BusinessResult
		/// instead of exceptions.
		/// </summary>
		protected virtual void InternalInitializeDocument(object sender, DocumentEventArgs e)
		{
			if (e != null)
			{
				if (_reportDataRequestBehavior != null)
				{
					var reportDataRequest = _reportDataRequestBehavior as ReportDataRequestBehavior;
					reportDataRequest.NeedReportData -= new EventHandler<NeedReportDataEventArgs>(GetReportData);
					reportDataRequest.Dispose();
				}

				_reportDataRequestBehavior = new ReportDataRequestBehavior();


				var newReportDataRequest = _reportDataRequestBehavior as ReportDataRequestBehavior;
				newReportDataRequest.NeedReportData += new EventHandler<NeedReportDataEventArgs>(GetReportData);

				_reportDataRequestBehavior.InitializeDocument(sender, e);



				try
				{
					_tempDirectory = DirectoryHelper.CreateUniqueTempDirectory();

				}
				catch (IOException ex)
				{
					e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError,
											  ResourceTypes.File,
											  "Errors.ExceptionOnReportingGenerationDPError",
											  ex.Message);

				}
                catch (UnauthorizedAccessException ex)
				{
					e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError,
											  ResourceTypes.File,
											  "Errors.ExceptionOnReportingGenerationDPError",
											  ex.Message);
				}
				catch (ReportingDataException ex)
				{
					e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError,
											  ResourceTypes.File,
											  "Errors.ExceptionOnReportingGenerationDPError",
											  ex.Message);
				}
			}

		}
		
		/// <summary>
		/// Order is inner behavior, then reader, then directory. Failures to delete the directory
		/// are only traced, so cleanup errors never escape. The exception detail is written only
		/// when the trace level is exactly Warning.
		/// </summary>
		protected virtual void InternalFinalizeDocument(object sender, DocumentEventArgs e)
		{
			if (_reportDataRequestBehavior != null)
			{
				_reportDataRequestBehavior.FinalizeDocument(sender, e);
				var reportDataRequest = _reportDataRequestBehavior as ReportDataRequestBehavior;
				reportDataRequest.NeedReportData -= new EventHandler<NeedReportDataEventArgs>(GetReportData);
				reportDataRequest.Dispose();
				_reportDataRequestBehavior = null;
			}
			if (_documentPackageReader != null)
			{
				_documentPackageReader.Dispose();
				_documentPackageReader = null;
			}
			try
			{
				DirectoryHelper.Delete(_tempDirectory, true);
			}
			catch (PathTooLongException ex)
			{
				Trace.WriteLine("Removal of the temporary directory of the data Convergence's generator has failed.", TraceLevel.Warning);
				if (Trace.CurrentTraceLevel == TraceLevel.Warning)
					Trace.Write(ex);
			}
			catch (DirectoryNotFoundException ex)
			{
				Trace.WriteLine("Removal of the temporary directory of the data Convergence's generator has failed.", TraceLevel.Warning);
				if (Trace.CurrentTraceLevel == TraceLevel.Warning)
					Trace.Write(ex);
			}
			catch (IOException ex)
			{
				Trace.WriteLine("Removal of the temporary directory of the data Convergence's generator has failed.", TraceLevel.Warning);
				if (Trace.CurrentTraceLevel == TraceLevel.Warning)
					Trace.Write(ex);
			}
			catch (UnauthorizedAccessException ex)
			{
				Trace.WriteLine("Removal of the temporary directory of the data Convergence's generator has failed.", TraceLevel.Warning);
				if (Trace.CurrentTraceLevel == TraceLevel.Warning)
					Trace.Write(ex);
			}
			catch (ArgumentNullException ex)
			{
				Trace.WriteLine("Removal of the temporary directory of the data Convergence's generator has failed.", TraceLevel.Warning);
				if (Trace.CurrentTraceLevel == TraceLevel.Warning)
					Trace.Write(ex);
			}
			catch (ArgumentException ex)
			{
				Trace.WriteLine("Removal of the temporary directory of the data Convergence's generator has failed.", TraceLevel.Warning);
				if (Trace.CurrentTraceLevel == TraceLevel.Warning)
					Trace.Write(ex);
			}				
		}
		
		/// <summary>
		/// Needs the inner behavior created by InitializeDocument.
		/// </summary>
		protected virtual void InternalInitializeReport(object sender, ReportEventArgs e)
		{

			_reportDataRequestBehavior.InitializeReport(sender, e);


		}
		protected virtual void InternalFinalizeReport(object sender, ReportEventArgs e)
		{
			_reportDataRequestBehavior.FinalizeReport(sender, e);
		}

		protected virtual void InternalNewPassGeneration(object sender, NewPassGenerationForDPEventArgs e)
		{
			DoNewPassGeneration(sender, e);
		}
		#endregion

		#region IRequestBehavior Members
		/// <summary>
		/// Each explicit interface member routes to a virtual Internal method, so subclasses
		/// override behavior without re-implementing the interface.
		/// </summary>
		void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
		{
			InternalInitializeDocument(sender, e);
		}

		void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
		{
			InternalFinalizeDocument(sender, e);
		}

		void IBehavior.InitializeReport(object sender, ReportEventArgs e)
		{
			InternalInitializeReport(sender, e);
		}

		void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
		{
			InternalFinalizeReport(sender, e);
		}

		/// <summary>
		/// The args are first reset to no report and document completed, so returning early ends
		/// the document. When a reader exists and a name is given, the layout goes to a memory
		/// stream and the data goes to a file. For example, name Invoice gives
		/// TempDirectory\Invoice.xrd. The inner NeedReport runs even when the name is empty.
		/// </summary>
		void IRequestBehavior.NeedReport(object sender, NeedReportEventArgs e)
		{
			e.ReportName = string.Empty;
			e.ReportStream = null;
			e.IsDocumentCompleted = true;


			if (NeedDocumentPackage == null)
				return;

			InternalNeedReport(sender, e);
			
			if (_documentPackageReader != null)
			{
				if (!string.IsNullOrEmpty(e.ReportName))
				{
					// Stored before the inner NeedReport is called, so GetReportData answers with
					// this report's file from then on.
					_reportDataFilePath = Path.Combine(_tempDirectory, e.ReportName +".xrd");
					e.ReportStream = new MemoryStream();
					_documentPackageReader.GetNativeReport(e.ReportName, (MemoryStream)e.ReportStream);
					_documentPackageReader.GetReportData(e.ReportName, _reportDataFilePath);
				}

				_reportDataRequestBehavior.NeedReport(sender, e);
			}
		}

		/// <summary>
		/// The inner behavior fills the fields first; image fields are then replaced with package
		/// resources.
		/// </summary>
		void IRequestBehavior.NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
		{
			_reportDataRequestBehavior.NeedUniqueFieldsData(sender, e);
			UpdateImageFields(e.FieldsData);

		}

		/// <summary>
		/// The inner behavior runs first, then either the attached handler or the fallback. The
		/// fallback decodes the image from StreamValue or BitsValue to set SourceImageSize; an
		/// 800x600 image gives Size(800, 600). Only the copy made from the bytes is disposed, and
		/// StreamValue is left open.
		/// </summary>
		void IRequestBehavior.NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			_reportDataRequestBehavior.NeedTilesInfoField(sender, e);

			if (NeedTilesInfoField != null)
				NeedTilesInfoField(sender, e);
			else
			{
				if (e._imageFieldData != null)
				{
					if (e._imageFieldData.IsStreamValue ||
						e._imageFieldData.IsBitsValue)
					{
						Stream imageStream = null;
						bool disposeStream = false;
						try
						{
							if (e._imageFieldData.IsStreamValue)
							{
								imageStream = e._imageFieldData.StreamValue;
							}
							else if (e._imageFieldData.IsBitsValue)
							{
								imageStream = new MemoryStream();
								disposeStream = true;

								StreamHelper.CopyFrom(e._imageFieldData.BitsValue, 0, e._imageFieldData.BitsValue.Length, imageStream);
							}

							if (imageStream != null)
							{
								// Both sources may sit at their end after being written, and
								// Image.FromStream reads from the current position.
								imageStream.Seek(0, SeekOrigin.Begin);

								using (Image imageToExtract = Image.FromStream(imageStream))
								{
									e.TilesInfo.SourceImageSize = new Size(imageToExtract.Width, imageToExtract.Height);
								}
							}
						}
						finally
						{
							if (imageStream != null)
							{
								if (disposeStream)
									imageStream.Dispose();

							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The fallback writes the image to a temp file whose extension matches its source type.
		/// TileHelper crops the tile at (TileIndexColumn, TileIndexLine), and the result is
		/// returned as a DeleteOnClose stream, so the tile file disappears when the consumer closes
		/// it.
		/// </summary>
		void IRequestBehavior.NeedTileDataField(object sender, NeedTileDataFieldEventArgs e)
		{
			_reportDataRequestBehavior.NeedTileDataField(sender, e);


			if (NeedTileDataField != null)
				NeedTileDataField(sender, e);
			else
			{
				if (e._imageFieldData != null)
				{
					if (e._imageFieldData.IsStreamValue ||
						e._imageFieldData.IsBitsValue)
					{
						// GetTempFileName creates an empty file, which is renamed with the proper
						// extension; that is why FileMode.Open works below.
						string tempSourceImagePath = Path.GetTempFileName();
						string newFileName = Path.ChangeExtension(tempSourceImagePath, ImageFieldDataSourceHelper.GetFileExt(e._imageFieldData.Source));
						File.Move(tempSourceImagePath, newFileName);
						tempSourceImagePath = newFileName;

						if (e._imageFieldData.IsStreamValue)
						{
							using (FileStream fileStream = new FileStream(tempSourceImagePath, FileMode.Open, FileAccess.ReadWrite))
							{
								e._imageFieldData.StreamValue.Seek(0, SeekOrigin.Begin);
								StreamHelper.CopyStream(e._imageFieldData.StreamValue, fileStream);
							}
						}
						else if (e._imageFieldData.IsBitsValue)
						{
							using (FileStream fileStream = new FileStream(tempSourceImagePath, FileMode.Open, FileAccess.ReadWrite))
							{
								StreamHelper.CopyFrom(e._imageFieldData.BitsValue, 0, e._imageFieldData.BitsValue.Length, fileStream);
							}
						}

						// The source copy is deleted even if extraction throws; a failure while
						// writing it, before this try, leaves it behind.
						try
						{
							string tileImagePath = TileHelper.ExtractTileFrom(tempSourceImagePath, e.TilesInfo, e.TileIndexColumn, e.TileIndexLine);

							// With no tile file, TileSource and TileValue keep what the inner
							// behavior set.
							if (File.Exists(tileImagePath))
							{
								e.TileSource = ImageFieldDataSource.BmpData;
								e.TileValue = new FileStream(tileImagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1024, FileOptions.DeleteOnClose);
							}

						}
						finally
						{
							File.Delete(tempSourceImagePath);
						}
					}
				}
			}
		}

		void IRequestBehavior.NeedDetailFieldsData(object sender, NeedDetailFieldsDataEventArgs e)
		{

			_reportDataRequestBehavior.NeedDetailFieldsData(sender, e);
			UpdateImageFields(e.FieldsData);

		}

		/// <summary>
		/// Image fields are refreshed only when the inner behavior reports that the occurrence
		/// exists.
		/// </summary>
		void IRequestBehavior.NeedIterationOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e)
		{
			_reportDataRequestBehavior.NeedIterationOccurrenceData(sender, e);
			if (e.IsOccurrenceExist)
				UpdateImageFields(e.FieldsData);
		}
		void IRequestBehavior.NeedArrayOccurrenceData(object sender, NeedArrayOccurrenceDataEventArgs e)
		{
			_reportDataRequestBehavior.NeedArrayOccurrenceData(sender, e);
			if (e.IsOccurrenceExist)
				UpdateImageFields(e.FieldsData);
		}

		void IRequestBehavior.NeedDetailOccurrenceData(object sender, NeedDetailOccurrenceDataEventArgs e)
		{
			_reportDataRequestBehavior.NeedDetailOccurrenceData(sender, e);
			if (e.IsOccurrenceExist)
				UpdateImageFields(e.FieldsData);
		}
		void IRequestBehavior.NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
		{
			_reportDataRequestBehavior.NeedDisplayFormatStyles(sender, e);
		}

		void IRequestBehavior.NeedDisplayFormatOverload(object sender, NeedDisplayFormatOverLoadEventArgs e)
		{
			_reportDataRequestBehavior.NeedDisplayFormatOverload(sender, e);
		}

		void IRequestBehavior.NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
		{
			_reportDataRequestBehavior.NeedGraphicStyles(sender, e);
		}
		
		/// <summary>
		/// A named background image is read from the current report's package resources after the
		/// inner behavior answers.
		/// </summary>
		void IRequestBehavior.NeedBackground(object sender, NeedBackgroundEventArgs e)
		{
			_reportDataRequestBehavior.NeedBackground(sender, e);
			if (!string.IsNullOrEmpty(e.ImageName))
			{
				e.ImageStream = new MemoryStream();
				_documentPackageReader.GetResource(_documentPackageReader.ReportName, e.ImageName, (MemoryStream)e.ImageStream);
			}
		}
		#endregion

		#region IRenderBehavior Members

		/// <summary>
		/// Present only to satisfy IRenderBehavior; the same holds for ProvidePageNumber and
		/// ReportLoaded.
		/// </summary>
		void IRenderBehavior.FormNotGenerated(object sender, FormNotGeneratedEventArgs e)
		{
			
		}

		/// <summary>
		/// The first pass does nothing. On a later pass, if a handler asks for the first package,
		/// the report and document are finalized and the document is reinitialized, with each
		/// step's errors merged into e.BusinessResult. Otherwise only the reader's report index is
		/// reset.
		/// </summary>
		void IRenderBehavior.NewPassGeneration(object sender, NewPassGenerationEventArgs e)
		{

			if (e.PassNumber > 1)
			{
				var args = new NewPassGenerationForDPEventArgs(e.PassNumber);
				InternalNewPassGeneration(sender, args);
				if (args.NeedAskFirstDocumentPackage)
				{
					var reportEventArgs = new ReportEventArgs();
					(this as IBehavior).FinalizeReport(sender, reportEventArgs);
					e.BusinessResult.Merge(reportEventArgs.BusinessResult);
					
					var documentEventArgs = new DocumentEventArgs();
					(this as IBehavior).FinalizeDocument(sender, documentEventArgs);
					e.BusinessResult.Merge(documentEventArgs.BusinessResult);

					// Finalization has cleared the reader, so a derived class must supply a new
					// one before NeedReport can extract again.
					var initializeDocumentEventArgs = new DocumentEventArgs();
					(this as IBehavior).InitializeDocument(sender, initializeDocumentEventArgs);
					e.BusinessResult.Merge(initializeDocumentEventArgs.BusinessResult);


				}
				else
					_documentPackageReader.InitialiseReportIndex();
			}


		}

		void IRenderBehavior.GenerationStep(object sender, GenerationStepEventArgs e)
		{
			if (GenerationStep != null)
				GenerationStep(sender, e);
		}

		void IRenderBehavior.ProvidePageNumber(object sender, ProvidePageNumberEventArgs e)
		{
			
		}

		void IRenderBehavior.ReportLoaded(object sender, ReportLoadedEventArgs e)
		{
			
		}

		#endregion
		#region IDisposable Members


		/// <summary>
		/// Releases the inner behavior and the reader like FinalizeDocument does, but neither
		/// finalizes the inner behavior nor deletes the temp directory.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();


			if (_reportDataRequestBehavior != null)
			{
				var reportDataRequest = _reportDataRequestBehavior as ReportDataRequestBehavior;
				reportDataRequest.NeedReportData -= new EventHandler<NeedReportDataEventArgs>(GetReportData);
				reportDataRequest.Dispose();
				_reportDataRequestBehavior = null;
			}
			if (_documentPackageReader != null)
			{
				_documentPackageReader.Dispose();
				_documentPackageReader = null;
			}
		}
		#endregion
	}
}
