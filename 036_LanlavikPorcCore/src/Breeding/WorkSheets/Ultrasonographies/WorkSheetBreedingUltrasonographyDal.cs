/*
 * Loads one page of sows for the ultrasonography work sheet. The page holds females still present
 * in a production unit whose last event of their last parity is a covering, or a checkup of the
 * OtherSow nature. One SQL query returns each sow with her latest covering of that parity and her
 * latest farrowing in the unit, using keyset paging on the sow id. Within the same data session,
 * the page is then enriched in a fixed order: covering and farrowing remarks, then boar labels,
 * then sow group ids. Each enrichment runs only if everything before it succeeded. The session is
 * completed only after all of them.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data.SqlClient;

    using Lanlavik.Data;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// DAL pour la feuille de travail échographie
    /// </summary>
    public static class WorkSheetBreedingUltrasonographyDal
    {
        /// <summary>
        /// Méthode de chargement des informations de la feuille de travail échographie
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant du groupement</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="nbMax">Nombre de lignes max à ramené</param>
        /// <param name="firstBreederId">Identifiant du géniteur en première position de la feuille</param>
        /// <returns>Liste des informations par géniteur</returns>
        public static PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>> LoadWorkSheetBreedingUltrasonographyPaginated(int domainId, Guid farmId, Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            // Value starts as an empty list so the row count used for NextKey and the enrichment
            // helpers always have a list to work on.
            var results = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>>();
            results.Value = new List<WorkSheetBreedingUltrasonography>();

            // Every later DAL call in this method, the enrichment helpers included, runs while
            // this session is open. session.Complete is reached only after the last of them.
            using (PODataAccessSession session = new PODataAccessSession(results))
            {
                // The {0} to {4} placeholders are filled with enum data values by
                // CreateSqlCommand, while the @ names are bound as parameters. Rows are ordered by
                // b.Id and filtered on b.Id > @firstBreederId, so each page starts after the
                // previous page's last sow. The Covering APPLY counts the covering events of the
                // last parity and keeps the latest date. BCovering then fetches that covering's
                // details. BatchId is the covering's own batch when it happened in this unit,
                // otherwise its TransferBatchId. Farrowing takes the most recent farrowing in this
                // unit, whatever its parity.
                string query = @"
                    SELECT TOP(@nbMax) b.Id as SowId, b.AdditionalNo, b.BirthDate, b.ToCull, pb.RegisterNo, pb.EarTagNo, br.Code as BreedCode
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
		                    SELECT top 1 bev.Id as CoveringId, bev.BreederId, bev.ProductionUnitId, bev.BatchId, bev.TransferBatchId, bc.CoveringTypeId, bc.DayMoment, bev.LocalizationId as CoveringLocalizationId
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
                            OR (lastEventLastParity.Kind = '{2}' AND lastEventLastParity.Nature = '{4}' ))
                    ORDER BY b.Id ";

                // The arguments fill the placeholders by position: {0} Female, {1} Covering, {2}
                // Checkup, {3} Farrowing, {4} OtherSow. Reordering them would change the meaning
                // of the filters in the query.
                using (DataAccessCommand cmd = session.CreateSqlCommand(query,
                                                                        EnumHelper.GetDataValue(Sex.Female),
                                                                        EnumHelper.GetDataValue(BreedingEventKind.Covering),
                                                                        EnumHelper.GetDataValue(BreedingEventKind.Checkup),
                                                                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                                                                        EnumHelper.GetDataValue(BreedingEventNature.OtherSow)))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("nbMax", nbMax);
                    // A null firstBreederId requests the first page, through the @firstBreederId
                    // IS NULL test.
                    cmd.SetParam("firstBreederId", firstBreederId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            var workSheetBreedingUltrasonography = CreateWorkSheetBreedingUltrasonographyEntity(dataReader);
                            results.Value.Add(workSheetBreedingUltrasonography);
                        }
                    }
                }

                // A full page makes its last SowId the next cursor, while a short page ends paging
                // with null. For example, with nbMax = 50, returning 50 rows gives the 50th sow's
                // id and returning 37 rows gives null. If exactly nbMax rows remained, the next
                // call returns an empty page with a null key.
                results.NextKey = results.IsSuccess && results.Value.Count == nbMax ? results.Value.LastOrDefault().SowId : (Guid?)null;

                if (results.IsSuccess)
                {
                    // Remarks, boars and groups are loaded in batches for the whole page, one call
                    // per kind instead of one per sow.
                    results.Merge(LoadCoveringFarrowingRemarks(domainId, results.Value));
                }
                if (results.IsSuccess)
                {
                    results.Merge(LoadBoars(domainId, farmId, productionUnitId, results.Value));
                }
                if (results.IsSuccess)
                {
                    results.Merge(LoadSowsGroup(domainId, productionUnitId, results.Value));
                }

                // An exception thrown before this line leaves the using block without reaching
                // Complete.
                session.Complete();
            }

            return results;
        }

        /// <summary>
        /// Attaches remark values to each row, from the covering event and from the farrowing
        /// event, each looked up by event id.
        /// </summary>
        private static BusinessResult LoadCoveringFarrowingRemarks(int domainId, List<WorkSheetBreedingUltrasonography> ultrasonographies)
        {
            var businessResult = new BusinessResult();

            // Rows without a covering id are excluded so that no remarks are requested for an
            // empty id.
            var coveringIds = ultrasonographies.Where(item => !item.CoveringId.IsNullOrEmpty()).Select(item => item.CoveringId).ToList();
            var coveringRemarkDict = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Covering, coveringIds);
            businessResult.Merge(coveringRemarkDict);
            var farrowingIds = ultrasonographies.Where(item => !item.FarrowingId.IsNullOrEmpty()).Select(item => item.FarrowingId.Value).ToList();
            // Both remark loads run even if the first one failed. Their outcomes are merged, and
            // the values are attached only when both succeeded.
            var farrowingRemarkDict = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Farrowing, farrowingIds);
            businessResult.Merge(farrowingRemarkDict);

            if (businessResult.IsSuccess)
            {
                foreach (var ultrasonography in ultrasonographies)
                {
                    // A row whose event has no remark stays as it is, so its CoveringRemarkValues
                    // or FarrowingRemarkValues keeps the value the entity was created with.
                    if (coveringRemarkDict.Value.ContainsKey(ultrasonography.CoveringId))
                    {
                        ultrasonography.CoveringRemarkValues = coveringRemarkDict.Value[ultrasonography.CoveringId];
                    }

                    if (!ultrasonography.FarrowingId.IsNullOrEmpty())
                    {
                        if (farrowingRemarkDict.Value.ContainsKey(ultrasonography.FarrowingId.Value))
                        {
                            ultrasonography.FarrowingRemarkValues = farrowingRemarkDict.Value[ultrasonography.FarrowingId.Value];
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Turns each row's covering into display labels for the boars used. The covering-to-boar
        /// ids are loaded first, then all boars of the page in one call, and the labels are finally
        /// built per row.
        /// </summary>
        private static BusinessResult LoadBoars(int domainId, Guid farmId, Guid productionUnitId, List<WorkSheetBreedingUltrasonography> ultrasonographies)
        {
            var businessResult = new BusinessResult();

            // It starts as an empty result so that the variable is assigned even when the boar
            // lookup never runs.
            var boars = new BusinessResult<List<BoarLookup>>();

            var coveringIds = ultrasonographies.Select(ultrasonography => ultrasonography.CoveringId).ToList();

            var boarCoverings = BreedingCoveringDal.LoadCoveringBoarIds(domainId, coveringIds);
            businessResult.Merge(boarCoverings);

            if (businessResult.IsSuccess)
            {
                // Boar ids from all coverings are flattened and de-duplicated, so a boar used on
                // several sows is loaded once.
                var boarIds = new List<Guid>();
                foreach (var boarCovering in boarCoverings.Value.Keys)
                {
                    boarIds.AddRange(boarCoverings.Value[boarCovering]);
                }

                boars = BoarDal.LoadBoars(domainId, farmId, productionUnitId, boarIds.Distinct().ToList());
                businessResult.Merge(boars);
            }

            if (businessResult.IsSuccess)
            {
                foreach (var workSheetBreedingUltrasonography in ultrasonographies)
                {
                    if (boarCoverings.Value.ContainsKey(workSheetBreedingUltrasonography.CoveringId))
                    {
                        foreach (var boarId in boarCoverings.Value[workSheetBreedingUltrasonography.CoveringId])
                        {
                            // Each boar id is matched against the loaded list by a linear search.
                            // An id missing from that list adds no label.
                            var boar = boars.Value.FirstOrDefault(item => item.Id.IsEqual(boarId));
                            // The row's CoveringDate is passed alongside the boar's entry and
                            // output dates, so each label is built against the date of this
                            // particular covering.
                            if (boar != null)
                                workSheetBreedingUltrasonography.Boars.Add(BoarRule.GetBoarLabel(boar.RegisterNo, boar.AdditionalNo, boar.Name, boar.EntryDate, boar.OutputDate, workSheetBreedingUltrasonography.CoveringDate, boar.IsBoarAI));
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Fills SowsGroupIds for each row from one batched lookup of the groups of the page's sows
        /// in this production unit.
        /// </summary>
        private static BusinessResult LoadSowsGroup(int domainId, Guid productionUnitId, List<WorkSheetBreedingUltrasonography> ultrasonographies)
        {
            var businessResult = new BusinessResult();

            // Distinct is applied so that each sow id is sent to the lookup only once.
            var sowsIds = ultrasonographies.Select(ultrasonography => ultrasonography.SowId).Distinct().ToList();

            var sowGroups = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowsIds);
            businessResult.Merge(sowGroups);

            if (businessResult.IsSuccess)
            {
                foreach (var workSheetBreedingUltrasonography in ultrasonographies)
                {
                    // A null dictionary, or a sow without a group, leaves that row's SowsGroupIds
                    // untouched instead of failing.
                    if (sowGroups.Value != null && sowGroups.Value.ContainsKey(workSheetBreedingUltrasonography.SowId))
                    {
                        workSheetBreedingUltrasonography.SowsGroupIds = sowGroups.Value[workSheetBreedingUltrasonography.SowId];
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Maps one reader row to an entity, reading columns by the aliases given in the SELECT.
        /// </summary>
        private static WorkSheetBreedingUltrasonography CreateWorkSheetBreedingUltrasonographyEntity(DataAccessReaderResult dataReader)
        {
            var workSheetBreedingUltrasonography = new WorkSheetBreedingUltrasonography();

            workSheetBreedingUltrasonography.SowId = dataReader.GetGuidValue("SowId");
            workSheetBreedingUltrasonography.RegisterNo = dataReader.GetStringValue("RegisterNo");
            workSheetBreedingUltrasonography.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            workSheetBreedingUltrasonography.BreedCode = dataReader.GetStringValue("BreedCode");
            workSheetBreedingUltrasonography.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            workSheetBreedingUltrasonography.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            workSheetBreedingUltrasonography.EntryParity = dataReader.GetValue<short>("EntryParity");
            workSheetBreedingUltrasonography.OutputDate = dataReader.GetNullableValue<DateTime>("OutPutDate");
            // Kind and Nature are stored as string codes and converted back to enum values by
            // EnumHelper.
            workSheetBreedingUltrasonography.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind"));
            workSheetBreedingUltrasonography.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature"));
            workSheetBreedingUltrasonography.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            // The parity is read as a short, as the column is read elsewhere, and then widened to
            // int?.
            workSheetBreedingUltrasonography.LastEventParity = (int?)dataReader.GetNullableValue<short>("LastEventLastParityParity");

            workSheetBreedingUltrasonography.ExistCovering = true;
            workSheetBreedingUltrasonography.CoveringId = dataReader.GetGuidValue("CoveringId");
            workSheetBreedingUltrasonography.CoveringDate = dataReader.GetValue<DateTime>("CoveringDate");
            workSheetBreedingUltrasonography.CoveringParity = dataReader.GetValue<short>("Parity");
            workSheetBreedingUltrasonography.CoveringBatchId = dataReader.GetGuidValue("BatchId");
            var dayMomentInBase = dataReader.GetStringValue("DayMoment");
            // The day moment is parsed only when the column has a value. Otherwise
            // CoveringDayMoment keeps its default instead of being parsed from an empty code.
            if (!dayMomentInBase.IsNullOrEmpty())
            {
                workSheetBreedingUltrasonography.CoveringDayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMomentInBase);
            }
            workSheetBreedingUltrasonography.CoveringLocalizationId = dataReader.GetNullableValue<Guid>("CoveringLocalizationId");
            workSheetBreedingUltrasonography.CoveringTypeId = dataReader.GetGuidValue("CoveringTypeId");
            // CoveringNo is the COUNT(*) of covering events of the last parity, read as a nullable
            // int because the APPLY may yield no row.
            workSheetBreedingUltrasonography.CoveringNo = dataReader.GetNullableValue<int>("CoveringNo");

            // This is the sow's latest farrowing in the unit, and it is null when she has not
            // farrowed there. LoadCoveringFarrowingRemarks uses it to attach the farrowing
            // remarks.
            workSheetBreedingUltrasonography.FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId");

            workSheetBreedingUltrasonography.ToCull = dataReader.GetValue<bool>("ToCull");

            workSheetBreedingUltrasonography.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return workSheetBreedingUltrasonography;
        }
    }
}
