/*
 * Supplies region level 2 entries for a country and keeps each country's full list in an
 * application-scoped cache. The cache is keyed by country code, and each value is a dictionary
 * keyed by region code. Both load methods fill the cache and then read from it. The service is
 * called only when the country is absent, and a failed call caches nothing, so the next request
 * tries again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Data provider sur les regions Level 2
    /// </summary>
    public class RegionLevel2DataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<RegionLevel2DataProvider> Description = new BusinessDataProviderDescription<RegionLevel2DataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        private static readonly CacheDescription<string, Dictionary<string, RegionLevel2>> _regionLevel2CacheDescription = new CacheDescription<string, Dictionary<string, RegionLevel2>>(Lanlavik.ComponentModel.ObjectScope.Application);

        private Cache<string, Dictionary<string, RegionLevel2>> RegionLevel2Cache
        {
            get { return this.InstanceFor<Cache<string, Dictionary<string, RegionLevel2>>>(_regionLevel2CacheDescription); }
        }

        /// <summary>
        /// Chargement des Regions level 2
        /// </summary>
        public BusinessResult<IEnumerable<RegionLevel2>> LoadRegionsLevel2(LocationFilter filter)
        {
            var result = new BusinessResult<IEnumerable<RegionLevel2>>();
            // Starting from an empty list means a failed load returns an empty sequence rather
            // than null.
            result.Value = new List<RegionLevel2>();


            if (!RegionLevel2Cache.ContainsByTechnicalKey(filter.CountryCodeISO))
            {
                var subResult = ServiceProviderHelper<IPostalAddressService>.Instance.LoadRegionsLevel2(filter.CountryCodeISO);
                result.Merge(subResult);
                // ToDictionary below throws if two regions share a Code or a Code is null, so such
                // a list is never cached.
                if (result.IsSuccess)
                {
                    //Ajout au cache 
                    RegionLevel2Cache.Add(filter.CountryCodeISO, subResult.Value.ToDictionary(item => item.Code));
                }
            }
            //Chargement à partir du cache            
            if (RegionLevel2Cache.ContainsByTechnicalKey(filter.CountryCodeISO))
            {
                // Each non-empty criterion must equal the region's field exactly through
                // object.Equals, so the string comparison is case-sensitive. The Where is deferred
                // and reads the cached dictionary only when enumerated.
                result.Value = RegionLevel2Cache.GetByTechnicalKey(filter.CountryCodeISO).Values.Where(item => (string.IsNullOrEmpty(filter.RegionLevel1Code) || object.Equals(item.RegionLevel1Code, filter.RegionLevel1Code))
                    && (string.IsNullOrEmpty(filter.RegionLevel2Code) || object.Equals(item.Code, filter.RegionLevel2Code))
                    && (string.IsNullOrEmpty(filter.RegionLevel2) || object.Equals(item.Name, filter.RegionLevel2))
                );
            }

            return result;
        }

        /// <summary>
        /// Finds one region by country and exact code, loading the country's list first when it is
        /// not cached. An unknown code leaves Value null without adding an error.
        /// </summary>
        public BusinessResult<RegionLevel2> LoadRegionLevel2(string country, string code)
        {
            if (country == null) { throw new ArgumentNullException("country"); }
            if (code == null) { throw new ArgumentNullException("code"); }
            var result = new BusinessResult<RegionLevel2>();

            if (!RegionLevel2Cache.ContainsByTechnicalKey(country))
            {
                var subResult = ServiceProviderHelper<IPostalAddressService>.Instance.LoadRegionsLevel2(country);
                result.Merge(subResult);
                if (result.IsSuccess)
                {
                    //Ajout au cache 
                    RegionLevel2Cache.Add(country, subResult.Value.ToDictionary(item => item.Code));
                }
            }
            //Chargement à partir du cache            
            if (RegionLevel2Cache.ContainsByTechnicalKey(country))
            {
                var regionLevel2Dico = RegionLevel2Cache.GetByTechnicalKey(country);
                // Testing ContainsKey first avoids the KeyNotFoundException the indexer would
                // throw for an unknown code.
                if (regionLevel2Dico.ContainsKey(code))
                {
                    result.Value = regionLevel2Dico[code];
                }
            }
            return result;
        }
    }
}
