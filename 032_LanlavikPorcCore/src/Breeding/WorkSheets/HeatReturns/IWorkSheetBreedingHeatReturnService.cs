using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    /// <summary>
    /// Service concernant les fiches travail chaleurs et retours. 
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IWorkSheetBreedingHeatReturnService : IServiceBase
    {
        /// <summary>
        /// Charger la page des truies pour la fiche de travail chaleurs et retours.
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="firstBreederId">Id de la première truie de la page.</param>
        /// <param name="nbRecord">Le nombre de truies max dans la page à charger.</param>
        /// <param name="today">Date du jours</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<WorkSheetBreedingHeatReturn>> LoadWorkSheetBreedingHeatReturnPaginated(int specificationId, Guid farmId, Guid productionUnitId, Guid? firstBreederId, int nbRecord, DateTime today);
    }
}
