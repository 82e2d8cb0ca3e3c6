using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Data provider class POUser
    /// </summary>
    public class POUserDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description Statique du composant
        /// </summary>
        public static readonly BusinessDataProviderDescription<POUserDataProvider> Description = new BusinessDataProviderDescription<POUserDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des utilisateurs
        /// </summary>
        private static CacheDescription<Guid, POUser> _pOUserCacheDescription = new CacheDescription<Guid, POUser>(ObjectScope.Application);

        /// <summary>
        /// Cache des utilisateurs
        /// </summary>
        private Cache<Guid, POUser> _pOUserCache
        {
            // The shared description gives one user cache for the whole application scope.
            get { return InstanceFor(_pOUserCacheDescription); }
        }

        /// <summary>
        /// Groupement des utilisateurs présents dans le cache
        /// </summary>
        private Guid? _loadedFarmGroupId;

        /// <summary>
        /// Chargement du cache des utilisateurs
        /// </summary>
        /// <param name="farmGroupId">groupement</param>
        /// <returns>Résultat métier</returns>
        private BusinessResult LoadCache(Guid? farmGroupId)
        {
            BusinessResult result = new BusinessResult();

            // Users are fetched while the state is Loading, or when farmGroupId differs from
            // the group whose users are currently cached.
            if (_pOUserCache.State == CacheState.Loading || _loadedFarmGroupId != farmGroupId)
            {
                _pOUserCache.Clear();
                _pOUserCache.State = CacheState.Loading;

                BusinessResult<List<POUser>> businessResult = ServiceProviderHelper<IPOUserService>.Instance.LoadUsers(farmGroupId);
                result.Merge(businessResult);

                // On failure the state stays Loading, so the next call retries the service.
                if (result.IsSuccess)
                {
                    foreach (POUser user in businessResult.Value)
                    {
                        _pOUserCache.Add(user.Id, user);
                    }

                    _loadedFarmGroupId = farmGroupId;
                    _pOUserCache.State = CacheState.Loaded;
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de récupérer tous les utilisateurs
        /// </summary>
        /// <param name="farmGroupId">groupement</param>
        /// <returns>La liste des utilisateurs, la méthode ne retourne pas null.</returns>
        public BusinessResult<IEnumerable<POUser>> LoadUsers(Guid? farmGroupId)
        {
            BusinessResult<IEnumerable<POUser>> businessResult = new BusinessResult<IEnumerable<POUser>>();
            IEnumerable<POUser> users = new List<POUser>();
            businessResult.Merge(LoadCache(farmGroupId));

            if (businessResult.IsSuccess)
            {
                // This returns the live cache values, not a copy.
                users = _pOUserCache.Values;
            }

            // On failure an empty list is returned, never null.
            businessResult.Value = users;

            return businessResult;
        }
        
        /// <summary>
        /// Méthode permettant de ramener un utilisateur à partir d'une clé technique
        /// </summary>
        /// <param name="farmGroupId">groupement</param>
        /// <param name="userId"></param>
        /// <returns>L'utilisateur correspondant ou null</returns>
        public BusinessResult<POUser> LoadUser(Guid? farmGroupId, Guid userId)
        {
            BusinessResult<POUser> businessResult = new BusinessResult<POUser>();
            POUser user = null;
            businessResult.Merge(LoadCache(farmGroupId));

            if (businessResult.IsSuccess)
            {
                // An unknown id leaves user null on a successful result.
                _pOUserCache.TryGetByTechnicalKey(userId, out user);
            }
            
            businessResult.Value = user;
            return businessResult;
        }
    }
}
