/*
 * Exposes the breeding export as a streamed service response. LoadData runs the same ExportData
 * pipeline and returns the produced stream, rewound to the start. The stream is kept in a field
 * and closed only when the operation completes, after it has been sent. Closing it earlier would
 * cut off the response.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Service de chargement en flux de l'export des données d'élevage
    /// </summary>
    public class ExportBreedingServiceStreaming : ServiceBase, IExportBreedingServiceStreaming
    {
        /// <summary>
        /// Flux de données, conservé pour la libération au terme de l'opération du service
        /// </summary>
        private Stream _stream;

        /// <summary>
        /// Charger les données à exporter (mvt)
        /// </summary>
        /// <param name="parameter">Données d'entrée</param>
        /// <returns>Données chargées</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type ExportDataLoadResponse ne peut être libérée car elle est renvoyée en retour de la méthode")]
        public ExportDataLoadResponse LoadData(ExportBreedingLoadStreamingParameter parameter)
        {
            // A null parameter is rejected before subscribing or exporting.
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            //Souscription à l'évenement de fin d'opération du contexte de service
            OperationContext.Current.OperationCompleted += Current_OperationCompleted;

            ExportDataLoadResponse response = new ExportDataLoadResponse();
            response.Br = new BusinessResult();

            // Called with the same arguments as the queued task, but the stream is returned
            // directly instead of being compressed and stored.
            BusinessResult<Stream> brExport = ExportBreedingService.ExportData(parameter.SpecificationId, parameter.FarmGroupId, parameter.FarmId,
                                                              parameter.ProductionUnitIds,
                                                              parameter.UserId, parameter.ProfileId,
                                                              parameter.RepositoryExportKey,
                                                              parameter.MinOutputDate, parameter.DataSinceDate, parameter.TreatmentReportId);
            response.Br.Merge(brExport);

            if (response.Br.IsSuccess)
            {
                response.Stream = brExport.Value;
                // The field keeps the stream so the completion handler can close it after it has
                // been sent.
                this._stream = brExport.Value;
                // Rewinds the stream so the transfer starts at the first byte and not where the
                // writer stopped.
                response.Stream.Seek(0, SeekOrigin.Begin);
            }
            return response;
        }

        /// <summary>
        /// Action exécutée à la sortie de l'opération du service
        /// </summary>
        /// <param name="sender">OperationContext</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void Current_OperationCompleted(object sender, EventArgs e)
        {
            // When no stream was kept, because the export failed, nothing is closed here.
            if (this._stream != null)
            {
                this._stream.Close();
                this._stream = null;

                // Unsubscribes after closing, so the handler runs only once for this operation.
                OperationContext.Current.OperationCompleted -= Current_OperationCompleted;
            }
        }
    }
}
