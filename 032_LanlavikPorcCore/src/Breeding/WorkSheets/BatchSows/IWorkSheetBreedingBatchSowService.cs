using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
    /// <summary>
    /// Service concernant les fiches travail truies batch.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IWorkSheetBreedingBatchSowService : IServiceBase
    {
        /// <summary>
        /// Charger la page des truies batch.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="batchId">Identifiant du batch à charger.</param>
        /// <param name="nbRecord">Le nombre de truies max dans la page à charger.</param>
        /// <param name="firstBreederId">Id de la première truie de la page</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<WorkSheetBreedingBatchSow>> LoadWorkSheetBreedingBatchSowPaginated(Guid productionUnitId, Guid batchId, int nbRecord, Guid? firstBreederId);
    }
}
