/*
 * Supplies the health reasons of one repository through a query cache. Each search is reduced to a
 * cached query holding only the repository id. The reasons for that repository are loaded once
 * from the health reason service, and each search is then answered by filtering that cached list
 * in memory. LoadEntity first looks for a key that is already known; if it is absent, it runs a
 * search on the key's repository so the cache gets filled, then looks again. The static
 * constructor sets up the shared query cache description before any instance uses it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health;
using Lanlavik.ServiceModel;
using PorcServiceProvider = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.Porc.Core.Health.Lists.IHealthReasonService>;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Fournisseur de données des motifs sanitaires pour un centre donné.
    /// </summary>
    public class RepositoryHealthReasonDataProvider : QueryBusinessDataProviderBase<RepositoryHealthReasonDataProvider, RepositoryConceptEntityKey, RepositoryHealthReason, RepositoryHealthReasonParams>
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// </summary>
        static RepositoryHealthReasonDataProvider()
        {
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryHealthReason, RepositoryHealthReasonParams>(ObjectScope.Application);
            // Two parameter sets count as equal only when the repository id, code, name and the
            // family, show and hide lists all match.
            Description.QueryCacheDescription.AreEqualsEvent += new QueryEqualsDelegate<RepositoryHealthReasonParams>(QueryCacheDescription_AreEqualsEvent);
        }

        /// <summary>
        /// Comparaison de deux query
        /// </summary>
        /// <param name="publicQuery">query publique</param>
        /// <param name="cachedQuery">query du cache</param>
        /// <returns>True s'ils sont égaux</returns>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryHealthReasonParams publicQuery, RepositoryHealthReasonParams cachedQuery)
        {
            return publicQuery.RepositoryId.IsEqual(cachedQuery.RepositoryId)
                && publicQuery.Code == cachedQuery.Code
                && publicQuery.Name == cachedQuery.Name
                && publicQuery.FamilyIds.Compare(cachedQuery.FamilyIds)
                && publicQuery.ElementsToShow.Compare(cachedQuery.ElementsToShow)
                && publicQuery.ElementsToHide.Compare(cachedQuery.ElementsToHide);
        }

        #region Méthodes redéfinies de <see cref="QueryBusinessDataProviderBase{TQuery, TKey, TResult}" />

        /// <summary>
        /// Chargement des motifs sanitaires du centre considéré.
        /// </summary>
        /// <param name="query">paramètres de la requête de recherche</param>
        /// <returns>tous les motifs sanitaires du centre considéré</returns>
        protected override BusinessResult<IEnumerable<RepositoryHealthReason>> LoadEntities(RepositoryHealthReasonParams query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            BusinessResult<IEnumerable<RepositoryHealthReason>> result = new BusinessResult<IEnumerable<RepositoryHealthReason>>();

            // Only the repository id is sent to the service; code, name and the lists are applied
            // afterwards in ConvertToPublicResult.
            BusinessResult<List<RepositoryHealthReason>> dataProviderResult = PorcServiceProvider.Instance.LoadRepositoryHealthReasons(query.RepositoryId);

            result.Merge(dataProviderResult);

            // The value is assigned whatever status the merge produced, so callers should check
            // the result's success before relying on it.
            result.Value = dataProviderResult.Value;

            return result;
        }

        #endregion

        /// <summary>
        /// Chargement d'un motif sanitaire du centre considéré.
        /// </summary>
        /// <param name="key">la clé du motif sanitaire</param>
        /// <returns>le motif sanitaire correspondant</returns>
        public BusinessResult<RepositoryHealthReason> LoadEntity(RepositoryConceptEntityKey key)
        {
            BusinessResult<RepositoryHealthReason> result = new BusinessResult<RepositoryHealthReason>();

            // The entity may already be cached from an earlier search on the same repository,
            // which avoids a service call.
            result.Value = this.KeyToEntity(key);

            if (result.Value == null)
            {
                // This query carries only the repository id, so it has the same form
                // ConvertToCachedQuery builds and loads that repository's full list.
                RepositoryHealthReasonParams query = new RepositoryHealthReasonParams();
                query.RepositoryId = key.RepositoryId;
                BusinessResult cacheResult = new BusinessResult();
                this.GetEntities(query, out cacheResult);

                // Any load error is carried into the result, and the second lookup can still give
                // null if the key is not in that repository's list.
                result.Merge(cacheResult);

                result.Value = this.KeyToEntity(key);
            }

            return result;
        }

        /// <inheritdoc/>
        protected override RepositoryHealthReasonParams ConvertToCachedQuery(RepositoryHealthReasonParams publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }

            // Code, name and the lists are dropped, so every search on one repository shares one
            // cache entry; for example, searches for code "A" and for name "B" on repository R
            // both become {RepositoryId = R}.
            return new RepositoryHealthReasonParams() { RepositoryId = publicQuery.RepositoryId };
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Suffisamment lisible")]
        protected override IEnumerable<RepositoryHealthReason> ConvertToPublicResult(RepositoryHealthReasonParams publicQuery, IEnumerable<RepositoryHealthReason> cachedResult)
        {
            // An item is kept only if it passes each filter in turn; an empty code, an empty name
            // or an empty list turns that filter off.
            return cachedResult.Where(item =>
            {
                // Code and name match by containment through POStringHelper.Contains, not by
                // equality.
                if (string.IsNullOrEmpty(publicQuery.Code) || POStringHelper.Contains(item.Code, publicQuery.Code))
                {
                    if (string.IsNullOrEmpty(publicQuery.Name) || POStringHelper.Contains(item.Name, publicQuery.Name))
                    {
                        if (publicQuery.ElementsToShow.Count == 0 || publicQuery.ElementsToShow.Contains(item.Key))
                        {
                            // Items without a family id are dropped whenever the family list is
                            // not empty.
                            if (publicQuery.FamilyIds.Count == 0 || (item.HealthReasonFamilyId.HasValue && publicQuery.FamilyIds.Contains(item.HealthReasonFamilyId.Value)))
                            {
                                // The hide list is checked last, so a key that is in both the show
                                // and hide lists is left out.
                                return publicQuery.ElementsToHide.Count == 0 || !publicQuery.ElementsToHide.Contains(item.Key);
                            }
                        }
                    }
                }

                // Reached as soon as any earlier filter rejects the item.
                return false;
            });
        }
    }
}
