using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using IData = Lanlavik.Data;

using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Inputs
{
	/// <summary>
	/// Lookup module on <see cref="SowsGroupBreeder"/>.
	/// </summary>
	public class LookupSowsOtherSelectionModule : POCustomLookupModule<LookupSowsOtherSelectionModule, SowsGroupBreeder, SowsGroupBreederView, Guid, SowFilter, SowFilterView>
	{
		/// <summary>
		/// Redefines <see cref="POCustomLookupModule&lt;,,,,,::KeyToEntity"/>.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		protected override SowsGroupBreeder KeyToEntity(Guid key)
		{
			// A single sow is resolved by key through the data provider, independently of the
			// filter used for the list.
			return InstanceFor<SowsOtherSelectionDataProvider>(SowsOtherSelectionDataProvider.Description).LoadSow(key);
		}

		/// <summary>
		/// Redefines <see cref="POCustomLookupModule&lt;,,,,,::LoadEntities"/>.
		/// </summary>
		/// <returns></returns>
		protected override IEnumerable<SowsGroupBreeder> LoadEntities()
		{
			POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
			// The production unit of the entity being edited takes precedence; the navigation
			// context is the fallback and must then hold a value, or Value throws.
			Guid productionUnitId = Params.UpdatingEntity.ProductionUnitId == null ? context.ProductionUnitId.Value : Params.UpdatingEntity.ProductionUnitId.Value;
			IData.BusinessResult<List<SowsGroupBreeder>> list = InstanceFor<SowsOtherSelectionDataProvider>(SowsOtherSelectionDataProvider.Description).LoadSows(context.FarmId.Value, productionUnitId, Params.UpdatingEntity);
			// The result is checked for errors, but its Value is still returned even when the
			// check fails.
			CheckBusinessResult(list);
			return list.Value;
		}

		/// <summary>
		/// Indique si l'on doit afficher la date de naissance.
		/// </summary>
		public bool ShowBirthDate
		{
			get { return Params.Entity.ShowBirthDate; }
		}
		/// <summary>
		/// Indique si l'on doit afficher la date d'entrée.
		/// </summary>
		public bool ShowEntryDate
		{
			get { return Params.Entity.ShowEntryDate; }
		}
		/// <summary>
		/// Indique si l'on doit afficher l'âge.
		/// </summary>
		public bool ShowAge
		{
			get { return Params.Entity.ShowAge; }
		}

		/// <summary>
		/// Accesseur sur le droit de
		/// </summary>
		public RightType BatchRightType
		{
			get
			{
				// Same production unit rule as LoadEntities: edited entity first, navigation
				// context otherwise.
				Guid productionUnitId = Params.UpdatingEntity.ProductionUnitId == null ? InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.ProductionUnitId.Value : Params.UpdatingEntity.ProductionUnitId.Value;
				BreedingPreferenceContext context = BreedingPreferenceContext.DefaultContext;
				// The batch field is hidden only when the unit's batch management mode is
				// None (no batch management); every other mode allows writing.
				return context.GetPreferenceBatchesManagement(productionUnitId).BatchesManagementMode == BatchesManagementMode.None ? RightType.Hide : RightType.AllowWrite;
			}
		}

		/// <summary>
		/// Gets the visibility of input localization column.
		/// </summary>
		public bool LocalizationVisible
		{
			get
			{
				// Visibility follows the input preference of the same production unit chosen as in
				// BatchRightType.
				Guid productionUnitId = Params.UpdatingEntity.ProductionUnitId == null ? InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.ProductionUnitId.Value : Params.UpdatingEntity.ProductionUnitId.Value;
				BreedingPreferenceContext context = BreedingPreferenceContext.DefaultContext;
				PreferenceInputProductionUnit preference = context.GetPreferenceInputProductionUnit(productionUnitId);
				bool inputLocalization = preference.IsInputLocalization;
				return inputLocalization;
			}
		}

		/// <summary>
		/// The handler is attached once for the type to the event table looked up through
		/// LookupHierarchicalLocalizationModule.LookupEvents; it runs on the module of the sow filter
		/// the lookup is opened from.
		/// </summary>
		static LookupSowsOtherSelectionModule()
		{
			LookupHierarchicalLocalizationModule.LookupEvents[SowFilterView.LocalizationIdsProperty].Initialize += OnLookupSowsToCoverModule_Initialize;
		}

		/// <summary>
		/// Constructeur.
		/// </summary>
		public LookupSowsOtherSelectionModule()
		{
		}

		private static void OnLookupSowsToCoverModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			// The lookup is raised with the sow filter it is bound to as sender.
			var view = sender as SowFilterView;
			var module = view == null ? null : view.Module as LookupSowsOtherSelectionModule;
			if (module != null)
			{
				module.LookupSowsToCoverModule_Initialize(sender, e);
			}
		}

		/// <summary>
		/// Initialisation de la lookup localisation.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LookupSowsToCoverModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			// The localization lookup always takes the unit from the navigation context, even when
			// the edited entity names another production unit.
			e.Params.ProductionUnitId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
			// Only pregnant sub-stage locations are offered.
			e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.Pregnant };
		}
	}
}
