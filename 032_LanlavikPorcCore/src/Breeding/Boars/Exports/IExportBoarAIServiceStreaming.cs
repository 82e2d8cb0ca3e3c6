using System.ServiceModel;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Service de chargement de données pour l'export des éléments de la partie boar AI en streaming.
    /// A utiliser pour des volumétries importantes.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IExportBoarAIServiceStreaming : IServiceBase
    {
        /// <summary>
        /// Charge toutes données décrites dans le paramètre
        /// </summary>
        /// <param name="parameter">Définition des données à charger</param>
        /// <returns>Les données chargées, message d'erreur en cas de problème</returns>
        [OperationContract]
        ExportDataLoadResponse LoadData(ExportBoarAILoadStreamingParameter parameter);
    }
}
