namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
  using System;
  using System.Collections.Generic;
  using Lanlavik.Rights;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Lookups;
  using Lanlavik.Windows.Rights;
  using Lanlavik.Porc.Core.Administration;
  using Lanlavik.Porc.Core.Breeding.Controls;
  using Lanlavik.Porc.Core.Common;
  using Lanlavik.Porc.Core.Common.Localizations;
  using Lanlavik.Porc.Core.Common.Modules;
  using Lanlavik.Porc.Core.Company;
  using Lanlavik.Porc.Core.Company.Navigations;
  using Lanlavik.Porc.Core.Breeding.Preferences;
  using Lanlavik.Windows;

  /// <summary>
  /// Lookup module for <see cref="SowFilter"/>.
  /// </summary>
  public class LookupTransferSowSelectionModule : POCustomLookupModule<LookupTransferSowSelectionModule, TransferBreeder, InputBreedingTransfer.TransferBreederView, Guid, SowFilter, SowFilterView>
  {
    protected override TransferBreeder KeyToEntity(Guid key)
    {
      POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
      // The unit chosen in the sow filter wins; otherwise GetValueOrDefault passes Guid.Empty when
      // no unit is selected, rather than throwing as LoadEntities does.
      Guid productionUnitId = this.Params.UpdatingEntity.ProductionUnitId.HasValue ? this.Params.UpdatingEntity.ProductionUnitId.Value : poContext.ProductionUnitId.GetValueOrDefault();
      return this.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeder(productionUnitId, key);
    }

    protected override System.Collections.Generic.IEnumerable<TransferBreeder> LoadEntities()
    {
      POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
      // The unit chosen in the sow filter wins; the navigation unit is used only when the filter
      // leaves it empty, and then it must be set.
      Guid productionUnitId = this.Params.UpdatingEntity.ProductionUnitId.HasValue ? this.Params.UpdatingEntity.ProductionUnitId.Value : poContext.ProductionUnitId.Value;

      // An unset farm is passed as Guid.Empty; the whole filter entity goes to the service as
      // search criteria.
      var result = this.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadSows(poContext.FarmId.GetValueOrDefault(), productionUnitId, this.Params.UpdatingEntity);
      this.CheckBusinessResult(result);
      return result.Value;
    }

    /// <summary>
    /// Gets a value indicating whether to show the BirthDate column.
    /// </summary>
    public bool ShowBirthDate
    {
      get
      {
        return this.Params.Entity.ShowBirthDate;
      }
    }

    /// <summary>
    /// Gets a value indicating whether to show the EntryDate column.
    /// </summary>
    public bool ShowEntryDate
    {
      get
      {
        return this.Params.Entity.ShowEntryDate;
      }
    }

    /// <summary>
    /// Gets a value indicating whether to show the Age column.
    /// </summary>
    public bool ShowAge
    {
      get
      {
        return this.Params.Entity.ShowAge;
      }
    }

    /// <summary>
    /// Gets a value indicating the right on Batch.
    /// </summary>
    public RightType BatchRightType
    {
      get
      {
        // The same unit fallback as LoadEntities, so the batch right follows the unit the sows are
        // loaded from.
        Guid productionUnitId = this.Params.UpdatingEntity.ProductionUnitId.HasValue ? this.Params.UpdatingEntity.ProductionUnitId.Value : this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.ProductionUnitId.Value;
        // Any batches management mode other than zero makes the batch column visible; zero hides
        // it.
        return RightTypeHelper.VisibilityToRightType((uint)BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId).BatchesManagementMode != 0);
      }
    }

    /// <summary>
    /// Gets a value indicating whether the Localization selection is visible.
    /// </summary>
    public bool LocalizationVisible
    {
      get
      {
        Guid productionUnitId = this.Params.UpdatingEntity.ProductionUnitId.HasValue ? this.Params.UpdatingEntity.ProductionUnitId.Value : this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.ProductionUnitId.Value;
        // Localization filtering is offered only when the input preferences of the effective unit
        // enable it.
        return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(productionUnitId).IsInputLocalization;
      }
    }

    /// <summary>
    /// Registers the localization lookup handler once on the shared static event table; it runs on
    /// the module of the sow filter the lookup is opened from.
    /// </summary>
    static LookupTransferSowSelectionModule()
    {
      LookupHierarchicalLocalizationModule.LookupEvents[SowFilterView.LocalizationIdsProperty].Initialize += OnLookupHierarchicalLocalizationModule_Initialize;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LookupTransferSowSelectionModule"/> class.
    /// </summary>
    public LookupTransferSowSelectionModule()
    {
    }

    private static void OnLookupHierarchicalLocalizationModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
    {
      // The lookup is raised with the sow filter it is bound to as sender.
      var view = sender as SowFilterView;
      var module = view == null ? null : view.Module as LookupTransferSowSelectionModule;
      if (module != null)
      {
        module.LookupHierarchicalLocalizationModule_Initialize(sender, e);
      }
    }

    private void LookupHierarchicalLocalizationModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
    {
      // The localization picker uses the unit chosen in the filter, falling back to the navigation
      // unit, and throws when neither is selected.
      e.Params.ProductionUnitId = this.Params.UpdatingEntity.ProductionUnitId.HasValue ? this.Params.UpdatingEntity.ProductionUnitId.Value : this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
      // Restricts the localization tree to the PriceStage sub-stage type.
      e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.PriceStage };
    }

  }
}
