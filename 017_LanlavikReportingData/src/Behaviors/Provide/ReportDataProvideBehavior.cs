using System;
using System.IO;
using System.Security;
using Lanlavik.Data;
using Lanlavik.IO;
using Lanlavik.Diagnostics;
using Lanlavik.Reporting.Data.IO.ReportData;

namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
    /// <summary>
    /// Behavior that generates the dat file for a report generation.
    /// </summary>
    internal sealed class ReportDataProvideBehavior : Lanlavik.DisposableBase, IProvideBehavior, IBehavior, IRenderBehavior
    {
        #region Fields

        private string _tempDirectory;
        private ReportDataWriter _reportDataWriter;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the path to the data file.
        /// </summary>
        /// <value>The path to the data file.</value>
        internal string ReportDataPath
        { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Lanlavik.Reporting.Data.Behaviors.Provide.ReportDataProvideBehavior"/> class.
        /// </summary>
        public ReportDataProvideBehavior()
            : base()
        {
            // Empty until ProvideReport sets the path of the current report's data file.
            this.ReportDataPath = string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Idempotent: safe to call repeatedly from report, pass, document and dispose events,
        /// because the field is cleared after disposal.
        /// </summary>
        private void DisposeReportDataProvideBehavior()
        {
            if (this._reportDataWriter != null)
            {
                this._reportDataWriter.Dispose();
                this._reportDataWriter = null;
            }
        }

        /// <summary>
        /// Initializes the document.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">Specifies the parameters of the event.</param>
        void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
        {
            // Each document gets a fresh unique folder; on failure the error is reported and
            // _tempDirectory stays unset, so later path building for reports will fail.
            try
            {
                this._tempDirectory = DirectoryHelper.CreateUniqueTempDirectory();
            }
            catch (IOException exception)
            {
                if (e != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationDPError", exception.Message);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                if (e != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationDPError", exception.Message);
                }
            }
            catch (ReportingDataException exception)
            {
                if (e != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationDPError", exception.Message);
                }
            }
        }

        /// <summary>
        /// Finalizes the document.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">Specifies the parameters of the event.</param>
        void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
        {
            // The writer is closed before the folder is deleted; an open file inside it would make
            // the recursive delete fail.
            this.DisposeReportDataProvideBehavior();

            // Removal failures, including a null path when initialization failed, are only traced
            // and never reach the caller, so a folder may be left behind.
            try
            {
                Lanlavik.IO.DirectoryHelper.Delete(this._tempDirectory, true);
            }
            catch (PathTooLongException exception)
            {
                Trace.WriteLine("Removal of the temporary directory of the Convergence's iterator has failed.", TraceLevel.Info);

                // The exception detail is written only at Info level to keep other trace levels to
                // a single line.
                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (DirectoryNotFoundException exception)
            {
                Trace.WriteLine("Removal of the temporary directory of the Convergence's iterator has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (IOException exception)
            {
                Trace.WriteLine("Removal of the temporary directory of the Convergence's iterator has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                Trace.WriteLine("Removal of the temporary directory of the Convergence's iterator has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (ArgumentNullException exception)
            {
                Trace.WriteLine("Removal of the temporary directory of the Convergence's iterator has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (ArgumentException exception)
            {
                Trace.WriteLine("Removal of the temporary directory of the Convergence's iterator has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
        }

        /// <summary>
        /// Initializes the report.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">Specifies the parameters of the event.</param>
        void IBehavior.InitializeReport(object sender, ReportEventArgs e)
        { }

        /// <summary>
        /// Finalizes the report generation.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">Specifies the parameters of the event.</param>
        void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
        {
            // The writer is closed at the end of each report so its file is complete before the
            // report is rendered or the next one starts.
            this.DisposeReportDataProvideBehavior();
        }

        /// <summary>
        /// Notifies that there is a break in the data provided to the report tree.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">Specifies the parameters of the event.</param>
        void IProvideBehavior.NotifyDataBreak(object sender, SplitDataEventArgs e)
        {
            this._reportDataWriter.WriteSplitDataBreak();
        }

        /// <summary>
        /// Notifies that there is a continuation in the data provided to the report tree.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">Specifies the parameters of the event.</param>
        void IProvideBehavior.NotifyDataContinue(object sender, SplitDataEventArgs e)
        {
            this._reportDataWriter.WriteSplitDataContinue();
        }

        /// <summary>
        /// Notifies about the provided data size.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the UpdateDataSizeEventArgs class.</param>
        /// <exception cref="System.ArgumentNullException">The e parameter must not be null reference.</exception>
        void IProvideBehavior.UpdateDataSize(object sender, UpdateDataSizeEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The size is reset to zero first so callers get 0 rather than a stale value when no
            // writer is open.
            e.DataSize = 0L;

            if (this._reportDataWriter != null)
            {
                // CurrentLength is the amount written so far by the current report's writer, not
                // the whole document's.
                e.DataSize = this._reportDataWriter.CurrentLength;
            }
        }

        /// <summary>
        /// Method called when a form is not generated.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the FormNotGeneratedEventArgs class.</param>
        void IRenderBehavior.FormNotGenerated(object sender, FormNotGeneratedEventArgs e)
        { }

        /// <summary>
        /// Method called when a new pass generation starts.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the NewPassGenerationEventArgs class.</param>
        void IRenderBehavior.NewPassGeneration(object sender, NewPassGenerationEventArgs e)
        {
            // A new rendering pass closes the current writer; data for the pass comes through a
            // new ProvideReport call that opens a fresh one.
            DisposeReportDataProvideBehavior();
        }

        /// <summary>
        /// Method called when a new step of rendering has positioned some blocks.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the GenerationStepEventArgs class.</param>
        void IRenderBehavior.GenerationStep(object sender, GenerationStepEventArgs e)
        { }

        /// <summary>
        /// Method called when a new page number is provided.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvidePageNumberEventArgs class.</param>
        void IRenderBehavior.ProvidePageNumber(object sender, ProvidePageNumberEventArgs e)
        {}

        /// <summary>
        /// Method called when a loading of convergence report is done.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ReportLoadedEventArgs class.</param>
        void IRenderBehavior.ReportLoaded(object sender, ReportLoadedEventArgs e)
        { }

        /// <summary>
        /// Notify the behavior the report is starting to be provided.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">Specifies the parameters of the event.</param>
        void IProvideBehavior.ProvideReport(object sender, ProvideReportEventArgs e)
        {
            // The writer of the previous report is closed first, so each report gets its own
            // writer and file and no earlier stream stays open on a path that is about to be
            // deleted.
            DisposeReportDataProvideBehavior();

            // One file per report name inside the document's temporary folder; two reports with
            // the same name share a path, and the later one replaces the earlier file.
            this.ReportDataPath = Path.Combine(this._tempDirectory, e.ReportName);

            try
            {
                // A leftover file is removed before the new writer opens it; a failure here is
                // only traced, and the writer creation below then reports the real error if the
                // file is still unusable.
                if (File.Exists(this.ReportDataPath))
                {
                    File.Delete(this.ReportDataPath);
                }
            }
            catch (NotSupportedException exception)
            {
                Trace.WriteLine("Deleting temporary dat's file of a Convergence's report has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (PathTooLongException exception)
            {
                Trace.WriteLine("Deleting temporary dat's file of a Convergence's report has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (DirectoryNotFoundException exception)
            {
                Trace.WriteLine("Deleting temporary dat's file of a Convergence's report has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (IOException exception)
            {
                Trace.WriteLine("Deleting temporary dat's file of a Convergence's report has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                Trace.WriteLine("Deleting temporary dat's file of a Convergence's report has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (ArgumentNullException exception)
            {
                Trace.WriteLine("Deleting temporary dat's file of a Convergence's report has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }
            catch (ArgumentException exception)
            {
                Trace.WriteLine("Deleting temporary dat's file of a Convergence's report has failed.", TraceLevel.Info);

                if (Trace.CurrentTraceLevel == TraceLevel.Info)
                {
                    Trace.Write(exception);
                }
            }

            // If creation fails, the error is added to the business result and _reportDataWriter
            // stays null, so later provide calls in this report that use the writer without a null
            // check will throw.
            try
            {
                this._reportDataWriter = new ReportDataWriter(this.ReportDataPath);
            }
            catch (NotSupportedException exception)
            {
                if (e != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationDPError", exception.Message);
                }
            }
            catch (IOException exception)
            {
                if (e != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationDPError", exception.Message);
                }
            }
            catch (SecurityException exception)
            {
                if (e != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationDPError", exception.Message);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                if (e != null)
                {
                    e.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, Lanlavik.Data.Internal.ResourceTypes.SystemErrors, "Errors.ExceptionOnReportingGenerationDPError", exception.Message);
                }
            }
        }

        /// <summary>
        /// Notifies about the unique fields.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideUniqueFieldsDataEventArgs class.</param>
        void IProvideBehavior.ProvideUniqueFieldsData(object sender, ProvideUniqueFieldsDataEventArgs e)
        {
            this._reportDataWriter.WriteUniqueFields(e.FieldsData);
        }

        /// <summary>
        /// Notifies about the tiles' information fields.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideTilesInfoFieldEventArgs class.</param>
        void IProvideBehavior.ProvideTilesInfoField(object sender, ProvideTilesInfoFieldEventArgs e)
        { }

        /// <summary>
        /// Notifies about fields with dynamic tiles' code.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideTileDataFieldEventArgs class.</param>
        void IProvideBehavior.ProvideTileDataField(object sender, ProvideTileDataFieldEventArgs e)
        { }

        /// <summary>
        /// Notifies about the detail fields.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideDetailFieldsDataEventArgs class.</param>
        void IProvideBehavior.ProvideDetailFieldsData(object sender, ProvideDetailFieldsDataEventArgs e)
        {
            this._reportDataWriter.WriteDetailFields(e.FieldsData);
        }

        /// <summary>
        /// Notifies about the occurrence fields.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideIterationOccurrenceDataEventArgs class.</param>
        void IProvideBehavior.ProvideIterationOccurrenceData(object sender, ProvideIterationOccurrenceDataEventArgs e)
        {
            // An existing occurrence opens a list entry and writes its fields; the matching
            // EndList comes from a later call whose occurrence no longer exists.
            if (e.IsOccurrenceExist)
            {
                this._reportDataWriter.BeginList(e.Iteration);
                this._reportDataWriter.WriteFields(e.FieldsData);
            }
            else
            {
                // A first occurrence that does not exist means the iteration is empty, so an empty
                // list is opened and closed at once, keeping the iteration present in the file.
                if (e.OccurrenceNumber == 1)
                {
                    this._reportDataWriter.BeginList(e.Iteration, null, null, false);
                    this._reportDataWriter.EndList(false);
                }
                else if (e.OccurrenceNumber > 1)
                {
                    this._reportDataWriter.EndList();
                }
            }
        }

        /// <summary>
        /// Notifies about the array occurrence fields.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideArrayOccurrenceDataEventArgs class.</param>
        void IProvideBehavior.ProvideArrayOccurrenceData(object sender, ProvideArrayOccurrenceDataEventArgs e)
        {
            // Same list rules as iterations: open and write on an existing occurrence, empty list
            // on occurrence 1, close on a later missing one.
            if (e.IsOccurrenceExist)
            {
                this._reportDataWriter.BeginList(e.Iteration);
                this._reportDataWriter.WriteFields(e.FieldsData);
            }
            else
            {
                if (e.OccurrenceNumber == 1)
                {
                    this._reportDataWriter.BeginList(e.Iteration, null, null, false);
                    this._reportDataWriter.EndList(false);
                }
                else if (e.OccurrenceNumber > 1)
                {
                    this._reportDataWriter.EndList();
                }
            }
        }

        /// <summary>
        /// Notifies about the detail occurrence fields.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideDetailOccurrenceDataEventArgs class.</param>
        void IProvideBehavior.ProvideDetailOccurrenceData(object sender, ProvideDetailOccurrenceDataEventArgs e)
        {
            // Same list rules as iterations, except the entry is opened with a "Wording" attribute
            // carrying the occurrence wording.
            if (e.IsOccurrenceExist)
            {
                this._reportDataWriter.BeginList(e.Iteration, "Wording", e.Wording);
                this._reportDataWriter.WriteFields(e.FieldsData);
            }
            else
            {
                if (e.OccurrenceNumber == 1)
                {
                    this._reportDataWriter.BeginList(e.Iteration, null, null, false);
                    this._reportDataWriter.EndList(false);
                }
                else if (e.OccurrenceNumber > 1)
                {
                    this._reportDataWriter.EndList();
                }
            }
        }

        /// <summary>
        /// Notifies about the display format's styles.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideDisplayFormatStyleEventArgs class.</param>
        void IProvideBehavior.ProvideDisplayFormatStyles(object sender, ProvideDisplayFormatStyleEventArgs e)
        {
            this._reportDataWriter.Write(e.DisplayFormatStyles, "DisplayFormats");
        }

        /// <summary>
        /// Notifies about the display format's overload.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideDisplayFormatOverLoadEventArgs class.</param>
        void IProvideBehavior.ProvideDisplayFormatOverload(object sender, ProvideDisplayFormatOverLoadEventArgs e)
        {
            // Overloads are written only when both the collection is present and the count is
            // positive, so no empty "OverloadDisplayFormats" section appears.
            if (e.DisplayFormatOverloads != null)
            {
                if (e.Count > 0)
                {
                    this._reportDataWriter.Write(e.DisplayFormatOverloads, "OverloadDisplayFormats");
                }
            }
        }

        /// <summary>
        /// Notifies about the graphic styles.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideGraphicStyleEventArgs class.</param>
        void IProvideBehavior.ProvideGraphicStyles(object sender, ProvideGraphicStyleEventArgs e)
        {
            this._reportDataWriter.Write(e.GraphicStyles, "GraphicStyles");
        }

        /// <summary>
        /// Notifies about the background image.
        /// </summary>
        /// <param name="sender">The sender of the event ; <c>null</c> if the sender is unknown or is not important.</param>
        /// <param name="e">An instance of the ProvideBackgroundEventArgs class.</param>
        void IProvideBehavior.ProvideBackground(object sender, ProvideBackgroundEventArgs e)
        {
            this._reportDataWriter.WriteBackGroundId(e.ImageName);
        }

        /// <summary>
        /// Releases all acquired resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            // The writer is also closed on disposal in case the document never reached its
            // finalize step.
            DisposeReportDataProvideBehavior();
        }

        #endregion
    }
}
