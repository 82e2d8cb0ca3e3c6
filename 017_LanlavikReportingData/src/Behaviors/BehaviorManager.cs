using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Lanlavik.Reporting.Data.Behaviors.Provide;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Reporting.Data.Behaviors
{
    /// <summary>Manages behaviors</summary>
    class BehaviorManager : IRequestBehavior, IBehavior, IRenderBehavior
    {
        private Collection<Stream> _streams;

        /// <summary>Available context descriptions</summary>
        private Collection<IterationContextDescription> _iterationContextDescriptions { get; set; }

        private bool DoFinalizeReport { get; set; }

        private object NotifyReportSender { get; set; }

        private ReportEventArgs NotifyReportEventArgs { get; set; }

        private bool FinalizeReportNotified { get; set; }

        /// <summary>List of registered request data behaviors</summary>
        public Collection<IRequestBehavior> RequestBehaviors { get; private set; }
        /// <summary>List of registered values provider behaviors</summary>
        public Collection<IProvideBehavior> ProvideBehaviors { get; private set; }

        private readonly Dictionary<IterationContextDescription, object> _contextValues = new Dictionary<IterationContextDescription, object>();

        #region Constructors

        /// <summary>Creates a new BehaviorManager</summary>
        public BehaviorManager()
        {
            RequestBehaviors = new Collection<IRequestBehavior>();
            ProvideBehaviors = new Collection<IProvideBehavior>();
            _streams = new Collection<Stream>();

        }

        #endregion Constructors

        /// <summary>
        /// Snapshots the stream values of image fields, in field order, so a later comparison can
        /// spot streams a supplier replaced. Null values and non-stream image values are saved as null.
        /// </summary>
        static void SaveImageStreams(IEnumerable<FieldData> fieldsData, Collection<Stream> streams)
        {
            foreach (FieldData fieldData in fieldsData)
            {
                if (fieldData is ImageFieldData)
                {
                    streams.Add(fieldData.Value != null && (fieldData as ImageFieldData).IsStreamValue == true ? (fieldData as ImageFieldData).StreamValue : null);
                }
            }
        }

        /// <summary>
        /// Finds image streams that a supplier replaced during one call. It stops once every saved
        /// stream has been compared, so image fields past that count are never recorded. It always
        /// clears the saved list, so the next supplier starts from a fresh snapshot.
        /// </summary>
        static void CompareImageStreams(IEnumerable<FieldData> fieldsData, Collection<Stream> srcStreams, Collection<Stream> destStreams)
        {
            int currentImageStreamsNumber = 0;
            foreach (FieldData fieldData in fieldsData)
            {
                if (fieldData is ImageFieldData)
                {
                    // Every image field has one saved entry, so this breaks only past the saved
                    // image fields.
                    if (currentImageStreamsNumber == srcStreams.Count)
                    {
                        break;
                    }

                    // Streams are matched by position: the Nth image field is compared with the
                    // Nth stream saved before the call. A field whose value now differs from its
                    // saved stream holds a stream the supplier created, so it is handed on for
                    // later disposal. A field that was not a stream before has a null entry, so
                    // the match holds while the image fields keep their order and count.
                    if (fieldData.Value != null && (fieldData as ImageFieldData).IsStreamValue == true && fieldData.Value != srcStreams[currentImageStreamsNumber])
                    {
                        destStreams.Add((fieldData as ImageFieldData).StreamValue);
                    }
                    currentImageStreamsNumber++;
                }
            }
            srcStreams.Clear();
        }

        #region Data sending

        /// <summary>
        /// Shared path for the five field-data requests: asks the request suppliers in order, then
        /// hands the completed data to every consumer. The enum picks the typed call and the
        /// matching Provide arguments, so a new request kind needs a case in both switches.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        private void NeedData<T>(T needArgs, BehaviorManager.BehaviorType behaviorType, Collection<Stream> streams)
            where T : NeedFieldsDataEventArgs
        {
            // Reset so that only a supplier in this call can stop the chain; the first supplier
            // that sets Handled is the last one asked.
            needArgs.Handled = false;
            Collection<Stream> srcStream = new Collection<Stream>();
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                // The snapshot is retaken before every supplier, so each one is compared against
                // what the previous supplier left in the fields.
                SaveImageStreams(needArgs.FieldsData, srcStream);
                try
                {
                    switch (behaviorType)
                    {
                        case BehaviorManager.BehaviorType.NeedUniqueFieldsData:
                            requestBehavior.NeedUniqueFieldsData(this, needArgs as NeedUniqueFieldsDataEventArgs);
                            break;
                        case BehaviorManager.BehaviorType.NeedDetailFieldsData:
                            requestBehavior.NeedDetailFieldsData(this, needArgs as NeedDetailFieldsDataEventArgs);
                            break;
                        case BehaviorManager.BehaviorType.NeedIterationOccurrenceData:
                            requestBehavior.NeedIterationOccurrenceData(this, needArgs as NeedIterationOccurrenceDataEventArgs);
                            break;
                        case BehaviorManager.BehaviorType.NeedArrayOccurrenceData:
                            requestBehavior.NeedArrayOccurrenceData(this, needArgs as NeedArrayOccurrenceDataEventArgs);
                            break;
                        case BehaviorManager.BehaviorType.NeedDetailOccurrenceData:
                            requestBehavior.NeedDetailOccurrenceData(this, needArgs as NeedDetailOccurrenceDataEventArgs);
                            break;
                    }
                }
                finally
                {
                    // Runs even when the supplier throws, so streams it already set are still
                    // recorded for disposal and the snapshot list is cleared.
                    CompareImageStreams(needArgs.FieldsData, srcStream, streams);
                }
                if (needArgs.Handled)
                {
                    break;
                }
            }
            
            // Consumers always run, even when no supplier handled the request, and they see the
            // data as the last supplier left it.
            NeedFieldsDataEventArgs data = null;
            switch (behaviorType)
            {
                case BehaviorManager.BehaviorType.NeedUniqueFieldsData:
                    data = new ProvideUniqueFieldsDataEventArgs(needArgs as NeedUniqueFieldsDataEventArgs);
                    break;
                case BehaviorManager.BehaviorType.NeedDetailFieldsData:
                    data = new ProvideDetailFieldsDataEventArgs(needArgs as NeedDetailFieldsDataEventArgs);
                    break;
                case BehaviorManager.BehaviorType.NeedIterationOccurrenceData:
                    data = new ProvideIterationOccurrenceDataEventArgs(needArgs as NeedIterationOccurrenceDataEventArgs);
                    break;
                case BehaviorManager.BehaviorType.NeedArrayOccurrenceData:
                    data = new ProvideArrayOccurrenceDataEventArgs(needArgs as NeedArrayOccurrenceDataEventArgs);
                    break;
                case BehaviorManager.BehaviorType.NeedDetailOccurrenceData:
                    data = new ProvideDetailOccurrenceDataEventArgs(needArgs as NeedDetailOccurrenceDataEventArgs);
                    break;
            }

            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                switch (behaviorType)
                {
                    case BehaviorManager.BehaviorType.NeedUniqueFieldsData:
                        provideBehavior.ProvideUniqueFieldsData(this, data as ProvideUniqueFieldsDataEventArgs);
                        break;
                    case BehaviorManager.BehaviorType.NeedDetailFieldsData:
                        provideBehavior.ProvideDetailFieldsData(this, data as ProvideDetailFieldsDataEventArgs);
                        break;
                    case BehaviorManager.BehaviorType.NeedIterationOccurrenceData:
                        provideBehavior.ProvideIterationOccurrenceData(this, data as ProvideIterationOccurrenceDataEventArgs);
                        break;
                    case BehaviorManager.BehaviorType.NeedArrayOccurrenceData:
                        provideBehavior.ProvideArrayOccurrenceData(this, data as ProvideArrayOccurrenceDataEventArgs);
                        break;
                    case BehaviorManager.BehaviorType.NeedDetailOccurrenceData:
                        provideBehavior.ProvideDetailOccurrenceData(this, data as ProvideDetailOccurrenceDataEventArgs);
                        break;
                }
            }
        }

        public void NotifyDataBreak(object sender, SplitDataEventArgs e)
        {
            foreach (var provider in ProvideBehaviors)
            {
                provider.NotifyDataBreak(sender, e);
            }
        }

        public void NotifyDataContinue(object sender, SplitDataEventArgs e)
        {
            foreach (var provider in ProvideBehaviors)
            {
                provider.NotifyDataContinue(sender, e);
            }
        }

        public void UpdateDataSize(object sender, UpdateDataSizeEventArgs e)
        {
            foreach (var provider in ProvideBehaviors)
            {
                provider.UpdateDataSize(sender, e);
            }
        }

        private enum BehaviorType
        {
            NeedUniqueFieldsData,
            NeedDetailFieldsData,
            NeedIterationOccurrenceData,
            NeedArrayOccurrenceData,
            NeedDetailOccurrenceData
        }
        #endregion Data sending

        #region IBehavior Membres

        /// <summary>Propagates the initialisation to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">document description</param>
        public void InitializeDocument(object sender, DocumentEventArgs e)
        {
            // Request suppliers are initialized before consumers. Finalization uses the same
            // order.
            foreach (IBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.InitializeDocument(sender, e);
            }
            foreach (IBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.InitializeDocument(sender, e);
            } 
        }

        /// <summary>Propagates the finalization to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">document description</param>
        public void FinalizeDocument(object sender, DocumentEventArgs e)
        {
            // A report that was initialized but never finalized is finalized here first, with the
            // sender and arguments captured at initialization, so its streams are disposed before
            // the document closes.
            if (DoFinalizeReport)
            {
                try
                {
                    FinalizeReport(NotifyReportSender, NotifyReportEventArgs);
                }
                finally
                {
                    // Cleared even if finalization throws, so a second document finalization does
                    // not retry it.
                    DoFinalizeReport = false;
                }
            }
            foreach (IBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.FinalizeDocument(sender, e);
            }
            foreach (IBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.FinalizeDocument(sender, e);
            }
        }

        /// <summary>Propagates the initialization to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">report description</param>
        public void InitializeReport(object sender, ReportEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            foreach (IBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.InitializeReport(sender, e);
            }
            foreach (IBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.InitializeReport(sender, e);
            }
            // Saved after the behaviors are initialized, so FinalizeDocument can finalize this
            // report later if nothing else does.
            DoFinalizeReport = true;
            NotifyReportSender = sender;
            NotifyReportEventArgs = e;
            FinalizeReportNotified = false;
            // Descriptions are read again on each iteration occurrence, so values are captured
            // only for the report that was initialized last.
            _iterationContextDescriptions = e.IterationContextDescriptions;
        }

        /// <summary>Propagates the finalization to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">report description</param>
        public void FinalizeReport(object sender, ReportEventArgs e)
        {
            // Guards against running twice, since the report can be finalized both directly and
            // through FinalizeDocument.
            if (!FinalizeReportNotified)
            {
                try
                {
                    foreach (IBehavior requestBehavior in RequestBehaviors)
                    {
                        requestBehavior.FinalizeReport(sender, e);
                    }
                    foreach (IBehavior provideBehavior in ProvideBehaviors)
                    {
                        provideBehavior.FinalizeReport(sender, e);
                    }
                    // Close and dispose streams
                    if (_streams.Count > 0)
                    {
                        foreach (var stream in _streams)
                        {
                            if (stream != null)
                            {
                                stream.Dispose();
                            }
                        }
                        _streams.Clear();
                    }
                }
                finally
                {
                    // Set even when a behavior throws, so a failed finalization is not repeated,
                    // but any streams not yet disposed stay in the list.
                    FinalizeReportNotified = true;
                }
                }
            }

        #endregion IBehavior Membres

        #region IRequestBehavior Membres

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">report occurrence data</param>
        public void NeedReport(object sender, NeedReportEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                // The stream is compared by reference after each supplier. A new instance means
                // that supplier created it, and the manager becomes responsible for disposing it
                // when the report is finalized.
                Stream previousStream = e.ReportStream;

                requestBehavior.NeedReport(this, e);

                // When no supplier set a name, a context name is used, or else a fresh GUID, so
                // the report always ends up with a non-empty name.
                if (string.IsNullOrEmpty(e._reportName))
                {
                    if (e.Context == null)
                        e.ReportName = Guid.NewGuid().ToString();
                    else
                        e.ReportName = e.Context.ReportName;
                }

                // Add a stream to the internal list if a recreated stream exists
                if (!ReferenceEquals(previousStream,e.ReportStream))
                {
                    // A stream replaced twice in one call is recorded both times, and the earlier
                    // one is disposed too.
                    _streams.Add(e.ReportStream);
                }
            }

            var data = new ProvideReportEventArgs(e);


            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvideReport(this, data);
            }
            
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">unique fields data to complete</param>
        public void NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            // All field-data paths record replaced image streams in the same list, which is
            // disposed in FinalizeReport.
            NeedData(e, BehaviorManager.BehaviorType.NeedUniqueFieldsData, _streams);
        }

        /// <summary>
        /// Unlike the field-data requests, every supplier is always asked, and tile streams are not
        /// tracked for disposal.
        /// </summary>
        public void NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.NeedTilesInfoField(sender, e);
            }
            var data = new ProvideTilesInfoFieldEventArgs(e);

            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvideTilesInfoField(this, data);
            }
        }

        public void NeedTileDataField(object sender, NeedTileDataFieldEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.NeedTileDataField(sender, e);
            }
            var data = new ProvideTileDataFieldEventArgs(e);

            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvideTileDataField(this, data);
            }
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">detail fields data to complete</param>
        public void NeedDetailFieldsData(object sender, NeedDetailFieldsDataEventArgs e)
        {
            NeedData(e, BehaviorManager.BehaviorType.NeedDetailFieldsData, _streams);
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">repeatable iteration occurrence data</param>
        public void NeedIterationOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            NeedData(e, BehaviorManager.BehaviorType.NeedIterationOccurrenceData, _streams);

            // Read into a local so the whole loop works on one list even if a new report is
            // initialized during it.
            Collection<IterationContextDescription> iterationContextDescriptions = _iterationContextDescriptions;

            // check iteration context field
            if (e.IsOccurrenceExist && iterationContextDescriptions != null)
            {
                foreach (var descr in iterationContextDescriptions)
                {
                    foreach (var field in e.FieldsData)
                    {
                        // A field matches a description by both field name and iteration name.
                        // Later occurrences overwrite earlier values, so each description keeps
                        // the value from the most recent matching occurrence.
                        if (field.Field.Name == descr.FieldName && e.Iteration.Name == descr.IterationName)
                        {
                            _contextValues[descr] = field.Value;
                        }
                    }
                }
            }
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">fixed size iteration occurrence data</param>
        public void NeedArrayOccurrenceData(object sender, NeedArrayOccurrenceDataEventArgs e)
        {
            NeedData(e, BehaviorManager.BehaviorType.NeedArrayOccurrenceData, _streams);
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">detail child to complete</param>
        public void NeedDetailOccurrenceData(object sender, NeedDetailOccurrenceDataEventArgs e)
        {
            NeedData(e, BehaviorManager.BehaviorType.NeedDetailOccurrenceData, _streams);
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">style list</param>
        public void NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
        {
            // Every supplier is asked in turn, with no handled flag to stop early, so later
            // suppliers can overwrite earlier results before consumers see them.
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.NeedDisplayFormatStyles(sender, e);
            }
            var data = new ProvideDisplayFormatStyleEventArgs(e);

            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvideDisplayFormatStyles(this, data);
            }

        }

        public void NeedDisplayFormatOverload(object sender, NeedDisplayFormatOverLoadEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.NeedDisplayFormatOverload(sender, e);
            }
            var data = new ProvideDisplayFormatOverLoadEventArgs(e);

            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvideDisplayFormatOverload(this, data);
            }
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">graphic style list</param>
        public void NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                requestBehavior.NeedGraphicStyles(sender, e);
            }
            var data = new ProvideGraphicStyleEventArgs(e);

            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvideGraphicStyles(this, data);
            }
        }

        /// <summary>Propagates the request to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">background stream</param>
        public void NeedBackground(object sender, NeedBackgroundEventArgs e)
        {
            // Reset so that only a supplier in this call can report a further image.
            e.HasNextImage = false;
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                Stream previousStream = e.ImageStream;
                requestBehavior.NeedBackground(sender, e);

                // Add a stream to the internal list if a recreated stream exists
                if (!ReferenceEquals(previousStream, e.ImageStream))
                {
                    _streams.Add(e.ImageStream);
                }
                
            }
            var data = new ProvideBackgroundEventArgs(e);

            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvideBackground(this, data);
            }
        }

        /// <summary>Notifies the unsuccess of images generation to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">photocopy data information</param>
        public void FormNotGenerated(object sender, FormNotGeneratedEventArgs e)
        {
            
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                // Request suppliers receive render notifications only when they also implement
                // IRenderBehavior, while every consumer always receives them.
                IRenderBehavior renderBehavior = requestBehavior as IRenderBehavior;
                if (renderBehavior != null)
                {
                    renderBehavior.FormNotGenerated(sender, e);
                }
            }
            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.FormNotGenerated(sender, e);
            }
        }

        /// <summary>Notifies the new pass generation to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">empty event arguments</param>
        public void NewPassGeneration(object sender, NewPassGenerationEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                IRenderBehavior renderBehavior = requestBehavior as IRenderBehavior;
                if (renderBehavior != null)
                {
                    renderBehavior.NewPassGeneration(sender, e);
                }
            }
            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.NewPassGeneration(sender, e);
            }
        }

        /// <summary>Notifies the new generation step to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">step description</param>
        public void GenerationStep(object sender, GenerationStepEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The current context values are attached before any behavior sees the step. Entries
            // stay from earlier iterations and earlier reports, because the dictionary is never
            // cleared.
            e.SetIterationContextValues(_contextValues);

            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                IRenderBehavior renderBehavior = requestBehavior as IRenderBehavior;
                if (renderBehavior != null)
                {
                    renderBehavior.GenerationStep(sender, e);
                }
            }
            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.GenerationStep(sender, e);
            }
        }

        /// <summary>Notifies the new page number to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">page number description</param>
        public void ProvidePageNumber(object sender, ProvidePageNumberEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                IRenderBehavior renderBehavior = requestBehavior as IRenderBehavior;
                if (renderBehavior != null)
                {
                    renderBehavior.ProvidePageNumber(sender, e);
                }
            }
            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ProvidePageNumber(sender, e);
            }
        }

        /// <summary>Notifies the new report loading to the others behaviors</summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">report loading description</param>
        public void ReportLoaded(object sender, ReportLoadedEventArgs e)
        {
            foreach (IRequestBehavior requestBehavior in RequestBehaviors)
            {
                IRenderBehavior renderBehavior = requestBehavior as IRenderBehavior;
                if (renderBehavior != null)
                {
                    renderBehavior.ReportLoaded(sender, e);
                }
            }
            foreach (IProvideBehavior provideBehavior in ProvideBehaviors)
            {
                provideBehavior.ReportLoaded(sender, e);
            }
        }

    #endregion IRequestBehavior Membres
    }
}
