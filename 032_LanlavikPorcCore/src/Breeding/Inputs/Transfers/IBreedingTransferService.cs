namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers {

    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;


    /// <summary>
    /// Contract for transfers between units. The search overload "A" also needs a specificationId,
    /// while the by-id overload "B" does not. Their explicit WCF names keep the two overloads apart
    /// on the wire. SaveBreedingTransfers receives the deleted transfers as whole entities, not as
    /// ids.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des transferts.
    /// </summary>
    public interface IBreedingTransferService : IServiceBase {
        /// <summary>
        /// Chargement des valeurs par défaut utilisateur
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        [OperationContract]
        BusinessResult<DefaultValueBreedingTransfer> LoadDefaultValues(Guid productionUnitId, Guid userId);

        /// <summary>
        /// Sauvegarde des valeurs par défaut utilisateur
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        [OperationContract]
        BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingTransfer defaultValue);

        /// <summary>
        /// Charger les transferts.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre</param>
        [OperationContract]
        BusinessResult<BreedingTransferLoaded> LoadBreedingTransfers(Guid productionUnitId, FilterPeriod filter);

        /// <summary>
        /// Charger les individus à transférer.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="text">Filtre</param>
        /// <param name="nb">Nombre maximum de reproductrice récupérées</param>
        [OperationContract(Name = "A")]
        BusinessResult<List<TransferBreeder>> LoadTransferBreeders(int specificationId, Guid productionUnitId, String text, int nb);


        /// <summary>
        /// Charger les individus à transférer.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="breederIds">Liste des id des Reproductrices à charger</param>
        [OperationContract(Name = "B")]
        BusinessResult<List<TransferBreeder>> LoadTransferBreeders(Guid productionUnitId, List<Guid> breederIds);

        /// <summary>
        /// Chargement des truies transférables.
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="filter">Filtre de recherche</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Liste des truies transférables</returns>
        [OperationContract]
        BusinessResult<List<TransferBreeder>> LoadTransferSows(Guid farmId, Guid productionUnitId, SowFilter filter, DateTime today);

        /// <summary>
        /// Sauvegarde les transferts.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <param name="addedEntities">Transferts ajoutés</param>
        /// <param name="updatedEntities">Transferts mis à jour</param>
        /// <param name="deletedEntities">Transferts supprimés</param>
        [OperationContract]
        BusinessResult<BreedingTransferSaved> SaveBreedingTransfers(int specificationId, Guid productionUnitId, List<BreedingTransfer> addedEntities, List<BreedingTransfer> updatedEntities, List<BreedingTransfer> deletedEntities);
    }
}
