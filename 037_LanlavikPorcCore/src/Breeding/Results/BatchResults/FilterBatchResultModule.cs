/*
 * Drives the batch result filter, deriving a rights value and a batch-mode flag from the
 * navigation context and the breeding preferences. It also keeps the filter item's production unit
 * and the navigation manager in step: a navigation change writes the chosen unit into the item,
 * and clearing filters pushes the item's unit back to the manager before the base clearing runs.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    public class FilterBatchResultModule : POFilterBreedingNavigationModule<FilterBatchResult, ResultBatchResult.FilterBatchResultView>
    {
		#region - Description -
		public static new readonly ObjectDescription<FilterBatchResultModule> Description =
			new ObjectDescription<FilterBatchResultModule>(ObjectScope.View);
		#endregion

        /// <summary>
        /// Droit sur les unités de production selon la visibilité multisites
        /// </summary>
        public new RightType ProductionUnitIdsRightType
        {
            get
            {
                // Several breeding production units in the navigation context allow the unit to be
                // edited; otherwise it is read only.
                if (InstanceFor<NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit)
                    return RightType.ReadWrite;
                return RightType.Read;
            }
        }

        #region - PreferenceBatches -
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public bool PreferenceBatches
        {
            get
            {
                // False when there is no current item, or when the item's production unit manages
                // batches in Banks mode.
                return CurrentItem != null && BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentItem.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Banks;
            }
        }
        #endregion
        public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module)
        {
            base.Initialize(module);

            this.NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);
        }

        void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            this.CurrentItem.BeginEdit();
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // Inverting the flag rather than setting it makes each navigation change a change of
            // value.
            ProductionUnitChanged = !ProductionUnitChanged;
        }

        protected override void OnClearFilters()
        {
            // The manager is realigned before the base call, so it shows the entity's unit rather
            // than one picked earlier through navigation.
            NavigationManager.ProductionUnitId = CurrentEntity.ProductionUnitId;

            base.OnClearFilters();
        }
    }
}
