/*
 * Loads one page of a production unit's breeders that are still in livestock and still under a
 * withdrawal period after a given result date, together with the treatment that sets that period's
 * end. The SQL is built in two parts: a fixed query with a `{0}` placeholder for extra joins and a
 * `{1}` placeholder for extra WHERE criteria, which the filter fills in before one `string.Format`
 * call. Paging is keyset based: rows are ordered by BreederId and start after the previous page's
 * last id. After the rows are read, the sows groups of the female breeders are loaded and attached
 * to their entities inside the same session.
 */
namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Health;

    internal class BreederPersistenceDal
    {
        /// <summary>
        /// Returns at most nbMax breeders with BreederId greater than firstBreederId. NextKey is
        /// the last BreederId read, but only when the page is full. For example, with nbMax 50, a
        /// page of 50 rows gives the 50th id as NextKey, and a page of 30 gives null. A full last
        /// page therefore yields a key whose next call returns an empty page with a null key.
        /// </summary>
        internal static PaginatedBusinessResult<Guid?, List<BreederPersistence>> LoadBreederPersistencePaginated(int domainId, FilterBreederPersistence filter, int nbMax, Guid? firstBreederId, DateTime today)
        {
            PaginatedBusinessResult<Guid?, List<BreederPersistence>> result = new PaginatedBusinessResult<Guid?, List<BreederPersistence>>()
            {
                Value = new List<BreederPersistence>()
            };

            // Tracks the last BreederId read so it can become NextKey. It stays Guid.Empty when no
            // row is read, so with nbMax 0 the empty page still matches nbMax and NextKey becomes
            // Guid.Empty.
            Guid breederId = Guid.Empty;
            // Collects only the ids of female breeders; it is the only input to the sows group
            // lookup after reading.
            var sowsBreederIds = new List<Guid>();
            // The session is built on the result object, and result.IsSuccess is checked after
            // reading, before anything else is loaded.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command is created with empty text because the final text is only known once
                // both placeholders have been built from the filter.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", filter.ProductionUnitId);
                    // @today keeps breeders whose OutputDate is null or later than today. It is
                    // also the reference for the elapsed-days criteria added below.
                    command.SetParam("today", today);                  
                    command.SetParam("nbMax", nbMax);
                    // A null firstBreederId makes `@firstBreederId IS NULL` true, so the first
                    // page starts from the smallest BreederId.
                    command.SetParam("firstBreederId", firstBreederId);
                    // @resultDate is compared with SlaughterAllDateMin. For each treatment with a
                    // positive withdrawal or chine period, that value is the later of
                    // TreatmentDate + Duration + WithdrawalPeriod and TreatmentDate + Duration +
                    // ChineWithdrawalPeriod (the first alone when the chine period is null),
                    // maximised over treatments. Example: on 1 March, duration 3, withdrawal 10
                    // and chine 20 give 14 and 24 March, so 24 March counts. A breeder without
                    // such a treatment gets a null maximum and fails the comparison.
                    command.SetParam("resultDate", filter.ResultDate);
                    command.SetParam("sex", Sex.Female.GetDataValue()); //Les femelles ne sont traitées que sur le nombre de portée

                    // Requête des reproducteurs 
                    string query = @"
                        SELECT TOP(@nbMax) l.BreederId, pb.RegisterNo, b.AdditionalNo, b.Sex, b.ToCull, pb.EarTagNo, pb.LocalizationId, l.EntryDate, l.EntryParity
                            , l.OutputDate, l.OutputNature, l.FirstCoveringDate
                            , lastEventLastParity.EventDate as LastEventLastParityDate, lastEventLastParity.Kind as LastEventLastParityKind
                            , lastEventLastParity.Nature as LastEventLastParityNature, lastEventLastParity.Parity as LastEventLastParityParity
                            , case when lastEventLastParity.ProductionUnitId = l.ProductionUnitId THEN lastEventLastParity.BatchId else lastEventLastParity.TransferBatchId end AS BatchId
                            , Treatment.TreatmentDate, Treatment.HealthReasonId, Treatment.Duration
                            , Treatment.TherapeuticClassId
	                        , Treatment.ProductCode, Treatment.ProductName
	                        , Treatment.WithdrawalPeriod, Treatment.ChineWithdrawalPeriod
	                        , Treatment.DoseLevel, Treatment.HealthUnitId
	                        , Treatment.UnitFactorId, Treatment.AdministrationRouteId
	                        , Treatment.Comment, SlaughterMin.SlaughterDateMin, SlaughterMin.ChineSlaughterDateMin, Treatment.TreatmentKind, Treatment.TreatmentNature

                        FROM PO.Breeder b
                            INNER JOIN PO.ProductionUnitBreeder pb
                                ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                            INNER JOIN PO.Livestock l
                                ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId 

                            LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                                AND l.BreederId = lastEventLastParity.BreederId 
                                AND l.LastEventLastParityId = lastEventLastParity.Id 
        
                            CROSS APPLY (SELECT MAX(CASE WHEN bht.ChineWithDrawalPeriod IS NULL THEN DATEADD(DAY,bht.Duration+bht.WithDrawalPeriod,TreatmentDate) ELSE CASE WHEN DATEADD(DAY,bht.Duration+bht.WithDrawalPeriod,TreatmentDate)> DATEADD(DAY,bht.Duration+bht.ChineWithDrawalPeriod,TreatmentDate) THEN DATEADD(DAY,bht.Duration+bht.WithDrawalPeriod,TreatmentDate) ELSE DATEADD(DAY,bht.Duration+bht.ChineWithDrawalPeriod,TreatmentDate) END END) AS SlaughterAllDateMin  -- Date d'abattage min échine comprise  
                                                , MAX(DATEADD(DAY,bht.Duration+bht.WithDrawalPeriod,TreatmentDate)) AS SlaughterDateMin -- Date d'abattage min (hors échine)
                                                , MAX(DATEADD(DAY,bht.Duration+bht.ChineWithDrawalPeriod,TreatmentDate)) AS ChineSlaughterDateMin -- Date d'abattage échine min (hors échine)
                                                    FROM PO.BreederHealthTreatment bht
                                                        WHERE bht.DomainId = l.DomainId 
                                                        AND bht.BreederId  = l.BreederId
                                                        AND (bht.WithDrawalPeriod > 0 OR bht.ChineWithDrawalPeriod > 0)) AS SlaughterMin                                  
                            CROSS APPLY (Select top 1 TreatmentDate, bht2.HealthReasonId, bht2.Duration
					                        , vp.TherapeuticClassId
			                        , vp.ShortName AS ProductCode, vp.Name AS ProductName
			                        , bht2.WithDrawalPeriod, bht2.ChineWithdrawalPeriod
			                        , bht2.DoseLevel, bht2.HealthUnitId
			                        , bht2.UnitFactorId, bht2.AdministrationRouteId, bht2.Comment, bht2.TreatmentKind, bht2.TreatmentNature
                                FROM PO.BreederHealthTreatment bht2
                                INNER JOIN PO.VeterinaryProduct vp ON bht2.DomainId = vp.DomainId AND bht2.VeterinaryProductId = vp.Id
                                    WHERE bht2.DomainId = l.DomainId 
                                    AND bht2.BreederId  = l.BreederId
                                    AND (bht2.WithDrawalPeriod > 0 OR bht2.ChineWithDrawalPeriod > 0)
                                    AND CASE WHEN bht2.ChineWithDrawalPeriod IS NULL THEN DATEADD(DAY,bht2.Duration+bht2.WithDrawalPeriod,TreatmentDate) ELSE CASE WHEN DATEADD(DAY,bht2.Duration+bht2.WithDrawalPeriod,TreatmentDate)> DATEADD(DAY,bht2.Duration+bht2.ChineWithDrawalPeriod,TreatmentDate) THEN DATEADD(DAY,bht2.Duration+bht2.WithDrawalPeriod,TreatmentDate) ELSE DATEADD(DAY,bht2.Duration+bht2.ChineWithDrawalPeriod,TreatmentDate) END END = SlaughterMin.SlaughterAllDateMin) AS Treatment

                            {0}

                            WHERE l.DomainId = @domainId AND l.ProductionUnitId = @productionUnitId 
                                AND (l.OutputDate IS NULL OR l.OutputDate > @today) 
                                AND SlaughterMin.SlaughterAllDateMin > @resultDate AND (@firstBreederId IS NULL Or l.BreederId > @firstBreederId)";

                    // Critères de filtre liés au reproducteur
                    if (filter.ToCull != null)
                    {
                        // The ToCull condition is appended before the `{1}` placeholder and ORDER
                        // BY, so it joins the base WHERE clause.
                        query += " And b.ToCull = @toCull ";
                        command.SetParam("toCull", filter.ToCull);
                    }

                    // `{1}` receives the event, parity, batch and group criteria. ORDER BY
                    // l.BreederId must stay last: TOP(@nbMax) together with the `>
                    // @firstBreederId` condition only pages correctly in BreederId order.
                    query += @" {1} 
                        
                            ORDER BY l.BreederId ";

                    // Critères de filtre liés aux événements
                    var breederJoin = string.Empty;
                    var whereCriteria = string.Empty;
                    // The localization restriction is an INNER JOIN placed at `{0}`, between the
                    // base joins and WHERE. It uses a table-valued parameter of (DomainId, Id)
                    // rows, so breeders whose LocalizationId is not in the list are dropped.
                    if (filter != null && !filter.LocalizationIds.IsNullOrEmpty())
                    {
                        breederJoin += " INNER JOIN @localizationIds loc ON loc.DomainId = pb.DomainId AND loc.Id = pb.LocalizationId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitId, filter.LocalizationIds, "localizationIds"));
                    }

                    // The filter's kind selects which date the Min, Max and Days criteria apply
                    // to. None uses EntryDate, Output uses OutputDate, and the other kinds use the
                    // date of the last event of the last parity. All adds no criterion and no sex
                    // restriction.
                    switch (filter.LastEventKind)
                    {
                        case BreedingEventKind.None:
                            // None keeps present females that have no event in their last parity,
                            // so their only date is EntryDate.
                            whereCriteria += @" AND b.Sex = @sex AND l.OutputDate IS NULL AND lastEventLastParity.Kind IS NULL AND l.EntryDate IS NOT NULL";
                            if (filter.LastEventMin != null)
                            {
                                // Both bounds are inclusive. Min and Max can be set together or
                                // alone.
                                whereCriteria += " AND l.EntryDate >= @dateLastEventMin ";
                                command.SetParam("dateLastEventMin", filter.LastEventMin);
                            }

                            if (filter.LastEventMax != null)
                            {
                                whereCriteria += " AND l.EntryDate <= @dateLastEventMax ";
                                command.SetParam("dateLastEventMax", filter.LastEventMax);
                            }

                            if (filter.LastEventDays != null)
                            {
                                // Keeps breeders for whom at least sinceLastEvent days have passed
                                // since entry. Example: EntryDate 1 March with 10 days passes from
                                // 11 March onwards.
                                whereCriteria += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.EntryDate) ";
                                command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                            }

                            break;
                        case BreedingEventKind.Output:
                            // Combined with the base condition `OutputDate IS NULL OR OutputDate >
                            // @today`, only females whose OutputDate is later than today remain
                            // here.
                            whereCriteria += @" AND b.Sex = @sex AND l.OutputDate IS NOT NULL ";
                            if (filter.LastEventMin != null)
                            {
                                whereCriteria += " AND l.OutputDate >= @dateLastEventMin ";
                                command.SetParam("dateLastEventMin", filter.LastEventMin);
                            }

                            if (filter.LastEventMax != null)
                            {
                                whereCriteria += " AND l.OutputDate <= @dateLastEventMax ";
                                command.SetParam("dateLastEventMax", filter.LastEventMax);
                            }

                            if (filter.LastEventDays != null)
                            {
                                whereCriteria += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.OutputDate) ";
                                command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                            }

                            break;
                        case BreedingEventKind.All:
                            break;
                        default:
                            // Any other kind must be the kind of the last event of the last
                            // parity, for a present female whose event is not earlier than her
                            // entry. The enum is stored through its data value.
                            whereCriteria += @" AND b.Sex = @sex AND l.OutputDate IS NULL AND l.EntryDate <= lastEventLastParity.EventDate AND lastEventLastParity.Kind = @lastEventKind ";
                            command.SetParam("lastEventKind", filter.LastEventKind.GetDataValue());
                            // NotDefined means any nature of that kind is accepted.
                            if (filter.LastEventNature != BreedingEventNature.NotDefined)
                            {
                                whereCriteria += " AND lastEventLastParity.Nature = @lastEventNature ";
                                command.SetParam("lastEventNature", filter.LastEventNature.GetDataValue());
                            }

                            if (filter.LastEventMin != null)
                            {
                                whereCriteria += " AND lastEventLastParity.EventDate >= @dateLastEventMin ";
                                command.SetParam("dateLastEventMin", filter.LastEventMin);
                            }

                            if (filter.LastEventMax != null)
                            {
                                whereCriteria += " AND lastEventLastParity.EventDate <= @dateLastEventMax ";
                                command.SetParam("dateLastEventMax", filter.LastEventMax);
                            }

                            if (filter.LastEventDays != null)
                            {
                                whereCriteria += " AND @today >= DATEADD(DAY,@sinceLastEvent,lastEventLastParity.EventDate) ";
                                command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                            }

                            break;
                    }

                    // @parity is always bound, even when null or unused by the criteria below.
                    command.SetParam("parity", filter.Parity);
                    // The current parity is EntryParity when the breeder has no last event,
                    // otherwise that event's parity. Example: a sow entered at parity 2 with no
                    // event compares 2 against @parity. Any parity criterion restricts the result
                    // to females.
                    if (filter.OperatorParity != null && filter.Parity != null)
                    {
                        whereCriteria += " AND b.Sex = @sex ";
                        switch (filter.OperatorParity)
                        {
                            case CompareOperator.Equal:
                                whereCriteria += @"  AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END = @parity ";
                                break;
                            case CompareOperator.NotEqual:
                                whereCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END != @parity ";
                                break;
                            case CompareOperator.GreatherThan:
                                whereCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END > @parity ";
                                break;
                            case CompareOperator.GreatherThanOrEqual:
                                whereCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity ";
                                break;
                            case CompareOperator.LessThan:
                                whereCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END < @parity ";
                                break;
                            case CompareOperator.LessThanOrEqual:
                                whereCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parity ";
                                break;
                        }
                    }

                    // IsBetween has no case in the switch above and is handled here, with both
                    // bounds inclusive. Example: Parity 1 and ParityMax 3 keep parities 1, 2 and
                    // 3.
                    if (filter.OperatorParity == CompareOperator.IsBetween && filter.Parity != null && filter.ParityMax != null)
                    {
                        whereCriteria += @" AND b.Sex = @sex AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity 
                                        AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parityMax ";
                        command.SetParam("parityMax", filter.ParityMax);
                    }  

                    if (!filter.BatchId.IsNullOrEmpty())
                    {
                        // Uses the same batch expression as the selected BatchId column. It takes
                        // BatchId when the event belongs to this production unit and
                        // TransferBatchId otherwise.
                        whereCriteria += " AND (case when lastEventLastParity.ProductionUnitId = l.ProductionUnitId THEN lastEventLastParity.BatchId else lastEventLastParity.TransferBatchId end) = @batchId ";
                        command.SetParam("batchId", filter.BatchId);
                    }

                    if (filter.SowsGroupIds != null && filter.SowsGroupIds.Count > 0)
                    {
                        // Keeps breeders that belong to at least one of the given sows groups
                        // within the same domain and production unit, passed as a table-valued
                        // parameter.
                        whereCriteria += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitId, filter.SowsGroupIds, "sowsGroupIds"));
                    }

                    // Exécuter la requête formatée
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, query, breederJoin, whereCriteria);
                    // Both placeholders are filled just before this call, so every fragment and
                    // parameter must already be added by this point.
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Overwritten on every row, so it ends on the highest id of the page
                            // because of the ORDER BY.
                            breederId = dataReader.GetGuidValue("BreederId");
                            var item = CreateBreederPersistenceEntity(dataReader);
                            result.Value.Add(item);
                            // Only females are collected, so males never get SowsGroupIds
                            // assigned.
                            if (item.Sex == Sex.Female)
                            {
                                sowsBreederIds.Add(item.BreederId);
                            }
                        }
                    }
                }
                // IsSuccess is checked first so that a failed read never produces a key.
                result.NextKey = result.IsSuccess && result.Value.Count == nbMax ? (Guid?)breederId : null;

                // Charger les "sowsGroup" pour chacune des truies
                if (result.IsSuccess)
                {
                    // Loads the group ids of the collected female breeders in one call, even when
                    // the list is empty. The outcome is then merged into result, so a failure
                    // there is reflected in result.IsSuccess.
                    var sowsGroupsResult = Lanlavik.Porc.Core.Breeding.SowsGroups.SowsGroupDal.LoadSowsGroupsOfSows(domainId, filter.ProductionUnitId, sowsBreederIds);

                    result.Merge(sowsGroupsResult);
                    if (result.IsSuccess)
                    {
                        foreach (var item in result.Value)
                        {
                            // The lookup is keyed by BreederId. Breeders absent from it, or all
                            // breeders when the lookup value is null, keep their SowsGroupIds
                            // unchanged.
                            if (sowsGroupsResult.Value != null && sowsGroupsResult.Value.ContainsKey(item.BreederId))
                            {
                                item.SowsGroupIds = sowsGroupsResult.Value[item.BreederId];
                            }
                        }
                    }
                }

                // The session is completed only after both the breeder read and the sows group
                // load have run.
                session.Complete();
            }
            return result;
        }


        /// <summary>
        /// Maps one reader row to an entity by column name, so each name must match an alias in the
        /// SELECT. Nullable shorts (parities and unit factor) are widened to int? and keep null.
        /// </summary>
        private static BreederPersistence CreateBreederPersistenceEntity(DataAccessReaderResult dataReader)
        {
            var entity = new BreederPersistence()
            {
                BreederId = dataReader.GetGuidValue("BreederId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                Sex = dataReader.GetStringValue("Sex").GetValueOfEnum<Sex>(),
                EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                EntryParity = dataReader.GetNullableValue<short>("EntryParity") == null ? (int?)null : (int)dataReader.GetNullableValue<short>("EntryParity").GetValueOrDefault(),
                OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate")
            };

            // OutputNature is set only when the column has text, so present breeders keep the
            // property's default.
            var outputNature = dataReader.GetStringValue("OutputNature");
            if (!string.IsNullOrEmpty(outputNature))
            {
                entity.OutputNature = outputNature.GetValueOfEnum<BreedingEventNature>();
            }

            // The last event comes from a LEFT JOIN. Breeders without one get null parity and
            // date, and unset kind and nature.
            entity.EventParity = dataReader.GetNullableValue<short>("LastEventLastParityParity") == null ? (int?)null : (int)dataReader.GetNullableValue<short>("LastEventLastParityParity").GetValueOrDefault();
            var eventKind = dataReader.GetStringValue("LastEventLastParityKind");
            if (!eventKind.IsNullOrEmpty())
            {
                entity.EventKind = eventKind.GetValueOfEnum<BreedingEventKind>();
            }

            var eventNature = dataReader.GetStringValue("LastEventLastParityNature");
            if (!eventNature.IsNullOrEmpty())
            {
                entity.EventNature = eventNature.GetValueOfEnum<BreedingEventNature>();
            }

            entity.EventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            var firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // Only the presence of FirstCoveringDate matters; the date itself is not kept.
            entity.ExistCovering = firstCoveringDate.HasValue;

            // This is the computed BatchId column, which uses the same production unit test as the
            // batch filter.
            entity.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            entity.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            entity.ToCull = dataReader.GetValue<bool>("ToCull");
            // SlaughterDateMin is the latest treatment end using the normal withdrawal only.
            // ChineSlaughterDateMin uses the chine period, and it is null when every qualifying
            // treatment has a null chine period, because DATEADD yields null and MAX ignores
            // nulls.
            entity.SlaughterDateMin = dataReader.GetValue<DateTime>("SlaughterDateMin");
            entity.ChineSlaughterDateMin = dataReader.GetNullableValue<DateTime>("ChineSlaughterDateMin");
            // The treatment columns come from a single treatment whose combined end date equals
            // SlaughterAllDateMin, joined to its veterinary product. TOP 1 has no ORDER BY, so
            // when several treatments tie, any one of them may be returned.
            entity.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");
            entity.TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId");
            entity.VeterinaryProductCode = dataReader.GetStringValue("ProductCode");
            entity.VeterinaryProductName = dataReader.GetStringValue("ProductName");
            entity.HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            entity.Duration = dataReader.GetValue<short>("Duration");
            entity.WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod");
            entity.ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod");
            entity.DoseLevel = dataReader.GetValue<decimal>("DoseLevel");
            entity.HealthUnitId = dataReader.GetValue<short>("HealthUnitId");
            entity.UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId") == null ? (int?)null : (int)dataReader.GetNullableValue<short>("UnitFactorId").GetValueOrDefault();
            entity.AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId");
            entity.Comment = dataReader.GetStringValue("Comment");
            // Unlike the event kind and nature, TreatmentKind and TreatmentNature are converted
            // without an empty check.
            entity.TreatmentKind = dataReader.GetStringValue("TreatmentKind").GetValueOfEnum<TreatmentKind>();
            entity.TreatmentNature = dataReader.GetStringValue("TreatmentNature").GetValueOfEnum<TreatmentNature>();

            return entity;
        }
    }
}
