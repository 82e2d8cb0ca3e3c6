/*
 * Adds display-only properties to the cross-breed view, each computed on read from the generated
 * entity values. The three breed labels load the referenced breed through the module's breed data
 * provider and fall back to an empty string. The two input masks read the genetic preferences of
 * the production unit in the current navigation context and convert the stored mask through
 * CrossBreedRule. No result is cached, so each read repeats its lookup.
 */
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Preferences;
using Lanlavik.Data;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Genetic.Lists.InputCrossBreed
{
    public partial class RepositoryCrossBreedView : EntityViewBase<RepositoryCrossBreed>
    {
        #region View properties

        public string ChildBreedLabel
        {
            get
            {
                string childBreedLabel = string.Empty;
                // The breed is loaded again on every read of the label, keyed by the child breed
                // reference.
                BusinessResult<RepositoryBreed> childBreedResult = this.Module.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(this.ChildRepositoryBreedId);
                // A failed load and a successful load that finds no breed both leave the label
                // empty rather than null.
                if (childBreedResult.IsSuccess && childBreedResult.Value != null)
                {
                    childBreedLabel = childBreedResult.Value.Name;
                }
                return childBreedLabel;
            }
        }

        public string FatherBreedLabel
        {
            get
            {
                string fatherBreedLabel = string.Empty;
                BusinessResult<RepositoryBreed> fatherBreedResult = this.Module.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(this.FatherRepositoryBreedId);
                if (fatherBreedResult.IsSuccess && fatherBreedResult.Value != null)
                {
                    fatherBreedLabel = fatherBreedResult.Value.Name;
                }
                return fatherBreedLabel;
            }
        }

        public string MotherBreedLabel
        {
            get
            {
                string motherBreedLabel = string.Empty;
                BusinessResult<RepositoryBreed> motherBreedResult = this.Module.InstanceFor<RepositoryBreedDataProvider>(RepositoryBreedDataProvider.Description).LoadEntity(this.MotherRepositoryBreedId);
                if (motherBreedResult.IsSuccess && motherBreedResult.Value != null)
                {
                    motherBreedLabel = motherBreedResult.Value.Name;
                }
                return motherBreedLabel;
            }
        }

        public PreferenceGeneticProductionUnit PreferenceGeneticProductionUnit
        {
            get
            {
                // Needs a production unit in the current navigation context, because reading Value
                // on an empty nullable id throws InvalidOperationException.
                PreferenceGeneticProductionUnit preferenceGeneticProductionUnit = new PreferenceGeneticContext().GetPreferenceGeneticProductionUnit(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
                if (preferenceGeneticProductionUnit != null)
                {
                    return preferenceGeneticProductionUnit;
                }
                // A default instance stands in when no preference is found, so the mask properties
                // can read its flag without a null check.
                return new PreferenceGeneticProductionUnit();
            }
        }

        public string InputTattooingMask
        {
            get
            {
                // The increment-order flag is passed negated: a true preference sends false to the
                // conversion.
                return CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(this.TattooingMask, !this.PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
            }
        }

        public string InputSpecificNumberMask
        {
            get
            {
                // This reads the tattooing increment-order flag too, so both masks are converted
                // with the same setting.
                return CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(this.SpecificNumberMask, !this.PreferenceGeneticProductionUnit.IsInputTattooingMaskIncrementOrder);
            }
        }

        public string CoveringConditionLabel
        {
            get
            {
                // Turns the enum value into its resource string for display.
                return EnumHelper.GetResourceString<CoveringCondition>(this.CoveringCondition);
            }
        }

        #endregion
    }
}
