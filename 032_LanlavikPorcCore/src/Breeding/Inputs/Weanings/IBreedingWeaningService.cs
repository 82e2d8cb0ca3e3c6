namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings {

    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    /// <summary>
    /// Contract for weanings. The LoadWeaningSows overloads are published as "A" and "B" so that
    /// WCF can expose both. In SaveWeanings, the default of true for updateBreedersLocalization is
    /// a C# optional parameter. It applies only to callers compiled against this interface. Proxies
    /// generated from the service metadata have to pass the value themselves.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des sevrages.
    /// </summary>
    public interface IBreedingWeaningService : IServiceBase {

        /// <summary>
        /// Charger les sevrages
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        [OperationContract]
        BusinessResult<BreedingWeaningLoaded> LoadWeanings(Guid productionUnitId, FilterPeriod filter);

        /// <summary>
        /// Charger les truies.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="text">Filtre de recherche</param>
        /// <param name="nb">Nombre maximum de truies récupérées</param>
        [OperationContract(Name = "A")]
        BusinessResult<List<WeaningSow>> LoadWeaningSows(int specificationId, Guid productionUnitId, String text, int nb);


        /// <summary>
        /// Charger les truies.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="ids">Liste des id des Reproductrices à charger</param>
        [OperationContract(Name = "B")]
        BusinessResult<List<WeaningSow>> LoadWeaningSows(Guid productionUnitId, List<Guid> ids);


        /// <summary>
        /// Sauvegarder les sevrages
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="addedWeanings">Sevrages ajoutés</param>
        /// <param name="updatedWeanings">Sevrages modifiés</param>
        /// <param name="deletedWeanings">Sevrages supprimés</param>
        /// <param name="updateBreedersLocalization">Indique s'il faut mettre à jour la localisation des reproductrices</param>
        [OperationContract]
        BusinessResult<BreedingWeaningSaved> SaveWeanings(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingWeaning> addedWeanings, List<BreedingWeaning> updatedWeanings, List<BreedingWeaning> deletedWeanings, bool updateBreedersLocalization = true);

        /// <summary>
        /// Charge les truies à sevrer
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre sur les lots/verrats</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Liste des truies</returns>
        [OperationContract]
        BusinessResult<List<SowToWean>> LoadSowsToWean(Guid userId, Guid productionUnitId, SowToWeanParams filter, DateTime today);

        /// <summary>
        /// Enregistre les valeurs par défaut
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre utilisateur</param>
        /// <param name="defaultValue">Valeur par défaut</param>
        [OperationContract]
        BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingWeaning defaultValue);


        /// <summary>
        /// Charge les valeurs par défaut enregistrées
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre utilisateur</param>
        [OperationContract]
        BusinessResult<BreedingWeaningDefaultValueLoaded> LoadDefaultValues(Guid farmId, Guid productionUnitId, Guid userId);
    }
}
