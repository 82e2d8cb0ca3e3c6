/*
 * Reads and writes repository records, repository editors and the links between repository
 * concepts, domain concepts and project concepts in SQL Server tables under the PO schema. Each
 * method that runs SQL opens its own PODataAccessSession around a fresh BusinessResult and
 * executes parameterised SQL through DataAccessCommand. It then reads result.IsSuccess to decide
 * what to return rather than catching exceptions; saves and deletes call Complete only on success,
 * while loaders call it unconditionally and most of them empty their collection on failure.
 * Repository rows all pass through CreateEntity, so every repository query selects the same
 * columns, with a localized Name. Key lists go to SQL as table-valued parameters, and
 * LoadLinkedConceptIds chains LoadRepositoryLinks twice and LoadRepositoryConceptLinks once to
 * gather concept ids across repository levels.
 */
namespace Lanlavik.Porc.Core.Common.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Microsoft.SqlServer.Server;
    using System.Data.SqlClient;

    /// <summary>
    /// Static holder of repository SQL that keeps no state between calls, so its methods can be
    /// called independently and in any order; the only fixed sequence is the chain of calls inside
    /// LoadLinkedConceptIds.
    /// </summary>
    internal static class RepositoryDal
    {
        /// <summary>
        /// Saves the editor.
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <returns></returns>
        internal static BusinessResult SaveRepositoryEditor(Imports.ImportRepositoryEditor editor)
        {
            // The result is created before the session because the session is built around it;
            // whatever gets recorded there during the command is what IsSuccess reports afterward.
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Upsert keyed on Id: an existing editor has its Code and Name overwritten,
                // otherwise a row is inserted with the caller's Id, so the database never
                // generates the editor Id here.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                    IF EXISTS(SELECT 1
                            FROM PO.RepositoryEditor
                            WHERE Id = @id)
                        UPDATE PO.RepositoryEditor
                        SET Code = @code
                          , Name = @name
                        WHERE Id = @id
                    ELSE
                        INSERT INTO PO.RepositoryEditor(Id, Code, Name)
                        VALUES (@id, @code, @name)"))
                {
                    command.SetParam("id", editor.Id);
                    command.SetParam("code", editor.Code);
                    command.SetParam("name", editor.Name);
                    command.ExecuteNonQuery();
                }

                // Complete is reached only when the command left result successful; after a
                // failure the session is disposed without it.
                if (result.IsSuccess)
                    da.Complete();
            }
            return result;
        }

        /// <summary>
        /// Saves the repository.
        /// </summary>
        /// <param name="importRepository">The import repository.</param>
        /// <returns></returns>
        internal static BusinessResult SaveRepository(Imports.ImportRepository importRepository)
        {
            // Same pattern as SaveRepositoryEditor: one result shared with the session, and
            // Complete only when the MERGE leaves it successful.
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // MERGE against a one-row table-valued parameter. On a matching Id it overwrites
                // Version, NameResourceId, CountryId, LanguageId, IsLinkLocked, ShowInLookup and
                // DefaultCode, but leaves RepositoryEditorId and Kind as stored; those two are
                // written only when the Id is new.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                    MERGE PO.Repository AS target
                    USING (SELECT Id, Version, NameResourceId, CountryId, LanguageId, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup, DefaultCode FROM @table) 
                        AS source (Id, Version, NameResourceId, CountryId, LanguageId, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup, DefaultCode)
                        ON target.Id = source.Id
                    WHEN MATCHED THEN
                        UPDATE SET target.Version = source.Version
                                , target.NameResourceId = source.NameResourceId
                                , target.CountryId = source.CountryId
                                , target.LanguageId = source.LanguageId
                                , target.IsLinkLocked = source.IsLinkLocked
                                , target.ShowInLookup = source.ShowInLookup
                                , target.DefaultCode = source.DefaultCode
                    WHEN NOT MATCHED BY target THEN
                        INSERT (Id, Version, NameResourceId, CountryId, LanguageId, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup, DefaultCode)
                        VALUES (source.Id, source.Version, source.NameResourceId, source.CountryId, source.LanguageId, source.RepositoryEditorId, source.Kind, source.IsLinkLocked, source.ShowInLookup, source.DefaultCode);"))
                {
                    // The parameter is requested as "table" and named @table by the helper,
                    // matching the USING clause; a null importRepository yields a parameter with
                    // no value.
                    command.Parameters.Add(CreateTableRepositorySqlParameter(importRepository, "table"));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    da.Complete();
            }
            return result;
        }

        private static SqlParameter CreateTableRepositorySqlParameter(Imports.ImportRepository importRepository, string parameterName)
        {
            // Accepts the name with or without a leading at sign: "table" becomes "@table", while
            // "@table" is kept as given.
            string id = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                id = "@" + parameterName;

            SqlParameter result = new SqlParameter(id, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            // A structured parameter must name its server-side table type; the ten SqlMetaData
            // entries below have to match that type's columns in order, type and length.
            result.TypeName = "[PO].[TypeTableRepository]";
            if (importRepository != null)
            {
                var list = new List<SqlDataRecord>();
                // A single record is built, so the table carries exactly one row whenever
                // importRepository is supplied.
                var row = new SqlDataRecord(
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Version", SqlDbType.NVarChar, 10),
                    new SqlMetaData("NameResourceId", SqlDbType.VarChar, 100),
                    new SqlMetaData("CountryId", SqlDbType.VarChar, 2),
                    new SqlMetaData("LanguageId", SqlDbType.VarChar, 2),
                    new SqlMetaData("RepositoryEditorId", SqlDbType.SmallInt),
                    new SqlMetaData("Kind", SqlDbType.Char, 1),
                    new SqlMetaData("IsLinkLocked", SqlDbType.Bit),
                    new SqlMetaData("ShowInLookup", SqlDbType.Bit),
                    new SqlMetaData("DefaultCode", SqlDbType.NVarChar, 10));
                row.SetGuid(0, importRepository.Id);
                // Invariant culture keeps the number's text free of culture-specific formatting
                // before it lands in the NVarChar(10) Version column.
                row.SetString(1, importRepository.Version.ToString(System.Globalization.CultureInfo.InvariantCulture));
                row.SetString(2, importRepository.NameResourceId);
                row.SetString(3, importRepository.DefaultCountryId);
                row.SetString(4, importRepository.DefaultLanguageId);
                // Editor.Id is written as Int16 to fit the SmallInt column, so the repository must
                // have an Editor attached when it is saved.
                row.SetInt16(5, importRepository.Editor.Id);
                // Kind is stored as its one-character data value; CreateEntity turns it back into
                // RepositoryKind with EnumHelper.GetValueOfEnum.
                row.SetString(6, EnumHelper.GetDataValue(importRepository.Kind));
                row.SetBoolean(7, importRepository.IsLinkLocked);
                row.SetBoolean(8, importRepository.ShowInLookup);
                // A null DefaultCode leaves field 9 unset, so that column of the row is sent as
                // NULL.
                if (importRepository.DefaultCode != null)
                    row.SetString(9, importRepository.DefaultCode);
                list.Add(row);
                result.Value = list;
            }
            else
            {
                // With no repository there is nothing to send, so the parameter value stays null
                // instead of an empty record list.
                result.Value = null;
            }
            return result;
        }

        internal static BusinessResult<List<Repository>> LoadRepositoriesFromEditor(
            int repositoryEditorId,
            string language,
            string country)
        {
            // Value starts as an empty list so callers get a list even when no row matches or
            // reading is skipped.
            BusinessResult<List<Repository>> result = new BusinessResult<List<Repository>>();
            result.Value = new List<Repository>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Name takes the resource text for the requested language and country and, when
                // that is NULL, the text for the repository's own LanguageId and CountryId; for
                // example, asking for fr/CA on a repository stored as en/US yields its en/US text
                // when no fr/CA text exists. Rows are limited to one editor and carry no ORDER BY.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                            SELECT Id, Version, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup
                                , ISNULL(IW.GetResourceString(r.NameResourceId, @language, @country)
                                , IW.GetResourceString(r.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , DefaultCode
                            FROM PO.Repository r
                            WHERE r.RepositoryEditorId = @repositoryEditorId "))
                {
                    command.SetParam("repositoryEditorId", repositoryEditorId);
                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Success is checked once before reading; unlike the loaders further down,
                        // the loop itself does not re-test IsSuccess per row.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                // Complete is called whether or not the read succeeded.
                da.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the repositories.
        /// </summary>
        /// <param name="repositoryIds">The repository ids.</param>
        /// <param name="language">The language.</param>
        /// <param name="country">The country.</param>
        /// <returns></returns>
        internal static BusinessResult<List<Repository>> LoadRepositories(IEnumerable<Guid> repositoryIds, string language, string country)
        {
            // As in the editor lookup, Value is an empty list from the start and is filled in
            // place.
            BusinessResult<List<Repository>> result = new BusinessResult<List<Repository>>();
            result.Value = new List<Repository>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Ids arrive as a Guid table joined on its Value column, so ids with no repository
                // row are simply missing from the output, and with no ORDER BY the row order is
                // not tied to the input order.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                            SELECT r.Id, r.Version, r.RepositoryEditorId, r.Kind, r.IsLinkLocked, r.ShowInLookup
                                , ISNULL(IW.GetResourceString(r.NameResourceId, @language, @country)
                                , IW.GetResourceString(r.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , DefaultCode
                            FROM @tableIds t
                                INNER JOIN PO.Repository r
                                    ON r.Id = t.Value "))
                {
                    DataAccessTableParameterGuid tableIds = new DataAccessTableParameterGuid("tableIds");
                    // repositoryIds is enumerated once here, before the query runs, each id
                    // becoming one line of the table parameter.
                    foreach (Guid repositoryId in repositoryIds)
                    {
                        tableIds.AddLine(repositoryId);
                    }
                    // The table parameter is created from the collected lines and added before the
                    // scalar language and country parameters.
                    command.Parameters.Add(tableIds.CreateSqlParameter());

                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateEntity(dataReader));
                            }
                        }
                    }
                }

                da.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads all repositories.
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="farmGroupId"></param>
        /// <param name="farmId"></param>
        /// <param name="language">The language.</param>
        /// <param name="country">The country.</param>
        /// <returns></returns>
        internal static BusinessResult<List<Repository>> LoadRepositories(int domainId, Guid? farmGroupId, Guid? farmId, string language, string country)
        {
            // A farm group id that GuidHelper does not treat as null or empty selects the
            // farm-group path, which can also take in farmId; otherwise only domain-level
            // repositories are loaded and farmId is ignored.
            if (!GuidHelper.IsNullOrEmpty(farmGroupId))
                return LoadFarmGroupRepositories(domainId, farmGroupId.Value, farmId, language, country);
            else
                return LoadDomainRepositories(domainId, language, country);
        }

        private static BusinessResult<List<Repository>> LoadDomainRepositories(int domainId, string language, string country)
        {
            BusinessResult<List<Repository>> result = new BusinessResult<List<Repository>>();
            // Rows collect in a local list that becomes result.Value only after the session
            // closes, so a failure returns an empty list rather than a partial one.
            List<Repository> repositories = new List<Repository>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Only repositories linked to the domain through PO.RepositoryDomain are returned,
                // ordered by Id.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                            SELECT Id, Version, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup
                                , ISNULL(IW.GetResourceString(r.NameResourceId, @language, @country)
                                , IW.GetResourceString(r.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , DefaultCode
                            FROM PO.Repository r
                                INNER JOIN PO.RepositoryDomain d
                                    ON r.Id = d.RepositoryId 
                            WHERE d.DomainId = @domainId 
                            ORDER BY r.Id "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The success test sits in the loop condition, so reading stops at the
                        // first row after result turns failed.
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            repositories.Add(CreateEntity(dataReader));
                        }
                    }
                }
                // Drops any rows read before the failure so the caller never sees a partial list.
                if (!result.IsSuccess)
                    repositories.Clear();

                da.Complete();
            }
            result.Value = repositories;
            return result;
        }

        private static BusinessResult<List<Repository>> LoadFarmGroupRepositories(int domainId, Guid farmGroupId, Guid? farmId, string language, string country)
        {
            BusinessResult<List<Repository>> result = new BusinessResult<List<Repository>>();
            // Same local-list pattern as LoadDomainRepositories: assigned to result.Value only
            // after the session ends.
            List<Repository> repositories = new List<Repository>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // The command starts with empty text because it is assembled below from one or two
                // SELECTs plus a trailing ORDER BY.
                using (DataAccessCommand command = da.CreateSqlCommand(string.Empty))
                {
                    // First set: repositories authorized for the farm group within the domain
                    // through PO.RepositoryFarmGroup.
                    command.CommandText = @"
                            SELECT Id, Version, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup
                                , ISNULL(IW.GetResourceString(r.NameResourceId, @language, @country)
                                , IW.GetResourceString(r.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , DefaultCode
                            FROM PO.Repository r
                                INNER JOIN PO.RepositoryFarmGroup f
                                    ON r.Id = f.RepositoryId 
                            WHERE f.DomainId = @domainId 
                                AND f.FarmGroupId = @farmGroupId ";

                    // With a farm, the farm's own repositories are added; UNION merges both sets
                    // and removes duplicate rows, so a repository granted to both the group and
                    // the farm appears once.
                    if (farmId.HasValue)
                    {
                        command.CommandText += @"
                            UNION
                            SELECT Id, Version, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup
                                , ISNULL(IW.GetResourceString(r.NameResourceId, @language, @country)
                                , IW.GetResourceString(r.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , DefaultCode
                            FROM PO.Repository r
                                INNER JOIN PO.RepositoryFarm f
                                    ON r.Id = f.RepositoryId 
                            WHERE f.DomainId = @domainId 
                                AND f.FarmId = @farmId ";
                    }

                    // Appended last so it sorts the whole combined result, not only the final
                    // SELECT.
                    command.CommandText += @"
                            ORDER BY r.Id ";

                    command.SetParam("domainId", domainId);
                    command.SetParam("farmGroupId", farmGroupId);
                    // farmId is passed even when null and the farm SELECT is absent; the text then
                    // simply does not reference it.
                    command.SetParam("farmId", farmId);
                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Reading stops as soon as result reports a failure, and the list is
                        // emptied below in that case.
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            repositories.Add(CreateEntity(dataReader));
                        }
                    }
                }
                if (!result.IsSuccess)
                    repositories.Clear();

                da.Complete();
            }
            result.Value = repositories;
            return result;
        }

        /// <summary>
        /// Loads the repository.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="language">The language.</param>
        /// <param name="country">The country.</param>
        /// <returns></returns>
        internal static BusinessResult<Repository> LoadRepository(Guid repositoryId, string language, string country)
        {
            // Value is left unassigned until a row is found, so a missing Id gives a successful
            // result without a repository.
            BusinessResult<Repository> result = new BusinessResult<Repository>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Looks up one repository by Id, with the same localized Name fallback as the
                // other repository queries.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                            SELECT Id, Version, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup
                                , ISNULL(IW.GetResourceString(r.NameResourceId, @language, @country)
                                , IW.GetResourceString(r.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , DefaultCode
                            FROM PO.Repository r
                            WHERE r.Id = @repositoryId"))
                {
                    command.SetParam("repositoryId", repositoryId);
                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // At most one row is read; Id is expected to identify a single repository.
                        if (dataReader.Read() && result.IsSuccess)
                        {
                            result.Value = CreateEntity(dataReader);
                        }
                    }
                }
                // A failure resets Value to null even if a row had been mapped.
                if (!result.IsSuccess)
                    result.Value = null;

                da.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the repositories.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <param name="country">The country.</param>
        internal static BusinessResult<List<Repository>> LoadRepositories(string language, string country)
        {
            // Rows are collected locally and handed over only after the session closes.
            BusinessResult<List<Repository>> result = new BusinessResult<List<Repository>>();
            List<Repository> repositories = new List<Repository>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // All repositories with no filter, sorted by Kind and then Version.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                        SELECT Id, Version, RepositoryEditorId, Kind, IsLinkLocked, ShowInLookup
                            , ISNULL(IW.GetResourceString(NameResourceId, @language, @country)
                            , IW.GetResourceString(NameResourceId, LanguageId, CountryId)) as Name
                            , DefaultCode
                        FROM PO.Repository 
                        ORDER BY kind, Version "))
                {
                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            Repository entity = CreateEntity(dataReader);
                            repositories.Add(entity);
                        }
                    }
                }
                // On failure the list is emptied so the caller receives no partial set.
                if (!result.IsSuccess)
                    repositories.Clear();

                da.Complete();
            }
            result.Value = repositories;
            return result;
        }

        private static Repository CreateEntity(DataAccessReaderResult dataReader)
        {
            // Maps one reader row to a Repository; every repository query in this class selects
            // these same column names, including the computed Name alias, so they share this
            // mapping. Kind is read as its one-character code and converted back to
            // RepositoryKind, the reverse of EnumHelper.GetDataValue used when saving.
            return new Repository()
            {
                Id = dataReader.GetGuidValue("Id"),
                Version = dataReader.GetValue<int>("Version"),
                Name = dataReader.GetStringValue("Name"),
                EditorId = dataReader.GetValue<short>("RepositoryEditorId"),
                Kind = EnumHelper.GetValueOfEnum<RepositoryKind>(dataReader.GetStringValue("Kind")),
                IsLinkLocked = dataReader.GetValue<bool>("IsLinkLocked"),
                ShowInLookup = dataReader.GetValue<bool>("ShowInLookup"),
                DefaultCode = dataReader.GetStringValue("DefaultCode")
            };
        }

        /// <summary>
        /// Loads the repository links.
        /// </summary>
        /// <param name="keys">The repository concept entity key.</param>
        /// <returns>A list of repository concept entity key</returns>
        internal static BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> LoadRepositoryLinks(List<RepositoryConceptEntityKey> keys)
        {
            BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> result = new BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>>();

            // children maps each input key to the keys linked to it, whichever side of the link
            // row it was stored on; lookups rely on RepositoryConceptEntityKey equality.
            Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>> children = new Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Tested before building the command so nothing runs when result already reports a
                // failure at this point.
                if (result.IsSuccess)
                {
                    // PO.RepositoryLink stores a link as two ends, 1 and 2, so each key is
                    // searched on both sides. Example: for a row (A,x)-(B,y), key (B,y) matches
                    // the first branch and yields child (A,x); key (A,x) matches the second branch
                    // and yields child (B,y).
                    using (DataAccessCommand command = da.CreateSqlCommand(@"
                        SELECT RepositoryId2, RepositoryConceptId2, RepositoryId1, RepositoryConceptId1
                        FROM PO.RepositoryLink r1
                            INNER JOIN @tableIds t ON t.RepositoryId = r1.RepositoryId2
                                                  AND t.Id = r1.RepositoryConceptId2
                        UNION
                        SELECT RepositoryId1, RepositoryConceptId1, RepositoryId2, RepositoryConceptId2
                        FROM PO.RepositoryLink r2
                            INNER JOIN @tableIds t ON t.RepositoryId = r2.RepositoryId1
                                                  AND t.Id = r2.RepositoryConceptId1 "))
                    {
                        // The key list is sent as a [PO].[TypeTableRepositoryConceptKey] table
                        // holding Id and RepositoryId.
                        command.Parameters.Add(CreateTableIdSqlParameter(keys, "tableIds"));

                        if (result.IsSuccess)
                        {
                            using (DataAccessReaderResult reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // Result columns take their names from the first SELECT of the
                                    // UNION, so RepositoryId2/RepositoryConceptId2 always hold the
                                    // matched input key and RepositoryId1/RepositoryConceptId1 the
                                    // other end, whichever branch produced the row.
                                    RepositoryConceptEntityKey key = new RepositoryConceptEntityKey();
                                    key.RepositoryId = reader.GetGuidValue("RepositoryId2");
                                    key.Id = reader.GetGuidValue("RepositoryConceptId2");

                                    RepositoryConceptEntityKey childKey = new RepositoryConceptEntityKey();
                                    childKey.RepositoryId = reader.GetGuidValue("RepositoryId1");
                                    childKey.Id = reader.GetGuidValue("RepositoryConceptId1");

                                    // Creates the key's list on its first linked row so several
                                    // links of the same key accumulate in one list.
                                    if (!children.ContainsKey(key))
                                        children.Add(key, new List<RepositoryConceptEntityKey>());

                                    children[key].Add(childKey);
                                }
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    // Every input key gets an entry, empty when it has no links, so callers can
                    // index the result by any key they passed.
                    foreach (RepositoryConceptEntityKey key in keys)
                    {
                        if (!children.ContainsKey(key))
                            children.Add(key, new List<RepositoryConceptEntityKey>());
                    }
                }

                // A failure discards all collected links and returns an empty dictionary.
                if (!result.IsSuccess)
                    children.Clear();

                da.Complete();
            }
            // Assigned after the session closes, so the caller receives either the full mapping or
            // an empty one.
            result.Value = children;
            return result;
        }

        /// <summary>
        /// Creates the table id SQL parameter.
        /// </summary>
        /// <param name="keys">The keys.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        internal static SqlParameter CreateTableIdSqlParameter(List<RepositoryConceptEntityKey> keys, string parameterName)
        {
            // Same name handling as CreateTableRepositorySqlParameter: an at sign is added only
            // when missing.
            string id = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                id = "@" + parameterName;

            SqlParameter result = new SqlParameter(id, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            // The table type's columns are Id then RepositoryId, and each record below is filled
            // in that order.
            result.TypeName = "[PO].[TypeTableRepositoryConceptKey]";
            // A null or empty list leaves the value null, since ADO.NET rejects an empty
            // SqlDataRecord enumeration for a structured parameter.
            if (keys != null && keys.Count > 0)
            {
                var list = new List<SqlDataRecord>();
                // The metadata array is shared by all records, but each key gets its own
                // SqlDataRecord so rows don't overwrite one another.
                var metaEntities = new[] { 
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier) 
                };
                foreach (RepositoryConceptEntityKey key in keys)
                {
                    var row = new SqlDataRecord(metaEntities);
                    row.SetGuid(0, key.Id);
                    row.SetGuid(1, key.RepositoryId);
                    list.Add(row);
                }
                result.Value = list;
            }
            else
            {
                result.Value = null;
            }
            return result;
        }

        /// <summary>
        /// Loads the repository links.
        /// </summary>
        /// <param name="key">The repository concept entity key.</param>
        /// <returns></returns>
        internal static BusinessResult<List<RepositoryConceptEntityKey>> LoadRepositoryLinks(RepositoryConceptEntityKey key)
        {
            // Single-key form of LoadRepositoryLinks: returns only the other ends of the key's
            // links, as a flat list.
            BusinessResult<List<RepositoryConceptEntityKey>> result = new BusinessResult<List<RepositoryConceptEntityKey>>();

            List<RepositoryConceptEntityKey> children = new List<RepositoryConceptEntityKey>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Same two-way search as the list overload: the first branch finds the key on
                    // side 2, the second on side 1, and both report the other end under the
                    // RepositoryId1/RepositoryConceptId1 names.
                    using (DataAccessCommand command = da.CreateSqlCommand(@"
                        SELECT RepositoryId1, RepositoryConceptId1
                        FROM PO.RepositoryLink
                        WHERE RepositoryId2 = @repositoryId
                            AND RepositoryConceptId2 = @repositoryConceptId
                        UNION
                        SELECT RepositoryId2, RepositoryConceptId2
                        FROM PO.RepositoryLink
                        WHERE RepositoryId1 = @repositoryId
                            AND RepositoryConceptId1 = @repositoryConceptId "))
                    {
                        // Both branches share the two parameters, so one pair of values covers
                        // both sides of the search.
                        command.SetParam("repositoryId", key.RepositoryId);
                        command.SetParam("repositoryConceptId", key.Id);

                        if (result.IsSuccess)
                        {
                            using (DataAccessReaderResult reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // Each row gives one linked key; UNION has already removed a
                                    // row that both branches would return.
                                    RepositoryConceptEntityKey childKey = new RepositoryConceptEntityKey();
                                    childKey.RepositoryId = reader.GetGuidValue("RepositoryId1");
                                    childKey.Id = reader.GetGuidValue("RepositoryConceptId1");

                                    children.Add(childKey);
                                }
                            }
                        }
                    }
                }

                // On failure the list is emptied so no partial links are returned.
                if (!result.IsSuccess)
                    children.Clear();

                da.Complete();
            }
            result.Value = children;
            return result;
        }

        /// <summary>
        /// Loads the repository concepts linked.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="repositoryConceptEntityKeys">The keys.</param>
        internal static BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> LoadRepositoryConceptLinks(int domainId, List<RepositoryConceptEntityKey> repositoryConceptEntityKeys)
        {
            BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> result = new BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>>();

            // Maps each repository concept key to the concept ids it is linked to within the
            // domain; keys with no link get no entry.
            Dictionary<RepositoryConceptEntityKey, List<Guid>> repositoryConceptsLink = new Dictionary<RepositoryConceptEntityKey, List<Guid>>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = da.CreateSqlCommand(string.Empty))
                {
                    // Keys are matched on RepositoryId and repository concept Id, then restricted
                    // to the domain; one key can map to several concept ids.
                    command.CommandText = @"
                        SELECT rcl.RepositoryId, rcl.ConceptId, rcl.RepositoryConceptId
                        FROM @tableKeys t 
                            INNER JOIN PO.RepositoryConceptLink rcl 
                                ON rcl.RepositoryId = t.RepositoryId AND rcl.RepositoryConceptId = t.Id
                        WHERE rcl.DomainId = @domainId ";

                    command.SetParam("domainId", domainId);
                    // Built by the public helper below, which leaves the value null for a null or
                    // empty key list.
                    command.Parameters.Add(CreateTableRepositoryConceptKeySqlParameter(repositoryConceptEntityKeys, "tableKeys"));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read() && result.IsSuccess)
                        {
                            // The key is rebuilt from the row's two columns so it compares equal
                            // to the matching caller key when used to index the dictionary.
                            RepositoryConceptEntityKey key = new RepositoryConceptEntityKey() { RepositoryId = reader.GetGuidValue("RepositoryId"), Id = reader.GetValue<Guid>("RepositoryConceptId") };
                            Guid conceptId = reader.GetGuidValue("ConceptId");

                            // The first row of a key creates its list; later rows append further
                            // concept ids.
                            if (!repositoryConceptsLink.ContainsKey(key))
                                repositoryConceptsLink.Add(key, new List<Guid>());

                            repositoryConceptsLink[key].Add(conceptId);
                        }
                    }
                }
                if (!result.IsSuccess)
                    repositoryConceptsLink.Clear();

                da.Complete();
            }
            result.Value = repositoryConceptsLink;
            return result;
        }

        public static SqlParameter CreateTableRepositoryConceptKeySqlParameter(List<RepositoryConceptEntityKey> repositoryConceptEntityKeys, string parameterName)
        {
            // A null name is rejected up front instead of failing inside StartsWith.
            if (parameterName == null)
                throw new ArgumentNullException("parameterName");

            string id = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                id = "@" + parameterName;

            SqlParameter result = new SqlParameter(id, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableRepositoryConceptKey]";
            // Same rule as CreateTableIdSqlParameter: no keys means a null value instead of an
            // empty record list.
            if (!EnumerableHelper.IsNullOrEmpty(repositoryConceptEntityKeys))
            {
                var list = new List<SqlDataRecord>();
                var metaEntities = new[] { 
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier) 
                };

                // Each key becomes one Id/RepositoryId row of the table type, in list order.
                foreach (RepositoryConceptEntityKey repositoryConceptEntityKey in repositoryConceptEntityKeys)
                {
                    var row = new SqlDataRecord(metaEntities);
                    row.SetGuid(0, repositoryConceptEntityKey.Id);
                    row.SetGuid(1, repositoryConceptEntityKey.RepositoryId);
                    list.Add(row);
                }

                result.Value = list;
            }
            else
            {
                result.Value = null;
            }
            return result;
        }

        /// <summary>
        /// Loads the repository concepts links.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="conceptIds">The concept ids.</param>
        internal static BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> LoadRepositoryConceptLinks(int domainId, IEnumerable<Guid> conceptIds)
        {
            BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> result = new BusinessResult<Dictionary<Guid, RepositoryConceptLinks>>();

            // Groups links by concept id; each concept's RepositoryConceptLinks collects one link
            // per matching row.
            Dictionary<Guid, RepositoryConceptLinks> repositoryConceptsLink = new Dictionary<Guid, RepositoryConceptLinks>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = da.CreateSqlCommand(string.Empty))
                {
                    // The id table from POSqlParameterHelper pairs each concept id with domainId;
                    // the join and the WHERE clause both hold rows to that domain.
                    command.CommandText = @"
                        SELECT rcl.RepositoryId, rcl.ConceptId, rcl.RepositoryConceptId, rcl.IsLocked
                        FROM @tableIds t 
                            INNER JOIN PO.RepositoryConceptLink rcl 
                                ON rcl.DomainId = t.DomainId AND rcl.ConceptId = t.Id
                        WHERE rcl.DomainId = @domainId ";

                    command.SetParam("domainId", domainId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, conceptIds, "tableIds"));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read() && result.IsSuccess)
                        {
                            Guid conceptId = reader.GetGuidValue("ConceptId");
                            // Each row becomes one RepositoryConceptLink whose Key repeats
                            // RepositoryId next to the repository concept id, with the stored lock
                            // flag.
                            RepositoryConceptLink link = new RepositoryConceptLink();
                            link.RepositoryId = reader.GetGuidValue("RepositoryId");
                            Guid repositoryConceptId = reader.GetValue<Guid>("RepositoryConceptId");
                            link.Key = new RepositoryConceptEntityKey() { Id = repositoryConceptId, RepositoryId = link.RepositoryId };
                            link.IsLocked = reader.GetValue<bool>("IsLocked");

                            // The first row of a concept creates its container; later rows append
                            // to its Links.
                            if (!repositoryConceptsLink.ContainsKey(conceptId))
                                repositoryConceptsLink.Add(conceptId, new RepositoryConceptLinks());

                            repositoryConceptsLink[conceptId].Links.Add(link);
                        }
                    }
                }
                // A failure empties the dictionary so no partial grouping is returned.
                if (!result.IsSuccess)
                    repositoryConceptsLink.Clear();

                da.Complete();
            }
            result.Value = repositoryConceptsLink;
            return result;
        }

        /// <summary>
        /// Loads the linked concept ids.
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="repositoryConceptEntityKeys">The keys.</param>
        /// <returns></returns>
        internal static BusinessResult<List<Guid>> LoadLinkedConceptIds(int domainId, List<RepositoryConceptEntityKey> repositoryConceptEntityKeys)
        {
            //Throw exception when keys does not come from the same repository
            if (!EnumerableHelper.IsNullOrEmpty(repositoryConceptEntityKeys)
                && repositoryConceptEntityKeys.Select(r => r.RepositoryId).Distinct().Count() > 1)
            {
                // Only keys from one repository are accepted; a null or empty list passes this
                // check, and the first key's repository is later taken as the repository being
                // searched.
                throw new ArgumentException("All keys must come from the same repository", "repositoryConceptEntityKeys");
            }

            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // Value starts empty, so any early exit still returns a list.
            result.Value = new List<Guid>();

            //First, load all repositories which points to the same concept with a key in parameter.
            //At the end, keys contains all keys from repositories (searches are done on all repository levels).
            BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> childrenResult = LoadRepositoryLinks(repositoryConceptEntityKeys);
            // Merge folds the lookup's status into result, so each later step runs only while
            // every earlier one succeeded.
            result.Merge(childrenResult);

            // childrenResult.Value has an entry for every input key, so this block runs whenever
            // keys were given and the first lookup succeeded.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(childrenResult.Value))
            {
                //Merge concepts with keys: the result contains all concepts linked with domain repository
                List<RepositoryConceptEntityKey> allKeys = new List<RepositoryConceptEntityKey>(repositoryConceptEntityKeys);

                //Now find all concepts which belongs to this repository. Searches are done on only one level.
                Guid repositoryId = repositoryConceptEntityKeys.First().RepositoryId;
                // Collects, without duplicates, every key linked to any input key; List.Contains
                // makes this a linear scan per key.
                List<RepositoryConceptEntityKey> keysFromOtherRepositories = new List<RepositoryConceptEntityKey>();
                foreach (List<RepositoryConceptEntityKey> keys in childrenResult.Value.Values)
                {
                    foreach (RepositoryConceptEntityKey childKey in keys)
                    {
                        if (!keysFromOtherRepositories.Contains(childKey))
                            keysFromOtherRepositories.Add(childKey);
                    }
                }

                // Second hop: the links of those keys decide which of them lead back only to the
                // input keys in the searched repository.
                BusinessResult<Dictionary<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>>> otherKeysResult = LoadRepositoryLinks(keysFromOtherRepositories);
                result.Merge(otherKeysResult);

                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(otherKeysResult.Value))
                {
                    foreach (KeyValuePair<RepositoryConceptEntityKey, List<RepositoryConceptEntityKey>> keys in otherKeysResult.Value)
                    {
                        // A linked key is kept unless one of its own links points to another key
                        // of the searched repository. Example with input (R,a): links (R,a)-(S,b)
                        // and (S,b)-(R,c) drop (S,b), because (R,c) is in R but not among the
                        // inputs; without the (R,c) link, (S,b) joins allKeys.
                        bool addKey = true;
                        foreach (RepositoryConceptEntityKey key in keys.Value)
                        {
                            if (GuidHelper.IsEqual(key.RepositoryId, repositoryId) && !repositoryConceptEntityKeys.Contains(key))
                            {
                                addKey = false;
                                break;
                            }
                        }

                        // Keeps allKeys free of duplicates; the input keys were copied in first.
                        if (addKey && !allKeys.Contains(keys.Key))
                            allKeys.Add(keys.Key);
                    }
                }

                //Then load concepts linked with these keys (all concepts attached to domain repositories).
                var repositoryConceptsResult = LoadRepositoryConceptLinks(domainId, allKeys);
                // allKeys now holds the input keys plus the linked keys that passed the filter;
                // their concept links within the domain are merged into the same result.
                result.Merge(repositoryConceptsResult);

                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(repositoryConceptsResult.Value))
                {
                    foreach (var conceptIds in repositoryConceptsResult.Value.Values)
                    {
                        foreach (var conceptId in conceptIds)
                        {
                            // Concept ids are deduplicated, so a concept reached through several
                            // keys appears once.
                            if (!result.Value.Contains(conceptId))
                                result.Value.Add(conceptId);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the repositories links.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="repositoryConceptLinks">The repository concept links.</param>
        internal static BusinessResult SaveRepositoryConceptLinks(int domainId, Dictionary<Guid, RepositoryConceptLinks> repositoryConceptLinks)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Each concept's links go through the per-concept overload, which opens its own
                // session inside this one; the loop stops at the first failure and Complete is
                // then skipped.
                foreach (Guid conceptId in repositoryConceptLinks.Keys)
                {
                    result.Merge(SaveRepositoryConceptLinks(domainId, conceptId, repositoryConceptLinks[conceptId]));
                    if (!result.IsSuccess)
                        break;
                }
                if (result.IsSuccess)
                    da.Complete();
            }
            return result;
        }

        /// <summary>
        /// Saves the repositories links.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="conceptId">The concept id.</param>
        /// <param name="repositoryConceptLinks">The repository concept links.</param>
        internal static BusinessResult SaveRepositoryConceptLinks(int domainId, Guid conceptId, RepositoryConceptLinks repositoryConceptLinks)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // A link without Key marks removal, deleting the row for the domain, concept and
                // link.RepositoryId. A link with a Key is written by UPDATE, followed by INSERT
                // when no row was updated.
                foreach (RepositoryConceptLink link in repositoryConceptLinks.Links)
                {
                    if (link.Key == null)
                    {
                        using (DataAccessCommand command = da.CreateSqlCommand(@"
                                    DELETE FROM PO.RepositoryConceptLink
                                    WHERE DomainId = @domainId 
                                        AND ConceptId = @conceptId
                                        AND RepositoryId = @repositoryId "))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("conceptId", conceptId);
                            command.SetParam("repositoryId", link.RepositoryId);
                            command.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // @@ROWCOUNT is read right after the UPDATE; any statement placed between
                        // them would change the count it reports.
                        using (DataAccessCommand command = da.CreateSqlCommand(@"
                                    UPDATE PO.RepositoryConceptLink
                                    SET RepositoryConceptId = @repositoryConceptId
                                        , IsLocked = @isLocked
                                    WHERE DomainId = @domainId 
                                        AND ConceptId = @conceptId
                                        AND RepositoryId = @repositoryId 
                                    IF @@ROWCOUNT = 0
                                        INSERT INTO PO.RepositoryConceptLink (DomainId, ConceptId, RepositoryId, RepositoryConceptId, IsLocked)
                                        VALUES (@domainId, @conceptId, @repositoryId, @repositoryConceptId, @isLocked) "))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("conceptId", conceptId);
                            // Key is a nullable value here, so Value reads the stored key, and its
                            // RepositoryId is used for the row rather than link.RepositoryId.
                            command.SetParam("repositoryId", link.Key.Value.RepositoryId);
                            command.SetParam("repositoryConceptId", link.Key.Value.Id);
                            command.SetParam("isLocked", link.IsLocked);
                            command.ExecuteNonQuery();
                        }
                    }
                }
                // Complete depends on the status after all links have been written.
                if (result.IsSuccess)
                    da.Complete();
            }
            return result;
        }

        /// <summary>
        /// Deletes the repository concept links.
        /// </summary>
        /// <param name="conceptIds">The concept ids.</param>
        internal static BusinessResult DeleteRepositoryConceptLinks(int domainId, List<Guid> conceptIds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // Tested before the command so nothing is deleted when result already reports a
                // failure.
                if (result.IsSuccess)
                {
                    // Removes every repository link of the listed concepts in the domain, for all
                    // repositories at once.
                    using (DataAccessCommand command = da.CreateSqlCommand(@"
                                    DELETE rcl 
                                    FROM PO.RepositoryConceptLink rcl
                                        INNER JOIN @tableIds t ON rcl.DomainId = t.DomainId AND rcl.ConceptId = t.Id "))
                    {
                        // The helper pairs each concept id with domainId, so the join deletes only
                        // that domain's rows.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, conceptIds, "tableIds"));
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                    da.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the repository editors.
        /// </summary>
        /// <returns></returns>
        internal static BusinessResult<List<RepositoryEditor>> LoadRepositoryEditors()
        {
            BusinessResult<List<RepositoryEditor>> result = new BusinessResult<List<RepositoryEditor>>();
            // Value is an empty list from the start and is filled in place while reading.
            result.Value = new List<RepositoryEditor>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                                    SELECT Id, Code, Name
                                    FROM PO.RepositoryEditor"))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Reading stops at the first row after result turns failed.
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            // Editor Id is read as a short, matching the SmallInt
                            // RepositoryEditorId used elsewhere.
                            result.Value.Add(new RepositoryEditor() { Id = dataReader.GetValue<short>("Id"), Code = dataReader.GetStringValue("Code"), Name = dataReader.GetStringValue("Name") });
                        }
                    }
                }
                da.Complete();
            }

            // Cleared after the session so a failure reported at any point, including on dispose,
            // returns an empty list.
            if (!result.IsSuccess)
                result.Value.Clear();

            return result;
        }

        /// <summary>
        /// Loads the repository project concepts.
        /// </summary>
        /// <param name="tableJoin">The table to join on.</param>
        /// <returns></returns>
        internal static BusinessResult<Dictionary<char, RepositoryProjectConceptLinks>> LoadRepositoryProjectConceptLinks(string tableJoin)
        {
            BusinessResult<Dictionary<char, RepositoryProjectConceptLinks>> result = new BusinessResult<Dictionary<char, RepositoryProjectConceptLinks>>();
            // Groups project concept links by the one-character project concept id.
            Dictionary<char, RepositoryProjectConceptLinks> repositoryProjectConcepts = new Dictionary<char, RepositoryProjectConceptLinks>();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                // tableJoin is placed as text in the {0} slot; it must name a table source
                // exposing RepositoryId and Id columns, which restrict the links to those
                // repository concept keys.
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                    SELECT rprl.RepositoryId, rprl.ProjectConceptId, rprl.RepositoryConceptId
                        , rprl.IsImportDefault, rprl.IsExportDefault
                    FROM PO.RepositoryProjectConceptLink rprl
                        INNER JOIN {0} t ON t.RepositoryId = rprl.RepositoryId AND t.Id = rprl.RepositoryConceptId ", tableJoin))
                {
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read() && result.IsSuccess)
                        {
                            // Only the first character of ProjectConceptId is kept and used as the
                            // dictionary key.
                            char projectConceptId = dataReader.GetStringValue("ProjectConceptId")[0];
                            RepositoryProjectConceptLink entity = CreateRepositoryProjectConceptLink(dataReader);

                            // The first link of a project concept creates its container; later
                            // links append to its Links.
                            if (!repositoryProjectConcepts.ContainsKey(projectConceptId))
                                repositoryProjectConcepts.Add(projectConceptId, new RepositoryProjectConceptLinks());

                            repositoryProjectConcepts[projectConceptId].Links.Add(entity);
                        }
                    }
                }
                // A failure empties the dictionary so no partial grouping is returned.
                if (!result.IsSuccess)
                    repositoryProjectConcepts.Clear();

                da.Complete();
            }
            result.Value = repositoryProjectConcepts;
            return result;
        }

        private static RepositoryProjectConceptLink CreateRepositoryProjectConceptLink(DataAccessReaderResult dataReader)
        {
            // Builds the link from the current row; Key repeats RepositoryId next to the
            // repository concept id, as in the concept link loader.
            RepositoryProjectConceptLink result = new RepositoryProjectConceptLink();
            result.RepositoryId = dataReader.GetGuidValue("RepositoryId");
            Guid repositoryConceptId = dataReader.GetValue<Guid>("RepositoryConceptId");
            result.Key = new RepositoryConceptEntityKey() { Id = repositoryConceptId, RepositoryId = result.RepositoryId };
            result.IsImportDefault = dataReader.GetValue<bool>("IsImportDefault");
            result.IsExportDefault = dataReader.GetValue<bool>("IsExportDefault");
            return result;
        }

        /// <summary>
        /// Deletes the farm groups repository authorizations.
        /// </summary>
        /// <param name="farmGroupIds"></param>
        internal static BusinessResult DeleteFarmGroupsRepositoryAuthorization(int domainId, IEnumerable<Guid> farmGroupIds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession da = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = da.CreateSqlCommand(@"
                    DELETE r
                    FROM @table t 
                        INNER JOIN PO.RepositoryFarmGroup r
                        ON r.DomainId = t.DomainId
                        AND r.FarmGroupId = t.Value "))
                {
                    // Each farm group id is paired with the same domainId, so the join on both
                    // columns deletes only that domain's authorizations.
                    Lanlavik.Progiciel.Data.SqlClient.DataAccessTableParameterDomainGuid tableParameter = new Lanlavik.Progiciel.Data.SqlClient.DataAccessTableParameterDomainGuid("table");
                    foreach (Guid farmGroupId in farmGroupIds)
                    {
                        tableParameter.AddLine(domainId, farmGroupId);
                    }
                    // This overload of SetParam takes the table parameter object directly rather
                    // than a name and value.
                    command.SetParam(tableParameter);

                    command.ExecuteNonQuery();
                }
                // Complete runs only when the delete left result successful.
                if (result.IsSuccess)
                    da.Complete();
            }
            return result;
        }
    }
}
