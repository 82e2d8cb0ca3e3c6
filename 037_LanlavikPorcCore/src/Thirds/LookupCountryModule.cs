/*
 * Lookup over countries keyed by string. The full list comes from the location data provider, a
 * typed key is resolved to a single country through the same provider, and each choice is
 * displayed as its ISO code. Every provider call passes its result through CheckBusinessResult
 * before Value is returned.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Module de recherche des pays.
    /// </summary>
	public class LookupCountryModule : UICustomLookupModule<LookupCountryModule, Country, string>
	{
    #region Members

        protected override Country KeyToEntity(string key)
        {
            BusinessResult<Country> result =  this.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountry(key);
            CheckBusinessResult(result);
            return result.Value;
        }
        
        protected override IEnumerable<Country> LoadEntities()
        {
            BusinessResult<List<Country>> result = this.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);
            CheckBusinessResult(result);
            return result.Value;
        }

        protected override string ViewToText(EntityViewBase<Country> view)
        {
            // A null view is rejected with ArgumentNullException rather than shown as empty text.
            if (view == null) throw new ArgumentNullException("view");
            return view.Entity.CodeISO;
        }
        #endregion        
    }
}
