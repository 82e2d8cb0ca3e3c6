/*
 * Turns render-stage notifications into public events. Each IRenderBehavior member forwards its
 * call to the subscribers of the matching event. Every IBehavior and IProvideBehavior member is
 * implemented explicitly with an empty body and has no effect. The five events are each backed by
 * a private delegate field, whose add and remove accessors update it with a compare-and-swap loop
 * so that subscriptions made from several threads do not overwrite each other. Callers subscribe
 * to the events first; the rendering code then calls the interface methods, which pass sender and
 * args through unchanged.
 */
namespace Lanlavik.Reporting.Data.Behaviors.Provide
{
	using System;
    using Lanlavik.Reporting.ReportDescription;
    using Lanlavik.Reporting.Data.Behaviors.Provide;
using Lanlavik.Reporting.Data.Behaviors.Request;

    /// <summary>
    /// Behavior for the rendering stage, relaying the render notifications to its events
    /// </summary>
    public sealed class RenderProvideBehavior : IProvideBehavior, IBehavior, IRenderBehavior
    {
        #region IBehavior Impl

        #region New Report methods
        /// <summary>
        /// Raised when the report initializing is finished
        /// </summary>
        void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
        {
        }

        /// <summary>
        /// Raised when the document can be finalized (<see cref="NewPass.IsEndOfDocument"/>)
        /// </summary>
        void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
        {
        }

        /// <summary>
        /// Raised when a new report is being generated
        /// </summary>
        void IBehavior.InitializeReport(object sender, ReportEventArgs e)
        {
        }

        /// <summary>
        /// Raised when the report is finalized
        /// </summary>
        void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
        {
        }

        #endregion

        #region Notification methods
        /// <summary>
        /// Explicit implementations are reachable only through an IProvideBehavior reference. These
        /// data split and size notifications are ignored by this behavior.
        /// </summary>
        void IProvideBehavior.NotifyDataBreak(object sender, SplitDataEventArgs e)
        {
        }

        void IProvideBehavior.NotifyDataContinue(object sender, SplitDataEventArgs e)
        {
        }

        void IProvideBehavior.UpdateDataSize(object sender, UpdateDataSizeEventArgs e)
        {
        }

