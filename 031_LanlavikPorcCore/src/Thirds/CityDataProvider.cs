/*
 * Serves cities for postal addresses by loading a country's whole city list from
 * IPostalAddressService, page by page, into an application-scoped query cache.
 * ConvertToCachedQuery reduces a query to its country code, so one cached load per country can
 * serve every search in that country. ConvertToPublicResult then narrows that list with the
 * remaining criteria. LoadEntity resolves a single city by id, and if the city is unknown it first
 * loads the country taken from the id's first two characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Data provider sur les cités.
    /// </summary>
    public class CityDataProvider : QueryBusinessDataProviderBase<CityDataProvider, string, City, LocationFilter>
    {
        static CityDataProvider()
        {
            // The query cache is created with application scope, and the next line makes it
            // compare queries through QueryCacheDescription_AreEqualsEvent.
            Description.QueryCacheDescription = new QueryCacheDescription<string, City, LocationFilter>(Lanlavik.ComponentModel.ObjectScope.Application);
            Description.QueryCacheDescription.AreEqualsEvent += QueryCacheDescription_AreEqualsEvent;
        }
        /// <summary>
        /// Test si le cache correspond à la query public
        /// </summary>
        /// <param name="publicQuery"></param>
        /// <param name="cachedQuery"></param>
        /// <returns></returns>
        private static bool QueryCacheDescription_AreEqualsEvent(LocationFilter publicQuery, LocationFilter cachedQuery)
        {
            //On ne caractirse le cache non seulement sur le code du pays
            return ( publicQuery.CountryCodeISO == cachedQuery.CountryCodeISO&& 
                     publicQuery.PostalCode == cachedQuery.PostalCode && 
                     publicQuery.CityCode == cachedQuery.CityCode && 
                     publicQuery.City == cachedQuery.City && 
                     publicQuery.RegionLevel1Code == cachedQuery.RegionLevel1Code&&
                     publicQuery.RegionLevel2 == cachedQuery.RegionLevel2&& 
                     publicQuery.RegionLevel2Code == cachedQuery.RegionLevel2Code);
        }

        /// <summary>
        /// Méthode permettant de convertir le critère de recherche 
        /// original en critére de recherche pour le cache.
        /// </summary>
        /// <param name="publicQuery">Le critère de recherche original.</param>
        /// <returns>Le critère de recherche adapté au cache.</returns>
        protected override LocationFilter ConvertToCachedQuery(LocationFilter publicQuery)
        {
            // A null query is rejected before any cache work. Only CountryCodeISO is copied below,
            // so every other criterion stays at its default in the cached query and is applied
            // later by ConvertToPublicResult.
            if (publicQuery == null)
            {
                throw new ArgumentNullException("publicQuery");
            }
            return new LocationFilter { CountryCodeISO = publicQuery.CountryCodeISO };
        }

        /// <summary>
        /// Méthode permettant de convertir le résultat du cache en élements pouvant
        /// renvoyer à l'appelant
        /// </summary>
        /// <param name="publicQuery">Le critère de recherche original.</param>
        /// <param name="cachedResult">Les cités du cache.</param>
        /// <returns>Le résultat approprié.</returns>
        protected override System.Collections.Generic.IEnumerable<City> ConvertToPublicResult(LocationFilter publicQuery, System.Collections.Generic.IEnumerable<City> cachedResult)
        {
            // Where is deferred, so publicQuery's criteria are read when the caller enumerates. A
            // null or empty criterion is skipped, and every other one must hold, so a query with
            // only a country returns the whole cached list. Postal code is tested with StartWith;
            // region level 2 code and name, city code and city name use Contains.
            return cachedResult.Where(city =>
           {
               var result = true;
               if (!string.IsNullOrEmpty(publicQuery.RegionLevel2Code))
               {
                   result = result && POStringHelper.Contains(city.RegionLevel2Code,publicQuery.RegionLevel2Code);
               }
               if(!string.IsNullOrEmpty(publicQuery.RegionLevel2))
               {
                   result = result && POStringHelper.Contains(city.RegionLevel2Name,publicQuery.RegionLevel2);
               }
               if (!string.IsNullOrEmpty(publicQuery.PostalCode))
               {
                   result = result && POStringHelper.StartWith(city.PostalCode,publicQuery.PostalCode);
               }
               if (!string.IsNullOrEmpty(publicQuery.CityCode))
               {
                   result = result && POStringHelper.Contains(city.Code,publicQuery.CityCode);
               }
               if (!string.IsNullOrEmpty(publicQuery.City))
               {
                   result = result && POStringHelper.Contains(city.Name, publicQuery.City);
               }
               return result;
           });
            
        }
        
        /// <summary>
        /// Chargement des cités
        /// </summary>
        protected override BusinessResult<IEnumerable<City>> LoadEntities(LocationFilter query)
        {
            if (query == null)
            {
                throw new System.ArgumentNullException("query");
            }
            BusinessResult<IEnumerable<City>> businessResult = new BusinessResult<IEnumerable<City>>();
            string remainingForNextPage = null;
            string nextPageIndex = null;

            List<City> cities = new List<City>();

            // The first call passes a null page index, and each later call passes the index the
            // previous call returned. The loop stops on a null index or on the first error.
            do
            {
                BusinessResult<List<City>> result = ServiceProviderHelper<IPostalAddressService>.Instance.LoadCitiesPaginated(query.CountryCodeISO, remainingForNextPage, out nextPageIndex);
                // Merging every page into one businessResult means a single failed page fails the
                // whole load, and that page's errors reach the caller.
                businessResult.Merge(result);

                if (businessResult.IsSuccess)
                {
                    cities.AddRange(result.Value);
                    remainingForNextPage = nextPageIndex;
                }
            } while (businessResult.IsSuccess && nextPageIndex != null);



            // On failure the pages already gathered are dropped, so the caller gets an empty list
            // with the errors rather than part of a country.
            if (!businessResult.IsSuccess)
            {
                cities.Clear();
            }

            businessResult.Value = cities;
            return businessResult;
        }

        /// <summary>
        /// Charge la cité pour son identifiant
        /// </summary>
        /// <param name="id">Identifiant technique</param> 
        /// <returns></returns>
        public BusinessResult<City> LoadEntity(string id)
        {   
            if (id == null)
            {
                throw new ArgumentNullException("id");  
            }
            var result = new BusinessResult<City>();            
            var city = this.KeyToEntity(id);
            // An unknown id longer than two characters is read as starting with a country code.
            // For "FR75056", country "FR" is fetched through GetEntities and the key is looked up
            // again. A shorter id, or one still unknown after that, leaves Value null, with an
            // error only if the load merged one.
            if(city == null&& id.Length > 2)
            {
                LocationFilter filter = new LocationFilter { CountryCodeISO = id.Substring(0,2) };                
                var subResult = new BusinessResult();
                GetEntities(filter, out subResult);
                result.Merge(subResult);
                city = KeyToEntity(id);
            }            
            result.Value = city;
            
            return result;
        }        
    }
}
