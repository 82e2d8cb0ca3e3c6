using System;
using System.Collections.Generic;
using LanlavikProgicielData = Lanlavik.Progiciel.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.Linq;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Fournisseur de données sur les utilisateurs de l'annuaire
    /// </summary>
    public class UserDirectoryDataProvider : BusinessDataProviderBase
    {
        #region Properties

        /// <summary>
        /// Description Statique du composant
        /// </summary>
        public static readonly BusinessDataProviderDescription<UserDirectoryDataProvider> Description = new BusinessDataProviderDescription<UserDirectoryDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des utilisateurs de l'annuaire d'Active Directory
        /// </summary>
        private Cache<Guid, LanlavikProgicielData.Domain.User> UserDirectoryCache
        {
            // The cache instance comes from the shared description below, so every provider
            // instance in the application scope sees the same cache.
            get { return InstanceFor<Cache<Guid, LanlavikProgicielData.Domain.User>>(_userDirectoryCacheDescription); }
        }

        private static CacheDescription<Guid, LanlavikProgicielData.Domain.User> _userDirectoryCacheDescription = new CacheDescription<Guid, LanlavikProgicielData.Domain.User>(ObjectScope.Application);

        #endregion

        #region Methods

        /// <summary>
        /// Chargement du cache contenant les données
        /// </summary>
        /// <param name="domainId"></param>
        /// <returns></returns>
        private BusinessResult LoadCache(Int32 domainId)
        {
            BusinessResult result = new BusinessResult();

            // The cache is filled only while its state is Loading; once Loaded, later calls skip
            // the service and domainId is ignored, so users from the first domain loaded stay
            // until the state changes.
            if (UserDirectoryCache.State == CacheState.Loading || UserDirectoryCache.State == CacheState.Empty)
            {
                // Clearing first drops any partial content, and the state is set back to Loading
                // right after so it is still Loading when the fill begins.
                UserDirectoryCache.Clear();
                UserDirectoryCache.State = CacheState.Loading;

                BusinessResult<IEnumerable<LanlavikProgicielData.Domain.User>> businessResult = ServiceProviderHelper<IPOUserService>.Instance.LoadUsersDirectory(domainId);
                result.Merge(businessResult);

                // On failure the state stays Loading, so the next call retries the service instead
                // of serving an empty cache.
                if (businessResult.IsSuccess)
                {
                    foreach (LanlavikProgicielData.Domain.User user in businessResult.Value)
                    {
                        UserDirectoryCache.Add(user.Id, user);
                    }

                    // Loaded is set only after every user is added; this is what makes later calls
                    // skip reloading.
                    UserDirectoryCache.State = CacheState.Loaded;
                }
            }

            return result;
        }

        /// <summary>
        /// Clear le cache des utilisateurs de l'annuaire
        /// </summary>
        public void Clear()
        {
            UserDirectoryCache.Clear();
        }

        /// <summary>
        /// Méthode permettant de récupérer les utilisateurs de l'annuaire de domaine
        /// </summary>
        /// <param name="domainId"></param>
        /// <returns></returns>
        public BusinessResult<IEnumerable<LanlavikProgicielData.Domain.User>> LoadUsersDirectory(Int32 domainId)
        {
            BusinessResult<IEnumerable<LanlavikProgicielData.Domain.User>> businessResult = new BusinessResult<IEnumerable<LanlavikProgicielData.Domain.User>>();
            IEnumerable<LanlavikProgicielData.Domain.User> users = new List<LanlavikProgicielData.Domain.User>();
            businessResult.Merge(LoadCache(domainId));

            if (businessResult.IsSuccess)
            {
                // This hands back the live cache values rather than a copy, so later UpdateUser or
                // DeleteUser calls can change what the caller sees.
                users = UserDirectoryCache.Values;
            }

            // On failure the caller gets an empty list, never null.
            businessResult.Value = users;

            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de récupérer un utilisateur de l'annuaire de domaine
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="userId"></param>
        /// <returns>Un utilisateur (ou null)</returns>
        public BusinessResult<LanlavikProgicielData.Domain.User> LoadUserDirectory(Int32 domainId, Guid userId)
        {
            BusinessResult<LanlavikProgicielData.Domain.User> businessResult = new BusinessResult<LanlavikProgicielData.Domain.User>();
            LanlavikProgicielData.Domain.User userDirectory = null;
            businessResult.Merge(LoadCache(domainId));

            if (businessResult.IsSuccess)
            {
                // A missing key leaves userDirectory null, so success with a null value means the
                // user is not in the directory.
                UserDirectoryCache.TryGetByTechnicalKey(userId, out userDirectory);
            }

            businessResult.Value = userDirectory;
            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de récupérer les utilisateurs de l'annuaire de domaine à partir du Nom/Prenom
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <returns>La liste d'utilisateurs (Prénom/Nom), sinon une liste vide s'il n'y a aucun utilisateur.</returns>
        public BusinessResult<List<LanlavikProgicielData.Domain.User>> LoadFirstLastNameUsersDirectory(Int32 domainId, string firstName, string lastName)
        {
            BusinessResult<List<LanlavikProgicielData.Domain.User>> businessResult = new BusinessResult<List<LanlavikProgicielData.Domain.User>>();
            BusinessResult<IEnumerable<LanlavikProgicielData.Domain.User>> localBusinessResult = LoadUsersDirectory(domainId);
            businessResult.Merge(localBusinessResult);
            // This runs before the success check; on failure it relies on LoadUsersDirectory
            // having set an empty list rather than null.
            businessResult.Value = localBusinessResult.Value.ToList();
            List<LanlavikProgicielData.Domain.User> users = new List<LanlavikProgicielData.Domain.User>();

            if (businessResult.IsSuccess)
            {
                // Both first and last name must match through AreEqual; a user with a null name
                // would fail here.
                users = businessResult.Value.Where(item => item.FirstName.AreEqual(firstName) && item.LastName.AreEqual(lastName)).ToList();
            }

            // On failure an empty list replaces the full directory set at line 135, so unfiltered
            // users never leak out.
            businessResult.Value = businessResult.IsSuccess ? users : new List<LanlavikProgicielData.Domain.User>();
            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de récupérer un utilisateur de l'annuaire de domaine à partir de son identifiant de connexion
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="logOn"></param>
        /// <returns>L'utilisateur correspondant, sinon null.</returns>
        public BusinessResult<LanlavikProgicielData.Domain.User> LoadLogOnUserDirectory(Int32 domainId, string logOn)
        {
            BusinessResult<LanlavikProgicielData.Domain.User> businessResult = new BusinessResult<LanlavikProgicielData.Domain.User>();
            BusinessResult<IEnumerable<LanlavikProgicielData.Domain.User>> localBusinessResult = LoadUsersDirectory(domainId);
            businessResult.Merge(localBusinessResult);

            LanlavikProgicielData.Domain.User user = new LanlavikProgicielData.Domain.User();

            if (businessResult.IsSuccess)
            {
                // Login is compared with ==, so the match is exact and case sensitive; no match
                // gives null.
                user = localBusinessResult.Value.Where(item => item.Login == logOn).FirstOrDefault();
            }

            // On failure this still returns the placeholder User built above, not null.
            businessResult.Value = user;

            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de mettre à jour un utilisateur
        /// </summary>
        /// <param name="user"></param>
        public void UpdateUser(LanlavikProgicielData.Domain.User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            LanlavikProgicielData.Domain.User userDirectory;

            // The entry is removed before re-adding so Add does not meet an existing key; this
            // acts as an upsert.
            if (UserDirectoryCache.TryGetByTechnicalKey(user.Id, out userDirectory))
            {
                UserDirectoryCache.RemoveByTechnicalKey(user.Id);
            }

            UserDirectoryCache.Add(user.Id, user);
        }

        /// <summary>
        /// Méthode permettant de supprimer un utilisateur
        /// </summary>
        /// <param name="userDirectoryId"></param>
        public void DeleteUser(Guid userDirectoryId)
        {
            // This only touches the local cache; the directory service is not called.
            UserDirectoryCache.RemoveByTechnicalKey(userDirectoryId);
        }
        #endregion
    }
}
