/*
 * Filter module for activity follow-ups that links the filter entity with a production-unit
 * navigation manager and checks the filter against a business rule. The constructor hooks
 * validation, so every edit of a FilterActivityFollowUp view is passed to ActivityFollowUpRule.
 * Initialize connects the navigation manager, so a production-unit change selected there is
 * written into the current filter item. Clearing the filters goes the other way: the entity's
 * production unit is pushed back into the navigation manager before the base reset runs.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Module.
    /// </summary>    
    public class FilterActivityFollowUpModule : POFilterBreedingNavigationModule<FilterActivityFollowUp, FilterActivityFollowUpView>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FilterActivityFollowUpModule()
            : base()
        {
            // Validating belongs to the static FilterActivityFollowUpViewInstance descriptor, so
            // each module constructed adds one more handler to it.
            FilterActivityFollowUpView.FilterActivityFollowUpViewInstance.Validating += FilterActivityFollowUpViewInstance_Validating;
        }

        void FilterActivityFollowUpViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterActivityFollowUp, FilterActivityFollowUpView> e)
        {
            // The rule's result for the entity being updated is reported through the view's
            // CheckBusinessResult.
            e.EntityView.CheckBusinessResult(ActivityFollowUpRule.CheckFilterActivityFollowUp(e.EntityView.UpdatingEntity));
        }

        /// <summary>
        /// Description.
        /// </summary>
        public static readonly ObjectDescription<FilterActivityFollowUpModule> Description = new ObjectDescription<FilterActivityFollowUpModule>(ObjectScope.PerSession);

        /// <summary>
        /// Initialize module.
        /// </summary>
        public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module)
        {
            base.Initialize(module);
            // This is subscribed only after base.Initialize has run with the module.
            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
        }

        void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // The item is put into edit mode before the production unit is assigned, so the change
            // is made as part of an edit.
            base.CurrentItem.BeginEdit();
            base.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
        }

        /// <summary>
        /// Reset navigation
        /// </summary>
        protected override void OnClearFilters()
        {
            // This runs before base.OnClearFilters, so the navigation manager already holds the
            // entity's production unit when the base reset happens.
            NavigationManager.ProductionUnitId = this.CurrentEntity.ProductionUnitId;
            base.OnClearFilters();
        }
    }
}
