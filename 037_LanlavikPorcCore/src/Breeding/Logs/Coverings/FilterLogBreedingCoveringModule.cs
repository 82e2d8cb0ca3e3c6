/*
 * Decides whether each coverings-log filter field is hidden, locked or enabled, using the current
 * navigation context and the breeding preferences, and trims the filter before it is applied. The
 * batch, sow group and localization fields follow one pattern. They are hidden when no preference
 * uses them, enabled when exactly one production unit is selected, and locked otherwise.
 * OnApplyFilters clears those three lists in advanced mode when several units are selected, then
 * hands control to the base filter logic.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Logs.Coverings.ResultLogBreedingCovering;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Reporting;
using Lanlavik.Windows.Data;
using System.Linq;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
  public class FilterLogBreedingCoveringModule : POFilterBreedingModule<FilterLogBreedingCovering, FilterLogBreedingCoveringView>
  {
    #region Proprietes

    /// <summary>
    ///   Description de la classe
    /// </summary>
    public static readonly ObjectDescription<FilterLogBreedingCoveringModule> Description =
      new ObjectDescription<FilterLogBreedingCoveringModule>(ObjectScope.ApplicationInstance);

    /// <summary>
    /// Retourne le type de droit sur la liste des unités de productions
    /// </summary>
    public RightType ProductionUnitIdsRightType
    {
      get
      {
        NavigationContext navigationContext =
          InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
        // The production unit list is hidden when the navigation context offers only one breeding
        // production unit, because there is nothing to choose between.
        if (!navigationContext.HasManyBreedingProductionUnit)
        {
          return RightType.Hide;
        }

        return RightType.Enabled;
      }
    }

    /// <summary>
    /// Retourne le droit sur la liste des lots
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    [DependOn("CurrentItem.ProductionUnitIds.Count")]
    [DependOn("DefaultFilterChanged")]
    public RightType BatchIdsRightType
    {
      get
      {
        // Batches count as managed as soon as any preference entry has a mode other than None; one
        // such entry is enough.
        if (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.None))
        {
          // With one selected unit this returns Enabled. With zero units, or with three, it
          // returns Locked. This is the same count rule used for sow groups and localizations.
          return this.CurrentItem.ProductionUnitIds.Count == 1 ? RightType.Enabled : RightType.Locked;
        }

        return RightType.Hide;
      }
    }

    /// <summary>
    /// Retourne le droit sur la liste des bandes
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    [DependOn("CurrentItem.ProductionUnitIds.Count")]
    [DependOn("DefaultFilterChanged")]
    public RightType SowsGroupIdsRightType
    {
      get
      {
        if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup))
        {
          return this.CurrentItem.ProductionUnitIds.Count == 1 ? RightType.Enabled : RightType.Locked;
        }

        return RightType.Hide;
      }
    }

    /// <summary>
    /// Retourne le droit sur la liste des localisations
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    [DependOn("CurrentItem.ProductionUnitIds.Count")]
    [DependOn("DefaultFilterChanged")]
    public RightType LocalizationIdsRightType
    {
      get
      {
        if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization))
        {
          return this.CurrentItem.ProductionUnitIds.Count == 1 ? RightType.Enabled : RightType.Locked;
        }

        return RightType.Hide;
      }
    }

    /// <summary>
    /// Retourne le droit sur la liste des tiers
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    public RightType OperatorThirdIdsRightType
    {
      get
      {
        // The operator list does not depend on the unit count; it is shown when any input
        // production unit preference records the event operator.
        if (!BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator))
        {
          return RightType.Hide;
        }

        return RightType.Enabled;
      }
    }

    #endregion Proprietes

    #region Methodes | protected

    /// <summary>
    /// Apply the filters
    /// </summary>
    protected override void OnApplyFilters()
    {
      // Outside advanced mode, the lists are kept even when several units are selected.
      if (this.IsAdvancedMode && this.CurrentItem.ProductionUnitIds.Count > 1)
      {
        // En mode multi unité pas de lot, bande ni localisation
        this.CurrentItem.BatchIds.Clear();
        this.CurrentItem.SowsGroupIds.Clear();
        this.CurrentItem.LocalizationIds.Clear();
      }

      // The clearing runs before this call, so the base logic receives the emptied batch, sow
      // group and localization lists.
      base.OnApplyFilters();
    }

    #endregion Methodes | protected
  }
}
