using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Progiciel.Data.PostalAddress;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Linq;

namespace Lanlavik.Progiciel.PostalAddress
{
    /// <summary>
    /// Base interface for location provider
    /// </summary>
    public interface ILocationDataProviderBase
    {
        /// <summary>
        /// Method to retrieve the kinds of locations associated to a country
        /// </summary>
        /// <param name="countryCodeISO">Country code (ISO 2 characters combining 2 codes : two-letter and three-digit)</param>
        /// <returns>Each code is separated by a comma, the two-letter first code is in upper case and the last three-digit code is preceded by a leading zero in order to obtain a set of 3 characters</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ISO")]
        LocationKinds GetLocationKindsForCountry(string countryCodeISO);

        /// <summary>
        /// To know if location is in text mode
        /// </summary>
        /// <param name="countryCodeISO">Country code (ISO 2 characters combining 2 codes : two-letter and three-digit)</param>
        /// <returns>True if text mode otherwise false</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ISO")]
        bool IsCityLookupDisplayModeTextOnly(string countryCodeISO);

        /// <summary>
        /// To know is regions level 2 is in text mode
        /// </summary>
        /// <param name="countryCodeISO">Country code (ISO 2 characters combining 2 codes : two-letter and three-digit)</param>
        /// <returns>True if text mode otherwise false</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ISO")]
        bool IsRegionLevel2LookupDisplayModeTextOnly(string countryCodeISO);

        /// <summary>
        /// Get countries list
        /// </summary>
        /// <param name="queryParams">Query parameters</param>
        /// <returns>Operation result</returns>
        BusinessResult<List<Country>> GetCountries(QueryParamsBase queryParams);

        /// <summary>
        /// Get countries list
        /// </summary>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="br">Operation result</param>
        /// <returns>Countries list</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        List<Country> GetCountries(QueryParamsBase queryParams, out BusinessResult br);

        /// <summary>
        /// Filter countries
        /// </summary>
        IEnumerable<Country> FilterCountries(QueryFilterParams param, QueryFilterOptions options, out string autocompletion);

        /// <summary>
        /// Get country by ISO code
        /// </summary>
        /// <param name="countryCodeISO">Country code (ISO 2 characters combining 2 codes : two-letter and three-digit)</param>
        /// <returns>Operation result</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ISO")]
        BusinessResult<Country> GetCountry(string countryCodeISO);

        /// <summary>
        /// Get country by ISO code
        /// </summary>
        /// <param name="countryCodeISO">Country code (ISO 2 characters combining 2 codes : two-letter and three-digit)</param>
        /// <param name="br">Operation result</param>
        /// <returns>Country</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ISO")]
        Country GetCountry(string countryCodeISO, out BusinessResult br);

        /// <summary>
        /// Get regions level 2 list
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="queryParams">Query parameters</param>
        /// <returns>Operation result</returns>
        BusinessResult<List<RegionLevel2>> GetRegionsLevel2(LocationFilter filter, QueryParamsBase queryParams);

        /// <summary>
        /// Get regions level 2 list
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="br">Operation result</param>
        /// <returns>Regions level 2 list</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        List<RegionLevel2> GetRegionsLevel2(LocationFilter filter, QueryParamsBase queryParams, out BusinessResult br);

        /// <summary>
        /// Filter regions level 2
        /// </summary>
        IEnumerable<RegionLevel2> FilterRegionsLevel2(QueryFilterParams param, QueryFilterOptions options, out string autocompletion);

        /// <summary>
        /// Get regions level 2 list
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <returns>Operation result</returns>
        BusinessResult<RegionLevel2> GetRegionLevel2(LocationFilter filter);

        /// <summary>
        /// Get regions level 2
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="br">Operation result</param>
        /// <returns>Regions level 2</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        RegionLevel2 GetRegionLevel2(LocationFilter filter, out BusinessResult br);

        /// <summary>
        /// Create a region level 2 in database.
        /// </summary>
        /// <param name="proposedRegionLevel2">The proposed region level 2 to create. See note below.</param>
        /// <remarks>
        /// Field RegionLevel2Instance is generated by the database (auto-increment) and filled by the returned instance.
        /// The insert does not specify a value for the field RegionLevel2Liteal because it is mnageg by the database as a obsolete field, but the returned instance is completed with the proposedRegionLevel2 Libelle value.
        /// </remarks>
        /// <returns>The proposed region level 2 creation result with the filled RegionLevel2Instance field.</returns>
        RegionLevel2 CreateRegionLevel2(RegionLevel2 proposedRegionLevel2);

