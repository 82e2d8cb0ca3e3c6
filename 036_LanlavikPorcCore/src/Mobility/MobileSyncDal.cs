/*
 * Reads pig-production data from SQL Server for a mobile sync and turns each result row into a
 * mobile transfer object. Every loader follows the same path: it builds a BusinessResult holding
 * an empty list, opens a PODataAccessSession bound to that result, and runs one query that joins
 * the table-valued parameter @tableIds to the data tables. It then reads rows only while the
 * result still reports success, and calls Complete on the session. The ids passed in select
 * production units, breeders or breeding events; the detail loaders match them against
 * BreedingEventId. Breeder/production-unit pairs are packed into a three-column table here, and
 * every other id list goes through the shared POSqlParameterHelper.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using IM = Lanlavik.Porc.Core.Mobility;

using IP = Lanlavik.Porc.Core.Mobility.SendToMobile;
using IPB = Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;

namespace Lanlavik.Porc.Core.Mobility
{
    using Common = Lanlavik.Porc.Common;

    internal static partial class MobileSyncDal
    {
        #region Commun
        /// <summary>
        /// Returns one MobileProductionUnit per requested id that exists in the given domain. An id
        /// with no matching row is left out without an error, so the list can be shorter than
        /// productionUnitIds.
        /// </summary>
        public static Data.BusinessResult<List<IP.MobileProductionUnit>> LoadMobileProductionUnits(int domainId, List<Guid> productionUnitIds)
        {
            var result = new Data.BusinessResult<List<IP.MobileProductionUnit>>();
            // The list is created before any database work, so a caller always gets a non-null
            // list, which is empty when the query fails or matches nothing.
            result.Value = new List<IP.MobileProductionUnit>();

            // The session is built around result, which is how a failure during the session can
            // end up in result.IsSuccess instead of being thrown from here.
            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                // All joins are inner joins, so a production unit whose farm, site or domain row
                // is missing is dropped from the output.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT d.Name as DomainName,f.Id as FarmId,f.Name as FarmName,p.Id as ProductionUnitId,p.Name,s.Number
                    FROM @tableIds t
                    INNER JOIN PO.ProductionUnit p
	                    ON t.DomainId = p.DomainId AND t.Id = p.Id
                    INNER JOIN PO.Farm f
	                    ON p.DomainId = f.DomainId AND p.FarmId = f.Id
                    INNER JOIN PO.SITE s
	                    ON p.DomainId = s.DomainId AND p.SiteId = s.Id
                    INNER JOIN IP.Domain d
	                    ON p.DomainId = d.Id"))
                {
                    // Id des unités de production à récupérer
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    
                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        // Rows are read only if the result is still successful after the reader
                        // was opened; otherwise the empty list is returned with the failure state
                        // the result already holds.
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var productionUnit = CreateEntityProductionUnit(dataAccessResult);
                                // The query does not select DomainId, so it is copied from the
                                // argument; this is valid because @tableIds only carries rows for
                                // that domain.
                                productionUnit.DomainId = domainId;

                                result.Value.Add(productionUnit);
                            }
                        }
                    }
                }

                // Complete is reached after the command and reader are disposed, whether or not
                // any rows were read.
                session.Complete();
            }

            return result;
        }
        #endregion

        #region Breeding
        /// <summary>
        /// Maps one reader row to a production unit by column alias: the unit's own Name comes from
        /// p.Name, and SiteNumber comes from the site's Number column. DomainId is left for the
        /// caller to set.
        /// </summary>
        private static IP.MobileProductionUnit CreateEntityProductionUnit(Data.SqlClient.DataAccessReaderResult dataReader)
        {
            return new IP.MobileProductionUnit
            {
                Id = dataReader.GetGuidValue("ProductionUnitId"),
                DomainName = dataReader.GetStringValue("DomainName"),
                FarmId = dataReader.GetGuidValue("FarmId"),
                FarmName = dataReader.GetStringValue("FarmName"),
                Name = dataReader.GetStringValue("Name"),
                SiteNumber = dataReader.GetStringValue("Number")
            };
        }

        /// <summary>
        /// Returns the female breeders for each production unit in lastEventDates, where the key is
        /// the production unit id and the value is a cutoff date. A breeder is kept if it is still
        /// present in the unit (no OutputDate) or if its last event in the unit is on or after that
        /// unit's cutoff.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileLivestock>> LoadMobileLivestocks(int domainId, Dictionary<Guid, DateTime> lastEventDates)
        {
            var result = new Data.BusinessResult<List<IPB.MobileLivestock>>();
            result.Value = new List<IPB.MobileLivestock>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                // The ORDER BY left-pads RegisterNo with zeros to 20 positions, so digit strings
                // sort by numeric value. For example, with one byte per character, '45' becomes 18
                // zeros then 45 and '123' becomes 17 zeros then 123, so '45' sorts before '123'.
                // The Sex filter is written as a '{0}' placeholder, and the data value of
                // Sex.Female is passed with the query text.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT pb.ProductionUnitId, b.Id, b.AdditionalNo, b.BirthDate, b.BreedId, b.ToCull, b.SpecificNo, b.TeatsNumber
                        , pb.RegisterNo, pb.EarTagNo, pb.LocalizationId
                    FROM @tableIds t
                        INNER JOIN PO.ProductionUnitBreeder pb
		                    ON t.DomainId = pb.DomainId AND t.Id = pb.ProductionUnitId
	                    INNER JOIN PO.Breeder b
                            ON pb.DomainId = b.DomainId AND pb.BreederId = b.Id
                        INNER JOIN PO.Livestock l
		                        ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                    WHERE b.Sex = '{0}' AND (l.OutputDate IS NULL OR l.LastEventDateInUP >= t.Value)
                    ORDER BY pb.ProductionUnitId
                        , REPLICATE('0', 20 - DATALENGTH(pb.RegisterNo)) + pb.RegisterNo",
                    Data.EnumHelper.GetDataValue(Core.Breeding.Sex.Female)))
                {
                    // The dictionary supplies t.Id (production unit) and t.Value (cutoff date)
                    // used in the join and in the LastEventDateInUP comparison.
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableDateIdSqlParameter(domainId, lastEventDates, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Running number starting at 1 and increased once per row, so the nth
                            // row read gets n. Because it follows the ORDER BY, the numbering runs
                            // across all units in unit-then-RegisterNo order and does not restart
                            // per unit.
                            int cttIdentity = 1;
                            while (dataAccessResult.Read())
                            {
                                var livestock = CreateEntityLivestock(dataAccessResult, cttIdentity);
                                result.Value.Add(livestock);

                                cttIdentity++;
                            }
                        }                        
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// On recupere les truies presentes dans les UP à partir de la liste des SowID
        /// </summary>
        internal static Data.BusinessResult<List<IP.Breeding.MobileLivestock>> LoadMobileLivestocksPresentSows(int domainId, List<Guid> sowIds)
        {
            Data.BusinessResult<List<IP.Breeding.MobileLivestock>> result = new Data.BusinessResult<List<IP.Breeding.MobileLivestock>>();
            result.Value = new List<IP.Breeding.MobileLivestock>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                // Both joins use t.Id, so each requested id is matched as a breeder id. Only
                // female breeders with a livestock row that has no OutputDate are returned, and a
                // sow with such rows in several production units appears once per unit.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT b.Id, b.BirthDate
                         , l.ProductionUnitId
                    FROM @tableIds t
                        INNER JOIN PO.Livestock l
		                        ON t.DomainId = l.DomainId AND t.Id = l.BreederId
	                    INNER JOIN PO.Breeder b
                            ON t.DomainId = b.DomainId AND t.Id = b.Id
                        WHERE b.Sex = '{0}' AND l.OutputDate IS NULL",
                    Data.EnumHelper.GetDataValue(Core.Breeding.Sex.Female)))
                {
                    // Il semble que ce parametre "domainId" ne soit plus utilisé dans la nouvelle version de la requete
                    cmd.SetParam("domainId", domainId);
                    // Table of sow ids for the domain; ids that are not female or have no open
                    // livestock row simply produce no output.
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, sowIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                // Only ProductionUnitId, Id and BirthDate are filled; every other
                                // MobileLivestock property keeps its default.
                                var livestock = new IP.Breeding.MobileLivestock();
                                livestock.ProductionUnitId = dataAccessResult.GetGuidValue("ProductionUnitId");
                                livestock.Id = dataAccessResult.GetGuidValue("Id");
                                livestock.BirthDate =dataAccessResult.GetValue<DateTime>("BirthDate");
                                result.Value.Add(livestock);
                            }
                        }
                    }
                }

                session.Complete();

                // The return sits inside the using block, so the session is disposed after
                // Complete as the method exits.
                return result;
            }
        }

        /// <summary>
        /// Returns every breeding event of each breeder in breederIds, where each pair is
        /// (production unit id, breeder id). Events are ordered by breeder, then date, then kind,
        /// so each breeder's history comes out chronologically.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingEvent>> LoadMobileBreedingEvents(int domainId, List<KeyValuePair<Guid, Guid>> breederIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingEvent>>();
            result.Value = new List<IPB.MobileBreedingEvent>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                // The join uses only the breeder id, so events recorded in other production units
                // are returned too. The CASE picks BatchId when the event belongs to the requested
                // unit and TransferBatchId otherwise. A breeder listed with two units yields each
                // of its events twice, once per pair, each with its own BatchId choice.
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT b.ProductionUnitId, b.Id, b.BreederId, b.EventDate, b.Kind, b.Nature, b.Parity, b.LocalizationId
                        , CASE WHEN t.ProductionUnitId = b.ProductionUnitId THEN b.BatchId ELSE b.TransferBatchId END as BatchId
                    FROM @tableIds t
                        INNER JOIN PO.BreedingEvent b
		                    ON t.DomainId = b.DomainId AND t.Id = b.BreederId
                    ORDER BY b.BreederId, b.EventDate, b.Kind"))
                {
                    // Uses the local pair-table builder because this query needs
                    // t.ProductionUnitId in addition to t.Id.
                    cmd.Parameters.Add(CreateTableBreederIdsSqlParameter(domainId, breederIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var breedingEvent = CreateEntityBreedingEvent(dataAccessResult);
                                result.Value.Add(breedingEvent);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Builds a structured SQL parameter of type [PO].[TypeTableProductionUnitId], with one
        /// record per pair holding DomainId, ProductionUnitId (pair key) and Id (pair value).
        /// </summary>
        private static SqlParameter CreateTableBreederIdsSqlParameter(int domainId, List<KeyValuePair<Guid, Guid>> ids, string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            var prefix = parameterName;

            // Adds the '@' prefix only when it is missing; for example "tableIds" becomes
            // "@tableIds", and "@tableIds" stays unchanged.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                prefix = "@" + parameterName;
            }

            var sqlParameter = new SqlParameter(prefix, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableProductionUnitId]";

            if (ids != null && ids.Count > 0)
            {
                var sqlDataRecordList = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // The column order here must match the table type, because the records below are
                // filled by ordinal: 0 = DomainId, 1 = ProductionUnitId, 2 = Id.
                var dataRecord = new Microsoft.SqlServer.Server.SqlMetaData[]{
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                };

                // Duplicate pairs are not removed, so each repeat becomes its own record and
                // multiplies the joined rows.
                foreach (var id in ids)
                {
                    var sqlRecord = new Microsoft.SqlServer.Server.SqlDataRecord(dataRecord);
                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, id.Key);
                    sqlRecord.SetGuid(2, id.Value);
                    sqlDataRecordList.Add(sqlRecord);
                }

                sqlParameter.Value = sqlDataRecordList;
            }
            else
            {
                // For null or empty input the value is null rather than an empty record list,
                // which ADO.NET rejects for a table-valued parameter.
                sqlParameter.Value = null;
            }
            return sqlParameter;
        }

        /// <summary>
        /// Returns the covering details (covering type and boar breed) for the given breeding event
        /// ids, ordered by event id. Ids with no covering row produce nothing.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingCovering>> LoadMobileBreedingCoverings(int domainId, List<Guid> coveringIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingCovering>>();
            result.Value = new List<IPB.MobileBreedingCovering>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT c.BreedingEventId, c.CoveringTypeId, c.BoarBreedId
                    FROM @tableIds t
                    INNER JOIN PO.BreedingCovering c 
                        ON t.DomainId = c.DomainId AND t.Id = c.BreedingEventId
                    ORDER BY c.DomainId, c.BreedingEventId"))
                {
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var covering = CreateEntityBreedingCovering(dataAccessResult);
                                result.Value.Add(covering);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns the boars recorded for each covering event. An event can have several rows, each
        /// with its own OrderNo, and every one of them is returned.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingCoveringBoar>> LoadMobileBreedingCoveringBoars(int domainId, List<Guid> coveringIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingCoveringBoar>>();
            result.Value = new List<IPB.MobileBreedingCoveringBoar>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT c.BreedingEventId, c.BreederId, c.OrderNo
                    FROM @tableIds t
                    INNER JOIN PO.BreedingCoveringBoar c 
                        ON t.DomainId = c.DomainId AND t.Id = c.BreedingEventId
                    ORDER BY c.DomainId, c.BreedingEventId"))
                {
                    // The same coveringIds list as for the covering details is expected, since
                    // both queries match on BreedingEventId.
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var covering = CreateEntityBreedingCoveringBoar(dataAccessResult);
                                result.Value.Add(covering);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns farrowing counts for the given breeding event ids, one object per matching
        /// BreedingFarrowing row, ordered by event id.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingFarrowing>> LoadMobileBreedingFarrowings(int domainId, List<Guid> farrowingIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingFarrowing>>();
            result.Value = new List<IPB.MobileBreedingFarrowing>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT f.BreedingEventId, f.Liveborn, f.Stillborn, f.Mummified, f.Adopted, f.Removed, f.Dead, f.Kept, f.ChildBreedId
                    FROM @tableIds t
                    INNER JOIN PO.BreedingFarrowing f 
                        ON t.DomainId = f.DomainId AND t.Id = f.BreedingEventId
                    ORDER BY f.DomainId, f.BreedingEventId"))
                {
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var farrowing = CreateEntityBreedingFarrowing(dataAccessResult);
                                result.Value.Add(farrowing);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns plain weaning details for the given event ids. Adoptive weanings live in their
        /// own table and are loaded by LoadMobileBreedingAdoptiveWeanings.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingWeaning>> LoadMobileBreedingWeanings(int domainId, List<Guid> weaningIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingWeaning>>();
            result.Value = new List<IPB.MobileBreedingWeaning>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT w.BreedingEventId
                        , w.WeanedBy, w.WeanedTotalWeight
                    FROM @tableIds t
                    INNER JOIN PO.BreedingWeaning w 
                        ON t.DomainId = w.DomainId AND t.Id = w.BreedingEventId
                    ORDER BY w.DomainId, w.BreedingEventId"))
                {
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var weaning = CreateEntityBreedingWeaning(dataAccessResult);
                                result.Value.Add(weaning);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns adoptive weaning rows for the given event ids, adding adopted, removed and dead
        /// counts and the average weaned age to the weaning fields.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingAdoptiveWeaning>> LoadMobileBreedingAdoptiveWeanings(int domainId, List<Guid> weaningIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingAdoptiveWeaning>>();
            result.Value = new List<IPB.MobileBreedingAdoptiveWeaning>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT w.BreedingEventId, w.Adopted, w.Removed, w.Dead, w.WeanedBy, w.WeanedAverageAge, w.WeanedTotalWeight
                    FROM @tableIds t
                    INNER JOIN PO.BreedingAdoptiveWeaning w 
                        ON t.DomainId = w.DomainId AND t.Id = w.BreedingEventId
                    ORDER BY w.DomainId, w.BreedingEventId"))
                {
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var weaning = CreateEntityBreedingAdoptiveWeaning(dataAccessResult);
                                result.Value.Add(weaning);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns abortion details (the Runt column) for the given breeding event ids, ordered by
        /// event id.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingAbortion>> LoadMobileBreedingAbortions(int domainId, List<Guid> abortionIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingAbortion>>();
            result.Value = new List<IPB.MobileBreedingAbortion>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT a.BreedingEventId, a.Runt
                    FROM @tableIds t
                    INNER JOIN PO.BreedingAbortion a
                        ON t.DomainId = a.DomainId AND t.Id = a.BreedingEventId
                    ORDER BY a.DomainId, a.BreedingEventId"))
                {
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, abortionIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var abortion = CreateEntityBreedingAbortion(dataAccessResult);
                                result.Value.Add(abortion);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns breeder output details (culling cause, leaving reason and pregnancy) for the
        /// given breeding event ids, ordered by event id; ids with no output row are skipped.
        /// </summary>
        public static Data.BusinessResult<List<IPB.MobileBreedingOutput>> LoadMobileBreedingOutputs(int domainId, List<Guid> outputIds)
        {
            var result = new Data.BusinessResult<List<IPB.MobileBreedingOutput>>();
            result.Value = new List<IPB.MobileBreedingOutput>();

            using (Common.PODataAccessSession session = new Common.PODataAccessSession(result))
            {
                using (var cmd = session.CreateSqlCommand(@"
                    SELECT o.BreedingEventId, o.CullingCauseId, o.LeavingReason, o.Pregnancy
                    FROM @tableIds t
                    INNER JOIN PO.BreedingOutput o
                        ON t.DomainId = o.DomainId AND t.Id = o.BreedingEventId
                    ORDER BY o.DomainId, o.BreedingEventId"))
                {
                    cmd.Parameters.Add(Common.POSqlParameterHelper.CreateTableIdSqlParameter(domainId, outputIds, "tableIds"));

                    using (var dataAccessResult = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataAccessResult.Read())
                            {
                                var output = CreateEntityBreedingOutput(dataAccessResult);
                                result.Value.Add(output);
                            }
                        }
                    }
                }

                // As in the other loaders, Complete is called after reading, even when the result
                // reports failure and the list stayed empty.
                session.Complete();
            }

            return result;
        }
        #endregion
    }
}
