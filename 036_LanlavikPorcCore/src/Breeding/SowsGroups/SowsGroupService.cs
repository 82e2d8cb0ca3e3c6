using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;


namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    /// <summary>
    /// Implémentation du service LotTruie
    /// </summary>
    public class SowsGroupService : ServiceBase, ISowsGroupService
    {
        /// <summary>Chargement des lots de truies</summary>
        /// <param name="productionUnitId">identifiant d'une unité de production</param>
        /// <param name="sowsGroupType">Type d'un lot</param>
        /// <returns>La liste des lots des truies</returns>
        public BusinessResult<List<SowsGroup>> LoadSowsGroups(Guid productionUnitId, SowsGroupType? sowsGroupType)
        {
            // Every call scopes the query to the caller's domain taken from the service context,
            // so the same production unit id never reaches another domain's data.
            return SowsGroupDal.LoadSowsGroups(ServiceContext.Current.DomainId, productionUnitId, sowsGroupType);
        }

        /// <summary>Chargement des propriétés d'un lot de truies</summary>
        /// <param name="sowsGroupId">Identifiant d'un lot de truies</param>
        /// <returns>Les propriétés d'un lot de truies</returns>
        public BusinessResult<SowsGroup> LoadSowsGroup(Guid sowsGroupId)
        {
            return SowsGroupDal.LoadSowsGroup(ServiceContext.Current.DomainId, sowsGroupId);
        }

        /// <summary>Chargement des identifiants de truies du lot en fonction d'un criteria</summary>
        /// Récupère les identifiants des truies qui correspondent au criteria passé en paramétre
        /// <param name="productionUnitId">Identifiant d'unité de production</param>
        /// <param name="criteria">Informations représentatifs du criteria</param>
        /// <param name="searchDate">Date de la recherche</param>
        /// <returns>Les identifiants des truies</returns>
        public BusinessResult<List<Guid>> LoadSowsOfCriteria(Guid productionUnitId, string criteria, DateTime? searchDate)
        {
            return SowsGroupDal.LoadSowsOfCriteria(ServiceContext.Current.DomainId, productionUnitId, criteria, searchDate);
        }

        /// <summary>Ajout d'un lot de truie</summary>
        /// <param name="sowsGroup">Le lot de truies à ajouter</param>
        /// <returns>Le résultat de la méthode</returns>
        public BusinessResult AddSowsGroup(SowsGroup sowsGroup)
        {
            return SowsGroupDal.AddSowsGroup(ServiceContext.Current.DomainId, sowsGroup);
        }

        /// <summary>Modification d'un lot de truie</summary>
        /// <param name="sowsGroup">Le lot de truies à modifier</param>
        /// <returns>Le résultat de la méthode</returns>
        public BusinessResult UpdateSowsGroup(SowsGroup sowsGroup)
        {
            return SowsGroupDal.UpdateSowsGroup(ServiceContext.Current.DomainId, sowsGroup);
        }

        /// <summary>Permet de supprimer les lots de truies</summary>
        /// Supprime tous les lots de truies dont l'identifiant est présent dans le paramètre
        /// <param name="ids">Les identifiants des lots de truies à supprimer</param>
        /// <returns>
        /// Le résultat de la méthode:
        /// - si aucune erreur alors il i aucune clé dans les propriétés message
        /// - si erreur alors il y a comme clés :
        ///     * Les identifiants fonctionnels
        ///     * MasterInput.Errors.InformationsSelected (Eléments selectionnés)
        /// </returns>
        public BusinessResult<List<Guid>> DeleteSowsGroups(List<Guid> ids)
        {
            // A null list is rejected outright, while an empty list returns success with an empty
            // failure list and never opens a session.
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>> {Value = new List<Guid>()};
            if (!ids.IsNullOrEmpty())
            {
                // All deletions share one session, so the batch is committed only when every
                // deletion succeeded and nothing is kept after any failure.
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    foreach (var id in ids)
                    {
                        // The loop goes on after a failure, so the returned Value lists every id
                        // that could not be deleted, not just the first one.
                        var resultDelete = SowsGroupDal.DeleteSowsGroup(ServiceContext.Current.DomainId, id);
                        result.Merge(resultDelete);
                        if (!resultDelete.IsSuccess)
                        {
                            result.Value.Add(id);
                        }
                    }
                    // One failed id makes the whole result fail, so the deletions that did succeed
                    // in this call are not committed either.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>Chargement de la liste des éleveurs qui ont des truies</summary>
        /// <param name="productionUnitId">Identifiant d'un truie</param>
        /// <param name="param">Les paramètres pour le chargement des truies</param>
        /// <param name="text">text du filtre</param>
        /// <param name="nb">Nombre d'enregistrement max pour la pagination</param>
        /// <returns>Les éleveurs de truies</returns>
        public BusinessResult<List<SowsGroupBreeder>> LoadBreeders(Guid productionUnitId, SowsGroupBreederParams param, string text, int nb)
        {
            return SowsGroupDal.LoadBreeders(ServiceContext.Current.DomainId, productionUnitId, param, text, nb);
        }

        /// <summary>Chargement de la liste des éleveurs en fonction des identifiants des éleveurs en paramètre</summary>
        /// <param name="productionUnitId">Identifiant d'un truie</param>
        /// <param name="ids">Identifiant des éleveurs</param>
        /// <returns>Les éleveurs de truies</returns>
        public BusinessResult<List<SowsGroupBreeder>> LoadBreeders(Guid productionUnitId, List<Guid> ids)
        {
            return SowsGroupDal.LoadBreeders(ServiceContext.Current.DomainId, productionUnitId, ids);
        }

        /// <summary>Chargement de la liste des éleveurs en fonction des filtres des truies</summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant du lot animaux</param>
        /// <param name="filter">Filtre des animaux</param>
        /// <param name="today">la date du jour pour le filtre performance</param>
        /// <returns>Les éleveurs de truies</returns>
        public BusinessResult<List<SowsGroupBreeder>> LoadBreeders(Guid farmId, Guid productionUnitId, SowFilter filter, DateTime today)
        {
            return SowsGroupDal.LoadBreeders(ServiceContext.Current.DomainId, farmId, productionUnitId, filter, today);
        }

        /// <summary>Chargement d'un eleveur</summary>
        /// <param name="productionUnitId">Identifiant du lot animaux</param>
        /// <param name="registerNo">Numero du livre génèalogique</param>
        /// <returns>renvoie l'éleveur trouvé</returns>
        public BusinessResult<SowsGroupBreeder> LoadBreeder(Guid productionUnitId, string registerNo)
        {
            return SowsGroupDal.LoadBreeder(ServiceContext.Current.DomainId, productionUnitId, registerNo);
        }

        /// <summary>Ajout des truies dans un lot de truies</summary>
        /// <param name="productionUnitId">Identifiant d'un lot de bétail</param>
        /// <param name="sowsGroupId">Identifiant du lot de truies</param>
        /// <param name="sowsGroupSows">Liste des truies</param>
        /// <param name="addSows">Est ce qu'il faut ajouter les animaux dans le lot OU remplacer</param>
        /// <returns>renvoie le résultat positif ou non</returns>
        public BusinessResult AddSowsOfSowsGroup(Guid productionUnitId, Guid sowsGroupId, List<SowsGroupSow> sowsGroupSows, bool addSows)
        {
            BusinessResult result = new BusinessResult();

            // When addSows is false the group's current sows are removed first, so the given list
            // replaces the membership instead of adding to it.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (!addSows)
                {
                    result.Merge(SowsGroupDal.DeleteSowsOfSowsGroup(ServiceContext.Current.DomainId, sowsGroupId));
                }
                // The add runs only if the clearing step succeeded, so a failed clear never leaves a
                // half-replaced group.
                if (result.IsSuccess)
                {
                    // The last argument is passed as null here; the sows given by the caller are the
                    // only ones written.
                    result.Merge(SowsGroupDal.AddSowsOfSowsGroup(ServiceContext.Current.DomainId, productionUnitId, sowsGroupId, sowsGroupSows, null));
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
    }
}
