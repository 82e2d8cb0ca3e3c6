/*
 * Holds the default values used when entering sow ultrasonographies and sets up the lookups that
 * edit them. The constructor hooks the operator and localization lookups and the localization
 * change check. Initialize must then be called to attach the entity and to start listening for
 * newly created thirds. The lookups are narrowed to the current farm or production unit, so those
 * navigation ids must be set when a lookup opens. A proposed localization is loaded and rejected
 * when it has exactly one place; the error message carries its full path code.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
  /// <summary>
  /// Module de definition des valeurs par défaut d'un objet DefaultValueBreedingUltrasonography.
  /// </summary>
  public class InputDefaultValueBreedingUltrasonographyModule : POInputItemModule<DefaultValueBreedingUltrasonography, InputDefaultValueBreedingUltrasonography.DefaultValueBreedingUltrasonographyView>
  {
    #region DynamicDescription

    public static readonly ObjectDescription<InputDefaultValueBreedingUltrasonographyModule> InputDefaultValueBreedingUltrasonographyModuleDescription = new ObjectDescription<InputDefaultValueBreedingUltrasonographyModule>(Lanlavik.ComponentModel.ObjectScope.OwnerModule);

    #endregion

    #region [ Properties ]

    public PreferenceInputProductionUnit PreferenceInputProductionUnit
    {
      // Preferences are looked up again on each access for the current production unit;
      // ProductionUnitId.Value throws InvalidOperationException when no production unit is
      // selected.
      get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); }
    }

    #endregion

    #region [ Methodes ]

    /// <summary>
    /// Initialiser
    /// </summary>
    /// <param name="entity">entité contenant les valeurs par défaut</param>
    public void Initialize(DefaultValueBreedingUltrasonography entity)
    {
      CurrentEntity = entity;

      // The subscription is made here, after the entity is set, so only thirds created after
      // Initialize can fill in the default operator.
      this.InstanceFor(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Third>>(AddThird_Notified);
    }

    #endregion

    #region Constructeurs

    /// <summary>
    /// The base module gets the ReadOnly option. The handlers below are registered in lookup event
    /// tables keyed by the view's static properties, so they fire for any lookup bound to those
    /// properties.
    /// </summary>
    public InputDefaultValueBreedingUltrasonographyModule() : base(UIModuleBaseOptions.ReadOnly)
    {
      //Lookup veto
      LookupThirdModule.LookupEvents[InputDefaultValueBreedingUltrasonography.DefaultValueBreedingUltrasonographyView.OperatorThirdIdProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam>>(ThirdLookup_Initialize);

      // Lookup Localization
      LookupHierarchicalLocalizationModule.LookupEvents[InputDefaultValueBreedingUltrasonography.DefaultValueBreedingUltrasonographyView.LocalizationIdProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>> (InputDefaultValueBreedingUltrasonographyModule_Initialize);

      //entity events
      InputDefaultValueBreedingUltrasonography.DefaultValueBreedingUltrasonographyView.LocalizationIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<DefaultValueBreedingUltrasonography, InputDefaultValueBreedingUltrasonography.DefaultValueBreedingUltrasonographyView, Guid?>> (LocalizationIdProperty_Changing);
    }

    #endregion

    #region [ Methodes privés ] 

    void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
    {
      // Only vets and labs are taken, the same types the operator lookup offers; any other new
      // third leaves the default operator unchanged.
      if ((e.Value.ThirdType == ThirdType.Vet) || (e.Value.ThirdType == ThirdType.Lab))
      {
        // The current item is put into edit mode before the new third's id replaces the operator;
        // this handler does not end the edit.
        CurrentItem.BeginEdit();
        CurrentItem.OperatorThirdId = e.Value.Id;
      }

    }

    void ThirdLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam> e)
    {
      // FarmId.Value requires a selected farm. The list is limited to visible vet and lab thirds
      // and shows first names but not site numbers.
      e.Params.FarmId = CurrentNavigationContext.FarmId.Value;
      e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Vet, ThirdType.Lab };
      e.Params.OnlyVisible = true; // filtrage sur visible = 1
      e.Params.ShowSiteNumber = false;
      e.Params.ShowFirstName = true;
    }
    
    /// <summary>
    /// Localization's place code property changing event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DefaultValueBreedingUltrasonography, InputDefaultValueBreedingUltrasonography.DefaultValueBreedingUltrasonographyView, Guid?> e)
    {
      // A cleared localization (null) skips the check and is accepted as is.
      if (e.ProposedValue.HasValue)
      {
        BusinessResult result = new BusinessResult();
        //Check if the localization has a single place, in this case it is forbidden
        //Localization read
        var localizationResult = this.InstanceFor(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
        // Load errors are merged first, so they are reported even when the place check cannot run.
        result.Merge(localizationResult);
        // Example: a localization with PlaceNumber 1 gets the unique-place error, while 0 or 2
        // places pass. The null and IsSuccess guards keep Value from being read after a failed
        // load.
        if ((localizationResult != null) && localizationResult.IsSuccess && (localizationResult.Value.PlaceNumber == 1))
        {
          result.AddError(BusinessErrorKindsCore.Localization.LocalizationUniquePlace, "Core.Common.Localizations.Messages.LocalizationUniquePlaceForbidden", LocalizationFullPathCode(e.ProposedValue.Value));
        }
        // Errors are gathered in a local result and merged once into the event's BusinessResult,
        // which goes back to the code that raised Changing.
        e.BusinessResult.Merge(result);
      }
    }
    
    string LocalizationFullPathCode(Guid localizationId)
    {
      var localizationGetResult = this.InstanceFor(LocalizationDataProvider.Description).GetFullPathCode(localizationId,null);
      // A failure is reported through the module's CheckBusinessResult, and the error message then
      // gets null in place of a path code.
      CheckBusinessResult(localizationGetResult);

      if (!localizationGetResult.IsSuccess)
        return null;

      return localizationGetResult.Value;

    }

    /// <summary>
    /// Module localization param event raised
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void InputDefaultValueBreedingUltrasonographyModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
    {
      // ProductionUnitId must be set. Only localizations of the current production unit whose
      // sub-stage type is Stop are offered.
      e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
      e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Stop };
    }

    #endregion
  }
}
