/*
 * Reads and writes, through PODataAccessSession, the rows that tie repositories to each other, to
 * concepts, to domains, to farm groups and to farms, and reads resource strings, for the import
 * process. Each method creates a BusinessResult, hands it to a new session, runs one SQL command
 * and returns the result. The result's Value is set to an empty collection before the query, so
 * callers get an empty list or dictionary rather than null when nothing matches. Sets of ids are
 * sent as table-valued parameters named "table", which the SQL joins as @table. The Create*
 * helpers turn rows into objects or lists into such parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.Data.SqlClient;
namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    /// <summary>
    /// Each method opens and disposes its own session, so no connection or state is kept between
    /// calls. Callers read success or failure from the returned BusinessResult's IsSuccess.
    /// </summary>
    internal static class ImportRepositoryDal
    {
        #region Lecture

        /// <summary>
        /// Returns every link in which repositoryId appears on either side, as RepositoryId1 or
        /// RepositoryId2. A link is not reordered, so the given repository may sit in either slot
        /// of an ImportRepositoryLink. For example, rows (R, a, X, b) and (Y, c, R, d) both come
        /// back for R, unchanged.
        /// </summary>
        public static BusinessResult<List<ImportRepositoryLink>> LoadRepositoryLinks(Guid repositoryId)
        {
            // Value starts as an empty list, so a repository with no links yields an empty list
            // and not null.
            var result = new BusinessResult<List<ImportRepositoryLink>>();
            result.Value = new List<ImportRepositoryLink>();
            // The session receives the result object, and later steps test result.IsSuccess
            // instead of catching exceptions here.
            using (var dataAccessSession = new PODataAccessSession(result))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                        SELECT RepositoryId1, RepositoryConceptId1, RepositoryId2, RepositoryConceptId2
                        FROM PO.RepositoryLink
                        WHERE RepositoryId1 = @repositoryId
                            OR RepositoryId2 = @repositoryId "))
                {
                    dataAccessCommand.SetParam("repositoryId", repositoryId);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // Rows are read only while the result still reports success after the
                        // query ran. Otherwise Value stays empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // CreateRepositoryLink maps the four selected columns, so this
                                // SELECT and that helper must keep the same column names.
                                result.Value.Add(CreateRepositoryLink(dataReader));
                            }
                        }
                    }
                }
                // Complete is called here whether or not the result succeeded, unlike the methods
                // further down that test IsSuccess first.
                dataAccessSession.Complete();
            }
            return result;
        }
        /// <summary>
        /// Returns a successful-shaped result whose Value is a new empty list. Neither repositoryId
        /// nor links is read.
        /// </summary>
        internal static BusinessResult<List<ImportRepositoryLink>> CheckPossibleRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            var result = new BusinessResult<List<ImportRepositoryLink>>();
            result.Value = new List<ImportRepositoryLink>();
            return result;
        }

        /// <summary>
        /// Loads every concept link whose RepositoryId is one of repositoryIds, by joining the
        /// table parameter on its Value column. An empty sequence gives an empty table and an empty
        /// list. An id listed twice produces its rows twice, because each table line joins
        /// separately.
        /// </summary>
        public static BusinessResult<List<ImportRepositoryConceptLink>> LoadRepositoryConceptLinks(IEnumerable<Guid> repositoryIds)
        {
            var result = new BusinessResult<List<ImportRepositoryConceptLink>>();
            result.Value = new List<ImportRepositoryConceptLink>();
            using (var dataAccessSession = new PODataAccessSession(result))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                        SELECT RepositoryId, RepositoryConceptId, DomainId, ConceptId, IsLocked
                        FROM @table t
                            INNER JOIN PO.RepositoryConceptLink l
                            ON l.RepositoryId = t.Value"))
                {
                    // The name "table" becomes the @table used in the SQL above. Renaming one
                    // without the other breaks the query.
                    var rt = new DataAccessTableParameterGuid("table");
                    foreach (var id in repositoryIds)
                    {
                        rt.AddLine(id);
                    }
                    dataAccessCommand.Parameters.Add(rt.CreateSqlParameter());

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row is mapped by CreateRepositoryConceptLink, which expects
                                // the five columns selected above, IsLocked included.
                                result.Value.Add(CreateRepositoryConceptLink(dataReader));
                            }
                        }
                    }
                }
                dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns the keys of the given concepts that have at least one locked link (IsLocked = 1)
        /// in PO.RepositoryConceptLink. A concept is matched on both DomainId and ConceptId. The
        /// output has one entry per matching locked row, not per concept. A concept locked in two
        /// repositories appears twice, and a key given twice in conceptKeys doubles its matches
        /// again.
        /// </summary>
        public static BusinessResult<List<ConceptKey>> LoadConceptWithStrongLinks(List<ConceptKey> conceptKeys)
        {
            var result = new BusinessResult<List<ConceptKey>>();
            result.Value = new List<ConceptKey>();
            using (var dataAccessSession = new PODataAccessSession(result))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                        SELECT l.DomainId, l.ConceptId
                        FROM @table t
                            INNER JOIN PO.RepositoryConceptLink l
                                ON l.DomainId = t.DomainId AND l.ConceptId = t.Id
                        WHERE l.IsLocked = 1 "))
                {
                    // Each line of this table holds a domain id and a Guid. The SQL reads them as
                    // t.DomainId and t.Id.
                    var rt = new DataAccessTableParameterDomainGuid("table");
                    foreach (var id in conceptKeys)
                    {
                        rt.AddLine(id.DomainId, id.ConceptId);
                    }
                    dataAccessCommand.Parameters.Add(rt.CreateSqlParameter());

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Only DomainId and ConceptId are selected, so the returned keys
                                // carry nothing about which repository held the lock.
                                result.Value.Add(new ConceptKey() { DomainId = dataReader.GetValue<int>("DomainId"), ConceptId = dataReader.GetGuidValue("ConceptId") });
                            }
                        }
                    }
                }
                dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads every translation stored for the given resource ids. One id can yield several
        /// rows, one per LanguageId and CountryId pair found in IW.ResourceString. Ids with no
        /// stored text simply produce no rows.
        /// </summary>
        internal static BusinessResult<List<ImportLocalizedResource>> LoadResources(List<string> resourceIds)
        {
            // A null list is rejected before any session opens, because the foreach below would
            // otherwise fail inside the data access scope.
            if (resourceIds == null)
            {
                throw new ArgumentNullException("resourceIds");
            }

            BusinessResult<List<ImportLocalizedResource>> result = new BusinessResult<List<ImportLocalizedResource>>();
            result.Value = new List<ImportLocalizedResource>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                    SELECT r.ResourceId, r.LanguageId, r.CountryId, r.Text
                    FROM IW.ResourceString r
                        INNER JOIN @table t ON r.ResourceId = t.Value "))
                {
                    DataAccessTableParameterString rt = new DataAccessTableParameterString("table");

                    foreach (string id in resourceIds)
                    {
                        rt.AddLine(id);
                    }
                    // SetParam(rt) attaches the string table parameter built above. Its name
                    // "table" must match @table in the query.
                    dataAccessCommand.SetParam(rt);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(new ImportLocalizedResource()
                                                    {
                                                        Id = dataReader.GetStringValue("ResourceId"),
                                                        Country = dataReader.GetStringValue("CountryId"),
                                                        Language = dataReader.GetStringValue("LanguageId"),
                                                        Text = dataReader.GetStringValue("Text")
                                                    });
                            }
                        }
                    }
                    // Here, unlike LoadRepositoryLinks, Complete is called only when the read
                    // succeeded.
                    if(result.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Groups the repositories by the domains they are authorized for. The dictionary key is
        /// DomainId, and the list holds every matching RepositoryId for that domain. For example,
        /// rows (5, A), (5, B), (7, A) give {5: [A, B], 7: [A]}. A repository with no domain row
        /// never appears.
        /// </summary>
        internal static BusinessResult<Dictionary<int, List<Guid>>> LoadDomainAuthorizedRepositories(IEnumerable<Guid> repositoryIds)
        {
            BusinessResult<Dictionary<int, List<Guid>>> result = new BusinessResult<Dictionary<int, List<Guid>>>();
            result.Value = new Dictionary<int, List<Guid>>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                    SELECT d.DomainId, d.RepositoryId
                    FROM PO.RepositoryDomain d
                        INNER JOIN @table t ON d.RepositoryId = t.Value "))
                {
                    DataAccessTableParameterGuid rt = new DataAccessTableParameterGuid("table");

                    foreach (Guid id in repositoryIds)
                    {
                        rt.AddLine(id);
                    }
                    dataAccessCommand.SetParam(rt);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                int domainId = dataReader.GetValue<int>("DomainId");
                                Guid repositoryId = dataReader.GetGuidValue("RepositoryId");

                                // A domain's list is created on its first row and reused after
                                // that, so each domain key is added once however many repositories
                                // share it.
                                if (!result.Value.ContainsKey(domainId)) result.Value.Add(domainId, new List<Guid>());

                                result.Value[domainId].Add(repositoryId);
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same grouping as LoadDomainAuthorizedRepositories, but keyed by FarmGroupId from
        /// PO.RepositoryFarmGroup. For example, rows (G, A), (G, B) give {G: [A, B]}.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadFarmGroupAuthorizedRepositories(IEnumerable<Guid> repositoryIds)
        {
            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            result.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                    SELECT d.FarmGroupId, d.RepositoryId
                    FROM PO.RepositoryFarmGroup d
                        INNER JOIN @table t ON d.RepositoryId = t.Value "))
                {
                    DataAccessTableParameterGuid rt = new DataAccessTableParameterGuid("table");

                    foreach (Guid id in repositoryIds)
                    {
                        rt.AddLine(id);
                    }
                    dataAccessCommand.SetParam(rt);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid farmGroupId = dataReader.GetGuidValue("FarmGroupId");
                                Guid repositoryId = dataReader.GetGuidValue("RepositoryId");

                                // The first row of a farm group creates its list. Later rows only
                                // append, so Add never meets a duplicate key.
                                if (!result.Value.ContainsKey(farmGroupId)) result.Value.Add(farmGroupId, new List<Guid>());

                                result.Value[farmGroupId].Add(repositoryId);
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same grouping again, keyed by FarmId from PO.RepositoryFarm. A repository authorized for
        /// two farms is listed under both keys.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadFarmAuthorizedRepositories(IEnumerable<Guid> repositoryIds)
        {
            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            result.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                    SELECT d.FarmId, d.RepositoryId
                    FROM PO.RepositoryFarm d
                        INNER JOIN @table t ON d.RepositoryId = t.Value "))
                {
                    DataAccessTableParameterGuid rt = new DataAccessTableParameterGuid("table");

                    foreach (Guid id in repositoryIds)
                    {
                        rt.AddLine(id);
                    }
                    dataAccessCommand.SetParam(rt);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid farmId = dataReader.GetGuidValue("FarmId");
                                Guid repositoryId = dataReader.GetGuidValue("RepositoryId");

                                // The list is created lazily on a farm's first row, which keeps
                                // Dictionary.Add from throwing on a repeated FarmId.
                                if (!result.Value.ContainsKey(farmId)) result.Value.Add(farmId, new List<Guid>());

                                result.Value[farmId].Add(repositoryId);
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            return result;
        }
        #endregion

        #region Ecriture

        /// <summary>
        /// Replaces the full set of links of repositoryId in one command. It first deletes every
        /// row where the repository appears on either side, then inserts the rows of links. With a
        /// null or empty list the table parameter is null, so the insert adds nothing and the call
        /// just removes all the repository's links. Rows are inserted exactly as given, without
        /// reorienting them around repositoryId.
        /// </summary>
        internal static BusinessResult SaveRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            var result = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                    --Suppression de toutes les liens
                    DELETE l
                    FROM PO.RepositoryLink l
                    WHERE l.RepositoryId1 = @repositoryId OR l.RepositoryId2 = @repositoryId

                    --Ajout de tous les liens entre référentiel
                    INSERT INTO PO.RepositoryLink(RepositoryId1, RepositoryConceptId1, RepositoryId2, RepositoryConceptId2)
                    SELECT RepositoryId1, RepositoryConceptId1, RepositoryId2, RepositoryConceptId2
                    FROM @table t "))
                {
                    dataAccessCommand.SetParam("repositoryId", repositoryId);

                    // This uses the two-argument overload, which copies RepositoryId1 and
                    // RepositoryId2 in their given order.
                    dataAccessCommand.Parameters.Add(CreateTableRepositoryLinkSqlParameter(links, "table"));
                    dataAccessCommand.ExecuteNonQuery();
                }
                // Complete is skipped when the command failed, so the delete and insert are only
                // completed together.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }
        #endregion

        #region Méthodes génériques

        /// <summary>
        /// Maps one reader row to an ImportRepositoryLink. The reader must expose the four columns
        /// named here, as the LoadRepositoryLinks query does.
        /// </summary>
        internal static ImportRepositoryLink CreateRepositoryLink(DataAccessReaderResult dataReader)
        {
            return new ImportRepositoryLink()
                            {
                                RepositoryId1 = dataReader.GetGuidValue("RepositoryId1"),
                                RepositoryConceptId1 = dataReader.GetGuidValue("RepositoryConceptId1"),
                                RepositoryId2 = dataReader.GetGuidValue("RepositoryId2"),
                                RepositoryConceptId2 = dataReader.GetGuidValue("RepositoryConceptId2"),
                            };
        }
        /// <summary>
        /// Maps one reader row to an ImportRepositoryConceptLink. It needs RepositoryId,
        /// RepositoryConceptId, DomainId, ConceptId and IsLocked in the row, as selected by
        /// LoadRepositoryConceptLinks.
        /// </summary>
        internal static ImportRepositoryConceptLink CreateRepositoryConceptLink(DataAccessReaderResult dataReader)
        {
            return new ImportRepositoryConceptLink()
                            {
                                RepositoryId = dataReader.GetGuidValue("RepositoryId"),
                                RepositoryConceptId = dataReader.GetGuidValue("RepositoryConceptId"),
                                DomainId = dataReader.GetValue<int>("DomainId"),
                                ConceptId = dataReader.GetGuidValue("ConceptId"),
                                IsLocked = dataReader.GetValue<bool>("IsLocked"),
                            };
        }
        /// <summary>
        /// Creates the table localized resource parameter.
        /// </summary>
        /// <param name="resources">The resources.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        static SqlParameter CreateTableLocalizedResourceSqlParameter(List<ImportLocalizedResource> resources, string parameterName)
        {
            // ajoute le paramètre devant le nom du paramètre si besoin
            string name = parameterName;
            // Prefixes "@" only when it is missing, so "table" and "@table" both end up as
            // "@table".
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            // crée le paramétre
            SqlParameter param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // The record layout below must match this server table type column for column, in
            // order.
            param.TypeName = "[PO].[TypeTableResourceString]";

            // ajoute les données
            if (!resources.IsNullOrEmpty())
            {
                // Each resource becomes one SqlDataRecord that shares the same metadata array.
                var table = new System.Collections.Generic.List<Microsoft.SqlServer.Server.SqlDataRecord>();

                Microsoft.SqlServer.Server.SqlMetaData[] tableDef = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("ResourceId", SqlDbType.VarChar, 100),
                    new Microsoft.SqlServer.Server.SqlMetaData("LanguageId", SqlDbType.VarChar, 2),
                    new Microsoft.SqlServer.Server.SqlMetaData("CountryId", SqlDbType.VarChar, 2),
                    new Microsoft.SqlServer.Server.SqlMetaData("Text", SqlDbType.NVarChar, Microsoft.SqlServer.Server.SqlMetaData.Max),
                    new Microsoft.SqlServer.Server.SqlMetaData("Target", SqlDbType.VarChar, 20),
                };

                foreach (var row in resources)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(tableDef);

                    record.SetString(0, row.Id);
                    record.SetString(1, row.Language);
                    record.SetString(2, row.Country);
                    record.SetString(3, row.Text);
                    // Target is filled with the same fixed text for every record, and nothing from
                    // the resource is written to it.
                    record.SetString(4, "<Vide>");
                    table.Add(record);
                }

                param.Value = table;
            }
            else
            {
                // SqlClient does not accept an empty record list for a table-valued parameter, so
                // an empty or null input is sent as null, which the server treats as an empty
                // table.
                param.Value = null;
            }

            return param;
        }
        internal static SqlParameter CreateTableRepositoryLinkSqlParameter(List<ImportRepositoryLink> links, string parameterName)
        {
            // ajoute le paramètre devant le nom du paramètre si besoin
            string name = parameterName;
            // The name is normalized to start with "@", so passing "table" or "@table" gives the
            // same parameter.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            // crée le paramétre
            SqlParameter param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // The four UniqueIdentifier columns below have to follow this type's column order,
            // because records are filled by ordinal.
            param.TypeName = "[PO].[TypeTableRepositoryLink]";

            // ajoute les données
            if (!links.IsNullOrEmpty())
            {
                var table = new System.Collections.Generic.List<Microsoft.SqlServer.Server.SqlDataRecord>();

                Microsoft.SqlServer.Server.SqlMetaData[] tableDef = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId1", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId1", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId2", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId2", SqlDbType.UniqueIdentifier),
                };

                foreach (var row in links)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(tableDef);

                    // Ordinals 0 to 3 match the tableDef order: first repository and concept, then
                    // second repository and concept.
                    record.SetGuid(0, row.RepositoryId1);
                    record.SetGuid(1, row.RepositoryConceptId1);
                    record.SetGuid(2, row.RepositoryId2);
                    record.SetGuid(3, row.RepositoryConceptId2);
                    table.Add(record);
                }

                param.Value = table;
            }
            else
            {
                // A null value stands for an empty list, since SqlClient rejects an empty record
                // sequence for a structured parameter.
                param.Value = null;
            }

            return param;
        }
        /// <summary>
        /// Inserts one PO.RepositoryConceptLink row per element of links, IsLocked included. A null
        /// or empty list becomes a null table parameter and inserts nothing. Duplicates are not
        /// filtered here.
        /// </summary>
        internal static BusinessResult AddRepositoryConceptLinks(List<ImportRepositoryConceptLink> links)
        {
            var result = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryConceptLink(DomainId, ConceptId, RepositoryId, RepositoryConceptId, IsLocked)
                    SELECT DomainId, ConceptId, RepositoryId, RepositoryConceptId, IsLocked
                    FROM @table t "))
                {
                    // The column order of [PO].[TypeTableRepositoryConceptLink] is set in
                    // CreateTableRepositoryConceptLinkSqlParameter. The SELECT here names its
                    // columns, so it does not depend on that order.
                    dataAccessCommand.Parameters.Add(CreateTableRepositoryConceptLinkSqlParameter(links, "table"));
                    dataAccessCommand.ExecuteNonQuery();
                }
                // Complete runs only after a successful insert.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }
        /// <summary>
        /// Deletes the links that match an element of links on DomainId, RepositoryId,
        /// RepositoryConceptId and ConceptId. IsLocked is carried in the table but not compared, so
        /// locked and unlocked rows with these four values are removed alike. An empty list deletes
        /// nothing.
        /// </summary>
        internal static BusinessResult DeleteRepositoryConceptLinks(List<ImportRepositoryConceptLink> links)
        {
            var result = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(@"
                    DELETE l
                    FROM PO.RepositoryConceptLink l
                        INNER JOIN @table t
                            ON l.DomainId = t.DomainId 
                            AND l.RepositoryId = t.RepositoryId 
                            AND l.RepositoryConceptId = t.RepositoryConceptId 
                            AND l.ConceptId = t.ConceptId "))
                {
                    // The same table type used for inserts is reused here, so one builder serves
                    // both Add and Delete.
                    dataAccessCommand.Parameters.Add(CreateTableRepositoryConceptLinkSqlParameter(links, "table"));
                    dataAccessCommand.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }
        /// <summary>
        /// Builds the structured parameter shared by AddRepositoryConceptLinks and
        /// DeleteRepositoryConceptLinks, one record per link, with columns DomainId, RepositoryId,
        /// RepositoryConceptId, ConceptId and IsLocked in that order.
        /// </summary>
        internal static SqlParameter CreateTableRepositoryConceptLinkSqlParameter(List<ImportRepositoryConceptLink> links, string parameterName)
        {
            // ajoute le paramètre devant le nom du paramètre si besoin
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            // crée le paramétre
            SqlParameter param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // The server type must declare these five columns in the same order as tableDef, since
            // values are set by ordinal.
            param.TypeName = "[PO].[TypeTableRepositoryConceptLink]";

            // ajoute les données
            if (!links.IsNullOrEmpty())
            {
                var table = new System.Collections.Generic.List<Microsoft.SqlServer.Server.SqlDataRecord>();

                Microsoft.SqlServer.Server.SqlMetaData[] tableDef = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("ConceptId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsLocked", SqlDbType.Bit),
                };

                foreach (var row in links)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(tableDef);

                    // Ordinal 0 is the integer domain id. Ordinals 1 to 3 are Guids and ordinal 4
                    // is the lock flag as a bit.
                    record.SetInt32(0, row.DomainId);
                    record.SetGuid(1, row.RepositoryId);
                    record.SetGuid(2, row.RepositoryConceptId);
                    record.SetGuid(3, row.ConceptId);
                    record.SetBoolean(4, row.IsLocked);
                    table.Add(record);
                }

                param.Value = table;
            }
            else
            {
                // Empty or null input becomes a null parameter value, which the SQL reads as an
                // empty @table.
                param.Value = null;
            }

            return param;
        }
        /// <summary>
        /// Crée un paramètre type table SQL évitant les doublons.
        /// </summary>
        /// <param name="links"></param>
        /// <param name="parameterName"></param>
        /// <returns>SqlParameter</returns>
        static SqlParameter CreateTableRepositoryLinkSqlParameter(Guid repositoryId, List<ImportRepositoryLink> links, string parameterName)
        {
            // ajoute le paramètre devant le nom du paramètre si besoin
            string name = parameterName;
            // As in the other builders, a missing "@" is added so the name matches @table in the
            // SQL.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            // crée le paramétre
            SqlParameter param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // It uses the same table type as the two-argument overload. Only the orientation of
            // each row differs.
            param.TypeName = "[PO].[TypeTableRepositoryLink]";

            // ajoute les données
            if (!links.IsNullOrEmpty())
            {
                var table = new System.Collections.Generic.List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // The record layout is identical to the two-argument overload. What changes is
                // which side of each link is written first.
                Microsoft.SqlServer.Server.SqlMetaData[] tableDef = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId1", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId1", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId2", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId2", SqlDbType.UniqueIdentifier),
                };

                foreach (var row in links)
                {
                    var record = new Microsoft.SqlServer.Server.SqlDataRecord(tableDef);

                    // Each row is reoriented so that repositoryId comes first. When RepositoryId1
                    // matches it, the row is copied as is. Otherwise the two sides are swapped.
                    // For example, with repositoryId R, the row (X, cx, R, cr) is written as (R,
                    // cr, X, cx). A row where neither side matches R is also swapped.
                    if (row.RepositoryId1.IsEqual(repositoryId))
                    {
                        record.SetGuid(0, row.RepositoryId1);
                        record.SetGuid(1, row.RepositoryConceptId1);
                        record.SetGuid(2, row.RepositoryId2);
                        record.SetGuid(3, row.RepositoryConceptId2);
                    }
                    else
                    {
                        // Each concept id moves with its own repository, so a repository and its
                        // concept are never split across sides.
                        record.SetGuid(0, row.RepositoryId2);
                        record.SetGuid(1, row.RepositoryConceptId2);
                        record.SetGuid(2, row.RepositoryId1);
                        record.SetGuid(3, row.RepositoryConceptId1);
                    }
                    table.Add(record);
                }

                param.Value = table;
            }
            else
            {
                // An empty or null list yields a null value rather than an empty record list, as
                // in the other builders.
                param.Value = null;
            }

            return param;
        }
        #endregion
    }
}
