using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    /// <summary>
    /// Service concernant les Résultat de batch
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBatchResultService : IServiceBase
    {
        /// <summary>
        ///Charger les résultats de batch à partir d'un batch
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="batchId">Identifiant du batch</param>
        /// <param name="today">Date du jour.</param>
        [OperationContract]
        BusinessResult<SowBatchResultLoaded> LoadBatchResultBatch(int specificationId, Guid productionUnitId, Guid farmId, Guid batchId, DateTime today);
        
        /// <summary>
        ///Charger les résultats de batch à partir d'une période
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="startDate">Date de début</param>
        /// <param name="endDate">Date de fin</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<SowBatchResultLoaded> LoadBatchResultPeriod(int specificationId, Guid productionUnitId, Guid farmId, DateTime startDate, DateTime endDate, DateTime today);
    }
}
