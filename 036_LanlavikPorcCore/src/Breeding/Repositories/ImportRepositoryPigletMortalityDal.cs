/*
 * Reads and writes piglet mortality data in SQL Server: repository entries in
 * PO.RepositoryPigletMortality and user concepts in PO.PigletMortality. Each internal method
 * creates a BusinessResult, opens a PODataAccessSession bound to it, runs a single command and
 * returns that result to the caller. The load methods call Complete on the session
 * unconditionally, while the write methods call it only when the result is still successful.
 * Batches are sent as table-valued parameters built by private helpers, whose column order has to
 * match the named server table types. UpdateStrongLinks copies codes from a loaded repository onto
 * user concepts, matching each link record to a repository entry.
 */
namespace Lanlavik.Porc.Core.Breeding.Repositories
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Common.Repositories.Imports;
    using Lanlavik.Progiciel.Data.SqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Dal ImportRepositoryPigletMortality
    /// </summary>
    internal static class ImportRepositoryPigletMortalityDal
    {
        #region LoadRepositoryPigletMortality

        /// <summary>
        /// Load Repository piglet mortality
        /// </summary>
        /// <param name="repositoryId">Repository id</param>
        /// <returns>Piglet mortality collection</returns>
        internal static BusinessResult<List<ImportRepositoryPigletMortality>> LoadRepositoryPigletMortalities(Guid repositoryId)
        {
            // Value is set to an empty list before any database work, so callers get an empty list
            // rather than null when nothing is found or reading is skipped.
            BusinessResult<List<ImportRepositoryPigletMortality>> result = new BusinessResult<List<ImportRepositoryPigletMortality>>();
            result.Value = new List<ImportRepositoryPigletMortality>();

            // The session is given the result object, so failures during the session can be
            // reflected in the result that is returned.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand loadPigletMortality = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.Code, r.NameResourceId
                    FROM PO.RepositoryPigletMortality r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    loadPigletMortality.SetParam("repositoryId", repositoryId);
                    using (DataAccessReaderResult dataReader = loadPigletMortality.ExecuteReader())
                    {
                        // Rows are read only while the result is still successful; otherwise the
                        // empty list created above is returned.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row becomes one entry through
                                // CreateRepositoryPigletMortality, so the list keeps the reader's
                                // row order.
                                result.Value.Add(ImportRepositoryPigletMortalityDal.CreateRepositoryPigletMortality(dataReader));
                            }
                        }
                    }
                }

                // Complete runs even when reading was skipped because the result had failed,
                // unlike the write methods below.
                session.Complete();
            }

            return result;
        }

        #endregion LoadRepositoryPigletMortality

        #region LoadUserConcept

        /// <summary>
        /// Load user concepts
        /// </summary>
        /// <param name="conceptKeys">Concept keys</param>
        /// <returns>Concept collection</returns>
        internal static BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> conceptKeys)
        {
            BusinessResult<List<ImportUserConcept>> result = new BusinessResult<List<ImportUserConcept>>();
            result.Value = new List<ImportUserConcept>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The inner joins drop any key that has no matching PigletMortality row, or whose
                // farm or farm group is missing. A key passed twice joins twice and yields two
                // entries.
                using (DataAccessCommand loadUserConcept = session.CreateSqlCommand(@"
                    SELECT c.DomainId, c.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type as FarmGroupType
                    FROM @table t
                        INNER JOIN PO.PigletMortality c
                            ON c.DomainId = t.DomainId AND c.Id = t.Value
                        INNER JOIN PO.Farm f
                            ON c.DomainId = f.DomainId AND c.FarmId = f.Id
                        INNER JOIN PO.FarmGroup fg
                            ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId "))
                {
                    // Each line carries the pair (DomainId, ConceptId) and feeds the t.DomainId
                    // and t.Value columns in the join. For example, key (3, X) finds
                    // PigletMortality row X in domain 3.
                    DataAccessTableParameterDomainGuid table = new DataAccessTableParameterDomainGuid("table");
                    foreach (ConceptKey item in conceptKeys)
                    {
                        table.AddLine(item.DomainId, item.ConceptId);
                    }

                    // The table parameter is added only after the loop, so every key is included
                    // in the single query.
                    loadUserConcept.Parameters.Add(table.CreateSqlParameter());
                    using (DataAccessReaderResult dataReader = loadUserConcept.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(ImportRepositoryPigletMortalityDal.CreateUserConcept(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        #endregion LoadUserConcept

        #region AddRepositoryPigletMortality

        /// <summary>
        /// Add Repository piglet mortality concept
        /// </summary>
        /// <param name="repositoryId">Repository id</param>
        /// <param name="pigletMortalities">Piglet mortality collection</param>
        /// <returns>Command status</returns>
        internal static BusinessResult AddRepositoryPigletMortalities(Guid repositoryId, List<ImportRepositoryPigletMortality> pigletMortalities)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Inserts every row of the table parameter in one statement. The repository id on
                // each row comes from the repositoryId argument, not from the items.
                using (DataAccessCommand addPigletMortality = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryPigletMortality(RepositoryId, Id, Code, NameResourceId)
                    SELECT t.RepositoryId, t.Id, t.Code, t.NameResourceId
                        FROM @table t "))
                {
                    // A null or empty list gives a parameter with a null value, so the insert
                    // sends no rows.
                    addPigletMortality.Parameters.Add(ImportRepositoryPigletMortalityDal.CreateRepositoryPigletMortalitiesSqlParameter(repositoryId, pigletMortalities, "table"));
                    addPigletMortality.ExecuteNonQuery();
                }

                // Complete is skipped when the insert failed, so a failed write never reaches it.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #endregion AddRepositoryPigletMortality

        #region UpdateRepositoryPigletMortality

        /// <summary>
        /// Update Repository piglet mortality
        /// </summary>
        /// <param name="repositoryId">Reposiory Id</param>
        /// <param name="pigletMortalities">Repository piglet mortality collection</param>
        /// <returns>Command status</returns>
        internal static BusinessResult UpdateRepositoryPigletMortalities(Guid repositoryId, List<ImportRepositoryPigletMortality> pigletMortalities)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Only Code and NameResourceId change. Rows are matched on RepositoryId and Id, so
                // items whose Id is not in the repository are ignored without error.
                using (DataAccessCommand updatePigletMortality = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.NameResourceId = t.NameResourceId
                        FROM PO.RepositoryPigletMortality r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // The helper stamps repositoryId on every row, which confines the update to
                    // that one repository even if items belong elsewhere.
                    updatePigletMortality.Parameters.Add(ImportRepositoryPigletMortalityDal.CreateRepositoryPigletMortalitiesSqlParameter(repositoryId, pigletMortalities, "table"));
                    updatePigletMortality.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion UpdateRepositoryPigletMortality

        #region DeleteRepositoryPigletMortalities

        /// <summary>
        /// Delete Repository piglet mortality
        /// </summary>
        /// <param name="repositoryId">Repository id</param>
        /// <param name="pigletMortalityIds">Piglet mortality ids</param>
        /// <returns>Status</returns>
        internal static BusinessResult DeleteRepositoryPigletMortalities(Guid repositoryId, IEnumerable<Guid> pigletMortalityIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The three deletes run in this order so that link rows go first and no link is
                // left pointing at a removed concept row. A RepositoryLink is removed when the
                // concept appears on either side of it, as concept 1 or concept 2.
                using (DataAccessCommand delete = session.CreateSqlCommand(@"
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
                FROM PO.RepositoryPigletMortality c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // The key table has one row per id, each paired with repositoryId, so ids from
                    // other repositories are never touched.
                    delete.Parameters.Add(ImportRepositoryPigletMortalityDal.CreateTableIdSqlParameter(repositoryId, pigletMortalityIds, "table"));
                    delete.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion DeleteRepositoryPigletMortalities

        #region UpdateStrongLinks

        /// <summary>
        /// Update strong links
        /// </summary>
        /// <param name="repository">Repository piglet mortalities</param>
        /// <param name="strongLinks">Strong links collection</param>
        /// <param name="names">Strong link names</param>
        /// <returns>Status</returns>
        internal static BusinessResult UpdateStrongLinks(ImportRepositoryPigletMortalityLoaded repository, List<ImportRepositoryConceptLink> strongLinks, Dictionary<Guid, string> names)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The join uses DomainId and Id, and only Code and Name are written. The FarmId
                // and Visible columns in the parameter are carried along but never read here.
                using (DataAccessCommand update = session.CreateSqlCommand(@"
                    UPDATE c
                    SET   c.Code = t.Code
                        , c.Name = t.Name
                    FROM PO.PigletMortality c
                        INNER JOIN @table t
                            ON t.DomainId = c.DomainId AND t.Id = c.Id "))
                {
                    // The parameter holds one row per link that matched a repository entry. When
                    // no link matched, its value is null and the update changes nothing.
                    update.Parameters.Add(ImportRepositoryPigletMortalityDal.CreatePigletMortalitiesSqlParameter(strongLinks, repository, names, "table"));
                    update.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion UpdateStrongLinks

        #region CreateRepositoryPigletMortality

        /// <summary>
        /// Maps one reader row by column name. Id, Code and NameResourceId are filled, and the
        /// selected RepositoryId column is not copied.
        /// </summary>
        private static ImportRepositoryPigletMortality CreateRepositoryPigletMortality(DataAccessReaderResult dataReader)
        {
            ImportRepositoryPigletMortality pigletMortality = new ImportRepositoryPigletMortality()
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                NameResourceId = dataReader.GetStringValue("NameResourceId")
            };
            return pigletMortality;
        }

        #endregion CreateRepositoryPigletMortality

        #region CreateUserConcept

        /// <summary>
        /// Column names match the aliases in LoadUserConcepts: FarmId, FarmGroupId and
        /// FarmGroupType. Renaming those aliases would break this mapping.
        /// </summary>
        internal static ImportUserConcept CreateUserConcept(DataAccessReaderResult dataReader)
        {
            ImportUserConcept userConcept = new ImportUserConcept()
            {
                DomainId = dataReader.GetValue<int>("DomainId"),
                ConceptId = dataReader.GetGuidValue("Id"),
                FarmId = dataReader.GetGuidValue("FarmId"),
                FarmGroupId = dataReader.GetGuidValue("FarmGroupId"),
                FarmGroupKind = Lanlavik.Data.EnumHelper.GetValueOfEnum<Lanlavik.Porc.Core.Company.FarmGroupType>(dataReader.GetValue<int>("FarmGroupType"))
            };
            return userConcept;
        }

        #endregion CreateUserConcept

        /// <summary>
        /// Builds the [PO].[TypeTableRepositoryConceptKey] parameter that the delete joins on.
        /// </summary>
        private static SqlParameter CreateTableIdSqlParameter(Guid repositoryId, IEnumerable<Guid> ids, string parameterName)
        {
            string name = parameterName;
            // Adds the "@" prefix only when it is missing, so "table" becomes "@table" and
            // "@table" stays unchanged.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            SqlParameter result = new SqlParameter(name, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableRepositoryConceptKey]";

            // SqlClient rejects an empty SqlDataRecord enumeration for a structured parameter, so
            // an empty or null collection is sent as a null value instead.
            if (!ids.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> rows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // Table-valued parameter columns are matched by position, so this order (Id, then
                // RepositoryId) must follow the server type's column order.
                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier)
                };

                // For example, ids {a, b} with repository R produce the rows (a, R) and (b, R).
                // Duplicate ids produce duplicate rows.
                foreach (Guid item in ids)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord row = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                    row.SetGuid(0, item);
                    row.SetGuid(1, repositoryId);
                    rows.Add(row);
                }

                result.Value = rows;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Builds the [PO].[TypeTableRepositoryPigletMortality] parameter used by both the insert
        /// and the update.
        /// </summary>
        private static SqlParameter CreateRepositoryPigletMortalitiesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryPigletMortality> pigletMortalities, string parameterName)
        {
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            SqlParameter result = new SqlParameter(name, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableRepositoryPigletMortality]";

            // The same empty-collection rule applies here: no items means a null value rather than
            // an empty row list.
            if (!pigletMortalities.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> rows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // The positional order is RepositoryId, Id, NameResourceId, Code. The SET clauses
                // and the insert read the columns by name through the table type, which must list
                // them in this order.
                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("NameResourceId", SqlDbType.VarChar, 100)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10)
                };

                foreach (ImportRepositoryPigletMortality item in pigletMortalities)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord row = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                    // The repositoryId argument is written on every row, whatever repository the
                    // item came from.
                    row.SetGuid(0, repositoryId);
                    row.SetGuid(1, item.Id);
                    row.SetString(2, item.NameResourceId);
                    row.SetString(3, item.Code);

                    rows.Add(row);
                }

                result.Value = rows;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Builds the [PO].[TypeTablePigletMortality] rows for UpdateStrongLinks from link records,
        /// using the loaded repository and a name map keyed by concept id.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static SqlParameter CreatePigletMortalitiesSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryPigletMortalityLoaded repository, Dictionary<Guid, string> names, string parameterName)
        {
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            SqlParameter result = new SqlParameter(name, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTablePigletMortality]";

            // A null or empty link collection gives a null value, which makes the update a no-op.
            if (!links.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> rows = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 100)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Visible", SqlDbType.Bit)
                };

                // Each link is resolved by a linear search of repository.PigletMortalities, so the
                // cost grows with links multiplied by entries.
                foreach (ImportRepositoryConceptLink link in links)
                {
                    // The link's RepositoryConceptId selects the repository entry that supplies
                    // the code. The link's ConceptId names the user concept row to update.
                    ImportRepositoryPigletMortality repositoryPigletMortality = repository.PigletMortalities.FirstOrDefault(item => item.Id.IsEqual(link.RepositoryConceptId));
                    // Links whose repository entry is not in the loaded repository are skipped
                    // without error.
                    if (repositoryPigletMortality != null)
                    {
                        Microsoft.SqlServer.Server.SqlDataRecord row = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                        // Worked case: link (DomainId 3, ConceptId Y, RepositoryConceptId X),
                        // where entry X has Code "A1" and names[Y] is "Foo", gives the row (3, Y,
                        // Guid.Empty, "A1", "Foo", false). The update then sets Code "A1" and Name
                        // "Foo" on concept Y in domain 3.
                        row.SetInt32(0, link.DomainId);
                        row.SetGuid(1, link.ConceptId);
                        // FarmId is filled with Guid.Empty because the update joins only on
                        // DomainId and Id and never reads this column.
                        row.SetGuid(2, Guid.Empty);
                        row.SetString(3, repositoryPigletMortality.Code);
                        // When the names map has no entry for the concept, the Name column of the
                        // row is left unset.
                        if (names.ContainsKey(link.ConceptId))
                        {
                            row.SetString(4, names[link.ConceptId]);
                        }

                        // Visible is always false here and, like FarmId, is not used by the update
                        // statement.
                        row.SetBoolean(5, false);
                        rows.Add(row);
                    }
                }

                // Every link can be skipped even when the links collection is not empty, so an
                // empty row list falls back to null here too.
                result.Value = rows.IsNullOrEmpty() ? null : rows;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }
    }
}
