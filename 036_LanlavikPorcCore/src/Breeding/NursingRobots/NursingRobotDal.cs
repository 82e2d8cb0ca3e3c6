/*
 * Reads, inserts, updates and deletes rows of PO.NursingRobot, always scoped by domain id, and
 * reports each outcome as a BusinessResult that is handed to a PODataAccessSession. Each public
 * method opens a session on its result, runs one or more SQL commands through it and then calls
 * Complete; the writing methods call Complete only while the result is still a success. Add and
 * Update first run CheckNursingRobot to reject a code or name already held by another robot of the
 * same unit. The per-unit delete first asks UsedNursingRobots which ids are referenced by
 * PO.ArtificialWeaning, and those rows are kept. The readers share CreateNursingRobot to map a row
 * to a NursingRobot.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
    /// <summary>
    /// Classe responsable du CRUD sur la table des robots d'allaitement
    /// </summary>
    internal static class NursingRobotDal
    {
        #region public

        /// <summary>
        /// Loads the robots named by a map of production unit id to robot ids and returns them
        /// grouped as production unit id, then robot id, then robot. The requested pairs go to the
        /// server as one table-valued parameter that is joined against PO.NursingRobot, so ids not
        /// stored in the domain are simply missing, and a unit with no matching row gets no entry.
        /// Example: {U1: {A, B}, U2: {C}} with only A and C stored yields {U1: {A}, U2: {C}}.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, Dictionary<Guid, NursingRobot>>> LoadNursingRobots(int domainId, Dictionary<Guid, HashSet<Guid>> productionUnitNursingRobotIds)
        {
            BusinessResult<Dictionary<Guid, Dictionary<Guid, NursingRobot>>> result = new BusinessResult<Dictionary<Guid, Dictionary<Guid, NursingRobot>>>();
            result.Value = new Dictionary<Guid, Dictionary<Guid, NursingRobot>>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                            SELECT nr.ProductionUnitId, nr.Id, nr.Code, nr.Name, nr.Visible
                            FROM @table t
                            INNER JOIN PO.NursingRobot nr 
                                ON nr.DomainId = t.DomainId 
                                    AND nr.ProductionUnitId = t.ProductionUnitId
                                    AND nr.Id = t.Id
                            ORDER BY Code"))
                {
                    sqlCommand.Parameters.Add(CreateTableNursingRobotIdsSqlParameter(domainId, productionUnitNursingRobotIds, "table"));
                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // After a failure the remaining rows are still read but ignored, and
                            // the partial data is cleared below.
                            if (result.IsSuccess)
                            {
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                NursingRobot nursingRobot = CreateNursingRobot(dataReader);
                                // The inner dictionary for a unit is created on that unit's first
                                // row; rows arrive ordered by Code.
                                if (!result.Value.ContainsKey(productionUnitId))
                                {
                                    result.Value.Add(productionUnitId, new Dictionary<Guid, NursingRobot>());
                                }
                                // The guard keeps the first row seen for a robot id, so a repeated
                                // id cannot make Dictionary.Add throw.
                                if (!result.Value[productionUnitId].ContainsKey(nursingRobot.Id))
                                {
                                    result.Value[productionUnitId].Add(nursingRobot.Id, nursingRobot);
                                }
                            }
                        }
                    }
                }
                // Clearing on failure means callers never get a partly filled map alongside an
                // error.
                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }
                dataAccessSession.Complete();
            }
            return result;
        }

        private static SqlParameter CreateTableNursingRobotIdsSqlParameter(int domainId, Dictionary<Guid, HashSet<Guid>> productionUnitNursingRobotIds, string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }
            var result = new SqlParameter(name, SqlDbType.Structured);
            result.Direction = ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableProductionUnitId]";
            // SqlClient rejects an empty SqlDataRecord sequence for a table-valued parameter. When
            // IsNullOrEmpty holds for the map, the value is therefore null, which the server
            // receives as an empty table, so the join returns no rows.
            if (!productionUnitNursingRobotIds.IsNullOrEmpty())
            {
                var tableRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // One metadata array is shared by every record, and its column order matches the
                // ordinals 0, 1 and 2 used by the setters below.
                var tableMetadata = new Microsoft.SqlServer.Server.SqlMetaData[] { new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                                                                                    new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                                                                                    new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)};
                foreach (Guid productionUnitId in productionUnitNursingRobotIds.Keys)
                {
                    foreach (Guid nursingRobotId in productionUnitNursingRobotIds[productionUnitId])
                    {
                        var tableRecord = new Microsoft.SqlServer.Server.SqlDataRecord(tableMetadata);
                        tableRecord.SetInt32(0, domainId);
                        tableRecord.SetGuid(1, productionUnitId);
                        tableRecord.SetGuid(2, nursingRobotId);
                        tableRecords.Add(tableRecord);
                    }
                }
                result.Value = tableRecords;
            }
            else
            {
                result.Value = null;
            }
            return result;
        }

        /// <summary>
        /// Returns every robot of one production unit ordered by Code, or an empty list when the
        /// unit has none. On failure the list is cleared so only the errors remain.
        /// </summary>
        public static BusinessResult<List<NursingRobot>> LoadNursingRobots(int domainId, Guid productionUnitId)
        {
            BusinessResult<List<NursingRobot>> result = new BusinessResult<List<NursingRobot>>();
            result.Value = new List<NursingRobot>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                            SELECT Id, Code, Name, Visible
                            FROM PO.NursingRobot
                            WHERE DomainId = @domainId
                                AND ProductionUnitId = @productionUnitId
                            ORDER BY Code"))
                {
                    sqlCommand.SetParam("domainId", domainId);
                    sqlCommand.SetParam("productionUnitId", productionUnitId);
                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Rows after a failure are skipped rather than ending the loop, and
                            // the list is emptied below.
                            if (result.IsSuccess)
                            {
                                NursingRobot nursingRobot = CreateNursingRobot(dataReader);
                                result.Value.Add(nursingRobot);
                            }
                        }
                    }
                }
                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }
                dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns the robot that matches domain, unit and id. When no row matches, the result is a
        /// success whose Value stays null, so callers must test Value as well as IsSuccess.
        /// </summary>
        public static BusinessResult<NursingRobot> LoadNursingRobot(int domainId, Guid productionUnitId, Guid nursingRobotId)
        {
            BusinessResult<NursingRobot> result = new BusinessResult<NursingRobot>();
            NursingRobot nursingRobot = null;
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                            SELECT Id, Code, Name, Visible
                            FROM PO.NursingRobot
                            WHERE DomainId = @domainId
                                AND ProductionUnitId = @productionUnitId
                                AND Id = @nursingRobotId "))
                {
                    sqlCommand.SetParam("domainId", domainId);
                    sqlCommand.SetParam("productionUnitId", productionUnitId);
                    sqlCommand.SetParam("nursingRobotId", nursingRobotId);
                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        // The three key columns pick at most one row, so only the first Read is
                        // used.
                        if (dataReader.Read())
                        {
                            nursingRobot = CreateNursingRobot(dataReader);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    result.Value = nursingRobot;
                }
                dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps the current row to a NursingRobot with Id, Code, Name and Visible. The production
        /// unit id is not copied into the object; the grouped load reads it from the row itself.
        /// </summary>
        private static NursingRobot CreateNursingRobot(DataAccessReaderResult dataReader)
        {
            NursingRobot nursingRobot = new NursingRobot { Id = dataReader.GetGuidValue("Id"),
                                                      Code = dataReader.GetStringValue("Code"),
                                                      Name = dataReader.GetStringValue("Name"),
                                                      Visible = dataReader.GetValue<bool>("Visible")
            };
            return nursingRobot;
        }

        /// <summary>
        /// Inserts a robot under the given domain and unit, using the Id already set on the object.
        /// CheckNursingRobot runs first and its errors are merged, so a duplicate code or name, or
        /// a failed check query, skips the INSERT and leaves the session without Complete.
        /// </summary>
        public static BusinessResult AddNursingRobot(int domainId, Guid productionUnitId, NursingRobot nursingRobot)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                result.Merge(CheckNursingRobot(domainId, productionUnitId, nursingRobot));
                if (result.IsSuccess)
                {
                    using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                            INSERT INTO PO.NursingRobot(Id, DomainId, ProductionUnitId, Code, Name, Visible)
                            VALUES (@id, @domainId, @productionUnitId, @code, @name, @visible) "))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.SetParam("productionUnitId", productionUnitId);
                        sqlCommand.SetParam("id", nursingRobot.Id);
                        sqlCommand.SetParam("code", nursingRobot.Code);
                        sqlCommand.SetParam("name", nursingRobot.Name);
                        sqlCommand.SetParam("visible", nursingRobot.Visible);
                        sqlCommand.ExecuteNonQuery();
                    }
                }
                // Complete is reached only if the result is still a success after both the check
                // and the INSERT.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Rewrites Code, Name and Visible of the row that matches the robot's Id in the given
        /// domain and unit; neither the Id nor the unit can be changed here. The same duplicate
        /// check as in AddNursingRobot applies. An Id with no matching row updates nothing, and no
        /// error is added.
        /// </summary>
        public static BusinessResult UpdateNursingRobot(int domainId, Guid productionUnitId, NursingRobot nursingRobot)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                result.Merge(CheckNursingRobot(domainId, productionUnitId, nursingRobot));
                if (result.IsSuccess)
                {
                    using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                        UPDATE PO.NursingRobot
                        SET Code = @code
                            , Name = @name
                            , Visible = @visible
                        WHERE Id = @id
                            AND DomainId = @domainId
                            AND ProductionUnitId = @productionUnitId"))
                    {
                        sqlCommand.SetParam("domainId", domainId);
                        sqlCommand.SetParam("ProductionUnitId", productionUnitId);
                        sqlCommand.SetParam("id", nursingRobot.Id);
                        sqlCommand.SetParam("code", nursingRobot.Code);
                        sqlCommand.SetParam("name", nursingRobot.Name);
                        sqlCommand.SetParam("visible", nursingRobot.Visible);
                        sqlCommand.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the listed robots of a unit except those referenced by artificial weaning rows,
        /// and returns the kept ids in Value so the caller knows which were not deleted. Example:
        /// ids {A, B, C} with B in use deletes A and C and returns [B].
        /// </summary>
        public static BusinessResult<List<Guid>> DeleteNursingRobots(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                var nursingRobotsUsedResult = UsedNursingRobots(domainId, productionUnitId, ids);
                result.Merge(nursingRobotsUsedResult);
                if (result.IsSuccess)
                {
                    result.Value = nursingRobotsUsedResult.Value;
                    // Except yields distinct values, so repeated ids are dropped too. When every
                    // id is in use, no DELETE is sent.
                    List<Guid> firstIdsToDelete = ids.Except(nursingRobotsUsedResult.Value).ToList();
                    if (firstIdsToDelete.Count > 0)
                    {
                        using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                                DELETE nr
                                FROM PO.NursingRobot nr
                                    INNER JOIN @tableIds t ON nr.DomainId = t.DomainId AND nr.Id = t.Id"))
                        {
                            sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, firstIdsToDelete, "tableIds"));
                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
                else
                {
                    // On failure the kept ids are cleared as well, so a failed call reports no
                    // kept robots next to its errors.
                    result.Value.Clear();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes every robot of any listed production unit in the domain, with no
        /// artificial-weaning check. Here the table parameter's Id column carries production unit
        /// ids, not robot ids.
        /// </summary>
        internal static BusinessResult DeleteNursingRobots(int domainId, List<Guid> productionUnitIds)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                        DELETE nr
                        FROM PO.NursingRobot nr
                        INNER JOIN @tableIds t ON nr.ProductionUnitId = t.Id AND nr.DomainId = t.DomainId"))
                {
                    sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    sqlCommand.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        #endregion

        #region private

        /// <summary>
        /// Rejects a robot whose Code or Name is already used by another robot of the same domain
        /// and unit. Each row returned by the query is compared in memory with
        /// POStringHelper.AreEqual and can add a code error, a name error or both. Example: a
        /// stored "R1"/"North" against a candidate "R1"/"South" adds only the code error. Several
        /// matching rows can add the same kind of error more than once.
        /// </summary>
        private static BusinessResult CheckNursingRobot(int domainId, Guid productionUnitId, NursingRobot nursingRobot)
        {
            var result = new BusinessResult();
            List<NursingRobot> existNursingRobots = new List<NursingRobot>();
            NursingRobot existNursingRobot = null;
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Excluding the candidate's own Id lets an update keep its current code and name.
                // For an insert, the new Id matches no row, so every other robot is compared.
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                        SELECT Code, Name
                        FROM PO.NursingRobot
                        WHERE DomainId = @domainId
                            AND ProductionUnitId = @productionUnitId
                            AND Id != @id
                            AND (Code = @code
                                OR Name = @name) "))
                {
                    sqlCommand.SetParam("domainId", domainId);
                    sqlCommand.SetParam("ProductionUnitId", productionUnitId);
                    sqlCommand.SetParam("id", nursingRobot.Id);
                    sqlCommand.SetParam("code", nursingRobot.Code);
                    sqlCommand.SetParam("name", nursingRobot.Name);
                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            if (result.IsSuccess)
                            {
                                existNursingRobot = new NursingRobot();
                                existNursingRobot.Code = dataReader.GetStringValue("Code");
                                existNursingRobot.Name = dataReader.GetStringValue("Name");
                                existNursingRobots.Add(existNursingRobot);
                            }
                        }
                    }
                }
                dataAccessSession.Complete();
            }
            // The comparison runs after the session has ended, and only if reading succeeded, so a
            // failed query returns just its own error.
            if (result.IsSuccess)
            {
                foreach (NursingRobot existsNursingRobot in existNursingRobots)
                {
                    if (POStringHelper.AreEqual(existsNursingRobot.Code, nursingRobot.Code))
                    {
                        result.AddError(BusinessErrorKindsCore.CoveringTypeCodeAllreadyUsed, "Core.Breeding.Errors.CodeAllreadyExists", nursingRobot.Code);
                    }
                    if (POStringHelper.AreEqual(existsNursingRobot.Name, nursingRobot.Name))
                    {
                        result.AddError(BusinessErrorKindsCore.CoveringTypeNameAllreadyUsed, "Core.Breeding.Errors.NameAllreadyExists", nursingRobot.Name);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns those given robot ids that appear in at least one PO.ArtificialWeaning row of
        /// this domain and unit; DeleteNursingRobots uses them to decide what to keep. The table
        /// parameter is built with the unit id so that the EXISTS test can match DomainId,
        /// ProductionUnitId and Id. On failure the list is cleared.
        /// </summary>
        private static BusinessResult<List<Guid>> UsedNursingRobots(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(@"
                        Select t.Id
                        From @tableIds t
                        Where EXISTS(SELECT 1 FROM PO.ArtificialWeaning aw 
                                        WHERE aw.DomainId = t.DomainId 
                                            AND aw.ProductionUnitId = t.ProductionUnitId
                                            AND aw.NursingRobotId = t.Id)"))
                    {
                        sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, ids, "tableIds"));
                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                // The loop stops at the first failure instead of reading further
                                // rows.
                                while (dataReader.Read() && result.IsSuccess)
                                {
                                    result.Value.Add(dataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }
                if (!result.IsSuccess)
                {
                    result.Value.Clear();
                }
                dataAccessSession.Complete();
            }
            return result;
        }
        #endregion
    }
}
