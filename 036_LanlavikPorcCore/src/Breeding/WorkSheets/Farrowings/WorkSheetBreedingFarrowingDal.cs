/*
 * Loads one page of the farrowing work sheet for a production unit. Each row is a female breeder
 * still present whose last event in her last parity is a covering or a positive or
 * doubtful-positive ultrasonography, with further states added unless the page is for covering
 * input. LoadWorkSheetBreedingFarrowingPaginated runs one SQL query and maps each row with
 * CreateWorkSheetBreedingFarrowingEntity. It then enriches the same list in place with remarks,
 * boars and sows groups, and each enrichment runs only while the shared result still reports
 * success. Paging is keyed on the sow id, which is returned as NextKey for the following call.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
    internal static class WorkSheetBreedingFarrowingDal
    {
        /// <summary>
        /// Returns at most nbMax rows ordered by sow id, starting after firstBreederId when it is
        /// given: pass null for the first page and the previous NextKey afterwards. When
        /// isInputCoveringEvent is false, sows with no event, a heat, an abortion, a negative
        /// ultrasonography or a WeaningStandard or WeaningAdoptif weaning as last event are also
        /// returned.
        /// </summary>
        internal static PaginatedBusinessResult<Guid?, List<WorkSheetBreedingFarrowing>> LoadWorkSheetBreedingFarrowingPaginated(int domainId, Guid farmId, Guid productionUnitId, int nbMax, Guid? firstBreederId, bool isInputCoveringEvent)
        {
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingFarrowing>> result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingFarrowing>>() { Value = new List<WorkSheetBreedingFarrowing>() };
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command text is assigned later, once the query template has been formatted.
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("nbMax", nbMax);
                    cmd.SetParam("firstBreederId", firstBreederId);
                    // The template goes through string.Format, so any literal brace added to this
                    // SQL must be doubled. Covering gives the latest covering date and the number
                    // of coverings in the parity of the last event. BCovering picks the covering
                    // event on that date. Farrowing takes the breeder's most recent farrowing in
                    // any parity. BatchId is the covering batch when the covering was done in the
                    // sow's current production unit, and its transfer batch otherwise.
                    string query = @"
                   SELECT TOP(@nbMax) b.Id as SowId, b.AdditionalNo, b.BirthDate, pb.RegisterNo, pb.EarTagNo, br.Code as BreedCode
                        , l.EntryDate, l.EntryParity, l.EntryNature, l.OutputDate                                      -- Informations d'entrée et sortie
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
                        , BoarBr.Code as BoarBreedCode  -- Code la race du verrat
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
                            SELECT Top 1 bev.DomainId, bev.Id as CoveringId, bev.BreederId, bev.ProductionUnitId, bev.BatchId, bev.TransferBatchId, bc.CoveringTypeId, bc.DayMoment, bev.LocalizationId As CoveringLocalizationId
                                    , bc.BoarBreedId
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
                                AND bf.BreederId = pb.BreederId
                                AND bf.Kind = '{5}'
                            ORDER BY bf.EventDate Desc ) as Farrowing
                        LEFT OUTER JOIN PO.Breed boarBr                 -- Code la race du verrat
                            ON boarBr.DomainId = BCovering.DomainId 
                                AND boarBr.Id = BCovering.BoarBreedId
                       WHERE pb.DomainId = @domainId 
                            AND pb.ProductionUnitId = @productionUnitId 
                        AND b.Sex = '{0}'
                            AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
                            AND l.OutputDate IS NULL 
	                        AND (lastEventLastParity.Kind = '{1}'
		                        OR (lastEventLastParity.Kind = '{2}'
				                    AND (lastEventLastParity.Nature = '{3}' 
					                    OR lastEventLastParity.Nature = '{4}'))

                        {6}
                        )
                        ORDER BY b.Id";
                    // Left empty for covering input, so {6} adds nothing and the WHERE clause
                    // keeps only covering and positive ultrasonography states.
                    string eventPerformedExpression = string.Empty;
                    if (!isInputCoveringEvent)
                    {
                        // These extra conditions use SQL parameters rather than formatted values.
                        // The parameters below are therefore set in the same branch that inserts
                        // the text naming them; inserting the text without them would leave those
                        // parameters undeclared.
                        eventPerformedExpression += @" OR lastEventLastParity.Kind IS NULL
                            OR lastEventLastParity.Kind = @kindHeat
							OR lastEventLastParity.Kind = @kindAbortion
							OR (lastEventLastParity.Kind = @kindUltrasonography AND lastEventLastParity.Nature = @natureUltrasonographyNegative )
							OR (lastEventLastParity.Kind = @kindWeaning AND (lastEventLastParity.Nature = @natureWeaningStandard OR lastEventLastParity.Nature = @natureWeaningAdoptif)) ";
                        cmd.SetParam("kindHeat", EnumHelper.GetDataValue(BreedingEventKind.Heat));
                        cmd.SetParam("kindAbortion", EnumHelper.GetDataValue(BreedingEventKind.Abortion));
                        cmd.SetParam("kindUltrasonography", EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography));
                        cmd.SetParam("natureUltrasonographyNegative", EnumHelper.GetDataValue(BreedingEventNature.UltrasonographyNegative));
                        cmd.SetParam("kindWeaning", EnumHelper.GetDataValue(BreedingEventKind.Weaning));
                        cmd.SetParam("natureWeaningStandard", EnumHelper.GetDataValue(BreedingEventNature.WeaningStandard));
                        cmd.SetParam("natureWeaningAdoptif", EnumHelper.GetDataValue(BreedingEventNature.WeaningAdoptif));
                    }

                    // Placeholders {0} to {5} receive the stored values of the sex, event kinds
                    // and natures, and {6} receives the optional extra conditions built above.
                    cmd.CommandText = string.Format(CultureInfo.InvariantCulture, query, EnumHelper.GetDataValue(Sex.Female)
                        , EnumHelper.GetDataValue(BreedingEventKind.Covering)
                        , EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography)
                        , EnumHelper.GetDataValue(BreedingEventNature.UltrasonographyPositive)
                        , EnumHelper.GetDataValue(BreedingEventNature.UltrasonographyPositiveDoubtful)
                        , EnumHelper.GetDataValue(BreedingEventKind.Farrowing)
                        , eventPerformedExpression);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Each row becomes one entity, and rows keep the ORDER BY b.Id order that
                        // the next-key computation relies on.
                        while (dataReader.Read())
                        {
                            WorkSheetBreedingFarrowing farrowing = CreateWorkSheetBreedingFarrowingEntity(dataReader);
                            result.Value.Add(farrowing);
                        }
                    }
                }
                // A full page means more sows may follow, so the last sow id becomes the next key.
                // For example, with nbMax 50, a page of 50 rows returns the 50th SowId, while 49
                // rows give null. When exactly nbMax sows remain, the following call returns an
                // empty page with a null key.
                result.NextKey = result.IsSuccess && result.Value.Count == nbMax ? (Guid?)result.Value.LastOrDefault().SowId : null;
                // The enrichment steps only fill fields of entities already in result.Value, and
                // each is skipped once an earlier step has failed.
                if (result.IsSuccess)
                {
                    result.Merge(LoadCoveringFarrowingRemarks(domainId, result.Value));
                }
                if (result.IsSuccess)
                {
                    result.Merge(LoadBoars(domainId, farmId, productionUnitId, result.Value));
                }
                if (result.IsSuccess)
                {
                    result.Merge(LoadSowsGroup(domainId, productionUnitId, result.Value));
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Attaches remark values to each entity, keyed by its covering id and by its farrowing id.
        /// Both loads run even if the first one fails, but values are attached only when both
        /// succeeded. An entity with no matching entry keeps its previous remark values.
        /// </summary>
        private static BusinessResult LoadCoveringFarrowingRemarks(int domainId, List<WorkSheetBreedingFarrowing> farrowings)
        {
            //** Charge les remarques libres et météo associées aux saillies des truies
            List<Guid> coveringIds = farrowings.Where(item => !item.CoveringId.IsNullOrEmpty()).Select(item => item.CoveringId).ToList();
            BusinessResult result = new BusinessResult();
            var farrowingsCoveringRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeding, RemarkSubConceptKind.Covering, coveringIds);
            result.Merge(farrowingsCoveringRemarkValues);

            //** Charge les remarques libres et météo associées aux mises bas des truies
            List<Guid> farrowingsIds = farrowings.Where(item => !item.FarrowingId.IsNullOrEmpty()).Select(item => item.FarrowingId.Value).ToList();
            var farrowingRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeding, RemarkSubConceptKind.Farrowing, farrowingsIds);
            result.Merge(farrowingRemarkValues);
            if (result.IsSuccess)
            {
                foreach (WorkSheetBreedingFarrowing farrowing in farrowings)
                {
                    // Unlike the farrowing branch below, this lookup does not check CoveringId for
                    // emptiness first.
                    if (farrowingsCoveringRemarkValues.Value.ContainsKey(farrowing.CoveringId))
                    {
                        farrowing.CoveringRemarkValues = farrowingsCoveringRemarkValues.Value[farrowing.CoveringId];
                    }
                    // FarrowingId is nullable, so it is checked before its Value is read.
                    if (!farrowing.FarrowingId.IsNullOrEmpty())
                    {
                        if (farrowingRemarkValues.Value.ContainsKey(farrowing.FarrowingId.Value))
                        {
                            farrowing.FarrowingRemarkValues = farrowingRemarkValues.Value[farrowing.FarrowingId.Value];
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills each entity's Boars labels and may replace its BoarBreedCode. Coverings map to
        /// lists of boar ids, all boar ids go into one boar load, and the farm's breeds are loaded
        /// once. Whatever the page size, this makes three loads.
        /// </summary>
        private static BusinessResult LoadBoars(int domainId, Guid farmId, Guid productionUnitId, List<WorkSheetBreedingFarrowing> farrowings)
        {
            BusinessResult result = new BusinessResult();
            // Initialized so the variables are assigned on every path; their Value is read only
            // after the matching load has succeeded.
            BusinessResult<List<BoarLookup>> boars = new BusinessResult<List<BoarLookup>>();           
            BusinessResult<List<Breed>> breeds = new BusinessResult<List<Breed>>();
            List<Guid> coveringIds = farrowings.Where(farrowing => !farrowing.CoveringId.IsNullOrEmpty()).Select(farrowing => farrowing.CoveringId).ToList();
            var boardIdsOfCoverings = BreedingCoveringDal.LoadCoveringBoarIds(domainId, coveringIds);
            result.Merge(boardIdsOfCoverings);
            if (result.IsSuccess)
            {
                // Several coverings may share a boar. For example, boars A and B for one covering
                // and B and C for another give A, B, B, C, which Distinct reduces to A, B, C
                // before loading.
                List<Guid> boarIds = new List<Guid>();
                foreach (Guid key in boardIdsOfCoverings.Value.Keys)
                {
                    boarIds.AddRange(boardIdsOfCoverings.Value[key]);
                }
                // The boar load result is merged, so result.IsSuccess below reflects the
                // covering, boar and breed loads.
                boars = BoarDal.LoadBoars(domainId, farmId, productionUnitId, boarIds.Distinct().ToList());
                result.Merge(boars);
            }
            if (result.IsSuccess)
            {
                breeds = BreedDal.LoadBreeds(domainId, farmId, BreedPart.AnimalsBag);
                result.Merge(breeds);
            }
            if (result.IsSuccess)
            {
                foreach (WorkSheetBreedingFarrowing farrowing in farrowings)
                {
                    // The breed id starts as null when the query found no boar breed code, and as
                    // Guid.Empty when it found one. With no code, boars of breeds X and X leave X,
                    // and the code of X is written. Boars of breeds X and Y end at Guid.Empty, so
                    // BoarBreedCode stays empty. With a code from the query, the start value is
                    // non-null, so a boar with a breed can only keep it at Guid.Empty, and the
                    // query's code is kept.
                    Guid? boarBreedId = string.IsNullOrEmpty(farrowing.BoarBreedCode) ? (Guid?)null : Guid.Empty;
                    if (boardIdsOfCoverings.Value.ContainsKey(farrowing.CoveringId))
                    {
                        foreach (Guid boarId in boardIdsOfCoverings.Value[farrowing.CoveringId])
                        {
                            BoarLookup boarLookup = boars.Value.FirstOrDefault(item => item.Id.IsEqual(boarId));
                            // A boar id not found by BoarDal.LoadBoars is skipped.
                            if (boarLookup == null)
                            {
                                continue;
                            }
                            if (!boarBreedId.HasValue && !boarLookup.BreedId.IsNullOrEmpty())
                            {
                                boarBreedId = boarLookup.BreedId;
                            }
                            else if (!boarBreedId.IsEqual(boarLookup.BreedId))
                            {
                                boarBreedId = Guid.Empty;
                            }
                            // A label is added for each found boar whatever its breed. It is built
                            // with the sow's covering date, which is read from the row only when
                            // ExistCovering is true.
                            farrowing.Boars.Add(BoarRule.GetBoarLabel(boarLookup.RegisterNo, boarLookup.AdditionalNo, boarLookup.Name, boarLookup.EntryDate, boarLookup.OutputDate, farrowing.CoveringDate, boarLookup.IsBoarAI));
                        }
                    }
                    // Guid.Empty marks mixed or already-known breeds, so only a single agreed boar
                    // breed id leads to a lookup. A breed id absent from the loaded breeds leaves
                    // the code unchanged.
                    if (!boarBreedId.IsNullOrEmpty())
                    {
                        Breed boarBreed = breeds.Value.FirstOrDefault(item => item.Id.IsEqual(boarBreedId));
                        if (boarBreed != null)
                        {
                            farrowing.BoarBreedCode = boarBreed.Code;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets SowsGroupIds on each entity from one load keyed by sow id. Sows absent from the
        /// load keep their previous value, and a null dictionary is tolerated.
        /// </summary>
        private static BusinessResult LoadSowsGroup(int domainId, Guid productionUnitId, List<WorkSheetBreedingFarrowing> farrowing)
        {
            BusinessResult result = new BusinessResult();
            // Distinct removes repeated sow ids before the load.
            List<Guid> sowIds = farrowing.Select(ultrasonography => ultrasonography.SowId).Distinct().ToList();
            var sowsGroupIdsBySowIds = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
            result.Merge(sowsGroupIdsBySowIds);
            if (result.IsSuccess)
            {
                foreach (WorkSheetBreedingFarrowing item in farrowing)
                {
                    if ((sowsGroupIdsBySowIds.Value != null) && sowsGroupIdsBySowIds.Value.ContainsKey(item.SowId))
                    {
                        item.SowsGroupIds = sowsGroupIdsBySowIds.Value[item.SowId];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps one reader row using the column aliases of the query, so renaming an alias there
        /// requires the same change here.
        /// </summary>
        private static WorkSheetBreedingFarrowing CreateWorkSheetBreedingFarrowingEntity(DataAccessReaderResult dataReader)
        {
            WorkSheetBreedingFarrowing result = new WorkSheetBreedingFarrowing();
            result.SowId = dataReader.GetGuidValue("SowId");
            result.RegisterNo = dataReader.GetStringValue("RegisterNo");
            result.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            result.BreedCode = dataReader.GetStringValue("BreedCode");
            result.BirthDate = dataReader.GetValue<DateTime>("BirthDate");

            result.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            result.EntryParity = dataReader.GetValue<short>("EntryParity");
            result.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature"));
            result.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");

            // The last event comes from a LEFT OUTER JOIN, so its kind and nature may be null. In
            // that case the enum properties keep their defaults.
            if (dataReader.GetStringValue("LastEventLastParityKind") != null)
            {
                result.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind"));
            }
            if (dataReader.GetStringValue("LastEventLastParityNature") != null)
            {
                result.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature"));
            }
            result.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            result.LastEventParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");

            // CoveringId is read for every row, including sows whose covering details are skipped
            // below. LoadCoveringFarrowingRemarks and LoadBoars use it for those rows too.
            result.CoveringId = dataReader.GetGuidValue("CoveringId");
            // ExistCovering is set to true, and covering details below are read, only
            // when the last event is a covering or a non-negative ultrasonography.
            result.ExistCovering = false;
            // Given the query's filter, this leaves out rows whose last event is missing, a heat,
            // an abortion, a weaning or a negative ultrasonography. Such rows appear only when
            // isInputCoveringEvent is false.
            if (result.LastEventKind == BreedingEventKind.Covering
                || (result.LastEventKind == BreedingEventKind.Ultrasonography && result.LastEventNature != BreedingEventNature.UltrasonographyNegative))
            {
                result.ExistCovering = true;
                result.CoveringDate = dataReader.GetValue<DateTime>("CoveringDate");
                result.CoveringParity = dataReader.GetValue<short>("Parity");
                result.CoveringBatchId = dataReader.GetGuidValue("BatchId");
                // DayMoment may be empty on a covering and is converted only when present.
                string dayMoment = dataReader.GetStringValue("DayMoment");
                if (!dayMoment.IsNullOrEmpty())
                {
                    result.CoveringDayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMoment);
                }
                result.CoveringLocalizationId = dataReader.GetNullableValue<Guid>("CoveringLocalizationId");
                result.CoveringTypeId = dataReader.GetGuidValue("CoveringTypeId");
                result.CoveringNo = dataReader.GetNullableValue<int>("CoveringNo");
            }
            result.FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId");
            result.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            // LoadBoars keeps this value when it is set and, when it is empty, may fill it from
            // the breed shared by all the covering's boars.
            result.BoarBreedCode = dataReader.GetStringValue("BoarBreedCode");
            return result;
        }
    }
}
