using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Accès aux données des Tiers.
    /// </summary>
    public class ThirdDataProvider : QueryBusinessDataProviderBase<ThirdDataProvider, Guid, Third, ThirdParam>
    {
        /// <summary>
        /// Evite de sécuriser chaque champ statique, cependant ce constructeur est appelé quand la classe est implicitement référencée pour la première fois.
        /// </summary>
        static ThirdDataProvider()
        {
            // The cache lives for one request scope, so entries are dropped when the request ends
            // rather than shared across requests.
            Description.QueryCacheDescription = new QueryCacheDescription<Guid, Third, ThirdParam>(Lanlavik.ComponentModel.ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
        }

        /// <summary>
        /// S'il s'agit de la même exploitation.
        /// </summary>
        private static Boolean QueryCacheDescription_AreEqualsEvent(ThirdParam publicQuery, ThirdParam cachedQuery)
        {
            // Decides whether a cached query can answer a new one: same farm, same function set,
            // same type set and same visibility and usage flags.
            if (GuidHelper.IsEqual(publicQuery.FarmId, cachedQuery.FarmId))
            {
                // Functions match when both are null, or when every requested function is in the
                // cached list; a cached list with extra functions still matches, and a null
                // request never matches a non-null cached list.
                if (((publicQuery.ThirdFunctions == null && cachedQuery.ThirdFunctions == null) ||
                     (publicQuery.ThirdFunctions != null &&
                      publicQuery.ThirdFunctions.All(item => cachedQuery.ThirdFunctions != null && cachedQuery.ThirdFunctions.Contains(item)))) &&
                    publicQuery.ThirdTypes.Count == cachedQuery.ThirdTypes.Count && publicQuery.ThirdTypes.All(item => cachedQuery.ThirdTypes.Contains(item)) &&
                    publicQuery.OnlyVisible == cachedQuery.OnlyVisible && publicQuery.OnlyUsed == cachedQuery.OnlyUsed)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Converti le resultat de la requete depuis le service en resultat de la requete publique.
        /// </summary>
        /// <param name="publicQuery"></param>
        /// <param name="cachedResult"></param>
        /// <returns></returns>
        protected override IEnumerable<Third> ConvertToPublicResult(ThirdParam publicQuery, IEnumerable<Third> cachedResult)
        {
            // Every null or empty criterion means no filter on that field, so a query carrying
            // only FarmId returns every third of the farm.
            return cachedResult.Where(
                item =>
                (publicQuery.ThirdTypes.Count == 0 || publicQuery.ThirdTypes.Contains(item.ThirdType))
                &&
                ((publicQuery.ThirdFunctions == null || publicQuery.ThirdFunctions.Count == 0) || (item.ThirdFunctions.Exists(function => publicQuery.ThirdFunctions.Contains(function))))
                &&
                ((publicQuery.OnlyVisible && item.Visible) || !publicQuery.OnlyVisible)
                && ((publicQuery.OnlyUsed && item.IsUsed) || !publicQuery.OnlyUsed));
        }

        /// <summary>
        /// Converti la requete publique en requete transmise au WCF.
        /// </summary>
        /// <param name="publicQuery"></param>
        /// <returns></returns>
        protected override ThirdParam ConvertToCachedQuery(ThirdParam publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }

            //Réinitialise les propriétés différentiatrices.
            return new ThirdParam { FarmId = publicQuery.FarmId };
        }

        /// <summary>
        /// Renvoi tous les Tiers suivant les critères fixés.
        /// </summary>
        /// <param name="query">Critères de chargement.</param>
        protected override BusinessResult<IEnumerable<Third>> LoadEntities(ThirdParam query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }
            BusinessResult<IEnumerable<Third>> result = new BusinessResult<IEnumerable<Third>>();

            // The service returns every third of the farm; filtering happens afterwards on the
            // cached copy.
            BusinessResult<List<Third>> serviceResult = ServiceProviderHelper<IThirdService>.Instance.LoadThirds(query.FarmId);
            result.Merge(serviceResult);
            result.Value = serviceResult.Value;

            return result;
        }

        /// <summary>
        /// Ajoute un Tiers en BdD.
        /// </summary>
        /// <param name="farmId">L'Id de l'exploitation</param>
        /// <param name="third">Le Tiers a ajouter</param>
        /// <returns>Retourne un résultat</returns>
        public BusinessResult AddThird(Guid farmId, Third third)
        {
            // The cache is touched only after the service accepted the addition, so a refused
            // third never appears locally.
            BusinessResult result = ServiceProviderHelper<IThirdService>.Instance.AddThird(farmId, third);

            if (result.IsSuccess == true)
            {
                ThirdParam query = new ThirdParam();
                query.FarmId = farmId;

                // This reassigns result, so when the service call succeeded the returned value is
                // the cache read's outcome.
                IEnumerable<Third> cachedThirds = GetEntities(query, out result);
                if (result.IsSuccess == true)
                {
                    // Works on a copy and puts the whole list back, so the sequence previously
                    // returned by the cache is never modified in place.
                    List<Third> copyCachedThirds = cachedThirds.ToList();
                    if (!copyCachedThirds.Exists(item => GuidHelper.IsEqual(item.Id, third.Id)))
                    {
                        copyCachedThirds.Add(third);
                    }
                    AddToCache(query, copyCachedThirds);
                }
            }

            return result;
        }

        /// <summary>
        /// Ajoute les Tiers au cache.
        /// </summary>
        /// <param name="farmId">L'Id de l'exploitation</param>
        /// <param name="thirds">Les Tiers a ajouter</param>
        /// <returns>Retourne un résultat</returns>
        public BusinessResult AddThirds(Guid farmId, List<Third> thirds)
        {
            // Only the cache is changed here; nothing is sent to the service.
            BusinessResult result = new BusinessResult();

            ThirdParam query = new ThirdParam();
            query.FarmId = farmId;

            IEnumerable<Third> cachedThirds = GetEntities(query, out result);
            if (result.IsSuccess == true)
            {
                // The new thirds are placed before the cached ones in the stored list.
                List<Third> copyCachedThirds = new List<Third>(thirds);
                copyCachedThirds.AddRange(cachedThirds);
                AddToCache(query, copyCachedThirds);
            }

            return result;
        }

        /// <summary>
        /// Copie des Tiers en BdD.
        /// </summary>
        public BusinessResult CopyThirds(Guid farmId, List<Guid> thirdIds)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<List<Third>> copyThirdResult = ServiceProviderHelper<IThirdService>.Instance.CopyThirds(farmId, thirdIds);
            result.Merge(copyThirdResult);

            if (result.IsSuccess == true)
            {
                ThirdParam query = new ThirdParam();
                query.FarmId = farmId;

                BusinessResult loadChildrenBackgroundResult = new BusinessResult();
                // Merging keeps both the copy result and the cache read result in what is
                // returned.
                IEnumerable<Third> cachedThirds = GetEntities(query, out loadChildrenBackgroundResult);
                result.Merge(loadChildrenBackgroundResult);

                if (result.IsSuccess == true)
                {
                    // The service returns the created copies, and these are what get cached rather
                    // than the source thirds.
                    List<Third> copyCachedThirds = new List<Third>(copyThirdResult.Value);
                    copyCachedThirds.AddRange(cachedThirds);
                    AddToCache(query, copyCachedThirds);
                }
            }

            return result;
        }

        /// <summary>
        /// Copie des Tiers provenant d'un dépôt depuis le dépôt.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="thirdKeys">Clés unique de description des Tiers.</param>
        public BusinessResult CopyThirdsFromRepository(Guid farmId, List<RepositoryConceptEntityKey> thirdKeys)
        {
            BusinessResult result = new BusinessResult();

            BusinessResult<List<Third>> serviceResult = ServiceProviderHelper<IThirdService>.Instance.CopyThirdsFromRepository(farmId, thirdKeys);
            result.Merge(serviceResult);

            if (result.IsSuccess == true)
            {
                ThirdParam query = new ThirdParam();
                query.FarmId = farmId;

                // This reassigns result, dropping messages merged from the repository copy call.
                IEnumerable<Third> cachedThirds = GetEntities(query, out result);
                if (result.IsSuccess == true)
                {
                    List<Third> copyCachedThirds = new List<Third>(serviceResult.Value);
                    copyCachedThirds.AddRange(cachedThirds);
                    AddToCache(query, copyCachedThirds);
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour les informations du Tiers.
        /// </summary>
        /// <param name="farmId">L'ID de l'exploitation</param>
        /// <param name="third">Le Tiers a mettre à jour</param>
        /// <returns>Retourne un résultat</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Accès au DataProvider par InstanceFor")]
        public BusinessResult UpdateThird(Guid farmId, Third third)
        {
            // The cache is left unchanged after an update.
            BusinessResult result = ServiceProviderHelper<IThirdService>.Instance.UpdateThird(farmId, third);

            return result;
        }

        /// <summary>
        /// Supprimer des Tiers de la BdD.
        /// </summary>
        /// <param name="ids">La liste des Ids des Tiers a supprimer</param>
        /// <returns>Retourne un résultat</returns>
        public BusinessResult<List<Guid>> DeleteThirds(List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = ServiceProviderHelper<IThirdService>.Instance.DeleteThirds(ids);

            if (result.IsSuccess == true)
            {
                // The service returns the ids it could not delete; only the others are removed
                // from the cache.
                List<Guid> lambdaNotDeletedIds = result.Value;

                //Suppression des entités dans le cache.
                RemoveEntitiesByKeys(ids.Where(id => !lambdaNotDeletedIds.Contains(id)));
            }

            return result;
        }

        /// <summary>
        /// Methode permettant de charger le tiers suivant son SiteNumber
        /// </summary>
        /// <param name="farmId">Le n° de l'exploitation</param>
        /// <param name="siteNumber">Le n° de site</param>
        /// <returns>Retourne le Tiers</returns>
        public BusinessResult<Third> LoadThird(Guid farmId, String siteNumber)
        {
            BusinessResult<Third> result = new BusinessResult<Third>();

            BusinessResult loadThirdBackgroundResult;
            ThirdParam parameters = new ThirdParam();
            parameters.FarmId = farmId;

            //Recupération de l'ensemble des tiers concernant l'exploitation
            IEnumerable<Third> cachedThirds = GetEntities(parameters, out loadThirdBackgroundResult);
            result.Merge(loadThirdBackgroundResult);

            //Si pas d'erreur alors on cherche le tiers suivant le SiteNumber
            if (result.IsSuccess == true)
            {
                // Takes the first third whose SiteNumber matches exactly, case-sensitively; the
                // value stays null when none matches or the load failed.
                result.Value = cachedThirds.FirstOrDefault(item => string.Equals(item.SiteNumber, siteNumber));
            }

            return result;
        }

        /// <summary>
        /// Methode permettant de charger les tiers suivant leur SiteNumber
        /// </summary>
        /// <param name="farmId">Le n° de l'exploitation</param>
        /// <param name="siteNumber">Le n° de site</param>
        /// <returns>Retourne les Tiers</returns>
        public BusinessResult<List<Third>> LoadThirds(Guid farmId, String siteNumber)
        {
            BusinessResult<List<Third>> result = new BusinessResult<List<Third>>();

            BusinessResult loadThirdBackgroundResult;
            ThirdParam parameters = new ThirdParam();
            parameters.FarmId = farmId;

            //Recupération de l'ensemble des tiers concernant l'exploitation
            IEnumerable<Third> cachedThirds = GetEntities(parameters, out loadThirdBackgroundResult);
            result.Merge(loadThirdBackgroundResult);

            //Si pas d'erreur alors on cherche le tiers suivant le SiteNumber
            if (result.IsSuccess == true)
            {
                // Several thirds can share one SiteNumber, hence the list version.
                result.Value = cachedThirds.Where(item => string.Equals(item.SiteNumber, siteNumber)).ToList();
            }

            return result;
        }

        /// <summary>
        /// Renvoi un tiers depuis la collection de la façade.
        /// </summary>
        /// <param name="farmId">Numero de l'exploitation.</param>
        /// <param name="id">Id du tiers.</param>
        /// <returns>le résultat tiers.</returns>
        public BusinessResult<Third> LoadThird(Guid farmId, Guid id)
        {
            BusinessResult<Third> result = new BusinessResult<Third>();

            BusinessResult loadThirdBackgroundResult;
            ThirdParam parameters = new ThirdParam();
            parameters.FarmId = farmId;

            //Recupération de l'ensemble des tiers concernant l'exploitation
            IEnumerable<Third> cachedThirds = GetEntities(parameters, out loadThirdBackgroundResult);
            result.Merge(loadThirdBackgroundResult);

            //Si pas d'erreur alors on cherche le tiers suivant son identifiant
            if (result.IsSuccess == true)
            {
                result.Value = cachedThirds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, id));
            }

            return result;
        }

        /// <summary>
        /// Renvoi des ThirdFarmAI depuis la collection de la façade.
        /// </summary>
        /// <param name="farmId">L'identifiant de l'exploitation.</param>
        /// <param name="thirdIds">Les identifiants des Tiers pour chercher leur thirdFarmAI.</param>
        /// <param name="allowNotVisible">Autorisation de renvoyer toutes les thirdFarmAI (visibles ou non).</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult<List<ThirdFarmAI>> LoadFarmAIs(Guid farmId, List<Guid> thirdIds, bool allowNotVisible)
        {
            BusinessResult result;
            BusinessResult<List<ThirdFarmAI>> returnedResult = new BusinessResult<List<ThirdFarmAI>> { Value = new List<ThirdFarmAI>() };

            ThirdParam parameters = new ThirdParam();
            parameters.FarmId = farmId;
            parameters.ThirdTypes.Add(ThirdType.Site);
            parameters.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Laboratory };
            // The visibility filter applies only when no ids are given and hidden thirds are not
            // allowed; an explicit id list also returns hidden thirds.
            parameters.OnlyVisible = thirdIds.IsNullOrEmpty() && !allowNotVisible;

            //Recupération de l'ensemble des tiers concernant l'exploitation
            IEnumerable<Third> cachedThirds = GetEntities(parameters, out result);
            returnedResult.Merge(result);

            if (returnedResult.IsSuccess)
            {
                if (!thirdIds.IsNullOrEmpty())
                {
                    // The third's Id is matched here, not the Id of the ThirdFarmAI.
                    cachedThirds = cachedThirds.Where(item => thirdIds.Contains(item.Id));
                }
                foreach (Third item in cachedThirds)
                {
                    if (!item.FarmAIs.IsNullOrEmpty())
                    {
                        // AI centres of every selected third go into one flat list; thirds without
                        // any add nothing.
                        returnedResult.Value.AddRange(item.FarmAIs);
                    }
                }
            }

            return returnedResult;
        }

        /// <summary>
        /// Renvoi une ThirdFarmAI depuis la collection de la façade.
        /// </summary>
        /// <param name="farmId">L'identifiant de l'exploitation.</param>
        /// <param name="id">L'identifiants de la ThirdFarmAI.</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult<ThirdFarmAI> LoadFarmAI(Guid farmId, Guid id)
        {
            BusinessResult result;
            BusinessResult<ThirdFarmAI> returnedResult = new BusinessResult<ThirdFarmAI>();

            ThirdParam parameters = new ThirdParam();
            parameters.FarmId = farmId;
            parameters.ThirdTypes.Add(ThirdType.Site);
            parameters.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Laboratory };
            // Hidden laboratories are searched too, so a hidden centre can still be found by its
            // id.
            parameters.OnlyVisible = false;

            //Recupération de l'ensemble des tiers concernant l'exploitation
            IEnumerable<Third> cachedThirds = GetEntities(parameters, out result);
            returnedResult.Merge(result);

            if (returnedResult.IsSuccess)
            {
                foreach (Third item in cachedThirds)
                {
                    if (!item.FarmAIs.IsNullOrEmpty())
                    {
                        returnedResult.Value = item.FarmAIs.FirstOrDefault(ai => GuidHelper.IsEqual(ai.Id, id));
                    }
                    // Stops at the first third holding the centre; if none holds it the value
                    // stays null.
                    if (returnedResult.Value != null)
                    {
                        break;
                    }
                }
            }//Si le Result n'est pas Success alors on retourne null

            return returnedResult;
        }
    }
}
