/*
 * Filter module for the livestock inventory results. It decides, for each filter field, whether
 * the field is Required or Hidden, based on the breeding preferences of the selected production
 * unit. Initialize subscribes to the navigation manager, so choosing a production unit there
 * writes its id into CurrentItem.ProductionUnitId. The preference-driven RightType properties are
 * then re-read through their DependOn declarations. OnClearFilters goes the other way, pushing the
 * entity's production unit back to the navigation manager before the base class clears the
 * filters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
	public class FilterLivestockInventoryModule : POFilterBreedingNavigationModule<FilterLivestockInventory, FilterLivestockInventoryView>
	{
		public static readonly new ObjectDescription<FilterLivestockInventoryModule> Description = new ObjectDescription<FilterLivestockInventoryModule>(ObjectScope.Dynamic);

		private PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
				// Returns null when there is no current item or its ProductionUnitId is null or
				// empty; every dependent RightType property then yields Hidden.
				return this.CurrentItem == null || GuidHelper.IsNullOrEmpty(this.CurrentItem.ProductionUnitId) ? null : BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentItem.ProductionUnitId);
			}
		}

		private PreferenceBatchesManagement PreferenceBatchesManagement
		{
			get
			{
				return this.CurrentItem == null || GuidHelper.IsNullOrEmpty(this.CurrentItem.ProductionUnitId) ? null : BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentItem.ProductionUnitId);
			}
		}

		public RightType ProductionUnitIdRightType
		{
			get
			{
				// The production unit selector is shown only when the navigation context holds
				// more than one breeding production unit; with a single unit there is nothing to
				// choose.
				return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Required : RightType.Hidden;
			}
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType BatchIdsRightType
		{
			get
			{
				// For example, a unit whose batches management mode is None, or a missing
				// preference, hides the batch filter; any other mode makes it Required.
				return this.PreferenceBatchesManagement == null || this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None ? RightType.Hidden : RightType.Required;
			}
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType SowsGroupIdsRightType
		{
			get
			{
				// This property and the next four share one pattern: the matching input flag on
				// the unit's input preferences makes the field Required, and a false flag or
				// missing preference hides it.
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputSowGroup ? RightType.Hidden : RightType.Required;
			}
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType LocalizationIdsRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputLocalization ? RightType.Hidden : RightType.Required;
			}
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType BreedIdsRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputBreed ? RightType.Hidden : RightType.Required;
			}
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType BirthThirdIdsRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputStockFarmOfBirth ? RightType.Hidden : RightType.Required;
			}
		}

		[DependOn("BreedingPreferenceContextChanged")]
		[DependOn("CurrentItem.ProductionUnitId")]
		public RightType OriginThirdIdsRightType
		{
			get
			{
				return this.PreferenceInputProductionUnit == null || !this.PreferenceInputProductionUnit.IsInputStockFarmOfOrigin ? RightType.Hidden : RightType.Required;
			}
		}

		public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module)
		{
			base.Initialize(module);

			// The handler is attached on each call to Initialize, so calling Initialize twice
			// would attach it twice.
			this.NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);
		}

		private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
		{
			// BeginEdit is called before the id is assigned, so the production unit change happens
			// inside an edit on the current item.
			this.CurrentItem.BeginEdit();
			this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
		}

		protected override void OnClearFilters()
		{
			// Reads CurrentEntity rather than CurrentItem, so the navigation manager is set to the
			// entity's production unit before the base class resets the filter values.
			this.NavigationManager.ProductionUnitId = this.CurrentEntity.ProductionUnitId;

			base.OnClearFilters();
		}
	}
}
