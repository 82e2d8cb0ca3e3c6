using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Service concernant les groupes de truies.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ISowsGroupService : IServiceBase
    {
        /// <summary>
        /// Charger la liste des groupes de truies.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="sowsGroupType">Type de groupe</param>
        [OperationContract]
        BusinessResult<System.Collections.Generic.List<SowsGroup>> LoadSowsGroups(Guid productionUnitId, SowsGroupType? sowsGroupType);

        /// <summary>
        /// Charger un groupe.
        /// </summary>
        /// <param name="sowsGroupId">Identifiant du groupe.</param>
        [OperationContract]
        BusinessResult<SowsGroup> LoadSowsGroup(Guid sowsGroupId);

        /// <summary>
        /// Charger un groupe par critère.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="criteria">Critère utilisateur</param>
        /// <param name="searchDate">Date pour la recherche</param>
        [OperationContract]
        BusinessResult<System.Collections.Generic.List<Guid>> LoadSowsOfCriteria(Guid productionUnitId, string criteria, DateTime? searchDate);

        /// <summary>
        /// Ajouter un groupe.
        /// </summary>
        /// <param name="sowsGroup">Groupe de truies.</param>
        [OperationContract]
        BusinessResult AddSowsGroup(SowsGroup sowsGroup);

        /// <summary>
        /// Modifier un groupe.
        /// </summary>
        /// <param name="sowsGroup">Groupe de truies.</param>
        [OperationContract]
        BusinessResult UpdateSowsGroup(SowsGroup sowsGroup);

        /// <summary>
        /// Supprimer des groupes.
        /// </summary>
        /// <param name="ids">Identifiant des groupes à supprimer.</param>
        [OperationContract]
        BusinessResult<System.Collections.Generic.List<Guid>> DeleteSowsGroups(System.Collections.Generic.List<Guid> ids);

        /// <summary>
        /// Charger la liste des reproducteurs (truies et verrats) d'un élevage avec filtre.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="param">Paramètre de filtre de recherche.</param>
        /// <param name="text">Texte de recherche.</param>
        /// <param name="nb">Nombre maximum à renvoyer.</param>
        [OperationContract(Name = "A")]
        BusinessResult<System.Collections.Generic.List<SowsGroupBreeder>> LoadBreeders(Guid productionUnitId, SowsGroupBreederParams param, string text, int nb);

        /// <summary>
        /// Charger la liste des reproducteurs des groupes par leur Id.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="ids">Identifiant des reproducteurs à retourner.</param>
        [OperationContract(Name = "B")]
        BusinessResult<System.Collections.Generic.List<SowsGroupBreeder>> LoadBreeders(Guid productionUnitId, System.Collections.Generic.List<Guid> ids);

        /// <summary>
        /// Charger la liste des reproducteurs (truies et verrats) d'une exploitation selon les critères de filtre
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="filter">Critère de filtre.</param>
        /// <param name="today">Date du jour pour le filtre de la strate de mise bas</param>
        [OperationContract(Name = "C")]
        BusinessResult<System.Collections.Generic.List<SowsGroupBreeder>> LoadBreeders(Guid farmId, Guid productionUnitId, Lanlavik.Porc.Core.Breeding.SowFilter filter, DateTime today);

        /// <summary>
        /// Charger un reproducteur par son numéro
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="registerNo">Numéro </param>
        [OperationContract]
        BusinessResult<SowsGroupBreeder> LoadBreeder(Guid productionUnitId, string registerNo);

        /// <summary>
        /// Ajouter des truies à un groupe.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="sowsGroupId">Identifiant du groupe.</param>
        /// /// <param name="sowsGroupSows">Truies</param>
        /// <param name="addSows">Ajouter les truies au groupe</param>
        [OperationContract]
        BusinessResult AddSowsOfSowsGroup(Guid productionUnitId, Guid sowsGroupId, System.Collections.Generic.List<SowsGroupSow> sowsGroupSows, bool addSows);
    }
}
