/*
 * Caches repository export data for a chosen set of repositories, keyed by
 * RepositoryConceptEntityKey at application scope. LoadRepositoryExportDatasAsync clears the cache
 * and starts an async preload with the repository ids, which reach the static loader through the
 * event args. The read methods then take Values from the cache and pass on its errors. The loader
 * fetches nothing unless it receives ids, so the preload has to be started with the wanted ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Data.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
	/// <summary>
	/// Implements the service dataprovider for the class RepositoryExportData.
	/// </summary>
	public class RepositoryExportDataDataProvider : BusinessDataProviderBase
	{
		public static readonly BusinessDataProviderDescription<RepositoryExportDataDataProvider> Description = new BusinessDataProviderDescription<RepositoryExportDataDataProvider>(ObjectScope.Application);

		#region CacheDescription

		private AsyncFullCache<RepositoryConceptEntityKey, RepositoryExportData> RepositoryExportDataCache
		{
			get { return InstanceFor<AsyncFullCache<RepositoryConceptEntityKey, RepositoryExportData>>(_repositoryExportDataCacheDescription); }
		}

		private static AsyncFullCacheDescription<RepositoryConceptEntityKey, RepositoryExportData> _repositoryExportDataCacheDescription = new AsyncFullCacheDescription<RepositoryConceptEntityKey, RepositoryExportData>(ObjectScope.Application, LoadRepositoryExportDatas);
		private static BusinessResult<List<RepositoryExportData>> LoadRepositoryExportDatas(AsyncFullCacheCallBackEventArgs e)
		{
			List<Guid> repositoryIds;
			e.GetParameter(out repositoryIds);
			Trace.WriteLine("Chargement du cache des référentiels export de données", TraceLevel.Info);
			BusinessResult<List<RepositoryExportData>> result = new BusinessResult<List<RepositoryExportData>>();
			result.Value = new List<RepositoryExportData>();
			// Null or empty ids give an empty list without a service call, so the cache is filled
			// but holds no entries.
			if (repositoryIds.IsNullOrEmpty() == false)
			{
				result = ServiceModel.ServiceProviderHelper<IExportDataService>.Instance.LoadRepositoryExportDatas(repositoryIds);
			}
			return result;
		}

		#endregion CacheDescription

		#region Public methods

		public void LoadRepositoryExportDatasAsync(List<Guid> repositoryIds)
		{
			Trace.WriteLine("Demande de chargement du cache des référentiels export de données", TraceLevel.Info);
			// Clearing first drops the data of any earlier repository set, so the cache reflects
			// only the ids passed last.
			RepositoryExportDataCache.Clear();
			RepositoryExportDataCache.PreloadAsync(repositoryIds);
		}
		
		public BusinessResult<RepositoryExportData> LoadRepositoryExportData(Guid repositoryExportDataId)
		{
			BusinessResult<RepositoryExportData> result = new BusinessResult<RepositoryExportData>();
			BusinessResult<IEnumerable<RepositoryExportData>> resultCache = RepositoryExportDataCache.Values;
			result.Merge(resultCache);
			if (result.IsSuccess)
			{
				// A linear scan matching Key.Id; Value is null when no entry has that id.
				result.Value = resultCache.Value.FirstOrDefault(item => item.Key.Id.IsEqual(repositoryExportDataId));
			}
			return result;
		}

		public BusinessResult<List<RepositoryExportData>> LoadRepositoryExportDatas()
		{
			BusinessResult<List<RepositoryExportData>> result = new BusinessResult<List<RepositoryExportData>>();
			BusinessResult<IEnumerable<RepositoryExportData>> resultCache = RepositoryExportDataCache.Values;
			result.Merge(resultCache);
			if (result.IsSuccess)
			{
				result.Value = resultCache.Value.ToList();
			}
			return result;
		}

		public void Clear()
		{
			RepositoryExportDataCache.Clear();
		}

		#endregion
	}
}
