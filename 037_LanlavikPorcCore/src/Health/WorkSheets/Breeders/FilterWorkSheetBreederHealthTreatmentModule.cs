/*
 * Drives a breeder health-treatment worksheet filter. It exposes RightType values that show, lock
 * or hide the batch, sows group and localization fields according to the selected production
 * unit's breeding preferences, and it keeps the filter item in step with navigation. Initialize
 * subscribes to preference-context changes and to the navigation manager's ChangeExecute. Both
 * handlers choose between batch and period selection the same way, and a navigation change also
 * copies the new unit and empties the id lists. A static constructor attaches validation to the
 * shared view instance, so updates are checked by the filter rule.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatment;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Provides logic around a FilterWorkSheetBreederHealthTreatment.
    /// </summary>
    public class FilterWorkSheetBreederHealthTreatmentModule : POFilterBreedingNavigationModule<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterWorkSheetBreederHealthTreatmentModule"/> class.
        /// </summary>
        public FilterWorkSheetBreederHealthTreatmentModule()
        {
        }

        /// <summary>
        /// Runs once per type, so the static Validating handler is attached a single time to the
        /// shared view instance no matter how many modules are created.
        /// </summary>
        static FilterWorkSheetBreederHealthTreatmentModule()
        {
            FilterWorkSheetBreederHealthTreatmentView.FilterWorkSheetBreederHealthTreatmentViewInstance.Validating += FilterWorkSheetBreederHealthTreatmentViewInstance_Validating;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns whether list display as a summary
        /// </summary>
        public bool IsSummaryView { get { return this.GetValue(IsSummaryViewProperty); } set { SetValue(IsSummaryViewProperty, value); } }

        /// <summary>
        /// Returns the rights of the batch selection
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsBatchSelectedRightType
        {
            get
            {
                // With no production unit there are no preferences to read, so the selector is
                // hidden. This guard also keeps the .Value access below from running on a missing
                // id.
                if (GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                    return RightType.Hidden;

                // Simplified batch management hides the selector, and any other mode makes it
                // fully editable.
                return BreedingPreferenceContext.GetPreferenceBatchesManagement(NavigationManager.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.Simplified ? RightType.Hidden : RightType.ExecuteWriteRead;
            }
        }
        
        /// <summary>
        /// Returns the rights of the batch fields
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItem.IsBatchSelected")]
        [DependOn("DefaultFilterChanged")]
        public RightType IsBatchSelectedVisibilityRightType
        {
            get
            {
                // Outcomes: no unit or Simplified mode gives Hidden. Otherwise, IsBatchSelected
                // true gives ExecuteWriteRead, and any other value gives ReadOnly.
                bool showBatches = false;
                RightType result = RightType.Hidden;

                if (!GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                {
                    showBatches = BreedingPreferenceContext.GetPreferenceBatchesManagement(NavigationManager.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.Simplified;
                }

                if (showBatches)
                {
                    // The explicit comparison with true sends every value other than true to
                    // ReadOnly, including null if the property is nullable.
                    if (CurrentItem.IsBatchSelected == true)
                        result = RightType.ExecuteWriteRead;
                    else
                        result = RightType.ReadOnly;
                }

                return result;
            }
        }

        /// <summary>
        /// Return whether the sows group field has to be visible
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Like the batch rights, the sows group stays hidden while no unit is chosen.
                if (GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                    return RightType.Hidden;
                // Only a unit whose input preferences enable sow groups exposes the field, and it
                // is then fully editable.
                if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value).IsInputSowGroup)
                {
                    return RightType.Hidden;
                }
                return RightType.ExecuteWriteRead;
            }
        }

        /// <summary>
        /// Return whether the localization field has to be visible
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Shown only when the unit's input preferences ask for a location; hidden while no
                // unit is chosen.
                if (GuidHelper.IsNullOrEmpty(NavigationManager.ProductionUnitId))
                    return RightType.Hidden;
                if (!BreedingPreferenceContext.GetPreferenceInputProductionUnit(NavigationManager.ProductionUnitId.Value).IsInputLocalization)
                {
                    return RightType.Hidden;
                }
                return RightType.ExecuteWriteRead;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Initializes the module.
        /// </summary>
        /// <param name="module">parent module.</param>
        public override void Initialize(IUIModule module)
        {
            base.Initialize(module);
            BreedingPreferenceContextChangedProperty.Changed += BreedingPreferenceContextChangedProperty_Changed;
            // From here on, each navigation change is routed to NavigationManager_ChangeExecute,
            // which rewrites CurrentItem.
            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;            
        }

        /// <summary>
        /// Change the property
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<FilterWorkSheetBreederHealthTreatment>, POFilterBreedingModule<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView>, bool> e)
        {
            // Puts CurrentItem into edit mode before its selection flags are rewritten.
            this.CurrentItem.BeginEdit();

            // When period selection is not already on, batch selection follows the unit's
            // preference: true unless batch management is Simplified. Example: with period off and
            // mode Simplified, IsBatchSelected becomes false, and the next step then turns
            // IsPeriodSelected on.
            if (this.CurrentItem.IsPeriodSelected != true)
                this.CurrentItem.IsBatchSelected = BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentItem.ProductionUnitId).BatchesManagementMode != BatchesManagementMode.Simplified;

            // Ensures that at least one of batch or period selection ends up true. If period was
            // already on it is kept, and otherwise it is switched on whenever batch selection came
            // out false.
            if (this.CurrentItem.IsBatchSelected != true)
                this.CurrentItem.IsPeriodSelected = true;
        }     

        /// <summary>
        /// Validate filter
        /// </summary>
        /// <param name="sender">serder validated</param>
        /// <param name="e">event arg</param>
        private static void FilterWorkSheetBreederHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreederHealthTreatment, FilterWorkSheetBreederHealthTreatmentView> e)
        {
            // The filter rule checks the entity being updated, and its business result is handed
            // back to the view through CheckBusinessResult.
            e.EntityView.CheckBusinessResult(FilterWorkSheetBreederHealthTreatmentRule.CheckFilter(e.EntityView.UpdatingEntity));
        }

        /// <summary>
        /// NavigationManager Change Executed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            this.CurrentItem.BeginEdit();

            // The event's ProductionUnit is read with .Value and no check, so this handler expects
            // every navigation change to carry a unit.
            this.CurrentItem.ProductionUnitId = e.ProductionUnit.Value;

            // Same batch/period choice as the preference-change handler, except that the unit is
            // taken from the event instead of from CurrentItem.
            if (this.CurrentItem.IsPeriodSelected != true)
                this.CurrentItem.IsBatchSelected = BreedingPreferenceContext.GetPreferenceBatchesManagement(e.ProductionUnit.Value).BatchesManagementMode != BatchesManagementMode.Simplified;
            if (this.CurrentItem.IsBatchSelected != true)
                this.CurrentItem.IsPeriodSelected = true;

            //reset ids
            this.CurrentItem.BatchIds.Clear();
            // These lists, like BatchIds above, hold ids picked under the previous unit, so they
            // are emptied rather than carried over to the new one.
            this.CurrentItem.SowsGroupIds.Clear();
            this.CurrentItem.LocalizationIds.Clear();
            this.CurrentItem.ProtocolIds.Clear();
        }
        
        /// <summary>
        /// Defines fields when user clears filter
        /// </summary>
        protected override void OnClearFilters()
        {
            base.OnClearFilters();

            // After the base resets the filter, the navigation manager is pointed at the
            // production unit held by CurrentEntity.
            this.NavigationManager.ProductionUnitId = this.CurrentEntity.ProductionUnitId;
        }

        #endregion
        
        #region properties

        #region IsSummaryViewProperty

        /// <summary>
        /// Property for SummaryView
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<FilterWorkSheetBreederHealthTreatment>>.ViewValueProperty<FilterWorkSheetBreederHealthTreatmentModule, bool> IsSummaryViewProperty = new ViewBase<ItemOfEntity<FilterWorkSheetBreederHealthTreatment>>.ViewValueProperty<FilterWorkSheetBreederHealthTreatmentModule, bool>("IsSummaryView");

        #endregion

        #endregion

        #region Fields
        
        /// <summary>
        /// Description
        /// </summary>
        public static readonly ObjectDescription<FilterWorkSheetBreederHealthTreatmentModule> Description = new ObjectDescription<FilterWorkSheetBreederHealthTreatmentModule>(ObjectScope.Module);

        #endregion
    }
}
