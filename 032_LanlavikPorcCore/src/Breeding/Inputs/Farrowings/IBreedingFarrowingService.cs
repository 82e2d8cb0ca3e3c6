namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings {

    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    /// <summary>
    /// Contract for farrowings. LoadSows is overloaded, and WCF cannot publish two operations with
    /// the same name. The explicit names "A" (text search capped by nb) and "B" (load by ids) are
    /// what clients call on the wire, so they must stay unique and unchanged within this contract.
    /// </summary>
    [ServiceContract]
    [StandardFaultsAttribute]
    /// <summary>
    /// Service de gestion des mise bas.
    /// </summary>
    public interface IBreedingFarrowingService : IServiceBase {

        /// <summary>
        /// Charge les truies à mettre bas
        /// </summary>
        /// <param name="userId">Identifiant du membre utilisateur</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre sur les lots/verrats</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Liste des truies</returns>
        [OperationContract]
        BusinessResult<List<SowToFarrow>> LoadSowsToFarrow(Guid userId, Guid productionUnitId, SowToFarrowParams filter, DateTime today);

        /// <summary>
        /// Charge les valeurs par défaut enregistrées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre utilisateur</param>
        [OperationContract]
        BusinessResult<BreedingFarrowingDefaultValueLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId);

        /// <summary>
        /// Charger les truies.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="text">Filtre de recherche</param>
        /// <param name="nb">Nombre maximum de truies récupérées</param>
        [OperationContract(Name = "A")]
        BusinessResult<List<FarrowingSow>> LoadSows(Guid productionUnitId, String text, int nb);


        /// <summary>
        /// Charger les truies.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="sowIds">Liste des id des Reproductrices à charger</param>
        [OperationContract(Name = "B")]
        BusinessResult<List<FarrowingSow>> LoadSows(Guid productionUnitId, List<Guid> sowIds);


        /// <summary>
        /// Charger les mise bas.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        [OperationContract]
        BusinessResult<BreedingFarrowingLoaded> LoadFarrowings(Guid productionUnitId, FilterPeriod filter);

        /// <summary>
        /// Sauvegarde les mise bas
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="addedFarrowings">Mise bas ajoutées</param>
        /// <param name="updatedFarrowings">Mise bas mises à jour</param>
        /// <param name="deletedFarrowingIds">Id des mises bas supprimées</param>
        [OperationContract]
        BusinessResult<BreedingFarrowingSaved> SaveFarrowings(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingFarrowing> addedFarrowings, List<BreedingFarrowing> updatedFarrowings, List<Guid> deletedFarrowingIds);

        /// <summary>
        /// Enregistre les valeurs par défaut
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre utilisateur</param>
        /// <param name="defaultValue">Valeurs par défaut</param>
        [OperationContract]
        BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingFarrowing defaultValue);

    }
}
