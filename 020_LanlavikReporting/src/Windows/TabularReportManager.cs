/*
 * Turns a list of items and a tabular report description into a rendered report that can be
 * printed, previewed, shown as a dialog, or exported to PDF or PNG. Every output path first calls
 * PrepareReport, which builds two streams in a fresh temporary directory: a data stream of one row
 * per item and a layout stream produced by CreateIFM. MergeIfm then combines the layout with any
 * template reports held by ReportMerger. The DocumentRender built by CreateDocumentRender asks for
 * the layout and the data through request-behavior events, and this manager answers them from the
 * two shared streams. FinalizeReport releases the streams and deletes the directory, either right
 * after rendering or, for the non-modal preview, when its hoster closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.IO;
using Lanlavik.Reflection;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.NativeReport;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Lanlavik.Windows.Data;
using Microsoft.Win32;

namespace Lanlavik.Reporting.Windows
{
    /// <summary>
    /// Tabular Report Manager.
    /// </summary>
    public class TabularReportManager : DisposableBase
    {
        /// <summary>
        /// File name of the merged layout, written inside the per-report working directory and then
        /// reopened as the layout stream.
        /// </summary>
        private const string IfmFinalName = "final.ifm";
        /// <summary>
        /// Rows to report, given to the public constructor; each element becomes one data row
        /// unless it is the collection view's new-item placeholder.
        /// </summary>
        private readonly IList _items;
        /// <summary>
        /// Description given to the public constructor; the TabularReportDescription property falls
        /// back to it whenever no other description has been set.
        /// </summary>
        private readonly TabularReportDescription _privateTabularReportDescription;
        /// <summary>
        /// Holds the optional template reports, each given either as a path or as a stream, plus
        /// any extra request behaviors. MergeIfm and CreateDocumentRender both read from it.
        /// </summary>
        private readonly ReportMerger _reportMerger = new ReportMerger();
        /// <summary>
        /// Only X is used, as the left margin in CreateIFM; the (0, 0) default applies a left
        /// margin of zero.
        /// </summary>
        private Point _margin = new Point(0, 0);
        private readonly RenderSettings _renderSettings = new RenderSettings();
        /// <summary>
        /// Temporary folder named with a new GUID, created by each PrepareReport call and deleted
        /// by FinalizeReport.
        /// </summary>
        private string _workingDirectory;
        /// <summary>
        /// Current layout stream. After a successful MergeIfm it is a read-only FileStream over
        /// final.ifm, which holds that file open until FinalizeReport disposes it.
        /// </summary>
        private Stream _ifmStream;
        /// <summary>
        /// In-memory data rows built by CreateDataStream; each NeedIterationData request reads from
        /// this same stream.
        /// </summary>
        private Stream _dataStream;
        /// <summary>
        /// Set only by Show from the preview settings. When true, every NeedReport request runs
        /// PrepareReport again before it hands out the layout.
        /// </summary>
        private bool _canRenderRefreshShow;
        /// <summary>
        /// Description set through the protected setter. When it is non-null it takes priority over
        /// the description given to the constructor.
        /// </summary>
        private TabularReportDescription _tabularReportDescription;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabularReportManager"/> class.
        /// </summary>
        /// <param name="renderSettings">The render settings.</param>
        protected TabularReportManager(RenderSettings renderSettings = null)
        {
            // A null argument leaves the defaults in place. Otherwise the values are applied to
            // the manager's own RenderSettings instance, because the field is read-only and is
            // never replaced.
            if (renderSettings != null)
            {
                RenderSettings.ApplySettings(renderSettings);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabularReportManager"/> class.
        /// </summary>
        /// <param name="tabularReportDescription">The table report description.</param>
        /// <param name="items">The items.</param>
        /// <param name="renderSettings">The render settings.</param>
        public TabularReportManager(TabularReportDescription tabularReportDescription, IList items, RenderSettings renderSettings = null)
            : this(renderSettings)
        {
            // Nothing is built here; streams and the working directory are created only when an
            // output method calls PrepareReport.
            _privateTabularReportDescription = tabularReportDescription;
            _items = items;
        }

        /// <summary>
        /// Gets or sets the tabular report description.
        /// </summary>
        protected TabularReportDescription TabularReportDescription
        {
            get
            {
                // A value set by a derived class wins; with neither set, callers such as CreateIFM
                // receive null.
                return _tabularReportDescription ?? _privateTabularReportDescription;
            }
            set
            {
                _tabularReportDescription = value;
            }
        }

        /// <summary>
        /// Gets the report merger.
        /// </summary>
        /// <value>
        /// The report merger.
        /// </value>
        public ReportMerger ReportMerger
        {
            get
            {
                return _reportMerger;
            }
        }

        /// <summary>
        /// Gets or sets the margin on the TabularReportDescription.
        /// </summary>
        /// <value>
        /// The margin.
        /// </value>
        public Point Margin
        {
            get
            {
                return _margin;
            }

            set
            {
                _margin = value;
            }
        }

        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>Object</returns>
        protected static object GetDataSource(object data, string propertyName)
        {
            // Reads the named property from one row item through PropertyUtils; CreateDataStream
            // calls it once per cell, using the column name as the property name.
            object result = PropertyUtils.GetSourceValue(data, propertyName);
            return result;
        }

        /// <summary>
        /// Gets the column descriptions.
        /// </summary>
        /// <param name="tabularReportDescription">The report description.</param>
        /// <returns>Get the column descriptions.</returns>
        /// <exception cref="System.ArgumentNullException">tabularReportDescription</exception>
        protected static ColumnDescriptionCollection GetColumnDescriptions(TabularReportDescription tabularReportDescription)
        {
            // Builds the schema for the data stream. Report columns come first and keep their
            // order, so that index i here matches Columns[i] when CreateDataStream fills cells by
            // position.
            if (tabularReportDescription == null)
            {
                throw new ArgumentNullException("tabularReportDescription");
            }

            ColumnDescriptionCollection columns = new ColumnDescriptionCollection("Fields");
            foreach (TabularColumnReportDescription column in tabularReportDescription.Columns)
            {
                // Every data type other than Picture is stored as a string column.
                if (column.DataType != ColumnDataType.Picture)
                {
                    columns.Add(new ColumnDescription(column.PropertyName, ColumnType.String));
                }
                else
                {
                    columns.Add(new ColumnDescription(column.PropertyName, ColumnType.Picture));
                }
            }

            foreach (TabularGroupReportDescription tabularGroup in tabularReportDescription.Groups)
            {
                // Groups whose property name starts with "Group_" add no column. Any other group
                // adds a string column unless a column with that name already exists. Example:
                // columns Name (text) and Photo (picture) with groups Country and Group_1 give
                // Name:String, Photo:Picture, Country:String, then TotalsId.
                if (!tabularGroup.PropertyName.StartsWith("Group_", StringComparison.CurrentCulture))
                {
                    bool isExists = false;
                    foreach (ColumnDescription column in columns)
                    {
                        if (column.ColumnName == tabularGroup.PropertyName)
                        {
                            isExists = true;
                        }
                    }

                    if (!isExists)
                    {
                        columns.Add(new ColumnDescription(tabularGroup.PropertyName, ColumnType.String));
                    }
                }
            }

            // TotalsId is appended last and is never filled by CreateDataStream, which writes only
            // the first Columns.Count cells of each row.
            columns.Add(new ColumnDescription("TotalsId", ColumnType.Int32));
            return columns;
        }

        /// <summary>
        /// Prepares the report.
        /// </summary>
        /// <returns>the report.</returns>
        protected virtual BusinessResult PrepareReport()
        {
            BusinessResult businessResult = new BusinessResult();

            // A new GUID folder is created on every call, so a repeated preparation never shares
            // files with an earlier one.
            _workingDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            if (!string.IsNullOrEmpty(_workingDirectory) && !Directory.Exists(_workingDirectory))
            {
                Directory.CreateDirectory(_workingDirectory);
            }

            _ifmStream = null;
            // The layout stream is cleared first so that a failed data step cannot leave an older
            // layout behind. A null data stream, which an override may return, becomes an error
            // and skips the layout steps.
            _dataStream = CreateDataStream();
            if (_dataStream == null)
            {
                businessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.NonLocalizable, "Errors.PrepaDataFromGridError");
            }

            if (businessResult.IsSuccess)
            {
                // The layout is built only after the data succeeded. Its errors are merged into
                // the overall result, and the stream is kept only on success.
                BusinessResult<Stream> businessResultIfm = CreateIFM();
                businessResult.Merge(businessResultIfm);

                if (businessResultIfm.IsSuccess)
                {
                    _ifmStream = businessResultIfm.Value;
                }
            }

            if (businessResult.IsSuccess)
            {
                // MergeIfm replaces _ifmStream, or sets it to null when no merged file was
                // produced; the null check right after turns that case into an error.
                MergeIfm();
                if (_ifmStream == null)
                {
                    businessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.NonLocalizable, "Errors.MergeIFMOfGridError");
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Merges the IFM.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected void MergeIfm()
        {
            // Any earlier final.ifm is removed first, so the File.Exists test after the merge only
            // sees output written by this run.
            string finalIfmPath = Path.Combine(_workingDirectory, IfmFinalName);

            if (File.Exists(finalIfmPath))
            {
                File.Delete(finalIfmPath);
            }

            // A null layout leaves nothing to merge; _ifmStream stays null, and PrepareReport
            // reports that as a merge error.
            if (_ifmStream == null)
            {
                return;
            }

            // Any template set, as a path or as a stream, sends the layout through the native
            // merger. With none set, the layout is copied unchanged into final.ifm.
            if (ReportMerger.Streams.HasAtLeastOneValue() || ReportMerger.Paths.HasAtLeastOneValue())
            {
                using (NativeReportMerger nativeReportMerger = new NativeReportMerger())
                {
                    Stream reportStreamOfHighDoc = null, reportStreamOfHighPage = null, reportStreamOfLowDoc = null, reportStreamOfLowPage = null;

                    try
                    {
                        // Each of the four slots accepts a path or a stream, not both. The check
                        // tests for non-null, while opening uses IsNullOrEmpty, so an empty path
                        // combined with a set stream also throws.
                        if (ReportMerger.Paths.ReportOfHighDoc != null && ReportMerger.Streams.ReportOfHighDoc != null)
                        {
                            throw new NotSupportedException("ReportOfHighDoc is declared as both String and Stream, you must use one or none of these properties.");
                        }

                        // A non-empty path is opened read-only here; otherwise the caller's
                        // stream, or null, is used. Either way the stream is rewound so the merger
                        // reads it from the start.
                        reportStreamOfHighDoc = !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfHighDoc) ? new FileStream(ReportMerger.Paths.ReportOfHighDoc, FileMode.Open, FileAccess.Read) : ReportMerger.Streams.ReportOfHighDoc;

                        if (reportStreamOfHighDoc != null)
                        {
                            reportStreamOfHighDoc.Seek(0, SeekOrigin.Begin);
                        }

                        nativeReportMerger.ReportParameters.Streams.ReportStreamOfHighDoc = reportStreamOfHighDoc;
                        if (ReportMerger.Paths.ReportOfHighPage != null && ReportMerger.Streams.ReportOfHighPage != null)
                        {
                            throw new NotSupportedException("ReportfHighPage is declared as both String and Stream, you must use one or none of these properties.");
                        }

                        reportStreamOfHighPage = !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfHighPage) ? new FileStream(ReportMerger.Paths.ReportOfHighPage, FileMode.Open, FileAccess.Read) : ReportMerger.Streams.ReportOfHighPage;

                        if (reportStreamOfHighPage != null)
                        {
                            reportStreamOfHighPage.Seek(0, SeekOrigin.Begin);
                        }

                        nativeReportMerger.ReportParameters.Streams.ReportStreamOfHighPage = reportStreamOfHighPage;

                        // The using block disposes the original layout stream once Execute has
                        // finished. _ifmStream is then reassigned below, so the disposed instance
                        // is never read again.
                        using (Stream ifmStream = _ifmStream)
                        {
                            ifmStream.Seek(0, SeekOrigin.Begin);
                            nativeReportMerger.ReportParameters.Streams.ReportStreamOfBody = ifmStream;

                            if (ReportMerger.Paths.ReportOfLowPage != null && ReportMerger.Streams.ReportOfLowPage != null)
                            {
                                throw new NotSupportedException("ReportOfLowPage is declared as both String and Stream, you must use one or none of these properties.");
                            }

                            reportStreamOfLowPage = !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfLowPage) ? new FileStream(ReportMerger.Paths.ReportOfLowPage, FileMode.Open, FileAccess.Read) : ReportMerger.Streams.ReportOfLowPage;

                            if (reportStreamOfLowPage != null)
                            {
                                reportStreamOfLowPage.Seek(0, SeekOrigin.Begin);
                            }

                            nativeReportMerger.ReportParameters.Streams.ReportStreamOfLowPage = reportStreamOfLowPage;
                            if (ReportMerger.Paths.ReportOfLowDoc != null && ReportMerger.Streams.ReportOfLowDoc != null)
                            {
                                throw new NotSupportedException("ReportOfLowDoc is declared as both String and Stream, you must use one or none of these properties.");
                            }

                            reportStreamOfLowDoc = !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfLowDoc) ? new FileStream(ReportMerger.Paths.ReportOfLowDoc, FileMode.Open, FileAccess.Read) : ReportMerger.Streams.ReportOfLowDoc;

                            if (reportStreamOfLowDoc != null)
                            {
                                reportStreamOfLowDoc.Seek(0, SeekOrigin.Begin);
                            }

                            nativeReportMerger.ReportParameters.Streams.ReportStreamOfLowDoc = reportStreamOfLowDoc;
                            // Writes the merged report to final.ifm. An exception thrown here, or
                            // by a NotSupportedException check, propagates after the finally block
                            // has run.
                            nativeReportMerger.Execute(finalIfmPath);
                        }
                    }
                    finally
                    {
                        // Only streams this method opened from paths are disposed. Streams
                        // supplied through ReportMerger.Streams stay open for later runs and are
                        // disposed in Show_HosterClosed.
                        if (reportStreamOfHighDoc != null && !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfHighDoc))
                        {
                            reportStreamOfHighDoc.Dispose();
                        }

                        if (reportStreamOfHighPage != null && !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfHighPage))
                        {
                            reportStreamOfHighPage.Dispose();
                        }

                        if (reportStreamOfLowPage != null && !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfLowPage))
                        {
                            reportStreamOfLowPage.Dispose();
                        }

                        if (reportStreamOfLowDoc != null && !string.IsNullOrEmpty(ReportMerger.Paths.ReportOfLowDoc))
                        {
                            reportStreamOfLowDoc.Dispose();
                        }
                    }
                }

                // With no output file, _ifmStream becomes null and PrepareReport adds the merge
                // error.
                if (File.Exists(finalIfmPath))
                {
                    _ifmStream = new FileStream(finalIfmPath, FileMode.Open, FileAccess.Read);
                }
                else
                {
                    _ifmStream = null;
                }
            }
            else
            {
                // The layout is copied to disk so both branches end the same way, with _ifmStream
                // reading final.ifm. The using block on the source disposes the original stream.
                using (FileStream fs = new FileStream(finalIfmPath, FileMode.Create, FileAccess.ReadWrite))
                {
                    using (Stream ifmStream = _ifmStream)
                    {
                        ifmStream.Seek(0, SeekOrigin.Begin);
                        ifmStream.CopyTo(fs);
                    }
                }

                // Reopened read-only; the seek keeps the position at zero before the first
                // NeedReport copy.
                _ifmStream = new FileStream(finalIfmPath, FileMode.Open, FileAccess.Read);
                _ifmStream.Seek(0, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Finalizes the report.
        /// </summary>
        protected virtual void FinalizeReport()
        {
            // Streams are disposed before the directory is deleted, because _ifmStream holds
            // final.ifm open. The fields are set to null, so a second call disposes nothing again.
            if (_ifmStream != null)
            {
                _ifmStream.Dispose();
            }

            _ifmStream = null;
            if (_dataStream != null)
            {
                _dataStream.Dispose();
            }

            _dataStream = null;

            // Temporisation system autre exe
            Thread.Sleep(1000);
            // Removes the whole working directory recursively, including final.ifm. The check
            // makes the call harmless when PrepareReport never ran or the folder is already gone.
            if (!string.IsNullOrEmpty(_workingDirectory) && Directory.Exists(_workingDirectory))
            {
                DirectoryHelper.Delete(_workingDirectory, true);
            }
        }

        /// <summary>
        /// Creates the IFM.
        /// </summary>
        /// <returns>Stream.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IFM")]
        protected virtual BusinessResult<Stream> CreateIFM()
        {
            // Copies Margin.X into the description's left margin when X is zero or more, so a
            // negative X leaves the description's own margin. A null description is passed on to
            // the static overload unchanged.
            if (TabularReportDescription != null)
            {
                if (Margin.X >= 0)
                {
                    TabularReportDescription.MarginLeft = Margin.X;
                }
            }

            return CreateIFM(TabularReportDescription);
        }

        /// <summary>
        /// Creates the data stream.
        /// </summary>
        /// <returns>the stream created.</returns>
        protected virtual Stream CreateDataStream()
        {
            return CreateDataStream(TabularReportDescription, _items);
        }

        /// <summary>
        /// Creates the IFM.
        /// </summary>
        /// <param name="tabularReportDescription">The table report description.</param>
        /// <returns>a new Stream</returns>
        internal static BusinessResult<Stream> CreateIFM(TabularReportDescription tabularReportDescription)
        {
            // Uses a new default RenderSettings rather than this manager's settings to produce the
            // layout stream.
            NativeRender nativeRender = new NativeRender(new RenderSettings());
            BusinessResult<Stream> businessResult = nativeRender.GetReportDescriptionStream(tabularReportDescription);
            // A successful result without a stream is turned into an error, so callers can rely on
            // IsSuccess meaning a non-null Value.
            if (businessResult.IsSuccess && businessResult.Value == null)
            {
                businessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.NonLocalizable, "Errors.PrepaIFMOfGridError");
            }

            return businessResult;
        }

        /// <summary>
        /// Creates the data stream.
        /// </summary>
        /// <param name="tabularReportDescription">The tabular report description.</param>
        /// <param name="itemsToReport">The items to report.</param>
        /// <returns>a new Stream</returns>
        internal static Stream CreateDataStream(TabularReportDescription tabularReportDescription, IList itemsToReport)
        {
            // Also guards against a null description, since GetColumnDescriptions throws
            // ArgumentNullException for it. A null item list throws when the foreach starts.
            ColumnDescriptionCollection columns = GetColumnDescriptions(tabularReportDescription);

            Stream result = new MemoryStream();
            DataContainer dataContainer = new DataContainer(result, columns);

            foreach (object itemToReport in itemsToReport)
            {
                // Skips the placeholder row that an editable WPF collection view adds for new
                // entries, so it never becomes a data row.
                if (itemToReport != CollectionView.NewItemPlaceholder)
                {
                    dataContainer.Append();

                    // Only the report columns are filled, by position; group-only columns and
                    // TotalsId are left unset in each row.
                    for (int i = 0; i < tabularReportDescription.Columns.Count; i++)
                    {
                        object value = GetDataSource(itemToReport, columns[i].ColumnName);

                        dataContainer[i] = value;
                    }

                    dataContainer.Post();
                }
            }

            // The MemoryStream is returned as written by DataContainer, and its position is not
            // reset here.
            return result;
        }

        /// <summary>
        /// Print report.
        /// </summary>
        /// <param name="printSettings">The settings.</param>
        /// <returns>True if the report is closed.</returns>
        public bool Print(PrintSettings printSettings = null)
        {
            // Preparation happens before the try block. Once inside it, FinalizeReport runs
            // whether rendering succeeds or throws.
            BusinessResult businessResult = PrepareReport();

            try
            {
                if (businessResult.IsSuccess)
                {
                    using (DocumentRender documentRender = CreateDocumentRender())
                    {
                        documentRender.RenderSettings.ApplySettings(RenderSettings);
                        if (printSettings != null)
                        {
                            businessResult = documentRender.Print(printSettings);
                        }
                        else
                        {
                            businessResult = documentRender.Print();
                        }
                    }
                }

                // Shows any violations to the user and returns true only when there are none,
                // covering both preparation and print failures.
                return AnalyzeResultReport(businessResult);
            }
            finally
            {
                FinalizeReport();
            }
        }

        /// <summary>
        /// Show report.
        /// </summary>
        /// <param name="previewSettings">The settings.</param>
        /// <returns>True if the report is closed.</returns>
        public bool Show(PreviewSettings previewSettings = null)
        {
            // No finally block is used here: the preview outlives this call, so the streams and
            // the directory are released by Show_HosterClosed instead.
            BusinessResult businessResult = PrepareReport();
            if (businessResult.IsSuccess)
            {
                using (DocumentRender documentRender = CreateDocumentRender())
                {
                    documentRender.RenderSettings.ApplySettings(RenderSettings);
                    // Subscribed before showing so the close callback cannot be missed. The
                    // handler removes itself unless the close is a refresh.
                    documentRender.HosterClosed += Show_HosterClosed;
                    // Reset on every call, so refreshing is enabled only when the current preview
                    // settings ask for it.
                    _canRenderRefreshShow = false;
                    if (previewSettings != null)
                    {
                        businessResult = documentRender.Show(previewSettings);
                        _canRenderRefreshShow = previewSettings.HasRenderRefreshShowAction;
                    }
                    else
                    {
                        businessResult = documentRender.Show();
                    }
                }
            }

            return AnalyzeResultReport(businessResult);
        }

        /// <summary>
        /// Runs when the preview window closes or is about to refresh; it always releases this
        /// run's streams and working directory.
        /// </summary>
        private void Show_HosterClosed(DocumentRender documentRenderOfHoster)
        {
            // Cleanup happens even during a refresh, because the next NeedReport calls
            // PrepareReport, which rebuilds the directory and both streams.
            FinalizeReport();
            // During a refresh the template streams are kept, because the next PrepareReport
            // merges them again, and the handler stays subscribed for the reopened preview.
            if (!documentRenderOfHoster.RefreshPreviewExecuting)
            {
                if (ReportMerger.Streams.ReportOfHighPage != null)
                {
                    ReportMerger.Streams.ReportOfHighPage.Dispose();
                }

                if (ReportMerger.Streams.ReportOfHighDoc != null)
                {
                    ReportMerger.Streams.ReportOfHighDoc.Dispose();
                }

                if (ReportMerger.Streams.ReportOfLowDoc != null)
                {
                    ReportMerger.Streams.ReportOfLowDoc.Dispose();
                }

                if (ReportMerger.Streams.ReportOfLowPage != null)
                {
                    ReportMerger.Streams.ReportOfLowPage.Dispose();
                }

                documentRenderOfHoster.HosterClosed -= Show_HosterClosed;
            }
        }

        /// <summary>
        /// Show report in the dialog.
        /// </summary>
        /// <param name="previewSettings">The settings.</param>
        /// <returns>True if the report is closed.</returns>
        public bool ShowDialog(PreviewSettings previewSettings = null)
        {
            // Same flow as Print, but the modal dialog returns only after it closes, so
            // FinalizeReport in finally is safe here.
            BusinessResult businessResult = PrepareReport();

            try
            {
                if (businessResult.IsSuccess)
                {
                    using (DocumentRender documentRender = CreateDocumentRender())
                    {
                        documentRender.RenderSettings.ApplySettings(RenderSettings);
                        if (previewSettings != null)
                        {
                            businessResult = documentRender.ShowDialog(previewSettings);
                        }
                        else
                        {
                            businessResult = documentRender.ShowDialog();
                        }
                    }
                }

                return AnalyzeResultReport(businessResult);
            }
            finally
            {
                FinalizeReport();
            }
        }

        /// <summary>
        /// Exports to PDF.
        /// </summary>
        /// <param name="exportPdfSettings">The settings.</param>
        /// <returns>True if the report was created.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PDF")]
        public bool ExportToPDF(ExportPdfSettings exportPdfSettings = null)
        {
            // The save dialog appears only when no target path is known. Cancelling returns false
            // before any preparation, so no temporary folder is created.
            if (exportPdfSettings == null || string.IsNullOrEmpty(exportPdfSettings.ExportFilePath))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog()
                {
                    DefaultExt = ".pdf",
                    Filter = "PDF documents (.pdf)|*.pdf"
                };

                // ShowDialog returns a nullable bool; both null and false count as a cancel.
                bool? r = saveFileDialog.ShowDialog();

                if (r == null || !r.Value)
                {
                    return false;
                }

                if (exportPdfSettings == null)
                {
                    exportPdfSettings = new ExportPdfSettings();
                }

                // The chosen path is written into the settings object, which is the caller's own
                // instance when one was passed.
                exportPdfSettings.ExportFilePath = saveFileDialog.FileName;
            }

            {
                // Preparation, export and cleanup follow the same pattern as Print, with
                // FinalizeReport always running once inside the try block.
                BusinessResult businessResult = PrepareReport();
                try
                {
                    if (businessResult.IsSuccess)
                    {
                        using (DocumentRender documentRender = CreateDocumentRender())
                        {
                            documentRender.RenderSettings.ApplySettings(RenderSettings);
                            businessResult = documentRender.ExportToPdf(exportPdfSettings);
                        }
                    }

                    return AnalyzeResultReport(businessResult);
                }
                finally
                {
                    FinalizeReport();
                }
            }
        }

        /// <summary>
        /// Same dialog and preparation flow as ExportToPDF, but for PNG. When splitting is allowed
        /// and the columns do not fit the page width, the export goes to several image files.
        /// </summary>
        internal bool ExportToImage(ExportImageSettings exportImageSettings = null, bool canMultipleReport = false)
        {
            if (exportImageSettings == null || string.IsNullOrEmpty(exportImageSettings.ExportFilePath))
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog()
                {
                    DefaultExt = ".png",
                    Filter = "PNG images (.png)|*.png"
                };

                bool? r = saveFileDialog.ShowDialog();

                if (r == null || !r.Value)
                {
                    return false;
                }

                if (exportImageSettings == null)
                {
                    exportImageSettings = new ExportImageSettings();
                }

                exportImageSettings.ExportFilePath = saveFileDialog.FileName;
            }

            {
                BusinessResult businessResult = PrepareReport();
                try
                {
                    if (businessResult.IsSuccess)
                    {
                        using (DocumentRender documentRender = CreateDocumentRender())
                        {
                            documentRender.RenderSettings.ApplySettings(RenderSettings);

                            // Splitting happens only when the caller allows it and
                            // CanMultipleReport finds at least one column that would cross the
                            // page width.
                            if (canMultipleReport && CanMultipleReport(documentRender))
                            {
                                businessResult = ExportToMultipleImage(documentRender, exportImageSettings);
                            }
                            else
                            {
                                businessResult = documentRender.ExportToImage(exportImageSettings);
                            }
                        }
                    }

                    return AnalyzeResultReport(businessResult);
                }
                finally
                {
                    FinalizeReport();
                }
            }
        }

        /// <summary>
        /// Exports the report as one image per page-wide slice of columns by editing the live
        /// column list, rebuilding the layout and exporting each slice. The full column list is
        /// restored at the end. Each slice's layout comes straight from CreateIFM and is not passed
        /// through MergeIfm.
        /// </summary>
        private BusinessResult ExportToMultipleImage(DocumentRender documentRender, ExportImageSettings exportImageSettings)
        {
            BusinessResult businessResult = new BusinessResult();
            PrinterSettings printerSettings = documentRender.RenderSettings.PrinterSettings;
            System.Printing.PrintTicket printTicket = printerSettings.PrintTicket;
            // When the printer settings carry no media size, the default print queue's user ticket
            // supplies the page.
            if (printTicket.PageMediaSize == null)
            {
                printTicket = System.Printing.LocalPrintServer.GetDefaultPrintQueue().UserPrintTicket;
            }

            // Usable width is the media width in portrait or reverse portrait and the media height
            // otherwise. If it is null, every width comparison is false and no split occurs.
            double? mediaSizeWidth = (printTicket.PageOrientation == System.Printing.PageOrientation.Portrait || printTicket.PageOrientation == System.Printing.PageOrientation.ReversePortrait)
                ? printTicket.PageMediaSize.Width
                : printTicket.PageMediaSize.Height;
            // Splits the target path at the last backslash into a folder that keeps its trailing
            // backslash and a bare file name.
            string exportDocPath = exportImageSettings.ExportFilePath.Substring(0, exportImageSettings.ExportFilePath.LastIndexOf('\\') + 1);
            string exportDocFileName = exportImageSettings.ExportFilePath.Remove(0, exportImageSettings.ExportFilePath.LastIndexOf('\\') + 1);
            List<TabularColumnReportDescription> listColumnReportDescription = TabularReportDescription.Columns.ToList();
            int indexFileName = 1;
            double sumReportLength = 0;
            for (int i = 0; i < listColumnReportDescription.Count; i++)
            {
                TabularColumnReportDescription columnReportDescription = listColumnReportDescription[i];
                // A column that would reach or pass the page width starts a new slice. Example:
                // widths 300, 300, 300 with a page width of 816: at i = 2 the sum is 600 + 300 =
                // 900, which is at least 816, so columns 0 and 1 form the first slice.
                if (sumReportLength + columnReportDescription.Width >= mediaSizeWidth)
                {
                    // The live list holds the columns from the current slice start to the end.
                    // Removing Count - i of them from the end leaves exactly the columns before i.
                    for (int j = listColumnReportDescription.Count - 1; j >= i; j--)
                    {
                        TabularReportDescription.Columns.RemoveAt(TabularReportDescription.Columns.Count - 1);
                    }

                    // The page number and an underscore go in before the extension, so
                    // "report.png" becomes "report1_.png". A file name without a dot makes Insert
                    // throw ArgumentOutOfRangeException.
                    string exportFileName = exportDocFileName.Insert(exportDocFileName.LastIndexOf('.'), indexFileName.ToString(CultureInfo.InvariantCulture) + "_");
                    if (_ifmStream != null)
                    {
                        _ifmStream.Dispose();
                    }

                    _ifmStream = null;
                    // The old layout is disposed and rebuilt for the reduced column set, because
                    // NeedReport serves whatever _ifmStream holds when ExportToImage runs.
                    BusinessResult<Stream> businessResultIfm = CreateIFM();
                    businessResult.Merge(businessResultIfm);

                    if (businessResultIfm.IsSuccess)
                    {
                        _ifmStream = businessResultIfm.Value;
                    }

                    if (_ifmStream != null)
                    {
                        exportImageSettings.ExportFilePath = exportDocPath + exportFileName;
                        BusinessResult businessResultDr = documentRender.ExportToImage(exportImageSettings);
                        businessResult.Merge(businessResultDr);
                        indexFileName += 1;
                        // After exporting a slice, the live list is reset to column i through the
                        // end, ready for the next slice.
                        for (int j = TabularReportDescription.Columns.Count - 1; j >= 0; j--)
                        {
                            TabularReportDescription.Columns.RemoveAt(j);
                        }

                        for (int j = i; j < listColumnReportDescription.Count; j++)
                        {
                            TabularReportDescription.Columns.Add(listColumnReportDescription[j]);
                        }
                    }

                    // The sum is reset and then the current column's width is added just below, so
                    // column i opens the new slice. In the example, the sum becomes 300 for column
                    // 2.
                    sumReportLength = 0;
                }

                sumReportLength += columnReportDescription.Width;
                // The last column always flushes the remaining slice under the current index. In
                // the example this writes column 2 to "report2_.png".
                if (i == listColumnReportDescription.Count - 1)
                {
                    string exportFileName = exportDocFileName.Insert(exportDocFileName.LastIndexOf('.'), indexFileName.ToString(CultureInfo.CurrentCulture) + "_");
                    if (_ifmStream != null)
                    {
                        _ifmStream.Dispose();
                    }

                    _ifmStream = null;
                    BusinessResult<Stream> businessResultIfm = CreateIFM();
                    businessResult.Merge(businessResultIfm);

                    if (businessResultIfm.IsSuccess)
                    {
                        _ifmStream = businessResultIfm.Value;
                    }

                    if (_ifmStream != null)
                    {
                        exportImageSettings.ExportFilePath = exportDocPath + exportFileName;
                        BusinessResult businessResultDr = documentRender.ExportToImage(exportImageSettings);
                        businessResult.Merge(businessResultDr);
                    }
                }
            }

            // Puts back every original column in order, so later exports see the full description.
            // ExportFilePath still holds the path of the last written slice.
            TabularReportDescription.Columns.Clear();
            foreach (TabularColumnReportDescription columnReportDescription in listColumnReportDescription)
            {
                TabularReportDescription.Columns.Add(columnReportDescription);
            }

            return businessResult;
        }

        /// <summary>
        /// Reports whether the columns overflow the page, using the same width rules as
        /// ExportToMultipleImage. Example: widths 300, 300, 300 on an 816-wide page return true at
        /// the third column, while a total below 816 returns false.
        /// </summary>
        private bool CanMultipleReport(DocumentRender documentRender)
        {
            System.Printing.PrintTicket printTicket = documentRender.RenderSettings.PrinterSettings.PrintTicket;

            if (printTicket.PageMediaSize == null)
            {
                printTicket = System.Printing.LocalPrintServer.GetDefaultPrintQueue().UserPrintTicket;
            }

            double? mediaSizeWidth = (printTicket.PageOrientation == System.Printing.PageOrientation.Portrait || printTicket.PageOrientation == System.Printing.PageOrientation.ReversePortrait)
                ? printTicket.PageMediaSize.Width
                : printTicket.PageMediaSize.Height;

            double sumReportLength = 0;
            foreach (TabularColumnReportDescription columnReportDescription in TabularReportDescription.Columns)
            {
                // Uses the same reach-or-exceed test as the splitting loop, so this method and the
                // split agree on whether at least two slices are needed.
                if (sumReportLength + columnReportDescription.Width >= mediaSizeWidth)
                {
                    return true;
                }

                sumReportLength += columnReportDescription.Width;
            }

            return false;
        }

        /// <summary>
        /// Gets the render settings.
        /// </summary>
        /// <value>
        /// The render settings.
        /// </value>
        public RenderSettings RenderSettings
        {
            get
            {
                return _renderSettings;
            }
        }

        /// <summary>
        /// Each output call gets a fresh renderer. The grid behavior's events are bound to this
        /// instance, so the renderer pulls the layout and data from the manager's current streams.
        /// </summary>
        private DocumentRender CreateDocumentRender()
        {
            DocumentRender result = new DocumentRender();
            result.RenderSettings.ApplySettings(RenderSettings);

            // NeedReport supplies the layout, NeedIterationData supplies the data rows, and
            // NeedDataTotal goes to a virtual hook that does nothing here.
            ExtendedDataGridRequestBehavior extendedDataGridRequestBehavior = new ExtendedDataGridRequestBehavior();
            extendedDataGridRequestBehavior.NeedReport += RequestBehavior_NeedReport;
            extendedDataGridRequestBehavior.NeedIterationData += RequestBehavior_NeedIterationData;
            extendedDataGridRequestBehavior.NeedDataTotal += RequestBehaviorNeedDataTotal;

            result.RequestBehaviors.Add(extendedDataGridRequestBehavior);

            // When extra behaviors are configured, the renderer switches to two render passes and
            // adds them after the grid behavior.
            if (ReportMerger.ReportBehaviors.Count > 0)
            {
                result.RenderSettings.RenderPassCount = RenderPassCount.Two;
                foreach (IRequestBehavior requestBehavior in ReportMerger.ReportBehaviors)
                {
                    result.RequestBehaviors.Add(requestBehavior);
                }
            }

            return result;
        }

        /// <summary>
        /// Called when the report need the iteration data.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NeedIterationDataEventArgs"/> instance containing the event data.</param>
        protected virtual void RequestBehaviorNeedDataTotal(object sender, NeedIterationDataEventArgs e)
        {
        }

        /// <summary>
        /// Any violation, whether from preparation or rendering, is shown to the user, and the
        /// method returns false.
        /// </summary>
        private static bool AnalyzeResultReport(BusinessResult businessResult)
        {
            bool isViolation = businessResult.HasViolations();
            if (isViolation)
            {
                UIBusinessResultHelper.ShowViolations(businessResult, false);
            }

            return !isViolation;
        }

        private void RequestBehavior_NeedReport(object sender, NeedReportEventArgs e)
        {
            // For a refreshable preview, the report is rebuilt from the current items before
            // answering. Its errors are added to the request's result instead of stopping the
            // answer.
            if (_canRenderRefreshShow)
            {
                e.BusinessResult.Merge(PrepareReport());
            }

            // The renderer gets its own MemoryStream copy, so _ifmStream stays open and is rewound
            // for the next request.
            MemoryStream memoryStream = new MemoryStream();
            _ifmStream.Seek(0, SeekOrigin.Begin);
            _ifmStream.CopyTo(memoryStream);

            memoryStream.Seek(0, SeekOrigin.Begin);
            e.ReportStream = memoryStream;

            // Every request reports the same fixed report name.
            e.ReportName = "ItemsSource";
        }

        private void RequestBehavior_NeedIterationData(object sender, NeedIterationDataEventArgs e)
        {
            // Each request gets a new reader over the one shared data stream, which must still be
            // open, so this has to happen before FinalizeReport.
            e.DataSource = new DataContainerReader(_dataStream, true);
        }

        #region Disposing

        /// <summary>
        /// Executed the first time <see cref="DisposableBase.Dispose()" /> is invoked.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Only the render settings are released here; the streams and the temporary folder are
            // released by FinalizeReport.
            RenderSettings.Dispose();
        }

        /// <summary>
        /// Executed the first time <see cref="DisposableBase.Dispose()" /> is invoked.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
        }
        #endregion
    }
}
