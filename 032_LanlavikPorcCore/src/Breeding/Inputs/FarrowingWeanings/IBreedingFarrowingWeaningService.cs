namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings {

    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// Contract for farrowing and weaning recorded as one combined event. The two LoadSows
    /// overloads carry the WCF names "A" and "B". WCF needs a distinct operation name for each
    /// overload, so these names are the wire identity of the operations. Renaming either one breaks
    /// every client built against it. SaveFarrowingWeanings takes the deleted ids as a Guid-to-Guid
    /// dictionary, not as a flat list, so each deleted id travels with a paired id.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des mise bas sevrages.
    /// </summary>
    public interface IBreedingFarrowingWeaningService : IServiceBase {
        /// <summary>
        /// Charger les mise bas sevrages
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        [OperationContract]
        BusinessResult<BreedingFarrowingWeaningLoaded> LoadFarrowingWeanings(Guid productionUnitId, FilterPeriod filter);

        /// <summary>
        /// Sauvegarde les mises bas sevrage
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="addedFarrowingWeanings">Mise bas sevrages ajoutées</param>
        /// <param name="updatedFarrowingWeanings">Mise bas sevrages mises à jour</param>
        /// <param name="deletedFarrowingWeaningIds">Id des candidats mises bas sevrages supprimées</param>
        [OperationContract]
        BusinessResult<BreedingFarrowingWeaningSaved> SaveFarrowingWeanings(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingFarrowingWeaning> addedFarrowingWeanings, List<BreedingFarrowingWeaning> updatedFarrowingWeanings, Dictionary<Guid, Guid> deletedFarrowingWeaningIds);

        /// <summary>
        /// Charger les truies.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="text">Filtre de recherche</param>
        /// <param name="nb">Nombre maximum de truies récupérées</param>
        [OperationContract(Name = "A")]
        BusinessResult<List<FarrowingWeaningSow>> LoadSows(Guid productionUnitId, String text, int nb);

        /// <summary>
        /// Charger les truies.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="sowIds">Liste des id des Reproductrices à charger</param>
        [OperationContract(Name = "B")]
        BusinessResult<List<FarrowingWeaningSow>> LoadSows(Guid productionUnitId, List<Guid> sowIds);

        /// <summary>
        /// Charge les valeurs par défaut enregistrées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre utilisateur</param>
        [OperationContract]
        BusinessResult<BreedingFarrowingWeaningDefaultValueLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId);

        /// <summary>
        /// Enregistre les valeurs par défaut
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre utilisateur</param>
        /// <param name="defaultValue">Valeur par défaut</param>
        [OperationContract]
        BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingFarrowingWeaning defaultValue);
    }
}
