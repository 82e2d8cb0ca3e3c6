/*
 * Serves repository breeds through an application-scoped query cache. Each query is cut down to
 * its repository id, so one service load per repository feeds the cache, and the other criteria
 * are applied afterwards in memory. The static constructor registers the cache description and its
 * query equality test, and the base class works with ConvertToCachedQuery, LoadEntities and
 * ConvertToPublicResult. LoadEntity first looks a key up among loaded entities and, on a miss,
 * loads that key's repository and looks again.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.ServiceModel;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.ServiceModel;

	/// <summary>
	/// Fournit des méthodes de base pour la gestion du dépôt des races.
	/// </summary>
	public class RepositoryBreedDataProvider : QueryBusinessDataProviderBase<RepositoryBreedDataProvider, Common.Repositories.RepositoryConceptEntityKey, RepositoryBreed, RepositoryBreedsParams>
	{
		static RepositoryBreedDataProvider()
		{
			// Runs once per type, so every instance of this provider shares this
			// application-scoped cache description and its equality handler.
			Description.QueryCacheDescription = new QueryCacheDescription<Common.Repositories.RepositoryConceptEntityKey, RepositoryBreed, RepositoryBreedsParams>(ObjectScope.Application);
			Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
		}

		/// <summary>
		/// Decides whether two queries count as the same for the cache. Repository ids go through
		/// GuidHelper.IsEqual and the id lists through ListHelper.Compare.
		/// </summary>
		private static bool QueryCacheDescription_AreEqualsEvent(RepositoryBreedsParams publicQuery, RepositoryBreedsParams cachedQuery)
		{
			// Besides the repository, code, name and id lists, this also compares availability and
			// breeding organisation (two queries without one match).
			return (GuidHelper.IsEqual(publicQuery.RepositoryId, cachedQuery.RepositoryId))
				&& (publicQuery.Availability == cachedQuery.Availability)
				&& (publicQuery.Code == cachedQuery.Code)
				&& (publicQuery.Name == cachedQuery.Name)
				&& (publicQuery.PigBreedingOrganization == cachedQuery.PigBreedingOrganization)
				&& (ListHelper.Compare(publicQuery.ElementsToShow, cachedQuery.ElementsToShow))
				&& (ListHelper.Compare(publicQuery.ElementsToHide, cachedQuery.ElementsToHide));
		}

		#region Override QueryBusinessDataProviderBase<EntityKey, Entity, Query> members

		/// <inheritdoc/>
		protected override RepositoryBreedsParams ConvertToCachedQuery(RepositoryBreedsParams publicQuery)
		{
			if (publicQuery == null)
			{
				// A null query can't be reduced to a repository id, so it is refused here.
				throw new ArgumentNullException("publicQuery");
			}

			// Only the repository id is kept, so queries that differ just in code, name,
			// availability, organisation or id lists share one cached load. For example, searches
			// for code "A" and code "B" on the same repository both reuse that repository's single
			// list.
			return new RepositoryBreedsParams()
				   {
					   RepositoryId = publicQuery.RepositoryId
				   };
		}

		/// <inherit/>
		protected override IEnumerable<RepositoryBreed> ConvertToPublicResult(RepositoryBreedsParams publicQuery, IEnumerable<RepositoryBreed> cachedResult)
		{
			// Every empty criterion lets all items through. Available keeps items with no EndOfUse
			// or an EndOfUse after today, and Unavailable keeps those ending today or earlier,
			// both compared by date only. A non-empty ElementsToShow keeps only listed keys, and
			// ElementsToHide drops listed keys. Code and name use a contains match, and the
			// organisation filters only when it has a value.
			return cachedResult.Where(
				item => ((publicQuery.Availability == Availability.All) ||
				         ((publicQuery.Availability == Availability.Available) && ((!item.EndOfUse.HasValue) || DateHelper.IsGreaterThan(item.EndOfUse, DateTime.Today, DateComparisonType.DateOnly))) ||
				         ((publicQuery.Availability == Availability.Unavailable) && DateHelper.IsLessThanOrEqualTo(item.EndOfUse, DateTime.Today, DateComparisonType.DateOnly))) &&
				        (((publicQuery.ElementsToShow.Count == 0) || publicQuery.ElementsToShow.Contains(item.Key)) &&
				         ((publicQuery.ElementsToHide.Count == 0) || !publicQuery.ElementsToHide.Contains(item.Key))) &&
				        (((string.IsNullOrEmpty(publicQuery.Code)) || (POStringHelper.Contains(item.Code, publicQuery.Code)))) &&
				        (((string.IsNullOrEmpty(publicQuery.Name)) || (POStringHelper.Contains(item.Name, publicQuery.Name)))) &&
				        (!publicQuery.PigBreedingOrganization.HasValue || (publicQuery.PigBreedingOrganization == item.PigBreedingOrganization)));
		}

		/// <inheritdoc/>
		protected override BusinessResult<IEnumerable<RepositoryBreed>> LoadEntities(RepositoryBreedsParams query)
		{
			if (query == null)
			{
				// The repository id read below needs a non-null query.
				throw new ArgumentNullException("query");
			}

			// Builds the result from the service call: its status is merged in and its list is
			// passed on as is, whatever that status is.
			BusinessResult<IEnumerable<RepositoryBreed>> result = new BusinessResult<IEnumerable<RepositoryBreed>>();
			BusinessResult<List<RepositoryBreed>> returnResult = ServiceProviderHelper<IBreedService>.Instance.LoadRepositoryBreeds(query.RepositoryId);
			result.Merge(returnResult);
			result.Value = returnResult.Value;
			return result;
		}
		#endregion

		/// <summary>
		/// Renvoie l'entité demandé.
		/// </summary>
		/// <param name="key">Clé d'accès.</param>
		/// <returns>Le résultat.</returns>
		public BusinessResult<RepositoryBreed> LoadEntity(Common.Repositories.RepositoryConceptEntityKey key)
		{
			BusinessResult<RepositoryBreed> result = new BusinessResult<RepositoryBreed>();
			// Looks in entities already held before anything is loaded.
			result.Value = KeyToEntity(key);

			if (result.Value == null)
			{
				// On a miss, a query holding just the key's repository id is run through
				// GetEntities. Its status is merged and the lookup is repeated, so a key that is
				// absent from its repository leaves Value null.
				RepositoryBreedsParams query = new RepositoryBreedsParams();
				query.RepositoryId = key.RepositoryId;

				BusinessResult localresult;
				GetEntities(query, out localresult);
				result.Merge(localresult);

				result.Value = KeyToEntity(key);
			}

			return result;
		}
	}
}
