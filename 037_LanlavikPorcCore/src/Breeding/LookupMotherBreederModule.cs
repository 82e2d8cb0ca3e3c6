/*
 * Backs a lookup of mother breeders for the farm in the current navigation context, identified by
 * additional number both as key and as displayed text. Entries come from the breeder service's
 * mother list, limited by the filter's criteria and maximum count. Unknown text becomes a new
 * mother breeder once the breeder rule accepts it against the input farm's identification kind,
 * the known countries and today's date.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding
{
    public class LookupMotherBreederModule :
        UICustomLookupModule<LookupMotherBreederModule, MotherBreeder, string>
    {
        /// <summary>
        /// Gets the entity to be displayed for the given key value.
        /// </summary>
        /// <remarks>Useful when setting the lookup with the current value of a property in the current window.</remarks>
        protected override MotherBreeder KeyToEntity(string key)
        {
            return new MotherBreeder() { AdditionalNo = key };
        }

        protected override IEnumerable<MotherBreeder> LoadEntities()
        {
            // With no filter parameters the lookup returns an empty list and the service is never
            // called.
            if (FilterParams == null)
                return new List<MotherBreeder>();

            // The current farm id is read at load time from the navigation context.
            var value =
                ServiceProviderHelper<IBreederService>.Instance.LoadMothers(
                    InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value,
                    FilterParams.Criteria, FilterParams.CountMax.Value);
            CheckBusinessResult(value);
            return value.Value;
        }

        protected override string ViewToText(EntityViewBase<MotherBreeder> view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            return view.Entity.AdditionalNo;
        }

        protected override MotherBreeder UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");
            MotherBreeder result = null;
            if (!string.IsNullOrEmpty(text))
            {
                var countries = InstanceFor<LocationDataProvider>().GetCountries(null);

                if (CheckBusinessResult(countries))
                {
                    // The check runs only after the country list has loaded and passed its own
                    // result check, because the rule needs those countries.
                    var additionalNo = BreederRule.CheckAdditionalNo(text,
                        BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind,
                        countries.Value, DateTime.Today);

                    if (CheckBusinessResult(additionalNo))
                    {
                        // Only a fully accepted number clears CancelValue and yields an entity.
                        // Empty text, failed countries or a rejected number return null.
                        e.CancelValue = false;
                        result = new MotherBreeder { AdditionalNo = text };
                    }
                }
            }
            return result;
        }
    }
}