        void IProvideBehavior.ProvideReport(object sender, ProvideReportEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// The provide notifications below also do nothing, so the event args passed to them come
        /// back untouched.
        /// </summary>
        void IProvideBehavior.ProvideUniqueFieldsData(object sender, ProvideUniqueFieldsDataEventArgs e)
        {
        }

        void IProvideBehavior.ProvideTilesInfoField(object sender, ProvideTilesInfoFieldEventArgs e)
        {
        }

        void IProvideBehavior.ProvideTileDataField(object sender, ProvideTileDataFieldEventArgs e)
        {
        }

        void IProvideBehavior.ProvideDetailFieldsData(object sender, ProvideDetailFieldsDataEventArgs e)
        {
        }

        void IProvideBehavior.ProvideIterationOccurrenceData(object sender, ProvideIterationOccurrenceDataEventArgs e)
        {
        }

        void IProvideBehavior.ProvideArrayOccurrenceData(object sender, ProvideArrayOccurrenceDataEventArgs e)
        {
        }

        void IProvideBehavior.ProvideDetailOccurrenceData(object sender, ProvideDetailOccurrenceDataEventArgs e)
        {
        }

        void IProvideBehavior.ProvideDisplayFormatStyles(object sender, ProvideDisplayFormatStyleEventArgs e)
        {
        }

        void IProvideBehavior.ProvideDisplayFormatOverload(object sender, ProvideDisplayFormatOverLoadEventArgs e)
        {
        }

        void IProvideBehavior.ProvideGraphicStyles(object sender, ProvideGraphicStyleEventArgs e)
        {
        }

        void IProvideBehavior.ProvideBackground(object sender, ProvideBackgroundEventArgs e)
        {
        }
        #endregion

        #region IRenderBehavior Impl
        /// <summary>
        /// Raised when the creation of a form has been cancelled
        /// </summary>
        private EventHandler<FormNotGeneratedEventArgs> FormNotGeneratedHandler = null;

        /// <summary>
        /// Raised when the creation of a form has been cancelled
        /// </summary>
        public event EventHandler<FormNotGeneratedEventArgs> FormNotGenerated
        {
            // Lock-free add. It reads the current delegate, builds a combined one, and stores it
            // only if the field still holds the value that was read. If another thread changed the
            // field in between, CompareExchange returns that newer value and the loop tries again
            // with it.
            add
            {
                EventHandler<FormNotGeneratedEventArgs> handler = FormNotGeneratedHandler;
                EventHandler<FormNotGeneratedEventArgs> newHandler = null;
                EventHandler<FormNotGeneratedEventArgs> comparand;
                do
                {
                    comparand = handler;
                    // When the current delegate is null, Combine returns value itself, so the
                    // first subscriber becomes the whole invocation list.
                    newHandler = (EventHandler<FormNotGeneratedEventArgs>)System.Delegate.Combine(comparand, value);
                    // CompareExchange returns the field's previous value. If that equals
                    // comparand, the swap took effect and the loop ends.
                    handler = System.Threading.Interlocked.CompareExchange(ref FormNotGeneratedHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            // Same retry loop using Remove. Removing a handler that was never added leaves the
            // delegate unchanged, and removing the last handler sets the field to null.
            remove
            {
                EventHandler<FormNotGeneratedEventArgs> handler = FormNotGeneratedHandler;
                EventHandler<FormNotGeneratedEventArgs> newHandler = null;
                EventHandler<FormNotGeneratedEventArgs> comparand;
                do
                {
                    comparand = handler;
                    // If the same handler was added twice, Remove takes out only its last
                    // occurrence, so one subscription remains.
                    newHandler = (EventHandler<FormNotGeneratedEventArgs>)System.Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref FormNotGeneratedHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }

        /// <summary>
        /// Raised when a new named pass will be produced.
        /// </summary>
        private EventHandler<NewPassGenerationEventArgs> NewPassGenerationHandler = null;

        /// <summary>
        /// Raised when a new named pass will be produced.
        /// </summary>
        public event EventHandler<NewPassGenerationEventArgs> NewPassGeneration 
        {
            // Same compare-and-swap add as FormNotGenerated, applied to NewPassGenerationHandler.
            add
            {
                EventHandler<NewPassGenerationEventArgs> handler = NewPassGenerationHandler;
                EventHandler<NewPassGenerationEventArgs> newHandler = null;
                EventHandler<NewPassGenerationEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<NewPassGenerationEventArgs>)System.Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref NewPassGenerationHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            // Same compare-and-swap remove, applied to NewPassGenerationHandler.
            remove
            {
                EventHandler<NewPassGenerationEventArgs> handler = NewPassGenerationHandler;
                EventHandler<NewPassGenerationEventArgs> newHandler = null;
                EventHandler<NewPassGenerationEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<NewPassGenerationEventArgs>)System.Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref NewPassGenerationHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }

        /// <summary>
        /// Raised each time an entity or a form is loaded.
        /// </summary>
        private EventHandler<GenerationStepEventArgs> GenerationStepHandler = null;

        /// <summary>
        /// Raised each time an entity or a form is loaded.
        /// </summary>
        public event EventHandler<GenerationStepEventArgs> GenerationStep
        {
            // Same compare-and-swap add, applied to GenerationStepHandler.
            add
            {
                EventHandler<GenerationStepEventArgs> handler = GenerationStepHandler;
                EventHandler<GenerationStepEventArgs> newHandler = null;
                EventHandler<GenerationStepEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<GenerationStepEventArgs>)System.Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref GenerationStepHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            // Same compare-and-swap remove, applied to GenerationStepHandler.
            remove
            {
                EventHandler<GenerationStepEventArgs> handler = GenerationStepHandler;
                EventHandler<GenerationStepEventArgs> newHandler = null;
                EventHandler<GenerationStepEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<GenerationStepEventArgs>)System.Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref GenerationStepHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }

        /// <summary>
        /// Raised each time a new page is added to the report
        /// </summary>
        private EventHandler<ProvidePageNumberEventArgs> ProvidePageNumberHandler = null;

        /// <summary>
        /// Raised each time a new page is added to the report
        /// </summary>
        public event EventHandler<ProvidePageNumberEventArgs> ProvidePageNumber
        {
            // Same compare-and-swap add, applied to ProvidePageNumberHandler.
            add
            {
                EventHandler<ProvidePageNumberEventArgs> handler = ProvidePageNumberHandler;
                EventHandler<ProvidePageNumberEventArgs> newHandler = null;
                EventHandler<ProvidePageNumberEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<ProvidePageNumberEventArgs>)System.Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ProvidePageNumberHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            // Same compare-and-swap remove, applied to ProvidePageNumberHandler.
            remove
            {
                EventHandler<ProvidePageNumberEventArgs> handler = ProvidePageNumberHandler;
                EventHandler<ProvidePageNumberEventArgs> newHandler = null;
                EventHandler<ProvidePageNumberEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<ProvidePageNumberEventArgs>)System.Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ProvidePageNumberHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }

        /// <summary>
        /// raised when a form is loaded, before rendering the form
        /// </summary>
        private EventHandler<ReportLoadedEventArgs> ReportLoadedHandler = null;

        /// <summary>
        /// raised when a form is loaded, before rendering the form
        /// </summary>
        public event EventHandler<ReportLoadedEventArgs> ReportLoaded
        {
            // Same compare-and-swap add, applied to ReportLoadedHandler.
            add
            {
                EventHandler<ReportLoadedEventArgs> handler = ReportLoadedHandler;
                EventHandler<ReportLoadedEventArgs> newHandler = null;
                EventHandler<ReportLoadedEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<ReportLoadedEventArgs>)System.Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ReportLoadedHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            // Same compare-and-swap remove, applied to ReportLoadedHandler.
            remove
            {
                EventHandler<ReportLoadedEventArgs> handler = ReportLoadedHandler;
                EventHandler<ReportLoadedEventArgs> newHandler = null;
                EventHandler<ReportLoadedEventArgs> comparand;
                do
                {
                    comparand = handler;
                    newHandler = (EventHandler<ReportLoadedEventArgs>)System.Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ReportLoadedHandler, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }

        /// <summary>
        /// Calls every FormNotGenerated subscriber in subscription order, passing the caller's
        /// sender and args, and does nothing when there are none. An exception thrown by one
        /// subscriber reaches the caller and skips the subscribers after it.
        /// </summary>
        void IRenderBehavior.FormNotGenerated(object sender, FormNotGeneratedEventArgs e)
        {
            if (this.FormNotGeneratedHandler != null)
            {
                this.FormNotGeneratedHandler(sender, e);
            }
        }

        /// <summary>
        /// Forwards the pass notification. Subscribers read the pass number from the args, whose
        /// setter is private.
        /// </summary>
        void IRenderBehavior.NewPassGeneration(object sender, NewPassGenerationEventArgs e)
        {
            if (this.NewPassGenerationHandler != null)
            {
                this.NewPassGenerationHandler(sender, e);
            }
        }

        /// <summary>
        /// Forwards each generation step to the GenerationStep subscribers with the same null
        /// check.
        /// </summary>
        void IRenderBehavior.GenerationStep(object sender, GenerationStepEventArgs e)
        {
            if (this.GenerationStepHandler != null)
            {
                this.GenerationStepHandler(sender, e);
            }
        }

        /// <summary>
        /// Forwards page numbering to the subscribers. The args have private setters, so
        /// subscribers can read the report, page and count numbers but cannot change them.
        /// </summary>
        void IRenderBehavior.ProvidePageNumber(object sender, ProvidePageNumberEventArgs e)
        {
            if (this.ProvidePageNumberHandler != null)
            {
                this.ProvidePageNumberHandler(sender, e);
            }
        }

        /// <summary>
        /// Forwards the loaded-report notification to the ReportLoaded subscribers before the form
        /// is rendered.
        /// </summary>
        void IRenderBehavior.ReportLoaded(object sender, ReportLoadedEventArgs e)
        {
            if (this.ReportLoadedHandler != null)
            {
                this.ReportLoadedHandler(sender, e);
            }
        }
        #endregion
    }
}
