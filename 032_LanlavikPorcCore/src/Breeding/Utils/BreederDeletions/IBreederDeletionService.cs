using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Service concernant les suppressions d'animaux.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBreederDeletionService : IServiceBase
    {
        /// <summary>
        /// Charger les suppressions d'animaux sur une période
        /// </summary>
        /// <param name="filter">Filtre</param>
        /// <param name="nbRecord">Le nombre de fiches sanitaires maximum dans la page à charger.</param>
        /// <param name="firstBreederId">Id du premier animal de la page.</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<BreederDeletion>> LoadBreederDeletion(FilterBreederDeletion filter, int nbRecord, Guid? firstBreederId, DateTime today);
    }
}
