using System.Collections.Generic;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGilt;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Module de paramètrage des FilterWorkSheetGilts
    /// </summary>
    public class FilterWorkSheetGiltModule : POFilterBreedingNavigationModule<FilterWorkSheetGilt, FilterWorkSheetGiltView>
    {
        /// <summary>
        /// Saisie obligatoire si ProductionUnit a la saisie heat manager
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType GiltColumnRightType
        {
            get
            {
                // No unit selected means there is no preference to read, so the gilt column stays
                // hidden rather than failing on the lookup below.
                if (GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                    return RightType.Hidden;

                // The gilt column is required only when the unit's input preference enables heat
                // managing; otherwise it is hidden.
                if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value).IsInputHeatManaging)
                    return RightType.Hidden;

                return RightType.Mandatory;
            }
        }

        /// <summary>
        /// Règle visibilité colonne Groups selon préférence input sowsGroup
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Like the gilt rule, no unit selected means the column stays hidden.
                if (GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                    return RightType.Hidden;

                if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value).IsInputSowGroup)
                    return RightType.Hidden;

                return RightType.Mandatory;
            }
        }

        /// <summary>
        /// Règle visibilité colonne Localization selon préférence input localization
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Same rule as the groups column: no unit selected means the column stays hidden.
                if (GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                    return RightType.Hidden;

                if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                    return RightType.Hidden;

                return RightType.Mandatory;
            }
        }

        /// <summary>
        /// Les handlers de lookup sont attachés une fois pour le type ; ils travaillent sur la vue
        /// filtre depuis laquelle le lookup est ouvert.
        /// </summary>
        static FilterWorkSheetGiltModule()
        {
            // Lookup parameters are filled when each lookup initializes, so they pick up the
            // current filter's unit at open time rather than a value captured here.
            LookupSowsGroupModule.LookupEvents[FilterWorkSheetGiltView.SowsGroupIdsProperty].Initialize += LookupSowsGroupModuleInitialize;
            LookupHierarchicalLocalizationModule.LookupEvents[FilterWorkSheetGiltView.LocalizationIdsProperty].Initialize += OnLookupHierarchicalLocalizationModuleInitialize;
        }

        /// <summary>
        /// Initialise le module
        /// </summary>
        /// <param name="module">module parent</param>
        public override void Initialize(Windows.Data.Internal.IUIModule module)
        {
            base.Initialize(module);

            // Subscribing after base initialization lets unit changes reset the filter selections.
            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
        }

        private static void OnLookupHierarchicalLocalizationModuleInitialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetGiltView;
            var module = view == null ? null : view.Module as FilterWorkSheetGiltModule;
            if (module != null)
            {
                module.LookupHierarchicalLocalizationModuleInitialize(sender, e);
            }
        }

        private void LookupHierarchicalLocalizationModuleInitialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // Locations are limited to the filter's unit and to lactation sub-stages only.
            e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
            e.Params.SubStageTypes    = new List<SubStageType> { SubStageType.Lactation };
        }

        private static void LookupSowsGroupModuleInitialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            // Only active sow groups are offered.
            e.Params.IsActive = true;
        }

        /// <summary>
        /// Réinitialise les groupes et localisations du filtre lors du changement d'unité de production
        /// </summary>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // The edit is opened before the changes so that the unit change and both clears happen
            // inside the same edit on the item.
            CurrentItem.BeginEdit();
            CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // Groups and locations belong to the previous unit, so they are emptied when the unit
            // changes.
            CurrentItem.SowsGroupIds.Clear();
            CurrentItem.LocalizationIds.Clear();
        }

        /// <summary>
        /// Décrit le composant FilterWorkSheetGiltModule
        /// </summary>
        public static readonly new ObjectDescription<FilterWorkSheetGiltModule> Description = new ObjectDescription<FilterWorkSheetGiltModule>(ObjectScope.Dependency);
    }
}
