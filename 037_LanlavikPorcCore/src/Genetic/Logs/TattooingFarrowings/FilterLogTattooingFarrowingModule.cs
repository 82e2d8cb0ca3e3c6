using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowing;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    /// <summary>
    /// Résultats de filtre des lots de mise-bas
    /// </summary>
    public class FilterLogTattooingFarrowingModule : POFilterBreedingModule<FilterLogTattooingFarrowing, FilterLogTattooingFarrowingView>
    {
        /// <summary>
        /// Description de l'element
        /// </summary>
        public static readonly ObjectDescription<FilterLogTattooingFarrowingModule> Description =
            new ObjectDescription<FilterLogTattooingFarrowingModule>(ObjectScope.PerView);

        /// <summary>
        /// Gets the production unit ids right type.
        /// </summary>
        /// <value>The production unit ids right type.</value>
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                var navigationDataProvider = InstanceFor<NavigationDataProvider>();
                // The unit choice is shown only when the current navigation context has many
                // breeding units. This property carries no DependOn, so it is not re-evaluated on
                // filter changes.
                return navigationDataProvider.CurrentNavigationContext.HasManyBreedingProductionUnit
                           ? RightType.ReadWrite
                           : RightType.Hidden;
            }
        }

        /// <summary>
        /// Gets the breed ids right type.
        /// </summary>
        /// <value>The breed ids right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("DefaultFilterChanged")]
        public RightType BreedIdsRightType
        {
            get
            {
                // Breed does not depend on the unit count. It stays editable whenever any unit
                // inputs breed.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed)
                           ? RightType.ReadWrite
                           : RightType.Hidden;
            }
        }

        /// <summary>
        /// Gets the batch ids right type.
        /// </summary>
        /// <value>The batch ids right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType BatchIdsRightType
        {
            get
            {
                // Batch ids are shown as soon as any batches-management preference uses a mode
                // other than NoManagement. They become editable only when exactly one unit is
                // selected, so zero or several units give Read.
                return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(
                    pbm => pbm.BatchesManagementMode != BatchesManagementMode.None)
                           ? (CurrentItem.ProductionUnitIds.Count != 1
                                  ? RightType.Read
                                  : RightType.ReadWrite)
                           : RightType.Hidden;
            }
        }

        /// <summary>
        /// Gets the sows group ids right type.
        /// </summary>
        /// <value>The sows group ids right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // With an input sow group on any unit the field is shown. It is read-only unless
                // exactly one unit is selected, matching the clearing done when several units are
                // chosen.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup)
                           ? (CurrentItem.ProductionUnitIds.Count != 1
                                  ? RightType.Read
                                  : RightType.ReadWrite)
                           : RightType.Hidden;
            }
        }

        /// <summary>
        /// Gets the localization ids right type.
        /// </summary>
        /// <value>The localization ids right type.</value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // This is the same rule as sow groups, keyed on IsInputLocalization.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization)
                           ? (CurrentItem.ProductionUnitIds.Count != 1
                                  ? RightType.Read
                                  : RightType.ReadWrite)
                           : RightType.Hidden;
            }
        }

        /// <summary>
        /// Gets the sow id right type.
        /// </summary>
        /// <value>The sow id right type.</value>
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType SowIdRightType
        {
            // Unlike the other detail filters, the sow is hidden rather than read-only when the
            // count is not exactly one, and it does not depend on breeding preferences.
            get { return CurrentItem.ProductionUnitIds.Count != 1 ? RightType.Hidden : RightType.ReadWrite; }
        }

        /// <summary>
        /// OnApplyFilters
        /// </summary>
        protected override void OnApplyFilters()
        {
            // Detail filters only make sense for a single unit, so unless exactly one unit is
            // selected they are emptied before the base applies the filter. They are left
            // untouched when advanced mode is off.
            if (IsAdvancedMode && CurrentItem.ProductionUnitIds.Count != 1)
            {
                CurrentItem.BatchIds.Clear();
                CurrentItem.SowsGroupIds.Clear();
                CurrentItem.LocalizationIds.Clear();
                CurrentItem.SowId = null;
            }
            // The base call comes after the clearing so the filter it applies no longer carries
            // batch, sow group or location ids.
            base.OnApplyFilters();
        }
    }
}
