using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    /// <summary>
    /// Service concernant les fiches travail saillie. 
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IWorkSheetBreedingCoveringService : IServiceBase
    {
        /// <summary>
        /// Charger la page des truies saillies.
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="firstBreederId">Id de la première truie de la page.</param>
        /// <param name="nbRecord">Le nombre de truies max dans la page à charger.</param>
        /// <param name="today">Date du jour.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<WorkSheetBreedingCovering>> LoadWorkSheetBreedingCoveringPaginated(int specificationId, Guid productionUnitId, Guid? firstBreederId, int nbRecord, DateTime today);
    }
}
