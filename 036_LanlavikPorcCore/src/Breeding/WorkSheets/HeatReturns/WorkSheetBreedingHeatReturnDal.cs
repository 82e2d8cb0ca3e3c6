/*
 * Builds one page of the heat-return worksheet for a production unit. It selects female breeders
 * whose livestock record has no output date and whose last event of their last parity is either a
 * covering or a pregnancy diagnosis marked positive or to be confirmed.
 * LoadWorkSheetBreedingHeatReturnPaginated runs one keyset-paged query and maps each row through
 * CreateWorkSheetBreedingHeatReturnEntity. It then enriches the same list in place with covering
 * and farrowing remarks, then boar labels, then sows groups. Each enrichment runs only while the
 * shared business result is still successful, and merges its errors into that result.
 */
using System;

using System.Collections.Generic;

using System.Linq;



using Lanlavik;

using Lanlavik.Data;

using Lanlavik.Data.SqlClient;

using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Preferences;


using Lanlavik.Porc.Core.Breeding;

using Lanlavik.Porc.Common;

using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;

using Lanlavik.Porc.Core.Common.Remarks;

using Lanlavik.Porc.Core.Common;

using Lanlavik.Porc.Core.Breeding.SowsGroups;


namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
    public static class WorkSheetBreedingHeatReturnDal
    {
        /// <summary>
        /// nbMax caps the page size. firstBreederId is the exclusive lower bound on breeder Id
        /// carried over from the previous page, and is null for the first page. The returned
        /// NextKey is what the caller passes back as firstBreederId to get the following page.
        /// </summary>
        public static PaginatedBusinessResult<Guid?, List<WorkSheetBreedingHeatReturn>> LoadWorkSheetBreedingHeatReturnPaginated(int domainId, Guid farmId, Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            var businessResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingHeatReturn>>() { Value = new List<WorkSheetBreedingHeatReturn>() };
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                // Rows are filtered with Id > @firstBreederId and ordered by breeder Id, which is
                // what makes the Id usable as a page key. The Covering apply groups the covering
                // events of the last event's parity, giving their latest date and their count.
                // BCovering then takes one covering event at that date and parity, together with
                // its covering details. Farrowing takes the latest farrowing in this production
                // unit, whatever its parity. BatchId is the event's own batch when the covering
                // happened in the breeder's current production unit, and its transfer batch
                // otherwise.
                string request = @"
                    SELECT TOP(@nbMax) b.Id as SowId, b.AdditionalNo, b.BirthDate, b.ToCull, pb.RegisterNo, br.Code as BreedCode
                        , l.EntryDate, l.EntryParity, l.OutputDate                                      -- Informations d''entrée et sortie
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
	                    , Covering.CoveringDate, Covering.Parity
                        , BCovering.CoveringId, CASE WHEN BCovering.ProductionUnitId = pb.ProductionUnitId THEN BCovering.BatchId ELSE BCovering.TransferBatchId END as BatchId
                        , BCovering.CoveringTypeId, BCovering.DayMoment, BCovering.CoveringLocalizationId
                        , Covering.CoveringNo
                        , Farrowing.FarrowingId
                        , pb.LocalizationId
                    FROM PO.Breeder b
                        INNER JOIN PO.ProductionUnitBreeder pb
                            ON b.DomainId = pb.DomainId 
                                AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId 
                                AND pb.ProductionUnitId = l.ProductionUnitId 
                                AND pb.BreederId = l.BreederId 
                        LEFT OUTER JOIN PO.Breed br 
                            ON b.DomainId = br.DomainId 
                                AND b.BreedId = br.Id
                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity 
                            ON l.DomainId = lastEventLastParity.DomainId 
                                AND l.BreederId = lastEventLastParity.BreederId 
                                AND l.LastEventLastParityId = lastEventLastParity.Id 
                        OUTER APPLY (
                                SELECT be.DomainId, be.BreederId, be.Parity, Max(be.EventDate) as CoveringDate, Count(*) as CoveringNo
                                FROM PO.BreedingEvent be
                                WHERE b.DomainId = be.DomainId
                                    AND b.Id = be.BreederId
                                    AND be.kind = '{1}'
                                    AND lastEventLastParity.Parity = be.Parity
		                        GROUP BY be.DomainId, be.BreederId, be.Parity) as Covering
	                    OUTER APPLY (
		                    SELECT Top 1 bev.Id as CoveringId, bev.BreederId, bev.ProductionUnitId, bev.BatchId, bev.TransferBatchId, bc.CoveringTypeId, bc.DayMoment, bev.LocalizationId As CoveringLocalizationId
		                    FROM PO.BreedingEvent bev
			                    INNER JOIN PO.BreedingCovering bc
				                    ON bc.DomainId = bev.DomainId
          		                    AND bc.BreedingEventId = bev.Id
		                    WHERE bev.DomainId = Covering.DomainId
                                AND bev.BreederId = Covering.BreederId
                                AND bev.kind = '{1}'
			                    AND bev.EventDate = Covering.CoveringDate
                                AND bev.Parity = Covering.Parity) as BCovering
                        OUTER APPLY (
                            SELECT TOP 1 Id as FarrowingId
                            FROM PO.BreedingEvent bf
                            WHERE bf.DomainId = pb.DomainId
                                AND bf.ProductionUnitId = pb.ProductionUnitId
                                AND bf.BreederId = pb.BreederId
                                AND bf.Kind = '{3}'
                            ORDER BY bf.EventDate Desc ) as Farrowing
                    WHERE pb.DomainId = @domainId 
                        AND pb.ProductionUnitId = @productionUnitId 
                        AND b.Sex = '{0}'
                        AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
                        AND l.OutputDate IS NULL 
                        AND (lastEventLastParity.Kind = '{1}'
                            OR (lastEventLastParity.Kind = '{2}' AND (lastEventLastParity.Nature = '{4}' OR lastEventLastParity.Nature = '{5}' ) ))
                    ORDER BY b.Id ";
                // The positional codes fill {0} to {5} in the query in this order: female sex; the
                // covering, pregnancy diagnosis and farrowing kinds; then the positive and
                // to-be-confirmed natures. Reordering these arguments changes which rows match.
                using (var selectCommand = dataAccessSession.CreateSqlCommand(request,
                       EnumHelper.GetDataValue(Sex.Female),
                       EnumHelper.GetDataValue(BreedingEventKind.Covering),
                       EnumHelper.GetDataValue(BreedingEventKind.PregnancyDiagnosis),
                       EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                       EnumHelper.GetDataValue(BreedingEventNature.Positive),
                       EnumHelper.GetDataValue(BreedingEventNature.ToBeConfirmed)))
                {
                    selectCommand.SetParam("domainId", domainId);
                    selectCommand.SetParam("productionUnitId", productionUnitId);
                    selectCommand.SetParam("nbMax", nbMax);
                    // A null firstBreederId makes the IS NULL branch true, so the first page
                    // starts at the lowest breeder Id.
                    selectCommand.SetParam("firstBreederId", firstBreederId);
                    using (DataAccessReaderResult dataReader = selectCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row yields one entity, in breeder Id order.
                            WorkSheetBreedingHeatReturn loadedEntity = CreateWorkSheetBreedingHeatReturnEntity(dataReader);
                            businessResult.Value.Add(loadedEntity);
                        }
                    }
                }

                // A full page is taken to mean more rows may follow. With nbMax 50 and 50 rows
                // read, the 50th SowId becomes NextKey and the next call returns Ids above it.
                // With 37 rows read, NextKey is null. When exactly nbMax rows remain, the next
                // call returns an empty page with a null key.
                businessResult.NextKey = (businessResult.IsSuccess && businessResult.Value.Count == nbMax ? businessResult.Value.LastOrDefault().SowId : (Guid?)null);

                // The three enrichments mutate the already loaded entities and must run after the
                // reader loop. Each one is skipped once an earlier step has failed.
                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(LoadCoveringFarrowingRemarks(domainId, businessResult.Value));
                }

                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(LoadBoars(domainId, farmId, productionUnitId, businessResult.Value));
                }

                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(LoadSowsGroup(domainId, productionUnitId, businessResult.Value));
                }

                // Complete is reached whether or not the enrichments succeeded; their failures
                // travel in businessResult.
                dataAccessSession.Complete();
            }

            return businessResult;

        }

        /// <summary>
        /// Collects the covering ids and the nullable farrowing ids, leaving out those that
        /// IsNullOrEmpty reports. It then loads remark values for each kind, keyed by event id.
        /// Both loads run before any success check, and values are assigned only when both loads
        /// succeeded. A row whose id has no entry keeps its remark values as they were.
        /// </summary>
        private static BusinessResult LoadCoveringFarrowingRemarks(int domainId, List<WorkSheetBreedingHeatReturn> heatReturns)
        {
            List<Guid> coveringIds = heatReturns.Where(item => item.CoveringId.IsNullOrEmpty() != true).Select(item => item.CoveringId).ToList();
            BusinessResult result = new BusinessResult();
            var coveringBusinessResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Covering, coveringIds);
            result.Merge(coveringBusinessResult);
            List<Guid> farrowingIds = heatReturns.Where(item => item.FarrowingId.IsNullOrEmpty() != true).Select(item => item.FarrowingId.Value).ToList();
            var farrowingBusinessResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Farrowing, farrowingIds);
            result.Merge(farrowingBusinessResult);

            if (result.IsSuccess)
            {
                foreach (WorkSheetBreedingHeatReturn heatReturn in heatReturns)
                {
                    if (coveringBusinessResult.Value.ContainsKey(heatReturn.CoveringId))
                        heatReturn.CoveringRemarkValues = coveringBusinessResult.Value[heatReturn.CoveringId];

                    // FarrowingId is nullable and is checked before .Value is read; CoveringId is
                    // a plain Guid and is looked up directly.
                    if (!heatReturn.FarrowingId.IsNullOrEmpty() && farrowingBusinessResult.Value.ContainsKey(heatReturn.FarrowingId.Value))
                        heatReturn.FarrowingRemarkValues = farrowingBusinessResult.Value[heatReturn.FarrowingId.Value];
                }
            }

            return result;
        }

        /// <summary>
        /// Turns the boars used in each row's covering into display labels. Covering ids map to
        /// lists of boar ids. All boar ids are flattened and deduplicated so that BoarDal.LoadBoars
        /// is called once for the whole page. Each row then gets one label per boar of its
        /// covering, in the order the ids came back.
        /// </summary>
        private static BusinessResult LoadBoars(int domainId, Guid farmId, Guid productionUnitId, List<WorkSheetBreedingHeatReturn> heatReturns)
        {
            BusinessResult result = new BusinessResult();
            // Récupération des informations du géniteur (immat, nom, courage, etc)
            BusinessResult<List<BoarLookup>> boars = new BusinessResult<List<BoarLookup>>();

            // les ids des Coverings
            List<Guid> coveringIds = heatReturns.Select(heatReturn => heatReturn.CoveringId).ToList();

            // Récupération des Ids des boar pour chaque covering
            var coveringBoarsBusinessResult = BreedingCoveringDal.LoadCoveringBoarIds(domainId, coveringIds);
            result.Merge(coveringBoarsBusinessResult);
            if (result.IsSuccess)
            {
                List<Guid> boarsIds = new List<Guid>();
                // Several coverings can share a boar, so ids are gathered across every key before
                // Distinct removes repeats.
                foreach (Guid coveringId in coveringBoarsBusinessResult.Value.Keys)
                {
                    boarsIds.AddRange(coveringBoarsBusinessResult.Value[coveringId]);
                }
                boars = BoarDal.LoadBoars(domainId, farmId, productionUnitId, boarsIds.Distinct().ToList());
                result.Merge(boars);
            }

            // Labels are built only when both the covering-to-boar map and the boar details loaded
            // successfully.
            if (result.IsSuccess)
            {
                // Construction de la structure de données
                foreach (WorkSheetBreedingHeatReturn heatReturn in heatReturns)
                {
                    // A row whose covering id is absent from the map gets no label added.
                    if (coveringBoarsBusinessResult.Value.ContainsKey(heatReturn.CoveringId))
                    {
                        foreach (Guid boarId in coveringBoarsBusinessResult.Value[heatReturn.CoveringId])
                        {
                            // The label call reads members of boar directly, so a boar id not
                            // found by BoarDal.LoadBoars is skipped.
                            var boar = boars.Value.FirstOrDefault(item => item.Id.IsEqual(boarId));
                            if (boar != null)
                                heatReturn.Boars.Add(BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, heatReturn.CoveringDate, boar.IsBoarAI));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the sows groups of every distinct sow on the page in one call and attaches each
        /// sow's group ids to its row. A null result map, or a sow without an entry, leaves
        /// SowsGroupIds untouched.
        /// </summary>
        private static BusinessResult LoadSowsGroup(int domainId, Guid productionUnitId, List<WorkSheetBreedingHeatReturn> heatReturns)
        {
            BusinessResult result = new BusinessResult();
            List<Guid> sowsIds = heatReturns.Select(heatReturn => heatReturn.SowId).Distinct().ToList();
            var litterTransferSowsGroupIdsBusinessResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowsIds);
            result.Merge(litterTransferSowsGroupIdsBusinessResult);
            if (result.IsSuccess)
            {
                foreach (WorkSheetBreedingHeatReturn heatReturn in heatReturns)
                {
                    if (litterTransferSowsGroupIdsBusinessResult.Value != null && litterTransferSowsGroupIdsBusinessResult.Value.ContainsKey(heatReturn.SowId))
                    {
                        heatReturn.SowsGroupIds = litterTransferSowsGroupIdsBusinessResult.Value[heatReturn.SowId];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps one reader row to an entity by column alias, so these names must match the aliases
        /// in the SELECT.
        /// </summary>
        private static WorkSheetBreedingHeatReturn CreateWorkSheetBreedingHeatReturnEntity(DataAccessReaderResult dataReader)
        {
            WorkSheetBreedingHeatReturn workSheetBreedingHeatReturn = new WorkSheetBreedingHeatReturn();
            workSheetBreedingHeatReturn.SowId = dataReader.GetGuidValue("SowId");
            workSheetBreedingHeatReturn.RegisterNo = dataReader.GetStringValue("RegisterNo");
            workSheetBreedingHeatReturn.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            workSheetBreedingHeatReturn.BreedCode = dataReader.GetStringValue("BreedCode");
            workSheetBreedingHeatReturn.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            workSheetBreedingHeatReturn.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            workSheetBreedingHeatReturn.EntryParity = dataReader.GetValue<short>("EntryParity");
            // The query only returns rows with a null OutputDate, so this value is null for every
            // loaded entity.
            workSheetBreedingHeatReturn.OutputDate = dataReader.GetNullableValue<DateTime>("OutPutDate");
            workSheetBreedingHeatReturn.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind"));
            workSheetBreedingHeatReturn.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature"));
            workSheetBreedingHeatReturn.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            workSheetBreedingHeatReturn.LastEventParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
            // ExistCovering is set to true for every row, without looking at the covering columns.
            workSheetBreedingHeatReturn.ExistCovering = true;
            workSheetBreedingHeatReturn.CoveringId = dataReader.GetGuidValue("CoveringId");
            workSheetBreedingHeatReturn.CoveringDate = dataReader.GetValue<DateTime>("CoveringDate");
            // The unaliased Parity column is the covering aggregate's parity, which the apply ties
            // to the last event's parity. It is not lastEventLastParity.Parity, which comes back
            // as LastEventLastParityParity.
            workSheetBreedingHeatReturn.CoveringParity = dataReader.GetValue<Int16>("Parity");
            // BatchId is the value chosen by the CASE in the query: the covering's own batch or
            // its transfer batch.
            workSheetBreedingHeatReturn.CoveringBatchId = dataReader.GetGuidValue("BatchId");
            var coveringDayMoment = dataReader.GetStringValue("DayMoment");
            // An empty DayMoment is not parsed, so CoveringDayMoment keeps whatever value the new
            // entity already had.
            if (coveringDayMoment.IsNullOrEmpty() != true)
                workSheetBreedingHeatReturn.CoveringDayMoment = EnumHelper.GetValueOfEnum<DayMoment>(coveringDayMoment);
            workSheetBreedingHeatReturn.CoveringLocalizationId = dataReader.GetNullableValue<Guid>("CoveringLocalizationId");
            workSheetBreedingHeatReturn.CoveringTypeId = dataReader.GetGuidValue("CoveringTypeId");
            // CoveringNo counts the covering events in the last parity; a sow served three times
            // in that parity gives 3.
            workSheetBreedingHeatReturn.CoveringNo = dataReader.GetNullableValue<int>("CoveringNo");
            // This is the latest farrowing in the production unit of any parity, so it can belong
            // to an earlier cycle than the covering.
            workSheetBreedingHeatReturn.FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId");
            workSheetBreedingHeatReturn.ToCull = dataReader.GetValue<bool>("ToCull");
            workSheetBreedingHeatReturn.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return workSheetBreedingHeatReturn;
        }

    }
}
