namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs {
    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.Porc.Core.Common;

    /// <summary>
    /// Contract for breeder exits. Save takes a POContext and has no separate farm or unit ids,
    /// unlike the other save operations. Its sucklingDurationMax is nullable, so callers may leave
    /// that bound unset. The LoadBreeders overloads are published as "A" and "B" because WCF
    /// requires a unique name per operation.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des sorties.
    /// </summary>
    public interface IBreedingOutputService : IServiceBase {

        /// <summary>
        /// Charger les sorties
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        [OperationContract]
        BusinessResult<BreedingOutputLoaded> LoadBreedingOutputsLoaded(Guid productionUnitId, FilterPeriod filter);

        /// <summary>
        /// Sauvegarde les sorties
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="addedEntities">Sorties ajoutées</param>
        /// <param name="updatedEntities">Sorties mises à jour</param>
        /// <param name="deletedIds">Id des sorties supprimées</param>
        [OperationContract]
        BusinessResult Save(int specificationId, POContext poContext, List<BreedingOutput> addedEntities, List<BreedingOutput> updatedEntities, List<Guid> deletedIds, int? sucklingDurationMax);

        /// <summary>
        /// Chargement les truies à réformer
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        [OperationContract]
        BusinessResult<List<ToCullBreeder>> LoadSowsToCull(Guid productionUnitId);

        /// <summary>
        /// Charger les reproductrices.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="text">Filtre</param>
        /// <param name="nb">Nombre maximum de Reproductrices récupérées</param>
        [OperationContract(Name = "A")]
        BusinessResult<List<OutputBreeder>> LoadBreeders(Guid productionUnitId, String text, int nb);

        /// <summary>
        /// Charger les reproductrices.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="ids">Liste des id des Reproductrices à charger</param>
        [OperationContract(Name = "B")]
        BusinessResult<List<OutputBreeder>> LoadBreeders(Guid productionUnitId, List<Guid> ids);
    }
}
