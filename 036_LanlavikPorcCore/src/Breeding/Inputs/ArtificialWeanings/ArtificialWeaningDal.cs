/*
 * Reads and writes rows of the PO.ArtificialWeaning table for one domain and production unit
 * through parameterized SQL. Each public method creates a BusinessResult, opens a
 * PODataAccessSession that is handed that result, and runs a single command. The two list loaders
 * empty their list when the result reports failure and still call Complete. GetLastDate and the
 * write methods call Complete only when the result is a success. Bulk updates and deletes pass
 * their rows as table-valued parameters joined on DomainId and Id, so one statement covers the
 * whole list. CreateArtificialWeaning maps a reader row to an ArtificialWeaning, and
 * CreateTableArtificialWeaningsSqlParameter builds the structured rows used by the update.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using System.Data.SqlClient;
using Lanlavik.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// The class has no fields, so each call opens its own session and the methods can be called in
    /// any order.
    /// </summary>
    internal static class ArtificialWeaningDal
    {

        #region Select
        /// <summary>
        /// Méthode : Récupérer la liste des allaitements artificiels selon le filtre période
        /// </summary>
        /// <param name="domainId">Identification du domaine</param>
        /// <param name="productionUnitId">Identification du site</param>
        /// <param name="filter">Filtre période (non nullable)</param>
        /// <returns>BusinessResult de list de ArtificialWeaning résultat de la requête</returns>
        public static BusinessResult<List<ArtificialWeaning>> LoadArtificialWeanings(int domainId, Guid productionUnitId, FilterPeriodArtificialWeaning filter)
        {
            // Value is given an empty list before any database work, so callers get an empty list
            // rather than null when no row matches or the query fails.
            BusinessResult<List<ArtificialWeaning>> result = new BusinessResult<List<ArtificialWeaning>>();
            result.Value = new List<ArtificialWeaning>();
            // The session is given result, and the steps below read result.IsSuccess to decide
            // what to keep and whether to complete.
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // The command is created with empty text because the statement is assembled in
                // pieces below: the select list, then an optional join, then the WHERE clause.
                using (DataAccessCommand command = dataSession.CreateSqlCommand(string.Empty))
                {
                    command.CommandText =
                        @"
                            SELECT aw.Id, aw.NursingRobotId, aw.BatchId, aw.AdoptionDate, aw.WeaningDate, aw.Adopted, aw.Removed
                                , aw.Dead, aw.WeanedBy, aw.WeanedAverageAge, aw.WeanedTotalWeight
                            FROM PO.ArtificialWeaning aw ";
                    // The robot join is added only when a filter carries robot ids, and with no
                    // ids every robot of the site is returned. For example, a filter with two
                    // robot ids keeps only rows whose NursingRobotId is one of the two and whose
                    // DomainId equals the domainId stored with each id.
                    if (filter != null && !filter.NursingRobotIds.IsNullOrEmpty())
                    {
                        // The join has to sit between FROM and WHERE, which is why it is appended
                        // before the WHERE text below.
                        command.CommandText += " INNER JOIN @tableIds t ON aw.DomainId = t.DomainId And aw.NursingRobotId = t.Id ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.NursingRobotIds, "tableIds"));
                    }
                    // Each optional criterion is written as "@p IS NULL OR ...", so a null
                    // parameter turns that criterion off within the same statement. Both date
                    // bounds are inclusive, and the newest weaning comes first.
                    command.CommandText +=
                        @" WHERE aw.DomainId = @domainId
                                AND aw.ProductionUnitId = @productionUnitId 
                                AND (@weaningStartDate IS NULL OR aw.WeaningDate >= @weaningStartDate) 
                                AND (@weaningEndDate IS NULL OR aw.WeaningDate <= @weaningEndDate) 
                                AND (@weaningBatchId IS NULL OR aw.BatchId = @weaningBatchId)
                            ORDER BY aw.WeaningDate Desc ";
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // With a null filter, all three optional parameters are null, so only domainId
                    // and productionUnitId restrict the rows.
                    command.SetParam("weaningStartDate", filter != null ? filter.DateFrom : null);
                    command.SetParam("weaningEndDate", filter != null ? filter.DateTo : null);
                    command.SetParam("weaningBatchId", filter != null ? filter.BatchId : null);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Once result has failed, the remaining rows are still read but no
                            // longer added.
                            if (result.IsSuccess)
                            {
                                result.Value.Add(CreateArtificialWeaning(dataReader));
                            } 
                        }
                    }
                }

                // The list is cleared so a failed read never returns a partial list.
                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }

                // Complete is called whether or not the read succeeded.
                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Créer un allaitement artificiel à partir d'un lecteur
        /// </summary>
        /// <param name="dataReader">Curseur</param>
        /// <returns>Allaitement artificiel instancié</returns>
        private static ArtificialWeaning CreateArtificialWeaning(DataAccessReaderResult dataReader)
        {
            // Adopted, Removed and Dead become 0 when the column is null, while WeanedAverageAge,
            // WeanedTotalWeight, BatchId and AdoptionDate stay null. WeaningDate and WeanedBy are
            // read as non-nullable values. The column names must match the select list in
            // LoadArtificialWeanings.
            return new ArtificialWeaning()
            {
                Id = dataReader.GetGuidValue("Id"),
                NursingRobotId = dataReader.GetGuidValue("NursingRobotId"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                AdoptionDate = dataReader.GetNullableValue<DateTime>("AdoptionDate"),
                WeaningDate = dataReader.GetValue<DateTime>("WeaningDate"),
                AdoptedNumber = dataReader.GetNullableValue<short>("Adopted").GetValueOrDefault(),
                RemovedNumber = dataReader.GetNullableValue<short>("Removed").GetValueOrDefault(),
                DeadNumber = dataReader.GetNullableValue<short>("Dead").GetValueOrDefault(),
                WeanedByNumber = dataReader.GetValue<short>("WeanedBy"),
                WeanedAverageAge = dataReader.GetNullableValue<short>("WeanedAverageAge"),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight")
            };
        }

        /// <summary>
        /// Méthode : Récupérer la liste des ids des lots enregistrés dans les allaitements articiels 
        /// </summary>
        /// <param name="domainId">Identification du domaine</param>
        /// <param name="productionUnitId">Identification du site</param>
        /// <returns>BusinessResult de liste des ids des lots enregistrés dans les allaitements articiels</returns>
        public static BusinessResult<List<Guid>> LoadArtificialWeaningBatches(int domainId, Guid productionUnitId)
        {
            // As in LoadArtificialWeanings, the list starts empty so the caller never receives
            // null.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // DISTINCT yields each batch once. Rows with a NULL BatchId are left out,
                // so GetGuidValue never reads a NULL.
                using (DataAccessCommand command = dataSession.CreateSqlCommand("SELECT DISTINCT BatchId FROM PO.ArtificialWeaning WHERE DomainId = @domainId and ProductionUnitId = @productionUnitId AND BatchId IS NOT NULL"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Once result has failed, further batch ids are skipped.
                            if (result.IsSuccess)
                            {
                                result.Value.Add(dataReader.GetGuidValue("BatchId"));
                            }
                        }
                    }
                }

                // The list is cleared so a failed read does not return a partial set of batch ids.
                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }

                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Récupérer la dernière date de sevrage enregistré
        /// </summary>
        /// <param name="domainId">Identification du domaine</param>
        /// <param name="productionUnitId">Identification du site</param>
        /// <returns>BusinessResult de DateTime nullable date du dernier sevrage</returns>
        public static BusinessResult<DateTime?> GetLastDate(int domainId, Guid productionUnitId)
        {
            // Value stays null unless the query returns a date, for instance when the site has no
            // weaning at all.
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?>() { Value = null };
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // TOP 1 with a descending order on WeaningDate yields the latest weaning date of
                // the site.
                using (DataAccessCommand command = dataSession.CreateSqlCommand(
                    @"
                    SELECT TOP 1 WeaningDate
                    FROM PO.ArtificialWeaning
                    WHERE DomainId = @domainId
                        AND ProductionUnitId = @productionUnitId
                    ORDER BY WeaningDate Desc"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);

                    DataAccessScalarResult commandResult = command.ExecuteScalar();

                    // Value is assigned only when the scalar is not null. The cast assumes the
                    // column comes back as a DateTime.
                    if (commandResult.CommandResult != null)
                    {
                        result.Value = (DateTime)commandResult.CommandResult;
                    }

                    // Complete is called only on success.
                    if (result.IsSuccess)
                    {
                        dataSession.Complete();
                    }
                }
            }

            return result;
        }

        #endregion

        #region Insert/Update/Delete

        /// <summary>
        /// Méthode : Ajouter un allaitement artificiel
        /// </summary>
        /// <param name="domainId">Identification du domaine</param>
        /// <param name="productionUnitId">Identification du site</param>
        /// <param name="artificialWeaning">Allaitement artificiel à insérer</param>
        /// <returns>BusinessResult ne contenant pas de valeur de retour</returns>
        public static BusinessResult AddArtificialWeaning(int domainId, Guid productionUnitId, ArtificialWeaning artificialWeaning)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = dataSession.CreateSqlCommand(
                    @"
                    INSERT INTO PO.ArtificialWeaning(Id, DomainId, ProductionUnitId, NursingRobotId, BatchId, AdoptionDate, WeaningDate, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge ,WeanedTotalWeight)
                    VALUES (@id, @domainId, @productionUnitId, @nursingRobotId, @batchId, @adoptionDate, @weaningDate, @adopted, @removed, @dead, @weanedBy, @weanedAverageAge ,@weanedTotalWeight) "))
                {
                    // The Id comes from the object and is not generated here, so the caller must
                    // set it before inserting.
                    command.SetParam("id", artificialWeaning.Id);
                    // DomainId and ProductionUnitId come from the method arguments, not from the
                    // object, so the row belongs to the site passed in.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("nursingRobotId", artificialWeaning.NursingRobotId);
                    command.SetParam("batchId", artificialWeaning.BatchId);
                    command.SetParam("adoptionDate", artificialWeaning.AdoptionDate);
                    command.SetParam("weaningDate", artificialWeaning.WeaningDate);
                    command.SetParam("adopted", artificialWeaning.AdoptedNumber);
                    command.SetParam("removed", artificialWeaning.RemovedNumber);
                    command.SetParam("dead", artificialWeaning.DeadNumber);
                    command.SetParam("weanedBy", artificialWeaning.WeanedByNumber);
                    command.SetParam("weanedAverageAge", artificialWeaning.WeanedAverageAge);
                    command.SetParam("weanedTotalWeight", artificialWeaning.WeanedTotalWeight);
                    // The affected-row count is not inspected, and success is judged only through
                    // result.IsSuccess below.
                    command.ExecuteNonQuery();
                }

                // Complete is called only on success.
                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode : Modifier des allaitements artificiels
        /// </summary>
        /// <param name="domainId">Identification du domaine</param>
        /// <param name="productionUnitId">Identification du site</param>
        /// <param name="artificialWeanings">List des allaitements artificiels à mettre à jour</param>
        /// <returns>BusinessResult ne contenant pas de valeur de retour</returns>
        public static BusinessResult UpdateArtificialWeanings(int domainId, Guid productionUnitId, List<ArtificialWeaning> artificialWeanings)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Rows are matched on DomainId and Id only. Ids that are not found change nothing
                // and raise no error. Id, DomainId and ProductionUnitId are not in the SET list,
                // so they keep their stored values.
                using (DataAccessCommand command = dataSession.CreateSqlCommand(
                    @"
                            UPDATE aw 
                            SET NursingRobotId = t.NursingRobotId, BatchId = t.BatchId, AdoptionDate = t.AdoptionDate, WeaningDate = t.WeaningDate, Adopted = t.Adopted
                                , Removed = t.Removed, Dead = t.Dead, WeanedBy = t.WeanedBy, WeanedAverageAge = t.WeanedAverageAge ,WeanedTotalWeight = t.WeanedTotalWeight
                            FROM PO.ArtificialWeaning aw
                                INNER JOIN @tableArtificialWeanings t ON aw.DomainId = t.DomainId AND aw.Id = t.Id"))
                {
                    // The table parameter carries one record per list item, with the domainId
                    // argument in each record so the join's DomainId match lines up with that
                    // domain.
                    command.Parameters.Add(CreateTableArtificialWeaningsSqlParameter(domainId, productionUnitId, artificialWeanings, "tableArtificialWeanings"));
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Créer un SqlParameter contenant les valeurs d'une liste de d'allaitements artificiels
        /// </summary>
        /// <param name="domainId">Identification du domaine</param>
        /// <param name="productionUnitId">Identification du site</param>
        /// <param name="artificialWeanings">Liste d'allaitements artificiels</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre avec des valeurs de table</returns>
        internal static SqlParameter CreateTableArtificialWeaningsSqlParameter(int domainId, Guid productionUnitId, List<ArtificialWeaning> artificialWeanings, string parameterName)
        {
            string finalParameterName = parameterName;
            // A missing "@" is added, so "tableArtificialWeanings" becomes
            // "@tableArtificialWeanings", while "@x" is kept as is.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                finalParameterName = "@" + parameterName;
            }

            var parameterTable = new SqlParameter(finalParameterName, System.Data.SqlDbType.Structured);
            parameterTable.Direction = ParameterDirection.Input;
            // TypeName must name the table type defined in the database. The records are
            // positional, so the metadata order below must follow the type's column order.
            parameterTable.TypeName = "[PO].[TypeTableArtificialWeaning]";
            // A null or empty list skips building records and leaves the parameter value null.
            if (artificialWeanings != null && artificialWeanings.Count > 0)
            {
                List<SqlDataRecord> sqlDataRecords = new List<SqlDataRecord>();
                // One metadata array is shared by every record, and the ordinals 0 to 12 used
                // below index into it. For example, ordinal 4 is BatchId and ordinal 12 is
                // WeanedTotalWeight, declared with precision 19 and scale 4.
                SqlMetaData[] sqlMetaData = new SqlMetaData[]
                            {
                                new SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                                new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                                new SqlMetaData("ProductionUnitId",System.Data.SqlDbType.UniqueIdentifier),
                                new SqlMetaData("NursingRobotId", System.Data.SqlDbType.UniqueIdentifier),
                                new SqlMetaData("BatchId", System.Data.SqlDbType.UniqueIdentifier),
                                new SqlMetaData("AdoptionDate", System.Data.SqlDbType.DateTime),
                                new SqlMetaData("WeaningDate", System.Data.SqlDbType.DateTime),
                                new SqlMetaData("Adopted", System.Data.SqlDbType.SmallInt),
                                new SqlMetaData("Removed", System.Data.SqlDbType.SmallInt),
                                new SqlMetaData("Dead", System.Data.SqlDbType.SmallInt),
                                new SqlMetaData("WeanedBy", System.Data.SqlDbType.SmallInt),
                                new SqlMetaData("WeanedAverageAge", System.Data.SqlDbType.SmallInt),
                                new SqlMetaData("WeanedTotalWeight", System.Data.SqlDbType.Decimal, 19, 4)
                            };
                foreach (ArtificialWeaning artificialWeaning in artificialWeanings)
                {
                    SqlDataRecord sqlDataRecord = new SqlDataRecord(sqlMetaData);
                    sqlDataRecord.SetInt32(0, domainId);
                    sqlDataRecord.SetGuid(1, artificialWeaning.Id);
                    sqlDataRecord.SetGuid(2, productionUnitId);
                    sqlDataRecord.SetGuid(3, artificialWeaning.NursingRobotId);
                    // Nullable fields without a value are simply not set, which leaves that column
                    // of the record null.
                    if (artificialWeaning.BatchId.HasValue)
                    {
                        sqlDataRecord.SetGuid(4, artificialWeaning.BatchId.Value);
                    }
                    if (artificialWeaning.AdoptionDate.HasValue)
                    {
                        sqlDataRecord.SetDateTime(5, artificialWeaning.AdoptionDate.Value);
                    }
                    // WeaningDate is read with .Value and no check, so each item must carry a
                    // weaning date; a null one throws InvalidOperationException while the
                    // parameter is being built.
                    sqlDataRecord.SetDateTime(6, artificialWeaning.WeaningDate.Value);
                    // The counts are cast to short to match the SmallInt columns of the table
                    // type.
                    sqlDataRecord.SetInt16(7, (short)artificialWeaning.AdoptedNumber);
                    sqlDataRecord.SetInt16(8, (short)artificialWeaning.RemovedNumber);
                    sqlDataRecord.SetInt16(9, (short)artificialWeaning.DeadNumber);
                    sqlDataRecord.SetInt16(10, (short)artificialWeaning.WeanedByNumber);
                    if (artificialWeaning.WeanedAverageAge.HasValue)
                    {
                        sqlDataRecord.SetInt16(11, (short)artificialWeaning.WeanedAverageAge.Value);
                    }
                    if (artificialWeaning.WeanedTotalWeight.HasValue)
                    {
                        sqlDataRecord.SetDecimal(12, artificialWeaning.WeanedTotalWeight.Value);
                    }

                    sqlDataRecords.Add(sqlDataRecord);
                }

                // The list of records becomes the parameter value, one table row per
                // ArtificialWeaning in list order.
                parameterTable.Value = sqlDataRecords;
            }
            else
            {
                // An empty or null list yields a structured parameter whose value is null.
                parameterTable.Value = null;
            }


            return parameterTable;
        }

        /// <summary>
        /// Méthode : Supprimer des allaitements artificiels
        /// </summary>
        /// <param name="domainId">Identification du domaine</param>
        /// <param name="artificialWeaningIds">List des ids des allaitements artificiels à supprimer</param>
        /// <returns>BusinessResult ne contenant pas de valeur de retour</returns>
        public static BusinessResult DeleteArtificialWeanings(int domainId, List<Guid> artificialWeaningIds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Rows are matched on DomainId and Id with no ProductionUnitId condition, so any
                // listed id of the domain is deleted whatever its site. Ids that are not found are
                // ignored.
                using (DataAccessCommand command = dataSession.CreateSqlCommand(
                    @"
                        DELETE aw
                        FROM PO.ArtificialWeaning aw
                            INNER JOIN @tableIds t ON aw.DomainId = t.DomainId AND aw.Id = t.Id"))
                {
                    // The same id-table helper is used as for the robot filter, pairing each id
                    // with domainId for the join.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, artificialWeaningIds, "tableIds"));
                    command.ExecuteNonQuery();
                }

                // Complete is called only on success.
                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}
