/*
 * Provides a lookup of the breeders in one batch, taken from the current navigation production
 * unit and Params.UpdatingEntity.BatchId. A missing BatchId becomes Guid.Empty through
 * GetValueOrDefault. KeyToEntity loads one breeder and LoadEntities loads the whole batch. When
 * OnlyPresence is set, LoadEntities keeps only breeders still present. Both methods need a
 * ProductionUnitId in the navigation context, or .Value throws InvalidOperationException.
 */
using Lanlavik.Porc.Core.Breeding.Batches.LookupSowsBatch;
using Lanlavik.Porc.Core.Breeding.Preferences;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  public class LookupSowsBatchModule : POCustomLookupModule<LookupSowsBatchModule, BatchBreeder, LookupSowsBatch.BatchBreederView, Guid, BatchBreederParams, BatchBreederParamsView>
  {
    #region PreferenceInputFarm
    /// <summary>
    /// Get the Preference for the InputFarm
    /// </summary>
    public static PreferenceInputFarm PreferenceInputFarm
    {
      // Static and read from the default preference context, so it does not depend on this
      // module's Params.
      get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm; }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Retrieves in [BatchDataProvider] the entities to use
    /// </summary>
    /// <param name="key">key of the entity</param>
    /// <returns></returns>
    protected override BatchBreeder KeyToEntity(Guid key)
    {
      // When the load does not succeed, an empty BatchBreeder is returned instead of null.
      BatchBreeder res = new BatchBreeder();
      BusinessResult<BatchBreeder> result = InstanceFor<BatchBreederDataProvider>(BatchBreederDataProvider.Description).LoadBatchBreeder(InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Params.UpdatingEntity.BatchId.GetValueOrDefault(), key);
     
      CheckBusinessResult(result);
      if (result.IsSuccess)
      {
        res = result.Value;
      }
      return res;
    }

    /// <summary>
    /// Retrieves in [BatchDataProvider] the entities to use
    /// </summary>
    /// <returns></returns>
    protected override IEnumerable<BatchBreeder> LoadEntities()
    {
      var res = new List<BatchBreeder>();
      var result = InstanceFor<BatchBreederDataProvider>(BatchBreederDataProvider.Description).LoadBatchBreeders(InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Params.UpdatingEntity.BatchId.GetValueOrDefault());
      CheckBusinessResult(result);
      if (!Params.UpdatingEntity.OnlyPresence)
      {
        res = result.Value;
      }
      else
      {
        // A breeder without an OutputDate has not left the batch, so only those are kept.
        res = result.Value.Where(item => !item.OutputDate.HasValue).ToList();
      }
      return res;
    }

    #endregion
  }
}
