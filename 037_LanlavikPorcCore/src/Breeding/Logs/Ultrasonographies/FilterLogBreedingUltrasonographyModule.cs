using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    /// <summary>
    /// Module avec filtre.
    /// </summary>
    public class FilterLogBreedingUltrasonographyModule : POFilterBreedingModule<FilterLogBreedingUltrasonography, ResultLogBreedingUltrasonography.FilterLogBreedingUltrasonographyView>
    {
        #region Fields

        /// <summary>
        /// Description du module
        /// </summary>
        public static readonly ObjectDescription<FilterLogBreedingUltrasonographyModule>
            Description = new ObjectDescription<FilterLogBreedingUltrasonographyModule>(ObjectScope.View);

        #endregion

        #region Properties

        /// <summary>
        /// Acquit les droits sur le descriptif des unités de production
        /// </summary>
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                // Reads the navigation context rather than the filter or preferences, hence no
                // DependOn.
                return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit
                        ? RightType.Visible
                        : RightType.Hidden;
            }
        }

        /// <summary>
        /// Acquit les droits sur la génération de la liste des lots
        /// </summary>
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("DefaultFilterChanged")]
        public RightType BatchIdsRightType
        {
            get
            {
                // The batch field appears only if some preference uses a batch management mode
                // other than Undefined. It is editable with exactly one production unit selected
                // and read-only with none or several.
                return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.Undefined)
                        ? CurrentItem.ProductionUnitIds.Count != 1
                        ? RightType.ReadOnly
                        : RightType.Visible
                        : RightType.Hidden;
            }
        }

        /// <summary>
        /// Acquit les droits sur la génération de la liste des groupes de truies
        /// </summary>
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("DefaultFilterChanged")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // Sow groups are hidden, not made read-only, unless exactly one production unit is
                // selected and some unit inputs sow groups.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup)
                        ? CurrentItem.ProductionUnitIds.Count != 1
                        ? RightType.Hidden
                        : RightType.Visible
                        : RightType.Hidden;
            }
        }

        /// <summary>
        /// Acquit les droits sur la saisie de l'opérateur
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OperatorThirdIdsRightType
        {
            get
            {
                // Depends only on preferences, not on the selected units, so it has no DependOn on
                // ProductionUnitIds.Count.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator)
                        ? RightType.Visible
                        : RightType.Hidden;
            }
        }

        /// <summary>
        /// Acquit les droits sur la localisation
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // Same rule as sow groups: hidden unless some unit inputs a localization and
                // exactly one production unit is selected.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization)
                         ? CurrentItem.ProductionUnitIds.Count != 1
                         ? RightType.Hidden
                         : RightType.Visible
                         : RightType.Hidden;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Appliquer les filtres
        /// </summary>
        protected override void OnApplyFilters()
        {
            // Lorsque l'on est en mode avancé, si sur le champ CurrentItem.ProductionUnitIds on a plus d'un élément on vide de force
            // BatchIds, SowsGroupIds et LocalizationIds
            if (IsAdvancedMode && CurrentItem.ProductionUnitIds.Count > 1)
            {
                // This only applies with more than one unit. With none selected, the lists are
                // kept although the fields are locked, and outside advanced mode nothing is
                // cleared.
                CurrentItem.BatchIds.Clear();
                CurrentItem.SowsGroupIds.Clear();
                CurrentItem.LocalizationIds.Clear();
            }

            // The lists must be emptied before this call so the applied filter does not carry
            // them.
            base.OnApplyFilters();
        }

        #endregion
    }
}
