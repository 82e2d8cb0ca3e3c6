using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using System.ServiceModel;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Logs.Farrowings;

namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
    /// <summary>
    /// Module de filtre du journal des sevrages.
    /// </summary>
    public class FilterLogBreedingWeaningModule : POFilterBreedingModule<FilterLogBreedingWeaning, ResultLogBreedingWeaning.FilterLogBreedingWeaningView>
    {
        /// <summary>
        /// Description statique du module.
        /// </summary>
        public static readonly ObjectDescription<FilterLogBreedingWeaningModule> Description = new ObjectDescription<FilterLogBreedingWeaningModule>(ObjectScope.ApplicationContext);

        /// <summary>
        /// Associe les droits selon la navigation contexte pour la sélection des unités de production.
        /// </summary>
        public RightType ProductionUnitIdsRightType
        {
            get
            {
                // Production units are selectable only when the navigation context has several
                // breeding production units; otherwise the selection is hidden.
                return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.ReadWrite : RightType.None;
            }
        }

        /// <summary>
        /// Associe les droits selon la navigation contexte pour la sélection des lots.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("DefaultFilterChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType BatchIdsRightType
        {
            get
            {
                // Batches are hidden unless at least one preference uses a batches management mode
                // other than None. When shown, they are editable only with exactly one production
                // unit, and read-only with zero or several.
                return BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Values.Any(pbm => pbm.BatchesManagementMode != BatchesManagementMode.None) ?
                    CurrentItem.ProductionUnitIds.Count != 1 ? RightType.ReadOnly : RightType.ReadWrite :
                    RightType.None;
            }
        }

        /// <summary>
        /// Associe les droits selon la navigation contexte pour la sélection des bandes truies.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("DefaultFilterChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType SowsGroupIdsRightType
        {
            get
            {
                // This follows the same rule as batches, but keyed on the sow group input flag of
                // the production unit preferences.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputSowGroup) ?
                    CurrentItem.ProductionUnitIds.Count != 1 ? RightType.ReadOnly : RightType.ReadWrite :
                    RightType.None;
            }
        }

        /// <summary>
        /// Associe les droits selon la navigation contexte pour la sélection des localisations.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("DefaultFilterChanged")]
        [DependOn("CurrentItem.ProductionUnitIds.Count")]
        public RightType LocalizationIdsRightType
        {
            get
            {
                // This follows the same rule as batches, but keyed on the localization input flag.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputLocalization) ?
                    CurrentItem.ProductionUnitIds.Count != 1 ? RightType.ReadOnly : RightType.ReadWrite :
                    RightType.None;
            }
        }

        /// <summary>
        /// Associe les droits selon la navigation contexte pour la sélection des intervenants
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType OperatorThirdIdsRightType
        {
            get
            {
                // Operators do not depend on the production unit count, so only the preference
                // context change re-evaluates this right.
                return BreedingPreferenceContext.PreferenceInputProductionUnits.Any(pipu => pipu.IsInputEventOperator) ?
                    RightType.ReadWrite : RightType.None;
            }
        }

        /// <summary>
        /// Filtre sur les elements choisis
        /// </summary>
        protected override void OnApplyFilters()
        {
            // With several production units, batch, sow group and localization lists are
            // read-only. Their ids are emptied here, before the base call applies the filter. With
            // zero units they are kept.
            if (IsAdvancedMode && CurrentItem.ProductionUnitIds.Count > 1)
            {
                CurrentItem.BatchIds.Clear();
                CurrentItem.SowsGroupIds.Clear();
                CurrentItem.LocalizationIds.Clear();
            }
            
            base.OnApplyFilters();
        }
    }
}
