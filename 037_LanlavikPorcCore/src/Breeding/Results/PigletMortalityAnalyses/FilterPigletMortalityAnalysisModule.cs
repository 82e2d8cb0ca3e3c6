/*
 * Filter module for piglet mortality analysis. It decides, from the breeding preferences of the
 * selected production unit, which filter fields can be read and whether advanced filters are
 * offered. CurrentItem.ProductionUnitId drives every preference lookup. The DependOn attributes
 * tie the computed properties to that id and to BreedingPreferenceContextChanged, so bindings read
 * them again when either changes. The production unit comes in through
 * NavigationManager.ChangeExecute and goes back out in OnClearFilters. Initialize must run before
 * navigation events arrive, because it subscribes the handler.
 */
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
	public class FilterPigletMortalityAnalysisModule : POFilterBreedingNavigationModule<FilterPigletMortalityAnalysis, FilterPigletMortalityAnalysisView>
	{
		public static readonly ObjectDescription<FilterPigletMortalityAnalysisModule> Description = new ObjectDescription<FilterPigletMortalityAnalysisModule>(ObjectScope.Instance);

		/// <summary>
		/// Get the PreferenceInputProductionUnit corresponding to the ProductionUnitId
		/// </summary>
		PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
				// Returns null when there is no item or no unit is chosen; the rights below check
				// for null before reading flags.
				if (CurrentItem == null || CurrentItem.ProductionUnitId.IsNullOrEmpty())
				{
					return null;
				}
				return BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
			}
		}

		/// <summary>
		/// Get the PreferenceBatchesManagement corresponding to the ProductionUnitId
		/// </summary>
		PreferenceBatchesManagement PreferenceBatchesManagement
		{
			get
			{
				if (CurrentItem == null || CurrentItem.ProductionUnitId.IsNullOrEmpty())
				{
					return null;
				}
				return BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitId);
			}
		}

		/// <summary>
		/// Gets the RightType for the BatchIds
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType BatchIdsRightType
		{
			get
			{
				// With no batches preference, or in batch mode, the batch filter gets None; any
				// other mode makes it readable.
				if (PreferenceBatchesManagement == null || PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Batch)
				{
					return RightType.None;
				}

				return RightType.Read;
			}
		}

		/// <summary>
		/// Gets the RightType for the SowsGroupIds
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType SowsGroupIdsRightType
		{
			get
			{
				// Tied to IsInputSowGroup of the selected production unit.
				if (PreferenceInputProductionUnit != null && PreferenceInputProductionUnit.IsInputSowGroup)
					return RightType.Read;
				return RightType.None;
			}
		}

		/// <summary>
		/// Gets the RightType for the BreedIds
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType BreedIdsRightType
		{
			get
			{
				// This checks every production unit in the context, not just the selected one, so
				// changing the unit triggers a re-read but gives the same result.
				if (BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed))
					return RightType.Read;
				return RightType.None;
			}
		}

		/// <summary>
		/// Gets the RightType for the Localization ids
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType LocalizationIdsRightType
		{
			get
			{
				if (PreferenceInputProductionUnit != null && PreferenceInputProductionUnit.IsInputLocalization)
					return RightType.Read;
				return RightType.None;
			}
		}

		/// <summary>
		/// Gets a value indicating if one of the comboBox (sows group, breed) is visible.
		/// </summary>
		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public bool CanAdvancedFilters
		{
			get
			{
				// A selected unit with an input preference is required, but the sow-group and
				// breed tests then look across all units. For example, a unit without sow groups
				// still returns true if another unit has them.
				if (PreferenceInputProductionUnit != null)
					return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup) ||
					       BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed);
				return false;
			}
		}


		public override void Initialize(IUIModule module)
		{
			base.Initialize(module);
			NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
		}

		void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
		{
			// An edit is opened on CurrentItem before the unit is written, and this handler does
			// not close it.
			CurrentItem.BeginEdit();
			CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
			// This is read after the new id is set, so it reflects the new unit. In batch mode the
			// batch filter is hidden, so selection switches from batch to period.
			if (PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Batch)
			{
				CurrentItem.IsBatchSelected = false;
				CurrentItem.IsPeriodSelected = true;
			}
		}

		protected override void OnClearFilters()
		{
			// The navigation manager is pointed back at the entity's unit before the base class
			// clears the filters.
			NavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;
			base.OnClearFilters();
		}
	}
}
