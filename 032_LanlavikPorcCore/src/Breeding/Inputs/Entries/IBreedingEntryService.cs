namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries {

    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    /// <summary>
    /// Contract for entering sow arrivals. Each operation returns a BusinessResult, so business
    /// failures come back inside the result rather than only as WCF faults. Two kinds of operation
    /// sit here: direct entry operations, and a flow that works on temp-herd items.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion de la saisie des entrées.
    /// </summary>
    public interface IBreedingEntryService : IServiceBase {

        /// <summary>
        /// Chargement des entrées.
        /// </summary>
        /// <param name="farmId">Identidiant de l'élevage</param>
        /// <param name="productionUnitId">Identidiant de l'UP</param>
        /// <param name="firstDate">Date de début</param>
        /// <param name="lastDate">Date de fin</param>
        [OperationContract]
        BusinessResult<List<BreedingEntry>> LoadBreedingEntries(Guid farmId, Guid productionUnitId, DateTime? firstDate, DateTime? lastDate);

        /// <summary>
        /// Sauvegarde les entrées.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifidant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="addedBreedingEntries">Entrées ajoutées</param>
        /// <param name="updatedBreedingEntries">Entrées modifiées</param>
        /// <param name="deletedBreedingEntryIds">Id des entrée supprimés</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<BreedingEntrySaved> SaveBreedingEntries(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingEntry> addedBreedingEntries, List<BreedingEntry> updatedBreedingEntries, List<Guid> deletedBreedingEntryIds, DateTime today);

        /// <summary>
        /// Vérifie si les numéros de racaige existent.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="registerNos">Numéro de racaige à vérifier</param>
        [OperationContract]
        BusinessResult<List<Breeding.RegisterNoUse>> ExistRegisterNos(Guid productionUnitId, List<string> registerNos);

        /// <summary>
        /// Vérifie si les numéros d'individus existent.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="breeders">Individus à vérifier</param>
        [OperationContract]
        BusinessResult<List<Breeding.EarTagNoUse>> ExistEarTagNos(Guid productionUnitId, List<EntryBreeder> breeders);

        /// <summary>
        /// Chargement des valeurs par défaut.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifidant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifidant de l'utilisateur</param>
        [OperationContract]
        BusinessResult<DefaultValueBreedingEntry> LoadDefaultValue(int specificationId, Guid farmId, Guid productionUnitId, Guid userId);

        /// <summary>
        /// Sauvegarde des valeurs par défaut par utilisateur (sauvegarde également les valeurs par défaut du nombre max de place libre)
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifidant de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs par défaut</param>
        [OperationContract]
        BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingEntry defaultValue);

        #region TempHerd

        /// <summary>
        /// Chargement des temp herd
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        [OperationContract]
        BusinessResult<EntryTempHerdLoaded> LoadTempHerdItems(Guid productionUnitId, EntryTempHerdParams filter);

        /// <summary>
        /// Recherche des individus dans le cheptel.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="additionalNo">Numéro d'individu</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<List<EntrySearchBreeder>> SearchBreeder(int specificationId, Guid farmId, Guid productionUnitId, string additionalNo, DateTime today);
        /// <summary>
        /// Recherche des icveaux et des individus dans le cheptel "historique"
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmGroupId">Individu de l'élevage</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="tempHerdItemIds">Id des temphrdItmes</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<EntrySearchBreederResources> SearchBreederFromTempHerd(int specificationId, Guid farmGroupId, Guid farmId, Guid productionUnitId, List<Guid> tempHerdItemIds, DateTime today);
        /// <summary>
        /// Création des individus, cheptel, icveaux à stocker dans le cheptel "historique"
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmGroupId">Individu de l'élevage</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="searchBreeders">Individus recherchés</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<EntryResources> CreateResources(int specificationId, Guid farmGroupId, Guid farmId, Guid productionUnitId, ref List<EntrySearchBreeder> searchBreeders, DateTime today);
        /// <summary>
        /// Supression des items du tempheard
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="tempHerdItemsIds">Id des items du tempherd</param>
        [OperationContract]
        BusinessResult DeleteTempHerdItems(int specificationId, int domainId, Guid farmId, Guid productionUnitId, List<Guid> tempHerdItemsIds);
        #endregion

        #region Transaction historique

        /// <summary>
        /// Charge la source d'un individus
        /// </summary>
        /// <param name="breederId">Identifiant de l'individu</param>
        [OperationContract]
        BusinessResult<BreedingEntrySource?> LoadBreedingEntrySource(Guid breederId);

        #endregion
    }
}
