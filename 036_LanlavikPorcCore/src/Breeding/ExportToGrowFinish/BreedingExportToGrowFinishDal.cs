/*
 * Reads breeding-herd data for one domain and production unit from the PO schema and maps each row
 * into an entity list wrapped in a BusinessResult. Every loader follows the same path: start with
 * an empty list, open a PODataAccessSession on the result, run SQL filtered by domain and by
 * either a table-valued parameter of ids or a date window, map rows with a private CreateEntity
 * method, then call session.Complete. Event kind, nature and sex codes come from
 * EnumHelper.GetDataValue and fill the '{n}' placeholders through the extra arguments to
 * CreateSqlCommand. LoadBreedingEvents alone runs two queries: it finds each sow's latest entry
 * event, then looks up that sow's same-parity result and service events in other units, and sorts
 * the merged list with CompareMobileBreedingEvent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
    /// <summary>
    /// All members are static and the class has no fields, so loaders share no state between calls;
    /// each call opens and disposes its own session and command.
    /// </summary>
    internal static class BreedingExportToGrowFinishDal
    {
        #region Load

        #region entry

        /// <summary>
        /// Returns one Livestock per matching row of the join, not one per sow. A sow with no
        /// Entry-kind event in this unit, or whose entry event has no BreedingEntry row, is left
        /// out. A sow with two entry events in the unit comes back twice, once with each entry's
        /// weight and origin.
        /// </summary>
        internal static  BusinessResult<List<Livestock>> LoadLivestocks(int domainId, Guid productionUnitId, List<Guid> sowIds)
        {
            // Value starts as an empty list, so callers get a list even when no row is read or the
            // command fails.
            BusinessResult<List<Livestock>> result = new BusinessResult<List<Livestock>>();
            result.Value = new List<Livestock>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT b.Id, b.AdditionalNo, b.BirthDate, b.Sex, b.BirthThirdId
                        , pb.ProductionUnitId, pb.RegisterNo
                        , be.Weight, be.OriginThirdId
                    FROM @tableIds t
                        INNER JOIN PO.ProductionUnitBreeder pb
                            ON t.DomainId = pb.DomainId AND t.ProductionUnitId = pb.ProductionUnitId AND t.Id = pb.BreederId
                        INNER JOIN PO.Breeder b
                            ON pb.DomainId = b.DomainId AND pb.BreederId = b.Id
                        INNER JOIN PO.BreedingEvent bee
                            ON bee.DomainId = pb.DomainId 
                            AND bee.BreederId = pb.BreederId 
                            AND bee.ProductionUnitId = pb.ProductionUnitId 
                        INNER JOIN PO.BreedingEntry be
                            ON be.DomainId = bee.DomainId AND be.BreedingEventId = bee.Id
                    WHERE pb.DomainId = @domainId
                        AND bee.Kind = '{0}'", EnumHelper.GetDataValue((BreedingEventKind.Entry))))
                {
                    // The table parameter carries domainId, productionUnitId and each sow id, and
                    // the join matches on all three, so only production-unit/sow pairs in this
                    // unit are read.
                    command.Parameters.Add(
                        POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "tableIds"));
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // IsSuccess is checked after ExecuteReader, so the loop is skipped when
                        // the result already reports a failure and the list stays empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Livestock Livestock = CreateEntityLivestock(dataReader);
                                result.Value.Add(Livestock);
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// BirthDate is read as a non-nullable DateTime, while the entry weight and both
        /// third-party ids may be null. The Weight column here is BreedingEntry.Weight and is
        /// stored as EntryWeight.
        /// </summary>
        private static Livestock CreateEntityLivestock(DataAccessReaderResult dataReader)
        {
            Livestock result = new Livestock()
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId")
                    , Id = dataReader.GetGuidValue("Id")
                    , Sex = dataReader.GetStringValue("Sex")
                    , RegisterNo = dataReader.GetStringValue("RegisterNo")
                    , AdditionalNo = dataReader.GetStringValue("AdditionalNo")
                    , BirthDate = dataReader.GetValue<DateTime>("BirthDate")
                    , EntryWeight = dataReader.GetNullableValue<decimal>("Weight")
                    , BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId")
                    , OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId")
            };
            return result;
        }

        #endregion entry

        #region abortion

        /// <summary>
        /// The ids are breeding event ids, and the table parameter has no production unit, so rows
        /// are matched on domain and event id only. productionUnitId is not used in the query; it
        /// is stamped onto each entity as it is built.
        /// </summary>
        internal static  BusinessResult<List<BreedingAbortion>> LoadBreedingAbortions(int domainId, Guid productionUnitId, List<Guid> abortionIds)
        {
            BusinessResult<List<BreedingAbortion>> result = new BusinessResult<List<BreedingAbortion>>();
            result.Value = new List<BreedingAbortion>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT a.BreedingEventId, a.Runt
                    FROM @tableIds t
                        INNER JOIN PO.BreedingAbortion a
                            ON t.DomainId = a.DomainId AND t.Id = a.BreedingEventId
                    WHERE a.DomainId = @domainId "))
                {
                    // This overload of CreateTableIdSqlParameter takes no production unit, unlike
                    // the one used for sows.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, abortionIds, "tableIds"));
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingAbortion breedingAbortion = CreateEntityBreedingAbortion(dataReader, productionUnitId);
                                result.Value.Add(breedingAbortion);
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;            
        }

        /// <summary>
        /// Matches output details by event id in the same way as LoadBreedingAbortions. An id with
        /// no BreedingOutput row is simply missing from the list, so the list can be shorter than
        /// outputIds.
        /// </summary>
        internal static  BusinessResult<List<BreedingOutput>> LoadBreedingOutputs(int domainId, Guid productionUnitId, List<Guid> outputIds)
        {
            BusinessResult<List<BreedingOutput>> result = new BusinessResult<List<BreedingOutput>>();
            result.Value = new List<BreedingOutput>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT o.BreedingEventId, o.LeavingReason, o.Pregnancy, o.Weight, o.SaleReason
                    FROM @tableIds t
                        INNER JOIN PO.BreedingOutput o
                            ON t.DomainId = o.DomainId AND t.Id = o.BreedingEventId
                    WHERE o.DomainId = @domainId "))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, outputIds, "tableIds"));
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingOutput breedingOutput = CreateEntityBreedingOutput(dataReader, productionUnitId);
                                result.Value.Add(breedingOutput);
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;            
        }

        /// <summary>
        /// Runt is read as a nullable Int16, so an abortion with no runt count keeps null rather
        /// than 0.
        /// </summary>
        private static BreedingAbortion CreateEntityBreedingAbortion(DataAccessReaderResult dataReader, Guid productionUnitId)
        {
            BreedingAbortion result = new BreedingAbortion()
            {
                ProductionUnitId = productionUnitId,
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                Runt = dataReader.GetNullableValue<Int16>("Runt")
            };
            return result;
        }

        /// <summary>
        /// LeavingReason must be non-null in the row because it is read with GetValue&lt;int&gt;.
        /// SaleReason and Pregnancy are read as strings even though they fill properties named as
        /// ids.
        /// </summary>
        private static BreedingOutput CreateEntityBreedingOutput(DataAccessReaderResult dataReader, Guid productionUnitId)
        {
            BreedingOutput result = new BreedingOutput()
            {
                ProductionUnitId = productionUnitId,
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                LeavingReasonId = dataReader.GetValue<int>("LeavingReason"),
                SaleReasonId = dataReader.GetStringValue("SaleReason"),
                PregnancyStateId = dataReader.GetStringValue("Pregnancy"),
                OutputWeight = dataReader.GetNullableValue<decimal>("Weight"),
            };
            return result;
        }

        #endregion abortion

        #region piglet

        /// <summary>
        /// Farrowing details are matched by event id, and productionUnitId is copied onto each
        /// entity rather than read from the row.
        /// </summary>
        internal static BusinessResult<List<BreedingFarrowing>> LoadBreedingFarrowings(int domainId
            , Guid productionUnitId, List<Guid> farrowingIds)
        {
            BusinessResult<List<BreedingFarrowing>> result = new BusinessResult<List<BreedingFarrowing>>();
            result.Value = new List<BreedingFarrowing>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT f.BreedingEventId, f.Liveborn, f.Stillborn, f.Mummified, f.Adopted, f.Removed
                    FROM @tableIds t
                    INNER JOIN PO.BreedingFarrowing f 
                        ON t.DomainId = f.DomainId AND t.Id = f.BreedingEventId 
                    WHERE f.DomainId = @domainId"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingFarrowing breedingFarrowing = CreateEntityBreedingFarrowing(dataReader, productionUnitId);
                                result.Value.Add(breedingFarrowing);
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Mummified is the only nullable count. Liveborn, Stillborn, Adopted and Removed are read
        /// with GetValue&lt;Int16&gt;, so those columns must be non-null.
        /// </summary>
        private static BreedingFarrowing CreateEntityBreedingFarrowing(DataAccessReaderResult dataReader, Guid productionUnitId)
        {
            BreedingFarrowing result = new BreedingFarrowing()
            {
                ProductionUnitId = productionUnitId,
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                Liveborn = dataReader.GetValue<Int16>("Liveborn"),
                Stillborn = dataReader.GetValue<Int16>("Stillborn"),
                Mummified = dataReader.GetNullableValue<Int16>("Mummified"),
                Adopted = dataReader.GetValue<Int16>("Adopted"),
                Removed = dataReader.GetValue<Int16>("Removed"),
            };
            return result;
        }

        #endregion piglet

        #region weaning

        /// <summary>
        /// Regular weanings are matched by event id. Only the weaned count and the optional total
        /// weight are read.
        /// </summary>
        internal static BusinessResult<List<BreedingWeaning>> LoadBreedingWeanings(int domainId, Guid productionUnitId, List<Guid> weaningIds)
        {
            BusinessResult<List<BreedingWeaning>> result = new BusinessResult<List<BreedingWeaning>>();
            result.Value = new List<BreedingWeaning>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT w.BreedingEventId, w.WeanedBy, w.WeanedTotalWeight
                    FROM @tableIds t
                        INNER JOIN PO.BreedingWeaning w 
                            ON t.DomainId = w.DomainId AND t.Id = w.BreedingEventId
                    WHERE w.DomainId = @domainId"))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "tableIds"));
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingWeaning breedingWeaning = CreateEntityBreedingWeaning(dataReader, productionUnitId);
                                result.Value.Add(breedingWeaning);
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }
        
        /// <summary>
        /// Adoptive weanings are matched by event id like regular ones, and the query also reads
        /// adopted and removed counts and average age.
        /// </summary>
        internal static BusinessResult<List<BreedingAdoptiveWeaning>> LoadBreedingAdoptiveWeanings(int domainId, Guid productionUnitId, List<Guid> weaningAdoptiveIds)
        {
            BusinessResult<List<BreedingAdoptiveWeaning>> result = new BusinessResult<List<BreedingAdoptiveWeaning>>();
            result.Value = new List<BreedingAdoptiveWeaning>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT w.BreedingEventId, w.Adopted, w.Removed, w.WeanedBy, w.WeanedAverageAge, w.WeanedTotalWeight
                    FROM @tableIds t
                        INNER JOIN PO.BreedingAdoptiveWeaning w 
                            ON t.DomainId = w.DomainId AND t.Id = w.BreedingEventId
                    WHERE w.DomainId = @domainId "))
                {
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningAdoptiveIds, "tableIds"));
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingAdoptiveWeaning breedingWeaning = CreateEntityBreedingAdoptiveWeaning(dataReader, productionUnitId);
                                result.Value.Add(breedingWeaning);
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;
            
        }
        
        /// <summary>
        /// Unlike the id-based loaders, this one selects by date window. BETWEEN includes both
        /// ends, so an endPeriodDate at midnight only takes last-day rows stamped at exactly that
        /// instant. Rows with WeanedBy of 0 or less are excluded.
        /// </summary>
        internal static BusinessResult<List<BreedingArtificialWeaning>> LoadBreedingArtificialWeanings(int domainId, Guid productionUnitId
            , DateTime startPeriodDate, DateTime endPeriodDate)
        {
            BusinessResult<List<BreedingArtificialWeaning>> result = new BusinessResult<List<BreedingArtificialWeaning>>();
            result.Value = new List<BreedingArtificialWeaning>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT w.ProductionUnitId, w.NursingRobotId, w.BatchId, w.WeaningDate, w.AdoptionDate
                        , w.Adopted, w.Removed, w.Dead, w.WeanedBy, w.WeanedTotalWeight, w.WeanedAverageAge
                    FROM PO.ArtificialWeaning w 
                    WHERE w.DomainId = @domainId
                        AND w.ProductionUnitId = @productionUnitId
                        AND w.WeaningDate BETWEEN @startDate AND @endDate
                        AND w.WeanedBy > 0"))
                {
                    // productionUnitId is a plain scalar parameter here because there is no table
                    // of ids.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("startDate", startPeriodDate);
                    command.SetParam("endDate", endPeriodDate);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingArtificialWeaning breedingArtificialWeaning = CreateEntityBreedingArtificialWeaning(dataReader);
                                result.Value.Add(breedingArtificialWeaning);
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;
            
        }

        /// <summary>
        /// WeanedTotalWeight may be null, while WeanedBy must be present.
        /// </summary>
        private static BreedingWeaning CreateEntityBreedingWeaning(DataAccessReaderResult dataReader, Guid productionUnitId)
        {
            BreedingWeaning result = new BreedingWeaning()
            {
                ProductionUnitId = productionUnitId,
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                WeanedBy = dataReader.GetValue<Int16>("WeanedBy"),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight")
            };
            return result;
        }

        /// <summary>
        /// WeanedAverageAge stays nullable here, whereas the artificial-weaning mapper turns a null
        /// age into 0.
        /// </summary>
        private static BreedingAdoptiveWeaning CreateEntityBreedingAdoptiveWeaning(DataAccessReaderResult dataReader, Guid productionUnitId)
        {
            BreedingAdoptiveWeaning result = new BreedingAdoptiveWeaning()
            {
                ProductionUnitId = productionUnitId,
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                Adopted = dataReader.GetValue<Int16>("Adopted"),
                Removed = dataReader.GetValue<Int16>("Removed"),
                WeanedBy = dataReader.GetValue<Int16>("WeanedBy"),
                WeanedAverageAge = dataReader.GetNullableValue<Int16>("WeanedAverageAge"),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight")
            };
            return result;
        }

        /// <summary>
        /// ProductionUnitId is read from the row rather than passed in, and BatchId and
        /// AdoptionDate may be null.
        /// </summary>
        private static BreedingArtificialWeaning CreateEntityBreedingArtificialWeaning(DataAccessReaderResult dataReader)
        {
            BreedingArtificialWeaning result = new BreedingArtificialWeaning()
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                NursingRobotId = dataReader.GetGuidValue("NursingRobotId"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                AdoptionDate = dataReader.GetNullableValue<DateTime>("AdoptionDate"),
                WeaningDate = dataReader.GetValue<DateTime>("WeaningDate"),
                Adopted = dataReader.GetValue<Int16>("Adopted"),
                Removed = dataReader.GetValue<Int16>("Removed"),
                Dead = dataReader.GetValue<Int16>("Dead"),
                WeanedBy = dataReader.GetValue<Int16>("WeanedBy"),
                WeanedAverageAge = dataReader.GetNullableValue<Int16>("WeanedAverageAge").GetValueOrDefault(),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight")
            };
            return result;
        }

        #endregion weaning

        #region breedingEvent

        /// <summary>
        /// Two passes. The first reads every non-culling event of the listed sows in this unit. The
        /// second, run only when some sow has an Entry event of Entry nature, reads that sow's
        /// latest same-parity Result or Service event in other units. Result rows are added as
        /// CullingResult events; Service rows lower the parity of the sow's entry event.
        /// </summary>
        internal static BusinessResult<List<BreedingEvent>> LoadBreedingEvents(int domainId, Guid productionUnitId, List<Guid> sowIds)
        {
            BusinessResult<List<BreedingEvent>> result = new BusinessResult<List<BreedingEvent>>();
            result.Value = new List<BreedingEvent>();
            // Keyed by sow id. It holds the same BreedingEvent instances that are added to
            // result.Value, so changes made through it show up in the returned list.
            Dictionary<Guid, BreedingEvent> breedingEventCullings = new Dictionary<Guid, BreedingEvent>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT b.ProductionUnitId, b.Id, b.BreederId, b.EventDate, b.Kind, b.Nature, b.Parity, b.BatchId
                    FROM @tableIds t
                        INNER JOIN PO.BreedingEvent b
                            ON t.DomainId = b.DomainId AND t.ProductionUnitId = b.ProductionUnitId AND t.Id = b.BreederId
                    WHERE b.DomainId = @domainId
                        AND b.Kind != '{0}' "
                    , EnumHelper.GetDataValue(BreedingEventKind.Culling)))
                {
                    command.Parameters.Add(
                        POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "tableIds"));
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingEvent breedingEvent = CreateEntityBreedingEvent(dataReader);
                                result.Value.Add(breedingEvent);
                                // Only events that are both Entry kind and Entry nature are
                                // candidates for the per-sow entry used by the second query.
                                if (breedingEvent.EventKind == EnumHelper.GetDataValue((BreedingEventKind.Entry))
                                    && breedingEvent.EventNature == EnumHelper.GetDataValue((BreedingEventNature.Entry)))
                                {
                                    // When the same sow has several Entry events of Entry nature
                                    // in this unit, the latest one is kept.
                                    BreedingEvent knownEntry;
                                    // The comparison is strict, so when two entries share the same
                                    // EventDate the first one read is kept.
                                    if (!breedingEventCullings.TryGetValue(breedingEvent.LivestockId, out knownEntry)
                                        || knownEntry.EventDate < breedingEvent.EventDate)
                                    {
                                        breedingEventCullings[breedingEvent.LivestockId] = breedingEvent;
                                    }
                                }
                            }
                        }
                    }
                }

                // The second query is skipped when the first pass failed or found no qualifying
                // entry, which also keeps an empty table parameter out of it.
                if (result.IsSuccess && !breedingEventCullings.IsNullOrEmpty())
                {
                    // The table gives, per sow, this unit as BreedId and the entry's parity.
                    // Events b come from other units with that parity and kind Result or Service;
                    // the b2 anti-join keeps b only when no Farrowing, Abortion, Result or Service
                    // of the same parity follows it in its own unit. TransferBatchId is aliased as
                    // BatchId so CreateEntityBreedingEvent can map these rows.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT b.ProductionUnitId, b.Id, b.BreederId, b.EventDate, b.Kind, b.Nature, b.Parity, b.TransferBatchId as BatchId, l.LastEventLastParityId
                            FROM @tableIds t
                                INNER JOIN PO.Livestock l
                                    ON t.DomainId = l.DomainId AND t.SowId = l.BreederId AND t.BreedId = l.ProductionUnitId
                                INNER JOIN PO.BreedingEvent b
                                    ON t.DomainId = b.DomainId AND t.SowId = b.BreederId AND t.BreedId != b.ProductionUnitId
                                LEFT JOIN PO.BreedingEvent b2
                                    ON b2.DomainId = b.DomainId 
                                      AND b2.BreederId = b.BreederId 
                                      AND b2.ProductionUnitId = b.ProductionUnitId 
                                      AND b2.Parity = b.Parity 
                                      AND (b2.Kind = '{0}' OR b2.Kind = '{1}' OR b2.Kind = '{2}' OR b2.Kind = '{3}') 
                                      AND b2.EventDate > b.EventDate
                            WHERE t.Parity = b.Parity                                 
                                AND (b.Kind = '{2}' OR b.Kind = '{3}')
                                AND b2.Id IS NULL "
                        , EnumHelper.GetDataValue(BreedingEventKind.Farrowing), EnumHelper.GetDataValue(BreedingEventKind.Abortion)
                        , EnumHelper.GetDataValue(BreedingEventKind.Result), EnumHelper.GetDataValue(BreedingEventKind.Service)))
                    {
                        // The table is built from the parities held before this query runs, so
                        // decrements made while reading rows do not change what the query matches.
                        command.Parameters.Add(CreateTableTransferSqlParameter(domainId, breedingEventCullings, "tableIds"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Read before mapping so a Service row can be compared with
                                    // the last event of the sow's last parity in this unit.
                                    Guid? lastEventLastParityId = dataReader.GetNullableValue<Guid>("LastEventLastParityId");
                                    BreedingEvent breedingEvent = CreateEntityBreedingEvent(dataReader);
                                    if (EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind) == BreedingEventKind.Result)
                                    {
                                        // The key is present because the row's BreederId joins to
                                        // the SowId taken from this dictionary. The Result event
                                        // is moved into this unit and marked CullingResult before
                                        // being added.
                                        breedingEvent.ProductionUnitId = breedingEventCullings[breedingEvent.LivestockId].ProductionUnitId;
                                        breedingEvent.EventNature = EnumHelper.GetDataValue(BreedingEventNature.CullingResult);
                                        result.Value.Add(breedingEvent);
                                    }
                                    else if (EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind) == BreedingEventKind.Service
                                        && !Lanlavik.GuidHelper.IsEqual(breedingEvent.Id, lastEventLastParityId))
                                    {
                                        breedingEventCullings[breedingEvent.LivestockId].EventParity--;
                                    }
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }
            // Sorting merges the CullingResult events into each sow's timeline. It is skipped on
            // failure or when the list is empty.
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                result.Value.Sort(CompareMobileBreedingEvent);
            }
            return result;
        }

        /// <summary>
        /// Reads events by date window rather than by sow. Entry, Weaning and Output must fall in
        /// the period, while Farrowing is taken from weaningPigletsAgeMax days earlier. Rows come
        /// ordered by breeder, date and kind from SQL, and no comparer sort is applied.
        /// </summary>
        internal static BusinessResult<List<BreedingEvent>> LoadBreedingEventsDravaNo(int domainId, Guid productionUnitId, DateTime startPeriodDate, DateTime endPeriodDate
            , Int32 weaningPigletsAgeMax)
        {
            BusinessResult<List<BreedingEvent>> result = new BusinessResult<List<BreedingEvent>>();
            result.Value = new List<BreedingEvent>();
            Dictionary<Guid, BreedingEvent> breedingEventCullings = new Dictionary<Guid, BreedingEvent>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT b.ProductionUnitId, b.Id, b.BreederId, b.EventDate, b.Kind, b.Nature, b.Parity, b.BatchId
                    FROM PO.BreedingEvent b
                    WHERE b.DomainId = @domainId
                        AND b.ProductionUnitId = @productionUnitId
                        AND (((b.Kind = '{0}' OR b.Kind = '{1}' OR b.Kind = '{2}')
                                AND b.EventDate BETWEEN @startDate AND @endDate)
                            OR (b.Kind = '{3}'
                                AND b.EventDate BETWEEN @startFarrowingDate AND @endDate))
                    ORDER BY b.BreederId, b.EventDate, b.Kind"
                    , EnumHelper.GetDataValue(BreedingEventKind.Entry), EnumHelper.GetDataValue(BreedingEventKind.Weaning)
                    , EnumHelper.GetDataValue(BreedingEventKind.Output), EnumHelper.GetDataValue(BreedingEventKind.Farrowing)))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("startDate", startPeriodDate);
                    // Example: with weaningPigletsAgeMax of 28, farrowings from 28 days before
                    // startPeriodDate up to endPeriodDate are included.
                    command.SetParam("startFarrowingDate", startPeriodDate.AddDays(-weaningPigletsAgeMax));
                    command.SetParam("endDate", endPeriodDate);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingEvent breedingEvent = CreateEntityBreedingEvent(dataReader);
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
        /// Returns each female breeder once (DISTINCT) that has an Entry, Output, Result or Weaning
        /// event in this unit within the period. A sow with only farrowing or service events in the
        /// window is not returned.
        /// </summary>
        internal static BusinessResult<List<Guid>> SearchSowIds(int domainId, Guid productionUnitId, DateTime startPeriodDate, DateTime endPeriodDate)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT distinct e.BreederId
                    FROM PO.BreedingEvent e
                        INNER JOIN PO.Breeder b
                            ON e.DomainId = b.DomainId AND e.BreederId = b.Id
                    WHERE e.DomainId = @domainId 
                        AND e.ProductionUnitId = @productionUnitId
                        AND (e.Kind = '{1}' OR e.Kind = '{2}' OR e.Kind = '{3}' OR e.Kind = '{4}')
                        AND b.Sex = '{0}'
                        AND e.EventDate BETWEEN @startDate AND @endDate "
                    , EnumHelper.GetDataValue((Sex.Female)), EnumHelper.GetDataValue((BreedingEventKind.Entry))
                    , EnumHelper.GetDataValue((BreedingEventKind.Output)), EnumHelper.GetDataValue(BreedingEventKind.Result)
                    , EnumHelper.GetDataValue(BreedingEventKind.Weaning)))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("startDate", startPeriodDate);
                    command.SetParam("endDate", endPeriodDate);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("BreederId"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns male breeders whose stay in this unit, taken from PO.Livestock, starts or ends
        /// within the period. A boar that entered before the period and left after it, or has not
        /// left, is excluded. The entry and output joins are outer joins, so a boar without those
        /// events is still returned with null weights and reasons; several entry or output events
        /// produce several rows.
        /// </summary>
        internal static BusinessResult<List<BoarFull>> LoadFarmBoars(int domainId, Guid productionUnitId, DateTime startPeriodDate, DateTime endPeriodDate)
        {
            BusinessResult<List<BoarFull>> result = new BusinessResult<List<BoarFull>>();
            result.Value = new List<BoarFull>();            

            using (PODataAccessSession session = new PODataAccessSession(result))
            {                
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT b.Id, b.AdditionalNo, b.BirthDate, b.BirthThirdId
                            , p.RegisterNo
                            , l.EntryDate, l.OutputDate
                            , bo.LeavingReason, bo.SaleReason, bo.Weight as OutputWeight
                            , be.Weight as EntryWeight, be.OriginThirdId
                        FROM PO.Livestock l
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                            INNER JOIN PO.ProductionUnitBreeder p
		                        ON p.DomainId = l.DomainId AND p.BreederId = l.BreederId AND p.ProductionUnitId = l.ProductionUnitId
                            LEFT OUTER JOIN PO.BreedingEvent bee
                                ON bee.DomainId = l.DomainId 
                                AND bee.BreederId = l.BreederId 
                                AND bee.ProductionUnitId = l.ProductionUnitId 
                                AND bee.Kind = '{2}'
                            LEFT OUTER JOIN PO.BreedingEntry be
                                ON be.DomainId = bee.DomainId AND be.BreedingEventId = bee.Id
                            LEFT OUTER JOIN PO.BreedingEvent beo
                                ON beo.DomainId = l.DomainId 
                                AND beo.BreederId = l.BreederId 
                                AND beo.ProductionUnitId = l.ProductionUnitId 
                                AND beo.Kind = '{1}'
                            LEFT OUTER JOIN PO.BreedingOutput bo
                                ON bo.DomainId = beo.DomainId AND bo.BreedingEventId = beo.Id
                        WHERE l.DomainId = @domainId 
                            AND l.ProductionUnitId = @productionUnitId
                            AND b.Sex = '{0}'
                            AND (l.EntryDate BETWEEN @startDate AND @endDate
                                OR l.OutputDate BETWEEN @startDate AND @endDate)"
                        , EnumHelper.GetDataValue((Sex.Male)), EnumHelper.GetDataValue((BreedingEventKind.Output))
                        , EnumHelper.GetDataValue((BreedingEventKind.Entry))))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("startDate", startPeriodDate);
                    command.SetParam("endDate", endPeriodDate);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BoarFull boarFull = CreateEntityBoarFull(dataReader, productionUnitId);
                                result.Value.Add(boarFull);
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Shared by all three event queries. BreederId becomes LivestockId, and a null Parity
        /// becomes 0.
        /// </summary>
        private static BreedingEvent CreateEntityBreedingEvent(DataAccessReaderResult dataReader)
        {
            BreedingEvent result = new BreedingEvent()
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId")
                    , Id = dataReader.GetGuidValue("Id")
                    , LivestockId = dataReader.GetGuidValue("BreederId")
                    , EventDate = dataReader.GetValue<DateTime>("EventDate")
                    , EventKind = dataReader.GetStringValue("Kind")
                    , EventNature = dataReader.GetStringValue("Nature")
                    , EventParity = dataReader.GetNullableValue<Int16>("Parity").GetValueOrDefault()
                    , BatchId = dataReader.GetNullableValue<Guid>("BatchId")
            };
            return result;
        }
        
        /// <summary>
        /// The Boar and ProductionRange blocks are nested object initializers: they set properties
        /// on instances that BoarFull must already hold and create no new objects. EntryDate must
        /// be non-null; OutputDate, LeavingReason and both weights may be null.
        /// </summary>
        private static BoarFull CreateEntityBoarFull(DataAccessReaderResult dataReader, Guid productionUnitId)
        {
            BoarFull result = new BoarFull()
            {
                Boar = {
                        ProductionUnitId = productionUnitId
                        , Id = dataReader.GetGuidValue("Id")
                        , AdditionalNo = dataReader.GetStringValue("AdditionalNo")
                        , BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate")
                        , BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId")
                    }
                , ProductionRange = {
                        ProductionUnitId = productionUnitId
                        , RegisterNo = dataReader.GetStringValue("RegisterNo")
                        , BoarId = dataReader.GetGuidValue("Id")
                        , LeavingReasonId = dataReader.GetNullableValue<Int32>("LeavingReason")
                        , SaleReasonId = dataReader.GetStringValue("SaleReason")
                        , ProductionStartDate = dataReader.GetValue<DateTime>("EntryDate")
                        , ProductionEndDate = dataReader.GetNullableValue<DateTime>("OutputDate")
                        , EntryWeight = dataReader.GetNullableValue<decimal>("EntryWeight")
                        , OutputWeight = dataReader.GetNullableValue<decimal>("OutputWeight")
                        , OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId")
                    }
            };
            return result;
        }

        /// <summary>
        /// Orders nulls first, then by sow id, event date and kind, compared ordinally and ignoring
        /// case. Guid.CompareTo orders values differently from SQL Server uniqueidentifier sorting,
        /// so this order can differ from a SQL ORDER BY BreederId. List.Sort is unstable, so events
        /// equal on all three keys may come out in any relative order.
        /// </summary>
        private static int CompareMobileBreedingEvent(BreedingEvent x, BreedingEvent y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    // If x is null and y is null, they're equal. 
                    return 0;
                }

                // If x is null and y is not null, y is greater. 
                return -1;
            }
            // If x is not null and y is null, x is greater.
            else if (y == null)
            {
                return 1;
            }


            // Both are not null: compare by livestock, then date, then kind.
            int retval = x.LivestockId.CompareTo(y.LivestockId);
            // A later key is only compared when all earlier keys are equal.
            if (retval == 0)
            {
                retval = x.EventDate.CompareTo(y.EventDate);
            }
            if (retval == 0)
            {
                retval = String.Compare(x.EventKind, y.EventKind, StringComparison.OrdinalIgnoreCase);
            }
            return retval;
        }

        /// <summary>
        /// Builds the [PO].[TypeTableSowParity] table-valued parameter with one record per
        /// dictionary entry, that is one per sow. Only DomainId, SowId, BreedId (filled with the
        /// production unit id) and Parity are set; the other columns are not set.
        /// </summary>
        public static SqlParameter CreateTableTransferSqlParameter(int domainId, Dictionary<Guid, BreedingEvent> transfers, string parameterName)
        {
            string sqlParameterName = parameterName;
            // Adds the "@" prefix if the caller left it off, so "tableIds" and "@tableIds" give
            // the same parameter name.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableSowParity]";

            if (!transfers.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // Column order and types must match the server table type, because records are
                // filled by ordinal and not by name.
                Microsoft.SqlServer.Server.SqlMetaData[] metadata = new Microsoft.SqlServer.Server.SqlMetaData[] { 
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int)
                    , new Microsoft.SqlServer.Server.SqlMetaData("SowId", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.DateTime)
                    , new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20)
                    , new Microsoft.SqlServer.Server.SqlMetaData("BreedId", SqlDbType.UniqueIdentifier)
                    , new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20)
                    , new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20)
                    , new Microsoft.SqlServer.Server.SqlMetaData("Parity", SqlDbType.SmallInt)
                    , new Microsoft.SqlServer.Server.SqlMetaData("AllEvents", SqlDbType.Bit)
                    , new Microsoft.SqlServer.Server.SqlMetaData("ToCull", SqlDbType.Bit)
                };

                foreach (BreedingEvent transfer in transfers.Values)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metadata);
                    // Ordinals 0, 1, 4 and 7 are DomainId, SowId, BreedId and Parity in the
                    // metadata above.
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, transfer.LivestockId);
                    record.SetGuid(4, transfer.ProductionUnitId);
                    // The int parity is narrowed to SmallInt to fit the Parity column.
                    record.SetInt16(7, (Int16)transfer.EventParity);

                    records.Add(record);
                }
                sqlParameter.Value = records;
            }
            else
            {
                // ADO.NET rejects an empty SqlDataRecord list for a structured parameter, so no
                // sows is sent as a null value instead.
                sqlParameter.Value = null;
            }
            return sqlParameter;
        }
        #endregion breedingEvent

        #endregion Load
    }
}
