/*
 * Declares a filter module over FilterPeriodTattooingFarrowing entities and their view, which
 * derives a batch right from the current production unit's batch-management preference and exposes
 * a shared description that resolves the module at application-instance scope.
 */
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>Filter definition for the FilterPeriodTattooingFarrowing filter entity.</summary>
    public partial class FilterPeriodTattooingModule : POFilterModule<FilterPeriodTattooingFarrowing, FilterPeriodTattooingFarrowingView>
    {
        public RightType BatchRightType
        {
            get
            {
                // Converts "batches are managed" (any mode other than None) into a right.
                // ProductionUnitId must have a value, or Nullable.Value throws.
                return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.None);
            }
        }

        /// <summary>Static description of the FilterPeriodTattooingModule type.</summary>
        public static readonly ObjectDescription<FilterPeriodTattooingModule> Description = new ObjectDescription<FilterPeriodTattooingModule>(ObjectScope.ApplicationInstance);

    }
}