        /// <summary>
        /// Update a region level 2 in database.
        /// </summary>
        /// <param name="regionLevel2">The region level 2 to update. See note below.</param>
        /// <returns>The operation operation result</returns>
        /// <remarks>
        /// Field REGION2.PAYCOD must not be updated.
        /// Field REGION2.REG2COD is considered as the primary key (it's the REGION2.POSCOD - REGION2.REG2COD pair).
        /// The update will not touch the embedded SubLocationCode1 field.
        /// </remarks>
        BusinessResult SaveRegionLevel2(RegionLevel2 regionLevel2);

        /// <summary>
        /// Update a region level 2 in database.
        /// </summary>
        /// <param name="regionLevel2">The region level 2 to update. See note below.</param>
        /// <param name="br">The operation operation result</param>
        /// <remarks>
        /// Field REGION2.PAYCOD must not be updated.
        /// Field REGION2.REG2COD is considered as the primary key (it's the REGION2.POSCOD - REGION2.REG2COD pair).
        /// The update will not touch the embedded SubLocationCode1 field.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SaveRegionLevel2(RegionLevel2 regionLevel2, out BusinessResult br);

        /// <summary>
        /// Get regions level 1 list
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="queryParams">Query parameters</param>
        /// <returns>Operation result</returns>
        BusinessResult<List<RegionLevel1>> GetRegionsLevel1(LocationFilter filter, QueryParamsBase queryParams);

        /// <summary>
        /// Get regions level 1 list
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="br">Operation result</param>
        /// <returns>Regions level 1 list</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        List<RegionLevel1> GetRegionsLevel1(LocationFilter filter, QueryParamsBase queryParams, out BusinessResult br);

        /// <summary>
        /// Filter regions level 1
        /// </summary>
        IEnumerable<RegionLevel1> FilterRegionsLevel1(QueryFilterParams param, QueryFilterOptions options, out string autocompletion);

        /// <summary>
        /// Get regions level 1
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <returns>Operation result</returns>
        BusinessResult<RegionLevel1> GetRegionLevel1(LocationFilter filter);

        /// <summary>
        /// Get regions level 1
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="br">Operation result</param>
        /// <returns>Regions level 1</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        RegionLevel1 GetRegionLevel1(LocationFilter filter, out BusinessResult br);

        /// <summary>
        /// Create a region level 1 in database.
        /// </summary>
        /// <param name="proposedRegionLevel1">The proposed region level 1 to create. See note below.</param>
        /// <remarks>
        /// Field RegionLevel1Instance is generated by the database (auto-increment) and filled by the returned instance.
        /// The insert does not specify a value for the field RegionLevel1Liteal because it is managed by the database as a obsolete field, but the returned instance is completed with the proposedRegionLevel1 Libelle value.
        /// </remarks>
        /// <returns>The proposed region level 1 creation result with the filled RegionLevel1Instance field.</returns>
        RegionLevel1 CreateRegionLevel1(RegionLevel1 proposedRegionLevel1);

        /// <summary>
        /// Update a region level 1 in database.
        /// </summary>
        /// <param name="regionLevel1">The region level 1 to update. See note below.</param>
        /// <returns>The operation operation result</returns>
        /// <remarks>
        /// Field REGION1.PAYCOD must not be updated.
        /// Field REGION1.REG1COD is considered as the primary key (it's the REGION1.POSCOD - REGION1.REG1COD pair).
        /// </remarks>
        BusinessResult SaveRegionLevel1(RegionLevel1 regionLevel1);

        /// <summary>
        /// Update a region level 1 in database.
        /// </summary>
        /// <param name="regionLevel1">The region level 1 to update. See note below.</param>
        /// <param name="br">The operation operation result</param>
        /// <remarks>
        /// Field REGION1.PAYCOD must not be updated.
        /// Field REGION1.REG1COD is considered as the primary key (it's the REGION1.POSCOD - REGION1.REG1COD pair).
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SaveRegionLevel1(RegionLevel1 regionLevel1, out BusinessResult br);

        /// <summary>
        /// Get cities list
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="queryParams">Query parameters</param>
        /// <returns>Operation result</returns>
        BusinessResult<List<City>> GetCities(LocationFilter filter, QueryParamsBase queryParams);

