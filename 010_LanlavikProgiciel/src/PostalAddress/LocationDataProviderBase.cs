/*
 * Defines the location provider contract in two layers: abstract methods that each application's
 * provider implements for countries, level 2 regions and cities, and concrete members built on
 * them. Every Get call that returns a BusinessResult has an overload with an out BusinessResult,
 * which unwraps it through Unwrap. The Save overloads with out simply forward. The two
 * display-mode checks read the country's LocationKinds flags, so they depend only on
 * GetLocationKindsForCountry.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Progiciel.PostalAddress
{
    /// <summary>
    /// Base of the location providers: an application's provider gives its countries, regions level 2 and cities
    /// (and the custom ones typed by the user); the base gives the rest of <see cref="ILocationDataProviderBase"/>.
    /// It has no regions level 1 of its own, stores nothing on save (what is created stays with the provider) and
    /// leaves the filtering of the lookups (null) to the lookups, over the entities they loaded.
    /// </summary>
    public abstract class LocationDataProviderBase : BusinessDataProviderBase, ILocationDataProviderBase
    {
        /// <summary>
        /// Both display-mode checks below take their answer from the flags this returns.
        /// </summary>
        public abstract LocationKinds GetLocationKindsForCountry(string countryCodeISO);

        public abstract BusinessResult<List<Country>> GetCountries(QueryParamsBase queryParams = null);

        public abstract BusinessResult<Country> GetCountry(string countryCodeISO);

        /// <summary>
        /// Only level 2 regions and cities are abstract; level 1 gets empty defaults further down.
        /// </summary>
        public abstract BusinessResult<List<RegionLevel2>> GetRegionsLevel2(LocationFilter filter, QueryParamsBase queryParams);

        public abstract BusinessResult<RegionLevel2> GetRegionLevel2(LocationFilter filter);

        public abstract RegionLevel2 CreateRegionLevel2(RegionLevel2 proposedRegionLevel2);

        public abstract BusinessResult<List<City>> GetCities(LocationFilter filter, QueryParamsBase queryParams);

        public abstract BusinessResult<City> GetCity(LocationFilter filter);

        public abstract City CreateCity(City proposedCity);

        /// <summary>
        /// Postal code cities are created by their own abstract method but saved through
        /// SavePostalCodeCity, which falls back to SaveCity.
        /// </summary>
        public abstract City CreatePostalCodeCity(City proposedCity);

        public abstract bool IsCustomCity(City city);

        public abstract bool IsCustomPostalCodeCity(City city);

        /// <summary>
        /// The cities of a country entered by name only are typed as text.
        /// </summary>
        public virtual bool IsCityLookupDisplayModeTextOnly(string countryCodeISO)
        {
            // If the flags for a country include CityWithoutCode this returns true; a set without
            // that flag gives false.
            return GetLocationKindsForCountry(countryCodeISO).HasFlag(LocationKinds.CityWithoutCode);
        }

        /// <summary>
        /// The region level 2 of a country that has none in the list is typed as text.
        /// </summary>
        public virtual bool IsRegionLevel2LookupDisplayModeTextOnly(string countryCodeISO)
        {
            // The test is negated: the lookup is text only when the RegionLevel2 flag is absent,
            // and a list lookup when it is present.
            return !GetLocationKindsForCountry(countryCodeISO).HasFlag(LocationKinds.RegionLevel2);
        }

        /// <summary>
        /// br receives the whole result object and the return is its Value, so one call gives the
        /// caller both.
        /// </summary>
        public List<Country> GetCountries(QueryParamsBase queryParams, out BusinessResult br)
        {
            return Unwrap(GetCountries(queryParams), out br);
        }

        /// <summary>
        /// Returns null with no autocompletion unless a subclass overrides it; the same holds for
        /// the level 2, level 1 and city filters.
        /// </summary>
        public virtual IEnumerable<Country> FilterCountries(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            autocompletion = null;
            return null;
        }

        public Country GetCountry(string countryCodeISO, out BusinessResult br)
        {
            return Unwrap(GetCountry(countryCodeISO), out br);
        }

        public List<RegionLevel2> GetRegionsLevel2(LocationFilter filter, QueryParamsBase queryParams, out BusinessResult br)
        {
            return Unwrap(GetRegionsLevel2(filter, queryParams), out br);
        }

        public virtual IEnumerable<RegionLevel2> FilterRegionsLevel2(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            autocompletion = null;
            return null;
        }

        public RegionLevel2 GetRegionLevel2(LocationFilter filter, out BusinessResult br)
        {
            return Unwrap(GetRegionLevel2(filter), out br);
        }

        public virtual BusinessResult SaveRegionLevel2(RegionLevel2 regionLevel2)
        {
            // Saves nothing and returns a new, empty result; the out overload just passes it on.
            return new BusinessResult();
        }

        public void SaveRegionLevel2(RegionLevel2 regionLevel2, out BusinessResult br)
        {
            br = SaveRegionLevel2(regionLevel2);
        }

        public virtual BusinessResult<List<RegionLevel1>> GetRegionsLevel1(LocationFilter filter, QueryParamsBase queryParams)
        {
            // The list is empty, not null, so callers can iterate it without a check.
            return new BusinessResult<List<RegionLevel1>> { Value = new List<RegionLevel1>() };
        }

        public List<RegionLevel1> GetRegionsLevel1(LocationFilter filter, QueryParamsBase queryParams, out BusinessResult br)
        {
            return Unwrap(GetRegionsLevel1(filter, queryParams), out br);
        }

        public virtual IEnumerable<RegionLevel1> FilterRegionsLevel1(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            autocompletion = null;
            return null;
        }

        public virtual BusinessResult<RegionLevel1> GetRegionLevel1(LocationFilter filter)
        {
            // Value is left unset, so the out overload returns its default.
            return new BusinessResult<RegionLevel1>();
        }

        public RegionLevel1 GetRegionLevel1(LocationFilter filter, out BusinessResult br)
        {
            return Unwrap(GetRegionLevel1(filter), out br);
        }

        public virtual RegionLevel1 CreateRegionLevel1(RegionLevel1 proposedRegionLevel1)
        {
            // Hands the proposal back unchanged.
            return proposedRegionLevel1;
        }

        public virtual BusinessResult SaveRegionLevel1(RegionLevel1 regionLevel1)
        {
            return new BusinessResult();
        }

        public void SaveRegionLevel1(RegionLevel1 regionLevel1, out BusinessResult br)
        {
            br = SaveRegionLevel1(regionLevel1);
        }

        public List<City> GetCities(LocationFilter filter, QueryParamsBase queryParams, out BusinessResult br)
        {
            return Unwrap(GetCities(filter, queryParams), out br);
        }

        public virtual IEnumerable<City> FilterCities(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            autocompletion = null;
            return null;
        }

        public City GetCity(LocationFilter filter, out BusinessResult br)
        {
            return Unwrap(GetCity(filter), out br);
        }

        public virtual BusinessResult SaveCity(City city)
        {
            return new BusinessResult();
        }

        public void SaveCity(City city, out BusinessResult br)
        {
            br = SaveCity(city);
        }

        public virtual BusinessResult SavePostalCodeCity(City postalCodeCity)
        {
            // Routed to SaveCity, so a subclass that overrides only SaveCity also handles postal
            // code cities.
            return SaveCity(postalCodeCity);
        }

        public void SavePostalCodeCity(City postalCodeCity, out BusinessResult br)
        {
            br = SavePostalCodeCity(postalCodeCity);
        }

        /// <summary>
        /// br is set before result.Value is read, so a null result sets br to null and then throws
        /// NullReferenceException.
        /// </summary>
        private static T Unwrap<T>(BusinessResult<T> result, out BusinessResult br)
        {
            br = result;
            return result.Value;
        }
    }
}
