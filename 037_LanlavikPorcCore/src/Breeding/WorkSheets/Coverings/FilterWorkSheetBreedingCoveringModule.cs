/*
 * Drives the filter panel of the breeding covering worksheet. It works out which filter fields may
 * be edited from the production unit chosen in the navigation manager and that unit's breeding
 * preferences, and it resets the filter when that unit changes. The right-type and heat-managing
 * properties are read-only and are computed again on each get from
 * NavigationManager.ProductionUnitId and BreedingPreferenceContext. Initialize must run so that
 * NavigationManager_ChangeExecute is subscribed; that handler writes the new unit into
 * CurrentItem, picks batch or week mode and empties the four id lists. Static handlers narrow the
 * lookups opened from the view's sow-group and location fields, and the location handler routes
 * back to the owning module instance.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCovering;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    public class FilterWorkSheetBreedingCoveringModule : POFilterBreedingNavigationModule<FilterWorkSheetBreedingCovering, FilterWorkSheetBreedingCoveringView>
    {
        public static readonly ObjectDescription<FilterWorkSheetBreedingCoveringModule> Description = new ObjectDescription<FilterWorkSheetBreedingCoveringModule>(ObjectScope.Local);

        #region IsBatchSelected
        /// <summary>IsBatchSelectedRightType description</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsBatchSelectedRightType
        {
            get
            {
                // With no production unit chosen, batch selection stays locked at None whatever
                // the preferences say.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                {
                    // Week-managed units lock batch selection, and any other batches management
                    // mode makes it editable. For example, a unit in Week mode yields None here,
                    // so IsWeekSelectedRightType yields Edit.
                    if (BreedingPreferenceContext.GetPreferenceBatchesManagement(NavigationManager.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.Week)
                    {
                        return RightType.None;
                    }
                    else
                    {
                        return RightType.Edit;
                    }
                }
                return RightType.None;
            }
        }
        #endregion

        #region IsWeekSelected
        /// <summary>IsWeekSelectedRightType description</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsBatchSelectedRightType")]
        public RightType IsWeekSelectedRightType
        {
            get
            {
                // Week selection is the exact inverse of batch selection, so exactly one of the
                // two is Edit at any time. With no production unit, batch stays None and week
                // selection becomes editable.
                if (IsBatchSelectedRightType != RightType.None)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Edit;
                }
            }
        }
        #endregion

        #region SowsGroupIds
        /// <summary>SowsGroupIdsRightType description</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // The || short-circuits on a missing id, so ProductionUnitId.Value is only read
                // when the id is present. The field is editable only if the unit's input
                // preferences enable sow groups.
                if (Lanlavik.GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId) || !BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value).IsInputSowGroup)
                {
                    return RightType.None;
                }
                return RightType.Edit;
            }
        }
        #endregion

        #region LocalizationIds
        /// <summary>LocalizationIdsRightType description</summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Same rule as SowsGroupIdsRightType, but driven by the IsInputLocalization
                // preference.
                if (Lanlavik.GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId) || !BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                {
                    return RightType.None;
                }
                return RightType.Edit;
            }
        }
        #endregion

        #region GiltAIMode
        /// <summary>
        /// HeatManaging
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsAdvancedMode")]
        public bool HeatManaging
        {
            get
            {
                // ProductionUnitId.Value is read only once the id has a value. When IsAdvancedMode is
                // false, the && short-circuits and Value is never evaluated.
                return this.IsAdvancedMode && this.NavigationManager.ProductionUnitId.HasValue && BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputHeatManaging;
            }
        }

        /// <summary>
        /// NoHeatManaging
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsAdvancedMode")]
        public bool NoHeatManaging
        {
            get
            {
                // Mirrors HeatManaging with the preference negated. When advanced mode is on and a
                // unit is chosen, exactly one of the two is true; otherwise both are false.
                return this.IsAdvancedMode && this.NavigationManager.ProductionUnitId.HasValue && !BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.NavigationManager.ProductionUnitId.Value).IsInputHeatManaging;
            }
        }
        #endregion

        #region Construction / Initialisation / Destruction

        /// <summary>
        /// The lookup handlers are attached once for the type to the static LookupEvents entries
        /// keyed by the view's property descriptors, so each one only affects the lookup bound to
        /// the sow-group or location field of the filter view it is opened from.
        /// </summary>
        static FilterWorkSheetBreedingCoveringModule()
        {
            // The LookupEvents tables are static, so the handlers are too. The sow-group handler
            // needs no instance state at all.
            LookupSowsGroupModule.LookupEvents[(InputPropertyDescriptor)FilterWorkSheetBreedingCoveringView.SowsGroupIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(FilterWorkSheetBreedingCoveringModule_Initialize);
            // The location handler needs the current filter's production unit, so its static entry
            // point forwards to the module instance that owns the view.
            LookupHierarchicalLocalizationModule.LookupEvents[(InputPropertyDescriptor)FilterWorkSheetBreedingCoveringView.LocalizationIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<HierarchicalLocalizationParams>>(OnLookupHierarchicalLocalizationModuleInitialize);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);
            // Without this subscription, a production-unit change would leave CurrentItem holding
            // the previous unit and that unit's ids.
            this.NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);
        }

        /// <summary>
        /// OnLookupHierarchicalLocalizationModuleInitialize
        /// </summary>
        private static void OnLookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterWorkSheetBreedingCoveringView;
            // Any other sender, or a view whose module is another type, yields null, and the event
            // is then ignored.
            var module = view == null ? null : view.Module as FilterWorkSheetBreedingCoveringModule;
            if (module != null)
            {
                module.LookupHierarchicalLocalizationModuleInitialize(sender, e);
            }
        }

        /// <summary>
        /// LookupHierarchicalLocalizationModuleInitialize
        /// </summary>
        private void LookupHierarchicalLocalizationModuleInitialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // Offered locations are limited to the filter's current production unit and to the
            // covering sub-stage.
            e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.COV };
        }

        /// <summary>
        /// FilterWorkSheetBreedingCoveringModule_Initialize
        /// </summary>
        static void FilterWorkSheetBreedingCoveringModule_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            // Only active sow groups are offered, whichever filter instance opened the lookup.
            e.Params.IsActive = true;
        }

        /// <summary>
        /// NavigationManager_ChangeExecute
        /// </summary>
        void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            ((OwnedEditableObjectBase)CurrentItem).BeginEdit();
            // The unit from the navigation event replaces the filter's unit. e.ProductionUnit must
            // hold a value here because Value is read directly, both here and for the preference
            // below.
            CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // A selected period is left as it is. Otherwise batch or week mode is set by the same
            // rule IsBatchSelectedRightType uses, so the chosen mode is also the editable one.
            if (CurrentItem.IsPeriodSelected != true)
            {
                if (BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProductionUnit.Value).BatchesManagementMode != BatchesManagementMode.Week)
                {
                    CurrentItem.IsBatchSelected = true;
                    CurrentItem.IsWeekSelected = false;
                }
                else
                {
                    CurrentItem.IsWeekSelected = true;
                    CurrentItem.IsBatchSelected = false;
                }
            }
            // Week, batch, sow-group and location ids belong to the previous unit, so all four
            // lists are emptied even when a period is selected.
            CurrentItem.WeekIds.Clear();
            CurrentItem.BatchIds.Clear();
            CurrentItem.SowsGroupIds.Clear();
            CurrentItem.LocalizationIds.Clear();
        }

        #endregion /* Construction / Initialisation / Destruction */

    }
}
