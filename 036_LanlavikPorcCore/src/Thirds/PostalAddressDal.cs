/*
 * Reads and writes postal addresses and their optional post office in the PO schema, scoped by a
 * domain id, and reads the reference lists (countries, second-level regions, cities) that address
 * fields point to. Each load and write method opens a PODataAccessSession bound to its
 * BusinessResult and tests that result between steps, so a recorded failure skips what follows;
 * write methods reach session.Complete only when every step succeeded. The add and update methods
 * first pass the address through DeleteCustomId, which looks up each city and region reference
 * with LoadCity and LoadRegionLevel2 and nulls the ones that do not resolve. Post office rows live
 * in their own table and are added, replaced or deleted alongside their address. Repository
 * addresses are read from separate repository tables with the same column layout.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Porc.Common;
using Lanlavik.Resources;
using Lanlavik.Porc.Core.Common.Repositories;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Static helpers with no fields: all state lives in the per-call session, command and result
    /// objects, so each call stands alone and no setup call is needed first.
    /// </summary>
    internal static class PostalAddressDal
    {
        #region Load

        /// <summary>
        /// Loads one address by id within a domain, joined to its post office when one exists. The
        /// value is the address on success and null when the row is missing or any step failed. A
        /// missing row adds a PostalAddressUnknown error, so callers must test IsSuccess rather
        /// than rely on the null value alone.
        /// </summary>
        public static BusinessResult<PostalAddress> LoadPostalAddress(int domainId, Guid postalAddressId)
        {
            BusinessResult<PostalAddress> result = new BusinessResult<PostalAddress>();
            PostalAddress postalAddress = null;
            // result is handed to the session and IsSuccess is tested after each step, so a
            // failure recorded at any point skips the remaining steps.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Addresses are filtered by both Id and DomainId, and the post office join
                    // also matches DomainId, so an id stored under another domain reads as
                    // unknown.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT pa.Id, pa.CityName, pa.CityId, pa.CountryId, pa.Address, pa.AddressComplement
                            , pa.PostalCode, pa.PostalCodeCityId, pa.RegionLevel2Name, pa.RegionLevel2Code
                            , po.Id as POId, po.CityName AS POCityName, po.CityId AS POCityId, po.PostalCode AS POPostalCode
                            , po.PostalCodeCityId AS POPostalCodeCityId, po.Number AS PONumber, po.Cedex AS POCedex
                        FROM PO.PostalAddress pa
                            LEFT JOIN PO.PostOffice po ON po.PostalAddressId = pa.Id AND po.DomainId = pa.DomainId
                        WHERE pa.Id = @postalAddressId 
                            AND pa.DomainId = @domainId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("postalAddressId", postalAddressId);

                        // Disposing the reader and command through using blocks happens before the
                        // IsSuccess test that follows the command block.
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            // The reader call can leave result failed, so IsSuccess is tested
                            // again before any row is read.
                            if (result.IsSuccess)
                            {
                                // Only the first row is read; extra rows produced when several
                                // post offices join the same address are ignored.
                                if (dataReader.Read())
                                {
                                    postalAddress = CreateEntity(dataReader);
                                }
                                else
                                {
                                    // Not found is reported as an error, and the value then
                                    // becomes null through the check below.
                                    result.AddError(BusinessErrorKindsCore.PostalAddressUnknown, "Errors.UnknownElement");
                                }
                            }
                        }
                    }
                }
                // Drops any entity built before the failure, so a failed result never carries a
                // value.
                if (!result.IsSuccess)
                {
                    postalAddress = null;
                }

                // Complete is called here whether or not the load succeeded, unlike the write
                // methods, which call it only on success.
                session.Complete();
            }

            result.Value = postalAddress;
            return result;
        }

        /// <summary>
        /// Charge les <see cref="PostalAddress"/> indiqués par l'identifiant (id et domainId de la table PO.PostalAddress), 
        /// et retourne non null, une erreur s'il y a un identifiant inconnu issu de la liste des ids
        /// </summary>
        /// <param name="domainId">domainId</param>
        /// <param name="postalAddressIds">La liste des identifiants</param>
        /// <returns>Dictionnaire des <see cref="PostalAddress"/> indiqués par la liste d'ids, clé = Guid de PostalAddress, valeur = PostalAddress</returns>
        public static BusinessResult<Dictionary<Guid, PostalAddress>> LoadPostalAddress(int domainId, List<Guid> postalAddressIds)
        {
            // Keyed by address Id. An address with several post offices arrives as several rows
            // and only the first is kept, through the ContainsKey check below.
            BusinessResult<Dictionary<Guid, PostalAddress>> result = new BusinessResult<Dictionary<Guid, PostalAddress>>();
            Dictionary<Guid, PostalAddress> postalAddresses = new Dictionary<Guid, PostalAddress>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // The comma join with @tableIds, filtered in WHERE on DomainId and Id, keeps
                    // only addresses whose (DomainId, Id) pair is in the table parameter; the LEFT
                    // JOIN is attached to PO.PostalAddress and keeps addresses without a post
                    // office.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT pa.Id, pa.CityName, pa.CityId, pa.CountryId, pa.Address, pa.AddressComplement
                            , pa.PostalCode, pa.PostalCodeCityId, pa.RegionLevel2Name, pa.RegionLevel2Code
                            , po.Id as POId, po.CityName AS POCityName, po.CityId AS POCityId, po.PostalCode AS POPostalCode
                            , po.PostalCodeCityId AS POPostalCodeCityId, po.Number AS PONumber, po.Cedex AS POCedex
                        FROM @tableIds t, PO.PostalAddress pa
                            LEFT JOIN PO.PostOffice po ON po.PostalAddressId = pa.Id AND po.DomainId = pa.DomainId
                        WHERE pa.DomainId = t.DomainId AND pa.Id = t.Id "))
                    {
                        // The table parameter is built from domainId and the ids, and the query
                        // joins on its DomainId and Id columns, so only rows of that domain match.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, postalAddressIds, "tableIds"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    PostalAddress postalAddress = CreateEntity(dataReader);
                                    // Skips the extra rows produced when one address has more than
                                    // one post office, so the first row read wins; without the
                                    // check Add would throw on the repeated key.
                                    if (!postalAddresses.ContainsKey(postalAddress.Id))
                                        postalAddresses.Add(postalAddress.Id, postalAddress);
                                }

                                // Every requested id must come back. The first one missing adds a
                                // single PostalAddressUnknown error and stops the scan. For
                                // example ids [A, B, A] with only A stored: A is present, B is
                                // missing, one error is added, and the dictionary is then cleared
                                // below. Repeated ids in the input are harmless here because the
                                // test is a key lookup.
                                foreach (Guid item in postalAddressIds)
                                    if (!postalAddresses.ContainsKey(item))
                                    {
                                        result.AddError(BusinessErrorKindsCore.PostalAddressUnknown, "Errors.UnknownElement");
                                        break;
                                    }

                            }
                        }
                    }
                }
                // A failed result carries an empty dictionary rather than a partial one, and the
                // value is never null.
                if (!result.IsSuccess)
                    postalAddresses.Clear();

                session.Complete();
            }

            result.Value = postalAddresses;
            return result;
        }

        /// <summary>
        /// Loads the addresses whose ids are given, within the domain, keyed by address Id. Unlike
        /// LoadPostalAddress(int, List&lt;Guid&gt;), ids that are not found are simply absent from
        /// the dictionary and add no error; the value is emptied, not nulled, when a step fails.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, PostalAddress>> LoadPostalAddresses(int domainId, List<Guid> postalAddressIds)
        {
            BusinessResult<Dictionary<Guid, PostalAddress>> result = new BusinessResult<Dictionary<Guid, PostalAddress>>();
            Dictionary<Guid, PostalAddress> postalAddresses = new Dictionary<Guid, PostalAddress>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // INNER JOIN on @tableIds restricts the rows to the requested (Id, DomainId)
                    // pairs; the LEFT JOIN keeps addresses that have no post office.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT pa.Id, pa.CityName, pa.CityId, pa.CountryId, pa.Address, pa.AddressComplement,
                            pa.PostalCode, pa.PostalCodeCityId, pa.RegionLevel2Name, pa.RegionLevel2Code,
                            po.Id as POId, po.CityName as POCityName, po.CityId as POCityId, po.PostalCode as POPostalCode,
                            po.PostalCodeCityId as POPostalCodeCityId, po.Number as PONumber, po.Cedex as POCedex
                        FROM PO.PostalAddress pa
                            INNER JOIN @tableIds t ON pa.Id = t.Id AND pa.DomainId = t.DomainId
                            LEFT JOIN PO.PostOffice po ON po.PostalAddressId = pa.Id AND po.DomainId = pa.DomainId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, postalAddressIds, "tableIds"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // Reading stops at the first row after which result is no longer
                                // successful.
                                while (dataReader.Read() && result.IsSuccess)
                                {
                                    PostalAddress postalAddress = CreateEntity(dataReader);
                                    // Rows are added with Add, so each address Id is expected at
                                    // most once in this result set.
                                    if (result.IsSuccess)
                                        postalAddresses.Add(postalAddress.Id, postalAddress);
                                }
                            }
                        }
                    }
                }
                // On failure the dictionary is emptied so no partial set is returned.
                if (!result.IsSuccess)
                    postalAddresses.Clear();

                session.Complete();
            }

            result.Value = postalAddresses;
            return result;
        }

        /// <summary>
        /// Maps the current reader row into a new PostalAddress, using the column names and aliases
        /// shared by the three domain address queries above. The POId test tells a joined post
        /// office from the all-null columns the LEFT JOIN yields when there is none; in that case
        /// the PostOffice fields keep whatever a new PostalAddress holds. The code relies on a new
        /// PostalAddress already exposing a PostOffice instance, and the post office's own Id is
        /// not copied.
        /// </summary>
        private static PostalAddress CreateEntity(DataAccessReaderResult dataReader)
        {
            PostalAddress postalAddress = new PostalAddress();
            postalAddress.Id = dataReader.GetGuidValue("Id");
            postalAddress.CityName = dataReader.GetStringValue("CityName");
            postalAddress.CityId = dataReader.GetStringValue("CityId");
            // The CountryId column feeds CountryCodeISO; the write methods bind the property back
            // to the same column.
            postalAddress.CountryCodeISO = dataReader.GetStringValue("CountryId");
            postalAddress.Address = dataReader.GetStringValue("Address");
            postalAddress.AddressComplement = dataReader.GetStringValue("AddressComplement");
            postalAddress.PostalCode = dataReader.GetStringValue("PostalCode");
            postalAddress.PostalCodeCityId = dataReader.GetStringValue("PostalCodeCityId");
            postalAddress.RegionLevel2Name = dataReader.GetStringValue("RegionLevel2Name");
            postalAddress.RegionLevel2Code = dataReader.GetStringValue("RegionLevel2Code");
            if (!dataReader.GetGuidValue("POId").IsNullOrEmpty())
            {
                postalAddress.PostOffice.PostOfficeCity = dataReader.GetStringValue("POCityName");
                postalAddress.PostOffice.PostOfficeCityId = dataReader.GetStringValue("POCityId");
                postalAddress.PostOffice.PostOfficePostalCode = dataReader.GetStringValue("POPostalCode");
                postalAddress.PostOffice.PostOfficePostalCodeCityId = dataReader.GetStringValue("POPostalCodeCityId");
                postalAddress.PostOffice.PostOfficeNumber = dataReader.GetStringValue("PONumber");
                postalAddress.PostOffice.PostOfficeCedex = dataReader.GetStringValue("POCedex");
            }
            return postalAddress;
        }

        #endregion

        #region Add;Update;Delete

        /// <summary>
        /// Inserts one address row with the caller-supplied Id and, when its post office is not
        /// empty, one PostOffice row. DeleteCustomId runs first and may null city and region
        /// references on the passed object, so the caller sees those changes even if the insert
        /// fails. Complete is reached only when both inserts succeed.
        /// </summary>
        public static BusinessResult AddPostalAddress(int domainId, PostalAddress postalAddress)
        {
            BusinessResult result = new BusinessResult();

            // Nulls references that do not resolve before the values are bound below; it changes
            // postalAddress itself.
            DeleteCustomId(postalAddress);

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        INSERT INTO PO.PostalAddress(Id, DomainId, CityName, CityId, CountryId, Address, AddressComplement
                            , PostalCode, PostalCodeCityId, RegionLevel2Name, RegionLevel2Code)
                        VALUES (@id, @domainId, @cityName, @cityId, @countryCodeIso, @address, @addressComplement
                            , @postalCode, @postalCodeCityId, @regionLevel2Name, @regionLevel2Code) "))
                    {
                        command.SetParam("id", postalAddress.Id);
                        command.SetParam("domainId", domainId);
                        // Free-text fields (city name, address, complement, postal code, region
                        // name) are stored as empty strings when missing, while identifier and
                        // code fields (CityId, CountryId, PostalCodeCityId, RegionLevel2Code) are
                        // stored as null. For example CityName null becomes '' and CityId ''
                        // becomes null. The update and the table parameter use the same mapping.
                        command.SetParam("cityName", string.IsNullOrEmpty(postalAddress.CityName) ? string.Empty : postalAddress.CityName);
                        command.SetParam("cityId", string.IsNullOrEmpty(postalAddress.CityId) ? null : postalAddress.CityId);
                        command.SetParam("countryCodeIso", string.IsNullOrEmpty(postalAddress.CountryCodeISO) ? null : postalAddress.CountryCodeISO);
                        command.SetParam("address", string.IsNullOrEmpty(postalAddress.Address) ? string.Empty : postalAddress.Address);
                        command.SetParam("addressComplement", string.IsNullOrEmpty(postalAddress.AddressComplement) ? string.Empty : postalAddress.AddressComplement);
                        command.SetParam("postalCode", string.IsNullOrEmpty(postalAddress.PostalCode) ? string.Empty : postalAddress.PostalCode);
                        command.SetParam("postalCodeCityId", string.IsNullOrEmpty(postalAddress.PostalCodeCityId) ? null : postalAddress.PostalCodeCityId);
                        command.SetParam("regionLevel2Name", string.IsNullOrEmpty(postalAddress.RegionLevel2Name) ? string.Empty : postalAddress.RegionLevel2Name);
                        command.SetParam("regionLevel2Code", string.IsNullOrEmpty(postalAddress.RegionLevel2Code) ? null : postalAddress.RegionLevel2Code);
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    // Runs only after the address row is written, so the post office's
                    // PostalAddressId points at an existing row; AddPostOffice does nothing for an
                    // empty post office, and its merged errors keep Complete from being called.
                    result.Merge(AddPostOffice(domainId, postalAddress.Id, postalAddress.CountryCodeISO, postalAddress.PostOffice));
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts a batch of addresses and their non-empty post offices with one command fed by a
        /// single table-valued parameter. Each address first goes through DeleteCustomId, which can
        /// null unresolved references on the passed objects. Complete is called only if the command
        /// left result successful.
        /// </summary>
        public static BusinessResult AddPostalAddresses(int domainId, List<PostalAddress> postalAddresses)
        {
            BusinessResult result = new BusinessResult();
            foreach (PostalAddress item in postalAddresses)
            {
                DeleteCustomId(item);
            }
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Both statements read the same @table. Post office rows are taken only where
                // CreateTablePostalAddressSqlParameter filled PostOfficeId, that is where the post
                // office was not empty, and their PostalAddressId is the address Id from the same
                // row, so each post office attaches to the address inserted by the first
                // statement.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    INSERT INTO PO.PostalAddress(Id, DomainId, CityName, CityId, CountryId, Address, AddressComplement
                        , PostalCode, PostalCodeCityId, RegionLevel2Name, RegionLevel2Code)
                    SELECT Id, DomainId, CityName, CityId, CountryId, Address, AddressComplement
                        , PostalCode, PostalCodeCityId, RegionLevel2Name, RegionLevel2Code
                    FROM @table t

                    INSERT INTO PO.PostOffice(Id, DomainId, CityName, CityId, PostalCode
                        , PostalCodeCityId, Cedex, Number, PostalAddressId)
                    SELECT PostOfficeId, DomainId, PostOfficeCityName, PostOfficeCityId, PostOfficePostalCode
                        , PostOfficePostalCodeCityId, PostOfficeCedex, PostOfficeNumber, Id
                    FROM @table t WHERE t.PostOfficeId IS NOT NULL "))
                {
                    command.SetParam("domainId", domainId);
                    // The name passed here must match the @table used in the SQL; the helper adds
                    // the @ prefix itself.
                    command.Parameters.Add(CreateTablePostalAddressSqlParameter(domainId, postalAddresses, "table"));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a structured (table-valued) SqlParameter of the server type
        /// [PO].[TypeTablePostalAddress], one SqlDataRecord per address. The metadata column order
        /// and names must match that server type and the column names read by the batch INSERT in
        /// AddPostalAddresses. A null or empty list gives a parameter whose value is null instead
        /// of a row set.
        /// </summary>
        public static SqlParameter CreateTablePostalAddressSqlParameter(
            int domainId,
            List<PostalAddress> postalAddresses,
            string parameterName)
        {
            string newParameterName = parameterName;
            // Adds the @ prefix when missing: 'table' becomes '@table', while '@table' is kept as
            // is.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                newParameterName = string.Concat("@", parameterName);
            }

            // SqlDbType.Structured marks a table-valued parameter, and TypeName must name a
            // user-defined table type on the server whose columns match the metadata below.
            SqlParameter param = new SqlParameter(newParameterName, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTablePostalAddress]";

            if ((postalAddresses != null) && (postalAddresses.Count > 0))
            {
                List<SqlDataRecord> rows = new List<SqlDataRecord>();
                // The ordinals 0 to 17 used by SetInt32, SetGuid and SetSqlString below follow
                // this array of 18 columns, so adding or moving a column means renumbering every
                // setter; the NVarChar lengths give each column's declared width.
                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[] {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("CityName", SqlDbType.NVarChar, 55)
                    , new Microsoft.SqlServer.Server.SqlMetaData("CityId", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("CountryId", SqlDbType.NVarChar, 2)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Address", SqlDbType.NVarChar, 75)
                    , new Microsoft.SqlServer.Server.SqlMetaData("AddressComplement", SqlDbType.NVarChar, 75)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostalCode", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostalCodeCityId", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("RegionLevel2Name", SqlDbType.NVarChar, 30)
                    , new Microsoft.SqlServer.Server.SqlMetaData("RegionLevel2Code", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostOfficeId", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostOfficeCityName", SqlDbType.NVarChar, 55)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostOfficeCityId", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostOfficePostalCode", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostOfficePostalCodeCityId", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostOfficeCedex", SqlDbType.NVarChar, 15)
                    , new Microsoft.SqlServer.Server.SqlMetaData("PostOfficeNumber", SqlDbType.NVarChar, 40)
                };

                foreach (PostalAddress element in postalAddresses)
                {
                    // Each record is built on the same metadata array, which defines its columns
                    // and their types.
                    SqlDataRecord newRecord = new SqlDataRecord(metaData);

                    // Every row gets the domainId argument; the addresses carry no domain of their
                    // own here.
                    newRecord.SetInt32(0, domainId);
                    newRecord.SetGuid(1, element.Id);
                    // Same empty-string versus null mapping as the single-row insert in
                    // AddPostalAddress.
                    newRecord.SetSqlString(2, (!string.IsNullOrEmpty(element.CityName) ? element.CityName : string.Empty));
                    newRecord.SetSqlString(3, (!string.IsNullOrEmpty(element.CityId) ? element.CityId : null));
                    newRecord.SetSqlString(4, (!string.IsNullOrEmpty(element.CountryCodeISO) ? element.CountryCodeISO : null));
                    newRecord.SetSqlString(5, (!string.IsNullOrEmpty(element.Address) ? element.Address : string.Empty));
                    newRecord.SetSqlString(6, (!string.IsNullOrEmpty(element.AddressComplement) ? element.AddressComplement : string.Empty));
                    newRecord.SetSqlString(7, (!string.IsNullOrEmpty(element.PostalCode) ? element.PostalCode : string.Empty));
                    newRecord.SetSqlString(8, (!string.IsNullOrEmpty(element.PostalCodeCityId) ? element.PostalCodeCityId : null));
                    newRecord.SetSqlString(9, (!string.IsNullOrEmpty(element.RegionLevel2Name) ? element.RegionLevel2Name : string.Empty));
                    newRecord.SetSqlString(10, (!string.IsNullOrEmpty(element.RegionLevel2Code) ? element.RegionLevel2Code : null));

                    // For an empty post office, columns 11 to 17 are not set, so PostOfficeId
                    // stays null and the second INSERT in AddPostalAddresses, filtered on
                    // PostOfficeId IS NOT NULL, skips that row.
                    if (!PostalAddressRule.IsEmptyPostOffice(element.PostOffice))
                    {
                        // The post office id is generated here on the client, whereas
                        // AddPostOffice lets the server generate it with NewId().
                        newRecord.SetGuid(11, Guid.NewGuid());
                        newRecord.SetSqlString(12, (!string.IsNullOrEmpty(element.PostOffice.PostOfficeCity) ? element.PostOffice.PostOfficeCity : string.Empty));
                        newRecord.SetSqlString(13, (!string.IsNullOrEmpty(element.PostOffice.PostOfficeCityId) ? element.PostOffice.PostOfficeCityId : null));
                        newRecord.SetSqlString(14, (!string.IsNullOrEmpty(element.PostOffice.PostOfficePostalCode) ? element.PostOffice.PostOfficePostalCode : string.Empty));
                        newRecord.SetSqlString(15, (!string.IsNullOrEmpty(element.PostOffice.PostOfficePostalCodeCityId) ? element.PostOffice.PostOfficePostalCodeCityId : null));
                        newRecord.SetSqlString(16, (!string.IsNullOrEmpty(element.PostOffice.PostOfficeCedex) ? element.PostOffice.PostOfficeCedex : string.Empty));
                        newRecord.SetSqlString(17, (!string.IsNullOrEmpty(element.PostOffice.PostOfficeNumber) ? element.PostOffice.PostOfficeNumber : string.Empty));
                    }

                    rows.Add(newRecord);
                }

                // The record list becomes the parameter value; an empty list is never assigned
                // because of the count test above.
                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }



        /// <summary>
        /// Rewrites every address column of the row matching Id and DomainId, then replaces its
        /// post office by deleting all PostOffice rows of the address and inserting the current one
        /// when it is not empty. DeleteCustomId runs first and its result is merged, so a lookup
        /// failure other than an unknown city or region stops the update before any SQL runs.
        /// Complete is reached only when every step succeeded.
        /// </summary>
        public static BusinessResult UpdatePostalAddress(int domainId, PostalAddress postalAddress)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {

                if (result.IsSuccess)
                {
                    result.Merge(DeleteCustomId(postalAddress));
                }
                if (result.IsSuccess)
                {

                    // Id and DomainId identify the row and are never changed; all other columns
                    // are overwritten, so a field left empty on the object clears the stored
                    // value.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        UPDATE PO.PostalAddress
                        SET CityName = @cityName, CityId = @cityId, CountryId = @countryCodeIso
                            , Address = @address, AddressComplement = @addressComplement, PostalCode = @postalCode
                            , PostalCodeCityId = @postalCodeCityId, RegionLevel2Name = @regionLevel2Name
                            , RegionLevel2Code = @regionLevel2Code
                        WHERE Id = @id 
                            AND DomainId = @domainId"))
                    {
                        command.SetParam("id", postalAddress.Id);
                        command.SetParam("domainId", domainId);
                        command.SetParam("cityName", string.IsNullOrEmpty(postalAddress.CityName) ? string.Empty : postalAddress.CityName);
                        command.SetParam("cityId", string.IsNullOrEmpty(postalAddress.CityId) ? null : postalAddress.CityId);
                        command.SetParam("countryCodeIso", string.IsNullOrEmpty(postalAddress.CountryCodeISO) ? null : postalAddress.CountryCodeISO);
                        command.SetParam("address", string.IsNullOrEmpty(postalAddress.Address) ? string.Empty : postalAddress.Address);
                        command.SetParam("addressComplement", string.IsNullOrEmpty(postalAddress.AddressComplement) ? string.Empty : postalAddress.AddressComplement);
                        command.SetParam("postalCode", string.IsNullOrEmpty(postalAddress.PostalCode) ? string.Empty : postalAddress.PostalCode);
                        command.SetParam("postalCodeCityId", string.IsNullOrEmpty(postalAddress.PostalCodeCityId) ? null : postalAddress.PostalCodeCityId);
                        command.SetParam("regionLevel2Name", string.IsNullOrEmpty(postalAddress.RegionLevel2Name) ? string.Empty : postalAddress.RegionLevel2Name);
                        command.SetParam("regionLevel2Code", string.IsNullOrEmpty(postalAddress.RegionLevel2Code) ? null : postalAddress.RegionLevel2Code);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // All post offices of the address are deleted before the new one is added, so
                    // this method leaves exactly the post office it was given, or none when that
                    // post office is empty.
                    result.Merge(DeletePostOffice(domainId, postalAddress.Id));
                }
                if (result.IsSuccess)
                {
                    result.Merge(AddPostOffice(domainId, postalAddress.Id, postalAddress.CountryCodeISO, postalAddress.PostOffice));
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Checks five reference fields in turn (CityId, PostalCodeCityId, the post office's city
        /// id and postal-code city id, and RegionLevel2Code) and sets each to null when its lookup
        /// returns no value, changing postalAddress in place. A lookup that fails only with
        /// CityUnknown or RegionLevel2Unknown is tolerated; any other violation is merged into the
        /// returned result and skips the checks that follow.
        /// </summary>
        private static BusinessResult DeleteCustomId(PostalAddress postalAddress)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<City> cityResult = new BusinessResult<City>();
            BusinessResult<RegionLevel2> regionLevel2Result = new BusinessResult<RegionLevel2>();
            // Only non-null references are looked up; a null field is already in the state this
            // method aims for.
            if (postalAddress.CityId != null)
            {
                // Example: a CityId absent from PO.City gives a CityUnknown error and a null
                // value, so the error is ignored and CityId becomes null. Any other failure is
                // merged, and CityId is nulled as well, because LoadCity also returns a null value
                // on failure.
                cityResult = LoadCity(postalAddress.CityId);
                if (cityResult.HasViolations() && !cityResult.HasViolations(BusinessErrorKindsCore.CityUnknown))
                {
                    result.Merge(cityResult);
                }

                if (cityResult.Value == null)
                {
                    postalAddress.CityId = null;
                }
            }

            // Each later check runs only while result is still successful, so the first unexpected
            // lookup failure leaves the remaining fields unchecked and unchanged.
            if (result.IsSuccess)
            {
                if (postalAddress.PostalCodeCityId != null)
                {
                    cityResult = LoadCity(postalAddress.PostalCodeCityId);
                    if (cityResult.HasViolations() && !cityResult.HasViolations(BusinessErrorKindsCore.CityUnknown))
                    {
                        result.Merge(cityResult);
                    }

                    if (cityResult.Value == null)
                    {
                        postalAddress.PostalCodeCityId = null;
                    }
                }
            }
            if (result.IsSuccess)
            {
                // PostOffice is used without a null test, so the address is expected to carry a
                // PostOffice instance, as CreateEntity also assumes.
                if (postalAddress.PostOffice.PostOfficeCityId != null)
                {
                    cityResult = LoadCity(postalAddress.PostOffice.PostOfficeCityId);
                    if (cityResult.HasViolations() && !cityResult.HasViolations(BusinessErrorKindsCore.CityUnknown))
                    {
                        result.Merge(cityResult);
                    }

                    if (cityResult.Value == null)
                    {
                        postalAddress.PostOffice.PostOfficeCityId = null;
                    }
                }
            }
            if (result.IsSuccess)
            {
                if (postalAddress.PostOffice.PostOfficePostalCodeCityId != null)
                {
                    cityResult = LoadCity(postalAddress.PostOffice.PostOfficePostalCodeCityId);
                    if (cityResult.HasViolations() && !cityResult.HasViolations(BusinessErrorKindsCore.CityUnknown))
                    {
                        result.Merge(cityResult);
                    }

                    if (cityResult.Value == null)
                    {
                        postalAddress.PostOffice.PostOfficePostalCodeCityId = null;
                    }
                }
            }
            if (result.IsSuccess)
            {
                if (postalAddress.RegionLevel2Code != null)
                {
                    // The region is looked up by country and code together, so a code that exists
                    // only under another country is treated as unknown and nulled.
                    regionLevel2Result = LoadRegionLevel2(postalAddress.CountryCodeISO, postalAddress.RegionLevel2Code);
                    if (regionLevel2Result.HasViolations() && !regionLevel2Result.HasViolations(BusinessErrorKindsCore.RegionLevel2Unknown))
                    {
                        result.Merge(regionLevel2Result);
                    }

                    if (regionLevel2Result.Value == null)
                    {
                        postalAddress.RegionLevel2Code = null;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts one PostOffice row linked to postalAddressId, with a server-generated id, unless
        /// PostalAddressRule.IsEmptyPostOffice reports the post office as empty; in that case it
        /// returns a successful result without touching the database. It opens its own session, and
        /// its callers run it after the address row is written.
        /// </summary>
        private static BusinessResult AddPostOffice(int domainId, Guid postalAddressId
            , string countryId, PostOffice postOffice)
        {
            BusinessResult result = new BusinessResult();
            if (!PostalAddressRule.IsEmptyPostOffice(postOffice))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                            INSERT INTO PO.PostOffice(Id, DomainId, CountryId, CityName, CityId, PostalCode, PostalCodeCityId, Cedex, Number, PostalAddressId)
                            VALUES (NewId(), @domainId, @countryId, @cityName, @cityId, @postalCode, @postalCodeCityId, @cedex, @number, @postalAddressId) "))
                        {
                            command.SetParam("domainId", domainId);
                            // countryId is bound as received, without the empty-to-null mapping
                            // applied to the other identifiers.
                            command.SetParam("countryId", countryId);
                            // The post office uses the same free-text versus identifier mapping as
                            // the address: city name, postal code, cedex and number become empty
                            // strings, city ids become null.
                            command.SetParam("cityName", string.IsNullOrEmpty(postOffice.PostOfficeCity) ? string.Empty : postOffice.PostOfficeCity);
                            command.SetParam("cityId", string.IsNullOrEmpty(postOffice.PostOfficeCityId) ? null : postOffice.PostOfficeCityId);
                            command.SetParam("postalCode", string.IsNullOrEmpty(postOffice.PostOfficePostalCode) ? string.Empty : postOffice.PostOfficePostalCode);
                            command.SetParam("postalCodeCityId", string.IsNullOrEmpty(postOffice.PostOfficePostalCodeCityId) ? null : postOffice.PostOfficePostalCodeCityId);
                            command.SetParam("cedex", string.IsNullOrEmpty(postOffice.PostOfficeCedex) ? string.Empty : postOffice.PostOfficeCedex);
                            command.SetParam("number", string.IsNullOrEmpty(postOffice.PostOfficeNumber) ? string.Empty : postOffice.PostOfficeNumber);
                            command.SetParam("postalAddressId", postalAddressId);
                            command.ExecuteNonQuery();
                        }
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the addresses with the given ids in the domain, removing their post offices
        /// first so no PostOffice row is left referring to a deleted address. Ids that match no row
        /// are skipped by both DELETE joins and add no error.
        /// </summary>
        public static BusinessResult DeletePostalAddresses(int domainId, List<Guid> postalAddressIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // If deleting the post offices fails, the address DELETE is skipped and
                    // Complete is not reached.
                    result.Merge(DeletePostOffices(domainId, postalAddressIds));
                }
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE pa
                        FROM PO.PostalAddress pa
                            INNER JOIN @tableIds t ON pa.Id = t.Id AND pa.DomainId = t.DomainId"))
                    {
                        // Same (DomainId, Id) table parameter shape as DeletePostOffices builds
                        // for its own statement.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, postalAddressIds, "tableIds"));

                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes every PostOffice row of one address in the domain; deleting zero rows is not an
        /// error. UpdatePostalAddress calls it before re-adding the current post office.
        /// </summary>
        private static BusinessResult DeletePostOffice(int domainId, Guid postalAddressId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.PostOffice 
                        WHERE PostalAddressId = @postalAddressId 
                            AND DomainId = @domainId "))
                    {
                        command.SetParam("postalAddressId", postalAddressId);
                        command.SetParam("domainId", domainId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        private static BusinessResult DeletePostOffices(int domainId, List<Guid> postalAddressIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE po
                        FROM PO.PostOffice po
                            INNER JOIN @tableIds t ON po.PostalAddressId = t.Id AND po.DomainId = t.DomainId"))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, postalAddressIds, "tableIds"));
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion

        #region LoadLists

        /// <summary>
        /// Charge la liste des <see cref="Country"/>
        /// </summary>
        /// <returns>liste des <see cref="Country"/></returns>
        public static BusinessResult<List<Country>> LoadCountries()
        {
            BusinessResult<List<Country>> result = new BusinessResult<List<Country>>();

            List<Country> countries = null;
            Country country = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, ResourceId
                        FROM IW.Country"))
                    {
                        // Created only once the command exists; if the session fails first,
                        // countries stays null and so does the value.
                        countries = new List<Country>();
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    country = new Country();
                                    country.CodeISO = dataReader.GetStringValue("Id");
                                    // Names are resolved through ResourceHelper from each row's
                                    // ResourceId, so the list holds resource strings rather than
                                    // text stored in IW.Country.
                                    country.Name = ResourceHelper.GetReferenceResourceString(dataReader.GetStringValue("ResourceId"));
                                    countries.Add(country);
                                }
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    countries = null;
                }

                session.Complete();
            }

            // countries is null when the load failed, and the value is then null. Sorting
            // is done in memory because Name comes from resources, not from the table.
            result.Value = countries == null ? null : countries.OrderBy(item => item.Name).ToList();
            return result;
        }

        /// <summary>
        /// Charge le <see cref="Country"/> indiqué par le codeIso en parametre, 
        /// retourne null si le code est vide ou inconnu
        /// </summary>
        /// <param name="countryCodeIso">Code ISO du pays</param>
        /// <returns>l'instance de <see cref="Country"/></returns>
        public static BusinessResult<Country> LoadCountry(string countryCodeIso)
        {
            BusinessResult<Country> result = new BusinessResult<Country>();

            // Starts as an empty Country, not null, and is replaced by null whenever result fails,
            // including the unknown-code case, so a successful result always carries a filled
            // Country.
            Country country = new Country();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, ResourceId
                        FROM IW.Country 
                        WHERE Id = @CountryCodeIso "))
                    {
                        // The code is compared with = on Id, so it must match the stored code
                        // exactly.
                        command.SetParam("CountryCodeIso", countryCodeIso);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                if (dataReader.Read())
                                {
                                    country.CodeISO = dataReader.GetStringValue("Id");
                                    country.Name = ResourceHelper.GetReferenceResourceString(dataReader.GetStringValue("ResourceId"));
                                }
                                else
                                {
                                    // An unknown code is reported with kind CountryUnknown; the
                                    // value then becomes null through the check below.
                                    result.AddError(BusinessErrorKindsCore.CountryUnknown, "Errors.UnknownElement");
                                }
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    country = null;
                }

                session.Complete();
            }

            result.Value = country;
            return result;
        }

        /// <summary>
        /// Reads only country codes and leaves Name unset, so no resource lookup is done, unlike
        /// LoadCountries. Value is assigned before the query and filled in place, so on failure it
        /// is the list as filled so far rather than null. Complete is called only on success.
        /// </summary>
        public static BusinessResult<List<Country>> LoadCountryCodes()
        {
            BusinessResult<List<Country>> result = new BusinessResult<List<Country>>();

            result.Value = new List<Country>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id
                        FROM IW.Country"))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Only CodeISO is filled on these entries.
                                result.Value.Add(new Country { CodeISO = dataReader.GetStringValue("Id") });
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des <see cref="RegionLevel2"/>
        /// </summary>
        /// <param name="countryCodeISO">Code ISO du pays</param>
        /// <returns>liste des <see cref="RegionLevel2"/></returns>
        public static BusinessResult<List<RegionLevel2>> LoadRegionsLevel2(string countryCodeISO)
        {
            BusinessResult<List<RegionLevel2>> result = new BusinessResult<List<RegionLevel2>>();

            // The value is never null: it is an empty list when the country has no regions, when
            // the code is unknown, or after a failure.
            List<RegionLevel2> regionLevel2List = new List<RegionLevel2>();
            RegionLevel2 regionLevel2 = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Sorted by Name in SQL, since region names are stored in the table, whereas
                    // country names are only known after resource lookup and are sorted in memory.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Code, Name, CountryId 
                        FROM PO.RegionLevel2 
                        WHERE CountryId = @CountryId 
                        ORDER BY Name "))
                    {
                        command.SetParam("CountryId", countryCodeISO);
                        regionLevel2List = new List<RegionLevel2>();
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    regionLevel2 = new RegionLevel2();
                                    regionLevel2.Code = dataReader.GetStringValue("Code");
                                    regionLevel2.Name = dataReader.GetStringValue("Name");
                                    regionLevel2.CountryCodeIso = dataReader.GetStringValue("CountryId");
                                    regionLevel2List.Add(regionLevel2);
                                }
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    // Emptied rather than nulled, so callers can iterate the value without a null
                    // test.
                    regionLevel2List.Clear();
                }

                session.Complete();
            }

            result.Value = regionLevel2List;
            return result;
        }

        #endregion

        /// <summary>
        /// Loads one second-level region by country and code. A missing row adds
        /// RegionLevel2Unknown and gives a null value; DeleteCustomId relies on that kind to tell
        /// an unknown code from other failures.
        /// </summary>
        public static BusinessResult<RegionLevel2> LoadRegionLevel2(string countryId, string regionLevel2Code)
        {
            BusinessResult<RegionLevel2> result = new BusinessResult<RegionLevel2>();

            RegionLevel2 regionLevel2 = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Code, Name, CountryId 
                        FROM PO.RegionLevel2 
                        WHERE CountryId = @countryId AND Code = @RegionLevel2Code "))
                    {
                        command.SetParam("countryId", countryId);
                        command.SetParam("RegionLevel2Code", regionLevel2Code);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                if (dataReader.Read())
                                {
                                    regionLevel2 = new RegionLevel2();
                                    regionLevel2.Code = dataReader.GetStringValue("Code");
                                    regionLevel2.Name = dataReader.GetStringValue("Name");
                                    regionLevel2.CountryCodeIso = dataReader.GetStringValue("CountryId");
                                }
                                else
                                {
                                    result.AddError(BusinessErrorKindsCore.RegionLevel2Unknown, "Errors.UnknownElement");
                                }
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    // Any failure, including the unknown-code case, leaves the value null.
                    regionLevel2 = null;
                }

                session.Complete();
            }

            result.Value = regionLevel2;
            return result;
        }

        /// <summary>
        /// Charge la liste des <see cref="City"/> d'un pays
        /// (Utilise le concept de pagination pour des raisons de performances)
        /// </summary>
        /// <param name="country">Code ISO du pays</param>
        /// <param name="nbMax">Nombre maximum de résultats</param>
        /// <param name="firstId">Identifiant de la liste</param>
        /// <param name="nextId">Sortie : Identifiant de la prochaine tranche</param>
        /// <returns>liste des <see cref="City"/></returns>
        public static BusinessResult<List<City>> LoadCitiesPaginated(
            string country,
            int nbMax,
            string firstId,
            out string nextId)
        {
            // Returns at most nbMax cities of a country ordered by Id, and through nextId the Id
            // of the first row beyond the page, or null when there is no further row. The value is
            // never null and is emptied on failure.
            BusinessResult<List<City>> result = new BusinessResult<List<City>>();

            List<City> citiesList = new List<City>();
            nextId = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // The command text is set after the optional parameter because the WHERE
                    // fragment depends on firstId; only fixed text is formatted into the SQL, and
                    // all values stay parameters.
                    using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                    {
                        string where = string.Empty;
                        // With no firstId the page starts at the lowest Id; otherwise it holds
                        // only Ids strictly greater than firstId.
                        if (!string.IsNullOrEmpty(firstId))
                        {
                            command.SetParam("firstId", firstId);
                            where = " AND c.Id > @firstId ";
                        }

                        // Requests one row more than nbMax so the method learns whether another
                        // row exists without a separate count query.
                        command.CommandText = string.Format(@"
                            SELECT TOP(@nbMax + 1) c.Id, c.Code, c.Name, c.PostalCode, c.RegionLevel2Code, r.Name AS RegionLevel2Name
                            FROM PO.City c
                                LEFT JOIN PO.RegionLevel2 r
                                    On c.CountryId = r.CountryId
                                    AND c.RegionLevel2Code = r.Code
                            WHERE c.CountryId = @countryCodeIso
                                {0}
                            ORDER BY c.Id "
                                        , where);

                        command.SetParam("countryCodeIso", country);
                        // nbMax feeds TOP(@nbMax + 1), which the server computes.
                        command.SetParam("nbMax", nbMax);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // With nbMax 20 and 21 rows returned, rows 1 to 20 fill the
                                    // list and row 21 only supplies nextId; with 20 rows or fewer
                                    // nextId stays null. With nbMax 0 the query asks for one row,
                                    // the list stays empty, and nextId is that row's Id.
                                    if (citiesList.Count < nbMax)
                                    {
                                        City city = new City();
                                        city.Id = dataReader.GetStringValue("Id");
                                        city.Code = dataReader.GetStringValue("Code");
                                        city.Name = dataReader.GetStringValue("Name");
                                        city.PostalCode = dataReader.GetStringValue("PostalCode");
                                        city.RegionLevel2Code = dataReader.GetStringValue("RegionLevel2Code");
                                        city.RegionLevel2Name = dataReader.GetStringValue("RegionLevel2Name");
                                        citiesList.Add(city);
                                    }
                                    else
                                    {
                                        // Reached only for the single extra row TOP allows beyond
                                        // nbMax, so nextId is the Id of the first row after this
                                        // page.
                                        nextId = dataReader.GetStringValue("Id");
                                    }
                                }
                            }
                        }
                    }

                    // On failure both outputs are reset, so a caller never gets a partial page
                    // together with a next-page id.
                    if (!result.IsSuccess)
                    {
                        citiesList.Clear();
                        nextId = null;
                    }
                    session.Complete();
                }
            }

            result.Value = citiesList;
            return result;
        }

        /// <summary>
        /// Charge la <see cref="City"/> indiquée par l'identifiant en parametre,
        /// retourne null si l'identifiant est vide ou inconnu
        /// </summary>
        /// <param name="cityId">identifiant de la ville</param>
        /// <returns>l'instance de <see cref="City"/></returns>
        public static BusinessResult<City> LoadCity(string cityId)
        {
            BusinessResult<City> result = new BusinessResult<City>();

            // Starts as a new City and is replaced by null on any failure, including an unknown
            // id, so a successful result always holds a filled City.
            City city = new City();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // The id is matched with LIKE, so % or _ in cityId act as wildcards; without
                    // them it behaves as an exact match, and when several rows match only the
                    // first row read is used.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, c.Code, c.Name, PostalCode
                            , RegionLevel2Code, r.Name as RegionLevel2Name
                        FROM PO.City c
                            LEFT JOIN PO.RegionLevel2 r
                                ON c.CountryId = r.CountryId 
                                AND c.RegionLevel2Code = r.Code
                        WHERE c.Id LIKE @CityId "))
                    {
                        command.SetParam("CityId", cityId);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                if (dataReader.Read())
                                {
                                    city = new City();
                                    city.Id = dataReader.GetStringValue("Id");
                                    city.Code = dataReader.GetStringValue("Code");
                                    city.Name = dataReader.GetStringValue("Name");
                                    city.PostalCode = dataReader.GetStringValue("PostalCode");
                                    city.RegionLevel2Code = dataReader.GetStringValue("RegionLevel2Code");
                                    city.RegionLevel2Name = dataReader.GetStringValue("RegionLevel2Name");
                                }
                                else
                                {
                                    // CityUnknown is the kind DeleteCustomId tolerates when it
                                    // clears a city reference that does not resolve.
                                    result.AddError(BusinessErrorKindsCore.CityUnknown, "Errors.UnknownElement");
                                }
                            }
                        }
                    }
                }

                if (!result.IsSuccess)
                {
                    city = null;
                }

                session.Complete();
            }

            result.Value = city;
            return result;
        }

        /// <summary>
        /// Reads addresses of a repository from PO.RepositoryPostalAddress and
        /// PO.RepositoryPostOffice, mapping each row the way CreateEntity maps domain addresses. A
        /// null or empty addressIds list loads every address of the repository; otherwise only the
        /// listed ids are returned, with no error for ids not found. Each joined row becomes one
        /// entry, so an address with several post offices appears once per post office. The value
        /// is a list, emptied on failure.
        /// </summary>
        public static BusinessResult<List<PostalAddress>> LoadRepositoryPostalAddresses(Guid repositoryId, List<Guid> addressIds)
        {
            BusinessResult<List<PostalAddress>> result = new BusinessResult<List<PostalAddress>>();
            
            List<PostalAddress> locations = new List<PostalAddress>();
            
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Null or empty addressIds selects the whole repository, filtered on
                    // repositoryId alone.
                    if (addressIds.IsNullOrEmpty())
                    {
                        command.CommandText = @"
                                SELECT pa.Id, pa.CityName, pa.CityId, pa.CountryId, pa.Address, pa.AddressComplement
                                    , pa.PostalCode, pa.PostalCodeCityId, pa.RegionLevel2Name, pa.RegionLevel2Code
                                    , po.Id as POId, po.CityName as POCityName, po.CityId as POCityId, po.PostalCode as POPostalCode
                                    , po.PostalCodeCityId as POPostalCodeCityId, po.Number as PONumber, po.Cedex as POCedex
                                FROM PO.RepositoryPostalAddress pa
                                    LEFT JOIN PO.RepositoryPostOffice po ON po.RepositoryPostalAddressId = pa.Id AND po.RepositoryId = pa.RepositoryId
                                WHERE pa.RepositoryId = @repositoryId ";
                        // repositoryId is bound as a plain parameter only in this branch; in the
                        // other it travels inside the table parameter.
                        command.SetParam("repositoryId", repositoryId);
                    }
                    else
                    {
                        command.CommandText =
                            @"
                                SELECT pa.Id, pa.CityName, pa.CityId, pa.CountryId, pa.Address, pa.AddressComplement
                                    , pa.PostalCode, pa.PostalCodeCityId, pa.RegionLevel2Name, pa.RegionLevel2Code
                                    , po.Id as POId, po.CityName as POCityName, po.CityId as POCityId, po.PostalCode as POPostalCode
                                    , po.PostalCodeCityId as POPostalCodeCityId, po.Number as PONumber, po.Cedex as POCedex
                                FROM @tableAddressIds t 
                                    INNER JOIN PO.RepositoryPostalAddress pa ON t.RepositoryId = pa.RepositoryId AND t.Id = pa.Id
                                    LEFT JOIN PO.RepositoryPostOffice po ON po.RepositoryPostalAddressId = pa.Id AND po.RepositoryId = pa.RepositoryId ";

                        // Each id is paired with the same repositoryId to build the (RepositoryId,
                        // Id) keys that the INNER JOIN on @tableAddressIds matches.
                        List<RepositoryConceptEntityKey> repositoryAddressKeys = new List<RepositoryConceptEntityKey>();
                       
                        RepositoryConceptEntityKey repositoryAddressKey;
                        foreach (Guid item in addressIds)
                        {
                            repositoryAddressKey = new RepositoryConceptEntityKey() { RepositoryId = repositoryId, Id = item };
                            repositoryAddressKeys.Add(repositoryAddressKey);
                        }
                        // RepositoryDal builds the table parameter from these keys; the name given
                        // must match @tableAddressIds in the SQL.
                        command.Parameters.Add(RepositoryDal.CreateTableIdSqlParameter(repositoryAddressKeys, "tableAddressIds"));
                    }
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                PostalAddress location = new PostalAddress();

                                location.Id = dataReader.GetGuidValue("Id");
                                location.CityName = dataReader.GetStringValue("CityName");
                                location.CityId = dataReader.GetStringValue("CityId");
                                location.CountryCodeISO = dataReader.GetStringValue("CountryId");
                                location.Address = dataReader.GetStringValue("Address");
                                location.AddressComplement = dataReader.GetStringValue("AddressComplement");
                                location.PostalCode = dataReader.GetStringValue("PostalCode");
                                location.PostalCodeCityId = dataReader.GetStringValue("PostalCodeCityId");
                                location.RegionLevel2Name = dataReader.GetStringValue("RegionLevel2Name");
                                location.RegionLevel2Code = dataReader.GetStringValue("RegionLevel2Code");
                                // As in CreateEntity, post office fields are filled only when a
                                // post office row was joined; otherwise PostOffice keeps the state
                                // a new PostalAddress gives it.
                                if (!dataReader.GetGuidValue("POId").IsNullOrEmpty())
                                {
                                    location.PostOffice.PostOfficeCity = dataReader.GetStringValue("POCityName");
                                    location.PostOffice.PostOfficeCityId = dataReader.GetStringValue("POCityId");
                                    location.PostOffice.PostOfficePostalCode = dataReader.GetStringValue("POPostalCode");
                                    location.PostOffice.PostOfficePostalCodeCityId = dataReader.GetStringValue("POPostalCodeCityId");
                                    location.PostOffice.PostOfficeNumber = dataReader.GetStringValue("PONumber");
                                    location.PostOffice.PostOfficeCedex = dataReader.GetStringValue("POCedex");
                                }
                                locations.Add(location);
                            }
                        }
                    }
                }
                if (!result.IsSuccess)
                {
                    // On failure the list is cleared, so the value is an empty list, not null.
                    locations.Clear();
                }

                session.Complete();
            }

            result.Value = locations;
            return result;
        }

    }
}
