using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Company.Navigations;


namespace Lanlavik.Porc.Core.Breeding.Batches
{
  /// <summary>
  /// This module manage the batch result lookup input item module.
  /// </summary>
  public class LookupBatchResultModule : UICustomLookupModule<LookupBatchResultModule, Batch, LookupBatchResultBlue.BatchView, Guid, BatchResultParams>
  {
    #region Properties
    /// <summary>
    /// Get if the BatchView must be shown for covering operation.
    /// </summary>
    public Rights.RightType CoveringBatchScheduleRightType
    {
      get
      {
        RightType retVal = RightType.Null;

        // Only the right matching BatchesManagementMode is Read; the other two stay Null.
        if (Params.Entity.BatchesManagementMode == BatchesManagementMode.BatchScheduledAtCovering)
        {
          retVal = RightType.Read;
        }

        return retVal;
      }
    }

    /// <summary>
    /// Get if the BatchView must be shown for farrowing operation.
    /// </summary>
    public Rights.RightType FarrowingBatchScheduleRightType
    {
      get
      {
        RightType retVal = RightType.Null;

        if (Params.Entity.BatchesManagementMode == BatchesManagementMode.BatchScheduledAtFarrowing)
        {
          retVal = RightType.Read;
        }

        return retVal;
      }
    }

    /// <summary>
    /// Get if the BatchView must be shown for weaning operation.
    /// </summary>
    public Rights.RightType WeaningBatchScheduleRightType
    {
      get
      {
        RightType retVal = RightType.Null;

        if (Params.Entity.BatchesManagementMode == BatchesManagementMode.BatchScheduledAtWeaning)
        {
          retVal = RightType.Read;
        }

        return retVal;
      }
    }

    /// <summary>
    /// Defines if the covering sow is shown or not
    /// </summary>
    public Rights.RightType ShowCoveredSowRightType
    {
      get
      {
        RightType retVal = RightType.Null;

        // These flags map the Show options of the params straight to Read or Null rights.
        if (Params.Entity.ShowCoveredSow)
        {
          retVal = RightType.Read;
        }

        return retVal;
      }
    }

    /// <summary>
    /// Defines if the farrowing sow is shown or not
    /// </summary>
    public Rights.RightType ShowFarrowingSowRightType
    {
      get
      {
        RightType retVal = RightType.Null;

        if (Params.Entity.ShowFarrowingSow)
        {
          retVal = RightType.Read;
        }

        return retVal;
      }
    }

    /// <summary>
    /// Defines if the weaned sow is shown or not
    /// </summary>
    public Rights.RightType ShowWeanedSowRightType
    {
      get
      {
        RightType retVal = RightType.Null;

        if (Params.Entity.ShowWeanedSow)
        {
          retVal = RightType.Read;
        }

        return retVal;
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Converts a setting key to an entity.
    /// </summary>
    protected override Batch KeyToEntity(Guid key)
    {
      BusinessResult<Batch> result = null;
      
      // An explicit ProductionUnitId wins; otherwise the current navigation unit is used, and
      // ProductionUnitId.Value throws if none is selected.
      if (Params.Entity.ProductionUnitId.HasValue )
      {
        result = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, Params.Entity.ProductionUnitId.Value, key);
      }
      else
      {
        result = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, key);
      }
      
      CheckBusinessResult(result);
      // The result is checked but Value is returned even on failure.
      return result.Value;
    }

    /// <summary>
    /// Retrieves the entities to use
    /// </summary>
    protected override IEnumerable<Batch> LoadEntities()
    {
      BusinessResult<List<Batch>> result = null;
      // Same unit choice as in KeyToEntity, so the key loader and the list agree on the unit.
      if (Params.Entity.ProductionUnitId.HasValue)
      {
        result = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchesResult(UserContext.Current.Specification.Id, Params.Entity.ProductionUnitId.Value, Params.Entity);
      }
      else
      {
        result = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchesResult(UserContext.Current.Specification.Id, InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Params.Entity);
      }
      CheckBusinessResult(result);
      return result.Value;
    }

    /// <summary>
    /// Converts the entity instance to the entity key.
    /// </summary>
    protected override Guid EntityToKey(Batch entity)
    {
      if (entity == null)
      {
        throw new ArgumentNullException("entity");
      }

      return entity.Id;
    }

    /// <summary>
    /// Descibes how to display informations to the user.
    /// </summary>
    protected override string ViewToText(Lanlavik.Porc.Core.Breeding.Batches.LookupBatchResultBlue.BatchView view)
    {
      if (view == null)
      {
        throw new ArgumentNullException("view");
      }
      return view.Entity.Name;
    }

    #endregion

    #region Search

    /// <summary>
    /// Searches the entities matching the paramaterized criteria.
    /// </summary>
    /// <param name="param">Query criteria. </param>
    /// <param name="withAutoCompletion">Indicates if the query must be autocompleted. </param>
    /// <param name="autocompletion">Returns the text autocompleted. </param>
    /// <returns>A collection of entities. </returns>
    protected override BatchView Search(QuerySearchParams param, bool withAutoCompletion, out string autocompletion)
    {
      // Delegates unchanged to the base search.
      return base.Search(param, withAutoCompletion, out autocompletion);
    }
    #endregion
  }
}
