/*
 * Serves a repository's culling causes from an application-scoped query cache that holds one full
 * list per repository id, loaded through the culling-cause service. ConvertToPublicResult narrows
 * that list in memory by code, name, family, the show and hide key lists, and a set of boar and
 * sow flags. The flags give three modes: no sex filter, an exact match on both flags when either
 * IsUsedOnly flag is true, or an either-or match when both IsUsedOnly flags are null. LoadEntity
 * resolves one key, reloading its repository only after a failed lookup.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.ServiceModel;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;

    public class RepositoryCullingCauseDataProvider : QueryBusinessDataProviderBase<RepositoryCullingCauseDataProvider, RepositoryConceptEntityKey, RepositoryCullingCause, RepositoryCullingCauseParams>
    {
        /// <summary>
        /// The base is generic over this class, so this Description and its query cache are
        /// specific to culling causes. The equality handler is attached once, before the type is
        /// first used.
        /// </summary>
        static RepositoryCullingCauseDataProvider()
        {
            Description.QueryCacheDescription = new QueryCacheDescription<RepositoryConceptEntityKey, RepositoryCullingCause, RepositoryCullingCauseParams>(ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
        }

        /// <summary>
        /// Returns true only if the repository, Code, Name, all four usage flags and both element
        /// lists match. FamilyIds is compared with == and the element lists with
        /// ListHelper.Compare.
        /// </summary>
        private static bool QueryCacheDescription_AreEqualsEvent(RepositoryCullingCauseParams publicQuery, RepositoryCullingCauseParams cachedQuery)
        {
            return GuidHelper.IsEqual(publicQuery.RepositoryId, cachedQuery.RepositoryId)
                && publicQuery.Code == cachedQuery.Code
                && publicQuery.Name == cachedQuery.Name
                && publicQuery.IsUsedForBoar == cachedQuery.IsUsedForBoar
                && publicQuery.IsUsedForSow == cachedQuery.IsUsedForSow
                && publicQuery.IsUsedOnlyForBoar == cachedQuery.IsUsedOnlyForBoar
                && publicQuery.IsUsedOnlyForSow == cachedQuery.IsUsedOnlyForSow
                && publicQuery.FamilyIds == cachedQuery.FamilyIds
                && ListHelper.Compare(publicQuery.ElementsToShow, cachedQuery.ElementsToShow)
                && ListHelper.Compare(publicQuery.ElementsToHide, cachedQuery.ElementsToHide);
        }

        /// <summary>
        /// Permet de récupérer les causes de réforme dans le référentiel d'une organisation.
        /// </summary>
        /// <param name="query">Paramètres De la recherche.</param>
        /// <returns>Les causes de réforme correspondantes.</returns>
        protected override BusinessResult<IEnumerable<RepositoryCullingCause>> LoadEntities(RepositoryCullingCauseParams query)
        {
            // Only RepositoryId is sent to the service. Every other criterion is applied
            // afterwards by ConvertToPublicResult against the cached list.
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            BusinessResult<IEnumerable<RepositoryCullingCause>> result = new BusinessResult<IEnumerable<RepositoryCullingCause>>();

            // Unlike the covering-type provider, the service is called even when RepositoryId is
            // empty.
            BusinessResult<List<RepositoryCullingCause>> businessResult = ServiceProviderHelper<ICullingCauseService>.Instance.LoadRepositoryCullingCauses(query.RepositoryId);

            // Merge copies the call's outcome into the result, and the list is assigned on the
            // next line. Both are needed for the caller to see the status and the causes.
            result.Merge(businessResult);
            result.Value = businessResult.Value;
            return result;
        }

        /// <summary>
        /// Permet de charger d'un référentiel une cause de réforme à partir de son identifiant.
        /// </summary>
        /// <param name="key">Identifiant de la clef métier de la cause de réforme.</param>
        /// <returns>Une instance de la classe <see cref="RepositoryCullingCause"/>.</returns>
        public BusinessResult<RepositoryCullingCause> LoadEntity(RepositoryConceptEntityKey key)
        {
            var result = new BusinessResult<RepositoryCullingCause>();
            // The repository reload below runs only when this lookup returns null.
            result.Value = this.KeyToEntity(key);

            if (result.Value == null)
            {
                // A query holding only the key's repository is loaded through GetEntities. The
                // second KeyToEntity call depends on that load having made the repository's causes
                // reachable by key.
                var queryParams = new RepositoryCullingCauseParams();
                queryParams.RepositoryId = key.RepositoryId;

                BusinessResult inner;
                this.GetEntities(queryParams, out inner);
                result.Merge(inner);
                // If the key is still absent after the reload, Value stays null while the result
                // keeps the load's outcome.
                result.Value = this.KeyToEntity(key);
            }

            return result;
        }

        /// <summary>
        /// Convertit le paramètre public en paramètre en cache.
        /// </summary>
        /// <param name="publicQuery">Paramètre public.</param>
        /// <returns>Paramètre interne.</returns>
        protected override RepositoryCullingCauseParams ConvertToCachedQuery(RepositoryCullingCauseParams publicQuery)
        {
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }

            // Only RepositoryId is copied, so one cached list per repository serves every filter
            // combination.
            return new RepositoryCullingCauseParams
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
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Suffisamment lisible")]
        protected override IEnumerable<RepositoryCullingCause> ConvertToPublicResult(RepositoryCullingCauseParams publicQuery, IEnumerable<RepositoryCullingCause> cachedResult)
        {
            // The sex filter has three modes. With IsUsedOnlyForBoar null and both IsUsedFor flags
            // false, every item passes. With IsUsedOnlyForBoar true and IsUsedOnlyForSow false,
            // only items with IsUsedForBoar true and IsUsedForSow false pass. With both IsUsedOnly
            // flags null and IsUsedForBoar true, items pass when IsUsedForBoar is true, whatever
            // their sow flag. FamilyIds, when not empty, rejects items whose FamilyId is null or
            // outside the set. An empty ElementsToShow or ElementsToHide passes everything.
            return cachedResult
                .Where(item =>
                    (string.IsNullOrEmpty(publicQuery.Code) || POStringHelper.Contains(item.Code, publicQuery.Code))
                    && (string.IsNullOrEmpty(publicQuery.Name) || POStringHelper.Contains(item.Name, publicQuery.Name))
                    && (publicQuery.ElementsToShow.Count == 0 || publicQuery.ElementsToShow.Contains(item.Key))
                    && (
                        ((publicQuery.IsUsedOnlyForBoar == null || (publicQuery.IsUsedOnlyForBoar == false && publicQuery.IsUsedOnlyForSow == false))
                            && (publicQuery.IsUsedForBoar == false && publicQuery.IsUsedForSow == false))            // Aucun filtre sur truie ni sur verrat
                        || ((publicQuery.IsUsedOnlyForBoar == true || publicQuery.IsUsedOnlyForSow == true)         // Filtre utilisé pour truie et verrat ensemble
                                    && item.IsUsedForBoar == publicQuery.IsUsedOnlyForBoar && item.IsUsedForSow == publicQuery.IsUsedOnlyForSow)
                        || ((publicQuery.IsUsedOnlyForBoar == null && publicQuery.IsUsedOnlyForSow == null)
                            && ((publicQuery.IsUsedForBoar == true && item.IsUsedForBoar == publicQuery.IsUsedForBoar)     // Filtre sur truie ou sur verrat (paramètre utililsé)
                                || (publicQuery.IsUsedForSow == true && item.IsUsedForSow == publicQuery.IsUsedForSow))))  // (le paramètre non utilisé est null)
                    && (publicQuery.FamilyIds.Count == 0 || (item.FamilyId != null && publicQuery.FamilyIds.Contains(item.FamilyId.Value)))
                    && (publicQuery.ElementsToHide.Count == 0 || !publicQuery.ElementsToHide.Contains(item.Key)));

        }
    }
}
