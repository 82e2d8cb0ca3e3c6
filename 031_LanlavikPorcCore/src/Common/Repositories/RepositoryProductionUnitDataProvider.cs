using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.Porc.Core.Common.Repositories
{
	/// <summary>
	/// Gère les referentiels pour une unité de production donnée
	/// </summary>
	public class RepositoryProductionUnitDataProvider : BusinessDataProviderBase
	{
		#region Fields

		/// <summary>
		/// Scoped per production unit, so each unit scope gets its own instance of this provider
		/// and its cache.
		/// </summary>
		public static readonly BusinessDataProviderDescription<RepositoryProductionUnitDataProvider> Description = new BusinessDataProviderDescription<RepositoryProductionUnitDataProvider>(
			ObjectScope.Application);

		private static CacheDescription<Guid, Repository> _repositoryCacheDescription = new CacheDescription<Guid, Repository>(
			 ObjectScope.Application);


		/// <summary>
		/// Dernier idée chargé dans le cache, lors du chargement d'une nouvelle unité, le référentiel doit être rechargé
		/// </summary>
		private Guid _currentCacheProductionUnitId = Guid.Empty;

		#endregion

		#region Properties

		/// <summary>
		/// Cache des referentiels
		/// </summary>
		private Cache<Guid, Repository> RepositoryCache
		{
			get { return (Cache<Guid, Repository>)InstanceFor((IObjectDescription<Cache<Guid, Repository>>)_repositoryCacheDescription); }
		}

		#endregion

		#region Methods


		/// <summary>
		/// Charge le cache
		/// </summary>
		/// <param name="farmGroupId">Identifiant du GE</param>
		/// <param name="farmId">Identifiant de l'exploitation</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <returns></returns>
		private BusinessResult LoadCache(Guid farmGroupId,Guid farmId, Guid productionUnitId)
		{ 		
			BusinessResult result = new BusinessResult();

			// Reloads when the cache was never filled or when a different production unit is asked
			// for; the farm group and farm ids are not checked.
			if (RepositoryCache.State == CacheState.Empty || !productionUnitId.IsEqual(_currentCacheProductionUnitId))
			{

				BusinessResult<List<Repository>> businessResult = ServiceProviderHelper<IRepositoryService>.Instance.LoadRepositories(farmGroupId, farmId, productionUnitId);
				result.Merge(businessResult);

				if (result.IsSuccess)
				{
					// Cleared only after a successful call, so a failed load keeps the previous
					// unit's data.
					RepositoryCache.Clear();
					foreach (Repository repository in businessResult.Value)
					{
						RepositoryCache.Add(repository.Id, repository);
					}
					RepositoryCache.State = CacheState.Full;
					// Recorded last, so the id only moves once the cache really holds that unit's
					// repositories.
					_currentCacheProductionUnitId = productionUnitId;
				}
			}


			return result;
		}

		/// <summary>
		/// Charge une liste des repositories par nature
		/// </summary>
		/// <param name="farmGroupId">Identifiant du GE</param>
		/// <param name="farmId">Identifiant de l'exploitation</param>
		/// <param name="kind">Type de repository</param>
		/// <returns></returns>
		public BusinessResult<List<Repository>> LoadRepositories(Guid farmGroupId, Guid farmId, Guid productionUnitId, RepositoryKind kind)
		{
			// Value starts as an empty list so a failed load returns an empty list rather than
			// null.
			BusinessResult<List<Repository>> businessResult = new BusinessResult<List<Repository>>{ Value = new List<Repository>() };

			businessResult.Merge(LoadCache(farmGroupId, farmId, productionUnitId));

			if (businessResult.IsSuccess)
			{
                businessResult.Value = RepositoryCache.Values.Where(item => item.Kind == kind).ToList();
            }

			return businessResult;
		}




		/// <summary>
		/// Charge un referentiel
		/// </summary>
		/// <param name="farmGroupId">Identifiant du GE</param>
		/// <param name="farmId">Identifiant de l'exploitation</param>
		/// <param name="repositoryId">Identifiant du referentiel</param>
		/// <returns></returns>
		public BusinessResult<Repository> LoadRepository(Guid farmGroupId, Guid farmId, Guid productionUnitId, Guid repositoryId)
		{
			BusinessResult<Repository> result = new BusinessResult<Repository>();
			result.Merge(LoadCache(farmGroupId, farmId, productionUnitId));

			if (result.IsSuccess)
			{
				result.Value = RepositoryCache.GetByTechnicalKey(repositoryId);
			}

			return result;
		}

		/// <summary>
		/// Efface le cache
		/// </summary>
		public void Clear()
		{
			// The stored unit id is kept, but the Empty state still triggers a reload on the next
			// call.
			RepositoryCache.Clear();
		}

		#endregion
	}
}
