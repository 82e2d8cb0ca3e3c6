/*
 * Loads every document package up front and serves report names from one combined reader. Packages
 * are requested in a loop until the returned context is null. Each successful package stream is
 * kept, while any failure discards all the streams collected so far. Afterwards, several streams
 * are merged into a temporary file, and a single stream is used as is. The reader is rebuilt only
 * when ForceReloadReport is set or no reader exists yet.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.IO.DocumentPackage;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
    public sealed class DocumentPackageRequestBehavior : DocumentPackageRequestBehaviorBase
    {
        protected override void InternalNeedReport(object sender, NeedReportEventArgs e)
        {
            // Forcing a reload drops the current reader, so the whole package set is requested
            // again.
            if (e.ForceReloadReport && DocumentPackageReader != null)
            {
                DocumentPackageReader.Dispose();
                DocumentPackageReader = null;
            }

            if (DocumentPackageReader == null)
            {
                Collection<Stream> streams = new Collection<Stream>();
                Stream mergedStream = null;

                try
                {
                    using (NeedDocumentPackageEventArgs args = new NeedDocumentPackageEventArgs())
                    {
                        args.ReportIndexNeed = e.ReportIndexNeed;

                        var documentPackageLogger = new DocumentPackageLogger(new ReportParametersHelper(), "DocumentPRB_");

                        // A non-null Context after a request means another package follows, so the
                        // loop repeats with the same args object.
                        do
                        {
                            DoNeedDocumentPackage(sender, args);
                            e.BusinessResult.Merge(args.BusinessResult);

                            if (args.BusinessResult.IsSuccess)
                            {
                                documentPackageLogger.LogDocumentPackage(args.Package.Stream);
                                streams.Add(args.Package.Stream);
                            }
                            else
                            {
                                // Clearing Context ends the loop at the first failure. The streams
                                // gathered so far are released so that no partial set gets merged.
                                args.Context = null;

                                for (int i = streams.Count - 1; i >= 0; i--)
                                {
                                    Stream stream = streams[i];
                                    streams.RemoveAt(i);
                                    stream.Dispose();
                                }
                            }

                            if (args.Package != null)
                            {
                                // The stream reference is cleared from the package before the
                                // package is disposed, which leaves the collected entry as the
                                // only reference this code holds.
                                args.Package.Stream = null;
                                args.Package.Dispose();
                            }

                            args.Package = null;
                        } while (args.Context != null);
                    }
                }
                finally
                {
                    // This runs even if a request throws. Two or more streams are merged into a
                    // new uniquely named file in TempDirectory and then disposed. A single stream
                    // becomes the reader's source directly. With no streams, mergedStream stays
                    // null and no reader is built.
                    if (streams.Count > 1)
                    {
                        mergedStream = new FileStream(Lanlavik.IO.FileUtils.GetUniqueFileName(TempDirectory, Guid.NewGuid()), FileMode.Create);
                        DocumentPackageMerger.MergePackages(streams, mergedStream, default(Lanlavik.IO.FileSetCompressionLevel));

                        for (int i = streams.Count - 1; i >= 0; i--)
                        {
                            var stream = streams[i];
                            streams.RemoveAt(i);
                            stream.Dispose();
                        }
                    }
                    else
                    {
                        if (streams.Count == 1)
                        {
                            mergedStream = streams[0];
                        }

                        streams.Clear();
                    }
                }

                if (mergedStream != null)
                {
                    DocumentPackageReader = new DocumentPackageReader(mergedStream, 0, string.Empty);
                }
            }

            if (DocumentPackageReader != null)
            {
                // A negative index walks the reports in order, while a non-negative one selects
                // that report directly. In both cases the document counts as completed when the
                // reader has no next report.
                if (e.ReportIndexNeed < 0)
                {
                    e.ReportName = DocumentPackageReader.GetNextReportName();
                    e.IsDocumentCompleted = !DocumentPackageReader.HasNextReport;
                }
                else
                {
                    e.ReportName = DocumentPackageReader.SpecificReportName(e.ReportIndexNeed);
                    e.IsDocumentCompleted = !DocumentPackageReader.HasNextReport;
                }
            }
        }
    }
}
