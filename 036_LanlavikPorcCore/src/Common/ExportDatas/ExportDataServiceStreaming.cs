using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.ServiceModel;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
    /// <summary>
    /// Service d'export des données.
    /// </summary>
    public class ExportDataServiceStreaming : ServiceBase, IExportDataServiceStreaming
    {
        /// <summary>
        /// Flux contenant les données à exporter.
        /// </summary>
        private Stream _stream;

        /// <summary>
        /// Charge les données pour les exporter.
        /// </summary>
        /// <param name="parameter">Paramètres de chargement des données à exporter.</param>
        /// <returns>Réponse contenant le flux des données à envoyer.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type ExportDataLoadResponse ne peut être libérée car elle est renvoyée en retour de la méthode")]
        public ExportDataLoadResponse LoadData(ExportDataLoadParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Pour libérer le flux se servant de la donnée, le service WCF doit gérer la variable Stream et le libérer sur la fin de l'opération
            OperationContext.Current.OperationCompleted += Current_OperationCompleted;
            // The response is built even when loading fails, so the caller always gets a result
            // whose Br carries the errors; Stream stays unset in that case.
            ExportDataLoadResponse response = new ExportDataLoadResponse();
            response.Br = new BusinessResult();
            // The prepared export is stored as default values of kind Interchange, keyed by the
            // export id as a string; the "FormatData" entry holds the payload text.
            BusinessResult<System.Collections.Generic.Dictionary<string, string>> result = DefaultValueDal.Load(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, null, null, null, null, DefaultValueConceptKind.Interchange, parameter.ExportId.ToString());
            response.Br.Merge(result);
            if (response.Br.IsSuccess)
            {
                if (result.Value.ContainsKey("FormatData"))
                {
                    // The text is encoded as UTF-8 bytes, so the client must decode the stream as
                    // UTF-8.
                    response.Stream = new MemoryStream(Encoding.UTF8.GetBytes(result.Value["FormatData"]));

                    // On sauvegarde une référence vers le flux afin de le libérer sur la fin de l'opération dans l'event Current_OperationCompleted
                    _stream = response.Stream;
                    // Rewinds the stream so WCF sends it from the first byte.
                    response.Stream.Seek(0, SeekOrigin.Begin);
                }
            }

            // The stored data is deleted whether or not loading succeeded, so the same export id
            // can be read only once; a second call finds nothing.
            DefaultValueDal.DeleteFromConceptIds(ServiceContext.Current.DomainId, new System.Collections.Generic.List<string> { parameter.ExportId.ToString() });
            return response;
        }

        /// <summary>
        /// Runs once WCF has finished sending the reply, which is the earliest point where the
        /// stream can be closed without cutting off the transfer.
        /// </summary>
        private void Current_OperationCompleted(object sender, EventArgs e)
        {
            if (_stream != null)
            {
                // On libère le flux. Le service WCF gère la fin de vie de la ressource
                _stream.Close();
                // Clearing the field keeps a second completion from closing the stream again.
                _stream = null;

            // On supprime l'event car il ne sera plus utilisé
            OperationContext.Current.OperationCompleted -= Current_OperationCompleted;
            }
        }
    }
}
