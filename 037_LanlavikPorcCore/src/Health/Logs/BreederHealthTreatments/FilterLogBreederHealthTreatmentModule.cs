namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    using System;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    /// <summary>
    /// Module logic for filters for LogBreederHealthTreatment array
    /// </summary>
    public class FilterLogBreederHealthTreatmentModule : POFilterBreedingNavigationModule<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView>
    {
        #region Public properties
        /// <summary>
        /// IsDetailView property.
        /// </summary>
        public bool IsDetailView
        {
            get { return this.GetValue(IsDetailViewProperty); }
            set { this.SetValue(IsDetailViewProperty, value); }
        }
        #endregion 
        #region Public methods

        /// <summary>
        /// Set health analysis state
        /// </summary>
        public void SetIncludeHealthAnalysisLoaderState()
        {
            // Including this state keeps therapeutic class and health reason family filters when
            // filters are applied, as OnApplyFilters shows.
            this.States.Include(_HealthAnalysisLoaderState);
        }

        /// <summary>
        /// Set health analysis state to false
        /// </summary>
        public void SetExcludeHealthAnalysisLoaderState()
        {
            // Once this state is excluded, the next filter apply clears those two filters.
            this.States.Exclude(_HealthAnalysisLoaderState);
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Initialize module.
        /// </summary>
        /// <param name="module">The component.</param> 
        public override void Initialize(Lanlavik.Windows.Data.Internal.IUIModule module)
        {
            base.Initialize(module);
            // The handler is attached after base.Initialize, since NavigationManager is read here.
            this.NavigationManager.ChangeExecute += new EventHandler<NavigationExecuteEventArgs>(this.NavigationManager_ChangeExecute);
        }
        #endregion

        #region Constructor

        static FilterLogBreederHealthTreatmentModule()
        {
            // The static handler is attached once to the static instance property and works on
            // the view being validated, so no module is held by it.
            FilterLogBreederHealthTreatmentView.FilterLogBreederHealthTreatmentViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView>>(FilterLogBreederHealthTreatmentViewInstance_Validating);
        }
        #endregion

        #region Private event handlers

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // BeginEdit opens an edit on the current filter before the production unit changes.
            // The clears that follow happen inside that same edit.
            this.CurrentItem.BeginEdit();
            // This reads e.ProductionUnit.Value, so it requires the event to carry a production
            // unit.
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;
            // Batch, group and location ids belong to the previous production unit. They are
            // cleared so the filter never mixes ids from two units.
            this.CurrentItem.BatchIds.Clear();
            this.CurrentItem.SowsGroupIds.Clear();
            this.CurrentItem.LocalizationIds.Clear();
        }
        #endregion

        #region UIModuleBase overrided

        /// <summary>
        /// On apply filters, therapeutic class and health reason family filters are cleared unless the health analysis state is active
        /// </summary>
        protected override void OnApplyFilters()
        {
            // Therapeutic class and health reason family ids are kept only while the health
            // analysis state is included. Otherwise they are emptied before the base applies the
            // filters.
            if (!this.States.IsActive(_HealthAnalysisLoaderState))
            {
                this.CurrentItem.TherapeuticClasseIds.Clear();
                this.CurrentItem.HealthReasonFamilyIds.Clear();
            }
            // The base call comes after the clearing so that the filters it applies no longer hold
            // those ids.
            base.OnApplyFilters();
        }

        /// <summary>
        /// On Clear filters we reload last global production unit associated to filters before reseting filters. <see cref="Lanlavik.Porc.Core.Common.Modules.POFilterModuleBase.OnClearFilters()"/>.
        /// </summary>
        protected override void OnClearFilters()
        {
            // The base reset runs first. The navigation manager is then pointed back at the
            // production unit held by the current entity, so navigation matches the filter after
            // the reset.
            base.OnClearFilters();
            this.NavigationManager.ProductionUnitId = this.CurrentEntity.ProductionUnitId;
        }
        #endregion

        #region Private methods

        private static void FilterLogBreederHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLogBreederHealthTreatment, FilterLogBreederHealthTreatmentView> e)
        {
            // Filter validation runs through LogBreederHealthTreatmentRule.CheckFilter on the
            // entity being updated. Its business result is reported on the view, so a failing
            // filter surfaces as a validation result on this view.
            e.EntityView.CheckBusinessResult(LogBreederHealthTreatmentRule.CheckFilter(e.EntityView.UpdatingEntity));
        }
        #endregion

        #region properties
        /// <summary>
        /// Preference input production unit. Associated to the current production unit
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentItem.ProductionUnitId);
            }
        }
        /// <summary>
        /// Rights to enable input on batch, groups and localization
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("IsAdvancedMode")]
        public RightType BatchGroupLocalizationRightType
        {
            get
            {
                //Batch, group and localization management are hidden in non-advanced mode 
                // or when management mode is group and neither group nor localization is input

                if (!this.IsAdvancedMode
                    || (BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements[this.CurrentItem.ProductionUnitId].BatchesManagementMode == BatchesManagementMode.Group
                    && !(BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentItem.ProductionUnitId).IsInputSowGroup
                    || BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentItem.ProductionUnitId).IsInputLocalization)))
                {
                    return RightType.Hidden;
                }
                else
                {
                    return RightType.Input;
                }
            }
        }
        /// <summary>
        /// Rights to enable input on batch
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType BatchIdsRightType
        {
            get
            {
                // Batch ids can only be entered when the unit's batch management mode is not
                // Group.
                if (BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.CurrentItem.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Group)
                {
                    return RightType.Input;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// Rights to enable input on group
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // The group field is shown only when the production unit inputs sow groups.
                if (BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentItem.ProductionUnitId).IsInputSowGroup)
                {
                    return RightType.Input;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        /// <summary>
        /// Rights to enable input on localization
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        { 
            get
            {
                // The location field is shown only when the production unit inputs localization.
                if (BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentItem.ProductionUnitId).IsInputLocalization)
                {
                    return RightType.Input;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }
        #endregion
        #region Static fields
        /// <summary>
        /// Describes class type FilterLogBreederHealthTreatmentModule
        /// </summary>
        public static readonly ObjectDescription<FilterLogBreederHealthTreatmentModule> Description = new ObjectDescription<FilterLogBreederHealthTreatmentModule>(ObjectScope.UIClonable);
        /// <summary>
        /// This state is shared by all instances of the module.
        /// </summary>
        private static readonly Lanlavik.State _HealthAnalysisLoaderState = new Lanlavik.State("PreLoad");
        /// <summary>
        /// IsDetailView view's <see cref="ViewBase{TEntity}.ViewValueProperty{TView, TValue}"/>
        /// </summary>
        public static readonly ViewValueProperty<FilterLogBreederHealthTreatmentModule, Boolean> IsDetailViewProperty = new ViewValueProperty<FilterLogBreederHealthTreatmentModule, bool>("IsDetailView", true);
        #endregion

    }
}
