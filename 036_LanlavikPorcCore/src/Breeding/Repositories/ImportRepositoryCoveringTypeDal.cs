/*
 * Reads and writes the rows that import covering types into a repository, and copies repository
 * values onto the user covering types linked to them. Each method opens a PODataAccessSession tied
 * to a BusinessResult, runs one SQL batch, and feeds it a table-valued parameter built by one of
 * the private helpers. Load methods map reader rows through CreateRepositoryCoveringType or
 * CreateUserConcept and always call Complete. Write methods call Complete only while
 * result.IsSuccess holds. Strong links get Code, Name and BoarOrigin from the matching repository
 * covering type; weak links get only BoarOrigin.
 */
namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    #region Using

    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
    using Lanlavik.Porc.Core.Common.Repositories.Imports;
    using Lanlavik.Progiciel.Data.SqlClient;
    using Microsoft.SqlServer.Server;

    #endregion

    /// <summary>
    /// ImportRepositoryCoveringTypeDal class.
    /// </summary>
    internal static class ImportRepositoryCoveringTypeDal
    {
        /// <summary>
        /// Loads the existing repository covering types.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <returns>The result.</returns>
        internal static BusinessResult<List<ImportRepositoryCoveringType>> LoadRepositoryCoveringTypes(System.Guid repositoryId)
        {
            // The generic result carries the loaded list back to the caller, so its success flag
            // and its rows travel together.
            var result = new BusinessResult<List<ImportRepositoryCoveringType>>();
            // Value is set before any query runs, so callers get an empty list, never null, when
            // no row matches or when the read is skipped.
            result.Value = new List<ImportRepositoryCoveringType>();

            // The session receives the result, and the IsSuccess checks below read that same
            // result after each step.
            using (var session = new PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.Code, r.NameResourceId, r.BoarOrigin
                    FROM PO.RepositoryCoveringType r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    // Only rows whose RepositoryId equals this argument are returned; an unknown
                    // id yields an empty list.
                    cmd.SetParam("repositoryId", repositoryId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Rows are read only while the result is still successful after
                        // ExecuteReader; otherwise Value stays the empty list created above.
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                result.Value.Add(CreateRepositoryCoveringType(reader));
                            }
                        }
                    }
                }

                // Complete is called whatever the result holds, unlike the write methods, which
                // skip it on failure.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads the User concepts.
        /// </summary>
        /// <param name="conceptKeys">The concept keys.</param>
        /// <returns>The result.</returns>
        internal static BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> conceptKeys)
        {
            var result = new BusinessResult<List<ImportUserConcept>>();
            result.Value = new List<ImportUserConcept>();

            using (var session = new PODataAccessSession(result))
            {
                // Inner joins mean a key with no matching covering type, farm or farm group gives
                // no row, so the output can be shorter than the input. A key passed twice gives
                // two rows.
                using (var cmd = session.CreateSqlCommand(
                    @"
                    SELECT c.DomainId, c.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type as FarmGroupType
                    FROM @table t
                        INNER JOIN PO.CoveringType c
                            ON c.DomainId = t.DomainId AND c.Id = t.Value
                        INNER JOIN PO.Farm f
                            ON c.DomainId = f.DomainId AND c.FarmId = f.Id
                        INNER JOIN PO.FarmGroup fg
                            ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId "))
                {
                    // table
                    var conceptKeysTable = new DataAccessTableParameterDomainGuid("table");
                    // Each key becomes one (DomainId, ConceptId) line; the query matches ConceptId
                    // against CoveringType.Id through the table's Value column.
                    foreach (var conceptKey in conceptKeys)
                    {
                        conceptKeysTable.AddLine(conceptKey.DomainId, conceptKey.ConceptId);
                    }

                    // The helper type builds the SqlParameter itself, so its name "table" must
                    // match @table in the query text.
                    cmd.Parameters.Add(conceptKeysTable.CreateSqlParameter());

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // CreateUserConcept reads FarmId, FarmGroupId and FarmGroupType by
                                // the aliases given in the SELECT, so renaming an alias breaks the
                                // mapping.
                                result.Value.Add(CreateUserConcept(reader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Adds the repository covering types.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="coveringTypes">the covering types.</param>
        /// <returns>The result.</returns>
        internal static BusinessResult AddRepositoryCoveringTypes(System.Guid repositoryId, List<ImportRepositoryCoveringType> coveringTypes)
        {
            // The result starts successful, and the session records any failure on it during the
            // batch.
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // One row is inserted per item. RepositoryId comes from the method argument,
                // stamped on every record by the helper, not from the items.
                using (var cmd = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryCoveringType(RepositoryId, Id, Code, NameResourceId, BoarOrigin)
                    SELECT t.RepositoryId, t.Id, t.Code, t.NameResourceId, t.BoarOrigin
                        FROM @table t "))
                {
                    // With a null or empty list the helper sends a null value, because ADO.NET
                    // rejects an empty SqlDataRecord enumeration for a table-valued parameter.
                    cmd.Parameters.Add(CreateRepositoryCoveringTypesSqlParameter(repositoryId, coveringTypes, "table"));
                    cmd.ExecuteNonQuery();
                }

                // Complete is skipped when the result holds a failure, so a failed write is not
                // completed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the repository covering types.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="coveringTypes">The covering types.</param>
        /// <returns>The result.</returns>
        internal static BusinessResult UpdateRepositoryCoveringTypes(System.Guid repositoryId, List<ImportRepositoryCoveringType> coveringTypes)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Only existing rows matching both RepositoryId and Id are changed; items with no
                // matching row are ignored and Id itself is never updated.
                using (var cmd = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.NameResourceId = t.NameResourceId
                            , r.BoarOrigin = t.BoarOrigin
                        FROM PO.RepositoryCoveringType r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // The same helper as the insert builds the table, so its columns line up with
                    // the ones used by both statements.
                    cmd.Parameters.Add(CreateRepositoryCoveringTypesSqlParameter(repositoryId, coveringTypes, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the repository covering types.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="coveringTypeIds">The covering type ids.</param>
        /// <returns>The result.</returns>
        internal static BusinessResult DeleteRepositoryCoveringTypes(System.Guid repositoryId, IEnumerable<System.Guid> coveringTypeIds)
        {
            var result = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // The three deletes run in this order: repository links that name the covering
                // type on either side, then its concept links, then the covering type rows.
                // Removing dependent link rows first leaves no link pointing at a deleted covering
                // type.
                using (var cmd = dataAccessSession.CreateSqlCommand(@"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE c
                FROM PO.RepositoryCoveringType c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // One table of (Id, RepositoryId) pairs feeds all three statements; every pair
                    // uses the repositoryId argument.
                    cmd.Parameters.Add(CreateTableIdSqlParameter(repositoryId, coveringTypeIds, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    // The variable name differs from the other methods, but the pattern is the
                    // same: Complete runs only on success.
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the strong links.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="strongLinks">The strong links.</param>
        /// <param name="names">The names.</param>
        /// <returns>The result.</returns>
        internal static BusinessResult UpdateStrongLinks(ImportRepositoryCoveringTypeLoaded repository, List<ImportRepositoryConceptLink> strongLinks, Dictionary<System.Guid, string> names)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Strong links copy the repository's Code, Name and BoarOrigin onto the user
                // covering type identified by (DomainId, Id).
                using (var cmd = session.CreateSqlCommand(@"
                    UPDATE c
                    SET   c.Code = t.Code
                        , c.Name = t.Name
                        , c.BoarOrigin = t.BoarOrigin
                    FROM PO.CoveringType c
                        INNER JOIN @table t
                            ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // Rows come only from links whose RepositoryConceptId matches a covering type
                    // in repository.CoveringTypes; unmatched links are skipped in the helper.
                    cmd.Parameters.Add(CreateCoveringTypesSqlParameter(strongLinks, repository, names, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the weak links.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="weakLinks">The weak links.</param>
        /// <returns>The result.</returns>
        internal static BusinessResult UpdateWeakLinks(ImportRepositoryCoveringTypeLoaded repository, List<ImportRepositoryConceptLink> weakLinks)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Weak links change only BoarOrigin; Code and Name of the user covering type are
                // left as they are.
                using (var cmd = session.CreateSqlCommand(@"
                        UPDATE c
                        SET   c.BoarOrigin = t.BoarOrigin
                        FROM PO.CoveringType c
                            INNER JOIN @table t
                                ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // An empty dictionary leaves the Name column unset in every record; this
                    // statement never reads Name, so that has no effect here.
                    cmd.Parameters.Add(CreateCoveringTypesSqlParameter(weakLinks, repository, new Dictionary<System.Guid, string>(), "table"));
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the repository covering type.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The ImportRepositoryCoveringType by datareader.</returns>
        private static ImportRepositoryCoveringType CreateRepositoryCoveringType(DataAccessReaderResult dataReader)
        {
            // RepositoryId is selected by the query but not read into the item.
            ImportRepositoryCoveringType item = new ImportRepositoryCoveringType();
            item.Id = dataReader.GetGuidValue("Id");
            item.Code = dataReader.GetStringValue("Code");
            item.NameResourceId = dataReader.GetStringValue("NameResourceId");
            // BoarOrigin is stored as an int and mapped back to CoveringTypeBoarOrigin through
            // EnumHelper.
            item.BoarOrigin = Lanlavik.Data.EnumHelper.GetValueOfEnum<CoveringTypeBoarOrigin>(dataReader.GetValue<int>("BoarOrigin"));
            return item;
        }

        /// <summary>
        /// Creates the user concept.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The Import User Concept by DataReader.</returns>
        internal static ImportUserConcept CreateUserConcept(DataAccessReaderResult dataReader)
        {
            var importUserConcept = new ImportUserConcept();
            // DomainId and Id together form the concept key the caller passed in, so results can
            // be matched back to their input keys.
            importUserConcept.DomainId = dataReader.GetValue<int>("DomainId");
            importUserConcept.ConceptId = dataReader.GetGuidValue("Id");
            importUserConcept.FarmId = dataReader.GetGuidValue("FarmId");
            importUserConcept.FarmGroupId = dataReader.GetGuidValue("FarmGroupId");
            // FarmGroupType is stored as an int and converted to the company FarmGroupType enum.
            importUserConcept.FarmGroupKind = EnumHelper.GetValueOfEnum<Lanlavik.Porc.Core.Company.FarmGroupType>(dataReader.GetValue<int>("FarmGroupType"));

            return importUserConcept;
        }

        /// <summary>
        /// Creates the table id sql parameter.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="ids">The ids.</param>
        /// <param name="parameterName">The parameter's name.</param>
        /// <returns>The SqlParameter.</returns>
        private static SqlParameter CreateTableIdSqlParameter(System.Guid repositoryId, IEnumerable<System.Guid> ids, string parameterName)
        {
            var newParameterName = parameterName;
            // Adds the "@" prefix only when missing; for example "table" becomes "@table", while
            // "@table" is kept as is.
            if (!parameterName.StartsWith("@", System.StringComparison.OrdinalIgnoreCase))
            {
                newParameterName = string.Concat("@", parameterName);
            }

            var parameter = new SqlParameter(newParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // TypeName names the server table type, and the metadata below must follow that type's
            // columns in order.
            parameter.TypeName = "[PO].[TypeTableRepositoryConceptKey]";

            // A null or empty sequence leaves no records, and the value is set to null because
            // ADO.NET does not accept an empty record list here.
            if (!ids.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();

                // In the server side you must declare all your output columns, even if you won't modify them.
                var metaData = new SqlMetaData[]
                    {
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                    };

                foreach (var id in ids)
                {
                    // All records share one metadata array; only the values differ from record to
                    // record.
                    var record = new SqlDataRecord(metaData);
                    record.SetGuid(0, id);
                    record.SetGuid(1, repositoryId);
                    records.Add(record);
                }

                parameter.Value = records;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Creates the repository covering types sql parameter.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="coveringTypes">The covering types.</param>
        /// <param name="parameterName">The parameter's name.</param>
        /// <returns>The SqlParameter.</returns>
        private static SqlParameter CreateRepositoryCoveringTypesSqlParameter(System.Guid repositoryId, IEnumerable<ImportRepositoryCoveringType> coveringTypes, string parameterName)
        {
            var newParameterName = parameterName;
            if (!parameterName.StartsWith("@", System.StringComparison.OrdinalIgnoreCase))
            {
                newParameterName = string.Concat("@", parameterName);
            }

            var parameter = new SqlParameter(newParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // The columns below must follow the order of this server table type: RepositoryId, Id,
            // NameResourceId, Code, BoarOrigin.
            parameter.TypeName = "[PO].[TypeTableRepositoryCoveringType]";

            if (!coveringTypes.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();

                // In the server side you must declare all your output columns, even if you won't modify them.
                var metaData = new SqlMetaData[]
                    {
                        new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("NameResourceId", SqlDbType.VarChar, 100),
                        new SqlMetaData("Code", SqlDbType.NVarChar, 10),
                        new SqlMetaData("BoarOrigin", SqlDbType.Int)
                    };

                foreach (var coveringType in coveringTypes)
                {
                    var record = new SqlDataRecord(metaData);
                    // Index 0 takes the method's repositoryId for every record, so one call writes
                    // into a single repository.
                    record.SetGuid(0, repositoryId);
                    record.SetGuid(1, coveringType.Id);
                    record.SetString(2, coveringType.NameResourceId);
                    record.SetString(3, coveringType.Code);
                    // GetNumericValue returns a nullable value; .Value expects every BoarOrigin to
                    // have a numeric mapping.
                    record.SetInt32(4, Lanlavik.Data.EnumHelper.GetNumericValue<CoveringTypeBoarOrigin>(coveringType.BoarOrigin).Value);
                    records.Add(record);
                }

                parameter.Value = records;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Creates the sql parameter.
        /// </summary>
        /// <param name="links">The links.</param>
        /// <param name="repository">The repository.</param>
        /// <param name="names">The names.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The Covering types sql parameter.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static SqlParameter CreateCoveringTypesSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryCoveringTypeLoaded repository, Dictionary<System.Guid, string> names, string parameterName)
        {
            var newParameterName = parameterName;
            if (!parameterName.StartsWith("@", System.StringComparison.OrdinalIgnoreCase))
            {
                newParameterName = string.Concat("@", parameterName);
            }

            var parameter = new SqlParameter(newParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // Both link update statements use this table type; the columns they do not read must
            // still be declared and filled.
            parameter.TypeName = "[PO].[TypeTableCoveringType]";

            if (!links.IsNullOrEmpty())
            {
                var records = new List<SqlDataRecord>();

                // In the server side you must declare all your output columns, even if you won't modify them.
                var metaData = new SqlMetaData[]
                    {
                        new SqlMetaData("DomainId", SqlDbType.Int),
                        new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Code", SqlDbType.NVarChar, 10),
                        new SqlMetaData("Name", SqlDbType.NVarChar, 100),
                        new SqlMetaData("BoarOrigin", SqlDbType.Int),
                        new SqlMetaData("Visible", SqlDbType.Bit)
                    };

                // Links are matched against the loaded repository covering types, not against the
                // database.
                foreach (var link in links)
                {
                    // Finds the repository covering type whose Id equals the link's
                    // RepositoryConceptId; with duplicate ids, the first match in the list wins.
                    var repositoryCoveringType = repository.CoveringTypes.FirstOrDefault(item => item.Id.IsEqual(link.RepositoryConceptId));
                    // Links with no match add no record, so three links with one unmatched give
                    // two records.
                    if (repositoryCoveringType != null)
                    {
                        SqlDataRecord record = new SqlDataRecord(metaData);
                        // DomainId and ConceptId fill the key columns that the update statements
                        // join on.
                        record.SetInt32(0, link.DomainId);
                        record.SetGuid(1, link.ConceptId);
                        // FarmId gets Guid.Empty and Visible (below) gets false only to fill the
                        // table type; neither update statement reads them.
                        record.SetGuid(2, System.Guid.Empty);
                        record.SetString(3, repositoryCoveringType.Code);
                        // Name is set only when the dictionary has an entry for the concept;
                        // otherwise that column is left unset in the record.
                        if (names.ContainsKey(link.ConceptId))
                        {
                            record.SetString(4, names[link.ConceptId]);
                        }

                        // BoarOrigin comes from the repository covering type, so the user covering
                        // type takes the repository's origin value.
                        record.SetInt32(5, Lanlavik.Data.EnumHelper.GetNumericValue<CoveringTypeBoarOrigin>(repositoryCoveringType.BoarOrigin).Value);
                        record.SetBoolean(6, false);
                        records.Add(record);
                    }
                }

                // If every link was skipped the list is empty, and null is sent instead because
                // ADO.NET rejects an empty record list; the update then changes no rows.
                parameter.Value = records.IsNullOrEmpty() ? null : records;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }
    }
}
