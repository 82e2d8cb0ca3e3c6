using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	/// <summary>
	/// Lookup of sows ready to wean in the current production unit.
	/// </summary>
	public class LookupSowsToWeanModule : POCustomLookupModule<LookupSowsToWeanModule, SowToWean,
		InputBreedingWeaning.SowToWeanView, Guid, SowToWeanParams, SowToWeanParamsView>
	{
        /// <summary>
        /// Accès à la préférence contexte de saisie d'une bande.
        /// </summary>
        public static PreferenceInputFarm PreferenceInputFarm
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;
            }
        }

		#region Propriétés

		/// <summary>
		/// Accès à la préférence du contexte d'une bande.
		/// </summary>
		public PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			get
			{
				return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(InstanceFor<NavigationDataProvider>(
						NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

        /// <summary>
        /// Accès à la préférence de saisie de gestion des lots de la bande.
        /// </summary>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(
                    InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.
                        ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Détermine si le champ du Lot est visible en fonction du mode de saisie des lots.
        /// </summary>
        public bool BatchVisible
        {
            get
            {
                // Any management mode other than 0 shows the batch field.
                return PreferenceBatchesManagement.BatchesManagementMode != 0;
            }
        }

		/// <summary>
		/// Visibilité de la localization: si aucune production mulitiple (la localization n'a pas de pertinence).
		/// </summary>
		public bool LocalizationVisible
		{
            // The location field follows the production unit's input preference.
            get { return PreferenceInputProductionUnit.IsInputLocalization; }
		}

		#endregion

		#region Constructors

		protected override SowToWean KeyToEntity(Guid key)
		{
			return InstanceFor<SowToWeanDataProvider>(SowToWeanDataProvider.Description).LoadSow(key);
		}

		/// <summary>
		/// Loads for the current user and production unit; the edited entity is passed so the list
		/// can take it into account.
		/// </summary>
		protected override IEnumerable<SowToWean> LoadEntities()
		{
			var businessResult = InstanceFor<SowToWeanDataProvider>(SowToWeanDataProvider.Description).
				LoadSowsToWean(
				UserContext.Current.Id,
				InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value,
				Params.UpdatingEntity);
			// Errors are reported before Value is read; the value is returned even when the check
			// fails.
			CheckBusinessResult(businessResult);
			return businessResult.Value;
		}

		public LookupSowsToWeanModule()
		{
			// Restricts the location filter to reproduction sub-stages of the current production
			// unit.
			LookupHierarchicalLocalizationModule.LookupEvents[SowToWeanParamsView.LocalizationIdsProperty].Initialize +=
				new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(
					LookupSowsToCoverModule_Initialize);
		}

		private void LookupSowsToCoverModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
		{
			e.Params.ProductionUnitId =
				InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
			e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Reproduction };
		}

		#endregion
	}
}
