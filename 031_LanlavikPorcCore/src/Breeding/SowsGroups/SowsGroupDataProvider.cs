/*
 * Holds an application-scoped cache of the sows groups of one production unit and keeps it in step
 * with ISowsGroupService. LoadCache is the only fill path: it reloads the whole unit when the
 * cache is marked Dirty or another unit is asked for, and the read methods go through it. Writes
 * (add, update, delete, adding sows) call the service first and touch the cache only when the
 * service reports success, so a failed call leaves the cached groups unchanged. The cache State
 * and _productionUnitId together decide whether a reload is needed.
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
	/// Implements the service dataprovider for the class SowsGroup.
	/// </summary>
	public class SowsGroupDataProvider : BusinessDataProviderBase
	{
		public static readonly BusinessDataProviderDescription<SowsGroupDataProvider> Description = new BusinessDataProviderDescription<SowsGroupDataProvider>(ObjectScope.Application);

		#region CacheDescription

		private Cache<Guid, SowsGroup> _sowsGroupCache
		{
			get { return InstanceFor<Cache<Guid, SowsGroup>>(_sowsGroupCacheDescription); }
		}

		private static CacheDescription<Guid, SowsGroup> _sowsGroupCacheDescription = new CacheDescription<Guid, SowsGroup>(ObjectScope.Application);

		#endregion CacheDescription

		#region Private attributes

		/// <summary>
		/// The unit whose groups the cache holds; it stays null until the first successful
		/// LoadCache.
		/// </summary>
		private Guid? _productionUnitId;

		#endregion

		public void Clear()
		{
			_sowsGroupCache.Clear();
		}

		#region AccessMethods
        
		public BusinessResult LoadCache(Guid productionUnitId)
		{
			BusinessResult result = new BusinessResult();
			if (_sowsGroupCache.State == CacheState.Dirty || _productionUnitId.IsEqual(productionUnitId) == false)
			{
				// State is set to Dirty before the service call. If loading fails, the cache stays
				// empty and Dirty, so the next call retries the full load. Only a successful load
				// flips it to Provided and records the unit.
				_sowsGroupCache.Clear();
				_sowsGroupCache.State = CacheState.Dirty;
				BusinessResult<List<SowsGroup>> resultService = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.LoadSowsGroups(productionUnitId, null);
				
				result.Merge(resultService);
				if (result.IsSuccess)
				{
					foreach (SowsGroup sowsGroup in resultService.Value)
					{
						_sowsGroupCache.Add(sowsGroup.Id, sowsGroup);
					}
					_sowsGroupCache.State = CacheState.Provided;
					_productionUnitId = productionUnitId;
				}
			}
			
			return result;
		}

		public BusinessResult<IList<SowsGroup>> LoadSowsGroups(Guid productionUnitId, SowsGroupType? sowsGroupType = null)
		{
			BusinessResult<IList<SowsGroup>> result = new BusinessResult<IList<SowsGroup>>();
			BusinessResult resultCache = LoadCache(productionUnitId);
			result.Merge(resultCache);
			// Filtering runs over the cached values even when LoadCache failed; after a failed
			// reload the cache was cleared, so the list is empty and the errors are carried in the
			// result.
			if (sowsGroupType != null)
			{
				result.Value = _sowsGroupCache.Values.ToList().FindAll(delegate(SowsGroup sowsGroup)
				{
					return Equals(sowsGroup.SowsGroupType, sowsGroupType);
				});
			}
			else
			{
				result.Value = _sowsGroupCache.Values.ToList();
			}
			return result;
		}

		public BusinessResult<SowsGroup> LoadSowsGroup(Guid productionUnitId, Guid key)
		{
			BusinessResult<SowsGroup> result = new BusinessResult<SowsGroup>();
			SowsGroup value = null;
			// A miss forces a full reload of the unit by marking the cache Dirty, then the key is
			// looked up once more and Value stays null if the group is still absent. A hit returns
			// the cached group without comparing productionUnitId with the cached unit.
			if (_sowsGroupCache.TryGetByTechnicalKey(key, out value) == false)
			{
				_sowsGroupCache.State = CacheState.Dirty;
				BusinessResult resultCache = LoadCache(productionUnitId);
				result.Merge(resultCache);
				
				_sowsGroupCache.TryGetByTechnicalKey(key, out value);
			}
			result.Value = value;
			return result;
		}

		#region Datas management

		public BusinessResult AddSowsGroup(SowsGroup sowsGroup)
		{
			BusinessResult result = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.AddSowsGroup(sowsGroup);
			if (result.IsSuccess)
			{
				_sowsGroupCache.Add(sowsGroup.Id, sowsGroup);
			}
			return result;
		}

		public BusinessResult UpdateSowsGroup(SowsGroup sowsGroup)
		{
			if (sowsGroup == null)
			{
				throw new ArgumentNullException("sowsGroup");
			}
			BusinessResult result = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.UpdateSowsGroup(sowsGroup);
			if (result.IsSuccess)
			{
				// Remove then add, so that the cache holds the instance just sent to the service
				// under its Id.
				_sowsGroupCache.RemoveByTechnicalKey(sowsGroup.Id);
				_sowsGroupCache.Add(sowsGroup.Id, sowsGroup);
			}
			return result;
		}

		public BusinessResult<List<Guid>> DeleteSowsGroups(List<Guid> ids)
		{
			if (ids == null)
			{
				throw new ArgumentNullException("ids");
			}
			BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
			// An empty list returns the freshly created result, with no Value set, without calling
			// the service.
			if (ids.IsNullOrEmpty() == false)
			{
				result = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.DeleteSowsGroups(ids);
				if (result.IsSuccess)
				{
					// Ids listed in the Value returned by the service stay cached, and every other
					// requested id is removed. For example, ids {A, B} with a returned Value of
					// {B} removes only A.
					foreach (Guid id in ids)
					{
						if (result.Value.Contains(id) == false)
						{
							_sowsGroupCache.RemoveByTechnicalKey(id);
						}
					}
				}
			}
			return result;
		}

		#endregion	

		public BusinessResult AddSowsInSowsGroup(Guid productionUnitId, Guid sowsGroupId, List<SowsGroupSow> sowsGroupSows, bool addSows)
		{
			if (sowsGroupSows == null)
			{
				throw new ArgumentNullException("sowsGroupSows");
			}
			BusinessResult result = ServiceModel.ServiceProviderHelper<ISowsGroupService>.Instance.AddSowsOfSowsGroup(productionUnitId, sowsGroupId,sowsGroupSows, addSows);
			if (result.IsSuccess)
			{
				// Reads the group through LoadSowsGroup, which may reload the whole unit, then
				// appends the sent sows to the cached group's SowsGroupSows.
				BusinessResult<SowsGroup> resultSowsGroup = LoadSowsGroup(productionUnitId, sowsGroupId);
				result.Merge(resultSowsGroup);
				if (result.IsSuccess)
				{
					foreach (SowsGroupSow sowsGroupSow in sowsGroupSows)
					{
						resultSowsGroup.Value.SowsGroupSows.Add(sowsGroupSow);
					}
				}
			}
			return result;
		}

		#endregion
	}
}
