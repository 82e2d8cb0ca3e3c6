/*
 * Static data-access helpers that read, in one SQL round trip each, the data behind a log of
 * tattooed farrowings. LoadFarrowings picks farrowing events in the given production units that
 * have at least one tattooing row, narrowed by an optional filter. LoadEvents takes such
 * farrowings, which need only Id, BreederId and Parity (the three fields LoadFarrowings fills),
 * and rebuilds each one's cycle of covering, farrowing and weaning events. The remaining loaders
 * return sow identity numbers, weaning counts and the cross-breed tattooing flags. Each method
 * creates a PODataAccessSession tied to its BusinessResult, runs one command, maps the rows and
 * calls Complete before returning.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.Data;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    /// <summary>
    /// Holds no state of its own. Every method opens and closes its own session, so the methods can
    /// be called in any order.
    /// </summary>
    internal static class LogTattooingFarrowingDal
    {
        /// <summary>
        /// Builds its SQL from a fixed template plus join and condition fragments chosen by the
        /// filter. It returns Id, BreederId and Parity for each matching farrowing.
        /// </summary>
        internal static BusinessResult<List<LogTattooingFarrowingBreedingEvent>> LoadFarrowings(Int32 domainId, FilterLogTattooingFarrowing filter)
        {
            BusinessResult<List<LogTattooingFarrowingBreedingEvent>> result = new BusinessResult<List<LogTattooingFarrowingBreedingEvent>>();

            // Starts as an empty list, so a query with no matching rows returns an empty list
            // rather than null.
            result.Value = new List<LogTattooingFarrowingBreedingEvent>();

            // The session is given the result object. Complete is only reached once the reader has
            // been fully consumed, so an exception thrown earlier skips it.
            using(PODataAccessSession session = new PODataAccessSession(result))
            {
                // Created with empty text because the real text is only known once every filter
                // branch has run. The text is assigned further down, after all the parameters that
                // the fragments refer to have been added.
                using(Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(String.Empty))
                {
                    command.SetParam("domainId", domainId);

                    #region Requete
                    // The CROSS APPLY with TOP(1) keeps a farrowing only if at least one tattooing
                    // row exists, and keeps it once however many there are. {0} receives extra
                    // joins, {1} the farrowing kind value as a quoted literal, and {2} extra
                    // conditions, each of which starts with AND so it chains after the kind test.
                    String commandText =
                        @"
                            SELECT bef.Id, bef.BreederId, bef.Parity
							FROM @tableIds t
                            INNER JOIN PO.BreedingEvent bef
                                ON t.DomainId = bef.DomainId AND t.Id = bef.ProductionUnitId
                            CROSS APPLY ( SELECT TOP(1) 1 As Exist 
								FROM PO.Tattooing ta WHERE ta.DomainId = bef.DomainId AND ta.BreedingEventId = bef.Id) as tat
                            {0}
                            WHERE bef.Kind = '{1}'
                            {2} ";

                    // Joins collect here and are placed before WHERE.
                    String farrowingWeaningSql = String.Empty;
                    // Conditions collect here and are placed after the kind test.
                    String whereConditionSql = String.Empty;

                    // In weaning mode the farrowing is paired with the standard weaning of the
                    // same sow and parity. The date conditions below then test that weaning's date
                    // (alias bew) instead of the farrowing's date.
                    if(filter.Period == BreedingEventKind.Weaning)
                    {
                        farrowingWeaningSql += " INNER JOIN PO.BreedingEvent bew ON bef.DomainId = bew.DomainId AND bef.BreederId = bew.BreederId AND bef.Parity = bew.Parity AND bew.Kind = @weaning AND bew.Nature = @weaningStandard ";

                        command.SetParam("weaning", EnumHelper.GetDataValue(BreedingEventKind.Weaning));
                        command.SetParam("weaningStandard", EnumHelper.GetDataValue(BreedingEventNature.WeaningStandard));
                    }

                    // DATEDIFF in days compares calendar days only. A start of 18:00 still keeps
                    // an event at 08:00 on the same day, because the difference is 0, so the bound
                    // is inclusive.
                    if(filter.DateFrom.HasValue)
                    {
                        command.SetParam("startDate", filter.DateFrom.Value);

                        if(filter.Period == BreedingEventKind.Farrowing)
                        {
                            whereConditionSql += " AND DATEDIFF(DAY, @startDate, bef.EventDate) >= 0 ";
                        }
                        else
                        {
                            whereConditionSql += " AND DATEDIFF(DAY, @startDate, bew.EventDate) >= 0 ";
                        }
                    }

                    // The end bound is inclusive by day in the same way: an event later on the end
                    // day gives a difference of 0 and is kept.
                    if(filter.DateTo.HasValue)
                    {
                        command.SetParam("endDate", filter.DateTo.Value);

                        if(filter.Period == BreedingEventKind.Farrowing)
                        {
                            whereConditionSql += " AND DATEDIFF(DAY, bef.EventDate, @endDate) >= 0 ";
                        }
                        else
                        {
                            whereConditionSql += " AND DATEDIFF(DAY, bew.EventDate, @endDate) >= 0 ";
                        }
                    }

                    // The sow filter matches the farrowing's own breeder directly.
                    if(!GuidHelper.IsNullOrEmpty(filter.SowId))
                    {
                        whereConditionSql += " AND bef.BreederId = @sowId";

                        command.SetParam("sowId", filter.SowId);
                    }

                    // Finds the most recent covering (kind 'S') of the same sow and parity and
                    // pivots that covering's boars, by OrderNo 1 to 4, into four columns. CROSS
                    // APPLY drops farrowings whose parity has no covering. Boars with any other
                    // OrderNo are never compared.
                    if(!GuidHelper.IsNullOrEmpty(filter.BoarId))
                    {
                        farrowingWeaningSql += @" CROSS APPLY
                                (SELECT Top 1 bec.DomainId, bec.Id
                                FROM PO.BreedingEvent bec
                                WHERE bec.DomainId = bef.DomainId
                                    AND bec.BreederId = bef.BreederId
                                    AND bec.Parity = bef.Parity
                                    AND bec.Kind = 'S'
                                    ORDER BY bec.EventDate DESC) as covering
                                --Verrats à la saillie
                               LEFT OUTER JOIN

                                   (SELECT DomainId, BreedingEventId, [1] as BoarId1, [2] as BoarId2, [3] as BoarId3, [4] as BoarId4

                                   FROM
                                       (SELECT DomainId, BreedingEventId, cast(BreederId as varchar(36)) as BreederId, OrderNo

                                       FROM PO.BreedingCoveringBoar) b

                                       PIVOT
                                       (
                                           min(BreederId) For OrderNo IN([1], [2], [3], [4])
                                        ) AS pvt
                                    ) as cb
                                    ON cb.DomainId = covering.DomainId AND cb.BreedingEventId = covering.Id ";

                        // The parentheses keep the four ORs inside one AND term. Without them, a
                        // boar match alone would bypass the earlier conditions.
                        whereConditionSql += @" AND(cb.BoarId1 = @boarId
                                       OR cb.BoarId2 = @boarId
                                       OR cb.BoarId3 = @boarId
                                       OR cb.BoarId4 = @boarId)";

                        // Set only in this branch, because @boarId appears only in the fragments
                        // added here.
                        command.SetParam("boarId", filter.BoarId);
                    }

                    // Keeps farrowings whose farrowing detail row has a child breed in the list.
                    // Unlike the other lists, this one is read without a null check.
                    if(filter.ChildBreedIds.Any())
                    {
                        farrowingWeaningSql += @" INNER JOIN PO.BreedingFarrowing bf ON bef.DomainId = bf.DomainId AND bef.Id = bf.BreedingEventId AND bef.Kind = @farrowing
                                INNER JOIN @tableBreedIds br 
                                ON br.DomainId = bf.DomainId AND br.Id = bf.ChildBreedId ";

                        command.SetParam("farrowing", EnumHelper.GetDataValue(BreedingEventKind.Farrowing));

                        // The table-valued parameter named here must match the @tableBreedIds
                        // alias used in the join above.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ChildBreedIds, "tableBreedIds"));
                    }

                    if(!filter.BatchIds.IsNullOrEmpty())
                    {
                        // Restricts results to farrowings recorded in the selected batches.
                        farrowingWeaningSql += @" INNER JOIN @tableBatchIds ba ON ba.DomainId = bef.DomainId AND ba.Id = bef.BatchId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    if(!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        // Restricts results to farrowings recorded in the selected localizations.
                        farrowingWeaningSql += @"INNER JOIN @tableLocalizationIds lo ON lo.DomainId = bef.DomainId AND lo.Id = bef.LocalizationId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    if(!filter.SowsGroupIds.IsNullOrEmpty())
                    {
                        // Uses IN rather than a join, so a sow that belongs to several selected
                        // groups still yields one row per farrowing. Membership is only counted in
                        // the farrowing's own domain and production unit.
                        whereConditionSql += @"
                                AND bef.BreederId IN (
                              SELECT grp.BreederId 
                              FROM PO.SowsGroupSow grp
                               INNER JOIN @tableSowsGroupIds sgs 
                                ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
                              WHERE grp.DomainId = bef.DomainId AND grp.ProductionUnitId = bef.ProductionUnitId) ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Always added, because the template reads from @tableIds. Only farrowings of
                    // these production units can come back.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableIds"));

                    // InvariantCulture keeps the inlined values culture-independent. The template
                    // only consumes arguments {0} to {2}.
                    command.CommandText = String.Format
                                        (CultureInfo.InvariantCulture
                                        , commandText
                                        , farrowingWeaningSql
                                        , EnumHelper.GetDataValue(BreedingEventKind.Farrowing)
                                        , whereConditionSql
                                        , EnumHelper.GetDataValue(BreedingEventKind.Weaning)
                                        , EnumHelper.GetDataValue(BreedingEventNature.WeaningStandard));
                    #endregion

                    using(Data.SqlClient.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while(dataReader.Read())
                        {
                            // Parity is read as nullable here, so farrowings without a parity are
                            // still returned.
                            result.Value.Add(new LogTattooingFarrowingBreedingEvent
                            {
                                Id = dataReader.GetGuidValue("Id"),
                                BreederId = dataReader.GetGuidValue("BreederId"),
                                Parity = dataReader.GetNullableValue<Int16>("Parity")
                            });
                        }
                    }
                }
                // Called after the reader and command are disposed, once all rows are mapped.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Load Events dates
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="farrowings"></param>
        /// <returns></returns>
        internal static BusinessResult<Dictionary<Guid, List<LogTattooingFarrowingBreedingEvent>>> LoadEvents(Int32 domainId, List<LogTattooingFarrowingBreedingEvent> farrowings)
        {
            // Returns, keyed by farrowing id, the coverings, farrowings and weanings of the same
            // sow and parity in date order. Each covering restarts the list, so only the events
            // from the latest covering onward remain. For example, rows covering A, covering B,
            // farrowing F and weaning W give [B, F, W]. A farrowing with a null Parity never
            // matches the equality join and gets no key.
            BusinessResult<Dictionary<Guid, List<LogTattooingFarrowingBreedingEvent>>> result = new BusinessResult<Dictionary<Guid, List<LogTattooingFarrowingBreedingEvent>>>();

            // Value is set before the query, so no matching rows yields an empty dictionary.
            result.Value = new Dictionary<Guid, List<LogTattooingFarrowingBreedingEvent>>();

            using(PODataAccessSession session = new PODataAccessSession(result))
            {
                #region SQL Command
                //On réinitialisera sa liste si on trouve un covering
                using(Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(@"
					SELECT t.Id as FarrowingId, be.Id, be.ProductionUnitId, be.BreederId, be.BatchId, be.EventDate, be.Kind, be.Parity, be.Nature, be.LocalizationId
					FROM @tableFarrowings t
						INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.BreederId = be.BreederId AND t.Parity = be.Parity 
                            AND (be.Kind = @farrowing OR be.Kind = @weaning OR be.Kind = @covering OR be.Kind = @weaning)
					ORDER BY t.Id, be.EventDate "))

                #endregion
                {
                    // These three parameters cover every kind tested in the query text; @weaning
                    // appears twice there but is bound once.
                    command.SetParam("farrowing", EnumHelper.GetDataValue(BreedingEventKind.Farrowing));
                    command.SetParam("covering", EnumHelper.GetDataValue(BreedingEventKind.Covering));
                    command.SetParam("weaning", EnumHelper.GetDataValue(BreedingEventKind.Weaning));

                    // The farrowings are sent as one table-valued parameter, so the whole batch is
                    // loaded in a single query.
                    command.Parameters.Add(CreateTableBreedingEventsSqlParameter(domainId, farrowings, "tableFarrowings"));

                    using(Data.SqlClient.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Despite their names, these variables hold the current row's values. Both
                        // are overwritten at the start of every iteration.
                        Guid previousFarrowingId = new Guid();
                        LogTattooingFarrowingBreedingEvent previousBreedingEvent = new LogTattooingFarrowingBreedingEvent();

                        // The ORDER BY on farrowing id then event date delivers each farrowing's
                        // rows together and in time order. The reset-on-covering logic below
                        // depends on that order.
                        while(dataReader.Read())
                        {
                            previousFarrowingId = dataReader.GetGuidValue("FarrowingId");
                            previousBreedingEvent = CreateBreedingEntity(dataReader);

                            // A farrowing gets its list on its first row, even when that row is a
                            // weaning that is then skipped.
                            if(!result.Value.ContainsKey(previousFarrowingId))
                            {
                                result.Value.Add(previousFarrowingId, new List<LogTattooingFarrowingBreedingEvent>());
                            }

                            // Only the three kinds requested by the query can arrive here.
                            switch(previousBreedingEvent.Kind)
                            {
                                //On insert simplement la mise bas
                                case BreedingEventKind.Farrowing:
                                    // The dictionary entry is created above when no earlier
                                    // row for this farrowing has been read.
                                    result.Value[previousFarrowingId].Add(previousBreedingEvent);
                                    break;
                                case BreedingEventKind.Weaning:

                                    //Sévrage Standard
                                    if(previousBreedingEvent.Nature != BreedingEventNature.WeaningBatteryRemoving)
                                    {
                                        result.Value[previousFarrowingId].Add(previousBreedingEvent);
                                    }
                                    break;

                                case BreedingEventKind.Covering:
                                    // Clearing drops the events that belong to an earlier
                                    // covering, so the list restarts at this covering.
                                    if(result.Value.ContainsKey(previousFarrowingId))
                                    {
                                        result.Value[previousFarrowingId].Clear();
                                        result.Value[previousFarrowingId].Add(previousBreedingEvent);
                                    }
                                    else
                                    {
                                        result.Value.Add(previousFarrowingId, new List<LogTattooingFarrowingBreedingEvent> { previousBreedingEvent });
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Reached only after every row has been grouped.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the identity sows.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="farrowingIds">The farrowing ids.</param>
        /// <returns></returns>
        internal static BusinessResult<Dictionary<Guid, LogTattooingFarrowingBreedingEvent>> LoadIdentitySows(Int32 domainId, List<Guid> farrowingIds)
        {
            // Maps each farrowing id to the identity numbers of its sow. Register and ear tag
            // numbers come from the sow's record in the production unit where the farrowing was
            // entered; the additional and specific numbers and the breed come from the breeder
            // itself.
            BusinessResult<Dictionary<Guid, LogTattooingFarrowingBreedingEvent>> result = new BusinessResult<Dictionary<Guid, LogTattooingFarrowingBreedingEvent>>();

            result.Value = new Dictionary<Guid, LogTattooingFarrowingBreedingEvent>();

            using(PODataAccessSession session = new PODataAccessSession(result))
            {
                #region SQL Command
                using(Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT t.Id as FarrowingId, b.Id, pub.RegisterNo, pub.EarTagNo, b.AdditionalNo, b.SpecificNo, b.BreedId
							FROM @tableIds t
                            INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.Id = be.Id
                            INNER JOIN PO.ProductionUnitBreeder pub ON be.DomainId = pub.DomainId AND be.ProductionUnitId = pub.ProductionUnitId AND be.BreederId = pub.BreederId
                            INNER JOIN PO.Breeder b ON pub.DomainId = b.DomainId AND pub.BreederId = b.Id "))
                #endregion
                {
                    // Only events whose ids are in this list are looked up.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));

                    using(Data.SqlClient.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while(dataReader.Read())
                        {
                            LogTattooingFarrowingBreedingEvent breedingEvent = new LogTattooingFarrowingBreedingEvent();
                            // Id holds the farrowing id, not the sow's, so callers can look the
                            // sow up by farrowing.
                            breedingEvent.Id = dataReader.GetGuidValue("FarrowingId");
                            breedingEvent.BreederId = dataReader.GetGuidValue("Id");
                            breedingEvent.RegisterNo = dataReader.GetStringValue("RegisterNo");
                            breedingEvent.EarTagNo = dataReader.GetStringValue("EarTagNo");
                            breedingEvent.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                            breedingEvent.SpecificNo = dataReader.GetStringValue("SpecificNo");
                            // BreedId may be null and is read as nullable.
                            breedingEvent.BreedId = dataReader.GetNullableValue<Guid>("BreedId");

                            // Dictionary.Add throws if the query returns the same farrowing id
                            // twice.
                            result.Value.Add(breedingEvent.Id, breedingEvent);
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Methode creant le paramètre permettant d'enregistrer en une requete les mises bas.
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="farrowings"></param>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        public static System.Data.SqlClient.SqlParameter CreateTableBreedingEventsSqlParameter(Int32 domainId, List<LogTattooingFarrowingBreedingEvent> farrowings, String parameterName)
        {
            // Adds the @ prefix when it is missing: "tableFarrowings" becomes "@tableFarrowings".
            String finalParameterName = parameterName;

            if(!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                finalParameterName = "@" + parameterName;
            }

            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter(finalParameterName, System.Data.SqlDbType.Structured);
            parameter.Direction = System.Data.ParameterDirection.Input;
            // The twelve metadata columns below must match this server table type in count, order
            // and type.
            parameter.TypeName = "[PO].[TypeTableBreedingEvent]";

            // A record list is only built when there is at least one farrowing. SqlClient does not
            // accept an empty record enumeration for a table-valued parameter.
            if(farrowings != null && farrowings.Count > 0)
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> listOfRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metaDataArray = new Microsoft.SqlServer.Server.SqlMetaData[] { new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("BatchId", System.Data.SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("BreederId", System.Data.SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", System.Data.SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("EventDate", System.Data.SqlDbType.DateTime)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Kind", System.Data.SqlDbType.Char, 1)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Parity", System.Data.SqlDbType.SmallInt)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Nature", System.Data.SqlDbType.Char,1)
                   , new Microsoft.SqlServer.Server.SqlMetaData("IsReal", System.Data.SqlDbType.Bit)
                   , new Microsoft.SqlServer.Server.SqlMetaData("TransferBatchId", System.Data.SqlDbType.UniqueIdentifier)
                   , new Microsoft.SqlServer.Server.SqlMetaData("LocalizationId", System.Data.SqlDbType.UniqueIdentifier)};

                // Only Id, BreederId and Parity carry real data. ProductionUnitId is an empty
                // Guid, EventDate is the current time, Kind and Nature are Unknown and IsReal is
                // true. BatchId, TransferBatchId and LocalizationId stay null. LoadEvents joins
                // only on DomainId, BreederId and Parity, so these fill-in values do not affect
                // its results.
                foreach(LogTattooingFarrowingBreedingEvent previousFarrowing in farrowings)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord catRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metaDataArray);

                    catRecord.SetInt32(0, domainId);
                    catRecord.SetGuid(1, previousFarrowing.Id);
                    catRecord.SetGuid(3, previousFarrowing.BreederId);
                    catRecord.SetGuid(4, Guid.Empty);
                    catRecord.SetDateTime(5, DateTime.Now);
                    catRecord.SetString(6, EnumHelper.GetDataValue(BreedingEventKind.Unknown));

                    // When Parity is missing the column stays null, and that farrowing matches no
                    // events in LoadEvents.
                    if(previousFarrowing.Parity.HasValue)
                    {
                        catRecord.SetInt16(7, (Int16)previousFarrowing.Parity.Value);
                    }

                    catRecord.SetString(8, EnumHelper.GetDataValue(BreedingEventNature.Unknown));
                    catRecord.SetBoolean(9, true);

                    listOfRecords.Add(catRecord);
                }

                parameter.Value = listOfRecords;
            }
            else
            {
                // Only reached for a null or empty farrowings list.
                parameter.Value = null;    //Pour faire passer une table vide pour la sproc SQL.
            }

            return parameter;
        }

        /// <summary>
        /// Methode creant une entité BreedingEvent a partir des resultats d'une requete SQL.
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private static LogTattooingFarrowingBreedingEvent CreateBreedingEntity(Data.SqlClient.DataAccessReaderResult dataReader)
        {
            // Parity is read as a non-nullable Int16. The rows come from LoadEvents, whose
            // equality join on parity excludes null parities. Kind and Nature are converted from
            // their stored one-character values.
            return new LogTattooingFarrowingBreedingEvent
            {
                Id = dataReader.GetGuidValue("Id"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                BreederId = dataReader.GetGuidValue("BreederId"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                EventDate = dataReader.GetValue<DateTime>("EventDate"),
                Kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind")),
                Parity = dataReader.GetValue<Int16>("Parity"),
                Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature")),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
            };
        }

        /// <summary>
        /// Load BreedingWeaning by BreedingEvent
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="weaningIds">The weaning ids.</param>
        /// <returns></returns>
        public static BusinessResult<List<Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning>> LoadBreedingWeanings(Int32 domainId, List<Guid> weaningIds)
        {
            // Returns the weaned count and sow for each listed weaning event that has a weaning
            // detail row. Events without one are silently absent.
            BusinessResult<List<Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning>> result = new BusinessResult<List<Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning>>();

            List<Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning> breedingWeaningList = new List<Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning>();

            using(PODataAccessSession session = new PODataAccessSession(result))
            {
                Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning breedingWeaning = new Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning();

                #region SQL Command
                using(Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT bw.BreedingEventId, bw.WeanedBy, bew.BreederId
						FROM @tableIds t 
                            INNER JOIN PO.BreedingEvent bew
                                ON t.DomainId = bew.DomainId AND t.Id = bew.Id
						    INNER JOIN PO.BreedingWeaning bw ON bew.DomainId = bw.DomainId AND bew.Id = bw.BreedingEventId"))
                #endregion
                {
                    // The weaning ids are passed as a table-valued parameter and joined to their
                    // events.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "tableIds"));

                    using(Data.SqlClient.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while(dataReader.Read())
                        {
                            // A new instance is created for every row. Reusing one object would
                            // leave the list holding the same entry many times.
                            breedingWeaning = new Lanlavik.Porc.Core.Breeding.Inputs.Weanings.BreedingWeaning();
                            breedingWeaning.Id = dataReader.GetGuidValue("BreedingEventId");
                            // WeanedBy is read as a non-nullable Int16.
                            breedingWeaning.WeanedByNumber = dataReader.GetValue<Int16>("WeanedBy");
                            breedingWeaning.SowId = dataReader.GetGuidValue("BreederId");

                            breedingWeaningList.Add(breedingWeaning);
                        }
                    }
                }

                // Value is only assigned on success, so a failed query leaves it unset rather than
                // partly filled.
                if(result.IsSuccess)
                {
                    result.Value = breedingWeaningList;
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Checks the cross bred tattooed.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitIds">The production unit ids.</param>
        /// <returns></returns>
        internal static BusinessResult<LogTattooingFarrowingCrossBreed> LoadLogTattooingFarrowingCrossBreed(Int32 domainId, List<Guid> productionUnitIds)
        {
            // Returns three flags, each true when at least one cross-breed row of the given
            // production units has that tattooing option set. For example, rows with
            // FemalesTattooing 0, 1 and 0 give a MAX of 1, so the flag is true.
            BusinessResult<LogTattooingFarrowingCrossBreed> result = new BusinessResult<LogTattooingFarrowingCrossBreed>();

            result.Value = new LogTattooingFarrowingCrossBreed();

            using(PODataAccessSession session = new PODataAccessSession(result))
            {
                #region SQL Command
                // The bit columns are cast to int because SQL Server's MAX does not accept bit.
                using(Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Max(cast(cb.StillbornsTattooing as int)) as MaxStillbornsTattooing, Max(cast(cb.FemalesTattooing as int)) as MaxFemalesTattooing
                        , Max(cast(MalesTattooing as int)) as MaxMalesTattooing
                    FROM @tableIds t
                    INNER JOIN PO.CrossBreed cb
                    ON t.DomainId = cb.DomainId AND t.Id = cb.ProductionUnitId "))
                #endregion
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                    using(Data.SqlClient.DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // An aggregate without GROUP BY always yields one row. When no cross-breed
                        // rows match, the MAX values are NULL, GetValueOrDefault turns them into
                        // 0, and every flag stays false.
                        if(dataReader.Read())
                        {
                            result.Value.StillbornsTattooing = dataReader.GetNullableValue<Int32>("MaxStillbornsTattooing").GetValueOrDefault() != 0;
                            result.Value.FemalesTattooing = dataReader.GetNullableValue<Int32>("MaxFemalesTattooing").GetValueOrDefault() != 0;
                            result.Value.MalesTattooing = dataReader.GetNullableValue<Int32>("MaxMalesTattooing").GetValueOrDefault() != 0;
                        }
                    }
                }
                // Reached after the single aggregate row has been read.
                session.Complete();
            }
            return result;
        }
    }
}
