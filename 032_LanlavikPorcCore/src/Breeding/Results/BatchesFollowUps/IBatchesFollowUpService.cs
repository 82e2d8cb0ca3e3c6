using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Service concernant les Suivis de comptages
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBatchesFollowUpService : IServiceBase
    {
        /// <summary>
        /// Charger le résultat de batch.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="filter">Filtre de batches.</param>
        /// <param name="today">Date du jour.</param>
        [OperationContract]
        BusinessResult<BatchesFollowUp> LoadBatchesFollowUp(int specificationId, FilterBatchesFollowUp filter, DateTime today);

        /// <summary>
        /// Retourner la date de la dernière couverture d'un batch ou d'un élevage
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<DateTime> GetLastCovering(Guid productionUnitId, DateTime today);
    }
}
