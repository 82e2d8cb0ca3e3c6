using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    ///  Service concernant les inventaires de cheptel dans les résultats.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ILivestockInventoryService : IServiceBase
    {
        /// <summary>
        ///  Chargement inventaire de cheptel.
        /// </summary>
        /// <param name="specificationId">Identifiant de la specification.</param>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations.</param>   
        /// <param name="filter">Filtre de recherche.</param>   
        /// <param name="today">Date du jour utilisé pour le filtre d'élevage et exploitation.</param>
        [OperationContract]
        BusinessResult<LivestockInventoryLoaded> LoadLivestockInventory(int specificationId, Guid farmGroupId, FilterLivestockInventory filter, DateTime today);

        /// <summary>
        ///  Chargement une page des cheptels correspondants aux critères du filtre.
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations.</param>   
        /// <param name="filter">Filtre de recherche.</param>   
        /// <param name="firstBreederId">Id du premier cheptel dans la page précédente s'il existe.</param>   
        /// <param name="nbMax">Le nombre de cheptels maximum dans la page à charger.</param>   
        /// <param name="today">Date du jour utilisé pour le filtre d'élevage et exploitation.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<AnimalLivestockInventory>> LoadLivestockInventoryAnimals(Guid farmGroupId, FilterLivestockInventory filter, Guid? firstBreederId, int nbMax, DateTime today);

        /// <summary>
        /// Sauvegarder les préférences de l'inventaire de cheptel.
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations.</param>   
        /// <param name="preference">Préférence de l'inventaire de cheptel.</param> 
        [OperationContract]
        BusinessResult SaveLivestockInventoryPreference(Guid farmGroupId, PreferenceLivestockInventory preference);
    }
}
