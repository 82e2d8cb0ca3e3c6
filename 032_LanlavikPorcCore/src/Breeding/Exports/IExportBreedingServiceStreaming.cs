using System.ServiceModel;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Service de chargement de données pour l'export des éléments de la partie élevage en streaming.
    /// A utiliser pour des volumétries importantes.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IExportBreedingServiceStreaming : IServiceBase
    {
        /// <summary>
        /// Charge toutes données décrites dans le paramètre
        /// </summary>
        /// <param name="parameter">Définition des données à charger</param>
        /// <returns>Les données chargées, message d'erreur en cas de problème</returns>
        [OperationContract]
        ExportDataLoadResponse LoadData(ExportBreedingLoadStreamingParameter parameter);
    }
}
