/*
 * Provides a lookup that finds breeders for a piglet health treatment. Candidates are loaded
 * through HealthTreatmentBreederDataProvider, filtered by the current user's specification, the
 * production unit from the navigation context and the treatment date of the edited entity.
 * Breeders appear as their register numbers. Typed text that is not a known key becomes an
 * existing breeder only when a search returns one whose register number equals the text.
 */
using System.Collections.Generic;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    public class LookupPigletHealthTreatmentBreederModule : UICustomLookupModule<LookupPigletHealthTreatmentBreederModule, HealthTreatmentBreeder, HealthTreatmentBreederView, System.Guid, HealthTreatmentBreederParams>
    {
        #region Properties

        /// <summary>
        /// Exposes the input-farm preference from the default breeding preference context.
        /// </summary>
        public static PreferenceInputFarm PreferenceInputFarm
        {
            get { return BreedingPreferenceContext.DefaultContext.PreferenceInputFarm; }
        }

        #endregion Properties

        protected override IEnumerable<HealthTreatmentBreeder> LoadEntities()
        {
            if (this.FilterParams == null)
            {
                // With no filter there is no criteria text or result limit to pass, so no breeders
                // are returned.
                return new List<HealthTreatmentBreeder>(0);
            }
            // Calling Value on the nullable id throws when no production unit is selected in the
            // navigation context.
            System.Guid? currentProductionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
            // The search text and maximum count come from the filter, and the date comes from the
            // treatment being edited.
            var result = this.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeders(UserContext.Current.Specification.Id, currentProductionUnitId.Value, this.Params.Entity.TreatmentDate, (string)this.FilterParams.Criteria, this.FilterParams.CountMax.Value);
            this.CheckBusinessResult(result);
            return result.Value;
        }

        protected override HealthTreatmentBreeder KeyToEntity(System.Guid key)
        {
            var result = this.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder(key);
            return result;
        }

        /// <summary>
        /// A null view shows as empty text.
        /// </summary>
        protected override string ViewToText(HealthTreatmentBreederView view)
        {
            if (view != null)
            {
                return view.RegisterNo;
            }
            return string.Empty;
        }

        protected override HealthTreatmentBreeder UnknownValueToNewEntity(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                System.Guid? currentProductionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId;
                // Only one match is requested, because only the first result is checked.
                var result = this.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeders(UserContext.Current.Specification.Id, currentProductionUnitId.Value, this.Params.Entity.TreatmentDate, text, 1);
                if (this.CheckBusinessResult(result))
                {
                    // The search matches on criteria text, so its result is used only if the
                    // register number equals what was typed.
                    if (!EnumerableHelper.IsNullOrEmpty(result.Value) && POStringHelper.AreEqual(result.Value[0].RegisterNo, text))
                    {
                        return result.Value[0];
                    }
                }
            }
            // When nothing matches, the base lookup handles the text.
            return base.UnknownValueToNewEntity(text);
        }
    }
}
