using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    /// <summary>
    /// Service concernant les listes d'animaux.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ILiveStockListService : IServiceBase
    {

        /// <summary>
        ///  Charger une paginée les truies d'une exploitation avec les critères de filtre spécifiés.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>   
        /// <param name="filter">Filtre de recherche.</param>   
        /// <param name="firstBreederId">Id de la première truie de la page</param>
        /// <param name="nbRecord">Le nombre de truies max dans la page à charger.</param>
        /// <param name="today">Le jour courant.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<LiveStockListSow>> LoadLiveStockListSowsPaginated(Guid farmId, FilterLiveStockListSow filter, Guid? firstBreederId, int nbRecord, DateTime today);

        /// <summary>
        ///  Charger une paginée les verrats d'une exploitation avec les critères de filtre spécifiés.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>   
        /// <param name="filter">Filtre de recherche.</param>   
        /// <param name="firstBreederId">Id de la première truie de la page</param>
        /// <param name="nbRecord">Le nombre de truies max dans la page à charger.</param>
        /// <param name="today">Le jour courant.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<LiveStockListBoar>> LoadLiveStockListBoarsPaginated(Guid farmId, FilterLiveStockListBoar filter, Guid? firstBreederId, int nbRecord, DateTime today);
    }
}
