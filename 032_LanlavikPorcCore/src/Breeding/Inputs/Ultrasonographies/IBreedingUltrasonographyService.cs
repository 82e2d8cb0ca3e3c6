namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies {

    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// Contract for ultrasound scans. As in the other input services, the LoadSows overloads are
    /// told apart on the wire only by the names "A" and "B". Save receives the deleted scans as
    /// full entities, not ids. The caller supplies today explicitly to
    /// LoadSowsWhichNeedUltrasonography, so the result depends on the date the client sends, not on
    /// the server clock.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des échographies.
    /// </summary>
    public interface IBreedingUltrasonographyService : IServiceBase {

        /// <summary>
        /// Chargement des échographies entre deux dates
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        [OperationContract]
        BusinessResult<BreedingUltrasonographyLoaded> LoadBreedingUltrasonographiesLoaded(Guid productionUnitId, FilterPeriod filter);

        /// <summary>
        /// Charger les Reproductrices
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="text">Filtre</param>
        /// <param name="nb">Nombre maximum de Reproductrices récupérées</param>
        [OperationContract(Name = "A")]
        BusinessResult<List<UltrasonographySow>> LoadSows(Guid productionUnitId, String text, int nb);

        /// <summary>
        /// Charger les Reproductrices
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="breederIds">Liste des id des Reproductrices à charger</param>
        [OperationContract(Name = "B")]
        BusinessResult<List<UltrasonographySow>> LoadSows(Guid productionUnitId, List<Guid> breederIds);

        /// <summary>
        /// Sauvegarde les échographies
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="addedEntities">Échographies ajoutées</param>
        /// <param name="updatedEntities">Échographies mises à jour</param>
        /// <param name="deletedEntities">Échographies supprimées</param>
        [OperationContract]
        BusinessResult<BreedingUltrasonographySaved> Save(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingUltrasonography> addedEntities, List<BreedingUltrasonography> updatedEntities, List<BreedingUltrasonography> deletedEntities);

        /// <summary>
        /// Enregistre les valeurs par défaut
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre</param>
        /// <param name="defaultValue">Valeurs par défaut</param>
        [OperationContract]
        BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingUltrasonography defaultValue);

        /// <summary>
        /// Charge les valeurs par défaut enregistrées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant du membre</param>
        [OperationContract]
        BusinessResult<BreedingUltrasonographyDefaultValueLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId);

        /// <summary>
        /// Charger les truies échographiables en fonction de filtre
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        BusinessResult<UltrasonographySowFilter> LoadSowsWhichNeedUltrasonography(Guid userId, Guid productionUnitId, UltrasonographySowParams filter, DateTime today);
    }
}
