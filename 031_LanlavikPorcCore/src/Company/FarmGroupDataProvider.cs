#region Usings

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.Porc.Core.Company
{
    /// <summary>
    /// Foutnisseur de données des <see cref="FarmGroup"/>
    /// </summary>
    public class FarmGroupDataProvider : BusinessDataProviderBase // NOSONAR
    {

        /// <summary>
        /// Description du <see cref="FarmGroupDataProvider"/>
        /// </summary>
        public static readonly BusinessDataProviderDescription<FarmGroupDataProvider> Description = new BusinessDataProviderDescription<FarmGroupDataProvider>(ObjectScope.Application);

        private static CacheDescription<Guid, FarmGroup> _farmGroupCacheDescription // NOSONAR
            = new CacheDescription<Guid, FarmGroup>(ObjectScope.Application);

        #region Properties

        /// <summary>
        /// Retourne et modifie le cache des groupes d'élevages.
        /// </summary>
        private Cache<Guid, FarmGroup> FarmGroupCache
        {
            get { return InstanceFor<Cache<Guid, FarmGroup>>(_farmGroupCacheDescription); }
        }

        #endregion

        #region Methods

        #region Public methods

        /// <summary>
        /// Charge les groupes d'élevages
        /// </summary>
        /// <returns>le résultat du chargement</returns>
        public BusinessResult<List<FarmGroup>> LoadFarmGroups()
        {
            var result = new BusinessResult<List<FarmGroup>>();
            // LoadCache repeats this state check, so it is harmless when the cache is already
            // loaded.
            if (FarmGroupCache.State == CacheState.Clear)
            {
                result.Merge(LoadCache());
            }

            if (result.IsSuccess)
            {
                result.Value = FarmGroupCache.Values.ToList();
            }
            else
            {
                result.Value = new List<FarmGroup>();
            }

            return result;
        }

        /// <summary>
        /// Charge un groupe d'élevages pour un id donné
        /// </summary>
        /// <param name="id">l'id</param>
        /// <returns>le résultat du chargement</returns>
        public BusinessResult<FarmGroup> LoadFarmGroup(Guid id)
        {
            var result = new BusinessResult<FarmGroup>();
            FarmGroup farmGroup = null;
            result.Merge(LoadCache());
            // Unlike LoadFarm, an unknown id adds a FarmGroupUnknown error and Value stays null.
            if (result.IsSuccess && !FarmGroupCache.TryGetByTechnicalKey(id, out farmGroup))
            {
                result.AddError(BusinessErrorKindsCore.FarmGroupUnknown, "//Core.Company.Errors.FarmGroupUnknown");
            }

            result.Value = farmGroup;
            return result;
        }

        /// <summary>
        /// Charge un groupe d'élevages pour un nom donné
        /// </summary>
        /// <param name="name">le nom</param>
        /// <returns>le résultat du chargement</returns>
        public BusinessResult<FarmGroup> LoadFarmGroup(string name)
        {
            var result = new BusinessResult<FarmGroup>();
            FarmGroup farmGroup = null;
            result.Merge(LoadCache());
            if (result.IsSuccess)
            {
                // The first group whose name matches is returned, and null if none matches. No
                // error is added.
                farmGroup = FarmGroupCache.Values.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, name));
            }

            result.Value = farmGroup;

            return result;
        }

        /// <summary>
        /// Supprime les groupes d'élevages donnés en paramètre.
        /// </summary>
        /// <param name="ids">Les identifiants des groupes d'élevages à supprimer</param>
        /// <returns>Les identifiants des groupes d'élevages n'ayant pas pu être supprimés</returns>
        public BusinessResult<List<Guid>> DeleteFarmGroups(List<Guid> ids)
        {
            if (ids == null)
            {
                throw new ArgumentNullException("ids");
            }

            BusinessResult<List<Guid>> result = ServiceProviderHelper<IFarmGroupService>.Instance.DeleteFarmGroups(ids);

            if (result.IsSuccess)
            {
                //On met à jour le Cache
                // De manière séquentielle on supprime les groupes d'élevages non supprimés
                foreach (Guid identifiant in ids)
                {
                    // Value lists the groups that could not be deleted. A null list means all were
                    // deleted.
                    if (result.Value == null || !result.Value.Contains(identifiant))
                    {
                        FarmGroupCache.RemoveByTechnicalKey(identifiant);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Ajoute un groupe d'élevages
        /// </summary>
        /// <param name="farmGroup">le groupe d'élevages à ajouter</param>
        /// <returns>Le résultat de l'ajout</returns>
        public BusinessResult AddFarmGroup(FarmGroup farmGroup)
        {
            if (farmGroup == null)
            {
                throw new ArgumentNullException("farmGroup");
            }

            BusinessResult result = ServiceProviderHelper<IFarmGroupService>.Instance.AddFarmGroup(farmGroup);
            if (result.IsSuccess)
            {
                //On met à jour le Cache
                FarmGroupCache.Add(farmGroup.Id, farmGroup);
            }

            return result;
        }

        /// <summary>
        /// Met à jour un groupe d'élevages
        /// </summary>
        /// <param name="farmGroup">le groupe d'élevages à mettre à jour</param>
        /// <returns>Le résultat de la mise à jour</returns>        
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Accès au DataProvider par InstanceFor")]
        public BusinessResult UpdateFarmGroup(FarmGroup farmGroup)
        {
            // The cache is not updated, so cached groups keep their previous values until Clear is
            // called.
            return ServiceProviderHelper<IFarmGroupService>.Instance.UpdateFarmGroup(farmGroup);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Charge le cache
        /// </summary>
        private BusinessResult LoadCache()
        {
            var result = new BusinessResult();
            if (FarmGroupCache.State == CacheState.Clear)
            {
                // The cache becomes Loaded only on success. After a failure it stays Initializing
                // and is not reloaded until Clear is called.
                FarmGroupCache.Clear();
                FarmGroupCache.State = CacheState.Initializing;
                // on recharge tous les objets sans restriction

                //On met a jour le cache
                BusinessResult<List<FarmGroup>> loadFarmGroupsResult = ServiceProviderHelper<IFarmGroupService>.Instance.LoadFarmGroups();
                result.Merge(loadFarmGroupsResult);
                if (result.IsSuccess)
                {
                    foreach (FarmGroup farmGroup in loadFarmGroupsResult.Value)
                    {
                        FarmGroupCache.Add(farmGroup.Id, farmGroup);
                    }

                    FarmGroupCache.State = CacheState.Loaded;
                }
            }

            return result;
        }

        /// <summary>
        /// Nettoie les caches
        /// </summary>
        public void Clear()
        {
            FarmGroupCache.Clear();
        }

        #endregion

        #endregion
    }
}