        /// <summary>
        /// Get cities list
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="br">Operation result</param>
        /// <returns>Cities list</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        List<City> GetCities(LocationFilter filter, QueryParamsBase queryParams, out BusinessResult br);

        /// <summary>
        /// Filter cities
        /// </summary>
        IEnumerable<City> FilterCities(QueryFilterParams param, QueryFilterOptions options, out string autocompletion);

        /// <summary>
        /// Get cities
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <returns>Operation result</returns>
        BusinessResult<City> GetCity(LocationFilter filter);

        /// <summary>
        /// Get cities
        /// </summary>
        /// <param name="filter">Location filter</param>
        /// <param name="br">Operation result</param>
        /// <returns>Cities</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        City GetCity(LocationFilter filter, out BusinessResult br);

        /// <summary>
        /// Create a city in database.
        /// </summary>
        /// <param name="proposedCity">The proposed city to create. See note below.</param>
        /// <remarks>
        /// Field CityInstance is generated by the database (auto-increment) and filled by the returned instance.
        /// The insert does not specify a value for the field LIBVIL because it is managed by the database as a obsolete field, but the returned instance is completed with the proposedCity CityLabel value.
        /// </remarks>
        /// <returns>The proposed city creation result with the filled CityInstance field.</returns>
        City CreateCity(City proposedCity);

        /// <summary>
        /// Create a postal code city in database.
        /// </summary>
        /// <param name="proposedCity">The proposed city to create. See note below.</param>
        /// <remarks>
        /// Field CityInstance is generated by the database (auto-increment) and filled by the returned instance.
        /// The insert does not specify a value for the field LIBVIL because it is managed by the database as a obsolete field, but the returned instance is completed with the proposedCity CityLabel value.
        /// </remarks>
        /// <returns>The proposed city creation result with the filled CityInstance field.</returns>
        City CreatePostalCodeCity(City proposedCity);

        /// <summary>
        /// Update a city in database.
        /// </summary>
        /// <param name="city">The city to update. See note below.</param>
        /// <returns>The operation operation result</returns>
        /// <remarks>
        /// Field VILLE.CODPAY must not be updated.
        /// <para>
        /// Field VILLE.LIBVIL is not filled when calling <see cref="GetCities(LocationFilter, Lanlavik.Data.Query.Internal.QueryParamsBase)" /> to avoid excessive network load.
        /// </para>
        /// </remarks>
        BusinessResult SaveCity(City city);

        /// <summary>
        /// Update a city in database.
        /// </summary>
        /// <param name="city">The city to update. See note below.</param>
        /// <param name="br">The operation operation result.</param>
        /// <remarks>
        /// Field VILLE.CODPAY must not be updated.
        /// <para>
        /// Field VILLE.LIBVIL is not filled when calling <see cref="GetCities(LocationFilter, Lanlavik.Data.Query.Internal.QueryParamsBase, out Lanlavik.Data.BusinessResult)" /> to avoid excessive network load.
        /// </para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SaveCity(City city, out BusinessResult br);

        /// <summary>
        /// Update a postal code city in database.
        /// </summary>
        /// <param name="postalCodeCity">The city to update. See note below.</param>
        /// <returns>The operation operation result</returns>
        /// <remarks>Field VILLE.CODPAY must not be updated.</remarks>
        BusinessResult SavePostalCodeCity(City postalCodeCity);

        /// <summary>
        /// Update a postal code city in database.
        /// </summary>
        /// <param name="postalCodeCity">The city to update. See note below.</param>
        /// <param name="br">The operation operation result.</param>
        /// <remarks>Field VILLE.CODPAY must not be updated.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SavePostalCodeCity(City postalCodeCity, out BusinessResult br);

        /// <summary>
        /// Determine if a city is a custom city i.e. a city the user can not select from a lookup list but can only digit in an auto completion control.
        /// </summary>
        /// <param name="city">City to test</param>
        /// <returns>True if the city is a custom city</returns>
        bool IsCustomCity(City city);

        /// <summary>
        /// Determine if a postal code city is a custom city i.e. a city the user can not select from a lookup list but can only digit in an auto completion control.
        /// </summary>
        /// <param name="city">City to test</param>
        /// <returns>True if the city is a custom city</returns>
        bool IsCustomPostalCodeCity(City city);
    }
}
