using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Reporting.Data.Behaviors;
using Lanlavik.Reporting.Data.Behaviors.Request;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Only unique-field and iteration-occurrence data requests are forwarded to subscribers. Every
    /// other request and lifecycle callback does nothing.
    /// </summary>
    public sealed class ReportOverloaderRequestBehavior : IRequestBehavior
    {
        /// <summary>
        /// These public events are the only way to supply data. The interface methods are explicit,
        /// so they can be called only through IRequestBehavior.
        /// </summary>
        public event EventHandler<NeedUniqueFieldsDataEventArgs> NeedUniqueFieldsData;
        public event EventHandler<NeedIterationOccurrenceDataEventArgs> NeedIterationOccurrenceData;

        void IRequestBehavior.NeedUniqueFieldsData(object sender, NeedUniqueFieldsDataEventArgs e)
        {
            // With no subscriber the request is ignored and raises no exception, and the event
            // arguments are left as they were.
            if (NeedUniqueFieldsData != null)
            {
                NeedUniqueFieldsData(sender, e);
            }
        }

        void IRequestBehavior.NeedIterationOccurrenceData(object sender, NeedIterationOccurrenceDataEventArgs e)
        {
            // Same rule as above: the request is forwarded only when someone has subscribed,
            // otherwise it is silently dropped.
            if (NeedIterationOccurrenceData != null)
            {
                NeedIterationOccurrenceData(sender, e);
            }
        }

        void IRequestBehavior.NeedArrayOccurrenceData(object sender, NeedArrayOccurrenceDataEventArgs e)
        {
            // Rien à faire
        }

        void IRequestBehavior.NeedBackground(object sender, NeedBackgroundEventArgs e)
        {
            // Rien à faire
        }

        void IRequestBehavior.NeedDetailFieldsData(object sender, NeedDetailFieldsDataEventArgs e)
        {
            // Rien à faire
        }

        void IRequestBehavior.NeedDetailOccurrenceData(object sender, NeedDetailOccurrenceDataEventArgs e)
        {
            // Rien à faire
        }

        void IRequestBehavior.NeedDisplayFormatOverload(object sender, NeedDisplayFormatOverLoadEventArgs e)
        {
            // Rien à faire
        }

        void IRequestBehavior.NeedDisplayFormatStyles(object sender, NeedDisplayFormatStyleEventArgs e)
        {
            // Rien à faire
        }

        void IRequestBehavior.NeedGraphicStyles(object sender, NeedGraphicStyleEventArgs e)
        {
            // Rien à faire
        }

        void IRequestBehavior.NeedReport(object sender, NeedReportEventArgs e)
        {
            // Rien à faire
        }

        void IBehavior.FinalizeDocument(object sender, DocumentEventArgs e)
        {
            // Rien à faire
        }

        void IBehavior.FinalizeReport(object sender, ReportEventArgs e)
        {
            // Rien à faire
        }

        void IBehavior.InitializeDocument(object sender, DocumentEventArgs e)
        {
            // Rien à faire
        }

        void IBehavior.InitializeReport(object sender, ReportEventArgs e)
        {
            // Rien à faire
        }

        /// <remarks>
        /// Indique la fonction en cours pour la tuile courante
        /// </remarks>
        public void NeedTilesInfoField(object sender, NeedTilesInfoFieldEventArgs e)
        {
            // rien à faire
        }     
   
        /// <remarks>
        /// Indique les criere de la tuile courante
        /// </remarks>
        public void NeedTileDataField(object sender, NeedTileDataFieldEventArgs e)
        {
            // rien à faire
        }
    }

}
