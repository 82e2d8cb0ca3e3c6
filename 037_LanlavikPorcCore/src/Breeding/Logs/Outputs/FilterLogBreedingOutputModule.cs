/*
 * Drives the breeding output log filter screen. Each of its six RightType properties decides
 * whether one filter control is enabled, disabled or hidden, reading either the navigation context
 * or the breeding preference context. DependOn attributes tie each property to the notifications
 * it reads: preference changes, default filter changes, or a change in the count of selected
 * production units. Before filtering, unit-specific selections are cleared.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using Lanlavik.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
  public class FilterLogBreedingOutputModule : POFilterBreedingModule<FilterLogBreedingOutput, ResultLogBreedingOutput.FilterLogBreedingOutputView>
  {
    #region Description

    public static readonly ObjectDescription<FilterLogBreedingOutputModule> Description = new ObjectDescription<FilterLogBreedingOutputModule>(ObjectScope.Application);

    #endregion

    #region Rights Properties

    public RightType ProductionUnitIdsRightType
    {
      get
      {
        var rightType = RightType.Disabled;

        // Enabled only when the current navigation context holds several breeding production
        // units; otherwise the property stays Disabled.
        var navigationDataProvider = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description);
        if (navigationDataProvider.CurrentNavigationContext.HasManyBreedingProductionUnit)
          rightType = RightType.Enabled;

        return rightType;
      }
    }

    [DependOn("BreedingPreferenceContextChanged")]
    public RightType BreedingOutputNaturesRightType
    {
      get
      {
        var rightType = RightType.Enabled;

        // The nature filter starts Enabled and turns Disabled only when the input farm preference
        // does not record input transfers.
        if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputTransfer)
          rightType = RightType.Disabled;

        return rightType;
      }
    }

    [DependOn("BreedingPreferenceContextChanged")]
    public RightType BreedIdsRightType
    {
      get
      {
        var rightType = RightType.Disabled;

        // Enabled when at least one production unit preference records breed input; an empty
        // preference list gives Disabled.
        var isInputBreed = BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed);
        if (isInputBreed)
          rightType = RightType.Enabled;

        return rightType;
      }
    }

    [DependOn("BreedingPreferenceContextChanged")]
    [DependOn("CurrentItem.ProductionUnitIds.Count")]
    [DependOn("DefaultFilterChanged")]
    public RightType BatchIdsRightType
    {
      get
      {
        var rightType = RightType.Disabled;

        // Batch management counts as active when any preference has a mode other than None. When
        // active, the result is Enabled for exactly one selected unit and Hidden otherwise, so two
        // units give Hidden. When inactive, it stays Disabled regardless of selection.
        var batchesManagementMode = BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.None);
        if (batchesManagementMode)
        {
          if (CurrentItem.ProductionUnitIds.Count != 1)
            rightType = RightType.Hidden;
          else
            rightType = RightType.Enabled;
        }

        return rightType;
      }
    }

    [DependOn("BreedingPreferenceContextChanged")]
    [DependOn("CurrentItem.ProductionUnitIds.Count")]
    [DependOn("DefaultFilterChanged")]
    public RightType SowsGroupIdsRightType
    {
      get
      {
        var rightType = RightType.Disabled;

        // Same three-state rule as batches, keyed on sow group input: Disabled without it, Hidden
        // unless exactly one unit is selected.
        var isInputSowGroup = BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup);
        if (isInputSowGroup)
        {
          if (CurrentItem.ProductionUnitIds.Count != 1)
            rightType = RightType.Hidden;
          else
            rightType = RightType.Enabled;
        }

        return rightType;
      }
    }

    [DependOn("BreedingPreferenceContextChanged")]
    public RightType DepartureInformationColumnRightType
    {
      get
      {
        var rightType = RightType.Disabled;

        // Enabled when any production unit preference records departure information input.
        var isInputDepartureInformation = BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputDepartureInformation);
        if (isInputDepartureInformation)
          rightType = RightType.Enabled;

        return rightType;
      }
    }

    #endregion

    /// <summary>
    /// Batch and sow group filters only make sense for one production unit; with none or several units
    /// selected in advanced mode they are cleared before the base filtering runs, so stale
    /// selections from a single unit cannot narrow the results.
    /// </summary>
    protected override void OnApplyFilters()
    {
      // Zero selected units also counts as "not one", so that case clears too. Outside advanced
      // mode nothing is cleared.
      if (IsAdvancedMode && CurrentItem.ProductionUnitIds.Count != 1)
      {
        CurrentItem.BatchIds.Clear();
        CurrentItem.SowsGroupIds.Clear();
      }

      // The clearing happens before this call, so the base filtering sees the emptied lists.
      base.OnApplyFilters();
    }
  }

}
