/*
 * Keeps an application-scoped cache of sows group breeders keyed by breeder Id and fills it from
 * ISowsGroupService calls. The private _productionUnitId records which production unit the cache
 * was last filled for. Each service-backed LoadBreeders overload first clears the cache when a
 * different unit is asked for. It then adds the returned breeders and records the unit, but only
 * on success. LoadBreeder(Guid) and LoadBreedersFromCache read the cache alone, so they see only
 * breeders that an earlier load or AddToCache put there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Data.Internal;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
	/// <summary>
	/// Implements the service dataprovider for the class SowsGroupBreeder.
	/// </summary>
	public class SowsGroupBreederDataProvider : BusinessDataProviderBase
	{
		public static readonly BusinessDataProviderDescription<SowsGroupBreederDataProvider> Description = new BusinessDataProviderDescription<SowsGroupBreederDataProvider>(ObjectScope.Application);

		#region CacheDescription

		/// <summary>
		/// Resolved through InstanceFor from the static description on every access, so the cache
		/// instance is obtained from the base provider rather than held in a field of this object.
		/// </summary>
		private Cache<Guid, SowsGroupBreeder> _breederCache
		{
			get { return InstanceFor<Cache<Guid, SowsGroupBreeder>>(_breederCacheDescription); }
		}

		private static CacheDescription<Guid, SowsGroupBreeder> _breederCacheDescription = new CacheDescription<Guid, SowsGroupBreeder>(ObjectScope.Application);

		#endregion CacheDescription

		public void Clear()
		{
			_breederCache.Clear();
		}

		public BusinessResult<List<SowsGroupBreeder>> LoadBreeders(Guid productionUnitId, SowsGroupBreederParams param, string text, int nb)
		{
			// Switching production unit drops every cached breeder, so breeders of two units are
			// never mixed. _productionUnitId is set only after a successful load, so after a
			// failed load the next call for the same new unit clears the cache again.
			if (productionUnitId.IsEqual(_productionUnitId) == false)
			{
				_breederCache.Clear();
			}
			BusinessResult<List<SowsGroupBreeder>> result = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.LoadBreeders(productionUnitId, param, text, nb);
			if (result.IsSuccess)
			{
				foreach (SowsGroupBreeder breeder in result.Value)
				{
					// A breeder already cached keeps its existing instance; the copy just returned
					// by the service is then only reachable through result.Value.
					if (_breederCache.ContainsByTechnicalKey(breeder.Id) == false)
					{
						_breederCache.Add(breeder.Id, breeder);
					}
				}
				_productionUnitId = productionUnitId;
			}
			return result;
		}

		public SowsGroupBreeder LoadBreeder(Guid breederId)
		{
			// Cache-only lookup: returns null when the breeder was never loaded or added, and
			// never calls the service.
			SowsGroupBreeder breeder = null;
			if (_breederCache.ContainsByTechnicalKey(breederId))
			{
				breeder = _breederCache.GetByTechnicalKey(breederId);
			}
				
			return breeder;
		}

		public BusinessResult<SowsGroupBreeder> LoadBreeder(Guid productionUnitId, string registerNo)
		{
			BusinessResult<SowsGroupBreeder> result = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.LoadBreeder(productionUnitId, registerNo);
			if (result.IsSuccess && result.Value != null)
			{
				AddToCache(result.Value);
			}
			return result;
		}

		public void AddToCache(SowsGroupBreeder breeder)
		{
			if (breeder == null)
			{
				throw new ArgumentNullException("breeder");
			}

			// When an entry with the same Id already exists, it is kept and the argument is not
			// stored.
			if (_breederCache.ContainsByTechnicalKey(breeder.Id) == false)
			{
				_breederCache.Add(breeder.Id, breeder);
			}
		}

		public BusinessResult<List<SowsGroupBreeder>> LoadBreeders(Guid productionUnitId, List<Guid> ids)
		{
			if (ids == null)
			{
				throw new ArgumentNullException("ids");
			}
			if (productionUnitId.IsEqual(_productionUnitId) == false)
			{
				_breederCache.Clear();
			}

			// Only ids missing from the cache go to the service. For example, ids {A, B, C} with A
			// cached sends {B, C}. The answer is then built from the cache for all three, so an id
			// the service did not return is simply absent from result.Value.
			BusinessResult<List<SowsGroupBreeder>> result = new BusinessResult<List<SowsGroupBreeder>>();
			List<Guid> idsToLoad = new List<Guid>();
			foreach (Guid id in ids)
			{
				if (_breederCache.ContainsByTechnicalKey(id) == false)
				{
					idsToLoad.Add(id);
				}
			}
			if (idsToLoad.Count > 0)
			{
				BusinessResult<List<SowsGroupBreeder>> resultLoadService = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.LoadBreeders(productionUnitId, idsToLoad);
				result.Merge(resultLoadService);
				if (result.IsSuccess)
				{
					foreach (SowsGroupBreeder breeder in resultLoadService.Value)
					{
						// No contains check here, because every id sent to the service was absent
						// from the cache just before.
						_breederCache.Add(breeder.Id, breeder);
					}
					_productionUnitId = productionUnitId;
				}
			}

			IEnumerable<Guid> missingKeys;
			IEnumerable<SowsGroupBreeder> foundItems;
			_breederCache.GetByTechnicalKeys(ids, out foundItems, out missingKeys);
			result.Value = foundItems.ToList();
			return result;
		}

		public IEnumerable<SowsGroupBreeder> LoadBreedersFromCache()
		{
			return _breederCache.Values;
		}

		public BusinessResult<List<SowsGroupBreeder>> LoadBreeders(Guid farmId, Guid productionUnitId, SowFilter filter)
		{
			if (productionUnitId.IsEqual(_productionUnitId) == false)
			{
				_breederCache.Clear();
			}
			// The service receives today's local date alongside the filter, taken at call time.
			BusinessResult<List<SowsGroupBreeder>> result = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.LoadBreeders(farmId, productionUnitId, filter, DateTime.Today);
			if (result.IsSuccess)
			{
				foreach (SowsGroupBreeder breeder in result.Value)
				{
					if (_breederCache.ContainsByTechnicalKey(breeder.Id) == false)
					{
						_breederCache.Add(breeder.Id, breeder);
					}
				}
				_productionUnitId = productionUnitId;
			}
			return result;
		}

		#region Private attributes

		private Guid _productionUnitId = Guid.Empty;

		#endregion
	}
}
