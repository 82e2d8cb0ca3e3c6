using System.Linq;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Logs.Tattooings;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Filter input module.
    /// </summary>
    public class FilterLogTattooingModule : POFilterBreedingModule<FilterLogTattooing, ResultLogTattooing.FilterLogTattooingView>
    {
        /// <summary>
        /// Description of the module.
        /// </summary>
        public static readonly ObjectDescription<FilterLogTattooingModule> Description = new ObjectDescription<FilterLogTattooingModule>(Lanlavik.ComponentModel.ObjectScope.Workspace);

        #region Search

        /// <summary>
        /// Gets the production unit ids rights type.
        /// </summary>
        /// <value>
        /// The production unit ids rights type.
        /// </value>
        public RightType ProductionUnitIdsRightType
        {
            // Production units can be edited only when the navigation context spans several
            // breeding units; otherwise the selection is locked to a single unit.
            get
            {
                // Si le contexte de navigation est multi site on peut selectionner plusieurs sites de production sinon on ne peut en selectionner qu'un seul
                return (InstanceFor(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit) ? RightType.Editable : RightType.Readonly;
            }
        }

        /// <summary>
        /// Gets the type of the breed ids rights.
        /// </summary>
        /// <value>
        /// The type of the breed ids rights.
        /// </value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("DefaultFilterChanged")]
        public RightType BreedIdsRightType
        {
            get
            {
                // Breeds can be edited only if at least one production unit preference allows
                // breed input.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputBreed) ?
                RightType.Editable : RightType.Readonly;
            }
        }

        /// <summary>
        /// Gets the type of the batch ids rights.
        /// </summary>
        /// <value>
        /// The type of the batch ids rights.
        /// </value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType BatchIdsRightType
        {
            get
            {
                // Batch selection only makes sense within one site: with batch management it is
                // hidden unless exactly one unit is selected, for example hidden with 0 or 2
                // units. Without any batch management it is read-only.
                return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != Breeding.Preferences.BatchesManagementMode.None) ?
                    (CurrentItem.ProductionUnitIds.Count != 1 ? RightType.Hidden : RightType.Editable) : RightType.Readonly;
            }
        }

        /// <summary>
        /// Gets the type of the localization ids rights.
        /// </summary>
        /// <value>
        /// The type of the localization ids rights.
        /// </value>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Follows the same rule as batches, but is driven by the localization input
                // preference.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ?
                (CurrentItem.ProductionUnitIds.Count != 1 ? RightType.Hidden : RightType.Editable) : RightType.Readonly;
            }
        }

        /// <summary>
        /// Gets the type of the sow id right.
        /// </summary>
        /// <value>
        /// The type of the sow id right.
        /// </value>
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("DefaultFilterChanged")]
        public RightType SowIdRightType
        {
            get
            {
                // Sow selection is read-only unless exactly one production unit is selected.
                return CurrentItem.ProductionUnitIds.Count != 1 ? RightType.Readonly : RightType.Editable;
            }
        }

        /// <see cref="ReadFilterModule&lt;TFilter&gt;.OnApplyFilters" />
        protected override void OnApplyFilters()
        {
            // Unless exactly one unit is selected the batch, localization and sow fields are hidden or read-only,
            // so values kept from a single-unit selection are cleared here before the base applies
            // the filter. Otherwise they would still restrict the results unseen.
            if (IsAdvancedMode && CurrentItem.ProductionUnitIds.Count != 1)
            {
                CurrentItem.BatchIds.Clear();
                CurrentItem.LocalizationIds.Clear();
                CurrentItem.SowId = null;
            }
            base.OnApplyFilters();
        }
        #endregion
    }
}
