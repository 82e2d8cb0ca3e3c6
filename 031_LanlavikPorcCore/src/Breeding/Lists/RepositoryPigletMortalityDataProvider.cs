/*
 * Serves repository piglet mortalities through an application-scoped query cache keyed only by
 * repository id. Code, name and id-list criteria are applied in memory over the list loaded for
 * that repository. LoadEntity looks a key up among loaded entities, and on a miss it loads the
 * key's repository and tries again.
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
	/// Fournit des méthodes de base pour la gestion du dépôt des mortalités porcelet.
	/// </summary>
	public class RepositoryPigletMortalityDataProvider : QueryBusinessDataProviderBase<RepositoryPigletMortalityDataProvider, Common.Repositories.RepositoryConceptEntityKey, RepositoryPigletMortality, RepositoryPigletMortalitiesParams>
	{
		static RepositoryPigletMortalityDataProvider()
		{
			// Runs once per type; every instance shares this application-scoped description and
			// its equality handler.
			Description.QueryCacheDescription = new QueryCacheDescription<Common.Repositories.RepositoryConceptEntityKey, RepositoryPigletMortality, RepositoryPigletMortalitiesParams>(ObjectScope.Application);
			Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
		}

		/// <summary>
		/// Two queries match when repository, code, name and both id lists are equal. This type has
		/// no availability or organisation criteria.
		/// </summary>
		private static bool QueryCacheDescription_AreEqualsEvent(RepositoryPigletMortalitiesParams publicQuery, RepositoryPigletMortalitiesParams cachedQuery)
		{
			return (GuidHelper.IsEqual(publicQuery.RepositoryId, cachedQuery.RepositoryId))
				&& (publicQuery.Code == cachedQuery.Code)
				&& (publicQuery.Name == cachedQuery.Name)
				&& (ListHelper.Compare(publicQuery.ElementsToShow, cachedQuery.ElementsToShow))
				&& (ListHelper.Compare(publicQuery.ElementsToHide, cachedQuery.ElementsToHide));
		}

		#region Override QueryBusinessDataProviderBase<EntityKey, Entity, Query> members

		/// <inheritdoc/>
		protected override RepositoryPigletMortalitiesParams ConvertToCachedQuery(RepositoryPigletMortalitiesParams publicQuery)
		{
			if (publicQuery == null)
			{
				throw new ArgumentNullException("publicQuery");
			}

			// Keeps only the repository id, so every search on one repository reuses the same
			// loaded list whatever its code, name or id lists.
			return new RepositoryPigletMortalitiesParams()
				   {
					   RepositoryId = publicQuery.RepositoryId
				   };
		}

		/// <inheritdoc/>
		protected override IEnumerable<RepositoryPigletMortality> ConvertToPublicResult(RepositoryPigletMortalitiesParams publicQuery, IEnumerable<RepositoryPigletMortality> cachedResult)
		{
			// Empty criteria pass everything. A non-empty ElementsToShow keeps only listed keys
			// and ElementsToHide removes listed keys, and code and name use a contains match. An
			// item with key K in both lists is dropped.
			return cachedResult.Where(item => (((publicQuery.ElementsToShow.Count == 0) || publicQuery.ElementsToShow.Contains(item.Key)) && ((publicQuery.ElementsToHide.Count == 0) || !publicQuery.ElementsToHide.Contains(item.Key))) && ((string.IsNullOrEmpty(publicQuery.Code)) || (POStringHelper.Contains(item.Code, publicQuery.Code))) && ((string.IsNullOrEmpty(publicQuery.Name)) || (POStringHelper.Contains(item.Name, publicQuery.Name))));
		}

		/// <inheritdoc/>
		protected override BusinessResult<IEnumerable<RepositoryPigletMortality>> LoadEntities(RepositoryPigletMortalitiesParams query)
		{
			if (query == null)
			{
				throw new ArgumentNullException("query");
			}

			BusinessResult<IEnumerable<RepositoryPigletMortality>> result = new BusinessResult<IEnumerable<RepositoryPigletMortality>>();
			// The service status is merged and its list returned unchanged, whatever that status
			// is.
			BusinessResult<List<RepositoryPigletMortality>> returnResult = ServiceProviderHelper<IPigletMortalityService>.Instance.LoadRepositoryPigletMortalities(query.RepositoryId);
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
		public BusinessResult<RepositoryPigletMortality> LoadEntity(Common.Repositories.RepositoryConceptEntityKey key)
		{
			BusinessResult<RepositoryPigletMortality> result = new BusinessResult<RepositoryPigletMortality>();
			// Tries the entities already held, with no service call.
			result.Value = KeyToEntity(key);

			if (result.Value == null)
			{
				// On a miss, a query with just the key's repository id loads that repository
				// through GetEntities. Its status is merged and the lookup repeated, so an unknown
				// key ends with a null Value.
				RepositoryPigletMortalitiesParams query = new RepositoryPigletMortalitiesParams();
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
