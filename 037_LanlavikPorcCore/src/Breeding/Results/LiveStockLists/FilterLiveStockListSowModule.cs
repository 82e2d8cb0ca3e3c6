/*
 * Drives the sow live-stock list filter screen. RightType properties decide whether each filter
 * field is Input or Ignore, and all but the production unit right read the breeding preferences of
 * the unit in the current filter item. Boolean properties expose visibility flags for the parity
 * operator and the last event. After Initialize, a navigation change sets the new production unit
 * and clears the batch, sow group and localization selections. The localization lookup is then
 * initialized with that unit and the BatchFilling sub-stage. Clearing filters resyncs the
 * navigation manager from the entity before the base clearing runs.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListSow;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    public class FilterLiveStockListSowModule : POFilterBreedingNavigationModule<FilterLiveStockListSow, FilterLiveStockListSowView>
    {
        /// <summary>
        /// Droit sur la propriété <see cref="FilterLiveStockListSowView.ProductionUnitIds"/>
        /// </summary>
        public RightType ProductionUnitIdsRightType
        {
            get
            {

                // Offered only when the navigation context has several breeding production units;
                // otherwise the field is ignored.
                return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété BreedIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.ProductionUnitId))]
        public RightType BreedIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Breed input follows IsInputBreed in the input preferences of the currently
                // selected production unit.
                return inputPUnião.IsInputBreed ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété BatchIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.ProductionUnitId))]
        public RightType BatchIdsRightType
        {
            get
            {
                // Droit
                var preferenceBatchesManagement = BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitId);
                // Batch filtering is allowed for every batch management mode except Never; a unit
                // with mode Never gets the batch field ignored.
                return preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Never ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété SowsGroupIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.ProductionUnitId))]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Sow group input follows IsInputSowGroup of the selected unit's input
                // preferences.
                return inputPUnião.IsInputSowGroup ? RightType.Input : RightType.Ignore;
            }
        }
        

        /// <summary>
        /// Droit sur la propriété BirthThirdIds
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.ProductionUnitId))]
        public RightType BirthThirdIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Farm-of-birth input follows IsInputStockFarmOfBirth for the selected unit.
                return inputPUnião.IsInputStockFarmOfBirth ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété <see cref="FilterViewBase.OriginThirdIds"/>
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.ProductionUnitId))]
        public RightType OriginThirdIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Farm-of-origin input follows IsInputStockFarmOfOrigin for the selected unit.
                return inputPUnião.IsInputStockFarmOfOrigin ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Droit sur la propriété <see cref="FilterViewBase.LocalizationIds"/>
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.ProductionUnitId))]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Droit
                var inputPUnião = BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentItem.ProductionUnitId);
                // Localization input depends on the selected unit only, not on whether any unit
                // allows it.
                return inputPUnião.IsInputLocalization ? RightType.Input : RightType.Ignore;
            }
        }

        /// <summary>
        /// Cacul la visibiliter
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.OperatorParity))]
        [DependOn("DefaultFilterChanged")]
        public bool IsCompareOperatorParity
        {
            get
            {
                // True as soon as any parity comparison operator is chosen, Between included; a
                // null operator hides the parity comparison.
                return CurrentItem.OperatorParity != null;
            }
        }

        /// <summary>
        /// Cacul la visibiliter
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.OperatorParity))]
        [DependOn("DefaultFilterChanged")]
        public bool IsCompareOperatorParityBetween
        {
            get
            {
                // True only for Between, so the Between-specific visibility is on only when that
                // operator is chosen; every other operator, or null, gives false.
                return CurrentItem.OperatorParity == CompareOperator.Between;
            }
        }

        /// <summary>
        /// Cacul la visibiliter
        /// </summary>
        [DependOn(nameof(CurrentItem) + "." + nameof(FilterLiveStockListSowView.LastEventKind))]
        [DependOn("DefaultFilterChanged")]
        public bool IsLastEvent
        {
            get
            {
                // Any event kind other than None counts as a last-event filter.
                return CurrentItem.LastEventKind != BreedingEventKind.None;
            }
        }

        #region InitializeFunctions

        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);

            // The navigation handler and the localization lookup handler are attached only after
            // base initialization, since both rely on the module's current item.
            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
            // Hooking the Initialize event of the localization lookup lets the module set that
            // lookup's parameters from the current filter before it queries.
            LookupHierarchicalLocalizationModule.LookupEvents[FilterLiveStockListSowView.LocalizationIdsProperty].Initialize += FilterLiveStockListSowModule_Initialize;
        }

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            CurrentItem.BeginEdit();
            // The new unit is written inside the edit opened above. The batch, sow group and
            // localization selections are then reset: the localization lookup is scoped by this
            // production unit, so earlier ids could point outside it.
            CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            CurrentItem.BatchId = null;
            CurrentItem.SowsGroupIds.Clear();
            CurrentItem.LocalizationIds.Clear();
        }

        private void FilterLiveStockListSowModule_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup reads the production unit from the filter item, so it follows the last
            // navigation change.
            e.Params.ProductionUnitId = CurrentItem.ProductionUnitId;
            // A new list holding only BatchFilling is created on each initialization, so the
            // lookup's sub-stage filter is replaced rather than added to.
            e.Params.SubStageTypes = new List<SubStageType>() { SubStageType.BatchFilling };
        }

        #endregion

        /// <summary>
        /// The navigation manager takes the entity's production unit before base.OnClearFilters
        /// runs, so navigation ends on that unit rather than the one left by the last navigation
        /// change.
        /// </summary>
        protected override void OnClearFilters()
        {
            // on remet la navigation à produire après que NavigationManager_ChangeExecute est nettoyé la navigation
            NavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;

            base.OnClearFilters();
        }

        /// <summary>
        /// Description du module
        /// </summary>
        public static readonly ObjectDescription<FilterLiveStockListSowModule> Description = new ObjectDescription<FilterLiveStockListSowModule>(ObjectScope.Module);
    }
}
