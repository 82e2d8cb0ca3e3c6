using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Results;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;
namespace Lanlavik.Porc.Core.Common
{
  /// <summary>
  /// Defines the event args for a item added event.
  /// </summary>
  /// <typeparam name="T">
  /// The type of the added item.
  /// </typeparam>
  public class UINotifierAddedEventArgs<T> : EventArgs
  {
    /// <summary>
    /// Gets or sets the added value.
    /// </summary>
    /// <value>
    /// The added value.
    /// </value>
    public T Value { get; set; }

    /// <summary>
    /// Gets or sets the property caller.
    /// </summary>
    /// <value>
    /// The property caller.
    /// </value>
    public IInputPropertyDescriptor PropertyCaller { get; set; }

    /// <summary>
    /// Gets or sets the source caller.
    /// </summary>
    /// <value>
    /// The source caller.
    /// </value>
    public object SourceCaller { get; set; }
  }

  /// <summary>
  /// Descriptions for the UI notifiers.
  /// </summary>
  [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Les classes sont indissociables.")]
  public static class UINotifierDescriptions
  {
    #region Breeding
    /// <summary>
    /// Description for the UINotifier used when a breed is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<Breed>>> BreedAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<Breed>>>(ObjectScope.Module);

    #region Culling
    /// <summary>
    /// Description for the UINotifier used when a CullingCause is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<CullingCause>>> CullingCauseAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<CullingCause>>>(ObjectScope.Module);
    #endregion
    #region Covering
    /// <summary>
    /// Description for the UINotifier used when a CoveringType is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<CoveringType>>> CoveringTypeAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<CoveringType>>>(ObjectScope.Module);
    #endregion

    #region Mortality
    /// <summary>
    /// Description for the UINotifier used when a PigletMortality is added.
    /// </summary>
    /// 
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<PigletMortality>>> PigletMortalityAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<PigletMortality>>>(ObjectScope.Module);
    #endregion

    #region BoarIA
    /// <summary>
    /// Description for the UINotifier used when a BoarAI is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<BoarAI>>> BoarAIAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<BoarAI>>>(ObjectScope.Module);
    #endregion

    #region Breeders
    /// <summary>
    /// Description for the UINotifier used when a Breeder is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<BreedingEntry>>> BreederAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<BreedingEntry>>>(ObjectScope.Module);
    #endregion

    #region Nursing robots
    /// <summary>
    /// Description for the UINotifier used when a NursingRobot is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<NursingRobot>>> NursingRobotAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<NursingRobot>>>(ObjectScope.Application);
    #endregion
    #endregion

    #region Common
    #region Remarks
    /// <summary>
    /// Description for the UINotifier used when a Remark is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<Remark>>> RemarkAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<Remark>>>(ObjectScope.Module);
    #endregion
    #endregion

    #region Company
    #region Thirds
    /// <summary>
    /// Description for the UINotifier used when a Third is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<Third>>> ThirdAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<Third>>>(ObjectScope.Module);
    #endregion
    #endregion
    #region Administration
    /// <summary>
    /// Description for the UINotifier used when a Profile is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<POProfile>>> ProfileAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<POProfile>>>(ObjectScope.Module);
    #endregion
    #region SowsGroups
    /// <summary>
    /// Description for the UINotifier used when a sows group is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<SowsGroup>>> SowsGroupAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<SowsGroup>>>(ObjectScope.Module);
    #endregion

    #region PortFolio
    /// <summary>
    /// Description for the UINotifier used when the content of the folder has changed.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Le module est bien passé en params")]
    public static readonly ObjectDescription<UINotifier<PortFolioChangedEventArgs>> PortFolioChangedUINotifierDescription = new ObjectDescription<UINotifier<PortFolioChangedEventArgs>>(ObjectScope.Application);
    #endregion

    #region Batch
    /// <summary> Description for the UINotifier that must propagate the changing of a batch status.</summary>
    [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Le module est bien passé en params")]
    public static readonly ObjectDescription<UINotifier<EventArgs>> BatchChangedNotifierDescription = new ObjectDescription<UINotifier<EventArgs>>(ObjectScope.Application);
    #endregion

    #region Health
    #region HealthReason
    /// <summary> Description for the UINotifier used when a HealthReason is added.</summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<HealthReason>>> HealthReasonAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(ObjectScope.Module);
    #endregion
    #region VeterinaryProduct
    /// <summary> Description for the UINotifier used when a VeterinaryProduct is added.</summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<VeterinaryProduct>>> VeterinaryProductAddedUINotifierDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<VeterinaryProduct>>>(ObjectScope.Module);
    #endregion
    #endregion

    #region Results
    #region BodyConditions
    /// <summary>
    /// Description for the UINotifier used when a PreferenceBodyConditionRemark is added.
    /// </summary>
    public static readonly ObjectDescription<UINotifier<UINotifierAddedEventArgs<List<UIPreferenceBodyConditionRemark>>>> PreferenceBodyConditionAddedUINotiferDescription = new ObjectDescription<UINotifier<UINotifierAddedEventArgs<List<UIPreferenceBodyConditionRemark>>>>(ObjectScope.Application);
    #endregion
    #endregion
  }
}
