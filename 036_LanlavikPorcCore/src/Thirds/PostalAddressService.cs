using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Description résumée de PostalAddressService
    /// </summary>
    public class PostalAddressService : ServiceBase, IPostalAddressService
    {
        #region PostalAddresses

        #region Countries

        #region Load

        /// <summary>
        /// Recherche des pays
        /// </summary>
        /// <returns>Liste des pays</returns>
        public BusinessResult<List<Country>> LoadCountries()
        {
            // The data layer's result is returned as is, including any errors it recorded.
            return PostalAddressDal.LoadCountries();
        }

        /// <summary>
        /// Recherche un pays
        /// </summary>
        /// <param name="countryCodeIso"></param>
        /// <returns>le pays</returns>
        public BusinessResult<Country> LoadCountry(string countryCodeIso)
        {
            // Starts as an empty result. It is replaced entirely by the data layer's result when
            // the code is present.
            BusinessResult<Country> br = new BusinessResult<Country>();
            if (string.IsNullOrEmpty(countryCodeIso))
            {
                // A null or empty code is rejected here without calling the data layer. The caller
                // gets an error result with no value.
                br.AddError(BusinessErrorKindsCore.CountryCodeIsoNull, "//Core.Thirds.Errors.CountryCodeIsoNull");
            }
            else
            {
                br = PostalAddressDal.LoadCountry(countryCodeIso);
            }
            return br;
        }
        #endregion

        #region Region level2

        #region Load

        /// <summary>
        /// Recherche des regions level2
        /// </summary>
        /// <param name="countryCodeISO">CodeISO du pays</param>
        /// <returns>Liste des regions level2</returns>
        public BusinessResult<List<RegionLevel2>> LoadRegionsLevel2(string countryCodeISO)
        {
            return PostalAddressDal.LoadRegionsLevel2(countryCodeISO);
        }

        /// <summary>
        /// Recherche une region level2
        /// </summary>
        /// <param name="countryId"></param>
        /// <param name="regionLevel2Code"></param>
        /// <returns>la region level 2</returns>
        public BusinessResult<RegionLevel2> LoadRegionLevel2(string countryId, string regionLevel2Code)
        {
            BusinessResult<RegionLevel2> br = new BusinessResult<RegionLevel2>();
            // Only the region code is tested. countryId is passed to the data layer as given, even
            // when null or empty.
            if (string.IsNullOrEmpty(regionLevel2Code))
            {
                br.AddError(BusinessErrorKindsCore.RegionLevel2CodeNull, "//Core.Thirds.Errors.RegionLevel2CodeNull");
            }
            else
            {
                br = PostalAddressDal.LoadRegionLevel2(countryId, regionLevel2Code);
            }
            return br;
        }
        #endregion
        #endregion

        #region City

        #region Load

        /// <summary>
        /// Recherche des villes paginées
        /// </summary>
        /// <param name="country">pays</param>
        /// <param name="firstCityId">première ville à récupérer</param>
        /// <param name="nextCityId">prochaine ville à récupérer</param>
        /// <returns></returns>
        public BusinessResult<List<City>> LoadCitiesPaginated(string country, string firstCityId, out string nextCityId)
        {
            // The page size is fixed at 20000 cities per call. nextCityId comes back from the data
            // layer and is the value to pass as firstCityId on the next call.
            return PostalAddressDal.LoadCitiesPaginated(country, 20000, firstCityId, out nextCityId);
        }

        /// <summary>
        /// Recherche une ville
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns>la ville</returns>
        public BusinessResult<City> LoadCity(string cityId)
        {
            BusinessResult<City> br = new BusinessResult<City>();
            if (string.IsNullOrEmpty(cityId))
            {
                // An empty or null city id gives an error result and no database call.
                br.AddError(BusinessErrorKindsCore.CityIdNull, "Core.Thirds.Errors.CityIdNull");
            }
            else
            {
                br = PostalAddressDal.LoadCity(cityId);
            }
            return br;
        }
        #endregion
        #endregion

        #endregion

        #endregion
    }
}
