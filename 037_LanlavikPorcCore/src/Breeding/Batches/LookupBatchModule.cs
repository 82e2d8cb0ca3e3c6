/*
 * Provides a batch lookup whose choices come from a list the caller places in
 * Params.Entity.Batches. KeyToEntity searches that list first and loads from BatchDataProvider
 * only when the key is not found there. The three schedule right properties turn the production
 * unit's batch-management preference into Read or Null. ViewToText builds the shown text from the
 * IsBatchDateShow and IsBatchNameShow flags. ToolsBatchChangeTargetModule fills the list with the
 * intersecting batches and turns on name display.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  public class LookupBatchModule : POCustomLookupModule<LookupBatchModule, Batch, Guid, BatchParams>
  {
    /// <summary>
    /// Read only when the production unit's preference schedules batches at covering, otherwise
    /// Null, including when the unit has no preference. The preference is read again on every get.
    /// </summary>
    public Rights.RightType CoveringBatchScheduleRightType
    {
      get
      {
        var retVal = RightType.Null;
        var prefBatchManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(Params.Entity.ProductionUnitId);
        if (prefBatchManagement != null &&
            prefBatchManagement.BatchesManagementMode == BatchesManagementMode.BatchScheduledAtCovering)
        {
          retVal = RightType.Read;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Same rule for farrowing; since the preference holds a single mode, at most one of the three
    /// properties gives Read.
    /// </summary>
    public Rights.RightType FarrowingBatchScheduleRightType
    {
      get
      {
        var retVal = RightType.Null;
        var prefBatchManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(Params.Entity.ProductionUnitId);
        if (prefBatchManagement != null &&
            prefBatchManagement.BatchesManagementMode == BatchesManagementMode.BatchScheduledAtFarrowing)
        {
          retVal = RightType.Read;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Same rule for weaning.
    /// </summary>
    public Rights.RightType WeaningBatchScheduleRightType
    {
      get
      {
        var retVal = RightType.Null;
        var prefBatchManagement = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(Params.Entity.ProductionUnitId);
        if (prefBatchManagement != null &&
            prefBatchManagement.BatchesManagementMode == BatchesManagementMode.BatchScheduledAtWeaning)
        {
          retVal = RightType.Read;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Checking the preloaded list first avoids a provider call for keys the lookup already offers.
    /// The fallback covers keys outside the list. Null is returned when CheckBusinessResult rejects
    /// the load.
    /// </summary>
    protected override Batch KeyToEntity(Guid key)
    {
      Batch entity = null;
      if (Params != null && !Params.Entity.Batches.IsNullOrEmpty())
      {
        entity = Params.Entity.Batches.FirstOrDefault(item => item.Id.IsEqual(key));
      }

      if (entity == null)
      {
        BusinessResult<Batch> res = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, Params.Entity.ProductionUnitId, key);
        if (CheckBusinessResult(res))
        {
          entity = res.Value;
        }
      }

      return entity;
    }

    protected override IEnumerable<Batch> LoadEntities()
    {
      // No provider call is made, so the lookup offers exactly the batches the caller added to
      // Params.Entity.Batches, or none if that list is empty.
      return Params.Entity.Batches;
    }

    /// <summary>
    /// Descibes how to display informations to the user.
    /// </summary>
    /// <param name="view"> Description of what to display</param>
    /// <returns> Text to display </returns>
    protected override string ViewToText(EntityViewBase<Batch> view)
    {
      if (view == null)
      {
        throw new ArgumentNullException("view");
      }

      string batchFormat = string.Empty;

      // Example: a batch named "B12" with both flags on gives "B12 - " followed by its event date
      // in the current culture's short date pattern.
      if (Params.Entity.IsBatchDateShow && Params.Entity.IsBatchNameShow)
      {
        batchFormat = view.Entity.Name + " - " +
               view.Entity.EventDate.ToString("d", CultureInfo.CurrentCulture);
      }
      else if (Params.Entity.IsBatchDateShow)
      {
        batchFormat = view.Entity.EventDate.ToString("d", CultureInfo.CurrentCulture);
      }
      else
      {
        // The name is also the fallback when both flags are off, so the text is never left empty
        // by the flags alone.
        batchFormat = view.Entity.Name;
      }

      return batchFormat;
    }
  }
}
