/*
 * Drives the filter for breeding ultrasonography work sheets and sets which filter fields can be
 * edited for the production unit chosen in navigation. Four RightType properties read the breeding
 * preferences of that unit. They enable either batch or week selection, and enable the sows-group
 * and localization inputs only when the unit's input preferences allow them. A static constructor
 * attaches lookup initializers once for the type. After Initialize subscribes to the navigation
 * manager, each production-unit change rewrites the current filter item.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.NavigationManagers;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonography;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows.Lookups.Internal;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Rights;

    public class FilterWorkSheetBreedingUltrasonographyModule : POFilterBreedingNavigationModule<FilterWorkSheetBreedingUltrasonography, FilterWorkSheetBreedingUltrasonographyView, CoveringNavigationManager>
    {
        /// <summary>
        /// Registered with ObjectScope.Workstation.
        /// </summary>
        public static readonly ObjectDescription<FilterWorkSheetBreedingUltrasonographyModule> Description = new ObjectDescription<FilterWorkSheetBreedingUltrasonographyModule>(ObjectScope.Workstation);

        #region RightType

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsBatchSelectedRightType
        {
            get
            {
                // A null or empty production unit gives None before any preference is read.
                // Otherwise the result is Edit only when the unit's batches management mode is not
                // None.
                return (Lanlavik.GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId)
                    || BreedingPreferenceContext.GetPreferenceBatchesManagement(this.NavigationManager.ProductionUnitId.Value)
                    .BatchesManagementMode == BatchesManagementMode.None)
                    ? RightType.None : RightType.Edit;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsBatchSelectedRightType")]
        public RightType IsWeekSelectedRightType
        {
            get
            {
                // This is always the opposite of IsBatchSelectedRightType, so exactly one of batch
                // and week selection is editable at a time. With no production unit, week
                // selection is the editable one.
                return this.IsBatchSelectedRightType != RightType.None ? RightType.None : RightType.Edit;
            }
        }

        /// <summary>
        /// Returns None while no production unit is set in navigation.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get { return !Lanlavik.GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId) && BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputSowGroup ? RightType.Edit : RightType.None; }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            // Works like SowsGroupIdsRightType but reads the IsInputLocalization flag from the
            // same input preference.
            get { return !Lanlavik.GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId) && BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputLocalization ? RightType.Edit : RightType.None; }
        }
        #endregion

        /// <summary>
        /// Lookup handlers are attached once for the type per view property, so each lookup gets
        /// its own parameters from the filter view it is opened from.
        /// </summary>
        static FilterWorkSheetBreedingUltrasonographyModule()
        {
            // Sows-group lookups opened from the SowsGroupIds property are limited to active
            // groups. The handler is static and needs no module instance.
            UILookupModuleBase<LookupSowsGroupModule, SowsGroup, EntityViewBase<SowsGroup>, Guid, SowsGroupParams, EntityViewBase<SowsGroupParams>>
                .LookupEvents[FilterWorkSheetBreedingUltrasonographyView.SowsGroupIdsProperty].Initialize +=
                FilterWorkSheetBreedingUltrasonographyModule_Initialize;

            // The localization lookup needs the current item's production unit, so the static
            // handler below routes to a module instance.
            UILookupModuleBase<LookupHierarchicalLocalizationModule, Localization, LocalizationView, Guid, HierarchicalLocalizationParams, EntityViewBase<HierarchicalLocalizationParams>>
                .LookupEvents[FilterWorkSheetBreedingUltrasonographyView.LocalizationIdsProperty].Initialize +=
                OnLookupHierarchicalLocalizationModuleInitialize;
        }

        public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module)
        {
            base.Initialize(module);
            // ChangeExecute is subscribed only after base.Initialize, which comes first in this
            // method.
            this.NavigationManager.ChangeExecute += (this.NavigationManager_ChangeExecute);
        }

        private static void OnLookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetBreedingUltrasonographyView;
            // If the sender is not this view type, or its module is of another type, the lookup
            // parameters are left unchanged.
            var module = view == null ? null : view.Module as FilterWorkSheetBreedingUltrasonographyModule;
            if (module != null)
            {
                module.LookupHierarchicalLocalizationModuleInitialize(sender, e);
            }
        }

        private void LookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
            // Only localizations of the Covering sub-stage are offered.
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Covering };
        }

        private static void FilterWorkSheetBreedingUltrasonographyModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // Edits to the current filter item happen between BeginEdit and the later changes
            // below.
            this.CurrentItem.BeginEdit();
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // A null IsPeriodSelected counts as false. In that case the mode is picked from the
            // new unit's preference: batch when batches management is on, and week otherwise. For
            // example, a unit whose mode is None gets IsWeekSelected = true.
            if (!this.CurrentItem.IsPeriodSelected.GetValueOrDefault())
            {
                if (BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProductionUnit.Value)
                    .BatchesManagementMode != BatchesManagementMode.None)
                {
                    this.CurrentItem.IsBatchSelected = true;
                }
                else
                {
                    this.CurrentItem.IsWeekSelected = true;
                }
            }

            // The week, batch, sows-group and localization selections are cleared, so ids chosen
            // under the previous production unit are not carried over to the new one.
            this.CurrentItem.WeekIds.Clear();
            this.CurrentItem.BatchIds.Clear();
            this.CurrentItem.SowsGroupIds.Clear();
            this.CurrentItem.LocalizationIds.Clear();
        }
    }
}
