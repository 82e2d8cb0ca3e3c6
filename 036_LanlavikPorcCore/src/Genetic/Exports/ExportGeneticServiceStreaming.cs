/*
 * Returns a genetic export as a stream to a service caller. LoadData runs
 * ExportGeneticService.ExportData, rewinds the produced stream and hands it back in the response.
 * The stream is kept in _stream so that, once the service operation completes after the response
 * has been sent, the OperationCompleted handler closes it and unsubscribes.
 */
namespace Lanlavik.Porc.Core.Genetic.Exports
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.ExportDatas;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using System;
    using System.IO;
    using System.ServiceModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Service d'export des données génétiques.
    /// </summary>
    public class ExportGeneticServiceStreaming : ServiceBase, IExportGeneticServiceStreaming
    {
        /// <summary>
        /// Holds the response stream until the operation completes. It cannot be closed in LoadData
        /// because the response is read after that method returns.
        /// </summary>
        private Stream _stream;

        /// <summary>
        /// Charge les données à exporter.
        /// </summary>
        /// <param name="parameter">paramètres nécessaire pour l'export des données.</param>
        /// <returns>données au format retourné par repositoryDataKey.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type ExportDataLoadResponse ne peut être libérée car elle est renvoyée en retour de la méthode")]
        public ExportDataLoadResponse LoadData(ExportGeneticLoadStreamingParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // The handler is attached before exporting. On failure _stream stays null, and the
            // handler then does nothing.
            OperationContext.Current.OperationCompleted += new EventHandler(Current_OperationCompleted);

            ExportDataLoadResponse result = new ExportDataLoadResponse();
            result.Br = new BusinessResult();

            BusinessResult<Stream> resultStream = ExportGeneticService.ExportData(parameter.SpecificationId, parameter.FarmGroupId, parameter.FarmId, parameter.DeliveryIds, parameter.RepositoryExportKey, parameter.TreatmentReportId);
            result.Br.Merge(resultStream);

            if (result.Br.IsSuccess)
            {
                result.Stream = resultStream.Value;
                _stream = resultStream.Value;

                // Rewinds so the caller reads the document from its first byte.
                result.Stream.Seek(0, SeekOrigin.Begin);
            }

            return result;
        }

        void Current_OperationCompleted(object sender, EventArgs e)
        {
            if (_stream != null)
            {
                _stream.Close();
                _stream = null;

                // The handler unsubscribes only after it has closed a stream.
                OperationContext.Current.OperationCompleted -= Current_OperationCompleted;
            }
        }
    }
}
