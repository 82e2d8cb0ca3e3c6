/*
 * Drives one report render run and relays the native renderer's callbacks to the registered
 * behaviors. Each public export, print or preview method calls DocumentInitialization, which
 * checks its preconditions, resets the run state and raises InitializeDocument and
 * InitializeReport on this object. The native adapter then calls back into the explicit IBehavior,
 * IRequestBehavior and IRenderBehavior members. Most of these forward to the BehaviorManager only
 * while the shared BusinessResult is successful, and each merges the reply into it. Per-report
 * resources such as background images, display formats and graphic styles are cached in properties
 * and reset at every InitializeReport. DocumentFinalization ends the run, except that a non-modal
 * Show leaves it open until disposal; the rest of the class backs the preview tab's contextual
 * ribbon with print, PDF, zoom, refresh and send-by-email commands sent to the hosting native
 * screen.
 */
#define CODE_ANALYSIS
namespace Lanlavik.Reporting.Rendering
{
    using System;
    using System.Collections.Generic;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.Messaging;
    using Lanlavik.Reporting.Data;
    using Lanlavik.Reporting.Data.Behaviors;
    using Lanlavik.Reporting.Data.Behaviors.Provide;
    using Lanlavik.Runtime.InteropServices;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Messaging;
    using Lanlavik.Rights;
    using Lanlavik.Reporting.Windows.Controls;
    using System.IO;
    using System.Windows;
    using Lanlavik.Progiciel.Data.Messaging;
    using Lanlavik.Windows.Messaging;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.ObjectModel;
    using Lanlavik.Diagnostics;
    using Request = Lanlavik.Reporting.Data.Behaviors.Request;

