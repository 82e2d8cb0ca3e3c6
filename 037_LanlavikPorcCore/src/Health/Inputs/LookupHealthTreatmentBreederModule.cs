/*
 * Provides a custom lookup of health-treatment breeders for the current production unit, filtered
 * by the edited treatment's TreatmentDate. LoadEntities returns nothing until FilterParams exists;
 * otherwise it asks the breeder data provider for at most CountMax matches on the criteria. A
 * selected breeder is displayed by its RegisterNo. Typed text that matches no listed item is
 * resolved through a single-row load, and that row is kept only when its RegisterNo equals the
 * text.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    public class LookupHealthTreatmentBreederModule : UICustomLookupModule<LookupHealthTreatmentBreederModule, HealthTreatmentBreeder, HealthTreatmentBreederView, Guid, HealthTreatmentBreederParams>
    {
        public static PreferenceInputFarm PreferenceInputFarm => UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm;

		protected override IEnumerable<HealthTreatmentBreeder> LoadEntities()
        {
            if (FilterParams == null)
            {
				// Lookup géré en dynamique donc FilterParams initialisé en focus sur le champ donc la filtrage ne se fait pas à l'ouverture au moment de la requete trigger 
				return new List<HealthTreatmentBreeder>();
            }

			Guid productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
            // The final argument is true here and false in UnknownValueToNewEntity, so the listing
            // load and the text resolution call the provider differently.
            BusinessResult<List<HealthTreatmentBreeder>> result = this.InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeders(productionUnitId, FilterParams.Criteria, FilterParams.CountMax.Value, Params.Entity.TreatmentDate, true);
            // The outcome is checked before result.Value is returned, and the boolean it returns
            // is ignored here.
            CheckBusinessResult(result);
            return result.Value;
        }

		protected override HealthTreatmentBreeder KeyToEntity(Guid key)
        {
            return this.InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeder(key);
        }

        protected override string ViewToText(HealthTreatmentBreederView view)
        {
            // A missing view shows as an empty string, not null.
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
                Guid productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
                BusinessResult<List<HealthTreatmentBreeder>> result = this.InstanceFor<HealthTreatmentBreederDataProvider>().LoadBreeders(productionUnitId, text, 1, Params.Entity.TreatmentDate, false);
                // The && chain short-circuits, so result.Value is read only after the check
                // passes, and index 0 only when the list has items. If "A12" returns "A123" first,
                // AreEqual fails and the base handling applies.
                if (CheckBusinessResult(result) && !result.Value.IsNullOrEmpty() && POStringHelper.AreEqual(result.Value[0].RegisterNo, text))
                {
                    return result.Value[0];
                }
            }
            return base.UnknownValueToNewEntity(text);
        }
	}
}
