/*
 * Serves a repository's covering types from an application-scoped query cache that holds one full
 * list per repository id. LoadEntities fetches that list from the covering-type service, or builds
 * an empty list without any call when the id is empty. ConvertToPublicResult then filters the
 * cached list in memory by code, name, boar origin and the show and hide key lists. LoadEntity
 * resolves a single key, reloading the key's repository only when the first lookup finds nothing.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.ServiceModel;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;

    public class RepositoryCoveringTypeDataProvider : QueryBusinessDataProviderBase<RepositoryCoveringTypeDataProvider, RepositoryConceptEntityKey, RepositoryCoveringType, RepositoryCoveringTypeParams>
    {
        /// <summary>
        /// Because the generic base is closed over this class, this Description and its cache are
        /// specific to covering types. The constructor wires the equality handler once, before the
        /// type is first used.
        /// </summary>
        static RepositoryCoveringTypeDataProvider()
        {
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryCoveringType, RepositoryCoveringTypeParams>(ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;

        }

        /// <summary>
        /// Returns true only if the repository, Code, Name, Utilization and all three lists match.
        /// The lists are compared with ListHelper.Compare and the rest with ==. Utilization takes
        /// part in this comparison but is not used by the filter below.
        /// </summary>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryCoveringTypeParams publicQuery, RepositoryCoveringTypeParams cachedQuery)
        {
            return GuidHelper.IsEqual(publicQuery.RepositoryId, cachedQuery.RepositoryId)
                && publicQuery.Code == cachedQuery.Code
                && publicQuery.Name == cachedQuery.Name
                && ListHelper.Compare(publicQuery.BoarOrigins, cachedQuery.BoarOrigins)
                && ListHelper.Compare(publicQuery.ElementsToShow, cachedQuery.ElementsToShow)
                && ListHelper.Compare(publicQuery.ElementsToHide, cachedQuery.ElementsToHide)
                && publicQuery.Utilization == cachedQuery.Utilization;
        }

        #region Convert

        /// <summary>
        /// Convertit le paramètre public en paramètre en cache.
        /// </summary>
        /// <param name="publicQuery">Paramètre public.</param>
        /// <returns>Paramètre interne.</returns>
        protected override RepositoryCoveringTypeParams ConvertToCachedQuery(RepositoryCoveringTypeParams publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }

            // The cached query keeps only RepositoryId, so one cached list per repository serves
            // every combination of filters.
            return new RepositoryCoveringTypeParams
            {
                RepositoryId = publicQuery.RepositoryId
            };
        }

        /// <summary>
        /// Convertit les résultats en cache en résultats publics.
        /// </summary>
        /// <param name="publicQuery">Paramètre public.</param>
        /// <param name="cachedResult">Résultat interne.</param>
        /// <returns>Résultat public.</returns>
        protected override IEnumerable<RepositoryCoveringType> ConvertToPublicResult(RepositoryCoveringTypeParams publicQuery, IEnumerable<RepositoryCoveringType> cachedResult)
        {
            // Each criterion passes every item when it is empty. Code and Name are matched through
            // POStringHelper.Contains, and the three lists must be non-null because Count is read.
            // Example: with BoarOrigins empty and ElementsToHide holding key K, every origin
            // passes and only the item whose Key is K is dropped. If ElementsToShow also holds K,
            // that item is still dropped, because both conditions must hold.
            return cachedResult
                .Where(item => (string.IsNullOrEmpty(publicQuery.Code) || POStringHelper.Contains(item.Code, publicQuery.Code))
                        && (string.IsNullOrEmpty(publicQuery.Name) || POStringHelper.Contains(item.Name, publicQuery.Name))
                        && (publicQuery.BoarOrigins.Count == 0 || publicQuery.BoarOrigins.Contains(item.BoarOrigin))
                        && (publicQuery.ElementsToShow.Count == 0 || publicQuery.ElementsToShow.Contains(item.Key))
                        && (publicQuery.ElementsToHide.Count == 0 || !publicQuery.ElementsToHide.Contains(item.Key)));
        }
        #endregion

        /// <summary>
        /// Any non-null query is accepted. Only RepositoryId is read, and it decides whether the
        /// service is called at all.
        /// </summary>
        protected override BusinessResult<IEnumerable<RepositoryCoveringType>> LoadEntities(RepositoryCoveringTypeParams query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            BusinessResult<IEnumerable<RepositoryCoveringType>> result = new BusinessResult<IEnumerable<RepositoryCoveringType>>();
            BusinessResult<List<RepositoryCoveringType>> businessResult = new BusinessResult<List<RepositoryCoveringType>>();

            // Ne pas demander au service de calculer la liste des types de saillies en cas de référentiel vide
            if (GuidHelper.IsNullOrEmpty(query.RepositoryId))
            {
                // An empty list rather than a null Value, so callers and the filter above can
                // enumerate the result safely.
                businessResult.Value = new List<RepositoryCoveringType>();
            }
            else
            {
                // This reassignment replaces the empty result created above, so in this branch
                // both the status and the value come from the service.
                businessResult = ServiceProviderHelper<ICoveringTypeService>.Instance.LoadRepositoryCoveringTypes(query.RepositoryId);
            }

            // In the empty-repository branch businessResult is the freshly built result, and Merge
            // copies its state along with the empty list.
            result.Merge(businessResult);
            result.Value = businessResult.Value;
            return result;
        }

        /// <summary>
        /// Permet de charger un type de saillie de référentiel.
        /// </summary>
        /// <param name="key">Identifiant de la clef métier du type de saillie.</param>
        /// <returns>Une instance de la classe <see cref="RepositoryCoveringType"/>.</returns>
        public BusinessResult<RepositoryCoveringType> LoadEntity(RepositoryConceptEntityKey key)
        {
            var result = new BusinessResult<RepositoryCoveringType>();
            // The reload below only runs when this lookup returns null.
            result.Value = this.KeyToEntity(key);

            if (result.Value == null)
            {
                // The query carries only the key's repository. The second KeyToEntity call depends
                // on GetEntities having made that repository's covering types reachable by key.
                var queryParams = new RepositoryCoveringTypeParams();
                queryParams.RepositoryId = key.RepositoryId;

                BusinessResult inner;
                this.GetEntities(queryParams, out inner);
                result.Merge(inner);
                // Value stays null when the key is absent from its repository even after the
                // reload, and the load's status is still merged in.
                result.Value = this.KeyToEntity(key);
            }

            return result;
        }
    }
}
