/*
 * Serves the AI boar export to a WCF caller as a stream. LoadData subscribes to OperationCompleted
 * and runs ExportBoarAIService.ExportData, then returns the rewound stream and keeps it in a
 * field. The stream cannot be closed inside LoadData, because the response is read after the
 * method returns. The handler closes it once the operation has completed, then unsubscribes.
 */
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using System;
using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;
using System.IO;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    public class ExportBoarAIServiceStreaming : ServiceBase, IExportBoarAIServiceStreaming
    {
        /// <summary>
        /// Holds the returned stream until the operation completes.
        /// </summary>
        private Stream _stream = null;

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type ExportDataLoadResponse ne peut être libérée car elle est renvoyée en retour de la méthode")]
        public ExportDataLoadResponse LoadData(ExportBoarAILoadStreamingParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            OperationContext.Current.OperationCompleted += Current_OperationCompleted;
            ExportDataLoadResponse response = new ExportDataLoadResponse();
            response.Br = new Data.BusinessResult();
            Data.BusinessResult<System.IO.Stream> br = ExportBoarAIService.ExportData(parameter.RepositoryExportKey, parameter.FarmId, parameter.TreatmentReportId);
            response.Br.Merge(br);
            if (response.Br.IsSuccess)
            {
                response.Stream = br.Value;
                _stream = br.Value;
                // Rewinds so the client receives the content from its beginning.
                response.Stream.Seek(0, System.IO.SeekOrigin.Begin);
            }

            return response;
        }

        private void Current_OperationCompleted(object sender, EventArgs e)
        {
            // The handler unsubscribes only when a stream was held, and clears the field so the
            // stream is closed once.
            if (_stream != null)
            {
                _stream.Close();
                _stream = null;
                OperationContext.Current.OperationCompleted -= Current_OperationCompleted;
            }
        }
    }
}
