using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Service concernant les fiches travail renouvellement.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IWorkSheetGiltService : IServiceBase
    {
        /// <summary>
        /// Charger la page des truies en précandidature.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="firstBreederId">Id de la première truie de la page. Null -> première page.</param>
        /// <param name="nbRecord">Le nombre de truies max dans la page à charger.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<WorkSheetGilt>> LoadWorkSheetGiltPaginated(Guid productionUnitId, Guid? firstBreederId, int nbRecord);
    }
}
