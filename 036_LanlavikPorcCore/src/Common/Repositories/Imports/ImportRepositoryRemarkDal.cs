/*
 * Reads and writes the import copies of a repository's remarks, remark categories and list values,
 * and copies remark and category definitions onto the domain rows they are strongly linked to.
 * Each operation opens its own PODataAccessSession bound to a BusinessResult, runs one SQL batch
 * and then completes the session. Write operations complete only while the result is still
 * successful; loads complete unconditionally. Writes send their rows as a structured table-valued
 * parameter named @table, built by a private Create...SqlParameter helper whose SqlMetaData must
 * match the column order of the named server table type. Deletes all use one shared key table type
 * of (Id, RepositoryId) pairs. A separate lookup resolves domain remark keys to their farm and
 * farm group.
 */
namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Company;
    using Microsoft.SqlServer.Server;

    /// <summary>
    /// Classe DAL des remarques, catégorie de remarques et liaisons fortes des référentiels (import).
    /// </summary>
    internal static class ImportRepositoryRemarkDal
    {
        #region Repository Remarks

        /// <summary>
        /// Récupère les remarques du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <returns>Le résultat de l'opération.</returns>
        /// <remarks>L'utilisation de <see cref="PODataAccessSession"/> permet d'avoir si besoin plus d'informations sur les erreurs survenues durant la récupération et d'éviter de lancer une exception.</remarks>
        internal static BusinessResult<List<ImportRepositoryRemark>> LoadRepositoryRemarks(Guid repositoryId)
        {
            // The list is created before the session opens, so a caller gets an empty list rather
            // than null when the read fails or finds no rows.
            var result = new BusinessResult<List<ImportRepositoryRemark>>();
            result.Value = new List<ImportRepositoryRemark>();
            // Passing result ties the session to this operation's outcome. The IsSuccess checks
            // below are how the method learns whether the command ran.
            using (var session = new PODataAccessSession(result))
            {
                // Only rows of the given repository are read. The RepositoryId column is selected,
                // but CreateRepositoryRemark does not copy it onto the object, so callers must
                // track the repository themselves.
                using (var command = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.RepositoryRemarksCategoryId, r.Code, r.NameResourceId, r.Kind
                        , r.ConceptKind, r.SubConceptKind, r.FormatText, r.MinValue, r.MaxValue
                    FROM PO.RepositoryRemark r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    command.SetParam("repositoryId", repositoryId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // If executing the reader failed, no row is read and result.Value stays
                        // the empty list, with the failure carried by result.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateRepositoryRemark(dataReader));
                            }
                        }
                    }
                }

                // Unlike the write methods, this load calls Complete whether or not the read
                // succeeded, because a read changes no data.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Enregistre les valeurs de remarques du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarks">Les remarques à ajouter.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult AddRepositoryRemarks(Guid repositoryId, List<ImportRepositoryRemark> remarks)
        {
            // Inserts one row per remark in the list. The RepositoryId of every row comes from the
            // repositoryId argument, not from the remark objects.
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // The INSERT ... SELECT names its columns on both sides. The table type's column
                // order therefore only has to match the SqlMetaData built by
                // CreateRepositoryRemarksSqlParameter, not this statement.
                using (var command = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryRemark(RepositoryId, Id, RepositoryRemarksCategoryId, Code, NameResourceId
                        , Kind, ConceptKind, SubConceptKind, FormatText, MinValue, MaxValue)
                    SELECT t.RepositoryId, t.Id, t.RepositoryRemarksCategoryId, t.Code, t.NameResourceId
                        , t.Kind, t.ConceptKind, t.SubConceptKind, t.FormatText, t.MinValue, t.MaxValue
                        FROM @table t "))
                {
                    // The helper turns "table" into "@table", the name the batch refers to. With a
                    // null or empty list the parameter value is null, the SELECT yields no rows,
                    // and nothing is inserted.
                    command.Parameters.Add(CreateRepositoryRemarksSqlParameter(repositoryId, remarks, "table"));

                    // The outcome of this call is read from result.IsSuccess just below, not from
                    // a return value or a local exception handler.
                    command.ExecuteNonQuery();
                }

                // Complete is reached only on success, so a failed insert leaves the session
                // uncompleted and the caller sees the error on the returned result.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les valeurs de remarques du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarks">Les remarques à modifier.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult UpdateRepositoryRemarks(Guid repositoryId, List<ImportRepositoryRemark> remarks)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Only remarks whose (RepositoryId, Id) pair already exists are changed. Entries
                // with new ids match no row and are skipped without error, so new remarks must go
                // through AddRepositoryRemarks. Every listed column is overwritten, with null
                // where the remark has no category, minimum or maximum.
                using (var command = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.NameResourceId = t.NameResourceId
                            , r.RepositoryRemarksCategoryId = t.RepositoryRemarksCategoryId
                            , r.Kind = t.Kind
                            , r.ConceptKind = t.ConceptKind
                            , r.SubConceptKind = t.SubConceptKind
                            , r.FormatText = t.FormatText
                            , r.MinValue = t.MinValue
                            , r.MaxValue = t.MaxValue
                    FROM PO.RepositoryRemark r
                        INNER JOIN @table t
                            ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // This uses the same builder as the insert, so inserts and updates send
                    // identical row shapes.
                    command.Parameters.Add(CreateRepositoryRemarksSqlParameter(repositoryId, remarks, "table"));

                    command.ExecuteNonQuery();
                }

                // As with the insert, the session is completed only when the update ran
                // successfully.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime les remarques du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarkIds">Les ID des remarques à supprimer.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult DeleteRepositoryRemarks(Guid repositoryId, IEnumerable<Guid> remarkIds)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // The batch runs three DELETEs in order. It first removes repository-to-repository
                // links that have the remark at either end, then concept links from the remark,
                // then the remark rows themselves. Removing the link rows first leaves no link
                // pointing at a remark that no longer exists. The OR join matches a link whichever
                // end holds the remark.
                using (var command = session.CreateSqlCommand(@"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE r
                FROM PO.RepositoryRemark r
                    INNER JOIN @table t 
                        ON r.RepositoryId = t.RepositoryId
                        AND r.Id = t.Id "))
                {
                    // Delete keys are (Id, RepositoryId) pairs built with the shared key table
                    // type. Every pair carries repositoryId, so only remarks of this repository
                    // can match.
                    command.Parameters.Add(CreateTableIdSqlParameter(repositoryId, remarkIds, "table"));

                    command.ExecuteNonQuery();
                }

                // Complete runs only when all three DELETEs succeeded. The link and remark
                // deletions therefore stand or fall with the same session.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the current import definition of linked remarks onto the domain PO.Remark rows
        /// they are strongly linked to, matched by DomainId and the domain concept Id. Only Code,
        /// Name, the three kinds, FormatText and the bounds are overwritten; other domain columns
        /// keep their values. A link whose repository remark is absent from repository.Remarks adds
        /// no row. The returned result is successful only if the update ran without error.
        /// </summary>
        internal static BusinessResult UpdateRemarkStrongLinks(ImportRepositoryRemarkLoaded repository, List<ImportRepositoryConceptLink> strongLinks, Dictionary<Guid, string> names)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // The join uses DomainId plus Id, the two columns CreateRemarksSqlParameter fills
                // from each link. A domain remark is touched only when some link names it.
                using (var command = session.CreateSqlCommand(@"
                    UPDATE r
                    SET   r.Code = t.Code
                        , r.Name = t.Name
                        , r.Kind = t.Kind
                        , r.ConceptKind = t.ConceptKind
                        , r.SubConceptKind = t.SubConceptKind
                        , r.FormatText = t.FormatText
                        , r.MinValue = t.MinValue
                        , r.MaxValue = t.MaxValue
                    FROM PO.Remark r
                        INNER JOIN @table t
                            ON t.DomainId = r.DomainId AND t.Id = r.Id "))
                {
                    // Name comes from names, keyed by the domain concept id. If a concept has no
                    // entry, its Name cell stays null and the update writes null into r.Name.
                    command.Parameters.Add(CreateRemarksSqlParameter(strongLinks, repository, names, "table"));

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
        /// Crée une valeur remarque à partir des données de la base de données.
        /// </summary>
        /// <param name="dataReader">Contient les données de la base de données.</param>
        /// <returns>La remarque.</returns>
        private static ImportRepositoryRemark CreateRepositoryRemark(DataAccessReaderResult dataReader)
        {
            // Kind and ConceptKind are always parsed, so those columns must hold a code the enum
            // helper recognises.
            ImportRepositoryRemark repositoryRemark = new ImportRepositoryRemark();

            repositoryRemark.Id = dataReader.GetGuidValue("Id");
            repositoryRemark.Code = dataReader.GetStringValue("Code");
            repositoryRemark.NameResourceId = dataReader.GetStringValue("NameResourceId");
            // A remark may have no category, hence the nullable read.
            repositoryRemark.RemarksCategoryId = dataReader.GetNullableValue<Guid>("RepositoryRemarksCategoryId");
            repositoryRemark.Kind = EnumHelper.GetValueOfEnum<RemarkKind>(dataReader.GetStringValue("Kind"));
            repositoryRemark.ConceptKind = EnumHelper.GetValueOfEnum<RemarkConceptKind>(dataReader.GetStringValue("ConceptKind"));
            string subConceptKindDataValue = dataReader.GetStringValue("SubConceptKind");
            // SubConceptKind is optional. When the stored value is null or empty, the property
            // keeps its default instead of being parsed.
            if (!string.IsNullOrEmpty(subConceptKindDataValue)) repositoryRemark.SubConceptKind = EnumHelper.GetValueOfEnum<RemarkSubConceptKind>(subConceptKindDataValue);
            repositoryRemark.FormatText = dataReader.GetStringValue("FormatText");
            // MinValue and MaxValue stay null when the column is null. The writer later leaves
            // such cells unset, so a null bound survives a load-and-save round trip.
            repositoryRemark.MinValue = dataReader.GetNullableValue<decimal>("MinValue");
            repositoryRemark.MaxValue = dataReader.GetNullableValue<decimal>("MaxValue");

            return repositoryRemark;
        }

        /// <summary>
        /// Crée un paramètre sql contenant les identifiants des éléments passés en paramètre.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="ids">Les identifiants.</param>
        /// <param name="parameterName">Le nom du paramètre sql.</param>
        /// <returns>Le <see cref="SqlParameter"/>.</returns>
        private static SqlParameter CreateTableIdSqlParameter(Guid repositoryId, IEnumerable<Guid> ids, string parameterName)
        {
            // The name is accepted with or without a leading @: "table" becomes "@table", and
            // "@table" is left as is. The case-insensitive comparison makes no difference for the
            // @ character.
            string parameterName2 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterName2 = "@" + parameterName;
            }

            // Structured marks a table-valued parameter. TypeName must name a table type that
            // exists on the server, here the shared concept key type used by every delete in this
            // class.
            SqlParameter sqlParameter = new SqlParameter(parameterName2, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableRepositoryConceptKey]";
            // ADO.NET rejects an enumeration of SqlDataRecord that contains no records, so null is
            // sent instead. The server then sees an empty table, and the DELETE batch touches
            // nothing.
            if (!ids.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();

                // Unlike the other builders, Id comes before RepositoryId here. Table-valued
                // parameter columns are matched by position, so this order must follow the server
                // type definition; the SQL itself refers to the columns by name.
                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("RepositoryId", System.Data.SqlDbType.UniqueIdentifier)
                };

                // Each id becomes one row paired with the same repositoryId. Duplicate ids produce
                // duplicate rows, and a DELETE with a join still removes each matching target row
                // once.
                foreach (Guid id in ids)
                {
                    SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);

                    sqlDataRecord.SetGuid(0, id);
                    sqlDataRecord.SetGuid(1, repositoryId);

                    sqlDataRecords.Add(sqlDataRecord);
                }

                // The list is enumerated when the command executes, not here. The records built
                // above are only read at that point.
                sqlParameter.Value = sqlDataRecords;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

        /// <summary>
        /// Crée un paramètre SQL contenant les nomenclatures de remarques des référentiels.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarks">Les remarques.</param>
        /// <param name="parameterName">Le nom du paramètre sql.</param>
        /// <returns>Le <see cref="SqlParameter"/>.</returns>
        private static SqlParameter CreateRepositoryRemarksSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryRemark> remarks, string parameterName)
        {
            string parameterName2 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterName2 = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterName2, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            // Rows are shaped for the repository remark table type. Its eleven columns must line
            // up by position with the metadata below.
            sqlParameter.TypeName = "[PO].[TypeTableRepositoryRemark]";
            if (!remarks.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();

                // The metadata fixes the limits of each cell: Code up to 10 characters,
                // NameResourceId 100, FormatText 20, and one character for each kind code.
                // MinValue and MaxValue are decimal with precision 19 and scale 4.
                // RepositoryRemarksCategoryId sits at position 2 here, whereas the category
                // builder has no such column.
                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("RepositoryId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("RepositoryRemarksCategoryId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("NameResourceId", System.Data.SqlDbType.VarChar, 100)
                    , new SqlMetaData("Code", System.Data.SqlDbType.NVarChar, 10)
                    , new SqlMetaData("Kind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("ConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("SubConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("FormatText", System.Data.SqlDbType.NVarChar, 20)
                    , new SqlMetaData("MinValue", System.Data.SqlDbType.Decimal, 19, 4)
                    , new SqlMetaData("MaxValue", System.Data.SqlDbType.Decimal, 19, 4)
                };

                // Every remark yields exactly one row. No filtering or deduplication happens here,
                // so duplicate ids reach the INSERT or UPDATE as duplicate rows.
                foreach (ImportRepositoryRemark remark in remarks)
                {
                    SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);

                    // RepositoryId comes from the argument for every row, so all rows target the
                    // repository being written whatever the remark objects hold.
                    sqlDataRecord.SetGuid(0, repositoryId);
                    sqlDataRecord.SetGuid(1, remark.Id);
                    // The category, MinValue and MaxValue are set only when present. A skipped
                    // setter leaves that cell null in the new record, so the database receives
                    // NULL.
                    if (remark.RemarksCategoryId.HasValue) sqlDataRecord.SetGuid(2, remark.RemarksCategoryId.Value);
                    sqlDataRecord.SetString(3, remark.NameResourceId);
                    sqlDataRecord.SetString(4, remark.Code);
                    // Enum values are written as their data codes through EnumHelper.GetDataValue,
                    // the same form CreateRepositoryRemark parses back with GetValueOfEnum.
                    sqlDataRecord.SetString(5, EnumHelper.GetDataValue(remark.Kind));
                    sqlDataRecord.SetString(6, EnumHelper.GetDataValue(remark.ConceptKind));
                    sqlDataRecord.SetString(7, EnumHelper.GetDataValue(remark.SubConceptKind));
                    sqlDataRecord.SetString(8, remark.FormatText);
                    if (remark.MinValue.HasValue) sqlDataRecord.SetDecimal(9, remark.MinValue.Value);
                    if (remark.MaxValue.HasValue) sqlDataRecord.SetDecimal(10, remark.MaxValue.Value);

                    sqlDataRecords.Add(sqlDataRecord);
                }

                sqlParameter.Value = sqlDataRecords;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

        /// <summary>
        /// Crée un paramètre SQL contenant les nomenclatures de remarques du domaine lié au référentiel.
        /// </summary>
        /// <param name="links">Les liens entre le référentiel et le domaine.</param>
        /// <param name="repository">Le référentiel.</param>
        /// <param name="names">Dictionnaire contenant le nom à utiliser pour chaque ImportRepositoryRemark.</param>
        /// <param name="parameterName">Le nom du paramètre sql.</param>
        /// <returns>Le <see cref="SqlParameter"/>.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static SqlParameter CreateRemarksSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryRemarkLoaded repository, Dictionary<Guid, string> names, string parameterName)
        {
            string parameterName2 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterName2 = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterName2, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            // Rows are shaped for the domain remark table type, sixteen columns matched by
            // position. The UPDATE in UpdateRemarkStrongLinks reads DomainId, Id and the copied
            // definition columns from it.
            sqlParameter.TypeName = "[PO].[TypeTableRemark]";
            // With no links at all, the parameter is null and the update matches nothing.
            if (!links.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();

                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", System.Data.SqlDbType.Int)
                    , new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("FarmId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("RemarksCategoryId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("Code", System.Data.SqlDbType.NVarChar, 10)
                    , new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 100)
                    , new SqlMetaData("Kind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("ConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("SubConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("FormatText", System.Data.SqlDbType.NVarChar, 20)
                    , new SqlMetaData("MinValue", System.Data.SqlDbType.Decimal, 19, 4)
                    , new SqlMetaData("MaxValue", System.Data.SqlDbType.Decimal, 19, 4)
                    , new SqlMetaData("IsPreviewed", System.Data.SqlDbType.Bit)
                    , new SqlMetaData("PreviewOrder", System.Data.SqlDbType.Int)
                    , new SqlMetaData("Visible", System.Data.SqlDbType.Bit)
                    , new SqlMetaData("Alert", System.Data.SqlDbType.Char, 1)
                };

                // For each link, the repository remark is found by a linear search of
                // repository.Remarks on RepositoryConceptId, so the cost grows with links times
                // remarks. A link whose repository remark is missing is skipped without error.
                foreach (ImportRepositoryConceptLink link in links)
                {
                    var remark = repository.Remarks.FirstOrDefault(item => item.Id.IsEqual(link.RepositoryConceptId));
                    if (remark != null)
                    {
                        SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);

                        // The row key is the domain side of the link: link.DomainId and
                        // link.ConceptId, not the repository remark id. FarmId is filled with
                        // Guid.Empty.
                        sqlDataRecord.SetInt32(0, link.DomainId);
                        sqlDataRecord.SetGuid(1, link.ConceptId);
                        sqlDataRecord.SetGuid(2, Guid.Empty);
                        // Position 3, RemarksCategoryId, is never set, so it stays null in every
                        // row. The definition fields come from the repository remark, while Name
                        // comes from names.
                        sqlDataRecord.SetString(4, remark.Code);
                        if (names.ContainsKey(link.ConceptId)) sqlDataRecord.SetString(5, names[link.ConceptId]);
                        sqlDataRecord.SetString(6, EnumHelper.GetDataValue(remark.Kind));
                        sqlDataRecord.SetString(7, EnumHelper.GetDataValue(remark.ConceptKind));
                        sqlDataRecord.SetString(8, EnumHelper.GetDataValue(remark.SubConceptKind));
                        sqlDataRecord.SetString(9, remark.FormatText);
                        if (remark.MinValue.HasValue) sqlDataRecord.SetDecimal(10, remark.MinValue.Value);
                        if (remark.MaxValue.HasValue) sqlDataRecord.SetDecimal(11, remark.MaxValue.Value);
                        // IsPreviewed and Visible are set to false, while PreviewOrder and Alert
                        // are left null.
                        sqlDataRecord.SetBoolean(12, false);
                        sqlDataRecord.SetBoolean(14, false);

                        sqlDataRecords.Add(sqlDataRecord);
                    }
                }

                // Links may exist without any of them matching a repository remark. The record
                // list is then empty, and null is sent because an empty list cannot be sent. For
                // example, two links whose RepositoryConceptId values are absent from
                // repository.Remarks give zero rows, a null value, and an update that changes
                // nothing.
                sqlParameter.Value = sqlDataRecords.IsNullOrEmpty() ? null : sqlDataRecords;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

        #endregion Repository Remarks

        #region Repository Categories

        /// <summary>
        /// Récupère les catégories de remarque du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <returns>Le résultat de l'opération.</returns>
        /// <remarks>L'utilisation de <see cref="PODataAccessSession"/> permet d'avoir si besoin plus d'informations sur les erreurs survenues durant la récupération et d'éviter de lancer une exception.</remarks>
        internal static BusinessResult<List<ImportRepositoryRemarksCategory>> LoadRepositoryRemarksCategories(Guid repositoryId)
        {
            // As for remarks, the list exists up front, so a failed read returns an empty list
            // rather than null.
            var result = new BusinessResult<List<ImportRepositoryRemarksCategory>>();
            result.Value = new List<ImportRepositoryRemarksCategory>();

            using (var session = new PODataAccessSession(result))
            {
                // The RepositoryId column is selected, but CreateRepositoryRemarksCategory does
                // not copy it onto the category.
                using (var command = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.Id, r.Code, r.NameResourceId, r.Kind
                        , r.ConceptKind, r.SubConceptKind, r.FormatText, r.Operator, r.ControlField
                    FROM PO.RepositoryRemarksCategory r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    command.SetParam("repositoryId", repositoryId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // When the read failed, no row is consumed and the failure travels back on
                        // result.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateRepositoryRemarksCategory(dataReader));
                            }
                        }
                    }
                }

                // Like the other loads, this completes the session even after a failed read.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Enregistre les valeurs de catégories de remarques du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarksCategories">Les catégories de remarques à ajouter.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult AddRepositoryRemarksCategories(Guid repositoryId, List<ImportRepositoryRemarksCategory> remarksCategories)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Inserts one category per list entry, with RepositoryId taken from the argument.
                // The columns are named on both sides of INSERT ... SELECT.
                using (var command = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryRemarksCategory(RepositoryId, Id, Code, NameResourceId, Kind
                        , ConceptKind, SubConceptKind, FormatText, Operator, ControlField)
                    SELECT t.RepositoryId, t.Id, t.Code, t.NameResourceId, t.Kind
                        , t.ConceptKind, t.SubConceptKind, t.FormatText, t.Operator, t.ControlField
                        FROM @table t "))
                {
                    // A null or empty list yields a null parameter value, so nothing is inserted.
                    command.Parameters.Add(CreateRepositoryRemarksCategoriesSqlParameter(repositoryId, remarksCategories, "table"));

                    command.ExecuteNonQuery();
                }

                // The session is completed only when the insert succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les valeurs de catégories de remarques du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarksCategories">Les catégories de remarques à modifier.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult UpdateRepositoryRemarksCategories(Guid repositoryId, List<ImportRepositoryRemarksCategory> remarksCategories)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Only categories already present under (RepositoryId, Id) are changed. Operator
                // and ControlField are overwritten too and become null when the category has none.
                // Categories with new ids are skipped without error.
                using (var command = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.NameResourceId = t.NameResourceId
                            , r.Kind = t.Kind
                            , r.ConceptKind = t.ConceptKind
                            , r.SubConceptKind = t.SubConceptKind
                            , r.FormatText = t.FormatText
                            , r.Operator = t.Operator
                            , r.ControlField = t.ControlField
                        FROM PO.RepositoryRemarksCategory r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id "))
                {
                    // This shares the insert's builder, so both statements receive the same
                    // ten-column rows.
                    command.Parameters.Add(CreateRepositoryRemarksCategoriesSqlParameter(repositoryId, remarksCategories, "table"));

                    command.ExecuteNonQuery();
                }

                // Complete is reached only on success, as for the other writes.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime les catégories de remarques du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarksCategoryIds">Les ID des catégories de remarques à supprimer.</param>
        /// <returns>Le résultat de l'opération.</returns>
        /// <remarks>Les catégories de remarques doivent être supprimées avec les remarques au préalable.</remarks>
        internal static BusinessResult DeleteRepositoryRemarksCategories(Guid repositoryId, IEnumerable<Guid> remarksCategoryIds)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // This follows the same three-step order as remark deletion: repository links at
                // either end, then concept links, then the category rows. The join uses the same
                // (Id, RepositoryId) key type.
                using (var command = session.CreateSqlCommand(@"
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
                FROM PO.RepositoryRemarksCategory c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // The key rows all carry repositoryId, so only categories of this repository
                    // can be removed.
                    command.Parameters.Add(CreateTableIdSqlParameter(repositoryId, remarksCategoryIds, "table"));

                    command.ExecuteNonQuery();
                }

                // All three deletions belong to one session, which is completed only when the
                // batch succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Copies linked category definitions onto domain PO.RemarksCategory rows matched by
        /// DomainId and the domain concept Id. It overwrites Code, Name, the three kinds,
        /// FormatText, Operator and ControlField. Categories are looked up in
        /// repository.RemarksCategories, and links with no matching category add no row.
        /// </summary>
        internal static BusinessResult UpdateRemarksCategoryStrongLinks(ImportRepositoryRemarkLoaded repository, List<ImportRepositoryConceptLink> strongLinks, Dictionary<Guid, string> names)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // The join keys DomainId and Id are the two columns
                // CreateRemarksCategoriesSqlParameter fills from each link, so only named domain
                // categories change.
                using (var command = session.CreateSqlCommand(@"
                    UPDATE r
                    SET   r.Code = t.Code
                        , r.Name = t.Name
                        , r.Kind = t.Kind
                        , r.ConceptKind = t.ConceptKind
                        , r.SubConceptKind = t.SubConceptKind
                        , r.FormatText = t.FormatText
                        , r.Operator = t.Operator
                        , r.ControlField = t.ControlField
                    FROM PO.RemarksCategory r
                        INNER JOIN @table t
                            ON t.DomainId = r.DomainId AND t.Id = r.Id "))
                {
                    // Name cells come from names, keyed by the domain concept id, and stay null
                    // when a concept has no entry, which writes null into r.Name.
                    command.Parameters.Add(CreateRemarksCategoriesSqlParameter(strongLinks, repository, names, "table"));

                    command.ExecuteNonQuery();
                }

                // The session is completed only when the update ran successfully.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée une valeur catégorie de remarques à partir des données de la base de données.
        /// </summary>
        /// <param name="dataReader">Contient les données de la base de données.</param>
        /// <returns>La catégorie de remarques.</returns>
        private static ImportRepositoryRemarksCategory CreateRepositoryRemarksCategory(DataAccessReaderResult dataReader)
        {
            ImportRepositoryRemarksCategory repositoryRemarksCategory = new ImportRepositoryRemarksCategory();

            repositoryRemarksCategory.Id = dataReader.GetGuidValue("Id");
            repositoryRemarksCategory.Code = dataReader.GetStringValue("Code");
            repositoryRemarksCategory.NameResourceId = dataReader.GetStringValue("NameResourceId");
            repositoryRemarksCategory.Kind = EnumHelper.GetValueOfEnum<RemarkKind>(dataReader.GetStringValue("Kind"));
            repositoryRemarksCategory.ConceptKind = EnumHelper.GetValueOfEnum<RemarkConceptKind>(dataReader.GetStringValue("ConceptKind"));
            // SubConceptKind, Operator and ControlField are optional. Each is parsed only when its
            // column holds a non-empty string; otherwise the property keeps its default. Kind and
            // ConceptKind are parsed unconditionally.
            string subConceptKindDataValue = dataReader.GetStringValue("SubConceptKind");
            if (!string.IsNullOrEmpty(subConceptKindDataValue)) repositoryRemarksCategory.SubConceptKind = EnumHelper.GetValueOfEnum<RemarkSubConceptKind>(subConceptKindDataValue);
            repositoryRemarksCategory.FormatText = dataReader.GetStringValue("FormatText");
            string operatorDataValue = dataReader.GetStringValue("Operator");
            if (!string.IsNullOrEmpty(operatorDataValue)) repositoryRemarksCategory.Operator = EnumHelper.GetValueOfEnum<CompareOperator>(operatorDataValue);
            string controlFieldDataValue = dataReader.GetStringValue("ControlField");
            if (!string.IsNullOrEmpty(controlFieldDataValue)) repositoryRemarksCategory.ControlField = EnumHelper.GetValueOfEnum<RemarksCategoryControlField>(controlFieldDataValue);

            return repositoryRemarksCategory;
        }

        /// <summary>
        /// Crée un paramètre SQL contenant les nomenclatures de catégories de remarques des référentiels.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarksCategories">Les catégories de remarques.</param>
        /// <param name="parameterName">Le nom du paramètre sql.</param>
        /// <returns>Le <see cref="SqlParameter"/>.</returns>
        private static SqlParameter CreateRepositoryRemarksCategoriesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryRemarksCategory> remarksCategories, string parameterName)
        {
            string parameterName2 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterName2 = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterName2, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            // There are ten columns, matched by position to the server type. Operator is an int
            // column, while the other enum fields are one-character codes.
            sqlParameter.TypeName = "[PO].[TypeTableRepositoryRemarksCategory]";
            if (!remarksCategories.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();

                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("RepositoryId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("NameResourceId", System.Data.SqlDbType.VarChar, 100)
                    , new SqlMetaData("Code", System.Data.SqlDbType.NVarChar, 10)
                    , new SqlMetaData("Kind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("ConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("SubConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("FormatText", System.Data.SqlDbType.NVarChar, 20)
                    , new SqlMetaData("Operator", System.Data.SqlDbType.Int)
                    , new SqlMetaData("ControlField", System.Data.SqlDbType.Char, 1)
                };

                // Each category yields one row keyed by the repositoryId argument and the
                // category's own Id, with no filtering.
                foreach (ImportRepositoryRemarksCategory remarksCategory in remarksCategories)
                {
                    SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);

                    sqlDataRecord.SetGuid(0, repositoryId);
                    sqlDataRecord.SetGuid(1, remarksCategory.Id);
                    sqlDataRecord.SetString(2, remarksCategory.NameResourceId);
                    sqlDataRecord.SetString(3, remarksCategory.Code);
                    sqlDataRecord.SetString(4, EnumHelper.GetDataValue(remarksCategory.Kind));
                    sqlDataRecord.SetString(5, EnumHelper.GetDataValue(remarksCategory.ConceptKind));
                    sqlDataRecord.SetString(6, EnumHelper.GetDataValue(remarksCategory.SubConceptKind));
                    sqlDataRecord.SetString(7, remarksCategory.FormatText);
                    // Operator is set, as its numeric value, only when the category has one.
                    // ControlField is set, as its data code, only when present. Otherwise those
                    // cells stay null.
                    if (remarksCategory.Operator != null)
                        sqlDataRecord.SetInt32(8, EnumHelper.GetNumericValue(remarksCategory.Operator.Value).Value);
                    if (remarksCategory.ControlField != null)
                        sqlDataRecord.SetString(9, EnumHelper.GetDataValue(remarksCategory.ControlField.Value));

                    sqlDataRecords.Add(sqlDataRecord);
                }

                sqlParameter.Value = sqlDataRecords;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

        /// <summary>
        /// Crée un paramètre SQL contenant les nomenclatures de catégories de remarques du domaine lié au référentiel.
        /// </summary>
        /// <param name="links">Les liens entre le référentiel et le domaine.</param>
        /// <param name="repository">Le référentiel.</param>
        /// <param name="names">Dictionnaire contenant le nom à utiliser pour chaque ImportRepositoryRemarksCategory.</param>
        /// <param name="parameterName">Le nom du paramètre sql.</param>
        /// <returns>Le <see cref="SqlParameter"/>.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static SqlParameter CreateRemarksCategoriesSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryRemarkLoaded repository, Dictionary<Guid, string> names, string parameterName)
        {
            string parameterName2 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterName2 = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterName2, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            // Rows are shaped for the domain category table type, fifteen columns matched by
            // position.
            sqlParameter.TypeName = "[PO].[TypeTableRemarksCategory]";
            // With no links, the value is null and the update matches nothing.
            if (!links.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();

                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", System.Data.SqlDbType.Int)
                    , new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("FarmId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("Code", System.Data.SqlDbType.NVarChar, 10)
                    , new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 100)
                    , new SqlMetaData("Kind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("ConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("SubConceptKind", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("FormatText", System.Data.SqlDbType.NVarChar, 20)
                    , new SqlMetaData("IsPreviewed", System.Data.SqlDbType.Bit)
                    , new SqlMetaData("PreviewOrder", System.Data.SqlDbType.Int)
                    , new SqlMetaData("Visible", System.Data.SqlDbType.Bit)
                    , new SqlMetaData("Operator", System.Data.SqlDbType.Int)
                    , new SqlMetaData("ControlField", System.Data.SqlDbType.Char, 1)
                    , new SqlMetaData("WithSum", System.Data.SqlDbType.Bit)
                };

                // Each link triggers a linear search of repository.RemarksCategories on
                // RepositoryConceptId. Links without a matching category are skipped without
                // error.
                foreach (ImportRepositoryConceptLink link in links)
                {
                    var remarksCategory = repository.RemarksCategories.FirstOrDefault(item => item.Id.IsEqual(link.RepositoryConceptId));
                    if (remarksCategory != null)
                    {
                        SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);

                        // The key is the domain side of the link: DomainId and the domain concept
                        // id. FarmId is Guid.Empty.
                        sqlDataRecord.SetInt32(0, link.DomainId);
                        sqlDataRecord.SetGuid(1, link.ConceptId);
                        sqlDataRecord.SetGuid(2, Guid.Empty);
                        sqlDataRecord.SetString(3, remarksCategory.Code);
                        if (names.ContainsKey(link.ConceptId)) sqlDataRecord.SetString(4, names[link.ConceptId]);
                        sqlDataRecord.SetString(5, EnumHelper.GetDataValue(remarksCategory.Kind));
                        sqlDataRecord.SetString(6, EnumHelper.GetDataValue(remarksCategory.ConceptKind));
                        sqlDataRecord.SetString(7, EnumHelper.GetDataValue(remarksCategory.SubConceptKind));
                        sqlDataRecord.SetString(8, remarksCategory.FormatText);
                        // IsPreviewed and Visible are set to false, while PreviewOrder and WithSum
                        // stay null.
                        sqlDataRecord.SetBoolean(9, false);
                        sqlDataRecord.SetBoolean(11, false);
                        // Operator goes in as its numeric value and ControlField as its data code,
                        // each only when the category has it.
                        if (remarksCategory.Operator != null)
                            sqlDataRecord.SetInt32(12, EnumHelper.GetNumericValue(remarksCategory.Operator.Value).Value);
                        if (remarksCategory.ControlField != null)
                            sqlDataRecord.SetString(13, EnumHelper.GetDataValue(remarksCategory.ControlField.Value));

                        sqlDataRecords.Add(sqlDataRecord);
                    }
                }

                // Null replaces an empty list when no link found its category, so the update then
                // changes no row.
                sqlParameter.Value = sqlDataRecords.IsNullOrEmpty() ? null : sqlDataRecords;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }

        #endregion Repository Categories

        #region RepositoryRemarkListValue

        /// <summary>
        /// Récupère les valeurs de remarques de type liste du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <returns>Le résultat de l'opération.</returns>
        /// <remarks>L'utilisation de <see cref="PODataAccessSession"/> permet d'avoir si besoin plus d'informations sur les erreurs survenues durant la récupération et d'éviter de lancer une exception.</remarks>
        internal static BusinessResult<List<ImportRepositoryRemarkListValue>> LoadRepositoryRemarkListValues(Guid repositoryId)
        {
            // The list is created first so that callers always get a list back, even after a
            // failed read.
            var result = new BusinessResult<List<ImportRepositoryRemarkListValue>>();
            result.Value = new List<ImportRepositoryRemarkListValue>();
            using (var session = new PODataAccessSession(result))
            {
                // Reads every list value of the repository across all of its remarks.
                // RepositoryRemarkId links each value to the remark it belongs to.
                using (var command = session.CreateSqlCommand(@"
                    SELECT r.RepositoryId, r.RepositoryRemarkId, r.Id, r.ValueResourceId, r.Sort
                    FROM PO.RepositoryRemarkListValue r
                    WHERE r.RepositoryId = @repositoryId "))
                {
                    command.SetParam("repositoryId", repositoryId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only when the command succeeded; otherwise the empty list
                        // is returned with the error on result.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateRepositoryRemarkListValue(dataReader));
                            }
                        }
                    }
                }

                // As with the other loads, the session is completed without checking the outcome.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Enregistre les valeurs de remarques de type liste du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarkListValues">Les remarques de type liste à ajouter.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult AddRepositoryRemarkListValues(Guid repositoryId, List<ImportRepositoryRemarkListValue> remarkListValues)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Each row carries RepositoryId from the argument, the owning remark id, its own
                // id, the value resource id and Sort.
                using (var command = session.CreateSqlCommand(@"
                    INSERT INTO PO.RepositoryRemarkListValue(RepositoryId, RepositoryRemarkId, Id, ValueResourceId, Sort)
                    SELECT t.RepositoryId, t.RepositoryRemarkId, t.Id, t.ValueResourceId, t.Sort
                        FROM @table t "))
                {
                    // A null or empty input list gives a null parameter, and the INSERT then adds
                    // no row.
                    command.Parameters.Add(CreateRepositoryRemarkListValuesSqlParameter(repositoryId, remarkListValues, "table"));

                    command.ExecuteNonQuery();
                }

                // Completion depends on result.IsSuccess, like every write here.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les valeurs de remarques de type liste du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarkListValues">Les remarques de type liste à modifier.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult UpdateRepositoryRemarkListValues(Guid repositoryId, List<ImportRepositoryRemarkListValue> remarkListValues)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // The match uses RepositoryId, RepositoryRemarkId and Id together, so an entry
                // naming a different owning remark matches no row and is not updated. Only
                // ValueResourceId and Sort change.
                using (var command = session.CreateSqlCommand(@"
                    UPDATE r
                        SET   r.ValueResourceId = t.ValueResourceId
                            , r.Sort = t.Sort
                        FROM PO.RepositoryRemarkListValue r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId 
                                    AND t.RepositoryRemarkId = r.RepositoryRemarkId 
                                    AND t.Id = r.Id "))
                {
                    // This shares the insert's builder, so the row shape is the same for both
                    // statements.
                    command.Parameters.Add(CreateRepositoryRemarkListValuesSqlParameter(repositoryId, remarkListValues, "table"));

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
        /// Supprime les remarques de type liste du référentiel.
        /// </summary>
        /// <param name="repositoryId">L'ID du référentiel.</param>
        /// <param name="remarkListValueIds">Les ID des remarques de type liste à supprimer.</param>
        /// <returns>Le résultat de l'opération.</returns>
        internal static BusinessResult DeleteRepositoryRemarkListValues(Guid repositoryId, IEnumerable<Guid> remarkListValueIds)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                // Unlike remarks and categories, list values have no link rows cleared first. The
                // join uses RepositoryId and Id only, so a value is deleted whichever remark owns
                // it.
                using (var command = session.CreateSqlCommand(@"
                DELETE c
                FROM PO.RepositoryRemarkListValue c
                    INNER JOIN @table t 
                        ON c.RepositoryId = t.RepositoryId
                        AND c.Id = t.Id "))
                {
                    // This reuses the (Id, RepositoryId) key type. RepositoryRemarkId plays no
                    // part in deletion.
                    command.Parameters.Add(CreateTableIdSqlParameter(repositoryId, remarkListValueIds, "table"));

                    command.ExecuteNonQuery();
                }

                // The session is completed only when the delete succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée une valeur remarque de type liste à partir des données de la base de données.
        /// </summary>
        /// <param name="dataReader">Contient les données de la base de données.</param>
        /// <returns>La remarque.</returns>
        private static ImportRepositoryRemarkListValue CreateRepositoryRemarkListValue(DataAccessReaderResult dataReader)
        {
            // Maps one row to a list value. Sort is read as a non-nullable int, and the
            // RepositoryId column is not copied onto the object.
            return new ImportRepositoryRemarkListValue()
            {
                Id = dataReader.GetGuidValue("Id"),
                RemarkId = dataReader.GetGuidValue("RepositoryRemarkId"),
                ValueResourceId = dataReader.GetStringValue("ValueResourceId"),
                Sort = dataReader.GetValue<int>("Sort")
            };
        }

        private static SqlParameter CreateRepositoryRemarkListValuesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryRemarkListValue> remarkListValues, string parameterName)
        {
            string parameterName2 = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterName2 = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(parameterName2, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableRepositoryRemarkListValue]";
            if (!remarkListValues.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();

                // Column order follows the server type by position: RepositoryId,
                // RepositoryRemarkId, Id, ValueResourceId, Sort.
                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("RepositoryId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("RepositoryRemarkId", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                    , new SqlMetaData("ValueResourceId", System.Data.SqlDbType.VarChar, 100)
                    , new SqlMetaData("Sort", System.Data.SqlDbType.Int)
                };

                foreach (ImportRepositoryRemarkListValue remarkListValue in remarkListValues)
                {
                    SqlDataRecord sqlDataRecord = new SqlDataRecord(metaData);

                    sqlDataRecord.SetGuid(0, repositoryId);
                    sqlDataRecord.SetGuid(1, remarkListValue.RemarkId);
                    sqlDataRecord.SetGuid(2, remarkListValue.Id);
                    sqlDataRecord.SetString(3, remarkListValue.ValueResourceId);
                    sqlDataRecord.SetInt32(4, remarkListValue.Sort);

                    sqlDataRecords.Add(sqlDataRecord);
                }

                sqlParameter.Value = sqlDataRecords;
            }
            else
            {
                sqlParameter.Value = null;
            }

            return sqlParameter;
        }
        #endregion RepositoryRemarkListValue

        /// <summary>
        /// Resolves domain remark keys to the farm and farm group that own each remark. Because of
        /// the inner joins, a key is returned only if its remark, farm and farm group all exist;
        /// unknown keys are simply absent. The output order is whatever the query yields, not the
        /// input order.
        /// </summary>
        internal static BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> conceptKeys)
        {
            var result = new BusinessResult<List<ImportUserConcept>>();
            result.Value = new List<ImportUserConcept>();

            using (var session = new PODataAccessSession(result))
            {
                // The remark join uses the table's DomainId and Value columns. The farm is found
                // through the remark's FarmId and the group through the farm's FarmGroupId, each
                // within the same domain.
                using (var command = session.CreateSqlCommand(@"
                    SELECT c.DomainId, c.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type as FarmGroupType
                    FROM @table t
                        INNER JOIN PO.Remark c
                            ON c.DomainId = t.DomainId AND c.Id = t.Value
                        INNER JOIN PO.Farm f
                            ON c.DomainId = f.DomainId AND c.FarmId = f.Id
                        INNER JOIN PO.FarmGroup fg
                            ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId ")) 
                {
                    // A ready-made domain and Guid table parameter is used here instead of a
                    // hand-built SqlDataRecord list. Each key adds one line of (DomainId,
                    // ConceptId), which the query reads as DomainId and Value.
                    var dataTableParameter = new Lanlavik.Progiciel.Data.SqlClient.DataAccessTableParameterDomainGuid("table");
                    foreach (ConceptKey conceptKey in conceptKeys)
                    {
                        dataTableParameter.AddLine(conceptKey.DomainId, conceptKey.ConceptId);
                    }
                    // The parameter is built only after every key has been added.
                    command.Parameters.Add(dataTableParameter.CreateSqlParameter());
                    using (DataAccessReaderResult dataReader = command.ExecuteReader()) 
                    {
                        // Rows are read only when execution succeeded; otherwise the empty list
                        // comes back with the error on result.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateUserConcept(dataReader));
                            }
                        }
                    }
                }
                // Complete is called regardless of success, as in the other loads.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps one joined row to an ImportUserConcept. FarmGroupType is read as an int and
        /// converted to the FarmGroupType enum through EnumHelper. Because it is internal, other
        /// classes in the assembly can call it on readers with the same column names.
        /// </summary>
        internal static ImportUserConcept CreateUserConcept(DataAccessReaderResult dataReader)
        {
            return new ImportUserConcept()
            {
                DomainId = dataReader.GetValue<int>("DomainId"),
                ConceptId = dataReader.GetGuidValue("Id"),
                FarmId = dataReader.GetGuidValue("FarmId"),
                FarmGroupId = dataReader.GetGuidValue("FarmGroupId"),
                FarmGroupKind = EnumHelper.GetValueOfEnum<FarmGroupType>(dataReader.GetValue<int>("FarmGroupType")),
            };
        }
    }
}
