/*
 * Fetches document packages one at a time and holds a reader only for the current package. The
 * context returned by each package request is kept and passed to the next, and while it is
 * non-null more packages may follow. InternalNeedReport serves either the next report or a
 * requested index, loading another package when the current one cannot supply it.
 * DoNextPartialReportData is subscribed on the first load and loads the next package when a
 * report's data continues into it. InternalInitializeDocument must run first, because it creates
 * the logger used whenever a package arrives.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.IO.DocumentPackage;
using Lanlavik.Reporting.Data.IO.ReportData;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public sealed class PartialDocumentPackageRequestBehavior : DocumentPackageRequestBehaviorBase
    {
        #region Members

        /// <summary>
        /// Holds the continuation returned by the last package request. Null means no further
        /// package is expected, which IsDocumentCompleted relies on. It is cleared at the end of a
        /// document and at the start of a new pass.
        /// </summary>
        private ReportDataContext _context;

        private DocumentPackageLogger _documentPackageLogger;

        #endregion

        #region Methods

        #region Private Methods

        /// <summary>
        /// Replaces the current reader with one built from the next package. When a reader exists
        /// and no index is given, the start index is the current ReportIndex plus one, so a reader
        /// at 2 leads to one starting at 3. Without a reader the index stays -1, and Max raises it
        /// to 0.
        /// </summary>
        private void GetNextDocumentPackage(object sender, BusinessResult businessResult, int reportIndexNeed = -1)
        {
            var reportIndex = reportIndexNeed;
            var lastReportName = string.Empty;

            if (DocumentPackageReader != null)
            {
                if (reportIndexNeed == -1)
                {
                    reportIndex = DocumentPackageReader.ReportIndex + 1;
                }

                // The old package's last report name is handed to the new reader. Last() throws if
                // Reports is empty.
                lastReportName = DocumentPackageReader.Reports.Values.Last();
                DocumentPackageReader.Dispose();
                this.DocumentPackageReader = null;
            }

            // The request carries reportIndexNeed exactly as given, not the computed start index.
            var args = new NeedDocumentPackageEventArgs
            {
                Context = _context,
                ReportIndexNeed = reportIndexNeed
            };

            this.DoNeedDocumentPackage(sender, args);
            _context = args.Context;

            Stream packageStream = null;
            businessResult.Merge(args.BusinessResult);

            if (args.BusinessResult.IsSuccess && args.Package != null)
            {
                packageStream = args.Package.Stream;
                // Detaching the stream from the package before args is disposed keeps it available
                // for the new reader.
                args.Package.Stream = null;
            }

            // businessResult also holds earlier merges, so an earlier failure stops a reader from
            // being built even when this package arrived. DocumentPackageReader then stays null.
            if (packageStream != null && businessResult.IsSuccess)
            {
                this._documentPackageLogger.LogDocumentPackage(packageStream);
                this.DocumentPackageReader = new DocumentPackageReader(packageStream, Lanlavik.Math.Max(0, reportIndex), lastReportName);
            }

            args?.Dispose();
        }
        #endregion

        #region Protected Methods

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override void InternalNeedReport(object sender, NeedReportEventArgs e)
        {
            var lastReportName = string.Empty;

            if (this.DocumentPackageReader == null)
            {
                // Removing the handler before adding it keeps a single subscription if the first
                // package is loaded again.
                if (this.ReportDataRequestBehavior is ReportDataRequestBehavior)
                {
                    (this.ReportDataRequestBehavior as ReportDataRequestBehavior).NextPartReportData -= DoNextPartialReportData;
                    (this.ReportDataRequestBehavior as ReportDataRequestBehavior).NextPartReportData += DoNextPartialReportData;
                }

                // First document package is not loaded
                this.GetNextDocumentPackage(sender, e.BusinessResult, reportIndexNeed: -1);
            }
            else if (e.ForceReloadReport)
            {
                // force reload report
                lastReportName = string.Empty;
                this.GetNextDocumentPackage(sender, e.BusinessResult, reportIndexNeed: e.ReportIndexNeed);
            }
            else
            {
                lastReportName = this.DocumentPackageReader.ReportName;

                if (e.ReportIndexNeed < 0)
                {
                    // When reading in order, a new package is fetched only once this one has no
                    // more reports and a context says more may come.
                    if (!this.DocumentPackageReader.HasNextReport && _context != null)
                    {
                        this.GetNextDocumentPackage(sender, e.BusinessResult, reportIndexNeed: this.DocumentPackageReader.ReportIndex + 1);
                    }
                }
                else
                {
                    lastReportName = string.Empty; // force reload report

                    var reportName = string.Empty;

                    reportName = this.DocumentPackageReader.SpecificReportName(e.ReportIndexNeed);
                    // The index is not in this package. Another package is fetched if the reader
                    // still has reports or a context remains.
                    if (string.IsNullOrEmpty(reportName))
                    {
                        if (this.DocumentPackageReader.HasNextReport || _context != null)
                        {
                            this.GetNextDocumentPackage(sender, e.BusinessResult, reportIndexNeed: e.ReportIndexNeed);
                        }
                    }
                    else
                    {
                        var reportPath = Path.Combine(this.TempDirectory, reportName + ".xrd");
                        this.DocumentPackageReader.GetReportData(reportName, reportPath);

                        if (!File.Exists(reportPath))
                        {
                            this.GetNextDocumentPackage(sender, e.BusinessResult, reportIndexNeed: e.ReportIndexNeed);
                        }
                        else
                        {
                            BusinessResult<bool> businessResult = ReportDataReader.IsBeginReportDataFile(reportPath);
                            // When the extracted file does not begin a report data file, the
                            // package is reloaded for that index. The check's failure is merged
                            // only if the reload left the result successful, so an earlier error
                            // remains the reported one.
                            if (!businessResult.Value)
                            {
                                this.GetNextDocumentPackage(sender, e.BusinessResult, reportIndexNeed: e.ReportIndexNeed);

                                if (e.BusinessResult.IsSuccess && !businessResult.IsSuccess)
                                {
                                    // Refresh business result
                                    e.BusinessResult.Merge(businessResult);
                                }
                            }
                            else
                            {
                                e.BusinessResult.Merge(businessResult);
                            }
                        }
                    }
                }
            }

            if (this.DocumentPackageReader != null)
            {
                if (e.ReportIndexNeed < 0)
                {
                    e.ReportName = this.DocumentPackageReader.GetNextReportName();
                }
                else
                {
                    e.ReportName = this.DocumentPackageReader.SpecificReportName(e.ReportIndexNeed);
                }

                e.IsDocumentCompleted = this.IsDocumentCompleted();

                // If last report.
                while ((string.Equals(lastReportName, e.ReportName)) && ((string.IsNullOrEmpty(e.ReportName)) && (!e.IsDocumentCompleted)))
                {
                    // The enclosing loop runs only while the name is empty, equals lastReportName
                    // and the document is not complete. It takes the reader's next report if there
                    // is one. Otherwise it re-enters InternalNeedReport to load a further package
                    // while a context remains. Failing both, it ends with an empty name and a
                    // completed document.
                    if (this.DocumentPackageReader.HasNextReport)
                    {
                        e.ReportName = this.DocumentPackageReader.GetNextReportName();
                        e.IsDocumentCompleted = this.IsDocumentCompleted();
                    }
                    else if (_context != null)
                    {
                        InternalNeedReport(sender, e);
                    }
                    else
                    {
                        e.ReportName = string.Empty;
                        e.IsDocumentCompleted = true;
                    }
                }
            }
        }

        /// <summary>
        /// The document is complete only when this package has no further report and no context
        /// remains for another package.
        /// </summary>
        private bool IsDocumentCompleted()
        {
            return !this.DocumentPackageReader.HasNextReport && (_context == null);
        }

        protected override void InternalInitializeDocument(object sender, DocumentEventArgs e)
        {
            base.InternalInitializeDocument(sender, e);
            // The logger is created after base initialization and before any package is requested.
            _documentPackageLogger = new DocumentPackageLogger(new ReportParametersHelper(), "PartialDPRB_");
        }

        protected override void InternalFinalizeDocument(object sender, DocumentEventArgs e)
        {
            // Unsubscribing before base finalization stops further partial-data events from
            // reaching this behavior once the document ends.
            if (this.ReportDataRequestBehavior != null && this.ReportDataRequestBehavior is ReportDataRequestBehavior)
            {
                (this.ReportDataRequestBehavior as ReportDataRequestBehavior).NextPartReportData -= DoNextPartialReportData;
            }

            base.InternalFinalizeDocument(sender, e);
            _context = null;
        }

        protected override void InternalInitializeReport(object sender, ReportEventArgs e)
        {
            base.InternalInitializeReport(sender, e);
        }

        protected override void InternalFinalizeReport(object sender, ReportEventArgs e)
        {
            base.InternalFinalizeReport(sender, e);
        }

        protected override void InternalNewPassGeneration(object sender, NewPassGenerationForDPEventArgs e)
        {
            // Clearing the context before raising the event drops any continuation left over from
            // the previous pass.
            _context = null;
            this.DoNewPassGeneration(sender, e);
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs when a report's data continues in the next package, and DocumentPackageReader must
        /// already be set. The new package's first report must have the current report's name,
        /// otherwise ReportingDataException is thrown. A free temporary path is then chosen: if
        /// name.xrd and name_Part1.xrd both exist, name_Part2.xrd is used. That path becomes both
        /// e.ReportDataPath and ReportDataFilePath and receives the extracted data.
        /// </summary>
        private void DoNextPartialReportData(object sender, NextPartReportDataEventArgs e)
        {
            var currentReportName = this.DocumentPackageReader.ReportName;

            this.GetNextDocumentPackage(sender, e.BusinessResult, reportIndexNeed: -1);

            // If the fetch failed, no reader exists and e.ReportDataPath is left unchanged.
            if (this.DocumentPackageReader != null)
            {
                var newReportName = this.DocumentPackageReader.GetNextReportName();

                if (!string.Equals(currentReportName, newReportName))
                {
                    throw new ReportingDataException("The report of this next part of data's report was different!");
                }
                else if (!string.IsNullOrEmpty(newReportName))
                {
                    // This is reached only with a non-empty matching name; when both names are
                    // empty, nothing is extracted.
                    e.ReportDataPath = Path.Combine(this.TempDirectory, newReportName + ".xrd");

                    var ind = 0;
                    while (System.IO.File.Exists(e.ReportDataPath))
                    {
                        ind++;
                        e.ReportDataPath = Path.Combine(this.TempDirectory, string.Format(CultureInfo.InvariantCulture, "{0}_Part{1}{2}", newReportName, ind, ".xrd"));
                    }

                    this.ReportDataFilePath = e.ReportDataPath;
                    this.DocumentPackageReader.GetReportData(newReportName, this.ReportDataFilePath);
                }
            }
        }
        #endregion
        #endregion
    }
}
