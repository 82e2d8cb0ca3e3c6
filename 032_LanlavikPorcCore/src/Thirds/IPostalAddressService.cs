/*
 * WCF contract for looking up postal reference data: countries by ISO code, second-level regions
 * within a country, and cities, which are loaded a page at a time.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Thirds
{
    [ServiceContract]
    [StandardFaults]
    public interface IPostalAddressService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Country>> LoadCountries();

        [OperationContract]
        BusinessResult<Country> LoadCountry(string countryCodeIso);

        [OperationContract]
        BusinessResult<List<RegionLevel2>> LoadRegionsLevel2(string countryCodeISO);

        [OperationContract]
        BusinessResult<RegionLevel2> LoadRegionLevel2(string countryId, string regionLevel2Code);

        /// <summary>
        /// WCF sends the out value back to the client in the same reply as the BusinessResult, so
        /// one call yields both the city list and nextCityId.
        /// </summary>
        [OperationContract]
        BusinessResult<List<City>> LoadCitiesPaginated(string country, string firstCityId, out string nextCityId);

        [OperationContract]
        BusinessResult<City> LoadCity(string cityId);
    }
}
