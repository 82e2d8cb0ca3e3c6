/*
 * Backs a lookup of father breeders for the farm in the current navigation context, keyed and
 * shown by additional number. Entries come from the breeder service within the filter's criteria
 * and maximum count. Text typed into the lookup becomes a new father breeder only after the
 * breeder rule accepts it.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Breeding
{
    public class LookupFatherBreederModule :
        UICustomLookupModule<LookupFatherBreederModule, FatherBreeder, string, LookupParamsEmpty>
    {
        protected override FatherBreeder KeyToEntity(string key)
        {
            // No service call is made: the entity carries only the key, and ViewToText shows that
            // same field, so the displayed text equals the key.
            return new FatherBreeder() { AdditionalNo = key };
        }

        protected override IEnumerable<FatherBreeder> LoadEntities()
        {
            // Without filter parameters there is nothing to query, so the lookup stays empty
            // instead of calling the service.
            if (FilterParams == null)
                return new List<FatherBreeder>();

            // The farm is read from the navigation context on each load, so a farm change affects
            // the next load.
            var value =
                ServiceProviderHelper<IBreederService>.Instance.LoadFathers(
                    InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value,
                    FilterParams.Criteria, FilterParams.CountMax.Value);
            CheckBusinessResult(value);
            return value.Value;
        }

        protected override string ViewToText(EntityViewBase<FatherBreeder> view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            return view.Entity.AdditionalNo;
        }

        protected override FatherBreeder UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");
            FatherBreeder result = null;
            if (!string.IsNullOrEmpty(text))
            {
                var countries = InstanceFor<LocationDataProvider>().GetCountries(null);

                if (CheckBusinessResult(countries))
                {
                    var additionalNo = BreederRule.CheckAdditionalNo(text,
                        BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IdentificationKind, countries.Value, DateTime.Today);

                    if (CheckBusinessResult(additionalNo))
                    {
                        // Reached only when the text is non-empty, the countries loaded and the
                        // number was accepted. On every other path the result is null and
                        // CancelValue is left untouched.
                        e.CancelValue = false;
                        result = new FatherBreeder { AdditionalNo = text };
                    }
                }
            }
            return result;
        }
    }
}
