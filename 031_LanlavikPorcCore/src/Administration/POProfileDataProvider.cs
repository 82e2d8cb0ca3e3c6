using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Classe du fournisseur de données
    /// </summary>
    public class POProfileDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données
        /// </summary>
        public static readonly BusinessDataProviderDescription<POProfileDataProvider> Description = new BusinessDataProviderDescription<POProfileDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Cache des profils
        /// </summary>
        public static readonly CacheDescription<Guid, POProfile> POProfileCacheDescription = new CacheDescription<Guid, POProfile>(ObjectScope.Application);

        /// <summary>
        /// Retourne le cache des Profils
        /// </summary>
        private Cache<Guid, POProfile> POProfileCache
        {
            // The description is public and static, so other code can reach the same
            // application-wide profile cache.
            get { return InstanceFor(POProfileCacheDescription); }
        }

        /// <summary>
        /// Chargement du cache contenant les données
        /// </summary>
        /// <param name="poContext">Le contexte de recherche</param>
        /// <returns>Résultat métier</returns>
        private BusinessResult LoadCache(POContext poContext)
        {
            BusinessResult result = new BusinessResult();

            // The profiles load while the cache is new (Empty) or marked Loading; afterwards poContext is not used,
            // so the first context decides the cached profiles.
            if (POProfileCache.State == CacheState.Loading || POProfileCache.State == CacheState.Empty)
            {
                POProfileCache.Clear();
                POProfileCache.State = CacheState.Loading;

                BusinessResult<List<POProfile>> businessResult = ServiceProviderHelper<IPOProfileService>.Instance.LoadProfiles(poContext);
                result.Merge(businessResult);

                // Unlike the directory provider, this checks the merged result, which here holds
                // only the service outcome.
                if (result.IsSuccess)
                {
                    foreach (POProfile profile in businessResult.Value)
                    {
                        POProfileCache.Add(profile.Id, profile);
                    }

                    // Without this the next call would clear and reload the whole cache again.
                    POProfileCache.State = CacheState.Loaded;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les profils
        /// </summary>
        /// <param name="poContext">Le contexte de recherche</param>
        /// <returns>La liste des profils, la méthode ne retourne pas null.</returns>
        public BusinessResult<List<POProfile>> LoadProfiles(POContext poContext)
        {
            BusinessResult<List<POProfile>> result = new BusinessResult<List<POProfile>>();
            List<POProfile> pOProfiles = new List<POProfile>();

            //Recupération du cache
            result.Merge(LoadCache(poContext));

            if (result.IsSuccess)
            {
                // ToList copies the values, so callers can change the list without touching the
                // cache.
                pOProfiles = POProfileCache.Values.ToList();
            }

            result.Value = pOProfiles;

            return result;
        }

        /// <summary>
        /// Charger le profils
        /// </summary>
        /// <param name="poContext">Le contexte de recherche</param>
        /// <param name="id">la clé technique du profil</param>
        /// <returns>Le profil correspondant ou null</returns>
        public BusinessResult<POProfile> LoadProfile(POContext poContext, Guid id)
        {
            BusinessResult<POProfile> result = new BusinessResult<POProfile>();
            POProfile pOProfile = null;

            //Recupération du cache
            result.Merge(LoadCache(poContext));

            if (result.IsSuccess)
            {
                // An unknown id leaves pOProfile null on a successful result.
                POProfileCache.TryGetByTechnicalKey(id, out pOProfile);
            }

            result.Value = pOProfile;

            return result;
        }
    }
}
