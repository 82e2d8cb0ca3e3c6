/*
 * Drives the heat-return work-sheet filter. It exposes RightType values that switch filter fields
 * between Write and None, based on the chosen production unit and its breeding preferences. It
 * also resets the filter item when the navigation manager reports a production unit change. The
 * static constructor hooks two lookup initializers: the localization one finds the module through
 * the sending view and narrows the lookup to that filter's unit, while the sow group one needs no
 * module. Production unit changes reach the module only after Initialize has subscribed to
 * ChangeExecute.
 */
using System;
using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

using Lanlavik.Porc.Core.Breeding.NavigationManagers;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturn;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    public class FilterWorkSheetBreedingHeatReturnModule : POFilterBreedingNavigationModule<FilterWorkSheetBreedingHeatReturn, FilterWorkSheetBreedingHeatReturnView, CoveringNavigationManager>
    {
        public static readonly ObjectDescription<FilterWorkSheetBreedingHeatReturnModule> Description = new ObjectDescription<FilterWorkSheetBreedingHeatReturnModule>(ObjectScope.Public);

        public FilterWorkSheetBreedingHeatReturnModule()
        {
        }

        /// <summary>
        /// The lookup handlers are attached once for the type to the static LookupEvents entries
        /// keyed by the view's property descriptors; they work on the filter view the lookup is
        /// opened from.
        /// </summary>
        static FilterWorkSheetBreedingHeatReturnModule()
        {
            LookupSowsGroupModule.LookupEvents[(InputPropertyDescriptor)FilterWorkSheetBreedingHeatReturnView.SowsGroupIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(FilterWorkSheetBreedingHeatReturnModule_Initialize);
            LookupHierarchicalLocalizationModule.LookupEvents[(InputPropertyDescriptor)FilterWorkSheetBreedingHeatReturnView.LocalizationIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(OnLookupHierarchicalLocalizationModuleInitialize);
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsBatchSelectedRightType
        {
            get
            {
                // Batch selection is Write only when a production unit is chosen and its batches
                // management mode is not None. For example, with no unit chosen the result is
                // None.
                if (!GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId))
                {
                    if (this.BreedingPreferenceContext.GetPreferenceBatchesManagement(this.NavigationManager.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.None)
                    {
                        return RightType.None;
                    }
                    return RightType.Write;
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
                // Week selection is the exact complement of batch selection. With no unit chosen,
                // or a unit whose mode is None, batch is None and week is Write. Otherwise batch
                // is Write and week is None.
                if (this.IsBatchSelectedRightType != RightType.None)
                {
                    return RightType.None;
                }
                return RightType.Write;
            }
        }

        /// <summary>
        /// Sow groups are offered only when a production unit is chosen and it accepts sow group
        /// input.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // The || short-circuits, so the preference is read, and ProductionUnitId.Value is
                // used, only when the id is non-empty.
                if (GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId) || !this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputSowGroup)
                {
                    return RightType.None;
                }
                return RightType.Write;
            }
        }

        /// <summary>
        /// Like SowsGroupIdsRightType, this is None while no production unit is chosen.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(this.NavigationManager.ProductionUnitId) || !this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                {
                    return RightType.None;
                }
                return RightType.Write;
            }
        }

        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);
            // The subscription is added on every call to Initialize, after the base setup has run.
            this.NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(this.NavigationManager_ChangeExecute);
        }

        private static void OnLookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetBreedingHeatReturnView;
            // If the sender is not this view type, or its module is of another type, the lookup
            // params are left unchanged.
            var module = view == null ? null : view.Module as FilterWorkSheetBreedingHeatReturnModule;
            if (module != null)
            {
                module.LookupHierarchicalLocalizationModuleInitialize(sender, e);
            }
        }

        private void LookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // This narrows the localization lookup to the filter's current production unit and to
            // the covering sub-stage only.
            e.Params.ProductionUnitId = this.CurrentItem.ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.Covering };
        }

        private static void FilterWorkSheetBreedingHeatReturnModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            // This runs for any view using this property descriptor and, without reading any
            // module, limits the sow group lookup to active groups.
            e.Params.IsActive = true;
        }

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            ((OwnedEditableObjectBase)this.CurrentItem).BeginEdit();
            // e.ProductionUnit must hold a value here, because .Value on an empty nullable throws.
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // A null IsPeriodSelected counts as false. The default is set only when no period is
            // selected: batch if the new unit manages batches, otherwise week. A filter that
            // already has a period selected keeps its flags.
            if (!this.CurrentItem.IsPeriodSelected.GetValueOrDefault())
            {
                if (this.BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProductionUnit.Value).BatchesManagementMode != BatchesManagementMode.None)
                {
                    this.CurrentItem.IsBatchSelected = true;
                }
                else
                {
                    this.CurrentItem.IsWeekSelected = true;
                }
            }
            // The week, batch, sow group and localization selections are cleared, so no ids from
            // the previous production unit carry over to the new one.
            this.CurrentItem.WeekIds.Clear();
            this.CurrentItem.BatchIds.Clear();
            this.CurrentItem.SowsGroupIds.Clear();
            this.CurrentItem.LocalizationIds.Clear();
        }
    }
}
