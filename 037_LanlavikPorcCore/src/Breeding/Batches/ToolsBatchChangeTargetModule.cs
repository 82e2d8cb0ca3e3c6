/*
 * Runs the tool that moves sows' breeding events from a source batch to a target batch. The
 * constructor binds both lookups' Params to the owner and hooks their Initialize events to pass
 * the item's production unit. It also subscribes to save. On save, the BreedingEventId values of
 * CurrentItem.BatchSows go to IBatchService.UpdateBatchBreedingEvent, and statistics are refreshed
 * only when that call succeeds. With no target batch chosen, a mandatory-value error is raised and
 * the service is not called.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChangeTarget;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  /// <summary>
  /// Class for the ToolsBatchChangeTarget module
  /// </summary>
  public class ToolsBatchChangeTargetModule : POInputItemModule<UIToolsBatchChangeTarget, ToolsBatchChangeTarget.UIToolsBatchChangeTargetView>
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ToolsBatchChangeTargetModule"/> class.
    /// </summary>
    public ToolsBatchChangeTargetModule()
    {
     
      // Each lookup's Params value is taken from the named property of the owner item.
      RegisterOwner(LookupBatchModule.ParamsProperty, owner => owner.LookupBatchParams);
      RegisterOwner(LookupBatchResultModule.ParamsProperty, owner => owner.LookupBatchResultParams);
      
      // The target lookup uses LookupBatchModule, which offers only the batches put into its
      // Params. For that reason, LookupBatchTarget_Initialize must fill the list.
      LookupBatchModule.LookupEvents[UIToolsBatchChangeTargetView.BatchIdTargetProperty].Initialize += LookupBatchTarget_Initialize;
      LookupBatchResultModule.LookupEvents[UIToolsBatchChangeTargetView.BatchIdSourceProperty].Initialize += LookupBatchSource_Initialize;

      Manager.SaveExecuted += Manager_SaveExecuted;
      // This selects the first item so that CurrentItem refers to it in the handlers below.
      Manager.MoveCurrentToFirst();
    }

    #endregion

    #region Method
    void LookupBatchTarget_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
    {
      e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
      // AddRange appends to the list, and it does so only when view bindings initialize. Other
      // triggers leave the list unchanged.
      if (e.CurrentTrigger == InitializeTrigger.InitializeViewBindings)
      {
        //To add all the batches intersecting the source batch in the target batch Lookup
        e.Params.Batches.AddRange(CurrentItem.UpdatingEntity.BatchesIntersect);
      }
      // With this flag on, LookupBatchModule.ViewToText shows the batch name, followed by the date
      // if IsBatchDateShow is also set.
      e.Params.IsBatchNameShow = true;
    }

    void LookupBatchSource_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
    {
      e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
    }

    /// <summary>
    /// Initialize a new entity instance.
    /// </summary>
    /// <param name="entity"> The entity we want to work with.</param>
    public void InitializeEntity(UIToolsBatchChangeTarget entity)
    {
      CurrentEntity = entity;
    }

    void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
    {
      if (!CurrentItem.BatchIdTarget.IsNullOrEmpty())
      {
        var lstBatchBrdEvent = CurrentItem.BatchSows.Select(item => item.BreedingEventId).ToList();

        BusinessResult result = ServiceProviderHelper<IBatchService>.Instance.UpdateBatchBreedingEvent(CurrentItem.ProductionUnitId, CurrentItem.BatchIdSource, CurrentItem.BatchIdTarget.Value, lstBatchBrdEvent);
        if (CheckBusinessResult(result))
        {
          // This runs only after the batch change succeeded, so statistics are not recomputed for
          // a failed move.
          InstanceFor<BatchDataProvider>(BatchDataProvider.Description).UpdateStatisticsAsync(CurrentItem.ProductionUnitId);
        }

      }
      else
      {
        // An empty target stops the save here with an error on BatchIdTarget, and no breeding
        // events are moved.
        CheckBusinessError(() => CurrentItem.BatchIdTarget, BusinessErrorKindsCore.MandatoryValue, "Core.Breeding.Batches.ToolsBatchChangeTargetForm.BatchIdTargetMandatory");
      }
    }
    #endregion
  }
}
