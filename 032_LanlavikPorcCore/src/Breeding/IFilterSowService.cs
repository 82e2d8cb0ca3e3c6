using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// Service relatif au filtre des truies.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFilterSowService : IServiceBase
    {
        /// <summary>
        /// Charge les truies pour un filtre donné d'une unité de production
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="text">Filtre sur le numéro ou code truie</param>
        /// <param name="nb">Nombre de truies à afficher</param>
        /// <param name="onlyPresent">Charger uniquement les truies présentes</param>
        /// <param name="onlySows">Charger uniquement les truies</param>
        /// <returns>Les truies chargées</returns>
        [OperationContract]
        BusinessResult<List<FilteredSow>> LoadSearchedSows(System.Guid productionUnitId, string text, int nb, bool onlyPresent, bool onlySows = false);

        /// <summary>
        /// Charge les truies pour une liste d'id donnés d'une unité de production
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="sowIds">Ids des truies</param>        
        /// <returns>Les truies chargées</returns>
        [OperationContract]
        BusinessResult<List<FilteredSow>> LoadSows(System.Guid productionUnitId, List<System.Guid> sowIds);

        /// <summary>
        /// Charge les truies par page pour le filtre défini du reproducteur d'une ferme.
        /// </summary>
        /// <param name="farmId">L'identifiant de la ferme</param>
        /// <param name="productionUnitId">L'identifiant de l'unité de production</param>
        /// <param name="filter">Les critères de filtre</param>
        /// <param name="firstBreederId">Le premier identifiant de reproducteur de la page chargée</param>
        /// <param name="nbRecord">Le nombre d'enregistrements par page</param>
        /// <param name="today">Aujourd'hui!</param>
        /// <returns>Résultat pagine contenant la page des truies chargée, le premier identifiant du reproducteur de la page chargée s'il n'est pas en début de liste, 
        /// le premier identifiant du reproducteur de page précédente s'il n'est pas en début de liste. Le statut de l'opération: OK, PrecedingPageNotLoaded, AlreadyPageAtEnd</returns>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<FilteredSow>> LoadFilteredSowsPaginated(System.Guid farmId, System.Guid productionUnitId, SowFilter filter, Guid? firstBreederId, int nbRecord, DateTime today);
    }
}
