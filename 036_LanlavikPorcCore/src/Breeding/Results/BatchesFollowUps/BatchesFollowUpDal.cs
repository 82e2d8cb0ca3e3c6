/*
 * Reads breeding data from SQL Server for a batch follow-up: the date of the latest covering whose
 * parity ended in a normal weaning, the sow/parity pairs linked to a set of batches or to a date
 * period, and then the events of those pairs. The sow/parity rows returned by
 * LoadBatchesFollowUpBatch or LoadBatchesFollowUpPeriod are what LoadBatchesFollowUpEvents takes
 * as input; it sends them back to the server as a table-valued parameter built by
 * CreateTableBatchesFollowupSowParitySqlParameter. Each query runs inside a PODataAccessSession
 * bound to the BusinessResult it fills. Event kind and nature codes are placed into the SQL text
 * with string.Format from the enums' data values, while caller inputs go in as SQL parameters.
 * Each event row becomes a typed object chosen by a factory from its kind and nature.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// One sow in one parity, with identification columns from PO.Breeder and
    /// PO.ProductionUnitBreeder; its fields are the row shape sent as PO.TypeTableSowParity by
    /// CreateTableBatchesFollowupSowParitySqlParameter.
    /// </summary>
    internal class BatchesFollowUpSowParity
    {
        public Guid SowId { get; set; }

        public DateTime? BirthDate { get; set; }

        public string AdditionalNo { get; set; }

        public Guid? BreedId { get; set; }

        public string RegisterNo { get; set; }

        public string EarTagNo { get; set; }

        /// <summary>
        /// Read from a SQL smallint and written back as SmallInt, so it is expected to stay within
        /// the Int16 range.
        /// </summary>
        public int Parity { get; set; }

        public bool ToCull { get; set; }

        /// <summary>
        /// Not set by either loader in this class, so rows coming from them carry false; when true,
        /// LoadBatchesFollowUpEvents returns every event of the parity instead of farrowings only.
        /// </summary>
        public bool AllEvents { get; set; }
    }

    internal static class BatchesFollowUpDal
    {
        /// <summary>
        /// Gets the latest covering date in the unit among coverings whose breeder and parity also
        /// have a Weaning event of Weaner nature anywhere in the domain, since the weaning join has
        /// no unit filter. MAX yields NULL when no covering matches.
        /// </summary>
        internal static BusinessResult<DateTime?> GetLastCovering(int domainId, Guid productionUnitId)
        {
            BusinessResult<DateTime?> lastCoveringBatchesFollowUps = new BusinessResult<DateTime?>
            {
                Value = null
            };

            using (var accessSession = new PODataAccessSession(lastCoveringBatchesFollowUps))
            {
                // Placeholder order does not follow text order: {0} is Weaning, {1} is Covering
                // and {2} is the Weaner nature.
                using (var cmd = accessSession.CreateSqlCommand(string.Format(@"
                    SELECT Max(covering.EventDate)
                    FROM PO.BreedingEvent covering
                    INNER JOIN PO.BreedingEvent weaning
                    ON covering.DomainId = weaning.DomainId AND covering.BreederId = weaning.BreederId AND covering.Parity = weaning.Parity AND weaning.Kind = '{0}' AND weaning.Nature = '{2}'
                    WHERE covering.DomainId = @domainId AND covering.ProductionUnitId = @productionUnitId AND covering.Kind = '{1}' ",
                     BreedingEventKind.Weaning.GetDataValue(),
                     BreedingEventKind.Covering.GetDataValue(),
                     BreedingEventNature.Weaner.GetDataValue())))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    var lastCovering = cmd.ExecuteScalar();
                    lastCoveringBatchesFollowUps.Value = lastCovering.CommandResultAsDateTime;
                }

                // Complete is reached here only on success; the other loaders call it without
                // checking.
                if (lastCoveringBatchesFollowUps.IsSuccess)
                {
                    accessSession.Complete();
                }
            }

            return lastCoveringBatchesFollowUps;
        }

        /// <summary>
        /// Collects distinct breeder/parity pairs from events whose BatchId is in batchIds within
        /// this unit, plus events whose TransferBatchId is in batchIds in any unit of the domain,
        /// because the second branch has no unit filter. UNION drops duplicates, so a sow/parity
        /// appears once even when both branches match. Only sows registered on the unit through
        /// ProductionUnitBreeder are kept, and events with a NULL parity are excluded. Rows come
        /// back ordered by breeder, then parity.
        /// </summary>
        internal static BusinessResult<List<BatchesFollowUpSowParity>> LoadBatchesFollowUpBatch(int domainId, Guid productionUnitId, List<Guid> batchIds)
        {
            BusinessResult<List<BatchesFollowUpSowParity>> batchesFollowUpSowParityBusinessResult = new BusinessResult<List<BatchesFollowUpSowParity>>();
            batchesFollowUpSowParityBusinessResult.Value = new List<BatchesFollowUpSowParity>();
            using (var accessSession = new PODataAccessSession(batchesFollowUpSowParityBusinessResult))
            {
                using (var cmd = accessSession.CreateSqlCommand(@"
                    With cte_SowParity as 
                    (
	                    SELECT distinct be.DomainId, be.BreederId, be.Parity
	                    FROM @batchIds b1
		                    INNER JOIN PO.BreedingEvent be 
			                    ON b1.DomainId = be.DomainId 
				                    AND b1.Id = be.BatchId
	                    WHERE be.DomainId =@domainId
		                    AND be.productionUnitId = @productionUnitId
	                        AND be.Parity IS NOT NULL
	                    UNION
	                    SELECT distinct be.DomainId, be.BreederId, be.Parity
	                    FROM @batchIds b1
		                    INNER JOIN PO.BreedingEvent be 
			                    ON b1.DomainId = be.DomainId 
				                    AND b1.Id = be.TransferBatchId
	                    WHERE be.DomainId = @domainId
	                        AND be.Parity IS NOT NULL
                    )
                    SELECT be.BreederId, b.AdditionalNo, b.BirthDate, b.BreedId, b.ToCull, pub.RegisterNo, pub.EarTagNo, be.Parity
                    FROM cte_SowParity be
                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON be.DomainId = pub.DomainId 
                            AND be.BreederId = pub.BreederId
                        INNER JOIN PO.Breeder b
                            ON be.DomainId = b.DomainId AND be.BreederId = b.Id
                    WHERE pub.DomainId = @domainId 
                        AND pub.ProductionUnitId = @productionUnitId 
                    ORDER BY be.BreederId, be.Parity "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    // The ids travel as a table parameter carrying domainId, which the CTE matches
                    // against b1.DomainId as well as b1.Id.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, batchIds, "batchIds"));


                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Parity comes from a smallint column and is widened to int.
                            batchesFollowUpSowParityBusinessResult.Value.Add(
                                new BatchesFollowUpSowParity
                                {
                                    SowId = reader.GetGuidValue("BreederId"),
                                    Parity = reader.GetValue<short>("Parity"),
                                    AdditionalNo = reader.GetStringValue("AdditionalNo"),
                                    BirthDate = reader.GetNullableValue<DateTime>("BirthDate"),
                                    BreedId = reader.GetGuidValue("BreedId"),
                                    ToCull = reader.GetValue<bool>("ToCull"),
                                    RegisterNo = reader.GetStringValue("RegisterNo"),
                                    EarTagNo = reader.GetStringValue("EarTagNo")
                                }
                                );
                        }
                    }
                }

                // Called without checking the result's success state, unlike GetLastCovering.
                accessSession.Complete();
            }

            return batchesFollowUpSowParityBusinessResult;
        }

        /// <summary>
        /// Unions three sources of sow/parity pairs for a period whose bounds are both inclusive.
        /// The first is coverings in the unit dated inside the period. The second is adoptive
        /// weanings in the unit whose theoretical covering falls in the period, that date being the
        /// weaning date minus coveringFarrowingAverageValue minus WeanedAverageAge days. The third
        /// is sows that entered the unit by transfer with EntryParity above 0, whose transfer-out
        /// record's last event is a covering in the period or an ultrasound output matching the
        /// interval window. UNION removes repeated rows, and output is ordered by breeder, then
        /// parity.
        /// </summary>
        internal static BusinessResult<List<BatchesFollowUpSowParity>> LoadBatchesFollowUpPeriod(int domainId, Guid productionUnitId,
            DateTime? startDate, DateTime? endDate, int coveringFarrowingAverageValue,
            int coveringUltrasonIntervalMin, int coveringUltrasonIntervalMax)
        {
            BusinessResult<List<BatchesFollowUpSowParity>> batchesFollowUpSowParityBusinessResult = new BusinessResult<List<BatchesFollowUpSowParity>>();
            batchesFollowUpSowParityBusinessResult.Value = new List<BatchesFollowUpSowParity>();
            using (var accessSession = new PODataAccessSession(batchesFollowUpSowParityBusinessResult))
            {
                // Placeholders: {0} Covering, {1} Weaning, {2} Adopter nature, {3} TransferOutput
                // nature, {4} TransferEntry nature, {5} OutputOfUltrasound kind. The French SQL
                // comments describe each UNION branch.
                using (var cmd = accessSession.CreateSqlCommand(string.Format(
                    @"
                    -- Les saillies de l'UP et de la période
                    SELECT be.BreederId, be.Parity, b.AdditionalNo, b.BirthDate, b.BreedId, b.ToCull, pub.RegisterNo, pub.EarTagNo                                                                                 
                    FROM PO.BreedingEvent be 
                    INNER JOIN PO.Breeder b
                        ON be.DomainId = b.DomainId AND be.BreederId = b.Id
                    INNER JOIN PO.ProductionUnitBreeder pub
                        ON b.DomainId = pub.DomainId AND pub.ProductionUnitId = @productionUnitId AND b.Id = pub.BreederId
                    WHERE be.DomainId = @domainId AND be.ProductionUnitId = @productionUnitId AND be.Kind = '{0}' 
                        AND be.EventDate >= @startDate AND be.EventDate <= @endDate 

                    UNION
                    -- Les sevrages adoptifs de l'UP dont la saillie théorique est sur la période
                    SELECT be.BreederId, be.Parity, b.AdditionalNo, b.BirthDate, b.BreedId, b.ToCull, pub.RegisterNo, pub.EarTagNo                                                                                  
                    FROM PO.BreedingEvent be 
                    INNER JOIN PO.Breeder b
                        ON be.DomainId = b.DomainId AND be.BreederId = b.Id
                    INNER JOIN PO.ProductionUnitBreeder pub
                        ON b.DomainId = pub.DomainId AND pub.ProductionUnitId = @productionUnitId AND b.Id = pub.BreederId
                    INNER JOIN PO.BreedingAdoptiveWeaning baw
                        ON be.DomainId = baw.DomainId AND be.Id = baw.BreedingEventId AND be.Kind = '{1}' AND be.Nature = '{2}'
                    WHERE be.DomainId = @domainId AND be.ProductionUnitId = @productionUnitId
                        AND DATEADD(DAY,- @coveringFarrowingAverageValue - baw.WeanedAverageAge, be.EventDate) >= @startDate
                        AND DATEADD(DAY,- @coveringFarrowingAverageValue - baw.WeanedAverageAge, be.EventDate) <=  @endDate

                    UNION 
                    -- Les saillies avant transfert sur l'UP et de la période
                    SELECT be.BreederId, be.Parity, b.AdditionalNo, b.BirthDate, b.BreedId, b.ToCull, pub.RegisterNo, pub.EarTagNo                                                                                  
                    FROM PO.LiveStock l1
                    INNER JOIN PO.LiveStock l2 
                        ON l1.DomainId = l2.DomainId AND l1.BreederId = l2.BreederId AND l2.OutputNature = '{3}'
                    INNER JOIN PO.BreedingEvent be 
                        ON l2.DomainId = be.DomainId AND l2.LastEventLastParityId = be.Id 
                            AND ((be.Kind = '{0}' AND be.EventDate >= @startDate AND be.EventDate <= @endDate) 
                                OR (be.Kind = '{5}' AND DATEADD(DAY, - @coveringUltrasonIntervalMin, be.EventDate) >= @startDate 
                                    AND DATEADD(DAY, - @coveringUltrasonIntervalMax, be.EventDate) <= @endDate)) AND l1.EntryNature = '{4}' AND l1.EntryParity > 0 
                    INNER JOIN PO.Breeder b
                        ON be.DomainId = b.DomainId AND be.BreederId = b.Id
                    INNER JOIN PO.ProductionUnitBreeder pub
                        ON b.DomainId = pub.DomainId AND pub.ProductionUnitId = @productionUnitId AND b.Id = pub.BreederId
                    WHERE l1.DomainId = @domainId AND l1.ProductionUnitId = @productionUnitId 
                    ORDER BY be.BreederId, be.Parity",
                     BreedingEventKind.Covering.GetDataValue(),
                     BreedingEventKind.Weaning.GetDataValue(),
                     BreedingEventNature.Adopter.GetDataValue(),
                     BreedingEventNature.TransferOutput.GetDataValue(),
                     BreedingEventNature.TransferEntry.GetDataValue(),
                     BreedingEventKind.OutputOfUltrasound.GetDataValue())))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("startDate", startDate);
                    cmd.SetParam("endDate", endDate);
                    // Example for the adoptive branch: a weaning 140 days after startDate, with
                    // this value at 115 and WeanedAverageAge 25, gives a theoretical covering of
                    // 140 − 115 − 25 = 0 days after startDate, so it lands on the lower bound and
                    // is kept.
                    cmd.SetParam("coveringFarrowingAverageValue", coveringFarrowingAverageValue);
                    // For the ultrasound case the covering is estimated between EventDate − Max
                    // and EventDate − Min days, and the row is kept when that range overlaps the
                    // period. Example: an ultrasound on day 30 with Min 21 and Max 35 spans day −5
                    // to day 9, which overlaps a period of days 0 to 60.
                    cmd.SetParam("coveringUltrasonIntervalMin", coveringUltrasonIntervalMin);
                    cmd.SetParam("coveringUltrasonIntervalMax", coveringUltrasonIntervalMax);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            batchesFollowUpSowParityBusinessResult.Value.Add(
                                new BatchesFollowUpSowParity
                                {
                                    SowId = reader.GetGuidValue("BreederId"),
                                    Parity = reader.GetValue<short>("Parity"),
                                    AdditionalNo = reader.GetStringValue("AdditionalNo"),
                                    BirthDate = reader.GetNullableValue<DateTime>("BirthDate"),
                                    BreedId = reader.GetGuidValue("BreedId"),
                                    ToCull = reader.GetValue<bool>("ToCull"),
                                    RegisterNo = reader.GetStringValue("RegisterNo"),
                                    EarTagNo = reader.GetStringValue("EarTagNo"),
                                }
                                );
                        }
                    }
                }

                accessSession.Complete();
            }

            return batchesFollowUpSowParityBusinessResult;
        }

        /// <summary>
        /// For each sow/parity in sows, reads events of that breeder and parity from any unit of
        /// the domain: farrowings only, unless the row's AllEvents is true. Entry events are always
        /// excluded, and outputs are excluded unless they were recorded in this unit. Each detail
        /// table is left-joined under its own kind condition, so at most one detail table supplies
        /// values for a row. Rows are ordered by breeder, parity, date and kind, and each one is
        /// converted by CreateSowCareerResultBreedingEventsEntity.
        /// </summary>
        internal static BusinessResult<List<SowCareerResultBreedingEvent>> LoadBatchesFollowUpEvents(int domainId, Guid productionUnitId, List<BatchesFollowUpSowParity> sows)
        {
            BusinessResult<List<SowCareerResultBreedingEvent>> sowCareerResultEventList =
                new BusinessResult<List<SowCareerResultBreedingEvent>>();

            sowCareerResultEventList.Value = new List<SowCareerResultBreedingEvent>();

            using (var accessSession = new PODataAccessSession(sowCareerResultEventList))
            {
                // Placeholders: {0} Farrowing, {1} Weaning, {2} Adopter, {3} Output, {4} Entry,
                // {5} Covering, {6} Placement. The CASE on BatchId credits a covering recorded in
                // another unit to its TransferBatchId. EventInUP is 1 only for events in this unit
                // that are not a covering of Placement nature.
                using (var cmd = accessSession.CreateSqlCommand(string.Format(@"
                    SELECT be.ProductionUnitId, be.Id
                    , CASE WHEN be.Kind = '{5}' AND be.ProductionUnitId != @productionUnitId THEN be.TransferBatchId ELSE be.BatchId END as BatchId
                    , be.BatchId, be.BreederId, t.AdditionalNo, t.BreedId, t.ToCull, t.RegisterNo, t.EarTagNo
                    , be.EventDate, be.Parity, be.Kind, be.Nature
                    , bc.CoveringTypeId, bc.DayMoment
                    , bf.Liveborn, bf.MaleLiveborn, bf.Stillborn, bf.Mummified, bf.Dead, bf.Kept, bf.Adopted, bf.Removed
                    , bw.WeanedBy, bw.WeanedTotalWeight
                    , baw.WeanedBy as AdoptiveWeanedBy, baw.WeanedAverageAge, baw.WeanedTotalWeight AS AdoptiveWeanedTotalWeight, baw.Adopted as AdoptiveWeaningAdopted, baw.Removed as AdoptiveWeaningRemoved 
		            , bo.Pregnancy, bo.CullingCauseId, bo.LeavingReason
		            , Cast(CASE WHEN (be.ProductionUnitId=@productionUnitId AND (be.Kind!='{5}' OR be.Nature != '{6}')) THEN 1 ELSE 0 END AS bit) AS EventInUP                                                     --  à vrai SSI évènement saisi sur l UP
                    FROM @tableSows t
                    INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.SowId = be.BreederId AND t.Parity = be.Parity AND (be.Kind = '{0}' OR t.AllEvents = 1)

                    LEFT OUTER JOIN PO.BreedingCovering bc ON be.DomainId = bc.DomainId AND be.Id = bc.BreedingEventId AND be.Kind = '{5}'
                    LEFT OUTER JOIN PO.BreedingFarrowing bf ON be.DomainId = bf.DomainId AND be.Id = bf.BreedingEventId AND be.Kind = '{0}'
                    LEFT OUTER JOIN PO.BreedingWeaning bw ON be.DomainId = bw.DomainId AND be.Id = bw.BreedingEventId AND be.Kind = '{1}' AND be.Nature != '{2}'
                    LEFT OUTER JOIN PO.BreedingAdoptiveWeaning baw ON be.DomainId = baw.DomainId AND be.Id = baw.BreedingEventId AND be.Kind = '{1}' AND be.Nature = '{2}'
                    LEFT OUTER JOIN PO.BreedingOutput bo ON be.DomainId = bo.DomainId AND be.Id = bo.BreedingEventId AND be.Kind = '{3}'

                    -- Les entrées ne sont pas à prendre en compte
                    -- Seules les sorties d'une bande (ou période) concernée, donc de la même UP, sont à prendre en compte
	                WHERE be.DomainId = @domainId AND be.Kind != '{4}' AND (be.Kind != '{3}' OR be.ProductionUnitId = @productionUnitId)    

                    ORDER BY be.BreederId, be.Parity, be.EventDate, be.Kind ",
                     BreedingEventKind.Farrowing.GetDataValue(),
                     BreedingEventKind.Weaning.GetDataValue(),
                     BreedingEventNature.Adopter.GetDataValue(),
                     BreedingEventKind.Output.GetDataValue(),
                     BreedingEventKind.Entry.GetDataValue(),
                     BreedingEventKind.Covering.GetDataValue(),
                     BreedingEventNature.Placement.GetDataValue()
                     ))
                )
                {
                    // The sows list travels as a PO.TypeTableSowParity table, joined on domain,
                    // sow id and parity.
                    cmd.Parameters.Add(CreateTableBatchesFollowupSowParitySqlParameter(domainId, sows, "tableSows"));
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("domainId", domainId);

                    SowCareerResultBreedingEvent result = null;
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row is built separately; the variable is only reused between
                            // iterations.
                            result = CreateSowCareerResultBreedingEventsEntity(reader);
                            sowCareerResultEventList.Value.Add(result);
                        }
                    }
                }

                accessSession.Complete();
            }

            return sowCareerResultEventList;
        }

        /// <summary>
        /// Parses Kind and Nature before anything else, because the factory needs both to pick the
        /// subclass. It then fills the fields shared by every event type on whatever object the
        /// factory returns.
        /// </summary>
        private static SowCareerResultBreedingEvent CreateSowCareerResultBreedingEventsEntity(
            DataAccessReaderResult dataReader)
        {
            // Converts the stored string code back into the enum member that supplied it to the
            // SQL.
            var kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            var nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            SowCareerResultBreedingEvent result = SowCareerResultBreedingEventFactory(kind, nature, dataReader);

            result.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            result.Id = dataReader.GetGuidValue("Id");
            result.BreederId = dataReader.GetGuidValue("BreederId");
            result.RegisterNo = dataReader.GetStringValue("RegisterNo");
            result.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            result.EarTagNo = dataReader.GetStringValue("EarTagNo");
            result.BreedId = dataReader.GetGuidValue("BreedId");
            result.ToCull = dataReader.GetValue<bool>("ToCull");

            result.EventDate = dataReader.GetValue<DateTime>("EventDate");
            result.Kind = kind;
            // Rows only come from sows, so the sex is set to Female on every event.
            result.Sex = (Sex?)Sex.Female;
            result.Nature = nature;
            // Read as nullable Guid because the column can be NULL in the result set.
            result.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            result.EventInUP = dataReader.GetValue<bool>("EventInUP");
            // Parity is a smallint in the query, so it is read as short.
            result.Parity = dataReader.GetValue<short>("Parity");

            return result;
        }

        /// <summary>
        /// Chooses the result subclass from kind. Covering, Farrowing and Output fill their detail
        /// fields from the left-joined columns. Weaning splits by nature: Weaner and Mixed read
        /// BreedingWeaning columns, and Adopter reads the aliased BreedingAdoptiveWeaning columns.
        /// Any other kind gets the base event type.
        /// </summary>
        private static SowCareerResultBreedingEvent SowCareerResultBreedingEventFactory(BreedingEventKind kind, BreedingEventNature nature, DataAccessReaderResult dataReader)
        {
            SowCareerResultBreedingEvent result = null;
            switch (kind)
            {
                case BreedingEventKind.Covering:
                    var sowCareerResultBreedingCovering = new SowCareerResultBreedingCovering
                    {
                        CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId")
                    };
                    // DayMoment is parsed only when present; a null or empty value leaves the
                    // property at its default.
                    string dayMoment = dataReader.GetStringValue("DayMoment");
                    if (!string.IsNullOrEmpty(dayMoment))
                    {
                        sowCareerResultBreedingCovering.DayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMoment);
                    }
                    result = sowCareerResultBreedingCovering;
                    break;
                case BreedingEventKind.Farrowing:
                    // Liveborn, Stillborn, Adopted and Removed are read as required values;
                    // MaleLiveborn, Mummified and Kept may be NULL and stay nullable.
                    result = new SowCareerResultBreedingFarrowing
                    {
                        LivebornNumber = dataReader.GetValue<short>("Liveborn"),
                        MaleLivebornNumber = dataReader.GetNullableValue<short>("MaleLiveborn"),
                        StillbornNumber = dataReader.GetValue<short>("StillBorn"),
                        MummifiedNumber = dataReader.GetNullableValue<short>("Mummified"),
                        AdoptedNumber = dataReader.GetValue<short>("Adopted"),
                        RemovedNumber = dataReader.GetValue<short>("Removed"),
                        KeptNumber = dataReader.GetNullableValue<short>("Kept")
                    };
                    break;
                case BreedingEventKind.Weaning:
                    // Both natures map to the same BreedingWeaning columns, because that join
                    // matches any weaning whose nature is not Adopter.
                    if (nature == BreedingEventNature.Weaner || nature == BreedingEventNature.Mixed)
                    {
                        result = new SowCareerResultBreedingWeaning
                        {
                            WeanedByNumber = dataReader.GetValue<short>("WeanedBy"),
                            WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight")
                        };
                    }
                    else if (nature == BreedingEventNature.Adopter)
                    {
                        // Reads the Adoptive* aliases, which keep these columns apart from the
                        // BreedingWeaning ones that share the same names.
                        result = new SowCareerResultBreedingAdoptiveWeaning
                        {
                            WeanedByNumber = dataReader.GetValue<short>("AdoptiveWeanedBy"),
                            WeanedAverageAge = dataReader.GetNullableValue<short>("WeanedAverageAge"),
                            WeanedTotalWeight = dataReader.GetNullableValue<decimal>("AdoptiveWeanedTotalWeight"),
                            AdoptedNumber = dataReader.GetValue<short>("AdoptiveWeaningAdopted"),
                            RemovedNumber = dataReader.GetValue<short>("AdoptiveWeaningRemoved")
                        };
                    }
                    break;
                case BreedingEventKind.Output:
                    var sowCareerResultBreedingOutput = new SowCareerResultBreedingOutput
                    {
                        CullingCauseId = dataReader.GetNullableValue<Guid>("CullingCauseId"),
                        PregnancyState = EnumHelper.GetValueOfEnum<PregnancyState>(dataReader.GetStringValue("Pregnancy"))
                    };
                    // LeavingReason is stored as an int and converted to LeavingMode only when it
                    // is not NULL.
                    int? leavingMode = dataReader.GetNullableValue<int>("LeavingReason");
                    if (leavingMode != null)
                    {
                        sowCareerResultBreedingOutput.LeavingReason =
                            EnumHelper.GetValueOfEnum<LeavingMode>(leavingMode.Value);
                    }
                    result = sowCareerResultBreedingOutput;
                    break;
                default:
                    result = new SowCareerResultBreedingEvent();
                    break;
            }

            return result;
        }

        public static SqlParameter CreateTableBatchesFollowupSowParitySqlParameter(int domainId, List<BatchesFollowUpSowParity> sows, string parameterName)
        {
            string preparedName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                preparedName = "@" + parameterName;
            }
            var list = new SqlParameter(preparedName, System.Data.SqlDbType.Structured)
            {
                Direction = System.Data.ParameterDirection.Input,
                TypeName = "[PO].[TypeTableSowParity]"
            };
            // IsNullOrEmpty covers both a null list and an empty one.
            if (!sows.IsNullOrEmpty())
            {
                var sqlDataRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // Column order and types here have to line up with the server table type's
                // columns, and the ordinals used by the Set calls below index into this array.
                var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("SowId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", System.Data.SqlDbType.DateTime),
                    new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", System.Data.SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", System.Data.SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", System.Data.SqlDbType.NVarChar, 20),
                    new Microsoft.SqlServer.Server.SqlMetaData("Parity", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("AllEvents", System.Data.SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("ToCull", System.Data.SqlDbType.Bit)
                };

                foreach (var sow in sows)
                {
                    var rec = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
                    // domainId comes from the argument for every row, not from the sow.
                    rec.SetInt32(0, domainId);
                    rec.SetGuid(1, sow.SowId);
                    // Nullable and string fields are set only when they have a value; otherwise
                    // that column is not written for the record.
                    if (sow.BirthDate != null) rec.SetDateTime(2, sow.BirthDate.Value);
                    if (sow.AdditionalNo != null) rec.SetString(3, sow.AdditionalNo);
                    if (sow.BreedId != null) rec.SetGuid(4, sow.BreedId.Value);
                    if (sow.RegisterNo != null) rec.SetString(5, sow.RegisterNo);
                    if (sow.EarTagNo != null) rec.SetString(6, sow.EarTagNo);
                    // Narrowed to short to fit the SmallInt column.
                    rec.SetInt16(7, (short)sow.Parity);
                    rec.SetBoolean(8, sow.AllEvents);
                    rec.SetBoolean(9, sow.ToCull);
                    sqlDataRecords.Add(rec);
                }
                list.Value = sqlDataRecords;
            }
            else
            {
                // A structured parameter cannot be sent with an empty SqlDataRecord enumeration,
                // so null stands for "no rows" when sows is null or empty.
                list.Value = null;
            }
            return list;
        }
    }
}
