/*
 * Drives the weaning worksheet filter. It derives input rights for the batch, week, sows group and
 * localization fields from the breeding preferences of the selected production unit. On a
 * navigation change it resets the filter item. The static constructor attaches the lookup
 * handlers. The localization handler reaches the owning module through the sender view, and it
 * reads the production unit that the navigation handler stores.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaning;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    public class FilterWorkSheetBreedingWeaningModule :
        POFilterBreedingNavigationModule<FilterWorkSheetBreedingWeaning, FilterWorkSheetBreedingWeaningView>
    {
        public static readonly ObjectDescription<FilterWorkSheetBreedingWeaningModule> Description =
            new ObjectDescription<FilterWorkSheetBreedingWeaningModule>(ObjectScope.Instance);

        #region PROPERTIES

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsBatchSelectedRightType
        {
            get
            {
                // Batch input is open only when a production unit is selected and its batches
                // management mode is not FullWeek.
                if (!NavigationManager.ProductionUnitId.IsNullOrEmpty())
                {
                    if (BreedingPreferenceContext.GetPreferenceBatchesManagement(NavigationManager.ProductionUnitId.Value)
                        .BatchesManagementMode == BatchesManagementMode.FullWeek)
                    {
                        return RightType.None;
                    }
                    return RightType.Input;
                }
                return RightType.None;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsBatchSelectedRightType")]
        public RightType IsWeekSelectedRightType
        {
            get
            {
                // This is the inverse of the batch right, so week input is open exactly when batch
                // input is closed. For example, with no production unit selected, week input is
                // enabled.
                if (IsBatchSelectedRightType == RightType.None)
                {
                    return RightType.Input;
                }
                return RightType.None;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // The || short-circuits, so the preference is never read when no unit is selected.
                // Input opens only if the unit's preference enables sow groups.
                if (NavigationManager.ProductionUnitId.IsNullOrEmpty() ||
                    !BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value)
                    .IsInputSowGroup)
                {
                    return RightType.None;
                }
                return RightType.Input;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Same rule as for sows groups, but using the IsInputLocalization preference.
                if (NavigationManager.ProductionUnitId.IsNullOrEmpty() ||
                    !BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value)
                    .IsInputLocalization)
                {
                    return RightType.None;
                }
                return RightType.Input;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The lookup handlers are attached once for the type; they work on the filter view the
        /// lookup is opened from.
        /// </summary>
        static FilterWorkSheetBreedingWeaningModule()
        {
            LookupSowsGroupModule.LookupEvents[FilterWorkSheetBreedingWeaningView.SowsGroupIdsProperty].Initialize +=
                FilterWorkSheetBreedingWeaningModule_Initialize;

            LookupHierarchicalLocalizationModule.LookupEvents[FilterWorkSheetBreedingWeaningView.LocalizationIdsProperty]
                .Initialize += OnLookupHierarchicalLocalizationModuleInitialize;
        }

        public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module)
        {
            base.Initialize(module);

            // Each instance subscribes after base initialization, so each filter module resets its
            // own CurrentItem.
            NavigationManager.ChangeExecute +=
                NavigationManager_ChangeExecute;
        }

        private static void OnLookupHierarchicalLocalizationModuleInitialize(object sender,
            InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetBreedingWeaningView;
            // A sender that is not this filter view, or a view whose module is another type,
            // leaves the event ignored.
            var module = view == null ? null : view.Module as FilterWorkSheetBreedingWeaningModule;
            if (module != null)
            {
                module.LookupHierarchicalLocalizationModuleInitialize(sender, e);
            }
        }

        private void LookupHierarchicalLocalizationModuleInitialize(object sender,
            InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // Restricts the localization lookup to the filter's current production unit and to the
            // Nursery sub-stage, replacing any earlier sub-stage list.
            e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType> {SubStageType.Nursery};
        }

        private static void FilterWorkSheetBreedingWeaningModule_Initialize(object sender,
                               InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            // Sows group lookups opened from this filter are asked for active groups only.
            e.Params.IsActive = true;
        }

        private void NavigationManager_ChangeExecute(object sender,
            NavigationExecuteEventArgs e)
        {
            CurrentItem.BeginEdit();

            // An existing period choice is kept. Otherwise the default follows the new unit's
            // mode: FullWeek selects week, and any other mode selects batch, matching the rights
            // above.
            if (!CurrentItem.IsPeriodSelected.HasValue || !CurrentItem.IsPeriodSelected.Value)
            {
                if (BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProductionUnit.Value)
                    .BatchesManagementMode != BatchesManagementMode.FullWeek)
                {
                    CurrentItem.IsBatchSelected = true;
                }
                else
                    CurrentItem.IsWeekSelected = true;
            }
            // Ids chosen for the previous production unit are cleared whatever the selection mode,
            // before the new unit is stored.
            CurrentItem.WeekIds.Clear();
            CurrentItem.BatchIds.Clear();
            CurrentItem.SowsGroupIds.Clear();
            CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            CurrentItem.LocalizationIds.Clear();
        }

        #endregion

    }
}