    /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="Documentation principale"]'/>
    public sealed class DocumentRender: MultiDisposableBase, IReportRendering, Request.IRequestBehavior, IBehavior, IRenderBehavior, IContextualRibbonProvider
    {
        /// <summary>
        /// Command words that WritePreviewNativeCommandArgs joins with '|' to build the argument
        /// string sent to the native preview screen. For example, PrintAllPage becomes
        /// "Print|AllPage", and ZoomFullWidth becomes "Zoom|FullWidth".
        /// </summary>
        private const string NativeCmdPrint = "Print";
        private const string NativeCmdPdf = "PdfExport";
        private const string NativeCmdrefresh = "Refresh";
        private const string NativeCmdZoom = "Zoom";
        /// <summary>
        /// Second segment of print and PDF commands, which selects the current page or all pages.
        /// </summary>
        private const string NativeParamCmd_Current = "CurrentPage";
        private const string NativeParamCmd_All = "AllPage";
        /// <summary>
        /// Second segment of zoom commands, which selects whole page, full width or real size.
        /// </summary>
        private const string NativeParamCmd_Page = "Page";
        private const string NativeParamCmd_Width = "FullWidth";
        private const string NativeParamCmd_Real = "RealSize";

        /// <summary>
        /// Holds the registered request and provide behaviors and receives every forwarded
        /// callback. It is assigned only in the constructor, so RequestBehaviors and
        /// ProvideBehaviors always return the same collections.
        /// </summary>
        private BehaviorManager _behaviorManager;
        /// <summary>
        /// Adapter to the native renderer. The constructor gives it a back-reference to this
        /// object, and DisposeManagedResources disposes it and sets the field to null, which is why
        /// FinalizeDocument checks it for null.
        /// </summary>
        private NativeRenderAdapter _nativeRender;
        /// <summary>
        /// True from the point DocumentInitialization passes its checks until the matching
        /// DocumentFinalization. It refuses a second run on the same instance, and it makes
        /// finalization raise FinalizeDocument at most once per run.
        /// </summary>
        private bool _RenderRunning;

        /// <summary>
        /// Stream of the current report as returned by NeedReport. When it is not null, NeedReport
        /// copies it to a temporary file and stores that file's path in
        /// RenderSettings.ReportFilePath.
        /// </summary>
        internal Stream ReportStream { get; set; }
        /// <summary>
        /// Background images keyed by index 1 or 2, filled by NeedBackground. Null means not yet
        /// loaded for the current report, and InitializeReport clears and nulls it before each
        /// report so that every report loads its own images.
        /// </summary>
        internal Dictionary<int, Stream> BackgroundImageStreams { get; set; }
        /// <summary>
        /// Per-report caches of display format styles, display format overloads and graphic styles.
        /// Null means not loaded. InitializeReport resets each one to null just before requesting
        /// it, because each Need handler only loads into an empty cache.
        /// </summary>
        internal List<Reporting.Data.ReportDescription.Graphic.DisplayFormatStyle> DisplayFormatStyles { get; set; }
        internal List<DisplayFormatOverload> DisplayFormatOverLoads { get; set; }
        internal Collection<Reporting.Data.ReportDescription.Graphic.GraphicStyle> GraphicStyles { get; set; }
        /// <summary>
        /// Tracks the adapter's EndOfReports flag. NeedReport sets it from IsDocumentCompleted, a
        /// failed InitializeReport forces it to true, and each DocumentInitialization resets it to
        /// false.
        /// </summary>
        private bool IsRenderDocumentCompleted { get; set; }
        /// <summary>
        /// Current generation pass, set to 1 at initialization and raised by NewPassGeneration.
        /// NeedTilesInfoField forwards only after this passes 1, unless the pass count is unknown.
        /// </summary>
        private int RenderPassNumber { get; set; }
        /// <summary>
        /// Package-writing behavior that is added to ProvideBehaviors for a single run when the
        /// report parameters ask for a package. DocumentFinalization removes it, disposes it and
        /// clears this field.
        /// </summary>
        private DocumentPackageProvideBehavior _logXdpRender { get; set; }
        /// <summary>
        /// One instance for the whole life of the object. SetIterationContextDescriptions refills
        /// it in place, and InitializeReport attaches it to each report's event args.
        /// </summary>
        private readonly Collection<Data.IterationContextDescription> _iterationContextDescriptions = new Collection<IterationContextDescription>();

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="IterationContextDescriptions"]'/>
        public Collection<IterationContextDescription> IterationContextDescriptions
        {
            get
            {
                return this._iterationContextDescriptions;
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="SetIterationContextDescriptions"]'/>
        public void SetIterationContextDescriptions(Collection<IterationContextDescription> iterationContextDescriptions)
        {
            // A null argument is rejected before the existing list is cleared, so a refused call
            // leaves the current descriptions untouched.
            if (iterationContextDescriptions == null)
            {
                throw new ArgumentNullException("iterationContextDescriptions");
            }

            // The contents are copied instead of the collection being replaced, so the field keeps
            // its identity and later changes to the caller's collection do not reach it. An empty
            // argument leaves the list empty.
            IterationContextDescriptions.Clear();

            foreach (var iterationContextDescription in iterationContextDescriptions)
            {
                IterationContextDescriptions.Add(iterationContextDescription);
            }
        }

        /// <summary>
        /// Running result for the whole render, merged into by every callback. While it is not
        /// successful, the data callbacks stop forwarding and blank their outputs.
        /// DocumentInitialization replaces it with a fresh instance, and so does the send-by-email
        /// command.
        /// </summary>
        internal BusinessResult BusinessResult { get; set; }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/DocumentRender()'/>
        public DocumentRender():
            this(new NativeRenderAdapter())
        {
        }

        //
        // Constructor for unit testing.
        //
        internal DocumentRender(NativeRenderAdapter renderAdapter)
        {
            // The adapter is mandatory because all rendering and the callback link go through it.
            // The public constructor supplies a new one.
            if (renderAdapter == null)
            {
                throw new ArgumentNullException("renderAdapter", "The adapter to native world must be given.");
            }

            // Creates the manager behind RequestBehaviors and ProvideBehaviors, and the render
            // settings that the ribbon commands and disposal read.
            this._behaviorManager = new BehaviorManager();
            RenderSettings = new RenderSettings();

            this._nativeRender = renderAdapter;
            // Gives the adapter its back-reference so the native side can raise the behavior
            // callbacks implemented below on this instance.
            this._nativeRender.SetDocumenRender(this);
            // Preview starts as modal. Only Show switches it off, and DisposeManagedResources
            // finalizes the run only in the non-modal case.
            PreviewSettings.ModalPreview = true;
            BusinessResult = new BusinessResult();
            // No background images exist until NeedBackground runs during InitializeReport.
            BackgroundImageStreams = null;
            this._RenderRunning = false;
        }

        void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
        {
            // Each callback below rejects a null event args with a ReportingRenderException before
            // it touches any state.
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"InitializeDocument\").");
            }
            // The adapter stacks are reset before the behaviors start the document, and
            // FinalizeDocument resets them again after the behaviors end it.
            this._nativeRender.InitializeStacks();
            this._behaviorManager.InitializeDocument(sender, e);
            // Merged after forwarding, so a failure from any behavior at document start stops the
            // later data callbacks from forwarding.
            BusinessResult.Merge(e.BusinessResult);
        }

        void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"FinalizeDocument\").");
            }
            // Forwarding is not gated on BusinessResult, so behaviors receive document
            // finalization even after a failed run.
            this._behaviorManager.FinalizeDocument(sender, e);
            BusinessResult.Merge(e.BusinessResult);

            // DisposeManagedResources sets the adapter field to null, so it is checked here before
            // the stacks are reset.
            if (this._nativeRender != null)
            {
                this._nativeRender.InitializeStacks();
            }
        }

        void IBehavior.InitializeReport(object sender, ReportEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"InitializeReport\").");
            }

            // An empty ReportId means no report has been requested yet in this pass.
            // DocumentInitialization sets it to null, and NewPassGeneration empties it for passes
            // after the first, so in both cases the next report is fetched through NeedReport.
            if (string.IsNullOrEmpty(this.ReportId))
            {
                Request.NeedReportEventArgs rae = new Request.NeedReportEventArgs(-1, false);
                ((Request.IRequestBehavior)this).NeedReport(this, rae);

                // Only a successful request updates the end-of-reports flags and passes the chosen
                // report name back in e. On failure the name is left as it was, and the failure
                // block at the end of this method empties it.
                if (rae.BusinessResult.IsSuccess)
                {
                    this._nativeRender.EndOfReports = rae.IsDocumentCompleted;
                    IsRenderDocumentCompleted = rae.IsDocumentCompleted;
                    e.ReportName = rae.ReportName;
                }
            }

            // Iteration context descriptions are attached before the behaviors see the report, so
            // they can read them during InitializeReport.
            e.SetIterationContextDescriptions(IterationContextDescriptions);

            // Behaviors receive InitializeReport only while the run is still successful. The merge
            // below runs either way, so any result already set on e is kept.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.InitializeReport(sender, e);
            }
            
            BusinessResult.Merge(e.BusinessResult);

            // Each per-report cache is cleared and nulled before its request, because the Need
            // handlers only load when their cache is null. Without this reset, a second report
            // would keep the first report's images and styles.
            if (BackgroundImageStreams != null)
            {
                BackgroundImageStreams.Clear();
            }
            BackgroundImageStreams = null;
            if (BusinessResult.IsSuccess)
            {
                // NeedBackground fills BackgroundImageStreams itself, so the args object is not
                // read again here.
                var bae = new Request.NeedBackgroundEventArgs();
                ((Request.IRequestBehavior)this).NeedBackground(this, bae);
            }

            DisplayFormatStyles = null;
            if (BusinessResult.IsSuccess)
            {
                var dfsae = new Request.NeedDisplayFormatStyleEventArgs();
                ((Request.IRequestBehavior)this).NeedDisplayFormatStyles(this, dfsae);
            }

            DisplayFormatOverLoads = null;
            if (BusinessResult.IsSuccess)
            {
                var dfoe = new Request.NeedDisplayFormatOverLoadEventArgs();
                ((Request.IRequestBehavior)this).NeedDisplayFormatOverload(this, dfoe);
            }

            GraphicStyles = null;
            if (BusinessResult.IsSuccess)
            {
                var nge = new Request.NeedGraphicStyleEventArgs();
                ((Request.IRequestBehavior)this).NeedGraphicStyles(this, nge);
            }

            // Any failure up to this point ends the document. The adapter is told there are no
            // more reports and the report name is emptied, for example after NeedReport or a style
            // request has failed.
            if (!BusinessResult.IsSuccess)
            {
                this._nativeRender.EndOfReports = true;
                IsRenderDocumentCompleted = true;
                e.ReportName = string.Empty;
            }
        }

        void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"FinalizeReport\").");
            }
            // Like FinalizeDocument, this is forwarded whatever the running result is, and then
            // merged.
            this._behaviorManager.FinalizeReport(sender, e);
            BusinessResult.Merge(e.BusinessResult);
        }

        void Request.IRequestBehavior.NeedReport(object sender, Request.NeedReportEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedReport\").");
            }

            // The behaviors are asked for the next report only while the run is successful. The
            // merge runs either way.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedReport(sender, e);
            }
            BusinessResult.Merge(e.BusinessResult);

            // On failure the identity and stream are cleared, so the stream check below takes the
            // no-report branch and empties both the returned name and the file path.
            if (!BusinessResult.IsSuccess)
            {
                this.ReportId = string.Empty;
                this.ReportStream = null;
            }
            else
            {
                this.ReportId = e.ReportName;
                this.ReportStream = e.ReportStream;
            }

            // A report stream is written to a temporary file through the adapter, and that file's
            // path is stored in RenderSettings.ReportFilePath.
            if (this.ReportStream != null)
            {
                RenderSettings.ReportFilePath = _nativeRender.CreateTempFileFromStream(this.ReportStream);
                ReportParametersHelper helper = new ReportParametersHelper();
                // When logging is on, a copy is kept in the log directory that
                // DocumentInitialization set under the same flag. The copy is named from the count
                // of existing .ifm files plus one, padded to three digits, followed by the report
                // id. With 4 such files and id R, the copy is 005_R.ifm. ChangeExtension replaces
                // anything after a dot in the id, so id a.b gives 005_a.ifm.
                if (helper.DoWriteLog2)
                {
                    string[] files = Directory.GetFiles(RenderSettings.ReportLogDirectoryPath, "*.ifm");
                    File.Copy(RenderSettings.ReportFilePath,
                              Path.Combine(RenderSettings.ReportLogDirectoryPath,
                                           Path.ChangeExtension(
                                                string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:000}_{1}",
                                                              files.Length + 1, ReportId),
                                                ".ifm")));
                }
            }
            else
            {
                // Without a stream there is nothing to render, so the name handed back and the
                // file path are both cleared.
                e.ReportName = string.Empty;
                RenderSettings.ReportFilePath = null;
            }
        }

        void Request.IRequestBehavior.NeedUniqueFieldsData(object sender, Request.NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedUniqueFieldsData\").");
            }

            // Forwarded only while successful. Here the merge sits inside the check, so a run that
            // has already failed merges nothing from this call.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedUniqueFieldsData(sender, e);
                BusinessResult.Merge(e.BusinessResult);
            }

            // After any failure, whether earlier or from this call, every requested field value is
            // set to null, so the renderer receives no values from a failed run.
            if (!BusinessResult.IsSuccess)
            {
                foreach (var item in e.FieldsData)
                {
                    item.Value = null;
                }
            }
        }

        void Request.IRequestBehavior.NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedTilesInfoField\").");
            }

            // Tile info is forwarded only after the first pass, or on any pass when the pass count
            // is unknown. With a known count, pass 1 gets nothing from the behaviors. Unlike the
            // other data callbacks, nothing is blanked here on failure.
            if ((this.RenderPassNumber > 1) || (RenderSettings.RenderPassCount == RenderPassCount.Unknown))
            {
                if (BusinessResult.IsSuccess)
                {
                    this._behaviorManager.NeedTilesInfoField(sender, e);
                    BusinessResult.Merge(e.BusinessResult);
                }
            }
        }

        void Request.IRequestBehavior.NeedTileDataField(object sender, NeedTileDataFieldEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedTileDataField\").");
            }
            // Same gating as the field callbacks. The tile name and value are the outputs that get
            // nulled when the run is not successful.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedTileDataField(sender, e);
                BusinessResult.Merge(e.BusinessResult);
            }

            // Both outputs are cleared together, so a failed run never yields a tile name without
            // a value.
            if (!BusinessResult.IsSuccess)
            {
                e.TileName = null;
                e.TileValue = null;
            }
        }

        void Request.IRequestBehavior.NeedDetailFieldsData(object sender, Request.NeedDetailFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedDetailFieldsData\").");
            }
            // Forwarded and merged only while successful, like NeedUniqueFieldsData.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedDetailFieldsData(sender, e);
                BusinessResult.Merge(e.BusinessResult);
            }

            // Every detail field value is set to null once the run has failed, including when the
            // failure came from this very call.
            if (!BusinessResult.IsSuccess)
            {
                foreach (var item in e.FieldsData)
                {
                    item.Value = null;
                }
            }
        }

        void Request.IRequestBehavior.NeedIterationOccurrenceData(object sender, Request.NeedIterationOccurrenceDataEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedIterationOccurrenceData\").");
            }
            // The occurrence request goes to the behaviors only while the run is still successful.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedIterationOccurrenceData(sender, e);
                BusinessResult.Merge(e.BusinessResult);
            }

            // On failure the occurrence is marked absent, and both field collections and the
            // result iteration are cleared. Unlike the array and detail handlers, either field
            // collection may be null here, so each one is checked before the loop.
            if (!BusinessResult.IsSuccess)
            {
                e.IsOccurrenceExist = false;
                if (e.FieldsData != null)
                {
                    foreach (var item in e.FieldsData)
                    {
                        item.Value = null;
                    }
                }
                e.ResultIteration = null;
                if (e.ResultFieldsData != null)
                {
                    foreach (var item in e.ResultFieldsData)
                    {
                        item.Value = null;
                    }
                }
            }
        }

        void Request.IRequestBehavior.NeedArrayOccurrenceData(object sender, Request.NeedArrayOccurrenceDataEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedArrayOccurrenceData\").");
            }
            // Forwarded and merged only while successful.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedArrayOccurrenceData(sender, e);
                BusinessResult.Merge(e.BusinessResult);
            }

            // On failure the array occurrence is reported as absent and each field value is
            // nulled, so the renderer stops iterating without reading stale values.
            if (!BusinessResult.IsSuccess)
            {
                e.IsOccurrenceExist = false;
                foreach (var item in e.FieldsData)
                {
                    item.Value = null;
                }
            }
        }

        void Request.IRequestBehavior.NeedDetailOccurrenceData(object sender, Request.NeedDetailOccurrenceDataEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedDetailOccurrenceData\").");
            }
            // Forwarded and merged only while successful.
            if (BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedDetailOccurrenceData(sender, e);
                BusinessResult.Merge(e.BusinessResult);
            }

            // Same failure handling as the array occurrence callback: the occurrence is absent and
            // all field values are null.
            if (!BusinessResult.IsSuccess)
            {
                e.IsOccurrenceExist = false;
                foreach (var item in e.FieldsData)
                {
                    item.Value = null;
                }
            }
        }

        void Request.IRequestBehavior.NeedDisplayFormatStyles(object sender, Request.NeedDisplayFormatStyleEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedDisplayFormatStyles\").");
            }

            // Loads only when the cache is empty and the run is successful. A second call for the
            // same report, or any call after a failure, takes the else branch and nulls the cache
            // instead of keeping it.
            if ((DisplayFormatStyles == null) && BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedDisplayFormatStyles(sender, e);
                BusinessResult.Merge(e.BusinessResult);
                // The cache is filled only when this call succeeded, so a failed request leaves it
                // null for the rest of the report.
                if (e.BusinessResult.IsSuccess)
                {
                    // The styles are copied into a new list, so later changes to the event's
                    // collection do not affect the cache.
                    DisplayFormatStyles = new List<Reporting.Data.ReportDescription.Graphic.DisplayFormatStyle>(e.DisplayFormatStyles);
                }
            }
            else
            {
                DisplayFormatStyles = null;
            }
        }

        void Request.IRequestBehavior.NeedDisplayFormatOverload(object sender, Request.NeedDisplayFormatOverLoadEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedDisplayFormatOverload\").");
            }
            // Same load-once rule as NeedDisplayFormatStyles: load into an empty cache while
            // successful, otherwise null the cache.
            if ((DisplayFormatOverLoads == null) && BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedDisplayFormatOverload(sender, e);
                BusinessResult.Merge(e.BusinessResult);

                if (e.BusinessResult.IsSuccess)
                {
                    // Copied into a new list, like the display format styles.
                    DisplayFormatOverLoads = new List<DisplayFormatOverload>(e.DisplayFormatOverloads);
                }
            }
            else
            {
                DisplayFormatOverLoads = null;
            }
        }

        void Request.IRequestBehavior.NeedGraphicStyles(object sender, Request.NeedGraphicStyleEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedGraphicStyles\").");
            }

            // Same load-once rule as the two format caches.
            if ((GraphicStyles == null) && BusinessResult.IsSuccess)
            {
                this._behaviorManager.NeedGraphicStyles(sender, e);
                BusinessResult.Merge(e.BusinessResult);

                if (e.BusinessResult.IsSuccess)
                {
                    // Unlike the two format lists, the collection from the event is kept as it is,
                    // not copied, so later changes to it are visible through GraphicStyles.
                    GraphicStyles = e.GraphicStyles;
                }
            }
            else
            {
                GraphicStyles = null;
            }
        }

        void Request.IRequestBehavior.NeedBackground(object sender, Request.NeedBackgroundEventArgs e)
        {
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NeedBackground\").");
            }

            // Loads at most two images for the current report: index 1 first, then index 2 only if
            // the behaviors set HasNextImage. The dictionary is created before the first request,
            // so even an empty result leaves the cache non-null and marks it as loaded.
            if ((BackgroundImageStreams == null) && BusinessResult.IsSuccess)
            {
                BackgroundImageStreams = new Dictionary<int, Stream>();
                e.ImageIndex = 1;
                this._behaviorManager.NeedBackground(sender, e);
                BusinessResult.Merge(e.BusinessResult);
                // A null stream is skipped, so a report with no background leaves the dictionary
                // empty instead of holding a null entry.
                if ((e.BusinessResult.IsSuccess) && (e.ImageStream != null))
                {
                    BackgroundImageStreams.Add(e.ImageIndex, e.ImageStream);
                }
                // HasNextImage is read without checking the first result, and the second request
                // is forwarded without a success check. The merge after it still records that
                // request's outcome.
                if (e.HasNextImage)
                {
                    e.ImageIndex = 2;
                    // The same args object is reused, so the stream and flag are reset first.
                    // Otherwise the first image or flag would be read again as the second reply.
                    e.ImageStream = null;
                    e.HasNextImage = false;
                    this._behaviorManager.NeedBackground(sender, e);
                    BusinessResult.Merge(e.BusinessResult);
                    if ((e.BusinessResult.IsSuccess) && (e.ImageStream != null))
                    {
                        BackgroundImageStreams.Add(e.ImageIndex, e.ImageStream);
                    }
                }
            }
            else
            {
                // A call that finds the images already loaded, or that arrives after a failure,
                // discards them instead of loading.
                if (BackgroundImageStreams != null)
                {
                    BackgroundImageStreams.Clear();
                }
                BackgroundImageStreams = null;
            }

        }

        void IRenderBehavior.FormNotGenerated(object sender, FormNotGeneratedEventArgs e)
        {
            if (this._behaviorManager == null)
            {
                throw new ReportingRenderException("The manager of behavior can't be null.");
            }
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"FormNotGenerated\").");
            }
            // The render callbacks, from here down to ReportLoaded, forward whatever the running
            // result is, then merge the reply.
            this._behaviorManager.FormNotGenerated(sender, e);
            BusinessResult.Merge(e.BusinessResult);
            // After forwarding, the contextual ribbon provider that Show registers is cleared.
            UserControlInterop.SetContextualRubanProvider(null);
        }

        void IRenderBehavior.NewPassGeneration(object sender, NewPassGenerationEventArgs e)
        {
            if (this._behaviorManager == null)
            {
                throw new ReportingRenderException("The manager of behavior can't be null.");
            }
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"NewPassGeneration\").");
            }
            // Passes must not go backwards. A number equal to the current one is accepted, so pass
            // 1 right after initialization, which set RenderPassNumber to 1, passes this check.
            if (e.PassNumber < this.RenderPassNumber)
            {
                throw new ReportingRenderException("The render pass of generation is incorrect.");
            }
            this._behaviorManager.NewPassGeneration(sender, e);
            BusinessResult.Merge(e.BusinessResult);
            // The pass number advances only when the behaviors replied with success. A failed pass
            // 2 leaves RenderPassNumber at 1, so tile info stays gated.
            if (e.BusinessResult.IsSuccess)
            {
                this.RenderPassNumber = e.PassNumber;
            }
            // From the second pass on, ReportId is emptied. The next InitializeReport therefore
            // sees an empty id and requests a report through NeedReport again.
            if (e.PassNumber > 1)
            {
                this.ReportId = string.Empty;
            }
        }

        void IRenderBehavior.GenerationStep(object sender, GenerationStepEventArgs e)
        {
            if (this._behaviorManager == null)
            {
                throw new ReportingRenderException("The manager of behavior can't be null.");
            }
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"GenerationStep\").");
            }
            // A plain relay: no success gate and no outputs to blank.
            this._behaviorManager.GenerationStep(sender, e);
            BusinessResult.Merge(e.BusinessResult);
        }

        void IRenderBehavior.ProvidePageNumber(object sender, ProvidePageNumberEventArgs e)
        {
            if (this._behaviorManager == null)
            {
                throw new ReportingRenderException("The manager of behavior can't be null.");
            }
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"ProvidePageNumber\").");
            }
            // A plain relay, like GenerationStep.
            this._behaviorManager.ProvidePageNumber(sender, e);
            BusinessResult.Merge(e.BusinessResult);
        }

        void IRenderBehavior.ReportLoaded(object sender, ReportLoadedEventArgs e)
        {
            if (this._behaviorManager == null)
            {
                throw new ReportingRenderException("The manager of behavior can't be null.");
            }
            if (e == null)
            {
                throw new ReportingRenderException("An event must be received the informations about this event (\"ReportLoaded\").");
            }
            // A plain relay, like GenerationStep.
            this._behaviorManager.ReportLoaded(sender, e);
            BusinessResult.Merge(e.BusinessResult);
        }


        internal void NeedExportFilePath(object sender, Rendering.NeedExportFilePathEventArgs e)
        {
            // These internal relays pass adapter notifications to the settings objects instead of
            // to the behavior manager, and none of them touch BusinessResult.
            ExportSettings.DoNeedNextExportFilePath(sender, e);
        }

        internal void ComponentGenerated(object sender, ComponentGeneratedEventArgs e)
        {
            // Goes to RenderSettings, which DisposeManagedResources sets to null.
            RenderSettings.DoComponentGenerated(sender, e);
        }

        internal void SynchronizeReport(object sender, SynchronizeReportEventArgs e)
        {
            // Goes to PreviewSettings, which Show and ShowDialog replace with their argument, so
            // it reaches the settings of the last preview started.
            PreviewSettings.DoSynchronizeReport(sender, e);
        }

        internal void FormAddTitleBookMark(object sender, FormAddTitleBookMarkEventArgs e)
        {
            // Goes to ExportSettings.ExportPdfSettings, the same object that ExportToPdf
            // overwrites with its argument before exporting.
            ExportSettings.ExportPdfSettings.DoFormAddTitleBookMark(sender, e);
        }
        /// <summary>
        /// Fonction permettant d'initialiser le rapport pour lancer un rendering.
        /// </summary>
        internal void DocumentInitialization()
        {
            // A second start on the same instance is refused while a run is open. This includes a
            // non-modal Show that has not yet been disposed, because it leaves _RenderRunning set.
            if (this._RenderRunning)
            {
                throw new ReportingRenderException("A report's render is already in progress. Wait for it to finish to start a new.");
            }

            // Both this check and the one above run before any state is reset, so a refused start
            // leaves the previous run's BusinessResult and pass number as they were.
            if (RequestBehaviors.Count == 0)
            {
                throw new InvalidOperationException("At least one RequestBehavior must be added.");
            }

            System.Drawing.Printing.PrinterSettings printerSettings = null;

            // Creating PrinterSettings reads the system default printer. Any exception is wrapped
            // in a ReportingRenderException, with the original kept as the inner exception.
            try
            {
                printerSettings = new System.Drawing.Printing.PrinterSettings();
            }
            catch (Exception e)
            {
                throw new ReportingRenderException("The control of default printer of the system was crached.", e);
            }

            // This check runs for every public output method, so even PDF, text, XML, image and
            // RTF exports fail without a valid default printer.
            if (printerSettings == null || !printerSettings.IsValid)
            {
                throw new ReportingRenderException("A default printer must be selected on the system.");
            }

            // Run state is reset only after all the checks have passed: not completed, pass 1, and
            // a fresh BusinessResult.
            IsRenderDocumentCompleted = false;
            this.RenderPassNumber = 1;
            BusinessResult = new BusinessResult();
            ReportParametersHelper helper = new ReportParametersHelper();
            // The log directory is set only when logging is on. NeedReport copies each report file
            // there under the same flag.
            if (helper.DoWriteLog2)
            {
                RenderSettings.ReportLogDirectoryPath = helper.ReportLogDirectoryPath;
            }
            // The package behavior is created for this run and appended to ProvideBehaviors.
            // DocumentFinalization removes it, so these behaviors do not build up across runs.
            if (helper.DoWriteReportPackage)
            {
                this._logXdpRender = new DocumentPackageProvideBehavior(
                    HowManyReportsPerPackage.One, helper.WritePackagePath);
                ProvideBehaviors.Add(this._logXdpRender);
            }

            // Set before the events are raised, so that DocumentFinalization in the catch sees a
            // running render and raises FinalizeDocument.
            this._RenderRunning = true;
            try
            {
                ((IBehavior)this).InitializeDocument(this, new DocumentEventArgs());
                // ReportId is nulled so that InitializeReport always requests the first report
                // through NeedReport.
                this.ReportId = null;
                ((IBehavior)this).InitializeReport(this, new ReportEventArgs());
            }
            catch
            {
                // Any exception from the two events finalizes the run before being rethrown. This
                // clears _RenderRunning so the instance can start again.
                this.DocumentFinalization();
                throw;
            }
        }

        /// <summary>
        /// Fonction permettant de finaliser le rapport pour stopper le rendering
        /// </summary>
        internal void DocumentFinalization()
        {
            // FinalizeDocument is raised only for a running render, so a repeated call, such as
            // disposal after a run already finalized, does not raise it again.
            if (this._RenderRunning)
            {
                ((IBehavior)this).FinalizeDocument(this, new DocumentEventArgs());
                this._RenderRunning = false;
            }
            // The package behavior is removed and disposed whether or not a run was active. The
            // field is then cleared, so a repeated call does nothing here.
            if (this._logXdpRender != null)
            {
                ProvideBehaviors.Remove(this._logXdpRender);
                this._logXdpRender.Dispose();
            }
            this._logXdpRender = null;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="ReportId"]'/>
        public string ReportId { get; private set; }

        /// <summary>
        /// Created on first access and never replaced, since the property has no setter. The export
        /// methods store their settings argument inside it.
        /// </summary>
        private ExportSettings _exportSettings;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="ExportSettings"]'/>
        public ExportSettings ExportSettings
        {
            get
            {
                // Lazy creation means the parameterless export overloads always have a settings
                // holder to read from.
                if (this._exportSettings == null)
                {
                    this._exportSettings = new ExportSettings();
                }
                return this._exportSettings;
            }
        }

        /// <summary>
        /// Created on first access, but Show and ShowDialog replace it with their argument. The
        /// modal flag read at disposal therefore belongs to the last preview started.
        /// </summary>
        private PreviewSettings _previewSettings;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PreviewSettings"]'/>
        public PreviewSettings PreviewSettings
        {
            get
            {
                if (this._previewSettings == null)
                {
                    this._previewSettings = new PreviewSettings();
                }
                return this._previewSettings;
            }
            internal set
            {
                this._previewSettings = value;
            }
        }

        /// <summary>
        /// Created on first access. Print replaces it with its argument, so the parameterless Print
        /// reuses the settings of the last call.
        /// </summary>
        private PrintSettings _printSettings;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PrintSettings"]'/>
        public PrintSettings PrintSettings
        {
            get
            {
                if (this._printSettings == null)
                {
                    this._printSettings = new PrintSettings();
                }
                return this._printSettings;
            }
            internal set
            {
                this._printSettings = value;
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="RequestBehaviors"]'/>
         public Collection<Request.IRequestBehavior> RequestBehaviors
        {
            get
            {
                // Returns the manager's own collection, so behaviors added here are the ones the
                // forwarding callbacks reach. DocumentInitialization requires at least one.
                return this._behaviorManager.RequestBehaviors;
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="ProvideBehaviors"]'/>
        public Collection<IProvideBehavior> ProvideBehaviors
        {
            get
            {
                // Also the manager's own collection. DocumentInitialization may append the package
                // behavior to it for the length of a run.
                return this._behaviorManager.ProvideBehaviors;
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="RenderSettings"]'/>
        public RenderSettings RenderSettings { get; private set; }
        #region Interface IDocumentRender
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToPdf(ExportPdfSettings)'/>
        public BusinessResult ExportToPdf(ExportPdfSettings settings)
        {
            // Initialization runs outside the try and finalizes itself when it throws after starting.
            // Once it returns, the finally always ends the render. The same pattern is used by
            // every export, print and preview method below.
            this.DocumentInitialization();
            try
            {
                // The export runs only when initialization left the run successful. Otherwise the
                // result with initialization's errors is returned after finalization.
                if (BusinessResult.IsSuccess)
                {
                    // The argument is stored before exporting, so the parameterless overload
                    // reuses it, and FormAddTitleBookMark reaches this same object.
                    this.ExportSettings.ExportPdfSettings = settings;
                    var exportResult = this._nativeRender.ExportToPdf(settings);
                    // A null result from the adapter is ignored rather than merged, so the
                    // returned result then reflects only the callbacks.
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                this.DocumentFinalization();
            }
            return BusinessResult;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToPdf()'/>
        public BusinessResult ExportToPdf()
        {
            // Exports with the PDF settings currently stored in ExportSettings, which the overload
            // with an argument overwrites.
            return ExportToPdf(this.ExportSettings.ExportPdfSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToTxt(ExportTxtSettings)'/>
        public BusinessResult ExportToTxt(ExportTxtSettings settings)
        {
            // Same initialize, export and finalize sequence as ExportToPdf, with the text settings
            // stored and exported.
            this.DocumentInitialization();
            try
            {
                if (BusinessResult.IsSuccess)
                {
                    this.ExportSettings.ExportTxtSettings = settings;
                    var exportResult = this._nativeRender.ExportToTxt(settings);
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                this.DocumentFinalization();
            }
            return BusinessResult;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToTxt()'/>
        public BusinessResult ExportToTxt()
        {
            // Reuses the text settings stored by the last ExportToTxt call.
            return ExportToTxt(this.ExportSettings.ExportTxtSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToXml(ExportXmlSettings)'/>
        public BusinessResult ExportToXml(ExportXmlSettings settings)
        {
            // Same sequence as ExportToPdf, for the XML settings.
            this.DocumentInitialization();
            try
            {
                if (BusinessResult.IsSuccess)
                {
                    this.ExportSettings.ExportXmlSettings = settings;
                    var exportResult = this._nativeRender.ExportToXml(settings);
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                this.DocumentFinalization();
            }
            return BusinessResult;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToXml()'/>
        public BusinessResult ExportToXml()
        {
            // Reuses the XML settings stored by the last ExportToXml call.
            return ExportToXml(this.ExportSettings.ExportXmlSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToImage(ExportImageSettings)'/>
        public BusinessResult ExportToImage(ExportImageSettings settings)
        {
            // Same sequence as ExportToPdf, for the image settings.
            this.DocumentInitialization();
            try
            {
                if (BusinessResult.IsSuccess)
                {
                    this.ExportSettings.ExportImageSettings = settings;
                    var exportResult = this._nativeRender.ExportToImage(settings);
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                this.DocumentFinalization();
            }
            return BusinessResult;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToImage()'/>
        public BusinessResult ExportToImage()
        {
            // Reuses the image settings stored by the last ExportToImage call.
            return ExportToImage(this.ExportSettings.ExportImageSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToRtf(ExportRtfSettings)'/>
        public BusinessResult ExportToRtf(ExportRtfSettings settings)
        {
            // Same sequence as ExportToPdf, for the RTF settings.
            this.DocumentInitialization();
            try
            {
                if (BusinessResult.IsSuccess)
                {
                    this.ExportSettings.ExportRtfSettings = settings;
                    BusinessResult exportResult = this._nativeRender.ExportToRtf(settings);
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                this.DocumentFinalization();
            }
            return BusinessResult;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ExportToRtf()'/>
        public BusinessResult ExportToRtf()
        {
            // Reuses the RTF settings stored by the last ExportToRtf call.
            return ExportToRtf(this.ExportSettings.ExportRtfSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/Preview(PreviewSettings)'/>
        [Obsolete("Préférez 'ShowDialog' pour un aperçu modal; Et 'Show' pour un aperçu contenu dans un onglet.")]
        public BusinessResult Preview(PreviewSettings settings)
        {
            // Behaves exactly as ShowDialog with the same settings.
            return this.ShowDialog(settings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/Preview()'/>
        [Obsolete("Préférez 'ShowDialog' pour un aperçu modal; Et 'Show' pour un aperçu contenu dans un onglet.")]
        public BusinessResult Preview()
        {
            // Behaves exactly as the parameterless ShowDialog.
            return this.ShowDialog(this.PreviewSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/Show(PreviewSettings)'/>
        public BusinessResult Show(PreviewSettings settings)
        {
            // Stays null unless the adapter's preview returned, so the finally block can tell a
            // preview that never ran from one that returned a failure.
            BusinessResult exportResult = null;
            this.DocumentInitialization();
            try
            {
                if (BusinessResult.IsSuccess)
                {
                    // The settings are stored first and then switched to non-modal. This makes
                    // disposal, not this method, finalize the run.
                    this.PreviewSettings = settings;
                    this.PreviewSettings.ModalPreview = false;

                    // GetRefToDispose calls AddRef before handing this instance to the host as
                    // ribbon provider. The failure branch below releases that reference with
                    // Dispose.
                    UserControlInterop.SetContextualRubanProvider(GetRefToDispose());

                    exportResult = this._nativeRender.Preview(settings);
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                // Finalization here depends on ModalPreview. A preview switched to non-modal above
                // is left running, and DisposeManagedResources finalizes it later.
                if (this.PreviewSettings.ModalPreview)
                {
                    this.DocumentFinalization();
                }
                if (exportResult != null)
                {
                    // When the preview failed or was cancelled during the first pass, the ribbon
                    // provider is cleared and the reference taken by GetRefToDispose is released.
                    // A failure in a later pass keeps both.
                    if ((!exportResult.IsSuccess) || exportResult.HasViolations(BusinessErrorKinds.ReportingProcess.CancelGenerationError))
                    {
                        if (this.RenderPassNumber == 1)
                        {
                            UserControlInterop.SetContextualRubanProvider(null);
                            Dispose();
                        }
                    }
                }
            }
            return BusinessResult;
        }

        internal IContextualRibbonProvider GetRefToDispose()
        {
            // Takes a reference through AddRef before handing this instance out as the ribbon
            // provider. Show's failure branch releases it with Dispose.
            AddRef();
            return this;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/Show()'/>
        public BusinessResult Show()
        {
            // Shows the preview settings currently stored, which the previous Show or ShowDialog
            // may have replaced and switched to non-modal.
            return this.Show(this.PreviewSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ShowDialog(PreviewSettings)'/>
        public BusinessResult ShowDialog(PreviewSettings settings)
        {
            this.DocumentInitialization();
            try
            {
                if (BusinessResult.IsSuccess)
                {
                    // The modal flag is forced on, so the run is finalized in the finally block
                    // below. DisposeManagedResources skips finalization while the flag stays on.
                    this.PreviewSettings = settings;
                    this.PreviewSettings.ModalPreview = true;
                    var exportResult = this._nativeRender.Preview(settings);
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                this.DocumentFinalization();
            }
            return BusinessResult;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/ShowDialog()'/>
        public BusinessResult ShowDialog()
        {
            // Reuses the stored preview settings, switching them back to modal.
            return this.ShowDialog(this.PreviewSettings);
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/Print(PrintSettings)'/>
        public BusinessResult Print(PrintSettings settings)
        {
            this.DocumentInitialization();
            try
            {
                if (BusinessResult.IsSuccess)
                {
                    // The argument replaces PrintSettings before printing, so the parameterless
                    // Print reuses it on the next call.
                    this.PrintSettings = settings;
                    var exportResult = this._nativeRender.Print(settings);
                    if (exportResult != null)
                    {
                        BusinessResult.Merge(exportResult);
                    }
                }
            }
            finally
            {
                this.DocumentFinalization();
            }
            return BusinessResult;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/Print()'/>
        public BusinessResult Print()
        {
            return this.Print(this.PrintSettings);
        }


        #region IContextualRubanProvider Membres

        private DocumentRenderDataContext _contextualRibbonDataContext;

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/GetContextualRuban(Object)'/>
        public ToolBarContextualTabGroupAction GetContextualRibbon(object sender)
        {
            // Builds a new preview tab on each call and lets PreviewSettings fill it with this
            // instance as sender.
            ContextualToolBarEventArgs e = new ContextualToolBarEventArgs();
            e.ContextualTab = new PreviewToolBarAction(); ;
            PreviewSettings.FillContextualToolBar(this, e);

            return e.ContextualTab; ;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender/GetContextualRubanDataContext(Object)'/>
        public object GetContextualRibbonDataContext(object sender)
        {
            // Any previous data context is disposed before a new one is created.
            if (this._contextualRibbonDataContext != null)
            {
                this._contextualRibbonDataContext.Dispose();
            }

            UserControlInterop hostInterOp = sender as UserControlInterop;
            // Only a UserControlInterop host can be bound. Any other sender gets null, and no
            // Closed handler is attached.
            if (hostInterOp == null) { return null; }
            
            // OnClosedHoster is attached to the host's Closed event, and it detaches itself when
            // it runs.
            hostInterOp.Closed += new EventHandler(OnClosedHoster);
            this._contextualRibbonDataContext = new DocumentRenderDataContext(this, hostInterOp);
            return this._contextualRibbonDataContext;
        }

        private void OnClosedHoster(object sender, EventArgs e)
        {
            // HosterClosed is raised with this instance and cleared afterwards, except while a
            // refresh is in progress. A refresh closes the host and then opens a new preview, so
            // the handler is kept for that new preview.
            if (this.HosterClosed != null)
            {
                this.HosterClosed(this);
                if (!this._refreshPreviewExecuting)
                {
                    this.HosterClosed = null;
                }
            }
            // When the sender is not a host, the host stored in the data context is detached
            // instead. Removal with a new delegate works because delegates built from the same
            // target and method compare equal.
            var hostInterOp = sender as UserControlInterop;
            if ((hostInterOp == null) && (this._contextualRibbonDataContext != null))
            {
                hostInterOp = this._contextualRibbonDataContext.UserControlInterop;
            }
            if (hostInterOp != null)
            {
                hostInterOp.Closed -= new EventHandler(OnClosedHoster);
            }
        }

        #endregion
        protected override void DisposeManagedResources()
        {
            // Only a non-modal preview still has a run open at this point, so that is the case
            // finalized here. The modal paths have already finalized in their own finally blocks.
            if (!PreviewSettings.ModalPreview)
            {
                this.DocumentFinalization();
            }
            // RenderSettings is nulled after it is disposed, which is why the print CanExecute
            // handlers and PrintOnPreviewRightType test it for null.
            if (RenderSettings != null)
            {
                this.RenderSettings.Dispose();
                this.RenderSettings = null;
            }
            // The adapter is disposed after the finalization above, which still reaches it through
            // FinalizeDocument.
            if (this._nativeRender != null)
            {
                this._nativeRender.Dispose();
                this._nativeRender = null;
            }

            // The ribbon data context is disposed last among the owned objects and cleared, so a
            // later GetContextualRibbonDataContext creates a new one.
            if (this._contextualRibbonDataContext != null)
            {
                this._contextualRibbonDataContext.Dispose();
                this._contextualRibbonDataContext = null;
            }

            // Base cleanup runs after the objects this class owns have been released.
            base.DisposeManagedResources();

        }

        /// <summary>
        /// Raised by OnClosedHoster when the preview host closes. It is cleared after being raised,
        /// except during a refresh.
        /// </summary>
        public HosterClosed HosterClosed { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();
        }

        #endregion

        /// <summary>
        /// True only while RefreshPreviewCommand_Execute is closing and reopening the preview.
        /// OnClosedHoster reads it so HosterClosed survives the close.
        /// </summary>
        public bool RefreshPreviewExecuting
        {
            get
            {
                return _refreshPreviewExecuting;
            }
        }

        private bool CallNativeWorld(PreviewNativeCommand previewNativeCommand, UserControlInterop userControlInteropOwner, object arg0 = null)
        {
            // Wraps the single optional argument in an array. A null argument becomes a
            // one-element array holding null, which WritePreviewNativeCommandArgs skips.
            var arg0ToProcess = new object[] { arg0 };
            return this.CallNativeWorld(previewNativeCommand, userControlInteropOwner, arg0ToProcess);
        }
        private bool CallNativeWorld(PreviewNativeCommand previewNativeCommand, UserControlInterop userControlInteropOwner, params object[] args)
        {
            // A local result for this command only. It is merged into the shared BusinessResult at
            // the end, and its success is what the method returns.
            BusinessResult brResult = new BusinessResult();

            // Commands need the host screen passed as the command parameter. Without it the call
            // throws instead of recording an error.
            if (userControlInteropOwner == null)
            {
                throw new ReportingRenderException("Aucune commande du ruban contextuel d'un onglet de prévisualisation ne peut s'effectuer sans connaître l'écran natif associé.");
            }

            // Every command goes to the host under the action name ClickAction, with the
            // pipe-separated argument string.
            string commandForExecute = "ClickAction";
            string argsForExecute = string.Empty;

            argsForExecute = WritePreviewNativeCommandArgs(previewNativeCommand, args);
            // Refresh and any unmapped command produce an empty string when no non-null extra
            // argument is given, so they reach the throw below.
            if (!string.IsNullOrEmpty(argsForExecute))
            {
                try
                {
                    var executionResult = userControlInteropOwner.OnClickAction(commandForExecute, argsForExecute);
                    brResult.Merge(executionResult);
                    // The reply text is parsed only when the host call itself succeeded, so
                    // parsing cannot add a second error on top of a failed call.
                    if (brResult.IsSuccess)
                    {
                        ReadPreviewNativeCommandResult(previewNativeCommand, executionResult.Value, brResult);
                    }
                }
                catch (ArgumentNullException e)
                {
                    brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
                }
                catch (ArgumentException e)
                {
                    brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
                }
                catch (IOException e)
                {
                    brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
                }
                catch (NotSupportedException e)
                {
                    brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
                }
            }
            else
            {
                throw new ReportingRenderException("La commande du ruban contextuel d'un onglet de prévisualisation n'a pas été reconnue.");
            }

            // Merged even on failure, so command errors appear in the render's overall result.
            BusinessResult.Merge(brResult);

            return brResult.IsSuccess;
        }

        private void ReadPreviewNativeCommandResult(PreviewNativeCommand previewNativeCommand, string executionResult, BusinessResult brResult)
        {
            // The reply is pipe-separated. The first field is 1 for success and anything else for
            // failure; the second is a file path or a failure reason. For example, "1|report.pdf"
            // after a PDF export stores that path and raises the PDF-generated notification, while
            // "0|disk full" adds an error with that reason.
            string[] results = null;

            // A null or empty reply leaves results null and falls through to the no-result error
            // at the end.
            if (!string.IsNullOrEmpty(executionResult))
            {
                results = executionResult.Split(new string[] { "|" }, StringSplitOptions.None);
            }
            if ((results != null) && (results.Length >= 1))
            {
                if (results[ 0].Equals("1", StringComparison.Ordinal))
                {
                    switch (previewNativeCommand)
                    {
                        case PreviewNativeCommand.PdfExportAllPage:
                        case PreviewNativeCommand.PdfExportCurrentPage:
                            // A successful PDF export must name its file. The path is written back
                            // into the preview's PDF settings, which the send-by-email command
                            // then checks on disk.
                            if ((results.Length > 1) && (!string.IsNullOrEmpty(results[ 1])))
                            {
                                this.PreviewSettings.ExportPdfSettings.ExportFilePath = results[ 1];
                                this.PreviewSettings.DoPdfGeneratedInPreview(this, new PdfGeneratedInPreviewEventArgs(results[ 1]));
                            }
                            else
                            {
                                brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                                    ResourceTypes.Error,
                                    "Errors.NoFileResultFromPdfExport");
                            }
                            break;
                        // Print commands only raise the print-generated notification. Zoom
                        // commands match no case, so a success reply has no further effect.
                        case PreviewNativeCommand.PrintAllPage:
                        case PreviewNativeCommand.PrintCurrentPage:
                            this.PreviewSettings.DoPrintGeneratedInPreview(this, new PrintGeneratedInPreviewEventArgs());
                            break;
                    }
                    // Returns early, so the no-result error at the end is reached only when there
                    // was no reply at all.
                    return;
                }
                else
                {
                    // A failure reply with a reason passes that reason into the error message.
                    // Without one, a generic error is added.
                    if ((results.Length > 1) && (!string.IsNullOrEmpty(results[ 1])))
                    {
                        brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                            ResourceTypes.Error,
                            "Errors.NativeContextualRubanActionResultErrorWithReason",
                            results[ 1]);
                    }
                    else
                    {
                        brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                            ResourceTypes.Error,
                            "Errors.NativeContextualRubanActionResultError");
                    }
                    return;
                }
            }
            brResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                ResourceTypes.Error,
                "Errors.NativeContextualRubanActionNoResult");
        }

        private static string WritePreviewNativeCommandArgs(PreviewNativeCommand previewNativeCommand, params object[] args)
        {
            // Builds command|parameter for the command, then appends each non-null extra argument
            // after another '|'. For example, PdfExportCurrentPage with path P yields
            // PdfExport|CurrentPage|P.
            string tmpArgToExecute = string.Empty;

            switch (previewNativeCommand)
            {
                case PreviewNativeCommand.PrintCurrentPage:
                    tmpArgToExecute = NativeCmdPrint;
                    tmpArgToExecute += "|" + NativeParamCmd_Current;
                    break;
                case PreviewNativeCommand.PdfExportCurrentPage:
                    tmpArgToExecute = NativeCmdPdf;
                    tmpArgToExecute += "|" + NativeParamCmd_Current;
                    break;
                case PreviewNativeCommand.PrintAllPage:
                    tmpArgToExecute = NativeCmdPrint;
                    tmpArgToExecute += "|" + NativeParamCmd_All;
                    break;
                case PreviewNativeCommand.PdfExportAllPage:
                    tmpArgToExecute = NativeCmdPdf;
                    tmpArgToExecute += "|" + NativeParamCmd_All;
                    break;
                case PreviewNativeCommand.ZoomPage:
                    tmpArgToExecute = NativeCmdZoom;
                    tmpArgToExecute += "|" + NativeParamCmd_Page;
                    break;
                case PreviewNativeCommand.ZoomFullWidth:
                    tmpArgToExecute = NativeCmdZoom;
                    tmpArgToExecute += "|" + NativeParamCmd_Width;
                    break;
                case PreviewNativeCommand.ZoomRealSize:
                    tmpArgToExecute = NativeCmdZoom;
                    tmpArgToExecute += "|" + NativeParamCmd_Real;
                    break;
                // Refresh has no prefix, so on its own it yields an empty string, just like the
                // default case.
                case PreviewNativeCommand.Refresh:
                    break;
                default:
                    tmpArgToExecute = string.Empty;
                    break;
            }

            // Strings are appended as they are. String sequences and enumerators add one segment
            // per element, and any other value adds its ToString. Null items, and a null or empty
            // array, add nothing.
            if ((args != null) && (args.Length > 0))
            {
                foreach (var item in args)
                {
                    if (item != null)
                    {
                        if(item is string)
                        {
                            tmpArgToExecute = tmpArgToExecute + "|" + (item as string);
                        }
                        else
                        {
                            if (item is IEnumerable<string>)
                            {
                                foreach (var i in (item as IEnumerable<string>))
                                {
                                    tmpArgToExecute = tmpArgToExecute + "|" + i;
                                }
                            }
                            else
                            {
                                if (item is IEnumerator<string>)
                                {
                                    // The enumerator is advanced to its end here, so it is used up
                                    // after this call.
                                    var i = item as IEnumerator<string>;
                                    while (i.MoveNext())
                                    {
                                        tmpArgToExecute = tmpArgToExecute + "|" + i.Current;
                                    }
                                }
                                else
                                {
                                    tmpArgToExecute = tmpArgToExecute + "|" + item.ToString();
                                }
                            }
                        }
                    }
                }
            }
            return tmpArgToExecute;
        }

        private DelegateCommand _printCurrentPageOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PrintCurrentPageOnPreviewCommand"]'/>
        public DelegateCommand PrintCurrentPageOnPreviewCommand
        {
            get
            {
                // Each ribbon command is created on first access and cached, so bindings always
                // receive the same instance.
                if (this._printCurrentPageOnPreviewCommand == null)
                {
                    this._printCurrentPageOnPreviewCommand = new DelegateCommand("PrintCurrentPageOnPreviewCommand", typeof(DocumentRender), PrintCurrentPageOnPreviewCommand_Execute, PrintCurrentPageOnPreviewCommand_CanExecute);
                }
                return this._printCurrentPageOnPreviewCommand;
            }
            
        }

        private void PrintCurrentPageOnPreviewCommand_Execute(object parameter)
        {
            // The command parameter must be the host screen. Any other value becomes null, and
            // CallNativeWorld throws.
            var userControlInteropOwner = parameter as UserControlInterop;

            this.CallNativeWorld(PreviewNativeCommand.PrintCurrentPage, userControlInteropOwner);
        }

        private bool PrintCurrentPageOnPreviewCommand_CanExecute(object parameter)
        {
            // Printing from the preview is allowed unless RenderSettings.DoNotForceExport is set.
            // After disposal, when RenderSettings is null, it is allowed.
            if (this.RenderSettings != null)
            {
                return (! this.RenderSettings.DoNotForceExport);
            }
            return true;
        }

        private DelegateCommand _printAllPageOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PrintAllPageOnPreviewCommand"]'/>
        public DelegateCommand PrintAllPageOnPreviewCommand
        {
            get
            {
                if (this._printAllPageOnPreviewCommand == null)
                {
                    this._printAllPageOnPreviewCommand = new DelegateCommand("PrintAllPageOnPreviewCommand", typeof(DocumentRender), PrintAllPageOnPreviewCommand_Execute, PrintAllPageOnPreviewCommand_CanExecute);
                }
                return this._printAllPageOnPreviewCommand;
            }
        }

        private void PrintAllPageOnPreviewCommand_Execute(object parameter)
        {
            // Same host requirement as the current-page print command.
            var userControlInteropOwner = parameter as UserControlInterop;

            this.CallNativeWorld(PreviewNativeCommand.PrintAllPage, userControlInteropOwner);
        }

        private bool PrintAllPageOnPreviewCommand_CanExecute(object parameter)
        {
            // Same rule as PrintCurrentPageOnPreviewCommand_CanExecute.
            if (this.RenderSettings != null)
            {
                return (!this.RenderSettings.DoNotForceExport);
            }
            return true;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PrintOnPreviewRightType"]'/>
        public RightType PrintOnPreviewRightType
        {
            get
            {
                // Administrator is returned only when the settings exist and DoNotForceExport is
                // off. After disposal this returns None, while the CanExecute handlers above
                // return true.
                if ((this.RenderSettings != null) && (!this.RenderSettings.DoNotForceExport))
                {
                    return RightType.Administrator;
                }
                return RightType.None;
            }
        }

        private DelegateCommand _pdfExportCurrentPageOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PdfExportCurrentPageOnPreviewCommand"]'/>
        public DelegateCommand PdfExportCurrentPageOnPreviewCommand
        {
            get
            {
                if (this._pdfExportCurrentPageOnPreviewCommand == null)
                {
                    this._pdfExportCurrentPageOnPreviewCommand = new DelegateCommand("PdfExportCurrentPageOnPreviewCommand", typeof(DocumentRender), PdfExportCurrentPageOnPreviewCommand_Execute, PdfExportCurrentPageOnPreviewCommand_CanExecute);
                }
                return this._pdfExportCurrentPageOnPreviewCommand;
            }
        }

        private void PdfExportCurrentPageOnPreviewCommand_Execute(object parameter)
        {
            try
            {
                // The directory of the configured PDF path is created first. GetDirectoryName of a
                // null path returns null, and CreateDirectory then throws ArgumentNullException,
                // which is recorded below like the other path and I/O errors on the shared
                // BusinessResult.
                string directoryOfFilePath = System.IO.Path.GetDirectoryName(this.PreviewSettings.ExportPdfSettings.ExportFilePath);
                System.IO.Directory.CreateDirectory(directoryOfFilePath);
                var userControlInteropOwner = parameter as UserControlInterop;
                this.CallNativeWorld(PreviewNativeCommand.PdfExportCurrentPage, userControlInteropOwner, this.PreviewSettings.ExportPdfSettings.ExportFilePath);
            }
            catch (ArgumentNullException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (ArgumentException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (PathTooLongException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (DirectoryNotFoundException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (IOException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (NotSupportedException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
        }

        private bool PdfExportCurrentPageOnPreviewCommand_CanExecute(object parameter)
        {
            // Both PDF commands are enabled only when the preview settings show the export
            // actions.
            return this.PreviewSettings.ShowExportToPdfActions;
        }

        private DelegateCommand _pdfExportAllPageOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PdfExportAllPageOnPreviewCommand"]'/>
        public DelegateCommand PdfExportAllPageOnPreviewCommand
        {
            get
            {
                if (this._pdfExportAllPageOnPreviewCommand == null)
                {
                    this._pdfExportAllPageOnPreviewCommand = new DelegateCommand("PdfExportAllPageOnPreviewCommand", typeof(DocumentRender), PdfExportAllPageOnPreviewCommand_Execute, PdfExportAllPageOnPreviewCommand_CanExecute);
                }
                return this._pdfExportAllPageOnPreviewCommand;
            }
        }

        private void PdfExportAllPageOnPreviewCommand_Execute(object parameter)
        {
            try
            {
                // Same directory creation and error recording as the current-page command. The
                // send-by-email command also runs this method to produce its attachment.
                string directoryOfFilePath = System.IO.Path.GetDirectoryName(this.PreviewSettings.ExportPdfSettings.ExportFilePath);
                System.IO.Directory.CreateDirectory(directoryOfFilePath);
                var userControlInteropOwner = parameter as UserControlInterop;
                this.CallNativeWorld(PreviewNativeCommand.PdfExportAllPage, userControlInteropOwner, this.PreviewSettings.ExportPdfSettings.ExportFilePath);
            }
            catch (ArgumentNullException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (ArgumentException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (PathTooLongException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (DirectoryNotFoundException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (IOException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
            catch (NotSupportedException e)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.ActionResultError,
                        ResourceTypes.Error,
                        "Errors.NativeContextualRubanActionResultErrorWithReason",
                        e.Message);
            }
        }

        private bool PdfExportAllPageOnPreviewCommand_CanExecute(object parameter)
        {
            // Same rule as the current-page PDF command.
            return this.PreviewSettings.ShowExportToPdfActions;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="PdfExportOnPreviewRightType"]'/>
        public RightType PdfExportOnPreviewRightType
        {
            get
            {
                // Mirrors the PDF CanExecute handlers: None when the PDF actions are hidden,
                // Administrator otherwise.
                if (!this.PreviewSettings.ShowExportToPdfActions)
                {
                    return RightType.None;
                }
                return RightType.Administrator;
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="BusinessErrorKindIdParametersError"]'/>
        public static int BusinessErrorKindIdParametersError
        {
            // Error kind that the send-by-email command uses for a missing e-mail parameter id and
            // for a PDF file not found after export.
            get { return BusinessErrorKinds.NativeContextualRubanAction.SendPdfByEmailActionTypeError; }
        }

        private DelegateCommand _sendPdfByEmailOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="SendPdfByEmailOnPreviewCommand"]'/>
        public DelegateCommand SendPdfByEmailOnPreviewCommand
        {
            get
            {
                if (this._sendPdfByEmailOnPreviewCommand == null)
                {
                    this._sendPdfByEmailOnPreviewCommand = new DelegateCommand("SendPdfByEmailOnPreviewCommand", typeof(DocumentRender), SendPdfByEmailOnPreviewCommand_Execute, SendPdfByEmailOnPreviewCommand_CanExecute);
                }
                return this._sendPdfByEmailOnPreviewCommand;
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="SendPdfByEmailOnPreviewCommand_Execute"]'/>
        private void SendPdfByEmailOnPreviewCommand_Execute(object parameter)
        {
            // Without a usable e-mail parameter id, an error is recorded and a message box is
            // shown, using the configured warning text when there is one, and nothing is exported.
            if (!this.PreviewSettings.MessageSettings.IdParamsEmail.HasValue || this.PreviewSettings.MessageSettings.IdParamsEmail.IsEqual(Guid.Empty))
            {
                BusinessViolation violationIdParamsIsEmpty = BusinessResult.AddError(BusinessErrorKindIdParametersError,
                    ResourceTypes.Error, "Errors.SendPdfByEmailAction_WithoutIdParamsError");
                string titleMsg = FrameworkResources.Instance.GetString("Errors.SendPdfByEmailAction_WithoutIdParamsTitle");
                if (string.IsNullOrEmpty(this.PreviewSettings.MessageSettings.WarningForCreateEmailAccount))
                {
                    MessageBox.Show(violationIdParamsIsEmpty.Message, titleMsg, MessageBoxButton.OK);
                }
                else
                {
                    MessageBox.Show(this.PreviewSettings.MessageSettings.WarningForCreateEmailAccount, titleMsg, MessageBoxButton.OK);
                }
                return;
            }

            // When no PDF path is configured, a temporary folder path is chosen and returned so
            // the outer finally block can delete it. The returned value is empty when the
            // configured path is used.
            string tempPdfExportFileDirPath = FillTempDirectoryPath();
            bool tmpCanExportMultiFile;
            bool tmpExportAndPrint;
            try
            {
                tmpCanExportMultiFile = this.PreviewSettings.ExportPdfSettings.CanExportMultiFile;
                tmpExportAndPrint = this.PreviewSettings.ExportPdfSettings.ExportAndPrint;
                try
                {
                    // Multi-file export and export-and-print are switched off for this export and
                    // restored in the inner finally block, even if the export throws.
                    this.PreviewSettings.ExportPdfSettings.CanExportMultiFile = false;
                    this.PreviewSettings.ExportPdfSettings.ExportAndPrint = false;
                    // A fresh BusinessResult makes the checks below see only this export's
                    // outcome. Earlier violations are no longer reachable through the property.
                    BusinessResult = new BusinessResult();
                    PdfExportAllPageOnPreviewCommand_Execute(parameter);
                }
                finally
                {
                    this.PreviewSettings.ExportPdfSettings.CanExportMultiFile = tmpCanExportMultiFile;
                    this.PreviewSettings.ExportPdfSettings.ExportAndPrint = tmpExportAndPrint;
                    // A reported success that left no file at the expected path becomes an error,
                    // so the mail is composed only around an existing file.
                    if (BusinessResult.IsSuccess && !File.Exists(this.PreviewSettings.ExportPdfSettings.ExportFilePath))
                    {
                        BusinessResult.AddError(BusinessErrorKindIdParametersError,
                            ResourceTypes.Error,
                            "Errors.SendPdfByEmailAction_PdfNotFundError", this.PreviewSettings.ExportPdfSettings.ExportFilePath);
                    }
                    if (BusinessResult.IsSuccess)
                    {
                        SendMail();
                    }
                    else
                    {
                        // Only the first recorded violation is shown to the user.
                        MessageBox.Show(BusinessResult.AllViolations()[ 0].Message,
                            FrameworkResources.Instance.GetString("Errors.SendPdfByEmailAction_PdfNotGeneratedTitle"),
                            MessageBoxButton.OK);
                    }
                }
            }
            finally
            {
                // The temporary folder, with the PDF inside, is deleted recursively once SendMail
                // has returned or the export has failed. A configured path is never deleted,
                // because the returned folder path is then empty.
                if (!string.IsNullOrEmpty(tempPdfExportFileDirPath) && Directory.Exists(tempPdfExportFileDirPath))
                {
                    Directory.Delete(tempPdfExportFileDirPath, true);
                }
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="FillTempDirectoryPath"]'/>
        private string FillTempDirectoryPath()
        {
            string tempPdfExportFileDirPath = string.Empty;
            // Only when no PDF path is configured does this choose a random folder under the
            // system temp path. The file name is the preview title with unsupported characters
            // removed; for example, title "Sales Q1/East" gives SalesQ1East.pdf inside that
            // folder.
            if (string.IsNullOrEmpty(this.PreviewSettings.ExportPdfSettings.ExportFilePath))
            {
                tempPdfExportFileDirPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                this.PreviewSettings.ExportPdfSettings.ExportFilePath = Path.Combine(tempPdfExportFileDirPath,
                    RemoveComplexeCharaters(this.PreviewSettings.PreviewTitle) + ".pdf");
            }
            return tempPdfExportFileDirPath;
        }

        /// <summary>
        /// Attachment that a previous send added to the message. It is kept so that repeated sends
        /// update it instead of adding a second copy.
        /// </summary>
        private MessageAttachment _pdfFileToExportAttachment;

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="SendMail"]'/>
        private void SendMail()
        {
            UIMessageManager myUIMessageManager = InitializeUIMessageManager();
            // The e-mail parameter id that the caller checked is the single entry of this list,
            // and it is also passed separately to EditMessage.
            Collection<Guid> toParamsMessageIds = new Collection<Guid>();
            toParamsMessageIds.Add(this.PreviewSettings.MessageSettings.IdParamsEmail.Value);
            // A message is created on first use with an empty sender and a new id. Its title
            // defaults to the preview title when empty.
            if (this.PreviewSettings.MessageSettings.Message == null)
            {
                this.PreviewSettings.MessageSettings.Message = new Message(new Sender()
                {
                    EMail = string.Empty,
                    Id = Guid.NewGuid(),
                    FirstName = string.Empty,
                    LastName = string.Empty
                });
            }
            if (string.IsNullOrEmpty(this.PreviewSettings.MessageSettings.Message.Title))
            {
                this.PreviewSettings.MessageSettings.Message.Title = this.PreviewSettings.PreviewTitle;
            }
            // A new attachment is added when none exists or the message no longer contains the
            // last one. Otherwise the existing attachment's label and path are updated in place,
            // so resending does not attach the file twice.
            if ((_pdfFileToExportAttachment == null) || (!this.PreviewSettings.MessageSettings.Message.Attachment.Contains(_pdfFileToExportAttachment)))
            {
                _pdfFileToExportAttachment = new MessageAttachment()
                {
                    Label = this.PreviewSettings.PreviewTitle,
                    Path = this.PreviewSettings.ExportPdfSettings.ExportFilePath
                };
                this.PreviewSettings.MessageSettings.Message.Attachment.Add(_pdfFileToExportAttachment);
            }
            else
            {
                if (! string.Equals(_pdfFileToExportAttachment.Label, this.PreviewSettings.PreviewTitle, StringComparison.CurrentCulture))
                {
                    _pdfFileToExportAttachment.Label = this.PreviewSettings.PreviewTitle;
                }
                if (! string.Equals(_pdfFileToExportAttachment.Path, this.PreviewSettings.ExportPdfSettings.ExportFilePath, StringComparison.CurrentCulture))
                {
                    _pdfFileToExportAttachment.Path = this.PreviewSettings.ExportPdfSettings.ExportFilePath;
                }
            }
            // The handlers attached in InitializeUIMessageManager are removed in the finally
            // block, so a failing EditMessage does not leave them on the manager.
            try
            {
                var editResult = myUIMessageManager.EditMessage(this.PreviewSettings.MessageSettings.Message, SendMode.ShowDialog,
                    this.PreviewSettings.MessageSettings.IdParamsEmail,
                    toParamsMessageIds, false, false);
                BusinessResult.Merge(editResult);
            }
            finally
            {
                Unsubscribe(myUIMessageManager);
            }
        }

        private UIMessageManager InitializeUIMessageManager()
        {
            UIMessageManager myUIMessageManager = new UIMessageManager();
            // The message settings' handlers are attached before the manager is returned, and
            // SendMail's finally block detaches them.
            Subscribe(myUIMessageManager);
            return myUIMessageManager;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="Subscribe"]'/>
        private void Subscribe(UIMessageManager manager)
        {
            // Unsubscribe removes the same pair of handlers. This works because delegates built
            // from the same method and target compare equal.
            manager.BeforeSend += this.PreviewSettings.MessageSettings.DoBeforeSend;
            manager.GetReceivers += this.PreviewSettings.MessageSettings.DoGetReceivers;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="Unsubscribe"]'/>
        private void Unsubscribe(UIMessageManager manager)
        {
            manager.BeforeSend -= this.PreviewSettings.MessageSettings.DoBeforeSend;
            manager.GetReceivers -= this.PreviewSettings.MessageSettings.DoGetReceivers;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="RemoveComplexeCharaters"]'/>
        private static string RemoveComplexeCharaters(string fileName)
        {
            // Null or empty titles get a random file name instead.
            if (string.IsNullOrEmpty(fileName))
            {
                return Path.GetRandomFileName();
            }
            string fileNameCleared = string.Empty;
            // Keeps only ASCII letters, digits, '-' and '_'. Accented letters, spaces and dots are
            // dropped, so "Été 2-b.x" becomes "t2-bx". A title made only of dropped characters
            // gives an empty string, and the file is then named ".pdf".
            foreach (char item in fileName)
            {
                if ((item >= '0' && item <= '9')
                    || (item >= 'a' && item <= 'z')
                    || (item >= 'A' && item <= 'Z')
                    || (item == '-')
                    || (item == '_'))
                {
                    fileNameCleared += item;
                }
            }
            return fileNameCleared;
        }

        private bool SendPdfByEmailOnPreviewCommand_CanExecute(object parameter)
        {
            // Enabled exactly when the right type is Administrator, so both the PDF visibility
            // setting and the message-editing right must allow it.
            return this.SendPdfByEmailOnPreviewRightType == RightType.Administrator;
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="SendPdfByEmailOnPreviewRightType"]'/>
        public RightType SendPdfByEmailOnPreviewRightType
        {
            get
            {
                // Hidden PDF actions give None. Otherwise the right of the message-editing
                // function decides.
                if (!this.PreviewSettings.ShowExportToPdfActions)
                {
                    return RightType.None;
                }
                return MessageFunctions.EditMessageFunction.RightType;
            }
        }

        private DelegateCommand _refreshPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="RefreshPreviewCommand"]'/>
        public DelegateCommand RefreshPreviewCommand
        {
            get
            {
                if (this._refreshPreviewCommand == null)
                {
                    this._refreshPreviewCommand = new DelegateCommand("RefreshPreviewCommand", typeof(DocumentRender), RefreshPreviewCommand_Execute);
                }
                return this._refreshPreviewCommand;
            }
        }

        private bool _refreshPreviewExecuting;
        private void RefreshPreviewCommand_Execute(object parameter)
        {
            UserControlInterop UCInterop = parameter as UserControlInterop;
            // Requires the host screen as parameter, like the native commands.
            if (UCInterop == null)
            {
                throw new ReportingRenderException("Aucune commande du ruban contextuel d'un onglet de prévisualisation ne peut s'effectuer sans connaître l'écran natif associé.");
            }
            // Refreshing applies only to a non-modal preview. A modal one records an error and
            // does nothing else.
            if (this.PreviewSettings.ModalPreview)
            {
                BusinessResult.AddError(BusinessErrorKinds.NativeContextualRubanAction.RefreshActionTypeError,
                    ResourceTypes.Error,
                    "Errors.RefreshActionNoModalError");
            }
            else
            {
                RenderRefreshShowEventArgs e = new RenderRefreshShowEventArgs();
                // The application is asked first through PreviewSettings. A failed reply or
                // CancelRefresh turns the request into a warning and trace entries, and the
                // preview stays as it is.
                this.PreviewSettings.DoRenderRefreshShow(this, e);
                if(!e.BusinessResult.IsSuccess || e.CancelRefresh)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine("L'application a annuler la demande de rafraichissement...", TraceLevel.Warning);
                    if (!e.BusinessResult.IsSuccess)
                    {
                        Lanlavik.Diagnostics.Trace.WriteLine(e.BusinessResult.GetAllViolationMessages(), TraceLevel.Warning);
                    }
                    BusinessResult.AddWarning(BusinessErrorKinds.NativeContextualRubanAction.RefreshActionTypeError,
                        ResourceTypes.Error,
                        "Errors.RefreshActionUnauthorisedByAppWarning");
                }
                else
                {
                    // The flag keeps HosterClosed from being cleared when closing the host raises
                    // Closed. AddRef holds this instance while the run is finalized and the host
                    // closed; Show then opens a new preview and Dispose releases the extra
                    // reference. DocumentFinalization clears _RenderRunning first, which Show's
                    // initialization requires, and Show runs in the finally block, so it is
                    // attempted even if closing the host throws.
                    this._refreshPreviewExecuting = true;
                    AddRef();
                    try
                    {
                        this.DocumentFinalization();
                        UCInterop.Close();
                    }
                    finally
                    {
                        this.Show();
                        Dispose();
                        this._refreshPreviewExecuting = false;
                    }
                }
            }
        }

        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="RefreshOnPreviewRightType"]'/>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public RightType RefreshOnPreviewRightType
        {
            get
            {
                // Refresh always reports Administrator, whatever the settings are.
                return RightType.Administrator;
            }
        }

        private DelegateCommand _showPrinterParamsCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="ShowPrinterParamsCommand"]'/>
        public DelegateCommand ShowPrinterParamsCommand
        {
            get
            {
                if (this._showPrinterParamsCommand == null)
                {
                    this._showPrinterParamsCommand = new DelegateCommand("ShowPrinterParamsCommand", typeof(DocumentRender), ShowPrinterParamsCommand_Execute);
                }
                return this._showPrinterParamsCommand;
            }
        }

        private void ShowPrinterParamsCommand_Execute(object parameter)
        {
            using (MemoryStream memSettings = new MemoryStream())
            {
                // The current printer settings are saved to memory before the dialog edits them in
                // place. The stream is rewound so the restore reads from its start.
                this.RenderSettings.PrinterSettings.SaveTo(memSettings);
                memSettings.Seek(0, SeekOrigin.Begin);
                PrinterSettings settings = this.RenderSettings.PrinterSettings;
                // If the dialog returns false, a new PrinterSettings built from the saved copy
                // replaces the edited object, undoing any changes made in the dialog.
                if (!PrinterSettingsDialog.ShowDialog(settings))
                {
                    this.RenderSettings.PrinterSettings = new PrinterSettings(memSettings);
                }
            }
        }


        private DelegateCommand _zoomPageOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="ZoomPageOnPreviewCommand"]'/>
        public DelegateCommand ZoomPageOnPreviewCommand
        {
            get
            {
                if (this._zoomPageOnPreviewCommand == null)
                {
                    this._zoomPageOnPreviewCommand = new DelegateCommand("ZoomPageOnPreviewCommand", typeof(DocumentRender), ZoomPageOnPreviewCommand_Execute);
                }
                return this._zoomPageOnPreviewCommand;
            }
        }

        private void ZoomPageOnPreviewCommand_Execute(object parameter)
        {
            var userControlInteropOwner = parameter as UserControlInterop;

            // Zoom commands only send the mode to the host. ReadPreviewNativeCommandResult has no
            // case for them, so a success reply has no further effect.
            this.CallNativeWorld(PreviewNativeCommand.ZoomPage, userControlInteropOwner);
        }

        private DelegateCommand _zoomFullWidthOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="ZoomFullWidthOnPreviewCommand"]'/>
        public DelegateCommand ZoomFullWidthOnPreviewCommand
        {
            get
            {
                if (this._zoomFullWidthOnPreviewCommand == null)
                {
                    this._zoomFullWidthOnPreviewCommand = new DelegateCommand("ZoomFullWidthOnPreviewCommand", typeof(DocumentRender), ZoomFullWidthOnPreviewCommand_Execute);
                }
                return this._zoomFullWidthOnPreviewCommand;
            }
        }

        private void ZoomFullWidthOnPreviewCommand_Execute(object parameter)
        {
            var userControlInteropOwner = parameter as UserControlInterop;

            // Sends Zoom|FullWidth. The host must be the command parameter, as for the other zoom
            // commands.
            this.CallNativeWorld(PreviewNativeCommand.ZoomFullWidth, userControlInteropOwner);
        }

        private DelegateCommand _zoomRealSizeOnPreviewCommand;
        /// <include file='..\Lanlavik.Reporting.Rendering.Doc.xml' path='Lanlavik.Reporting.Rendering/DocumentRender[@name="ZoomRealSizeOnPreviewCommand"]'/>
        public DelegateCommand ZoomRealSizeOnPreviewCommand
        {
            get
            {
                if (this._zoomRealSizeOnPreviewCommand == null)
                {
                    this._zoomRealSizeOnPreviewCommand = new DelegateCommand("ZoomRealSizeOnPreviewCommand", typeof(DocumentRender), ZoomRealSizeOnPreviewCommand_Execute);
                }
                return this._zoomRealSizeOnPreviewCommand;
            }
        }

        private void ZoomRealSizeOnPreviewCommand_Execute(object parameter)
        {
            var userControlInteropOwner = parameter as UserControlInterop;

            // Sends Zoom|RealSize, with the same host requirement and reply handling as the other
            // zoom commands.
            this.CallNativeWorld(PreviewNativeCommand.ZoomRealSize, userControlInteropOwner);
        }
    }
}
