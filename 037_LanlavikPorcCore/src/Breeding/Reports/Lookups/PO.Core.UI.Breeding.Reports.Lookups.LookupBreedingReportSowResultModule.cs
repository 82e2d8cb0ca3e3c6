/*
 * Backs a lookup that lists sow results. LoadEntities sends the current navigation farm and the
 * edited filter to the result data provider. The nested localization lookup is limited to the
 * filter's production unit. The visibility and rights properties read the breeding preferences for
 * Params.ProductionUnitId each time they are evaluated.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.Controls;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	public class LookupBreedingReportSowResultModule : POCustomLookupModule<LookupBreedingReportSowResultModule, SowResult, SowResultView, Guid, SowFilterResult, SowFilterResultView>
	{
		public static PreferenceInputFarm PreferenceInputFarm { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm; } }
		public PreferenceBatchesManagement PreferenceBatchesManagement { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(Params.ProductionUnitId); } }
		/// <summary>
		/// Compares against BatchesManagementMode.None: that mode gives RightType.None and any
		/// other mode gives RightType.All.
		/// </summary>
		public RightType IsBatchSelectedRightType { get { return PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.None ? RightType.None : RightType.All; } }
		public bool LocalizationVisible { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(Params.ProductionUnitId).IsInputLocalization; } }

		protected override SowResult KeyToEntity(Guid key)
		{
			return this.InstanceFor<BreedingReportSowResultDataProvider>(BreedingReportSowResultDataProvider.Description).LoadSowResult(key);
		}

		/// <summary>
		/// Shows the wait status, then queries with the farm from the navigation context; .Value
		/// throws InvalidOperationException when there is no farm. CheckBusinessResult runs before
		/// result.Value is returned.
		/// </summary>
		protected override IEnumerable<SowResult> LoadEntities()
		{
			Wait.ShowWaitStatus();
			BusinessResult<List<SowResult>> result =
				this.InstanceFor<BreedingReportSowResultDataProvider>(BreedingReportSowResultDataProvider.Description).LoadSowResults(
					InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value,
					this.Params.UpdatingEntity);

			this.CheckBusinessResult(result);
			return result.Value;
		}

		public override void OnInitialized()
		{
			base.OnInitialized();
			LookupHierarchicalLocalizationModule.LookupEvents[SowFilterResultView.LocalizationIdsProperty].Initialize +=
				new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(SowFilterResultModule_Initialize);
		}

		/// <summary>
		/// Takes the production unit from this module's Params, not from the navigation context as
		/// the sows-to-cover lookup does, and limits sub-stage types to ProductionUnit.
		/// </summary>
		void SowFilterResultModule_Initialize(Object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			e.Params.ProductionUnitId = (Params.ProductionUnitId);
			e.Params.SubStageTypes = new List<SubStageType> { SubStageType.ProductionUnit };
		}
	}
}
