using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.Filters
{
    /// <summary>
    /// Period filter module whose read right for the navigation menu depends on the current
    /// production unit's batch-management setting.
    /// </summary>
    public class FilterPeriodModule : POFilterModule<FilterPeriod, FilterPeriodView>
    {
        /// <summary>
        /// Retourne le type de droit pour la lecture des données dans le menu de navigation en fonction du paramétrage de gestion des lots
        /// </summary>
        public RightType BatchRightType
        {
            get
            {
                // Recomputed on every read, so it follows the current navigation context;
                // ProductionUnitId.Value throws if no production unit is selected.
                return RightTypeHelper.VisibilityToRightType(
                    BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(
                        InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value)
                        .BatchesManagementMode != BatchesManagementMode.None);
            }
        }
        public static readonly ObjectDescription<FilterPeriodModule> Description = new ObjectDescription<FilterPeriodModule>(ObjectScope.Local);
    }
}
