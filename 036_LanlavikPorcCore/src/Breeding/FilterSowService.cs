/*
 * Exposes sow lookups to service callers, taking the domain from the current service context and
 * handing the work to FilterSowDal. For the filter-based list it calls SowsGroupDal instead and
 * converts the returned breeders into FilteredSow objects. That list comes back in a single page
 * with a null NextKey.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding
{
	public class FilterSowService : ServiceBase, IFilterSowService
	{
		#region METHODES

		public BusinessResult<List<FilteredSow>> LoadSearchedSows(Guid productionUnitId, string text, int nb, bool onlyPresent, bool onlySows = false)
		{
			return FilterSowDal.LoadSearchedSows(ServiceContext.Current.DomainId, productionUnitId, text, nb, onlyPresent, onlySows);
		}

        public BusinessResult<List<FilteredSow>> LoadSows(Guid productionUnitId, List<Guid> sowIds)
        {
            return FilterSowDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, sowIds);
        }

        /// <summary>
        /// The breeder load is merged into result so that its failure carries over. Conversion runs
        /// only on success; otherwise the result holds an empty list.
        /// </summary>
        public PaginatedBusinessResult<Guid?, List<FilteredSow>> LoadFilteredSowsPaginated(Guid farmId, Guid productionUnitId, SowFilter filter
			, Guid? firstBreederId, int nbRecord, DateTime today)
		{

			PaginatedBusinessResult<Guid?, List<FilteredSow>> result = new PaginatedBusinessResult<Guid?, List<FilteredSow>>();
			result.Value = new List<FilteredSow>();

			BusinessResult<List<SowsGroupBreeder>> sgBreeders = SowsGroupDal.LoadBreeders(ServiceContext.Current.DomainId, farmId, productionUnitId, filter, today);
			result.Merge(sgBreeders);
			result.NextKey = null; // PAS de pagination
			if (result.IsSuccess)
			{
				result.Value.AddRange(ConvertSowsGroupBreederToFilteredSows(sgBreeders.Value));
			}

			return result;
		}


		/// <summary>
		/// Copies fields one to one, mapping LastEvent* onto LastEventLastParity* and HasCovering
		/// onto ExistCovering. OutputNature is copied only when an OutputDate exists, so a sow
		/// still present keeps the default nature.
		/// </summary>
		private static List<FilteredSow> ConvertSowsGroupBreederToFilteredSows(List<SowsGroupBreeder> sowsGroupBreeders)
		{
			List<FilteredSow> result = new List<FilteredSow>();
			foreach (SowsGroupBreeder item in sowsGroupBreeders)
			{
				FilteredSow sow = new FilteredSow();
				sow.SowId = item.Id;
				sow.RegisterNo = item.RegisterNo;
				sow.AdditionalNo = item.AdditionalNo;
				sow.EarTagNo = item.EarTagNo;
				sow.SpecificNo = item.SpecificNo;
				sow.LastEventLastParityDate = item.LastEventDate;
				sow.LastEventLastParityKind = item.LastEventKind;
				sow.LastEventLastParityNature = item.LastEventNature;
				sow.LastEventLastParityParity = item.LastEventParity;
				sow.LastEventLastParityBatchId = item.LastEventBatchId;
				sow.EntryDate = item.EntryDate;
				sow.EntryParity = item.EntryParity;
				sow.OutputDate = item.OutputDate;
				if (sow.OutputDate.HasValue)
				{
					sow.OutputNature = item.OutputNature;
				}
				sow.ExistCovering = item.HasCovering;
				sow.LocalizationId = item.LocalizationId;
				result.Add(sow);
			}
			return result;
		}
		#endregion
	}
}
