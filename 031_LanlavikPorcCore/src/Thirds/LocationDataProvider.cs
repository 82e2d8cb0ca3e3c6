using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.PostalAddress;
using Lanlavik.ServiceModel;
using System.Globalization;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe spécialisée pour les tiers / thisparties
    /// </summary>
    public class LocationDataProvider : LocationDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<LocationDataProvider> Description = new BusinessDataProviderDescription<LocationDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// The custom caches are global singletons, so cities and regions added by one user are
        /// visible through every provider instance.
        /// </summary>
        private static CacheDescription<string, City> _customCityCacheDescripton = new CacheDescription<string, City>(Lanlavik.ComponentModel.ObjectScope.Application);
        private static CacheDescription<string, RegionLevel2> _customRegionLevel2CacheDescription = new CacheDescription<string, RegionLevel2>(Lanlavik.ComponentModel.ObjectScope.Application);
        private static CacheDescription<string, Country> _countryCacheDescripton = new CacheDescription<string, Country>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// The country cache is cleared and refilled on a reload, so every use of it, reload and read, holds this
        /// lock: no one reads it half filled, and two reloads never fill it together.
        /// </summary>
        private static readonly object _countryCacheLock = new object();

        private Cache<string, City> _customCityCache
        {
            get { return this.InstanceFor<Cache<string, City>>(_customCityCacheDescripton); }
        }
        private Cache<string, RegionLevel2> _customRegionLevel2Cache
        {
            get { return this.InstanceFor<Cache<string, RegionLevel2>>(_customRegionLevel2CacheDescription); }
        }
        private Cache<string, Country> _countryCache
        {
            get { return this.InstanceFor<Cache<string, Country>>(_countryCacheDescripton); }
        }

        /// <summary>
        /// Renvoi un type de location compatible avec le TargetCountries du pays.
        /// </summary>
        /// <param name="countryCodeISO">Code ISO du pays.</param>
        /// <returns>Enumération correspondante au type de location.</returns>
        public override LocationKinds GetLocationKindsForCountry(string countryCodeISO)
        {
            // Countries not listed below, including codes that do not map to a TargetCountries
            // value, fall back to CityWithoutCode.
            TargetCountries convertedEnum;
            EnumHelper.Parse(countryCodeISO, out convertedEnum);
            switch (convertedEnum)
            {
                case TargetCountries.FRA:
                case TargetCountries.MCO:
                    return LocationKinds.PostalCodeCity;

                case TargetCountries.BEL:
                case TargetCountries.CHE:
                case TargetCountries.ESP:
                    return LocationKinds.ZipCodeCity;

                default:
                    return LocationKinds.CityWithoutCode;
            }
        }

        /// <summary>
        /// Renvoi la liste des pays
        /// </summary>
        /// <returns></returns>
        public override BusinessResult<List<Country>> GetCountries(Lanlavik.Data.Query.Internal.QueryParamsBase queryParams = null)
        {
            var result = new BusinessResult<List<Country>>();

            lock (_countryCacheLock)
            {
                // The country list is loaded only when the cache is invalid; once loaded it stays
                // valid until LoadCountryCache runs again.
                if (this._countryCache.State == CacheState.Invalid)
                {
                    result.Merge(LoadCountryCache());
                }
                if (result.IsSuccess)
                {
                    result.Value = _countryCache.Values.ToList();
                }
                else
                {
                    // An empty list rather than null on failure, so callers can enumerate without a
                    // null check.
                    result.Value = new List<Country>();
                }
            }

            return result;
        }


        /// <summary>
        /// Renvoi un pays de la liste des pays.
        /// </summary>
        /// <param name="countryCodeISO">Code ISO du pays à renvoyer.</param>
        /// <returns>Le pays demandé.</returns>
        public override BusinessResult<Country> GetCountry(string countryCodeISO)
        {
            if (countryCodeISO == null)
            {
                throw new ArgumentNullException("countryCodeISO");
            }
            var result = new BusinessResult<Country>();

            lock (_countryCacheLock)
            {
                if (!_countryCache.ContainsByTechnicalKey(countryCodeISO.ToUpperInvariant()))
                {
                    // A missing code triggers a full reload, so repeated requests for an unknown code
                    // call the service each time.
                    result.Merge(LoadCountryCache());
                }
                if (result.IsSuccess)
                {
                    if (!_countryCache.ContainsByTechnicalKey(countryCodeISO.ToUpperInvariant()))
                    {
                        // Only added when the reload itself succeeded; a service failure is reported
                        // by its own errors instead.
                        result.AddError(BusinessErrorKindsCore.CountryUnknown, "Core.Thirds.Errors.CountryUnknown");
                    }
                }

                if (result.IsSuccess)
                {
                    result.Value = _countryCache.GetByTechnicalKey(countryCodeISO.ToUpperInvariant());
                }
                else
                {
                    result.Value = null;
                }
            }

            return result;
        }

        private BusinessResult LoadCountryCache()
        {
            var result = new BusinessResult();

            // Clearing first means a failed load leaves the cache empty, and its state is not set
            // to Valid.
            _countryCache.Clear();

            var countryResult = ServiceProviderHelper<IPostalAddressService>.Instance.LoadCountries();
            result.Merge(countryResult);

            if (result.IsSuccess)
            {
                foreach (var item in countryResult.Value)
                {
                    // Keys come straight from CodeISO, so the lookups in GetCountry rely on the
                    // service returning upper-case codes.
                    _countryCache.Add(item.CodeISO, item);
                }
                _countryCache.State = CacheState.Valid;
            }
            return result;
        }


        /// <summary>
        /// Renvoi la liste des Regions Level 2 d'un pays.
        /// </summary>
        /// <param name="filter">Filtre de recherche.</param>
        /// <param name="queryParams">Critéres de recherche pour le Paging</param>
        /// <returns>La liste des Regions Level 2.</returns>
        public override BusinessResult<List<RegionLevel2>> GetRegionsLevel2(LocationFilter filter, Lanlavik.Data.Query.Internal.QueryParamsBase queryParams)
        {
            var result = new BusinessResult<List<RegionLevel2>>();

            //Les regions Level sont toujours dans le cache
            var regionLevel2result = InstanceFor<RegionLevel2DataProvider>(RegionLevel2DataProvider.Description).LoadRegionsLevel2(filter);
            result.Merge(regionLevel2result);

            if (result.IsSuccess && regionLevel2result.Value != null)
            {
                result.Value = regionLevel2result.Value.ToList();
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Renvoi une region level 2 spécifique.
        /// </summary>
        public override BusinessResult<RegionLevel2> GetRegionLevel2(LocationFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            var result = new BusinessResult<RegionLevel2>();

            RegionLevel2 regionLevel2 = null;
            //d'abord on verifie dans le cache des regions personnalisées
            if (!_customRegionLevel2Cache.TryGetByTechnicalKey(filter.RegionLevel2Code, out regionLevel2))
            {
                //Charger la region correspondante
                var innerResult = InstanceFor<RegionLevel2DataProvider>(RegionLevel2DataProvider.Description).LoadRegionLevel2(filter.CountryCodeISO, filter.RegionLevel2Code);
                result.Merge(innerResult);
                regionLevel2 = innerResult.Value;
            }
            result.Value = regionLevel2;
            return result;
        }

        /// <summary>
        /// Créer/ mettre à jour une region level 2 dans le cache.
        /// </summary>
        /// <param name="proposedRegionLevel2">La region level 2</param>
        /// <returns>La region level 2 finalement crée/modifiée.</returns>
        public override RegionLevel2 CreateRegionLevel2(RegionLevel2 proposedRegionLevel2)
        {
            if (proposedRegionLevel2 == null) { throw new ArgumentNullException("proposedRegionLevel2"); }

            if (!string.IsNullOrEmpty(proposedRegionLevel2.Code))
            {
                // Any previous entry under the old code is dropped before a new GUID is given, so
                // updating a region always changes its code.
                _customRegionLevel2Cache.RemoveByTechnicalKey(proposedRegionLevel2.Code);
            }
            // A fresh GUID per call means the same name added twice gives two entries with
            // different codes.
            proposedRegionLevel2.Code = Guid.NewGuid().ToString(null, CultureInfo.InvariantCulture);
            _customRegionLevel2Cache.Add(proposedRegionLevel2.Code, proposedRegionLevel2);

            return proposedRegionLevel2;
        }

        /// <summary>
        /// Renvoi la liste des cités.
        /// </summary>
        /// <param name="filter">Filtre de recherche</param>
        /// <returns>La liste des cités.</returns>
        public override BusinessResult<List<City>> GetCities(LocationFilter filter, Lanlavik.Data.Query.Internal.QueryParamsBase queryParams)
        {
            var result = new BusinessResult<List<City>>();

            var cityResult = InstanceFor<CityDataProvider>(CityDataProvider.Description).GetEntities(filter);
            result.Merge(cityResult);

            if (cityResult.IsSuccess && cityResult.Value != null)
            {
                result.Value = cityResult.Value.ToList();
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Créer ou Modifier une cité dans le cache
        /// </summary>
        /// <param name="proposedCity">La cité</param>
        /// <returns>La cité</returns>
        public override City CreateCity(City proposedCity)
        {
            if (proposedCity == null) { throw new ArgumentNullException("proposedCity"); }

            if (!string.IsNullOrEmpty(proposedCity.Id))
            {
                // The old entry is removed even when the method then returns null, so an update
                // that blanks both name and postal code deletes the city.
                _customCityCache.RemoveByTechnicalKey(proposedCity.Id);
            }

            // A city needs at least a postal code or a name to be kept.
            if(string.IsNullOrEmpty(proposedCity.PostalCode)&&string.IsNullOrEmpty(proposedCity.Name))
            {
                return null;
            }
            // Each call gives a new id, so the same city added again gets a new id and a new
            // entry.
            proposedCity.Id = Guid.NewGuid().ToString(null, CultureInfo.InvariantCulture);

            _customCityCache.Add(proposedCity.Id, proposedCity);

            return proposedCity;
        }

        /// <summary>
        /// Renvoi une cité spécifique.
        /// </summary>
        public override BusinessResult<City> GetCity(LocationFilter filter)
        {
            if (filter == null) { throw new ArgumentNullException("filter"); }
            City city = null;
            var result = new BusinessResult<City>();
            // Without a CityId no lookup is done and the result holds a null value with no error.
            if (filter.CityId != null)
            {
                //D'abord on verifie si c'est pas une ville du cache personnalisé
                if (!_customCityCache.TryGetByTechnicalKey(filter.CityId, out city))
                {
                    //Charger la cité correspondante
                    var innerResult = InstanceFor<CityDataProvider>(CityDataProvider.Description).LoadEntity(filter.CityId);
                    result.Merge(innerResult);
                    city = innerResult.Value;
                }
            }
            result.Value = city;
            return result;
        }

        /// <summary>
        /// Création d'un ville pour les codes postaux.
        /// </summary>
        /// <remarks>on doit appeler directement CreateCity</remarks>
        public override City CreatePostalCodeCity(City proposedCity)
        {
            return this.CreateCity(proposedCity);
        }

        /// <summary>
        /// Renvoi le code d'une ville spécifique.
        /// </summary>
        public string GetCustomCityId(string cityName, string postalCode)
        {
            //On appelle la méthode de création de la ville dans le cache de customisation
            //ce qui aura comme effet de rajouter la ville au cache, si pas déjà présente

            var city = CreateCity(new City { Name = cityName, PostalCode = postalCode });
            // Null when both name and postal code are empty, since CreateCity then creates
            // nothing.
            return city != null ? city.Id : null;
        }

        /// <summary>
        /// Renvoi le code d'une région level 2  spécifique.
        /// </summary>
        public string GetCustomRegionLevel2Code(string regionLevel2)
        {
            //On appelle la méthode de création de la région dans le cache de customisation
            //ce qui aura comme effet de rajouter la région au cache, si pas déjà présente

            return CreateRegionLevel2(new RegionLevel2 { Name = regionLevel2 }).Code;
        }

        /// <summary>
        /// Vérifie si une cité correspond à une cité personalisée.
        /// </summary>
        /// <param name="city">La cité à tester.</param>
        /// <returns><c>true</c> si c'est une cité personalisée, <c>false</c> sinon.</returns>
        public override bool IsCustomCity(City city)
        {
            if (city == null) { throw new ArgumentNullException("city"); }

            // Custom cities are recognised only by their id being a key of the custom cache, not
            // by their content.
            return _customCityCache.ContainsByTechnicalKey(city.Id);
        }

        /// <summary>
        /// Vérifie si une cité PostalCode correspond à une cité personalisée.
        /// </summary>
        public override bool IsCustomPostalCodeCity(City city)
        {
            //C'est pareil que la cité
            return IsCustomCity(city);
        }
    }
}
