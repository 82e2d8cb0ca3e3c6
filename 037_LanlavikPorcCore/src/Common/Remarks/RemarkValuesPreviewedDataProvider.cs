/*
 * Serves previewed remark values per concept and sub-concept kind, keeping both the sorted value
 * lists and the remarks they refer to in application-scoped caches. LoadRemarkValuesPreviewed
 * fills these caches on a miss, using the remark and category data providers. LoadRemark only
 * reads the remark cache, so it finds a remark only after a list containing it has been loaded.
 */
namespace Lanlavik.Porc.Core.Common.Remarks
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Data;

	public class RemarkValuesPreviewedDataProvider : Lanlavik.Data.BusinessDataProviderBase
	{
		#region Private class

		/// <summary>
		/// Cache key pairing the two kinds; as a struct it uses value equality over both fields.
		/// </summary>
		private struct RemarkKindKey
		{
			public RemarkConceptKind ConceptKind { get; set; }

			public RemarkSubConceptKind SubConceptKind { get; set; }
		}

		#endregion // Private class

		public static readonly Lanlavik.Data.BusinessDataProviderDescription<RemarkValuesPreviewedDataProvider> Description = new Lanlavik.Data.BusinessDataProviderDescription<RemarkValuesPreviewedDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

		private static Lanlavik.Data.CacheDescription<RemarkKindKey, List<PreviewedRemarkValue>> _remarkValuesPreviewedCacheDescription = new Lanlavik.Data.CacheDescription<RemarkKindKey, List<PreviewedRemarkValue>>(Lanlavik.ComponentModel.ObjectScope.Application);
		private static Lanlavik.Data.CacheDescription<Guid, Remark> _remarkPreviewedCacheDescription = new Lanlavik.Data.CacheDescription<Guid, Remark>(Lanlavik.ComponentModel.ObjectScope.Application);

		#region Properties

		private Lanlavik.Data.Cache<RemarkKindKey, List<PreviewedRemarkValue>> RemarkValuesPreviewedCache
		{
			get { return this.InstanceFor(_remarkValuesPreviewedCacheDescription); }
		}

		private Lanlavik.Data.Cache<Guid, Remark> RemarkPreviewedCache
		{
			get { return this.InstanceFor(_remarkPreviewedCacheDescription); }
		}

		#endregion // Properties

		#region Methods

		public Lanlavik.Data.BusinessResult<List<PreviewedRemarkValue>> LoadRemarkValuesPreviewed(RemarkConceptKind kind, RemarkSubConceptKind subKind)
		{
			Lanlavik.Data.BusinessResult<List<PreviewedRemarkValue>> result = new Lanlavik.Data.BusinessResult<List<PreviewedRemarkValue>>();
			// Value starts as an empty list, so a failed load yields an empty list rather than
			// null.
			result.Value = new List<PreviewedRemarkValue>();

			RemarkKindKey key = new RemarkKindKey { ConceptKind = kind, SubConceptKind = subKind };
			if (this.RemarkValuesPreviewedCache.ContainsByTechnicalKey(key))
			{
				result.Value = this.RemarkValuesPreviewedCache.GetByTechnicalKey(key);
			}
			else
			{
				Lanlavik.Data.BusinessResult<IEnumerable<Remark>> remarkResult = this.InstanceFor(RemarkDataProvider.Description).LoadRemarks(kind, subKind);
				// Errors from each step are merged into the result; categories are loaded only if
				// remarks loaded, and the list is cached only when both succeed, so a failure is
				// retried on the next call.
				result.Merge(remarkResult);

				if (remarkResult.IsSuccess)
				{
					Lanlavik.Data.BusinessResult<IEnumerable<RemarksCategory>> categoryResult = this.InstanceFor(RemarksCategoryDataProvider.Description).LoadRemarksCategories(kind, subKind);
					result.Merge(categoryResult);

					if (categoryResult.IsSuccess)
					{
						result.Value.AddRange(RemarkRule.GetSortedPreviewedRemarkValues(remarkResult.Value.ToList(), categoryResult.Value.ToList()));
						this.RemarkValuesPreviewedCache.Add(key, result.Value);
					}
				}
				
				// Remarks are cached only for values whose RemarkId matches a loaded remark; ids
				// already cached are skipped, so the first remark stored for an id is kept.
				if(result.IsSuccess && !result.Value.IsNullOrEmpty())
				{
					foreach (PreviewedRemarkValue remarkValue in result.Value)
					{
						Remark remark = remarkResult.Value.FirstOrDefault(item => item.Id.IsEqual(remarkValue.RemarkId));
						if(remark != null && !this.RemarkPreviewedCache.ContainsByTechnicalKey(remark.Id))
						{
							this.RemarkPreviewedCache.Add(remark.Id, remark);
						}
					}
				}				
			}

			return result;
		}		

		public Remark LoadRemark(Guid id)
		{
			if(this.RemarkPreviewedCache.ContainsByTechnicalKey(id))
			{
				return this.RemarkPreviewedCache.GetByTechnicalKey(id);
			}

			// Ids not yet cached give null; no data provider is queried here.
			return null;
		}

		#endregion // Methods
	}
}
