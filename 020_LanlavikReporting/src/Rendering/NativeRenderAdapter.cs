/*
 * Connects a native report engine to a managed document render. The engine calls overridden
 * command handlers, and each one turns the command's arguments into behavior event arguments,
 * forwards them to the DocumentRender through its request, render or behavior interfaces, and
 * copies the render's answer back into the command arguments. A stack of iterations tracks where
 * the engine stands in the report tree. Field values come either from the last matched container's
 * field list or from a lazily built list of unique and detail fields. Image data is written to
 * temporary files that are deleted at disposal. Lookahead and near-iteration occurrences can be
 * cached through a provide behavior and later replayed through a request behavior;
 * SetDocumenRender must run before commands arrive.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Provide;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;
using Lanlavik.Reporting.Rendering.Internal;
using Lanlavik.Reporting.Rendering.NativeInterop;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using Iteration = Lanlavik.Reporting.Data.ReportDescription.Iteration;

namespace Lanlavik.Reporting.Rendering
{
    /// <summary>
    /// Subclass of NativeRender whose overridden handlers answer the engine's commands. Each
    /// handler here throws ReportingRenderException for null arguments and otherwise returns true
    /// unless an exception escapes, so success or absence is reported through fields of the
    /// arguments rather than through the return value.
    /// </summary>
    internal sealed class NativeRenderAdapter : NativeRender
    {
        /// <summary>
        /// Iterations the engine has entered, innermost on top. NeedIteration pushes an iteration
        /// only on its first occurrence. The GetNext lookups pop levels while climbing to find a
        /// container, and NeedIteration pops when an occurrence is missing while a data provider
        /// exists. InitializeStacks empties it for each new report.
        /// </summary>
        private Stack<Iteration> _nativeIterations;
        /// <summary>
        /// Container (iteration, array or detail) whose last request found an existing occurrence.
        /// GetNextIteration compares its Id before touching the stack, so repeated requests for the
        /// same iteration skip the search.
        /// </summary>
        private ReportElement _lastNativeIteration;
        /// <summary>
        /// Field data built from the fields of the last matched container and handed to the
        /// occurrence request, where the document render fills in the values. NeedFieldData,
        /// NeedFieldTilesInfo and NeedFieldTileData read from it, and it is set to null when an
        /// occurrence is missing.
        /// </summary>
        private Collection<FieldData> _lastNativeIterationFields;
        /// <summary>
        /// Records which request filled the field list: UserData after NeedIteration, UserDataArray
        /// after NeedArray, SaoData after NeedDetail, and Unknown when no occurrence exists. Array
        /// and detail fields are looked up in that list only when this kind agrees with the field's
        /// own kind.
        /// </summary>
        private FieldKind _lastNativeIterationFieldsType;
        /// <summary>
        /// Cache of result-iteration data. It is created on the first save in
        /// SaveResultIterationOccurrenceData and finalized and disposed in
        /// DisposeResultIterationOccurrenceDataSaved.
        /// </summary>
        private IProvideBehavior _reportDataProvider;
        /// <summary>
        /// Set once NeedIteration has finalized the provider and opened the requester over its
        /// data, so that happens at most once per cache lifetime; reset when the cache is
        /// discarded.
        /// </summary>
        private bool _isReportDataProviderFinalysed;
        /// <summary>
        /// Last result iteration written to the cache. It decides whether the next save is numbered
        /// 1 (a new iteration) or 2 (a repeat), and replay in NeedIteration accepts only cached
        /// entries carrying this Id.
        /// </summary>
        private Iteration _lastResultIterationOccurrenceDataSaved;
        /// <summary>
        /// Reads cached occurrences back from the provider's ReportDataPath during replay in
        /// NeedIteration.
        /// </summary>
        private IRequestBehavior _reportDataRequester;
        /// <summary>
        /// Arguments of the lookahead request that started caching. NeedIteration later asks the
        /// engine for that iteration's current occurrence to decide whether the cache is still in
        /// step.
        /// </summary>
        private NeedIterationCommandArgs _lookaheadArgs;
        /// <summary>
        /// Arguments of the near-iteration request that started caching instead of a lookahead.
        /// While this is set, the repositioning check on the lookahead occurrence is skipped.
        /// </summary>
        private NeedIterationCommandArgs _datasNearArgs;
        /// <summary>
        /// True during the preview's automatic data requesting for a named sender and false after
        /// document data requesting. While true it disables replay and enables caching of
        /// iterations that have data beside them.
        /// </summary>
        private bool _nextPageRequesting;
        private DocumentRender _documentRender;
        /// <summary>
        /// Unique and detail field data of the current report. It is requested once, on the first
        /// field served outside an iteration, and reused until InitializeStacks resets it.
        /// </summary>
        private List<FieldData> _uniqueFields;
        /// <summary>
        /// Temporary directory passed by reference to FileUtils.CreateTempFileFromStream, which can
        /// set it; DeleteTempFiles removes it recursively and clears it.
        /// </summary>
        private string _tempDirectory;

        /// <summary>
        /// Description of the current report, read through Report, which loads it from the document
        /// render's ReportStream while it is null.
        /// </summary>
        internal Report _report;
        /// <summary>
        /// Paths of temporary image and vector files produced for the engine, deleted one by one in
        /// DeleteTempFiles.
        /// </summary>
        private Collection<string> _tempPathImageFile;

        /// <summary>
        /// Gets the managed render.
        /// </summary>
        /// <value>The managed render.</value>
        internal DocumentRender DocumentRender
        {
            get
            {
                return _documentRender;
            }
        }

        /// <summary>
        /// Set once the document render reports the document complete or returns no report.
        /// NeedReport then answers completion without asking the render again, and
        /// NewPassGeneration clears it to start another pass.
        /// </summary>
        internal bool EndOfReports { get; set; }

        /// <summary>
        /// This document report reference.
        /// </summary>
        /// <value>The report reference.</value>
        public Report Report
        {
            get
            {
                // Lazy load: with no cached report, the document render's stream is parsed on
                // first access. With no render or no stream the result stays null.
                if (_report == null && _documentRender != null && _documentRender.ReportStream != null)
                {
                    _report = Report.LoadNative(_documentRender.ReportStream);
                }
                return _report;
            }
        }
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeRenderAdapter"/> class.
        /// </summary>
        internal NativeRenderAdapter()
            : base(new RenderSettings())
        {
            // The stack exists from construction because the lookups call Count and Peek on it
            // without null checks.
            this._nativeIterations = new Stack<Iteration>();
            // Initialisation du tableau de nom de fichiers image temporaire crées
            this._tempPathImageFile = new Collection<string>();
        }

        internal void SetDocumenRender(DocumentRender documentRender)
        {
            // A null render is rejected up front because most command handlers dereference it.
            if (documentRender == null)
            {
                throw new ArgumentNullException("documentRender", "The render must be given.");
            }

            // Assigning the same render again does nothing. A different one also replaces the
            // adapter's settings with the render's, which NeedReport reads for the pass count.
            if (this._documentRender != documentRender)
            {
                this._documentRender = documentRender;
                this.RenderSettings = this._documentRender.RenderSettings;
            }
        }

        internal void InternalCallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Exposes the base class's callback handling to internal callers.
            this.CallFromNativeWorld(sender, e);
        }

        /// <summary>
        /// The same, for a callback that the managed render has already wrapped with its business
        /// result: the engine's answer and result are copied back into it.
        /// </summary>
        internal void InternalCallFromNativeWorld(object sender, BusinessResultCallBackEventArgs e)
        {
            var callBack = new CallBackEventArgs(e.Command, e.Arguments) { BusinessResult = e.BusinessResult };
            this.CallFromNativeWorld(sender, callBack);
            e.Result = callBack.Result;
            // Because of the as cast, the business result becomes null when the callback leaves
            // one that is not a Lanlavik.Data.BusinessResult.
            e.BusinessResult = callBack.BusinessResult as Lanlavik.Data.BusinessResult;
        }
        #endregion

        protected override void DisposeManagedResources()
        {
            // Only the reference is dropped; the render itself is not disposed here.
            this._documentRender = null;
            base.DisposeManagedResources();
        }

        protected override void DisposeUnmanagedResources()
        {
            base.DisposeUnmanagedResources();

            // Temporary files are removed after the base class has released unmanaged resources,
            // so they are the last thing cleaned up.
            this.DeleteTempFiles();
        }

        /// <summary>
        /// Turns a flag set into a fixed array of eight kinds. The flags present fill the front in
        /// the order tested and the rest is padded with Unknown. Example: ConstantData |
        /// LocalLabelData gives [Constant, Label, Unknown, Unknown, Unknown, Unknown, Unknown,
        /// Unknown].
        /// </summary>
        private static FieldKind[] ConvertFromManagedKind(Lanlavik.Reporting.ReportDescription.FieldKinds type)
        {
            FieldKind[] kinds = new FieldKind[8];
            int pos = 0;
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.ConstantData) != 0)
            {
                kinds[pos] = FieldKind.Constant;
                pos++;
            }
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.UserDataIteration) != 0)
            {
                kinds[pos] = FieldKind.UserData;
                pos++;
            }
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.UserDataTilesIteration) != 0)
            {
                kinds[pos] = FieldKind.UserDataTiles;
                pos++;
            }
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.UserDataArrayIteration) != 0)
            {
                kinds[pos] = FieldKind.UserDataArray;
                pos++;
            }
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.SaoDataIteration) != 0)
            {
                kinds[pos] = FieldKind.SaoData;
                pos++;
            }
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.LocalLabelData) != 0)
            {
                kinds[pos] = FieldKind.Label;
                pos++;
            }
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.AdditionnalDataIteration) != 0)
            {
                kinds[pos] = FieldKind.AdditionnalData;
                pos++;
            }
            if ((type & Lanlavik.Reporting.ReportDescription.FieldKinds.SetupData) != 0)
            {
                kinds[pos] = FieldKind.SetupData;
                pos++;
            }
            // Eight equals the number of flags tested, so pos cannot pass the array length and the
            // padding fills whatever the flags left.
            while (pos < 8)
            {
                kinds[pos] = FieldKind.Unknown;
                pos++;
            }
            return kinds;
        }

        /// <summary>
        /// Finds the container with the given Id relative to the engine's current position. It
        /// tries the last matched container, then the top stack level itself, then that level's
        /// descendants, climbing one level per pass, and searches the whole report once the stack
        /// is empty. Null comes back when nothing is found or the container is not an Iteration.
        /// </summary>
        private Iteration GetNextIteration(string idToFind)
        {
            Iteration iterationParent = null;
            ReportElement elementFound = null;
            if (this._lastNativeIteration != null && string.Equals(this._lastNativeIteration.Id, idToFind))
            {
                elementFound = this._lastNativeIteration;
            }
            else
            {
                // Levels popped during the climb are recorded here. They are not pushed back; only
                // the first one, the former top, is searched again after a full miss.
                List<Iteration> iterationsToRestack = new List<Iteration>();
                do
                {
                    if (this._nativeIterations.Count > 0)
                    {
                        iterationParent = this._nativeIterations.Peek();
                    }
                    else
                    {
                        iterationParent = null;
                    }
                    if (iterationParent != null && string.Equals(iterationParent.Id, idToFind))
                    {
                        elementFound = iterationParent;
                    }
                    else if (iterationParent == null)
                    {
                        // Rechercher l'itération dans le document
                        elementFound = this.Report.GetContainer(idToFind);
                    }
                    else
                    {
                        // Rechercher l'itération dans l'itération active
                        elementFound = iterationParent.GetContainer(idToFind);
                    }

                    // A miss pops the current level so that the next pass searches its parent.
                    // With an empty stack the report itself was just searched, so the loop stops.
                    // Example: with Inner on top of Outer and the id present only under Outer,
                    // Inner misses and is popped, Outer's GetContainer finds it, and Outer is left
                    // on top.
                    if (elementFound == null)
                    {
                        if (this._nativeIterations.Count > 0)
                        {
                            // Sauvegarder en mémoire le parent temporairement pour ne pas reperdre la trace de l'itération enlevée
                            iterationsToRestack.Add(iterationParent);

                            this._nativeIterations.Pop();
                        }
                        if (iterationParent == null)
                        {
                            break;
                        }
                    }
                }
                while (elementFound == null);

                // Restauration des itérations
                if (elementFound == null && iterationsToRestack.Count > 0)
                {
                    // After the whole tree has missed, the former top level is searched once more;
                    // the stack itself stays shortened.
                    elementFound = iterationsToRestack[0].GetContainer(idToFind);
                }
            }
            // A found container that is not an Iteration becomes null here.
            return elementFound as Iteration;
        }

        /// <summary>
        /// Locates the array that starts at a field's position. Among the direct ordered components
        /// of the top stack level, or of the report when the stack is empty, it looks for an
        /// IterationArray whose GlobalTop equals topFields and whose Left, or one of whose fields'
        /// GlobalLeft, equals firstLeftField. Each miss pops one level and retries, and popped
        /// levels are not restored.
        /// </summary>
        private IterationArray GetNextIterationArray(int firstLeftField, int topFields)
        {
            Iteration iterationParent = null;
            List<ReportElement> iterationParentsOrderedElements = null;
            ReportElement elementFound = null;

            do
            {
                if (this._nativeIterations.Count > 0)
                {
                    iterationParent = this._nativeIterations.Peek();
                }
                else
                {
                    iterationParent = null;
                }
                if (iterationParent == null)
                {
                    iterationParentsOrderedElements = this.Report.OrderedComponents;
                }
                else
                {
                    iterationParentsOrderedElements = iterationParent.OrderedComponents;
                }
                if (iterationParentsOrderedElements != null)
                {
                    IterationArray iterationArray;

                    foreach (ReportElement iterationOrderedElement in iterationParentsOrderedElements)
                    {
                        iterationArray = iterationOrderedElement as IterationArray;
                        if (iterationArray != null
                            && iterationArray.GlobalTop == topFields)
                        {
                            // A match on the array's own Left ends the scan. A match through one
                            // of its fields only leaves the inner loop, so scanning continues and
                            // a later matching array replaces it.
                            if (iterationArray.Left == firstLeftField)
                            {
                                elementFound = iterationOrderedElement;
                                break;
                            }
                            else
                            {
                                foreach (var detailField in iterationArray.Fields)
                                {
                                    if (detailField.GlobalLeft == firstLeftField)
                                    {
                                        elementFound = iterationOrderedElement;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Example: with an empty stack and no match among the report's components, the
                // report is searched once and null is returned.
                if (elementFound == null)
                {
                    if (this._nativeIterations.Count > 0)
                    {
                        this._nativeIterations.Pop();
                    }

                    if (iterationParent == null)
                    {
                        break;
                    }
                }
            }
            while (elementFound == null);

            return elementFound as IterationArray;
        }

        /// <summary>
        /// Same climb as GetNextIterationArray, but it takes the first IterationDetail whose
        /// GlobalTop equals topFields and applies no horizontal test.
        /// </summary>
        private IterationDetail GetNextIterationDetail(int topFields)
        {
            Iteration iterationParent = null;
            List<ReportElement> iterationParentsOrderedElements = null;
            ReportElement elementFound = null;

            do
            {
                if (this._nativeIterations.Count > 0)
                {
                    iterationParent = this._nativeIterations.Peek();
                }
                else
                {
                    iterationParent = null;
                }
                if (iterationParent == null)
                {
                    iterationParentsOrderedElements = this.Report.OrderedComponents;
                }
                else
                {
                    iterationParentsOrderedElements = iterationParent.OrderedComponents;
                }
                if (iterationParentsOrderedElements != null)
                {
                    IterationDetail iterationDetail;
                    foreach (ReportElement iterationOrderedElement in iterationParentsOrderedElements)
                    {
                        iterationDetail = iterationOrderedElement as IterationDetail;
                        if (iterationDetail != null
                            && iterationDetail.GlobalTop == topFields)
                        {
                            elementFound = iterationOrderedElement;
                            break;
                        }
                    }
                }
                if (elementFound == null)
                {
                    if (this._nativeIterations.Count > 0)
                    {
                        this._nativeIterations.Pop();
                    }

                    if (iterationParent == null)
                    {
                        break;
                    }
                }
            }
            while (elementFound == null);

            return elementFound as IterationDetail;
        }

        /// <summary>
        /// Copies the stream into a file inside the adapter's temporary directory. The helper
        /// receives the directory field by reference, so it can set it, and later calls share it.
        /// </summary>
        internal string CreateTempFileFromStream(Stream stream)
        {
            return FileUtils.CreateTempFileFromStream(
                ref this._tempDirectory, stream);
        }

        /// <summary>
        /// Deletes the temporary file.
        /// </summary>
        private void DeleteTempFiles()
        {
            // Deletes the whole temporary directory first, then each registered image file. Each
            // listed exception type is caught and traced, and the exception object is written only
            // when the trace level is Error, so these failures do not stop disposal.
            if (!string.IsNullOrEmpty(this._tempDirectory))
            {
                try
                {
                    DirectoryHelper.Delete(_tempDirectory, true);
                }
                catch (PathTooLongException pathTooLongException)
                {
                    Trace.WriteLine("Removal of the temporary directory of the Convergence's generator has failed.",
                        TraceLevel.Error);
                    if (Trace.CurrentTraceLevel == TraceLevel.Error)
                    {
                        Trace.Write(pathTooLongException, TraceLevel.Debug);
                    }
                }
                catch (DirectoryNotFoundException directoryNotFoundException)
                {
                    Trace.WriteLine("Removal of the temporary directory of the Convergence's generator has failed.",
                        TraceLevel.Error);
                    if (Trace.CurrentTraceLevel == TraceLevel.Error)
                    {
                        Trace.Write(directoryNotFoundException, TraceLevel.Debug);
                    }
                }
                catch (IOException iOException)
                {
                    Trace.WriteLine("Removal of the temporary directory of the Convergence's generator has failed.",
                        TraceLevel.Error);
                    if (Trace.CurrentTraceLevel == TraceLevel.Error)
                    {
                        Trace.Write(iOException, TraceLevel.Debug);
                    }
                }
                catch (UnauthorizedAccessException unauthorizedAccessException)
                {
                    Trace.WriteLine("Removal of the temporary directory of the Convergence's generator has failed.",
                        TraceLevel.Error);
                    if (Trace.CurrentTraceLevel == TraceLevel.Error)
                    {
                        Trace.Write(unauthorizedAccessException, TraceLevel.Debug);
                    }
                }
                catch (ArgumentNullException argumentNullException)
                {
                    Trace.WriteLine("Removal of the temporary directory of the Convergence's generator has failed.",
                        TraceLevel.Error);
                    if (Trace.CurrentTraceLevel == TraceLevel.Error)
                    {
                        Trace.Write(argumentNullException, TraceLevel.Debug);
                    }
                }
                catch (ArgumentException argumentException)
                {
                    Trace.WriteLine("Removal of the temporary directory of the Convergence's generator has failed.",
                        TraceLevel.Error);
                    if (Trace.CurrentTraceLevel == TraceLevel.Error)
                    {
                        Trace.Write(argumentException, TraceLevel.Debug);
                    }
                }
            }
            // Cleared even when deletion failed, so a later call does not try the same directory
            // again.
            this._tempDirectory = null;

            if (this._tempPathImageFile != null && this._tempPathImageFile.Count > 0)
            {
                // Each file has its own try block, so one failure does not keep the remaining
                // files from being tried. The list is not emptied afterwards.
                foreach (var tempFileName in this._tempPathImageFile)
                {
                    try
                    {
                        if (File.Exists(tempFileName))
                        {
                            File.Delete(tempFileName);
                        }
                    }
                    catch (PathTooLongException pathTooLongException)
                    {
                        Trace.WriteLine("Removal of a temporary image file of the Convergence's generator has failed.",
                            TraceLevel.Error);
                        if (Trace.CurrentTraceLevel == TraceLevel.Error)
                        {
                            Trace.Write(pathTooLongException, TraceLevel.Debug);
                        }
                    }
                    catch (DirectoryNotFoundException directoryNotFoundException)
                    {
                        Trace.WriteLine("Removal of the temporary image file of the Convergence's generator has failed.",
                            TraceLevel.Error);
                        if (Trace.CurrentTraceLevel == TraceLevel.Error)
                        {
                            Trace.Write(directoryNotFoundException, TraceLevel.Debug);
                        }
                    }
                    catch (IOException iOException)
                    {
                        Trace.WriteLine("Removal of the temporary image file of the Convergence's generator has failed.",
                            TraceLevel.Error);
                        if (Trace.CurrentTraceLevel == TraceLevel.Error)
                        {
                            Trace.Write(iOException, TraceLevel.Debug);
                        }
                    }
                    catch (UnauthorizedAccessException unauthorizedAccessException)
                    {
                        Trace.WriteLine("Removal of the temporary image file of the Convergence's generator has failed.",
                            TraceLevel.Error);
                        if (Trace.CurrentTraceLevel == TraceLevel.Error)
                        {
                            Trace.Write(unauthorizedAccessException, TraceLevel.Debug);
                        }
                    }
                    catch (ArgumentNullException argumentNullException)
                    {
                        Trace.WriteLine("Removal of the temporary image file of the Convergence's generator has failed.",
                            TraceLevel.Error);
                        if (Trace.CurrentTraceLevel == TraceLevel.Error)
                        {
                            Trace.Write(argumentNullException, TraceLevel.Debug);
                        }
                    }
                    catch (ArgumentException argumentException)
                    {
                        Trace.WriteLine("Removal of the temporary image file of the Convergence's generator has failed.",
                            TraceLevel.Error);
                        if (Trace.CurrentTraceLevel == TraceLevel.Error)
                        {
                            Trace.Write(argumentException, TraceLevel.Debug);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Tears down the cache. It resets the saved iteration and lookahead arguments, finalizes
        /// and disposes the requester, then finalizes the report and the document on the provider
        /// and disposes it, and clears the paging and near state so the next save starts a fresh
        /// provider.
        /// </summary>
        private void DisposeResultIterationOccurrenceDataSaved()
        {
            this._lastResultIterationOccurrenceDataSaved = null;
            this._lookaheadArgs = null;
            // The requester reads the provider's data, so it is finalized and released before the
            // provider.
            if (_reportDataRequester != null)
            {
                _reportDataRequester.FinalizeReport(this, new ReportEventArgs());
                (_reportDataRequester as ReportDataRequestBehavior).Dispose();
                _reportDataRequester = null;
            }
            if (_reportDataProvider != null)
            {
                _reportDataProvider.FinalizeReport(this, new ReportEventArgs());
                _reportDataProvider.FinalizeDocument(this, new DocumentEventArgs());
                (_reportDataProvider as ReportDataProvideBehavior).Dispose();
                _reportDataProvider = null;
            }
            _nextPageRequesting = false;
            _datasNearArgs = null;
            this._isReportDataProviderFinalysed = false;
        }

        /// <summary>
        /// Asks the engine for the current occurrence of the request's iteration. The arguments are
        /// serialized to separated values together with the print's native handle and sent under
        /// the GetCurrentOccurrence command, and the reply is parsed back into the same object. A
        /// missing design name, name or print raises ArgumentNullException.
        /// </summary>
        private int GetOccurrenceIteration(NeedIterationCommandArgs argsNeedIteration)
        {
            if (argsNeedIteration == null)
            {
                throw new ArgumentNullException("argsNeedIteration");
            }
            if (string.IsNullOrEmpty(argsNeedIteration.Iteration.DesignName))
            {
                throw new ArgumentNullException("argsNeedIteration");
            }
            if (string.IsNullOrEmpty(argsNeedIteration.Iteration.Name))
            {
                throw new ArgumentNullException("argsNeedIteration");
            }
            if (argsNeedIteration.Print == null)
            {
                throw new ArgumentNullException("argsNeedIteration");
            }
            GetCurrentOccurrenceCommandArgs genericGetCurrentOccurrenceCommandArgs = new GetCurrentOccurrenceCommandArgs { Iteration = argsNeedIteration.Iteration };
            string genericRenderOutPuts = this.ExecuteToNativeWorld(AdapterCommands.GetCurrentOccurrence, genericGetCurrentOccurrenceCommandArgs.WriteToSeparatedValue(argsNeedIteration.Print.NativeObjectHandle));
            genericGetCurrentOccurrenceCommandArgs.ReadFromSeparatedValue(genericRenderOutPuts);
            // This is the engine's current occurrence for that iteration, which NeedIteration
            // compares with the occurrence the lookahead asked for.
            return genericGetCurrentOccurrenceCommandArgs.OccurrenceNumber;
        }

        /// <summary>
        /// This event is only used internally : this is it the adapter event of the event 'InternalBeforeNeedReport'.
        /// </summary>
        public event EventHandler<NeedNativeReportCommandArgs> InternalBeforeNeedReport;

        /// <summary>
        /// Moves to the next report of the document. The previous cache is discarded and an open
        /// report is finalized; then, unless the end was already reached, the render is asked for
        /// report args.ReportIndexNeed. A returned name and stream reset the position state and
        /// load the report; otherwise the document is marked complete. MultiPass is refreshed from
        /// the settings on every call, and InitializeReport runs only when a new report was loaded.
        /// </summary>
        protected override bool NeedReport(NeedNativeReportCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedReport\").");
            }
            DisposeResultIterationOccurrenceDataSaved();

            // A non-empty ReportId means a report is open on the render, so it is finalized before
            // another one is requested.
            if (!string.IsNullOrEmpty(this._documentRender.ReportId))
            {
                var e = new ReportEventArgs();
                ((IBehavior)this._documentRender).FinalizeReport(this, e);
            }

            string reporName = string.Empty;
            // Once the end is known the render is not asked again; the engine gets completion
            // until a new pass clears the flag.
            if (!EndOfReports)
            {
                // Subscribers see the engine's arguments before they are turned into the render
                // request and can change them.
                if (InternalBeforeNeedReport != null)
                {
                    InternalBeforeNeedReport(this, args);
                }

                // The index and the reload flag pass through unchanged; the render answers with a
                // name, a stream and a completion flag.
                var e = new NeedReportEventArgs(args.ReportIndexNeed, args.ForceReloadReport);

                ((IRequestBehavior)_documentRender).NeedReport(this,
                                           e);
                if (!string.IsNullOrEmpty(e.ReportName)
                    && e.ReportStream != null)
                {
                    // Position state belongs to the previous report and is emptied before the new
                    // description is loaded, since InitializeStacks also drops the cached report.
                    InitializeStacks();

                    reporName = e.ReportName;
                    this._report = Report.LoadNative(e.ReportStream);

                    this.EndOfReports = false;
                    args.IsDocumentCompleted = false;

                    args.ReportFilePath = this._documentRender.RenderSettings.ReportFilePath;
                    // The render can mark this report as the last one. The arguments still report
                    // false, so the engine renders it and the following call answers completion.
                    this.EndOfReports = e.IsDocumentCompleted;
                }
                else
                {
                    // A missing name or stream ends the document at once.
                    args.IsDocumentCompleted = true;
                    this.EndOfReports = true;
                }
            }
            else
            {
                args.IsDocumentCompleted = true;
            }
            // Set on every call, completion answers included, from the pass count in the current
            // settings.
            args.MultiPass = (this.RenderSettings.RenderPassCount == RenderPassCount.MultiplePass);

            // reporName stays empty when nothing was loaded, so InitializeReport is skipped once
            // the document is complete.
            if (!string.IsNullOrEmpty(reporName))
            {
                ((IBehavior)this._documentRender).InitializeReport(this,
                    new Lanlavik.Reporting.Data.Behaviors.ReportEventArgs() { ReportName = reporName });
            }
            return true;
        }
        /// <summary>
        /// Resets everything tied to one report: the cached description, the iteration stack, the
        /// last container with its fields and kind, and the unique-field list. If it is called
        /// outside NeedReport, the next Report access reloads the description from the render's
        /// stream.
        /// </summary>
        internal void InitializeStacks()
        {
            if (this._report != null)
            {
                this._report = null;
            }
            this._nativeIterations.Clear();
            this._lastNativeIteration = null;
            this._uniqueFields = null;
            this._lastNativeIterationFields = null;
            this._lastNativeIterationFieldsType = FieldKind.Unknown;
        }

        /// <summary>
        /// Forwards the engine's reason ordinal shifted by one onto FormNotGeneratedReason.
        /// Enum.ToObject accepts integers that have no named member, so such values pass through as
        /// they are; DataNotFound is kept only when the conversion throws.
        /// </summary>
        protected override bool FormNotGenerated(FormNotGeneratedCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"FormNotGenerated\").");
            }
            FormNotGeneratedReason reason = FormNotGeneratedReason.DataNotFound;
            try
            {
                // Example: OrdReason 0 becomes the enum value 1, and OrdReason 2 becomes 3.
                reason = (Data.Behaviors.FormNotGeneratedReason)Enum.ToObject(reason.GetType(), args.OrdReason + 1);
            }
            catch (ArgumentNullException)
            {
                reason = FormNotGeneratedReason.DataNotFound;
            }
            catch (ArgumentException)
            {
                reason = FormNotGeneratedReason.DataNotFound;
            }

            var e = new FormNotGeneratedEventArgs(reason);
            ((IRenderBehavior)this._documentRender).FormNotGenerated(this,
                e);
            return true;
        }

        /// <summary>
        /// Announces a new pass to the render. From the second pass on the document restarts:
        /// EndOfReports is cleared and NeedReport runs with fresh arguments, so the first report is
        /// loaded again, and its name and path are returned to the engine.
        /// </summary>
        protected override bool NewPassGeneration(NewPassGenerationCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NewPassGeneration\").");
            }
            var e = new NewPassGenerationEventArgs(args.PassNumber);
            ((IRenderBehavior)this._documentRender).NewPassGeneration(this,
                e);

            // Pass 1 relies on the engine's own report requests; only later passes reload the
            // first report here.
            if (args.PassNumber > 1)
            {
                EndOfReports = false;

                var reportArgs = new NeedNativeReportCommandArgs();
                this.NeedReport(reportArgs);
                args.FirstReportName = this._documentRender.ReportId;
                args.FirstReportFilePath = reportArgs.ReportFilePath;
            }
            return true;
        }

        protected override bool GenerationStep(GenerationStepCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"GenerationStep\").");
            }
            // Only these two steps change the paging flag, and other steps keep its value.
            // Automatic requesting without a sender name does not set it.
            if (args.GenerationStep == Lanlavik.Reporting.NativeInterop.GenerationStep.PreviewAutomaticDataRequesting && !string.IsNullOrEmpty(args.SenderName))
            {
                this._nextPageRequesting = true;
            }
            else if (args.GenerationStep == Lanlavik.Reporting.NativeInterop.GenerationStep.DocumentDataRequesting)
            {
                this._nextPageRequesting = false;
            }
            // Whatever the step, the render is notified with the step, the preview flag and the
            // page title.
            var e = new GenerationStepEventArgs(args.GenerationStep, args.GenerationOnPreview)
                {
                    PageTitle = args.PageTitle
                };
            ((IRenderBehavior)this._documentRender).GenerationStep(this,
                e);
            // The render may retitle the page, so the title is copied back unconditionally.
            args.PageTitle = e.PageTitle;
            return true;
        }

        /// <summary>
        /// Passes the engine's report number to the render with no answer expected.
        /// </summary>
        protected override bool SynchronizeReport(SynchronizeReportCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"SynchronizeReport\").");
            }
            var e = new SynchronizeReportEventArgs(args.ReportNumber);
            this._documentRender.SynchronizeReport(this,
                e);
            return true;
        }

        protected override bool FormAddTitleBookMark(FormAddTitleBookMarkCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"FormAddTitleBookMark\").");
            }
            var e = new FormAddTitleBookMarkEventArgs(args.TitleBookMark);
            this._documentRender.FormAddTitleBookMark(this, e);
            // The engine's bookmark title is offered to the render and written back only when the
            // render changed it.
            if (!string.Equals(e.TitleBookMark, args.TitleBookMark))
            {
                args.TitleBookMark = e.TitleBookMark;
            }
            return true;
        }

        protected override bool NeedImageFileName(NeedImageFileNameCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedImageFileName\").");
            }
            // Built with true, unlike NeedGenerateFileName, which uses the parameterless
            // constructor; the render answers both through NeedExportFilePath.
            var e = new NeedExportFilePathEventArgs(true) { ExportFilePath = args.ExportFileName };
            this._documentRender.NeedExportFilePath(this,
                e);
            if (!string.Equals(e.ExportFilePath, args.ExportFileName))
            {
                args.ExportFileName = e.ExportFilePath;
            }
            return true;
        }

        protected override bool ComponentGenerated(ComponentGeneratedCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"ComponentGenerated\").");
            }
            ComponentGeneratedEventArgs e = null;
            // Structure notifications carry the structure rectangle and the engine's export file
            // name. Field notifications carry only the field rectangle and no file name.
            if (args.IsAboutStructure)
            {
                e = new ComponentGeneratedEventArgs(
                    args.ComponentType, args.StructureLeft, args.StructureTop, args.StructureRight, args.StructureBottom,
                    args.ExportFileName);
            }
            else
            {
                e = new ComponentGeneratedEventArgs(
                    args.ComponentType, args.FieldLeft, args.FieldTop, args.FieldRight, args.FieldBottom);
            }
            this._documentRender.ComponentGenerated(this,
                e);

            // Any path the render sets is copied back to the engine when it differs from the
            // engine's own.
            if (!string.Equals(e.ExportFilePath, args.ExportFileName))
            {
                args.ExportFileName = e.ExportFilePath;
            }
            return true;
        }

        protected override bool ProvidePageNumber(ProvidePageNumberCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"ProvidePageNumber\").");
            }
            // The report number and the preview, total and current page counters are handed over
            // as received.
            var e = new ProvidePageNumberEventArgs(args.ReportNumber, args.PreviewReportsPageCount, args.TotalPageCount, args.PageNumber);
            ((IRenderBehavior)this._documentRender).ProvidePageNumber(this,
                e);
            return true;
        }

        protected override bool ReportLoaded(ReportLoadedCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"ReportLoaded\").");
            }
            // Reading Report here may trigger the lazy load. The long argument list hands the
            // report's layout, header and footer, export and label settings to the render.
            var e = new ReportLoadedEventArgs(this.Report, args.ReportNumber, args.PreviewReportsPageCount, args.TotalPageCount, args.TotalComponentCount,
                    args.FormWidth, args.FormHeight, args.ReporType, args.ReportCurrency, args.HasHighDocument, args.HasHighPage, args.HasLowPage, args.HasLowDocument, args.FileNameExpression, args.ForceExportInCommandLine,
                    args.FileNameExported, args.ForceExport, args.ExportFileType, args.ExportFileExtension, args.AddReportBookmark, args.MargeLeft, args.MargeTop, args.LabelDescription, args.XmlExportDescription);
            ((IRenderBehavior)this._documentRender).ReportLoaded(this,
                e);
            // Values the render edited are pushed back only on success; on failure the engine
            // keeps its own.
            if (e.BusinessResult.IsSuccess)
            {
                args.UpdateArgs(e);
            }
            return true;
        }

        /// <summary>
        /// Removes the toeot.
        /// </summary>
        /// <param name="s">The string for latest removing toeot.</param>
        /// <returns></returns>
        private static string RemoveToeot(string s)
        {
            // Strips everything up to and including the first #Toeot marker, compared
            // case-insensitively. Example: "abc#TOEOTdef" gives "def", and a string without the
            // marker comes back unchanged.
            int pos = s.IndexOf("#Toeot", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return s.Remove(0, pos + "#Toeot".Length);
            }

            return s;
        }

        /// <summary>
        /// Fills one field value for the engine. Iteration fields, and array or detail fields when
        /// the last request was of the same kind, are looked up by Id in the last container's field
        /// list; any other field comes from the report's unique and detail fields, by Name. The
        /// value is then converted by the engine's data type, with images written to temporary
        /// files, and the graphic style id is returned. When nothing matches, the arguments are
        /// left untouched.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Double.TryParse(System.String,System.Double@)")]
        protected override bool NeedFieldData(NeedFieldDataCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedFieldData\").");
            }
            FieldData fieldData = null;
            if (args.Field.Kind == Lanlavik.Reporting.Rendering.NativeInterop.FieldKind.UserData
                || (args.Field.Kind == Lanlavik.Reporting.Rendering.NativeInterop.FieldKind.UserDataArray
                    && this._lastNativeIterationFieldsType == Lanlavik.Reporting.Rendering.NativeInterop.FieldKind.UserDataArray)
                || (args.Field.Kind == Lanlavik.Reporting.Rendering.NativeInterop.FieldKind.SaoData
                    && this._lastNativeIterationFieldsType == Lanlavik.Reporting.Rendering.NativeInterop.FieldKind.SaoData))
            {
                if (this._lastNativeIterationFields != null && this._lastNativeIterationFields.Count > 0)
                {
                    Func<FieldData, bool> whereClause = null;
                    // Iteration field ids are qualified with the stripped iteration design name.
                    // Example: design name "x#ToeotOrders" and field "Amount" give
                    // "Orders.Amount". Array and detail fields are compared with their bare name.
                    string iterationDesignName = RemoveToeot(args.Iteration.DesignName);
                    string completName = args.Field.Name;

                    if (args.Field.Kind == FieldKind.UserData)
                    {
                        completName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", iterationDesignName, completName);
                    }
                    try
                    {
                        // The null-coalescing only builds the predicate once. First throws
                        // InvalidOperationException when no field has that Id, and that is mapped
                        // to no value.
                        fieldData = this._lastNativeIterationFields.First(
                            whereClause ?? (whereClause = item => string.Equals(item.Field.Id, completName)));
                    }
                    catch (ArgumentNullException)
                    {
                        fieldData = null;
                    }
                    catch (InvalidOperationException)
                    {
                        fieldData = null;
                    }
                }
            }
            else
            {
                // Built once per report. Unique fields come first and detail fields after, so when
                // names repeat First picks the unique one.
                if (this._uniqueFields == null)
                {
                    var requestUnique = new NeedUniqueFieldsDataEventArgs(this.Report);
                    ((IRequestBehavior)_documentRender).NeedUniqueFieldsData(this,
                        requestUnique);

                    var requestDetail = new NeedDetailFieldsDataEventArgs(this.Report);
                    ((IRequestBehavior)this._documentRender).NeedDetailFieldsData(this,
                        requestDetail);

                    this._uniqueFields = new List<FieldData>();
                    foreach (var field in requestUnique.FieldsData)
                    {
                        this._uniqueFields.Add(field);
                    }
                    foreach (var field in requestDetail.FieldsData)
                    {
                        this._uniqueFields.Add(field);
                    }
                }
                if (this._uniqueFields != null && this._uniqueFields.Count > 0)
                {
                    try
                    {
                        // Matched by Name rather than by Id. The ArgumentException catch also
                        // covers ArgumentNullException.
                        fieldData = this._uniqueFields.First(item => string.Equals(item.Field.Name, args.Field.Name));
                    }
                    catch (ArgumentException)
                    {
                        fieldData = null;
                    }
                    catch (InvalidOperationException)
                    {
                        fieldData = null;
                    }
                }
            }
            if (fieldData != null)
            {
                // The engine's current value is the starting point; only the members for the
                // field's type change before it is written back.
                DataValue result = args.DataValue;
                switch (args.Field.DataType)
                {
                    // Text and classified fields receive the value's string form, or null;
                    // list-box field data also supplies its Wording.
                    case Lanlavik.Reporting.NativeInterop.DataType.Text:
                    case Lanlavik.Reporting.NativeInterop.DataType.Classified:
                        result.AlphanumericData = (fieldData.Value != null ? fieldData.Value.ToString() : null);
                        var fieldDataAsListBox = fieldData as ListBoxFieldData;
                        if (fieldDataAsListBox != null)
                        {
                            result.WordingData = fieldDataAsListBox.Wording;
                        }
                        break;
                    // Booleans become 1.0 or 0.0. Other values are parsed from their string form
                    // with the current culture, and a failed parse leaves 0 because TryParse
                    // resets its output. A null value gives a null number. Example: true gives 1.0
                    // and "42" gives 42.
                    case Lanlavik.Reporting.NativeInterop.DataType.Numeric:
                    case Lanlavik.Reporting.NativeInterop.DataType.Bool:
                        if (fieldData.Value != null)
                        {
                            double dValue = 0.0;
                            if (fieldData.Value is bool)
                            {
                                dValue = (bool)fieldData.Value ? 1.0 : 0.0;
                            }
                            else
                            {
                                double.TryParse(fieldData.Value.ToString(), out dValue);
                            }
                            result.NumericData = dValue;
                        }
                        else
                        {
                            result.NumericData = null;
                        }
                        break;
                    // Only a boxed DateTime is used; a date held as a string or any other type
                    // yields a null date.
                    case Lanlavik.Reporting.NativeInterop.DataType.Date:
                        if (fieldData.Value is DateTime)
                        {
                            result.DateTimeData = (DateTime)fieldData.Value;
                        }
                        else
                        {
                            result.DateTimeData = null;
                        }
                        break;
                    case Lanlavik.Reporting.NativeInterop.DataType.ImageFile:
                    case Lanlavik.Reporting.NativeInterop.DataType.VectorFile:
                        // Four sources are handled. A tile collection writes no file and switches
                        // the value to TilesCollection so the engine asks for tiles later; stream
                        // and byte values go to a temporary file with the source's extension; a
                        // WPF element is exported as EMF. Any other image data leaves the value
                        // unchanged.
                        if (fieldData is ImageFieldData)
                        {
                            string destinationFileName = string.Empty;
                            try
                            {
                                var imageFieldData = fieldData as ImageFieldData;
                                if (imageFieldData != null && imageFieldData.Source == ImageFieldDataSource.TilesCollection)
                                {
                                    // Aucune génération de fichier temporaire, l'image natve doit recevoir l'information pour récupérer l'imageTilesIntegrator en retour d'évènement 'NeedFieldTileData'.
                                    result.DataType = Lanlavik.Reporting.NativeInterop.DataType.TilesCollection;
                                    result.TileData = imageFieldData.MaxTileLength;  // stores the max length of 1 side of the tile
                                }
                                else if (imageFieldData != null && imageFieldData.IsStreamValue)
                                {
                                    string tempFileName = string.Empty;

                                    // Génération d'un fichier temporaire contenant les données images.
                                    do
                                    {
                                        // Each pass makes a new temporary file and appends the
                                        // source's extension. The loop repeats only when a file
                                        // with that extended name already exists, so the rename
                                        // below cannot collide.
                                        tempFileName = this.CreateTempFileFromStream(imageFieldData.StreamValue);
                                        destinationFileName = tempFileName + ImageFieldDataSourceHelper.GetFileExt(imageFieldData.Source);
                                    }
                                    while (File.Exists(destinationFileName));

                                    // Directory.Move also renames a single file; the renamed path
                                    // is what the engine receives.
                                    Directory.Move(tempFileName, destinationFileName);

                                    // Vector sources go out as VectorData, and the field's own
                                    // data type is switched to VectorFile so the engine reads it
                                    // as one. Any other source is handed over as an image file.
                                    if (imageFieldData.Source != ImageFieldDataSource.VectorFile)
                                    {
                                        result.ImageData = destinationFileName;
                                        // Pas de gestion pour 'NativeInterop.DataType.SvgImageFile'
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.ImageFile;
                                    }
                                    else
                                    {
                                        result.VectorData = destinationFileName;
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.VectorFile;
                                        args.UpdateFieldDataType(Lanlavik.Reporting.NativeInterop.DataType.VectorFile);
                                    }
                                    // Registered so that DeleteTempFiles removes it when the
                                    // adapter is disposed.
                                    this._tempPathImageFile.Add(destinationFileName);
                                }
                                else if (imageFieldData != null && imageFieldData.IsBitsValue)
                                {
                                    string tempFileName = string.Empty;

                                    // Génération d'un fichier temporaire contenant les données images.
                                    do
                                    {
                                        // Path.GetTempFileName creates an empty file in the system
                                        // temp folder, outside the adapter's temporary directory,
                                        // so only the registration below gets it deleted.
                                        tempFileName = Path.GetTempFileName();
                                        destinationFileName = tempFileName + ImageFieldDataSourceHelper.GetFileExt(imageFieldData.Source);
                                    }
                                    while (File.Exists(destinationFileName));

                                    Directory.Move(tempFileName, destinationFileName);

                                    // Opened exclusively after the rename; the bytes are written
                                    // from the start of the still empty file.
                                    using (FileStream fileStream = new FileStream(destinationFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                                    {
                                        fileStream.Seek(0, SeekOrigin.Begin);
                                        fileStream.Write(imageFieldData.BitsValue, 0, imageFieldData.BitsValue.Length);
                                    }

                                    if (imageFieldData.Source != ImageFieldDataSource.VectorFile)
                                    {
                                        result.ImageData = destinationFileName;
                                        // Pas de gestion pour 'NativeInterop.DataType.SvgImageFile'
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.ImageFile;
                                    }
                                    else
                                    {
                                        result.VectorData = destinationFileName;
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.VectorFile;
                                        args.UpdateFieldDataType(Lanlavik.Reporting.NativeInterop.DataType.VectorFile);
                                    }
                                    this._tempPathImageFile.Add(destinationFileName);
                                }
                                else if (imageFieldData != null && imageFieldData.Value is FrameworkElement)
                                {
                                    string tempFileName = string.Empty;

                                    // Génération d'un fichier temporaire contenant les données images.
                                    do
                                    {
                                        tempFileName = Path.GetTempFileName();
                                        // The extension is fixed to EMF because the element is
                                        // exported as a metafile rather than taken from a source.
                                        destinationFileName = tempFileName + ".emf";
                                    }
                                    while (File.Exists(destinationFileName));

                                    Directory.Move(tempFileName, destinationFileName);

                                    var emfResult = Lanlavik.Reporting.Windows.Controls.Render.RenderElementHelper.ExportToEmf(imageFieldData.Value as System.Windows.FrameworkElement, destinationFileName);
                                    // On success the field's source is set to VectorFile and the
                                    // file goes to the engine. On failure no data is set, but the
                                    // empty file is still registered for deletion.
                                    if (emfResult.IsSuccess)
                                    {
                                        imageFieldData.Source = ImageFieldDataSource.VectorFile;
                                        result.VectorData = destinationFileName;
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.VectorFile;
                                        args.UpdateFieldDataType(Lanlavik.Reporting.NativeInterop.DataType.VectorFile);
                                    }
                                    this._tempPathImageFile.Add(destinationFileName);
                                }
                            }
                            catch (IOException iOException)
                            {
                                // File errors are traced with the destination path and swallowed.
                                // The value keeps whatever was set before the failure and is still
                                // sent back.
                                Trace.WriteLine(
                                    string.Format(CultureInfo.CurrentCulture, "NeedFieldData ({0}):", destinationFileName),
                                    TraceLevel.Debug);
                                Trace.Write(iOException.Message, TraceLevel.Debug);
                            }
                            catch (UnauthorizedAccessException unauthorizedAccessException)
                            {
                                Trace.WriteLine(
                                    string.Format(CultureInfo.CurrentCulture, "NeedFieldData ({0}):", destinationFileName),
                                    TraceLevel.Debug);
                                Trace.Write(unauthorizedAccessException.Message, TraceLevel.Debug);
                            }
                        }
                        break;
                }
                args.DataValue = result;
                // The style id is returned with each found field, whatever its data type.
                args.IdGraphicStyle = fieldData.GraphicStyleId;
            }
            return true;
        }

        /// <summary>
        /// Gives the render the geometry of a tiled image and returns its answer. The request
        /// proceeds for a constant field outside any iteration, or when the current iteration
        /// matches the design name. The image data is then taken from the last container's fields,
        /// using the qualified Id for iteration fields, or from the unique fields by name.
        /// </summary>
        protected override bool NeedFieldTilesInfo(NeedFieldTilesInfoCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedFieldTilesInfo\").");
            }
            string iterationDesignName = RemoveToeot(args.Iteration.DesignName);

            // This lookup can pop stack levels as it climbs, exactly as in NeedIteration.
            Iteration iterationAmongCurrentIteration = this.GetNextIteration(iterationDesignName);

            // Cas des zones triées.
            // L'itération courante peut avoir été réinitialisée (fermeture). 
            if ((string.IsNullOrEmpty(iterationDesignName)
                    && (args.Field.Kind == FieldKind.Constant))
                || (iterationAmongCurrentIteration != null
                    && string.Equals(iterationAmongCurrentIteration.Id, iterationDesignName)))
            {
                ImageFieldData imageFieldDataFound = null;
                try
                {
                    if (iterationAmongCurrentIteration != null)
                    {
                        var fieldIdToFind = RemoveToeot(args.Field.Name);
                        // When the iteration has no image field with that name, First throws and
                        // the outer catch reports no image.
                        var fieldFound = iterationAmongCurrentIteration.Fields.First(
                            item =>
                            item.Name.Equals(fieldIdToFind, StringComparison.InvariantCultureIgnoreCase) &&
                            item.FieldType == Reporting.ReportDescription.FieldType.Image);
                        if (fieldFound != null
                            || (args.Field.Kind == FieldKind.UserData
                              || (args.Field.Kind == FieldKind.UserDataArray && _lastNativeIterationFieldsType == FieldKind.UserDataArray)
                              || (args.Field.Kind == FieldKind.SaoData && _lastNativeIterationFieldsType == FieldKind.SaoData)))
                        {
                            // Same Id rule as NeedFieldData: iteration fields are qualified with
                            // the design name, and array and detail fields are not.
                            if (this._lastNativeIterationFields != null && this._lastNativeIterationFields.Count > 0)
                            {
                                Func<FieldData, bool> whereClause = null;
                                string iterationDesignName2 = RemoveToeot(args.Iteration.DesignName);
                                string nomComplet = args.Field.Name;
                                if (args.Field.Kind == FieldKind.UserData)
                                {
                                    nomComplet = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", iterationDesignName2, nomComplet);
                                }
                                try
                                {
                                    FieldData fieldData = this._lastNativeIterationFields.First(
                                        whereClause ?? (whereClause = item => string.Equals(item.Field.Id, nomComplet)));
                                    if (fieldData != null)
                                    {
                                        imageFieldDataFound = fieldData as ImageFieldData;
                                    }
                                }
                                catch (ArgumentNullException)
                                {
                                    imageFieldDataFound = null;
                                }
                                catch (InvalidOperationException)
                                {
                                    imageFieldDataFound = null;
                                }
                            }
                        }
                    }
                    else if (_uniqueFields != null)
                    {
                        // Outside an iteration only unique fields of image type count, matched
                        // case-insensitively by name; no match throws into the catch below.
                        var fieldIdToFind = RemoveToeot(args.Field.Name);
                        var fieldDataFound = this._uniqueFields.First(
                            item =>
                            item.Field.Name.Equals(fieldIdToFind, StringComparison.InvariantCultureIgnoreCase) &&
                            item.Field.FieldType == Reporting.ReportDescription.FieldType.Image);
                        if (fieldDataFound != null)
                        {
                            imageFieldDataFound = fieldDataFound as ImageFieldData;
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    imageFieldDataFound = null;
                }
                if (imageFieldDataFound != null)
                {
                    // The engine's placement, destination size and tiling grid are packed into
                    // TilesInfo, and UpdateInfos then copies the render's answer back into the
                    // arguments.
                    var e = new NeedTilesInfoFieldEventArgs(imageFieldDataFound){
                        LeftTopCorner = args.LeftTopCorner,
                        ImageDestSize = args.SizeImageDest,
                        MaxSizeTile = args.MaxSizeTile,
                        TilesInfo = new TilesInfo
                        {
                            DpiSource = args.DpiSource,
                            DpiDest = args.DpiDest,
                            TileSize = args.SizeTile,
                            LastTileSize = args.SizeLastTile,
                            TilesPerLine = args.TilesPerLine,
                            TileLines = args.TileLines,
                            FieldImageSize = args.SizeImageDest,
                            FieldIsAutoSize = args.AutoSizeVisualField,
                            FieldIsCenter = args.CenterVisualField,
                            FieldIsStretch = args.StretchVisualField,
                            FieldIsFProportionalStretch = args.ProportionalStretchVisualField
                        }
                    };

                    ((IRequestBehavior)this._documentRender).NeedTilesInfoField(this, e);
                    args.UpdateInfos(e);
                }
            }

            return true;
        }

        /// <summary>
        /// Fetches one tile, chosen by column and line, of an image found exactly as in
        /// NeedFieldTilesInfo, and hands it to the engine as a temporary file.
        /// </summary>
        protected override bool NeedFieldTileData(NeedFieldTileDataCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedFieldTileData\").");
            }
            string iterationDesignName = RemoveToeot(args.Iteration.DesignName);

            Iteration iterationAmongCurrentIteration = this.GetNextIteration(iterationDesignName);

            // Cas des zones triées.
            // L'itération courante peut avoir été réinitialisée (fermeture). 
            if ((string.IsNullOrEmpty(iterationDesignName)
                    && (args.Field.Kind == FieldKind.Constant))
                || (iterationAmongCurrentIteration != null
                    && string.Equals(iterationAmongCurrentIteration.Id, iterationDesignName)))
            {
                ImageFieldData imageFieldDataFound = null;
                try
                {
                    if (iterationAmongCurrentIteration != null)
                    {
                        var fieldIdToFind = RemoveToeot(args.Field.Name);
                        var fieldFound = iterationAmongCurrentIteration.Fields
                            .First(
                                item =>
                                item.Name.Equals(fieldIdToFind, StringComparison.InvariantCultureIgnoreCase) &&
                                item.FieldType == Reporting.ReportDescription.FieldType.Image);
                        if (fieldFound != null
                            || (args.Field.Kind == FieldKind.UserData
                            || (args.Field.Kind == FieldKind.UserDataArray && _lastNativeIterationFieldsType == FieldKind.UserDataArray)
                            || (args.Field.Kind == FieldKind.SaoData && _lastNativeIterationFieldsType == FieldKind.SaoData)))
                        {
                            if (this._lastNativeIterationFields != null && this._lastNativeIterationFields.Count > 0)
                            {
                                Func<FieldData, bool> dataClause = null;
                                string iterationDesignName2 = RemoveToeot(args.Iteration.DesignName);
                                string completName = args.Field.Name;
                                if (args.Field.Kind == FieldKind.UserData)
                                {
                                    completName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", iterationDesignName2, completName);
                                }
                                try
                                {
                                    FieldData fieldData = this._lastNativeIterationFields.First(
                                        dataClause ?? (dataClause = item => string.Equals(item.Field.Id, completName)));
                                    if (fieldData != null)
                                    {
                                        imageFieldDataFound = fieldData as ImageFieldData;
                                    }
                                }
                                catch (ArgumentNullException)
                                {
                                    imageFieldDataFound = null;
                                }
                                catch (InvalidOperationException)
                                {
                                    imageFieldDataFound = null;
                                }
                            }
                        }
                    }
                    else if (_uniqueFields != null)
                    {
                        var fieldIdToFind = RemoveToeot(args.Field.Name);
                        var fieldDataFound = this._uniqueFields.First(
                            item =>
                            item.Field.Name.Equals(fieldIdToFind, StringComparison.InvariantCultureIgnoreCase) &&
                            item.Field.FieldType == Reporting.ReportDescription.FieldType.Image);
                        if (fieldDataFound != null)
                        {
                            imageFieldDataFound = fieldDataFound as ImageFieldData;
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    imageFieldDataFound = null;
                }

                if (imageFieldDataFound != null)
                {
                    var e = new NeedTileDataFieldEventArgs(imageFieldDataFound)
                        {
                            TileIndexColumn = args.IndexTileInLine,
                            TileIndexLine = args.IndexLineOfTiles,
                            ImageDestSize = args.SizeImageDest,
                            TilesInfo = new TilesInfo
                            {
                                DpiSource = args.DpiSource,
                                DpiDest = args.DpiDest,
                                TileSize = args.SizeTile,
                                LastTileSize = args.SizeLastTile,
                                TilesPerLine = args.TilesPerLine,
                                TileLines = args.TileLines,
                                FieldImageSize = args.SizeImageDest,
                                FieldIsAutoSize = args.AutoSizeVisualField,
                                FieldIsCenter = args.CenterVisualField,
                                FieldIsStretch = args.StretchVisualField,
                                FieldIsFProportionalStretch = args.ProportionalStretchVisualField
                            }
                        };
                    ((IRequestBehavior)this._documentRender).NeedTileDataField(this, e);
                    // The engine's value changes only for a Stream or a byte array tile.
                    DataValue result = args.DataValue;
                    {
                        // A null tile leaves the value untouched. A Stream or an exact byte[] is
                        // written to a file named with the tile source's extension, and any other
                        // value type is ignored.
                        if (e.TileValue != null)
                        {
                            string destinationFileName = string.Empty;
                            try
                            {
                                if (e.TileValue is Stream)
                                {
                                    string tempFileName = string.Empty;

                                    // Génération d'un fichier temporaire contenant les données images.
                                    do
                                    {
                                        tempFileName = this.CreateTempFileFromStream(e.TileValue as Stream);
                                        destinationFileName = tempFileName + ImageFieldDataSourceHelper.GetFileExt(e.TileSource);
                                    }
                                    while (File.Exists(destinationFileName));

                                    Directory.Move(tempFileName, destinationFileName);

                                    if (e.TileSource != ImageFieldDataSource.VectorFile)
                                    {
                                        result.ImageData = destinationFileName;
                                        // Pas de gestion pour 'NativeInterop.DataType.SvgImageFile'
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.ImageFile;
                                    }
                                    else
                                    {
                                        result.VectorData = destinationFileName;
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.VectorFile;
                                        args.UpdateFieldDataType(Lanlavik.Reporting.NativeInterop.DataType.VectorFile);
                                    }
                                    // Unlike NeedFieldData, the value is written back inside each
                                    // branch, so a failure before this point leaves the engine's
                                    // value as it was.
                                    args.DataValue = result;

                                    this._tempPathImageFile.Add(destinationFileName);
                                }
                                else if (e.TileValue.GetType() == typeof(byte[]))
                                {
                                    string tempFileName = string.Empty;

                                    // Génération d'un fichier temporaire contenant les données images.
                                    do
                                    {
                                        tempFileName = Path.GetTempFileName();
                                        destinationFileName = tempFileName + ImageFieldDataSourceHelper.GetFileExt(e.TileSource);
                                    }
                                    while (File.Exists(destinationFileName));

                                    Directory.Move(tempFileName, destinationFileName);

                                    using (FileStream fileStream = new FileStream(destinationFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                                    {
                                        fileStream.Seek(0, SeekOrigin.Begin);
                                        // The cast holds because of the exact type test on this
                                        // branch.
                                        byte[] returnValue = (byte[])e.TileValue;

                                        fileStream.Write(returnValue, 0, returnValue.Length);
                                    }

                                    if (e.TileSource != ImageFieldDataSource.VectorFile)
                                    {
                                        result.ImageData = destinationFileName;
                                        // Pas de gestion pour 'NativeInterop.DataType.SvgImageFile'
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.ImageFile;
                                    }
                                    else
                                    {
                                        result.VectorData = destinationFileName;
                                        result.DataType = Lanlavik.Reporting.NativeInterop.DataType.VectorFile;
                                        args.UpdateFieldDataType(Lanlavik.Reporting.NativeInterop.DataType.VectorFile);
                                    }
                                    args.DataValue = result;

                                    this._tempPathImageFile.Add(destinationFileName);
                                }
                            }
                            catch (IOException iOException)
                            {
                                Trace.WriteLine(
                                    string.Format(CultureInfo.CurrentCulture, "NeedFieldTileData ({0}):", destinationFileName),
                                    TraceLevel.Debug);
                                Trace.Write(iOException.Message, TraceLevel.Debug);
                            }
                            catch (UnauthorizedAccessException unauthorizedAccessException)
                            {
                                Trace.WriteLine(
                                    string.Format(CultureInfo.CurrentCulture, "NeedFieldTileData ({0}):", destinationFileName),
                                    TraceLevel.Debug);
                                Trace.Write(unauthorizedAccessException.Message, TraceLevel.Debug);
                            }
                        }
                    }
                }
            }
            return true;
        }

        protected override bool NeedGenerateFileName(NeedGenerateFileNameCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedGenerateFileName\").");
            }
            // Lets the render rename the file about to be generated; the new path is returned when
            // it differs.
            var e = new NeedExportFilePathEventArgs() { ExportFilePath = args.ExportFileName };
            this._documentRender.NeedExportFilePath(this,
                e);
            if (!string.Equals(e.ExportFilePath, args.ExportFileName))
            {
                args.ExportFileName = e.ExportFilePath;
            }
            return true;
        }

        /// <summary>
        /// Caches a result iteration's occurrence. On first use the provider is created, opened as
        /// a document with a report of index -1, and each ancestor of the result iteration below
        /// the requested iteration gets an empty existing occurrence 1, so the cached tree has its
        /// parents. The event's iteration, fields and occurrence are then swapped for the result
        /// values while the provider reads them and are restored in finally, so the caller's
        /// arguments come back unchanged.
        /// </summary>
        private void SaveResultIterationOccurrenceData(NeedIterationOccurrenceDataEventArgs e)
        {
            if (this._reportDataProvider == null)
            {
                this._reportDataProvider = new ReportDataProvideBehavior();
                this._reportDataProvider.InitializeDocument(this, new DocumentEventArgs());
                this._reportDataProvider.ProvideReport(this, new Data.Behaviors.Provide.ProvideReportEventArgs(new NeedReportEventArgs(-1, false)));
                Iteration parent;
                // Walks up from the result's parent and stops at the requested iteration or at the
                // root; the requested iteration itself is not added. Example: result C under B
                // under A with A requested: only B gets an empty occurrence.
                for (parent = e.ResultIteration.ParentIteration; parent != null && !string.Equals(parent.Id, e.Iteration.Id); parent = parent.ParentIteration)
                {
                    var aRequest = new NeedIterationOccurrenceDataEventArgs(
                        parent,
                        1,
                        new Collection<FieldData>(),
                        null,
                        true)
                        {
                            IsOccurrenceExist = true
                        };
                    this._reportDataProvider.ProvideIterationOccurrenceData(this,
                        new Data.Behaviors.Provide.ProvideIterationOccurrenceDataEventArgs(aRequest));
                }
            }

            var fieldsTemp = e.FieldsData;
            int iterationOccurTemp = e.OccurrenceNumber;
            Iteration iterationTemp = e.Iteration;
            try
            {
                e.Iteration = e.ResultIteration;
                e.FieldsData = e.ResultFieldsData;
                // Occurrence 1 marks a new result iteration and 2 a repeat of the previous one.
                // Example: saving B, B, C numbers them 1, 2, 1.
                e.OccurrenceNumber = (this._lastResultIterationOccurrenceDataSaved == null || !string.Equals(this._lastResultIterationOccurrenceDataSaved.Id, e.ResultIteration.Id)) ? 1 : 2;
                this._reportDataProvider.ProvideIterationOccurrenceData(this,
                    new Data.Behaviors.Provide.ProvideIterationOccurrenceDataEventArgs(e));
            }
            finally
            {
                e.Iteration = iterationTemp;
                e.FieldsData = fieldsTemp;
                e.OccurrenceNumber = iterationOccurTemp;
            }
            // Remembered after the save, so the next call can tell a repeat from a new iteration.
            this._lastResultIterationOccurrenceDataSaved = e.ResultIteration;
        }

        /// <summary>
        /// Handles the engine entering or advancing an iteration. The iteration is located by its
        /// stripped design name. Cached lookahead data is replayed when possible; then the document
        /// render is asked for the occurrence in a loop that can also return result iterations for
        /// caching. Finally the position state records either the iteration and its fields or their
        /// absence.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override bool NeedIteration(NeedIterationCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedIteration\").");
            }
            string iterationDesignName = RemoveToeot(args.Iteration.DesignName);

            Iteration iterationAmongCurrentIteration = this.GetNextIteration(iterationDesignName);
            // Only an iteration whose Id equals the stripped design name is served; anything else
            // answers that no occurrence exists.
            if (iterationAmongCurrentIteration != null
                && string.Equals(iterationAmongCurrentIteration.Id, iterationDesignName))
            {
                // Empile l'itération apr2s test d'existence
                if (args.OccurrenceNumber == 1)
                {
                    // Later occurrences find the level already pushed, so the stack gains one
                    // entry per entered iteration.
                    this._nativeIterations.Push(iterationAmongCurrentIteration);
                }
                // A fresh field list is built for each occurrence; the render fills it through
                // occurrenceDataArgs and field requests read it afterwards.
                this._lastNativeIterationFields = FieldData.GetFieldsData(iterationAmongCurrentIteration.Fields);
                var occurrenceDataArgs = new NeedIterationOccurrenceDataEventArgs(
                    iterationAmongCurrentIteration,
                    args.OccurrenceNumber,
                    this._lastNativeIterationFields, null, true);

                bool _aRequestOccurrencesExist = true;
                // Replay runs only when lookahead or near data was cached earlier and the preview
                // is not automatically requesting the next page.
                if (this._reportDataProvider != null && !this._nextPageRequesting)
                {
                    // On the first replay the provider is closed and a requester is opened over
                    // its saved data.
                    if (!this._isReportDataProviderFinalysed)
                    {
                        this._reportDataProvider.FinalizeReport(this, new ReportEventArgs());
                        this._isReportDataProviderFinalysed = true;
                        // The requester reads what the provider wrote, which is why the provider
                        // is finalized first.
                        this._reportDataRequester = new ReportDataRequestBehavior((this._reportDataProvider as ReportDataProvideBehavior).ReportDataPath);
                    }
                    bool repositionningRequestData = false;
                    // Only after a lookahead without near data: the engine's current occurrence of
                    // that iteration is compared with the occurrence cached. Example: lookahead
                    // for occurrence 5; if the engine now reports 5, then 5 > 4 and the cache is
                    // discarded; if it reports 4, the cache is replayed.
                    if (this._datasNearArgs == null && _lookaheadArgs != null)
                    {
                        int NumPageOccurrenceIteration = GetOccurrenceIteration(_lookaheadArgs);
                        repositionningRequestData = (NumPageOccurrenceIteration > (_lookaheadArgs.OccurrenceNumber - 1));
                    }
                    if (repositionningRequestData)
                    {
                        // Discarding also clears the paging and near state, so this call asks the
                        // document render directly and may start a new cache.
                        DisposeResultIterationOccurrenceDataSaved();
                    }
                    else
                    {
                        // Replay: the requester fills the arguments with cached occurrences. When
                        // no result iteration comes back, _aRequestOccurrencesExist turns false
                        // and the document render is not asked below.
                        do
                        {
                            this._reportDataRequester.NeedIterationOccurrenceData(this,
                                occurrenceDataArgs);
                            if (occurrenceDataArgs.ResultIteration != null)
                            {
                                if (!string.Equals(occurrenceDataArgs.ResultIteration.Id, this._lastResultIterationOccurrenceDataSaved.Id))
                                {
                                    // continue in a do-while jumps to its condition, so entries
                                    // for another result iteration are skipped and the requester
                                    // is asked again.
                                    continue;
                                }
                            }
                            else
                            {
                                _aRequestOccurrencesExist = false;
                            }
                            // Stops when the cache reports no occurrence for the iteration saved
                            // last, matched through either the requested or the result iteration.
                            if (!occurrenceDataArgs.IsOccurrenceExist && (string.Equals(occurrenceDataArgs.Iteration.Id, _lastResultIterationOccurrenceDataSaved.Id)
                                || (occurrenceDataArgs.ResultIteration != null && string.Equals(occurrenceDataArgs.ResultIteration.Id, _lastResultIterationOccurrenceDataSaved.Id))))
                            {
                                DisposeResultIterationOccurrenceDataSaved();
                                break;
                            }
                        }
                        while (occurrenceDataArgs.ResultIteration != null);
                    }
                }
                // The render can return result iterations repeatedly. Each one is resolved in the
                // current report and, for a lookahead request or for an iteration beside other
                // data during automatic paging, saved to the cache. The loop ends only when the
                // render leaves ResultIteration null.
                if (_aRequestOccurrencesExist)
                {
                    do
                    {
                        ((IRequestBehavior)this._documentRender).NeedIterationOccurrenceData(this,
                            occurrenceDataArgs);
                        if (occurrenceDataArgs.ResultIteration != null)
                        {
                            // The result id is resolved against the whole report, not relative to
                            // the stack.
                            var iterationFound = this.Report.GetContainer(occurrenceDataArgs.ResultIteration.Id) as Iteration;
                            // Computed before the null test; IsIterationNearAnother returns false
                            // for null.
                            bool isIterationNearAnother = IsIterationNearAnother(iterationFound) && this._nextPageRequesting;
                            if (iterationFound != null)
                            {
                                //Récupération des données où l'on peut?
                                if (args.IsLookaheadOccurrence || isIterationNearAnother)
                                {
                                    //Enregistrement des données dans le cache
                                    occurrenceDataArgs.ResultIteration = iterationFound;
                                    // Only the request that starts caching, when no provider
                                    // exists yet, is remembered as lookahead or near arguments;
                                    // later saves leave them as they are.
                                    if (this._reportDataProvider == null)
                                    {
                                        if (args.IsLookaheadOccurrence)
                                        {
                                            _lookaheadArgs = args;
                                        }
                                        else
                                        {
                                            this._datasNearArgs = args;
                                        }
                                    }
                                    SaveResultIterationOccurrenceData(occurrenceDataArgs);
                                }
                            }
                        }
                    }
                    while (occurrenceDataArgs.ResultIteration != null);
                }

                // The render's answer decides existence for the engine.
                args.IsOccurrenceExist = occurrenceDataArgs.IsOccurrenceExist;
            }
            else
            {
                iterationAmongCurrentIteration = null;
                args.IsOccurrenceExist = false;
            }
            if (!args.IsOccurrenceExist)
            {
                // A missing occurrence leaves its level only when a cache provider exists;
                // otherwise the level stays on the stack.
                if (this._nativeIterations.Count > 0 && this._reportDataProvider != null)
                {
                    this._nativeIterations.Pop();
                }
                this._lastNativeIterationFields = null;
                this._lastNativeIterationFieldsType = FieldKind.Unknown;
            }
            else
            {
                // On success the iteration becomes the first candidate for the next lookup, and
                // its fields are marked as iteration fields.
                this._lastNativeIteration = iterationAmongCurrentIteration;
                this._lastNativeIterationFieldsType = FieldKind.UserData;
            }

            return true;
        }

        /// <summary>
        /// True for a non-static iteration that has iterative data beside it. Null gives false, and
        /// an empty Id or Name throws ArgumentNullException.
        /// </summary>
        private static bool IsIterationNearAnother(Iteration iterationFound)
        {
            if (iterationFound == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(iterationFound.Id))
            {
                throw new ArgumentNullException("iterationFound");
            }
            if (string.IsNullOrEmpty(iterationFound.Name))
            {
                throw new ArgumentNullException("iterationFound");
            }
            return (iterationFound.DimensionMode != IterationDimensionMode.Static && iterationFound.HasDataIteratifsBeside);
        }

        /// <summary>
        /// Serves an array found by the field's position rather than by name. The occurrence is
        /// requested from the render until it leaves ResultIteration null. The array is not pushed
        /// on the stack; on success it becomes the last container, with fields of kind
        /// UserDataArray.
        /// </summary>
        protected override bool NeedArray(NeedArrayCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedArray\").");
            }
            IterationArray iterationAmongCurrentIteration = this.GetNextIterationArray(
                    args.Field.Left,
                    args.Field.Top);
            if (iterationAmongCurrentIteration != null)
            {
                // As for iterations, a fresh field list is built and filled by the render through
                // the event arguments.
                this._lastNativeIterationFields = FieldData.GetFieldsData(iterationAmongCurrentIteration.Fields);
                var e = new NeedArrayOccurrenceDataEventArgs(
                    iterationAmongCurrentIteration,
                    args.OccurrenceNumber,
                    this._lastNativeIterationFields, null, true);
                do
                {
                    ((IRequestBehavior)this._documentRender).NeedArrayOccurrenceData(this,
                        e);
                }
                while (e.ResultIteration != null);
                args.IsOccurrenceExist = e.IsOccurrenceExist;
            }
            else
            {
                args.IsOccurrenceExist = false;
            }

            if (!args.IsOccurrenceExist)
            {
                this._lastNativeIterationFields = null;
                this._lastNativeIterationFieldsType = FieldKind.Unknown;
            }
            else
            {
                this._lastNativeIteration = iterationAmongCurrentIteration;
                this._lastNativeIterationFieldsType = FieldKind.UserDataArray;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as NeedArray for a detail found by its top position. It also returns the
        /// render's wording, and its fields are marked SaoData.
        /// </summary>
        protected override bool NeedDetail(NeedDetailCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedDetail\").");
            }
            IterationDetail iterationAmongCurrentIteration = this.GetNextIterationDetail(args.Field.Top);
            if (iterationAmongCurrentIteration != null)
            {
                this._lastNativeIterationFields = FieldData.GetFieldsData(iterationAmongCurrentIteration.Fields);
                var e = new NeedDetailOccurrenceDataEventArgs(
                    iterationAmongCurrentIteration,
                    args.OccurrenceNumber,
                    this._lastNativeIterationFields, null, true);
                do
                {
                    ((IRequestBehavior)this._documentRender).NeedDetailOccurrenceData(this,
                        e);
                }
                while (e.ResultIteration != null);
                args.IsOccurrenceExist = e.IsOccurrenceExist;
                args.Wording = e.Wording;
            }
            else
            {
                args.IsOccurrenceExist = false;
            }

            if (!args.IsOccurrenceExist)
            {
                this._lastNativeIterationFields = null;
                this._lastNativeIterationFieldsType = FieldKind.Unknown;
            }
            else
            {
                this._lastNativeIteration = iterationAmongCurrentIteration;
                this._lastNativeIterationFieldsType = FieldKind.SaoData;
            }
            return true;
        }

        /// <summary>
        /// Hands out one display format style per call: the first whose field type matches the
        /// engine's data type, removed afterwards so the next call gets the next one. Example:
        /// styles [numeric A, text B, numeric C] answer numeric requests with A, then C, then none.
        /// When the list is empty or missing, IsExist is not touched.
        /// </summary>
        protected override bool NeedDisplayFormatStyle(NeedDisplayFormatStyleCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedDisplayFormatStyle\").");
            }
            if (this._documentRender.DisplayFormatStyles != null && this._documentRender.DisplayFormatStyles.Count > 0)
            {
                var typeAsFieldType = Reporting.ReportDescription.FieldTypeConverter.ConvertToManagedType(args.DataType);
                List<DisplayFormatStyle> DisplayFormatStyles = this._documentRender.DisplayFormatStyles.FindAll(
                    item => item.FieldType == typeAsFieldType);
                args.IsExist = DisplayFormatStyles != null && DisplayFormatStyles.Count > 0;
                if (args.IsExist)
                {
                    args.Description = DisplayFormatStyles[0].Label;
                    args.Style = DisplayFormatStyles[0].Value;
                    // The render's own list is consumed, so the styles are handed out only once.
                    this._documentRender.DisplayFormatStyles.Remove(DisplayFormatStyles[0]);
                }
            }
            return true;
        }

        /// <summary>
        /// Sends all overloads in one call, each with its field kinds turned into the eight-entry
        /// array from ConvertFromManagedKind.
        /// </summary>
        protected override bool NeedDisplayFormatOverLoad(NeedDisplayFormatOverLoadCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedDisplayFormatOverLoad\").");
            }
            if (this._documentRender.DisplayFormatOverLoads != null && this._documentRender.DisplayFormatOverLoads.Count > 0)
            {
                foreach (var displayFormatOverload in this._documentRender.DisplayFormatOverLoads)
                {
                    args.OverloadDisplays.Add(new OverloadDisplayFormat
                    {
                        DataType = Reporting.ReportDescription.FieldTypeConverter.ConvertFromManagedType(displayFormatOverload.FieldType),
                        Kinds = ConvertFromManagedKind(displayFormatOverload.FieldKind),
                        DisplayFormat = displayFormatOverload.OverloadValue
                    });
                }
                // Clearing the render's list means later calls add nothing unless the list is
                // refilled.
                this._documentRender.DisplayFormatOverLoads.Clear();
            }
            return true;
        }

        /// <summary>
        /// Hands out the first remaining graphic style on each call and removes it, until IsExist
        /// turns false. Only defined parts are copied: undefined line and shape styles fall back to
        /// None and NoFill, and other undefined parts keep the values already in the arguments.
        /// </summary>
        protected override bool NeedGraphicStyle(NeedGraphicStyleCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedGraphicStyle\").");
            }
            if (this._documentRender.GraphicStyles != null)
            {
                args.IsExist = this._documentRender.GraphicStyles.Count > 0;
                if (args.IsExist)
                {
                    args.Name = this._documentRender.GraphicStyles[0].Id;
                    args.Description = this._documentRender.GraphicStyles[0].Label;
                    if (this._documentRender.GraphicStyles[0].Line.ColorDefined)
                    {
                        args.LineColor = ColorHelper.GetColorToNativeWorld(this._documentRender.GraphicStyles[0].Line.Color);
                    }
                    if (this._documentRender.GraphicStyles[0].Line.StyleDefined)
                    {
                        // Styles are mapped by member name, so both enums must share names;
                        // Enum.Parse throws otherwise.
                        args.LineStyle = (LineStyle)(Enum.Parse(typeof(LineStyle), _documentRender.GraphicStyles[0].Line.Style.ToString()));
                    }
                    else
                    {
                        args.LineStyle = LineStyle.None;
                    }
                    if (this._documentRender.GraphicStyles[0].Shape.ColorDefined)
                    {
                        args.ShapeColor = ColorHelper.GetColorToNativeWorld(this._documentRender.GraphicStyles[0].Shape.Color);
                    }
                    if (this._documentRender.GraphicStyles[0].Shape.StyleDefined)
                    {
                        args.ShapeStyle = (ShapeStyle)(Enum.Parse(typeof(ShapeStyle), _documentRender.GraphicStyles[0].Shape.Style.ToString()));
                    }
                    else
                    {
                        args.ShapeStyle = ShapeStyle.NoFill;
                    }
                    if (this._documentRender.GraphicStyles[0].Shape.CurveDefined)
                    {
                        args.ShapeCornerCurve = (uint)this._documentRender.GraphicStyles[0].Shape.Curve;
                    }
                    if (this._documentRender.GraphicStyles[0].FontNameDefined)
                    {
                        args.FontName = this._documentRender.GraphicStyles[0].FontName;
                    }
                    if (this._documentRender.GraphicStyles[0].FontSizeDefined)
                    {
                        args.FontSize = this._documentRender.GraphicStyles[0].FontSize;
                    }
                    if (this._documentRender.GraphicStyles[0].FontColorDefined)
                    {
                        args.FontColor = ColorHelper.GetColorToNativeWorld(this._documentRender.GraphicStyles[0].FontColor);
                    }
                    if (this._documentRender.GraphicStyles[0].FontStyleDefined)
                    {
                        args.FontStyle = this._documentRender.GraphicStyles[0].FontStyle;
                    }

                    // Removing the head makes the next call return the following style.
                    this._documentRender.GraphicStyles.RemoveAt(0);
                }
            }
            return true;
        }

        protected override bool NeedBackground(NeedBackgroundCommandArgs args)
        {
            if (args == null)
            {
                throw new Lanlavik.Reporting.Rendering.ReportingRenderException("An event must be received the informations about this event (\"NeedBackground\").");
            }
            // Background images are keyed by number from 1. The stream is copied into the
            // adapter's temporary directory and its path given to the engine; a zero or unknown
            // number leaves the path unset.
            if (args.ImageNumber > 0 && this._documentRender.BackgroundImageStreams != null && this._documentRender.BackgroundImageStreams.ContainsKey(args.ImageNumber) )
            {
                args.ImageFilePath = this.CreateTempFileFromStream(this._documentRender.BackgroundImageStreams[args.ImageNumber]);
            }
            return true;
        }


        /// <summary>
        /// Lets the managed side trigger the same report change as the engine's NeedReport command,
        /// with the same effect on caches and position state.
        /// </summary>
        internal bool NeedReportFromManagedRenderAdapter(NeedNativeReportCommandArgs args)
        {
            return this.NeedReport(args);
        }

        #region Nested type: AdapterCommands

        /// <summary>
        /// Managed Commands through the NativeAdapter.
        /// </summary>
        private static class AdapterCommands
        {
            /// <summary>
            /// Gets the current occurrence.
            /// </summary>
            public const string GetCurrentOccurrence = "GetCurrentOccurrence";
        }
        #endregion
    }
}
