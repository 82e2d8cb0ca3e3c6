/*
 * Builds the health-treatment filter module and exposes a right for batch-related elements that
 * follows the current production unit's batch-management preference. BatchRightType is computed
 * from the production unit in the navigation context and that unit's preference in the default
 * breeding preference context. It is declared as depending on BreedingPreferenceContextChanged,
 * and that flag is the module's only settable state.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using System;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    public class FilterHealthTreatmentModule : POFilterModule<HealthTreatmentFilter, HealthTreatmentFilterView>
	{
		public new static readonly ObjectDescription<FilterHealthTreatmentModule> Description = new ObjectDescription<FilterHealthTreatmentModule>(ObjectScope.Module);

        /// <summary>
        /// This flag's value is never read in this class; it exists as the declared dependency
        /// source for BatchRightType.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }
        public static readonly ViewBase<ItemOfEntity<HealthTreatmentFilter>>.ViewValueProperty<FilterHealthTreatmentModule, bool> BreedingPreferenceContextChangedProperty = new ViewBase<ItemOfEntity<HealthTreatmentFilter>>.ViewValueProperty<FilterHealthTreatmentModule, bool>("BreedingPreferenceContextChanged");

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType BatchRightType
        {
            get
            {
                Guid productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
                // Any BatchesManagementMode other than zero counts as visible. For example, mode 0
                // passes false and mode 2 passes true to VisibilityToRightType.
                return RightTypeHelper.VisibilityToRightType((uint)UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(productionUnitId).BatchesManagementMode != 0u);
            }
        }
    }
}
