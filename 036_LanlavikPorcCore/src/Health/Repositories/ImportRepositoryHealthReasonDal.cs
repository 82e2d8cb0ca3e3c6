/*
 * Reads and writes the health reasons of an import repository, their families, the links between
 * repository concepts, and the links that map repository families to project concepts. It also
 * pushes names and families from those reasons onto project-level health reasons. Each public
 * method opens a PODataAccessSession bound to its own BusinessResult and runs one SQL command.
 * Reads call Complete unconditionally, while writes call it only if the result still reports
 * success after the command. Set-based writes send their rows as table-valued parameters built by
 * the private Create*SqlParameter helpers, and reader rows are turned into import objects by the
 * Create* mapping methods.
 */
namespace Lanlavik.Porc.Core.Health.Repositories
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Core.Common.Repositories.Imports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Health.Repositories.Imports;
    using Lanlavik.Progiciel.Data.SqlClient;
    using Microsoft.SqlServer.Server;

    /// <summary>
    /// Stateless: every member is static and no data is kept between calls, so each method stands
    /// alone and can be called in any order.
    /// </summary>
    internal static class ImportRepositoryHealthReasonDal
    {
        /// <summary>
        /// Returns every health reason stored for repositoryId. Value is created before the session
        /// opens, so callers always get a list, even an empty one. The list stays empty when the
        /// repository has no reasons or when the result turns unsuccessful before rows are read.
        /// </summary>
        public static BusinessResult<List<ImportRepositoryHealthReason>> LoadRepositoryHealthReasons(Guid repositoryId)
        {
            BusinessResult<List<ImportRepositoryHealthReason>> business = new BusinessResult<List<ImportRepositoryHealthReason>>();
            business.Value = new List<ImportRepositoryHealthReason>();

            // The session receives the BusinessResult, and its IsSuccess is what the checks below
            // read after each command.
            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT hr.RepositoryId, hr.Id, hr.Code, hr.NameResourceId, hr.CommentResourceId, hr.HealthReasonFamilyId
                    FROM PO.RepositoryHealthReason hr
                    WHERE hr.RepositoryId = @repositoryId "))
                {
                    cmd.SetParam("repositoryId", repositoryId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Rows are read only while the result still reports success after
                        // ExecuteReader. Otherwise the loop is skipped and the empty list is
                        // returned with the result's status.
                        if (business.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // RepositoryId is selected but not copied by the mapper, since
                                // every row here belongs to the repositoryId the caller already
                                // holds.
                                business.Value.Add(CreateRepositoryHealthReason(reader));
                            }
                        }
                    }
                }

                // Reads call Complete without checking IsSuccess; unlike the write methods,
                // nothing here depends on success first.
                session.Complete();
            }

            return business;
        }

        /// <summary>
        /// Deletes the listed health reasons of one repository together with every link row that
        /// names them, all in a single batch. An empty or null id list sends a null table, so all
        /// three statements match nothing and nothing is deleted.
        /// </summary>
        public static BusinessResult DeleteRepositoryHealthReasons(Guid repositoryId, IEnumerable<Guid> healthReasonIds)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                // Link rows go before the reason rows in the same batch, so no link is left naming
                // a reason that was just removed. RepositoryLink is matched on either side,
                // because a reason may sit as concept 1 or concept 2 of a link.
                using (var cmd = session.CreateSqlCommand(@"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE hr
                FROM PO.RepositoryHealthReason hr
                    INNER JOIN @table t 
                        ON hr.RepositoryId = t.RepositoryId
                        AND hr.Id = t.Id "))
                {
                    // One table parameter is shared by all three statements. Each of its rows
                    // pairs a reason id with repositoryId, so only reasons of this repository can
                    // be hit.
                    cmd.Parameters.Add(CreateTableIdSqlParameter(repositoryId, healthReasonIds, "table"));
                    cmd.ExecuteNonQuery();
                }

                // Complete is reached only when the batch left the result successful, so a failed
                // delete is never completed.
                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Inserts each given health reason under repositoryId. Every row is stamped with the
        /// argument, so any repository id carried by the items plays no part. A null or empty
        /// sequence sends a null table and inserts nothing.
        /// </summary>
        public static BusinessResult AddRepositoryHealthReasons(Guid repositoryId, IEnumerable<ImportRepositoryHealthReason> healthReasons)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryHealthReason(RepositoryId, Id, Code, NameResourceId, CommentResourceId, HealthReasonFamilyId)
                    SELECT t.RepositoryId, t.Id, t.Code, t.NameResourceId, t.CommentResourceId, t.HealthReasonFamilyId
                        FROM @tableHealthReasons t "))
                {
                    // The insert selects the table columns by name, so the order of columns in the
                    // record helper does not matter to this statement.
                    cmd.Parameters.Add(CreateRepositoryHealthReasonsSqlParameter(repositoryId, healthReasons, "tableHealthReasons"));
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Overwrites Code, the two resource ids and the family of existing reasons. Items with no
        /// stored row under (repositoryId, Id) match nothing in the inner join and are silently
        /// skipped; this method never inserts.
        /// </summary>
        public static BusinessResult UpdateRepositoryHealthReasons(Guid repositoryId, IEnumerable<ImportRepositoryHealthReason> healthReasons)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.NameResourceId = t.NameResourceId
                            , r.CommentResourceId = t.CommentResourceId
                            , r.HealthReasonFamilyId = t.HealthReasonFamilyId
                        FROM PO.RepositoryHealthReason r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // The same table builder as AddRepositoryHealthReasons, so a comment or family
                    // left unset in a record writes null over the stored value.
                    cmd.Parameters.Add(CreateRepositoryHealthReasonsSqlParameter(repositoryId, healthReasons, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Returns the subset of the given links whose far end, after reordering, is an existing
        /// row of PO.RepositoryHealthReason. Example: a link (B, x, A, y) checked for repository A
        /// is sent as (A, y, B, x). It comes back only if a reason with RepositoryId B and Id x
        /// exists, and it returns in the reordered form.
        /// </summary>
        public static BusinessResult<List<ImportRepositoryLink>> CheckPossibleRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
        {
            BusinessResult<List<ImportRepositoryLink>> business = new BusinessResult<List<ImportRepositoryLink>>();
            business.Value = new List<ImportRepositoryLink>();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                // On récupère les liens qui impactent les motifs hors de repositoryId
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT t.RepositoryId1, t.RepositoryConceptId1, t.RepositoryId2, t.RepositoryConceptId2
                    FROM PO.RepositoryHealthReason hr
                        INNER JOIN @table t 
                            ON t.RepositoryId2 = hr.RepositoryId AND t.RepositoryConceptId2 = hr.Id "))
                {
                    // The builder puts repositoryId's side in columns 1 and the other side in
                    // columns 2, which is what lets the query test only RepositoryId2 and
                    // RepositoryConceptId2.
                    cmd.Parameters.Add(CreateTableRepositoryLinkSqlParameter(repositoryId, links, "table"));

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (business.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // The row mapper comes from ImportRepositoryDal and reads the four
                                // link columns selected above.
                                business.Value.Add(ImportRepositoryDal.CreateRepositoryLink(reader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return business;
        }

        /// <summary>
        /// Copies names and families onto project-level PO.HealthReason rows reached through strong
        /// links. Each (DomainId, Id) row in the table updates the matching health reason. Links
        /// whose repository concept is not among repository.HealthReasons are dropped by the table
        /// builder and change nothing.
        /// </summary>
        public static BusinessResult UpdateStrongLinks(ImportRepositoryHealthReasonLoaded repository, List<ImportRepositoryConceptLink> strongLinks,Dictionary<Guid, string> names)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                // IsNull keeps the stored value for any column the table row leaves null. A link
                // with no entry in names therefore keeps its current name, and a reason with no
                // default import family keeps its current family.
                using (var cmd = session.CreateSqlCommand(@"
                    UPDATE hr
                    SET   hr.Name = IsNull(t.Name, hr.Name)
                        , hr.HealthReasonFamilyId = IsNull(t.HealthReasonFamilyId, hr.HealthReasonFamilyId)
                    FROM PO.HealthReason hr
                        INNER JOIN @table t
                            ON t.DomainId = hr.DomainId AND t.Id = hr.Id "))
                {
                    // If none of the links resolves to a repository reason, the builder sends a
                    // null table and the update touches no row.
                    cmd.Parameters.Add(CreateHealthReasonsSqlParameter(strongLinks, repository, names, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Resolves each (DomainId, ConceptId) key to its health reason's farm, farm group and farm
        /// group type. The query joins on the table's DomainId and Value columns, which the builder
        /// fills from each key.
        /// </summary>
        public static BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> conceptKeys)
        {
            BusinessResult<List<ImportUserConcept>> business = new BusinessResult<List<ImportUserConcept>>();
            business.Value = new List<ImportUserConcept>();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                // All joins are inner, so a key with no health reason, or whose reason has no farm
                // or whose farm has no group, yields no row. The result can hold fewer items than
                // the keys given.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT hr.DomainId, hr.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type
                    FROM @table t
	                    INNER JOIN PO.HealthReason hr
		                    ON hr.DomainId = t.DomainId AND hr.Id = t.Value
	                    INNER JOIN PO.Farm f
		                    ON hr.DomainId = f.DomainId AND hr.FarmId = f.Id
	                    INNER JOIN PO.FarmGroup fg
		                    ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId "))
                {
                    DataAccessTableParameterDomainGuid param = new DataAccessTableParameterDomainGuid("table");

                    foreach (ConceptKey conceptKey in conceptKeys)
                    {
                        // One table line per key, in enumeration order. Duplicate keys become
                        // duplicate lines and so duplicate rows in the result.
                        param.AddLine(conceptKey.DomainId, conceptKey.ConceptId);
                    }

                    cmd.Parameters.Add(param.CreateSqlParameter());

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (business.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                business.Value.Add(CreateUserConcept(reader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return business;
        }

        /// <summary>
        /// Returns the families stored for repositoryId as Id, Code and ResourceId rows, with an
        /// empty list when there are none.
        /// </summary>
        public static BusinessResult<List<ImportRepositoryHealthReasonFamily>> LoadRepositoryHealthReasonFamilies(Guid repositoryId)
        {
            BusinessResult<List<ImportRepositoryHealthReasonFamily>> business = new BusinessResult<List<ImportRepositoryHealthReasonFamily>>();
            business.Value = new List<ImportRepositoryHealthReasonFamily>();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT f.Id, f.Code, f.ResourceId
                    FROM PO.RepositoryHealthReasonFamily f
                    WHERE f.RepositoryId = @repositoryId "))
                {
                    cmd.SetParam("repositoryId", repositoryId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (business.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // The mapper stores the ResourceId column in NameResourceId, the
                                // same property the family table builder writes back into
                                // ResourceId.
                                business.Value.Add(CreateRepositoryHealthReasonFamily(reader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return business;
        }
        /// <summary>
        /// Loads the project-concept links whose repository concept is a family of repositoryId.
        /// Links to other kinds of concept in the same repository are left out by the join.
        /// </summary>
        internal static BusinessResult<List<ImportRepositoryProjectConceptLink>> LoadRepositoryHealthReasonFamilyLinks(Guid repositoryId)
        {
            BusinessResult<List<ImportRepositoryProjectConceptLink>> business = new BusinessResult<List<ImportRepositoryProjectConceptLink>>();
            business.Value = new List<ImportRepositoryProjectConceptLink>();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                // The WHERE clause filters on the family's RepositoryId. The join ties it to the
                // link's RepositoryId, so both belong to repositoryId.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT l.ProjectConceptId, l.RepositoryConceptId, l.IsImportDefault, l.IsExportDefault
                    FROM PO.RepositoryProjectConceptLink l
                        INNER JOIN PO.RepositoryHealthReasonFamily f 
                            ON f.RepositoryId = l.RepositoryId AND f.Id = l.RepositoryConceptId
                    WHERE f.RepositoryId = @repositoryId "))
                {
                    cmd.SetParam("repositoryId", repositoryId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (business.IsSuccess)
                        {
                            // Unlike the other readers, success is checked again on every row, so
                            // reading stops as soon as the result turns unsuccessful and keeps the
                            // links already added.
                            while (reader.Read() && business.IsSuccess)
                            {
                                business.Value.Add(CreateRepositoryProjectConceptLink(reader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return business;
        }
        /// <summary>
        /// Removes the listed families of one repository after first removing every RepositoryLink
        /// that names them on either side. A null or empty id list matches nothing in either
        /// statement.
        /// </summary>
        public static BusinessResult DeleteRepositoryHealthReasonFamilies(Guid repositoryId, IEnumerable<Guid> healthReasonFamilyIds)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                // Only RepositoryLink is cleared before the family rows; RepositoryConceptLink and
                // RepositoryProjectConceptLink rows are not touched by this batch.
                using (var cmd = session.CreateSqlCommand(@"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE f
                FROM PO.RepositoryHealthReasonFamily f
                    INNER JOIN @table t 
                        ON f.RepositoryId = t.RepositoryId
                        AND f.Id = t.Id "))
                {
                    cmd.Parameters.Add(CreateTableIdSqlParameter(repositoryId, healthReasonFamilyIds, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Inserts the families under repositoryId. Each record carries Id, Code and the
        /// NameResourceId property stored as ResourceId.
        /// </summary>
        public static BusinessResult AddRepositoryHealthReasonFamilies(Guid repositoryId, IEnumerable<ImportRepositoryHealthReasonFamily> healthReasonFamilies)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.RepositoryHealthReasonFamily(RepositoryId, Id, Code, ResourceId)
                        SELECT t.RepositoryId, t.Id, t.Code, t.ResourceId
                        FROM @table t "))
                {
                    cmd.Parameters.Add(CreateTableHealthReasonFamiliesSqlParameter(repositoryId, healthReasonFamilies, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Rewrites Code and ResourceId of families that already exist under (repositoryId, Id).
        /// Families with no stored row match nothing and are not inserted.
        /// </summary>
        public static BusinessResult UpdateRepositoryHealthReasonFamilies(Guid repositoryId, IEnumerable<ImportRepositoryHealthReasonFamily> healthReasonFamilies)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        UPDATE r
                        SET   r.Code = t.Code
                            , r.ResourceId = t.ResourceId
                        FROM PO.RepositoryHealthReasonFamily r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    cmd.Parameters.Add(CreateTableHealthReasonFamiliesSqlParameter(repositoryId, healthReasonFamilies, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Inserts project-concept links under repositoryId. The builder stamps repositoryId on
        /// each row, so links loaded from another repository are stored under this one.
        /// </summary>
        public static BusinessResult AddRepositoryProjectConceptLinks(Guid repositoryId, IEnumerable<ImportRepositoryProjectConceptLink> links)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.RepositoryProjectConceptLink(RepositoryId, RepositoryConceptId, ProjectConceptId, IsImportDefault, IsExportDefault)
                        SELECT t.RepositoryId, t.RepositoryConceptId, t.ProjectConceptId, t.IsImportDefault, t.IsExportDefault
                        FROM @table t "))
                {
                    // Each row holds RepositoryId, RepositoryConceptId, ProjectConceptId and both
                    // default flags. A null or empty sequence inserts nothing.
                    cmd.Parameters.Add(CreateTableTableRepositoryProjectConceptLinkSqlParameter(repositoryId, links, "table"));
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Deletes every project-concept link of the repository, whatever kind of concept each link
        /// points to. It takes no id list, so nothing narrower than the whole repository can be
        /// removed here.
        /// </summary>
        public static BusinessResult DeleteRepositoryProjectConceptLinks(Guid repositoryId)
        {
            BusinessResult business = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(business))
            {
                using (var cmd = session.CreateSqlCommand(@"
                        DELETE PO.RepositoryProjectConceptLink
                        WHERE RepositoryId = @repositoryId "))
                {
                    cmd.SetParam("repositoryId", repositoryId);
                    cmd.ExecuteNonQuery();
                }

                if (business.IsSuccess)
                {
                    session.Complete();
                }
            }

            return business;
        }

        /// <summary>
        /// Builds the table for UpdateStrongLinks, with one row per link whose RepositoryConceptId
        /// matches a reason in repository.HealthReasons. DomainId and Id come from the link's
        /// project side. The family column takes the ProjectConceptId of the first family link
        /// marked IsImportDefault for the reason's family. The name comes from names keyed by the
        /// project concept id.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static SqlParameter CreateHealthReasonsSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryHealthReasonLoaded repository, Dictionary<Guid, string> names, string parameterName)
        {
            // La fonction 'StartsWith' utilise 'CurrentCulture'. Pour éviter toute ambiguité,
            // on spécifie explicitement l'opération américaine.
            string fullParameterName = parameterName;
            // Example: "table" becomes "@table", while "@table" is kept unchanged.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                fullParameterName = "@" + parameterName;

            SqlParameter param = new SqlParameter(fullParameterName, System.Data.SqlDbType.Structured);
            param.Direction = System.Data.ParameterDirection.Input;
            // The record layout below has to match this server-side table type column for column.
            param.TypeName = "[PO].[TypeTableHealthReason]";

            // A null or empty links sequence skips all lookups and sends a null table.
            if (!EnumerableHelper.IsNullOrEmpty(links))
            {
                // A single column layout wrapped in an outer array; ElementAt(0).ToArray() gives
                // each record its own copy of that layout.
                IEnumerable<IEnumerable<SqlMetaData>> metaData = new SqlMetaData[][]
                    {
                        new SqlMetaData[]
                        {
                            new SqlMetaData("DomainId", SqlDbType.Int),
                            new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("HealthReasonFamilyId", SqlDbType.Char, 1),
                            new SqlMetaData("Name", SqlDbType.NVarChar, 200),
                            new SqlMetaData("Visible", SqlDbType.Bit)
                        }
                    };

                List<SqlDataRecord> records = new List<SqlDataRecord>();

                foreach(var link in links)
                {
                    // Only the first reason with this id is used. Links with no match are skipped
                    // and produce no record at all.
                    var healthReason = repository.HealthReasons.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, link.RepositoryConceptId));
                    if(healthReason != null)
                    {

                        SqlDataRecord record = new SqlDataRecord(metaData.ElementAt(0).ToArray());
                        record.SetInt32(0/*DomainId*/, link.DomainId);
                        record.SetGuid(1/*Id*/, link.ConceptId);
                        // FarmId is always Guid.Empty, and Visible is never set on any record.
                        record.SetGuid(2/*FarmId*/, Guid.Empty);

                        if (healthReason.HealthReasonFamilyId.HasValue)
                        {
                            // Only a family link flagged IsImportDefault counts. With no such
                            // link, or a reason with no family, column 3 stays unset and the
                            // update's IsNull keeps the stored family.
                            var healthReasonFamily = repository.HealthReasonFamilyLinks.FirstOrDefault(item => GuidHelper.IsEqual(item.RepositoryConceptId, healthReason.HealthReasonFamilyId) && item.IsImportDefault);
                            if(healthReasonFamily != null)
                                record.SetString(3/*HealthReasonFamilyId*/, healthReasonFamily.ProjectConceptId);                            
                        }

                        // A link whose ConceptId has no entry in names leaves column 4 unset, and
                        // its stored name is kept.
                        if(names.ContainsKey(link.ConceptId))
                            record.SetString(4/*Name*/, names[link.ConceptId]);

                        records.Add(record);
                    }
                }

                // Links can be non-empty while every one of them is skipped. In that case records
                // is empty, and null is sent because SqlClient rejects an empty record enumeration
                // for a structured parameter.
                param.Value = EnumerableHelper.IsNullOrEmpty(records) ? null : records;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the link table used by CheckPossibleRepositoryLinks, with one record per link in
        /// list order. Each record is oriented so that repositoryId's side comes first.
        /// </summary>
        internal static SqlParameter CreateTableRepositoryLinkSqlParameter(Guid repositoryId, List<ImportRepositoryLink> links, string parameterName)
        {
            // La fonction 'StartsWith' utilise 'CurrentCulture'. Pour éviter toute ambiguité,
            // on spécifie explicitement l'opération américaine.
            string fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                fullParameterName = "@" + parameterName;

            SqlParameter param = new SqlParameter(fullParameterName, System.Data.SqlDbType.Structured);
            param.Direction = System.Data.ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableRepositoryLink]";

            if (!EnumerableHelper.IsNullOrEmpty(links))
            {
                IEnumerable<IEnumerable<SqlMetaData>> metaData = new SqlMetaData[][]
                    {
                        new SqlMetaData[]
                        {
                            new SqlMetaData("RepositoryId1", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("RepositoryConceptId1", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("RepositoryId2", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("RepositoryConceptId2", SqlDbType.UniqueIdentifier),

                        }
                    };

                List<SqlDataRecord> records = new List<SqlDataRecord>();

                foreach (ImportRepositoryLink item in links)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData.ElementAt(0).ToArray());

                    // On s'assure que le référentiel courant et son id est en premier
                    if (GuidHelper.IsEqual(item.RepositoryId1, repositoryId))
                    {
                        // RepositoryId1 already equals repositoryId, so the link is copied as it
                        // is.
                        record.SetGuid(0, item.RepositoryId1);
                        record.SetGuid(1, item.RepositoryConceptId1);
                        record.SetGuid(2, item.RepositoryId2);
                        record.SetGuid(3, item.RepositoryConceptId2);
                    }
                    else
                    {
                        // Otherwise both sides are swapped. This also happens for a link where
                        // neither side equals repositoryId, which then goes in reversed.
                        record.SetGuid(0, item.RepositoryId2);
                        record.SetGuid(1, item.RepositoryConceptId2);
                        record.SetGuid(2, item.RepositoryId1);
                        record.SetGuid(3, item.RepositoryConceptId1);
                    }

                    records.Add(record);
                }

                // Every link produces a record, so a non-empty list never yields an empty record
                // set here.
                param.Value = records;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the project-concept link table for AddRepositoryProjectConceptLinks, with one
        /// record per link in enumeration order and repositoryId in the first column.
        /// </summary>
        private static SqlParameter CreateTableTableRepositoryProjectConceptLinkSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryProjectConceptLink> links, string parameterName)
        {
            // La fonction 'StartsWith' utilise 'CurrentCulture'. Pour éviter toute ambiguité,
            // on spécifie explicitement l'opération américaine.
            string fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                fullParameterName = "@" + parameterName;

            SqlParameter param = new SqlParameter(fullParameterName, System.Data.SqlDbType.Structured);
            param.Direction = System.Data.ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableRepositoryProjectConceptLink]";

            if (!EnumerableHelper.IsNullOrEmpty(links))
            {
                IEnumerable<IEnumerable<SqlMetaData>> metaData = new SqlMetaData[][]
                    {
                        new SqlMetaData[]
                        {
                             new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                             new SqlMetaData("RepositoryConceptId", SqlDbType.UniqueIdentifier),
                             new SqlMetaData("ProjectConceptId", SqlDbType.Char, 1),
                             new SqlMetaData("IsImportDefault", SqlDbType.Bit),
                             new SqlMetaData("IsExportDefault", SqlDbType.Bit)                         
                        }
                    };

                List<SqlDataRecord> records = new List<SqlDataRecord>();

                foreach (ImportRepositoryProjectConceptLink item in links)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData.ElementAt(0).ToArray());
                    // The item's own repository id is ignored; every row is stamped with the
                    // argument.
                    record.SetGuid(0, repositoryId);
                    record.SetGuid(1, item.RepositoryConceptId);
                    // ProjectConceptId fills a Char(1) column, so the value must fit that width.
                    record.SetString(2, item.ProjectConceptId);
                    record.SetBoolean(3, item.IsImportDefault);
                    record.SetBoolean(4, item.IsExportDefault);

                    records.Add(record);
                }

                param.Value = records;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Maps one LoadUserConcepts row. The integer Type column is turned into FarmGroupType
        /// through EnumHelper, which gives FarmGroupKind.
        /// </summary>
        internal static ImportUserConcept CreateUserConcept(DataAccessReaderResult dataReader)
        {
            return new ImportUserConcept
            {
                DomainId = dataReader.GetValue<Int32>("DomainId"),
                ConceptId = dataReader.GetGuidValue("Id"),
                FarmId = dataReader.GetGuidValue("FarmId"),
                FarmGroupId = dataReader.GetGuidValue("FarmGroupId"),
                FarmGroupKind = Lanlavik.Data.EnumHelper.GetValueOfEnum<FarmGroupType>(dataReader.GetValue<Int32>("Type"))
            };
        }

        /// <summary>
        /// Maps a PO.RepositoryHealthReason row. RepositoryId is not set on the object, and
        /// HealthReasonFamilyId is read as a Guid.
        /// </summary>
        private static ImportRepositoryHealthReason CreateRepositoryHealthReason(DataAccessReaderResult dataReader)
        {
            return new ImportRepositoryHealthReason
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                NameResourceId = dataReader.GetStringValue("NameResourceId"),
                CommentResourceId = dataReader.GetStringValue("CommentResourceId"),
                HealthReasonFamilyId = dataReader.GetValue<Guid>("HealthReasonFamilyId")
            };
        }

        /// <summary>
        /// Maps a family row; the database column ResourceId lands in NameResourceId.
        /// </summary>
        private static ImportRepositoryHealthReasonFamily CreateRepositoryHealthReasonFamily(DataAccessReaderResult dataReader)
        {
            return new ImportRepositoryHealthReasonFamily
            {
                Id = dataReader.GetGuidValue("Id"),
                Code = dataReader.GetStringValue("Code"),
                NameResourceId = dataReader.GetStringValue("ResourceId")
            };
        }

        /// <summary>
        /// Maps a project-concept link row without its RepositoryId, which callers already know
        /// from their query argument.
        /// </summary>
        private static ImportRepositoryProjectConceptLink CreateRepositoryProjectConceptLink(DataAccessReaderResult dataReader)
        {
            return new ImportRepositoryProjectConceptLink
            {
                RepositoryConceptId = dataReader.GetGuidValue("RepositoryConceptId"),
                ProjectConceptId = dataReader.GetStringValue("ProjectConceptId"),
                IsImportDefault = dataReader.GetValue<bool>("IsImportDefault"),
                IsExportDefault = dataReader.GetValue<bool>("IsExportDefault")
            };
        }
        /// <summary>
        /// Builds the key table used by both delete batches. Each row pairs one id with
        /// repositoryId, and the batches join on those two columns by name.
        /// </summary>
        private static SqlParameter CreateTableIdSqlParameter(Guid repositoryId, IEnumerable<Guid> ids, string parameterName)
        {
            // La fonction 'StartsWith' utilise 'CurrentCulture'. Pour éviter toute ambiguité,
            // on spécifie explicitement l'opération américaine.
            string fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                fullParameterName = "@" + parameterName;

            SqlParameter param = new SqlParameter(fullParameterName, System.Data.SqlDbType.Structured);
            param.Direction = System.Data.ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableRepositoryConceptKey]";

            if (!EnumerableHelper.IsNullOrEmpty(ids))
            {
                IEnumerable<IEnumerable<SqlMetaData>> metaData = new SqlMetaData[][]
                    { new SqlMetaData[]
                        {
                            new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier)
                        }
                    };
                List<SqlDataRecord> records = new List<SqlDataRecord>();

                foreach (Guid id in ids)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData.ElementAt(0).ToArray());
                    // Column 0 is the id and column 1 is repositoryId, matching the order declared
                    // in the layout above.
                    record.SetGuid(0, id);
                    record.SetGuid(1, repositoryId);
                    records.Add(record);
                }

                param.Value = records;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the family table used by both the insert and the update of families. A null or
        /// empty sequence sends a null table.
        /// </summary>
        private static SqlParameter CreateTableHealthReasonFamiliesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryHealthReasonFamily> healthReasonFamilies, string parameterName)
        {
            // La fonction 'StartsWith' utilise 'CurrentCulture'. Pour éviter toute ambiguité,
            // on spécifie explicitement l'opération américaine.
            string fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                fullParameterName = "@" + parameterName;

            SqlParameter param = new SqlParameter(fullParameterName, System.Data.SqlDbType.Structured);
            param.Direction = System.Data.ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableRepositoryHealthReasonFamily]";

            if (!EnumerableHelper.IsNullOrEmpty(healthReasonFamilies))
            {
                IEnumerable<IEnumerable<SqlMetaData>> metaData = new SqlMetaData[][]
                    { new SqlMetaData[]
                        {
                            new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("Code", SqlDbType.NVarChar, 10),
                            new SqlMetaData("ResourceId", SqlDbType.VarChar, 100)
                       }
                    };
                List<SqlDataRecord> records = new List<SqlDataRecord>();

                foreach (var item in healthReasonFamilies)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData.ElementAt(0).ToArray());
                    record.SetGuid(0, repositoryId);
                    // Id and Code are taken from the item, and NameResourceId goes into
                    // ResourceId, the reverse of CreateRepositoryHealthReasonFamily.
                    record.SetGuid(1, item.Id);
                    record.SetString(2, item.Code);
                    record.SetString(3, item.NameResourceId);                    
                    records.Add(record);
                }

                param.Value = records;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Builds the reason table shared by AddRepositoryHealthReasons and
        /// UpdateRepositoryHealthReasons. In the record layout, NameResourceId comes before Code,
        /// so the setter ordinals below follow that order rather than the SQL column order.
        /// </summary>
        private static SqlParameter CreateRepositoryHealthReasonsSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryHealthReason> healthReasons, string parameterName)
        {
            // La fonction 'StartsWith' utilise 'CurrentCulture'. Pour éviter toute ambiguité,
            // on spécifie explicitement l'opération américaine.
            string fullParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                fullParameterName = "@" + parameterName;

            SqlParameter param = new SqlParameter(fullParameterName, System.Data.SqlDbType.Structured);
            param.Direction = System.Data.ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableRepositoryHealthReason]";

            if (!EnumerableHelper.IsNullOrEmpty(healthReasons))
            {
                IEnumerable<IEnumerable<SqlMetaData>> metaData = new SqlMetaData[][]
                    { new SqlMetaData[]
                        {
                            new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                            new SqlMetaData("NameResourceId", SqlDbType.VarChar, 100),
                            new SqlMetaData("Code", SqlDbType.NVarChar, 10),
                            new SqlMetaData("CommentResourceId", SqlDbType.VarChar, 100),
                            new SqlMetaData("HealthReasonFamilyId", SqlDbType.UniqueIdentifier)
                       }
                    };
                List<SqlDataRecord> records = new List<SqlDataRecord>();

                foreach(var healthReason in healthReasons)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData.ElementAt(0).ToArray());
                    record.SetGuid(0, repositoryId);
                    record.SetGuid(1, healthReason.Id);
                    record.SetString(2, healthReason.NameResourceId);
                    record.SetString(3, healthReason.Code);
                    // CommentResourceId is written only when the helper finds it non-empty.
                    // Otherwise column 4 is left unset for that row.
                    if(!EnumerableHelper.IsNullOrEmpty(healthReason.CommentResourceId))
                        record.SetString(4, healthReason.CommentResourceId);
                    // The family id is written only when the helper says it has a value. Otherwise
                    // column 5 stays unset, and the update stores null for that reason's family.
                    if(!GuidHelper.IsNullOrEmpty(healthReason.HealthReasonFamilyId))
                        record.SetGuid(5, healthReason.HealthReasonFamilyId.Value);
                    records.Add(record);
                }

                param.Value = records;
            }
            else
            {
                // With no input, the null table makes the insert add no row and the update change
                // no row.
                param.Value = null;
            }

            return param;
        }
    }
}
