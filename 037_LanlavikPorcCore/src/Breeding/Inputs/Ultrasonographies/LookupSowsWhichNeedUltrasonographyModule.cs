/*
 * Lookup listing the sows that still need an ultrasonography for the current user and production
 * unit, and turning a key back into a single sow. The preference properties come from the breeding
 * preference context for the production unit of the current navigation context, and they drive the
 * visibility of the batch and localization fields. The constructor limits the localization picker
 * in the lookup parameters to that production unit and to Stop sub-stages.
 */
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using System;
using Lanlavik.Porc.Core.Breeding.Preferences;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonography;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
  /// <summary>
  /// Lookup des truies à echographier
  /// </summary>
  public class LookupSowsWhichNeedUltrasonographyModule : POCustomLookupModule <LookupSowsWhichNeedUltrasonographyModule, UltrasonographySow, UltrasonographySowView, Guid, UltrasonographySowParams, UltrasonographySowParamsView>
  {
    #region [ properties ]
    /// <summary>Préférence d'entrée de venue du site</summary>
    public static PreferenceInputFarm PreferenceInputFarm
    {
      // Static because it reads the farm-level preference directly and does not depend on the
      // navigation context.
      get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm; }
    }
    public PreferenceInputProductionUnit PreferenceInputProductionUnit
    {
      // The production unit is resolved from the navigation provider on every access;
      // ProductionUnitId.Value throws when no production unit is selected.
      get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(InstanceFor(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); }
    }
    public PreferenceBatchesManagement PreferenceBatchesManagement
    {
      get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(InstanceFor(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value); }
    }
    /// <summary>Indique si le champ lot est visible</summary>
    public bool BatchVisible
    {
      // The batch field shows for every batch management mode except NoManagement.
      get { return PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.NoManagement; }
    }
    /// <summary>Indique si le champ de saise de la localisation est visible</summary>
    public bool LocalizationVisible
    {
      get { return this.PreferenceInputProductionUnit.IsInputLocalization; }
    }
    #endregion

    #region [ methods ]
    protected override UltrasonographySow KeyToEntity(Guid key)
    {
      // A selected key is turned back into a sow by the same data provider that loads the list.
      return InstanceFor(SowsWhichNeedUltrasonographyDataProvider.Description).LoadSow(key);
    }
    /// <summary>
    /// Chargement de la liste des truies à échographier
    /// </summary>
    /// <returns>Liste des truies</returns>
    protected override System.Collections.Generic.IEnumerable<UltrasonographySow> LoadEntities()
    {
      // The user id, the current production unit and Params.UpdatingEntity go to the provider
      // together, and the UltrasonographySows list of the returned value becomes the lookup rows.
      return InstanceFor(SowsWhichNeedUltrasonographyDataProvider.Description).LoadSowsWhichNeedUltrasonography(UserContext.Current.Id, InstanceFor(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Params.UpdatingEntity).Value.UltrasonographySows;
    }
    #endregion

    #region [ Constructeurs ]
    public LookupSowsWhichNeedUltrasonographyModule()
    {
      //Lookup Localisation création
      LookupHierarchicalLocalizationModule.LookupEvents[InputBreedingUltrasonography.UltrasonographySowParamsView.LocalizationIdsProperty].Initialize += new EventHandler<Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(LookupSowsToCoverModule_Initialize);
    }

    private void LookupSowsToCoverModule_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
    {
      // Same filtering as the defaults module: only localizations of the current production unit
      // with Stop sub-stages.
      e.Params.ProductionUnitId = InstanceFor(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
      e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Stop };
    }
    #endregion
  }
}
