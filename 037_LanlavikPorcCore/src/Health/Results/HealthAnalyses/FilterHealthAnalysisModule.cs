/*
 * Ties the health-analysis filter to navigation in both directions. A per-instance handler copies
 * the production unit chosen in navigation into the filter item. Clearing the filter pushes the
 * entity's unit back into navigation. A single static handler checks each filter entity against
 * HealthAnalysisRule whenever it is validated. Both directions flip ProductionUnitChanged to
 * signal the change.
 */
namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    using Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment;

    /// <summary>
    /// Contract module for FilterHealthAnalysisModule
    /// </summary>
    public class FilterHealthAnalysisModule : POFilterBreedingNavigationModule<FilterHealthAnalysis, FilterHealthAnalysisView> {

        /// <summary>
        /// Module description
        /// </summary>
        public static readonly ObjectDescription<FilterHealthAnalysisModule> Description = new ObjectDescription<FilterHealthAnalysisModule>(ObjectScope.OneTab);
                
        /// <summary>
        /// Initialized
        /// </summary>
        public override void OnInitialized() {
            base.OnInitialized();
            // Attached after base.OnInitialized() has run; each module instance adds its own
            // handler to its own NavigationManager.
            this.NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(NavigationManager_ChangeExecute);
        }

        void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e) {
            // The edit is opened on the current item before its production unit is written.
            this.CurrentItem.BeginEdit();
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // Flipping the flag rather than setting it to true gives it a new value on every
            // change: false becomes true on the first change and true becomes false on the second,
            // so each change registers.
            this.ProductionUnitChanged = !this.ProductionUnitChanged;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        static FilterHealthAnalysisModule() {
            // The static handler is added once to the static descriptor and works on the view
            // being validated.
            FilterHealthAnalysisView.FilterHealthAnalysisViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterHealthAnalysis, FilterHealthAnalysisView>>(FilterHealthAnalysisViewInstance_Validating);
        }

        /// <summary>
        /// Static, so it holds no module state; it checks whichever entity the event's view is
        /// updating.
        /// </summary>
        static void FilterHealthAnalysisViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterHealthAnalysis, FilterHealthAnalysisView> e) {
            e.EntityView.CheckBusinessResult(HealthAnalysisRule.CheckFilter(e.EntityView.UpdatingEntity));
        }

        /// <summary>
        /// Clear the filter and reinitialize it
        /// </summary>
        protected override void OnClearFilters() {
            // The unit is copied to navigation and the flag flipped before base.OnClearFilters()
            // runs.
            this.NavigationManager.ProductionUnitId = this.CurrentEntity.ProductionUnitId;
            this.ProductionUnitChanged = !this.ProductionUnitChanged;
            base.OnClearFilters();
        }
    }
}
