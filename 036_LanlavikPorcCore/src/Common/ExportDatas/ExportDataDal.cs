/*
 * Reads and writes, per domain, the history of when each concept was last exported through a given
 * export, and loads export definitions with localized names. The two history methods send the
 * domain, the concept ids and the export key to the query as one table-valued parameter, built by
 * CreateTableLastExportDateSqlParameter with one row per concept. The history methods use that
 * parameter to upsert dates or to join the existing history. The three loaders share one column
 * list and map each row through CreateRepositoryEntity, so any change to the selected columns must
 * be made in all three queries and in the mapper.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.SqlServer.Server;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using LanlavikData = Lanlavik.Data.SqlClient;
using System.Data.SqlClient;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
    /// <summary>
    /// Classe d'accès aux données de la configuration de l'export des données.
    /// </summary>
    internal static class ExportDataDal
    {
        /// <summary>
        /// Met à jour la date du dernier export des données.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="exportKey">Identifiant de l&apos;export.</param>
        /// <param name="conceptIds">Identifiants des concepts exportés.</param>
        /// <param name="lastExportDate">Date du dernier export.</param>
        /// <param name="startPeriodDate">Date de début de période.</param>
        /// <param name="endPeriodDate">Date de fin de période.</param>
        /// <returns>Résultat métier de l'opération.</returns>
        internal static BusinessResult UpdateLastExportDate(int domainId
                                                            , RepositoryConceptEntityKey exportKey
                                                            , List<Guid> conceptIds
                                                            , DateTime lastExportDate
                                                            , DateTime? startPeriodDate
                                                            , DateTime? endPeriodDate)
        {
            // The result is handed to the session and is later checked to decide whether the
            // session is completed.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // History rows are identified by four columns: domain, concept, repository and
                // export. A match overwrites all three dates, so passing null period dates clears
                // the stored periods. A missing row is inserted.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            MERGE PO.ExportDataHistory AS target
                            USING (SELECT DomainId, ConceptId, RepositoryId, RepositoryExportDataId, LastExportDate, StartPeriodDate, EndPeriodDate FROM @table) 
                                AS source (DomainId, ConceptId, RepositoryId, RepositoryExportDataId, LastExportDate, StartPeriodDate, EndPeriodDate)
                                ON target.DomainId = source.DomainId 
                                    AND target.ConceptId = source.ConceptId 
                                    AND target.RepositoryId = source.RepositoryId
                                    AND target.RepositoryExportDataId = source.RepositoryExportDataId                
                            WHEN MATCHED THEN
                                UPDATE SET target.LastExportDate = source.LastExportDate
                                         , target.StartPeriodDate = source.StartPeriodDate
                                         , target.EndPeriodDate = source.EndPeriodDate
                            WHEN NOT MATCHED BY target THEN
                                INSERT (DomainId, ConceptId, RepositoryId, RepositoryExportDataId, LastExportDate, StartPeriodDate, EndPeriodDate)
                                VALUES (source.DomainId, source.ConceptId, source.RepositoryId, source.RepositoryExportDataId, source.LastExportDate, source.StartPeriodDate, source.EndPeriodDate);
                        "))
                {
                    // The name "table" becomes "@table", which matches the query. Each concept id
                    // becomes one source row, all with the same key and dates.
                    command.Parameters.Add(ExportDataDal.CreateTableLastExportDateSqlParameter(domainId
                                                                                               , exportKey
                                                                                               , conceptIds
                                                                                               , lastExportDate
                                                                                               , startPeriodDate
                                                                                               , endPeriodDate
                                                                                               , "table"));
                    command.ExecuteNonQuery();
                }

                // Complete is reached only when the result is still successful after the MERGE.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les paramèters d'historique.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="exportKey">Identifiant de l&apos;export.</param>
        /// <param name="conceptIds">Identifiant des entités.</param>
        /// <returns>Résultat métier.</returns>
        internal static BusinessResult<Dictionary<Guid, ExportDataHistory>> LoadLastExportDataHistory(int domainId
                                                                                                      , RepositoryConceptEntityKey exportKey
                                                                                                      , List<Guid> conceptIds)
        {
            // The dictionary starts empty, so concepts with no history row are simply absent from
            // it.
            BusinessResult<Dictionary<Guid, ExportDataHistory>> result = new BusinessResult<Dictionary<Guid, ExportDataHistory>>();
            result.Value = new Dictionary<Guid, ExportDataHistory>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT h.ConceptId, h.LastExportDate, h.StartPeriodDate, h.EndPeriodDate
                            FROM @table t 
                                INNER JOIN PO.ExportDataHistory AS h
                                ON t.DomainId = h.DomainId 
                                    AND t.ConceptId = h.ConceptId 
                                    AND t.RepositoryId = h.RepositoryId
                                    AND t.RepositoryExportDataId = h.RepositoryExportDataId
                            WHERE h.DomainId = @domainId"))
                {
                    // The table parameter is reused here only for its key columns. DateTime.Now
                    // and the null periods fill columns that this SELECT never reads.
                    command.Parameters.Add(ExportDataDal
                                           .CreateTableLastExportDateSqlParameter(domainId
                                                                                  , exportKey
                                                                                  , conceptIds
                                                                                  , DateTime.Now
                                                                                  , null
                                                                                  , null
                                                                                  , "table"));
                    // This filter repeats the domain already set in every table row.
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only while the result is successful. Otherwise the
                        // dictionary stays empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                ExportDataHistory hist = new ExportDataHistory();
                                hist.ConceptId = dataReader.GetGuidValue("ConceptId");
                                hist.LastExportDate = dataReader.GetValue<DateTime>("LastExportDate");
                                hist.StartPeriodDate = dataReader.GetNullableValue<DateTime>("StartPeriodDate");
                                hist.EndPeriodDate = dataReader.GetNullableValue<DateTime>("EndPeriodDate");
                                // Add throws on a repeated key. A concept id listed twice gives
                                // two table rows and two joined history rows, so conceptIds must
                                // hold each id only once.
                                result.Value.Add(hist.ConceptId, hist);
                            }
                        }
                    }

                    command.ExecuteNonQuery();
                }

                // As in the update, Complete is only called on a successful result.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée un paramètre de type tableau de paramètres de mise à jour de l'historique de l'export des données.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="exportKey">Identifiant de l&apos;export.</param>
        /// <param name="conceptIds">Identifiant des concepts.</param>
        /// <param name="lastExportDate">Date du dernier export.</param>
        /// <param name="startPeriodDate">Date de début de période.</param>
        /// <param name="endPeriodDate">Date de fin de période.</param>
        /// <param name="parameterName">Nom du paramètre.</param>
        /// <returns>Paramètre de type tableau de paramètres de mise à jour de l'historique.</returns>
        private static object CreateTableLastExportDateSqlParameter(int domainId
                                                                    , RepositoryConceptEntityKey exportKey
                                                                    , List<Guid> conceptIds
                                                                    , DateTime lastExportDate
                                                                    , DateTime? startPeriodDate
                                                                    , DateTime? endPeriodDate
                                                                    , string parameterName)
        {
            // Adds "@" only when it is missing: "table" becomes "@table", and "@table" is kept as
            // it is.
            string localParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                localParameterName = "@" + parameterName;
            }

            // A structured parameter is sent as a table-valued parameter. Its rows must fit the
            // server table type named just below.
            SqlParameter targetParameter = new SqlParameter(localParameterName, SqlDbType.Structured);
            targetParameter.Direction = ParameterDirection.Input;
            targetParameter.TypeName = "[PO].[TypeTableExportDataHistory]";
            // A null or empty list sends a null value instead of a record list, because SqlClient
            // rejects an empty SqlDataRecord sequence. A null value sends no rows.
            if (!EnumerableHelper.IsNullOrEmpty(conceptIds))
            {
                List<SqlDataRecord> targetRecords = new List<SqlDataRecord>();
                // Table-valued parameter columns are matched to the server type by position, so
                // this order must follow the type's column order. The ordinals 0 to 6 used below
                // point into this array.
                SqlMetaData[] metaData = new[] 
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("ConceptId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("RepositoryExportDataId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("LastExportDate", SqlDbType.DateTime),
                    new SqlMetaData("StartPeriodDate", SqlDbType.DateTime),
                    new SqlMetaData("EndPeriodDate", SqlDbType.DateTime)
                };

                // Three concept ids give three records that differ only in ConceptId. Domain,
                // export key and dates are copied into each one.
                foreach (Guid conceptId in conceptIds)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, conceptId);
                    // The export key supplies two columns: RepositoryId goes to column 2 and the
                    // key's Id goes to RepositoryExportDataId.
                    record.SetGuid(2, exportKey.RepositoryId);
                    record.SetGuid(3, exportKey.Id);
                    // SqlDbType.DateTime only holds years 1753 to 9999, so a date like
                    // DateTime.MinValue is rejected.
                    record.SetDateTime(4, lastExportDate);
                    // Period fields stay at the record's initial null when no date is given, and
                    // the MERGE then stores NULL.
                    if (startPeriodDate.HasValue)
                    {
                        record.SetDateTime(5, startPeriodDate.Value);
                    }

                    if (endPeriodDate.HasValue)
                    {
                        record.SetDateTime(6, endPeriodDate.Value);
                    }

                    targetRecords.Add(record);
                }

                targetParameter.Value = targetRecords;
            }
            else
            {
                targetParameter.Value = null;
            }

            // Returned as object so that callers can add it directly to the command's parameter
            // collection.
            return targetParameter;
        }

        /// <summary>
        /// Charge les exports pour chacunes des banques de données spécifiées.
        /// </summary>
        /// <param name="repositoryIds">Identifiants des banques de données.</param>
        /// <param name="language">Code de langue.</param>
        /// <param name="country">Code de pays.</param>
        /// <returns>Résultat métier contenant la liste de l&apos;ensemble des exports filtré par les banques de données.</returns>
        public static BusinessResult<List<RepositoryExportData>> LoadRepositoryExports(List<Guid> repositoryIds, string language, string country)
        {
            // Null or empty repositoryIds return a successful empty list without opening a
            // session.
            BusinessResult<List<RepositoryExportData>> result = new BusinessResult<List<RepositoryExportData>>();
            result.Value = new List<RepositoryExportData>();
            if (!EnumerableHelper.IsNullOrEmpty(repositoryIds))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                    {
                        // Name is the resource text in the caller's language and country. If that
                        // lookup yields NULL, the repository's own language and country are used
                        // instead.
                        command.CommandText = @"
                            SELECT e.Id, e.RepositoryId, e.Code, e.Kind
                                , ISNULL(IW.GetResourceString(e.NameResourceId, @language, @country), IW.GetResourceString(e.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , e.ImplementationClassName
                                , r.RepositoryEditorId
                            FROM @table t 
                                INNER JOIN PO.RepositoryExportData e
		                            ON t.Value = e.RepositoryId
	                            INNER JOIN PO.Repository r 
		                            ON r.Id = e.RepositoryId";
                        command.SetParam("language", language);
                        command.SetParam("country", country);
                        // The query joins on this parameter's Value column. A repository id listed
                        // twice returns its exports twice.
                        DataAccessTableParameterGuid repositoryKeys = new DataAccessTableParameterGuid("table");
                        foreach (Guid repositoryId in repositoryIds)
                        {
                            repositoryKeys.AddLine(repositoryId);
                        }

                        command.Parameters.Add(repositoryKeys.CreateSqlParameter());
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            // Rows are read only while the result is successful. Otherwise the
                            // list stays empty.
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    result.Value.Add(CreateRepositoryEntity(dataReader));
                                }
                            }
                        }

                        // Complete is called without checking result, unlike the history methods.
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Single-repository form of the list loader, using the same columns and name fallback. The
        /// id is not checked, so an empty or unknown id simply yields an empty list.
        /// </summary>
        public static BusinessResult<List<RepositoryExportData>> LoadRepositoryExports(Guid repositoryId, string language, string country)
        {
            BusinessResult<List<RepositoryExportData>> result = new BusinessResult<List<RepositoryExportData>>();
            result.Value = new List<RepositoryExportData>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT e.Id, e.RepositoryId, e.Code, e.Kind
                                , ISNULL(IW.GetResourceString(e.NameResourceId, @language, @country), IW.GetResourceString(e.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , e.ImplementationClassName
                                , r.RepositoryEditorId
                            FROM PO.RepositoryExportData e
	                            INNER JOIN PO.Repository r 
		                            ON r.Id = e.RepositoryId
                            WHERE r.Id = @repositoryId "))
                {
                    command.SetParam("repositoryId", repositoryId);
                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateRepositoryEntity(dataReader));
                            }
                        }
                    }

                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Retourne un export spécifique.
        /// </summary>
        /// <param name="repositoryKey">Clé de l&apos;export : id de la banque de données parente et identifiant l&apos;export.</param>
        /// <param name="language">Langue courante de l&apos;utilisateur.</param>
        /// <param name="country">Pays courant de l&apos;utilisateur.</param>
        /// <returns>Résultat métier contenant l&apos;export demandé.</returns>
        public static BusinessResult<RepositoryExportData> LoadRepositoryExport(RepositoryConceptEntityKey repositoryKey, string language, string country)
        {
            // Both parts of the key are checked before any database access, and the
            // ArgumentException names the parameter repositoryKey.
            if (GuidHelper.IsNullOrEmpty(repositoryKey.RepositoryId))
            {
                throw new ArgumentException("Repository identifier can't be empty", "repositoryKey");
            }

            if (GuidHelper.IsNullOrEmpty(repositoryKey.Id))
            {
                throw new ArgumentException("Repository element identifier can't be empty", "repositoryKey");
            }

            BusinessResult<RepositoryExportData> result = new BusinessResult<RepositoryExportData>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT e.Id, e.RepositoryId, e.Code, e.Kind
                                , ISNULL(IW.GetResourceString(e.NameResourceId, @language, @country), IW.GetResourceString(e.NameResourceId, r.LanguageId, r.CountryId)) as Name
                                , e.ImplementationClassName
                                , r.RepositoryEditorId
                            FROM PO.RepositoryExportData e
	                            INNER JOIN PO.Repository r 
		                            ON r.Id = e.RepositoryId
                            WHERE e.RepositoryId = @repositoryId 
                                AND e.Id = @id"))
                {
                    command.SetParam("repositoryId", repositoryKey.RepositoryId);
                    command.SetParam("id", repositoryKey.Id);
                    command.SetParam("language", language);
                    command.SetParam("country", country);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read. When no export matches, Value is never
                        // assigned and the result is still successful.
                        if (result.IsSuccess && dataReader.Read())
                        {
                            result.Value = CreateRepositoryEntity(dataReader);
                        }
                    }

                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée une structure contenant la définition d&apos;un export.
        /// </summary>
        /// <param name="dataReader">Lecteur du résultat de la requête SQL.</param>
        /// <returns>Structure contenant la définition d&apos;un export.</returns>
        private static RepositoryExportData CreateRepositoryEntity(DataAccessReaderResult dataReader)
        {
            // Columns are read by name, so every query feeding this mapper must select Id,
            // RepositoryId, RepositoryEditorId, Code, Name, Kind and ImplementationClassName.
            // RepositoryEditorId is read as short, and Kind is converted from text to
            // RepositoryExportDataKind.
            return new RepositoryExportData
            {
                Key = new RepositoryConceptEntityKey { Id = dataReader.GetGuidValue("Id"), RepositoryId = dataReader.GetGuidValue("RepositoryId") },
                RepositoryEditorId = dataReader.GetValue<short>("RepositoryEditorId"),   
                Code = dataReader.GetStringValue("Code"),
                Name = dataReader.GetStringValue("Name"),
                Kind = EnumHelper.GetValueOfEnum<RepositoryExportDataKind>(dataReader.GetStringValue("Kind")),
                ImplementationClassName = dataReader.GetStringValue("ImplementationClassName")
            };
        }
    }
}
