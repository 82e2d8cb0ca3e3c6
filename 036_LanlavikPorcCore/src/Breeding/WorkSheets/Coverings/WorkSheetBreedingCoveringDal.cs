/*
 * Loads breeding data on pigs from SQL, for two purposes. The first builds a paged work sheet of
 * females that are still present on a production unit and ready for covering. It runs one
 * keyset-paged query, maps each row, then fills in remarks on the last covering and the ids of the
 * sow groups each animal belongs to. The second loads every breeding event in the careers of given
 * sows. It then runs one follow-up query per event kind and uses an id-to-event dictionary to add
 * the extra fields to objects it has already loaded. Each public method opens its own
 * PODataAccessSession and records the outcome on the business result it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances;
using Lanlavik.Porc.Core.Breeding.SowsGroups;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    /// <summary>
    /// Holds no state; the public methods do not depend on each other, so they can be called in any
    /// order.
    /// </summary>
    internal static class WorkSheetBreedingCoveringDal
    {
        /// <summary>
        /// Chargement des saillies de la feuille de travail Paginé
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="productionUnitId">L'unité de production</param>
        /// <param name="nbMax">Le nombre max d'enregistrement à retourner</param>
        /// <returns>Un résultat vide sur erreur</returns>
        public static PaginatedBusinessResult<Guid?, List<WorkSheetBreedingCovering>> LoadWorkSheetBreedingCoveringPaginated(int domainId, Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            // Value is set before any query runs, so the Count, LastOrDefault and foreach calls
            // below work on a list, possibly empty, even when the session has recorded a failure.
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingCovering>> businessResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingCovering>>();
            businessResult.Value = new List<WorkSheetBreedingCovering>();

            // The session is given the result object; later steps check its IsSuccess rather than
            // catching exceptions.
            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // Keyset paging: rows come sorted by b.Id, and only ids above @firstBreederId are
                // kept, capped at @nbMax. Rows must be females with no OutputDate whose last event
                // in their last parity is missing (entry only), a start heat, a check, a farrowing
                // of nature stop, or a weaning or adoptive weaning. The covering subqueries match
                // on lastEventLastParity.Parity, so when there is no last event LastCoveringId is
                // null and CoveringNo is 0. The heat subquery then falls back to the latest heat
                // of any parity.
                string query = @"
					SELECT TOP(@nbMax) b.Id as SowId, b.AdditionalNo, b.BirthDate, b.ToCull, pb.RegisterNo, pb.EarTagNo, br.Code as BreedCode
						, l.EntryDate, l.EntryParity, l.EntryNature, l.OutputDate                       -- Informations d'entrée et sortie
						, l.FirstCoveringDate
						, lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
						, lastEventLastParity.Kind AS LastEventLastParityKind
						, lastEventLastParity.Nature AS LastEventLastParityNature
						, lastEventLastParity.Parity AS LastEventLastParityParity
						, Heat.HeatDate, BreedingCovering.LastCoveringId, BreedingCovering.LastCoveringDate
						, Covering.CoveringNo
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
								AND l.lastEventLastParityId = lastEventLastParity.Id 
						OUTER APPLY (
							SELECT TOP 1 be.Id as LastCoveringId, be.EventDate as LastCoveringDate
							FROM PO.BreedingEvent be
								LEFT OUTER JOIN PO.BreedingEvent be1 
									ON be.DomainId = be1.DomainId 
									AND be.BreederId = be1.BreederId 
									AND be.Parity = be1.Parity 
									AND be.Kind = be1.Kind 
									AND be.EventDate > be1.EventDate
							WHERE b.DomainId = be.DomainId
								AND b.Id = be.BreederId
								AND be.kind = '{1}'
								AND lastEventLastParity.Parity = be.Parity
							ORDER BY be.EventDate Desc) as BreedingCovering
						OUTER APPLY (
							SELECT Count(*) as CoveringNo
							FROM PO.BreedingEvent be
							WHERE b.DomainId = be.DomainId
								AND b.Id = be.BreederId
								AND be.kind = '{1}'
								AND lastEventLastParity.Parity = be.Parity) as Covering
						OUTER APPLY (
							SELECT TOP 1 be.EventDate as HeatDate
							FROM PO.BreedingEvent be
							WHERE b.DomainId = be.DomainId
								AND b.Id = be.BreederId
								AND be.kind = '{2}'
								AND (lastEventLastParity.Parity IS NULL OR be.Parity = lastEventLastParity.Parity)
							ORDER BY be.EventDate Desc) as Heat   
					WHERE pb.DomainId = @domainId 
						AND pb.ProductionUnitId = @productionUnitId 
						AND b.Sex = '{0}'
						AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
						AND l.OutputDate IS NULL 
						AND (lastEventLastParity.Kind IS NULL         -- => le dernier evt est une entrée
							OR lastEventLastParity.Kind = '{2}'
							OR lastEventLastParity.Kind = '{3}'
							OR (lastEventLastParity.Kind = '{4}' AND lastEventLastParity.Nature = '{5}' )
							OR (lastEventLastParity.Kind = '{6}' AND (lastEventLastParity.Nature = '{7}' OR lastEventLastParity.Nature = '{8}')))
					ORDER BY b.Id ";

                // The arguments after the query fill placeholders {0} to {8} in this order, so
                // reordering them changes which kind or nature each filter tests.
                using (DataAccessCommand command = session.CreateSqlCommand(
                    query,
                    EnumHelper.GetDataValue(Sex.Female),
                    EnumHelper.GetDataValue(BreedingEventKind.Covering),
                    EnumHelper.GetDataValue(BreedingEventKind.StartHeat),
                    EnumHelper.GetDataValue(BreedingEventKind.Check),
                    EnumHelper.GetDataValue(BreedingEventKind.Parturition),
                    EnumHelper.GetDataValue(BreedingEventNature.Stop),
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                    EnumHelper.GetDataValue(BreedingEventNature.Weaning),
                    EnumHelper.GetDataValue(BreedingEventNature.AdoptiveWeaning)
                    ))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("nbMax", nbMax);
                    // Passing null for the first page makes the @firstBreederId IS NULL branch
                    // true, so no id lower bound applies.
                    command.SetParam("firstBreederId", firstBreederId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            WorkSheetBreedingCovering entity = CreateWorkSheetBreedingCoveringEntity(dataReader);
                            businessResult.Value.Add(entity);
                        }
                    }
                }

                // A full page means more rows may follow, so the last SowId becomes the key for
                // the next call. For example, with nbMax 50, a page of 50 rows returns its 50th
                // id, and a page of 37 returns null. When the last page happens to hold exactly 50
                // rows, the next call returns an empty list and a null key.
                businessResult.NextKey = businessResult.IsSuccess && businessResult.Value.Count == nbMax
                    ? businessResult.Value.LastOrDefault().SowId
                    : (Guid?)null;

                if (businessResult.IsSuccess)
                {
                    // Remarks are loaded only after a successful read; merging the result lets a
                    // failure there turn the whole result into a failure.
                    businessResult.Merge(LoadCoveringRemarks(domainId, businessResult.Value));
                }

                // Chargement des informations des groupes de truies
                List<Guid> sowIds = businessResult.Value.Select(ultrasonography => ultrasonography.SowId).Distinct().ToList();
                // This lookup runs even when earlier steps failed, and its errors are merged in as
                // well; the sow ids were deduplicated just above.
                BusinessResult<Dictionary<Guid, List<Guid>>> sowsGroupsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                businessResult.Merge(sowsGroupsResult);

                if (businessResult.IsSuccess)
                {
                    foreach (WorkSheetBreedingCovering workSheetBreedingCovering in businessResult.Value)
                    {
                        // A sow with no entry in the dictionary keeps whatever SowsGroupIds the
                        // entity had by default.
                        if (sowsGroupsResult.Value != null && sowsGroupsResult.Value.ContainsKey(workSheetBreedingCovering.SowId))
                        {
                            workSheetBreedingCovering.SowsGroupIds = sowsGroupsResult.Value[workSheetBreedingCovering.SowId];
                        }
                    }
                }

                // Complete is reached whether or not IsSuccess is true; failures show up only on
                // the returned result.
                session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Collects the id of each sow's last covering, loads the remarks for all of them in one
        /// batch, and attaches them to the matching work-sheet rows. The returned result carries
        /// only the success or errors of that load.
        /// </summary>
        private static BusinessResult LoadCoveringRemarks(int domainId, List<WorkSheetBreedingCovering> coverings)
        {
            // Rows without a last covering in their current parity contribute no id, so they never
            // receive remarks.
            List<Guid> coveringIds = coverings.Where(item => !GuidHelper.IsNullOrEmpty(item.LastCoveringId)).Select(item => item.LastCoveringId.Value).ToList();
            BusinessResult result = new BusinessResult();
            BusinessResult<Dictionary<Guid, RemarkValues>> covringRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Covering, coveringIds);
            result.Merge(covringRemarkValues);

            // The dictionary is read only on success, because its Value is not used when the load
            // failed.
            if (result.IsSuccess)
            {
                foreach (WorkSheetBreedingCovering item in coverings)
                {
                    if (item.LastCoveringId.HasValue)
                    {
                        // A covering with no remarks has no key here and leaves
                        // CoveringRemarkValues unchanged.
                        if (covringRemarkValues.Value.ContainsKey(item.LastCoveringId.Value))
                        {
                            item.CoveringRemarkValues = covringRemarkValues.Value[item.LastCoveringId.Value];
                        }                        
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement des évènements de reproduction de la carrière des truies
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="productionUnitId">L'unité de production</param>
        /// <param name="breeders">Les truies et leurs rangs</param>
        public static BusinessResult<List<SowCareerResultBreedingEvent>> LoadSowCareerResultBreedingEvents(int domainId, Guid productionUnitId, List<BatchesFollowUpSowParity> breeders)
        {
            // Passes addCovering as false, so the covering-attribute query is skipped.
            return LoadSowCareerResultBreedingEvents(domainId, productionUnitId, breeders, false);
        }

        /// <summary>
        /// Reads all events of the given sows in one query, in order of sow, parity, date and kind.
        /// It then runs follow-up queries that add covering (when addCovering is set), farrowing,
        /// weaning, adoptive-weaning and output fields to the events already read. Each follow-up
        /// runs only while the result is still successful.
        /// </summary>
        public static BusinessResult<List<SowCareerResultBreedingEvent>> LoadSowCareerResultBreedingEvents(int domainId, Guid productionUnitId, List<BatchesFollowUpSowParity> breeders, bool addCovering)
        {
            BusinessResult<List<SowCareerResultBreedingEvent>> businessResult = new BusinessResult<List<SowCareerResultBreedingEvent>>();
            businessResult.Value = new List<SowCareerResultBreedingEvent>();

            // Shared by every follow-up query to find the event object an extra row belongs to. It
            // assumes each event id appears only once in the main query.
            var breedingEventIdMap = new Dictionary<Guid, SowCareerResultBreedingEvent>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // The text is set later, at 228, after the table parameter has been added.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Every event of a sow's whole career is returned, on any unit, but only for
                    // sows that have an Entry event on this unit, because of the inner join to
                    // eventEntry. For a covering made on another unit, BatchId is taken from
                    // TransferBatchId. EventInUP is 1 only for events on this unit, except
                    // coverings of nature Move.
                    string query = @"
								SELECT @productionUnitId as ProductionUnitId, be.ProductionUnitId as ProductionUnitEventId, be.BreederId, be.Id, be.EventDate
									, be.Kind, be.Nature, be.Parity
                                    , CASE WHEN be.Kind = '{1}' AND be.ProductionUnitId != @productionUnitId THEN be.TransferBatchId ELSE be.BatchId END as BatchId
                                    , bEntry.OriginThirdId
                                    , t.BirthDate, t.AdditionalNo, t.RegisterNo, t.BreedId
                			            , Cast(CASE WHEN (be.ProductionUnitId=@productionUnitId AND (be.Kind!='{1}' OR be.Nature != '{2}')) THEN 1 ELSE 0 END AS bit) AS EventInUP                                                     --  à vrai SSI évènement saisi sur l UP
								FROM @tableIds t
								INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.SowId = be.BreederId   -- Evènements de toute la carrière des truies

								INNER JOIN PO.BreedingEvent eventEntry ON t.DomainId = eventEntry.DomainId AND eventEntry.ProductionUnitId = @productionUnitId AND t.SowId = eventEntry.BreederId   -- Evènement Entrée sur l'UP
									AND eventEntry.Kind = '{0}'
								INNER JOIN PO.BreedingEntry bEntry ON eventEntry.DomainId = bEntry.DomainId AND eventEntry.Id = bEntry.BreedingEventId
                                
                                WHERE be.DomainId = @domainId

								ORDER BY be.BreederId, be.Parity, be.EventDate, be.Kind";

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // The breeders list becomes the @tableIds table; the query reads its DomainId,
                    // SowId, BirthDate, AdditionalNo, RegisterNo and BreedId columns.
                    command.Parameters.Add(BatchesFollowUpDal.CreateTableBatchesFollowupSowParitySqlParameter(domainId, breeders, "tableIds"));

                    // The values fill {0} with Entry, {1} with Covering and {2} with Move.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, query, EnumHelper.GetDataValue(BreedingEventKind.Entry), EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventNature.Move));


                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        SowCareerResultBreedingEvent breedingEvent = null;

                        while (dataReader.Read())
                        {
                            // The factory maps the shared event columns; the identity fields that
                            // come from the table parameter are set here. Sex is forced to Female
                            // because the query reads sows only.
                            breedingEvent = SowsCareerPerformanceDal.CreateSowCareerResultBreedingEventsEntity(dataReader, addCovering);
                            breedingEvent.Sex = Sex.Female;
                            breedingEvent.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
                            breedingEvent.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                            breedingEvent.RegisterNo = dataReader.GetStringValue("RegisterNo");
                            breedingEvent.BreedId = dataReader.GetNullableValue<Guid>("BreedId");

                            // Alim dans les map
                            breedingEventIdMap.Add(breedingEvent.Id, breedingEvent);
                            // The same object goes into both the map and the list. The follow-ups
                            // keep the factory's return value only in a local variable, so the
                            // list sees their effect only through the object they are passed.
                            businessResult.Value.Add(breedingEvent);
                        }
                    }
                }

                #region requete sur BreedingCovering
                // Covering fields are loaded only on request, and only if the main read succeeded.
                if (addCovering && businessResult.IsSuccess)
                {
                    // Only covering events are sent, so the join to PO.BreedingCovering touches
                    // just those rows.
                    List<Guid> coveringsBreedingEventIds = businessResult.Value.Where(item => item.Kind == BreedingEventKind.Covering).Select(item => item.Id).ToList();

                    using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT BreedingEventId, CoveringTypeId, DayMoment    -- Attributaire évènementiel mise-bas
						FROM @tableIds t
							INNER JOIN PO.BreedingCovering bc ON t.DomainId = bc.DomainId AND t.Id = bc.BreedingEventId
                            WHERE bc.DomainId = @domainId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringsBreedingEventIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {                            
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                // Each id sent came from the map, so this lookup finds the event
                                // loaded above.
                                SowCareerResultBreedingEvent breedingEvent = breedingEventIdMap[breedingEventId];

                                breedingEvent = SowsCareerPerformanceDal.SowCareerResultBreedingEventFactory(BreedingEventKind.Covering, BreedingEventNature.None, dataReader, breedingEvent, addCovering);
                            }
                        }
                    }
                }
                #endregion
                #region BreedingFarrowing
                if (businessResult.IsSuccess)
                {
                    // Farrowing fields are loaded on every call, unlike covering fields.
                    List<Guid> farrowingBreedingEventIds = businessResult.Value.Where(item => item.Kind == BreedingEventKind.Farrowing).Select(item => item.Id).ToList();

                    using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT BreedingEventId, LiveBorn, LiveBornWeight, MaleLiveBorn, StillBorn, Mummified, bf.Adopted, bf.Removed, Kept, Dead    -- Attributaire évènementiel mise-bas
						FROM @tableIds t
							INNER JOIN PO.BreedingFarrowing bf ON t.DomainId = bf.DomainId AND t.Id = bf.BreedingEventId
                            WHERE bf.DomainId = @domainId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingBreedingEventIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                SowCareerResultBreedingEvent breedingEvent = breedingEventIdMap[breedingEventId];
                                breedingEvent = SowsCareerPerformanceDal.SowCareerResultBreedingEventFactory(BreedingEventKind.Farrowing, BreedingEventNature.None, dataReader, breedingEvent);
                            }
                        }
                    }
                }
                #endregion
                #region BreedingWeaning
                if (businessResult.IsSuccess)
                {
                    // Adoptive weanings are excluded here because their fields live in
                    // PO.BreedingAdoptiveWeaning under different column aliases; they are handled
                    // in the next block.
                    List<Guid> weaningBreedingEventIds = businessResult.Value.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature != BreedingEventNature.AdoptiveWeaning).Select(item => item.Id).ToList();

                    using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT BreedingEventId, bw.WeanedBy, bw.WeanedTotalWeight	    -- Attributaire évènementiel sevrage
						FROM @tableIds t
							INNER JOIN PO.BreedingWeaning bw ON t.DomainId = bw.DomainId AND t.Id = bw.BreedingEventId
                            WHERE bw.DomainId = @domainId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningBreedingEventIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                SowCareerResultBreedingEvent breedingEvent = breedingEventIdMap[breedingEventId];

                                // The event's own nature is passed, so ordinary weanings keep the
                                // nature read in the main query.
                                breedingEvent = SowsCareerPerformanceDal.SowCareerResultBreedingEventFactory(BreedingEventKind.Weaning, breedingEvent.Nature, dataReader, breedingEvent);
                            }
                        }
                    }
                }
                #endregion BreedingWeaning
                #region BreedingAdoptiveWeaning
                if (businessResult.IsSuccess)
                {
                    // These are the weanings left out at 307; together the two blocks cover every
                    // weaning event.
                    List<Guid> adoptiveWeaningBreedingEventIds = businessResult.Value.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.AdoptiveWeaning).Select(item => item.Id).ToList();

                    using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT BreedingEventId, baw.WeanedBy as AdoptiveWeanedBy, WeanedAverageAge, baw.WeanedTotalWeight as AdoptiveWeanedTotalWeight
							, baw.Adopted as AdoptiveWeaningAdopted, baw.Removed as AdoptiveWeaningRemoved  -- Attributaire évènementiel sevrage adoptif
						FROM @tableIds t
							INNER JOIN PO.BreedingAdoptiveWeaning baw ON t.DomainId = baw.DomainId AND t.Id = baw.BreedingEventId
                            WHERE baw.DomainId = @domainId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, adoptiveWeaningBreedingEventIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                SowCareerResultBreedingEvent breedingEvent = breedingEventIdMap[breedingEventId];

                                // The nature is fixed to AdoptiveWeaning so the factory reads the
                                // aliased columns such as AdoptiveWeanedBy.
                                breedingEvent = SowsCareerPerformanceDal.SowCareerResultBreedingEventFactory(BreedingEventKind.Weaning, BreedingEventNature.AdoptiveWeaning, dataReader, breedingEvent);
                            }
                        }
                    }
                }
                #endregion BreedingAdoptiveWeaning
                #region BreedingOutput
                if (businessResult.IsSuccess)
                {
                    // Output events receive their pregnancy flag, leaving reason and culling cause
                    // from PO.BreedingOutput.
                    List<Guid> breedingEventOutputIds = businessResult.Value.Where(item => (item.Kind == BreedingEventKind.Output)).Select(item => item.Id).ToList();

                    using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT BreedingEventId, Pregnancy, bo.LeavingReason, bo.CullingCauseId	    -- Attributaire évènementiel réforme
						FROM @tableIds t
							INNER JOIN PO.BreedingOutput bo ON t.DomainId = bo.DomainId AND t.Id = bo.BreedingEventId
                            WHERE bo.DomainId = @domainId"))
                    {
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventOutputIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid breedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                SowCareerResultBreedingEvent breedingEvent = breedingEventIdMap[breedingEventId];

                                breedingEvent = SowsCareerPerformanceDal.SowCareerResultBreedingEventFactory(BreedingEventKind.Output, breedingEvent.Nature, dataReader, breedingEvent);
                            }
                        }
                    }
                }
                #endregion BreedingOutput
                // Complete is reached even when a step failed; callers must check IsSuccess on the
                // result.
                session.Complete();
            }        

            return businessResult;
        }

        /// <summary>
        /// Création d'un WorkSheetBreedingCovering à partir du data reader
        /// </summary>
        /// <param name="dataReader">Le data reader</param> 
        /// <returns>Le WorkSheetBreedingCovering</returns>
        private static WorkSheetBreedingCovering CreateWorkSheetBreedingCoveringEntity(DataAccessReaderResult dataReader)
        {
            // The column names read here must match the aliases in the paged query's SELECT list.
            WorkSheetBreedingCovering breedingCoveringEntity = new WorkSheetBreedingCovering();
            breedingCoveringEntity.SowId = dataReader.GetGuidValue("SowId");
            breedingCoveringEntity.RegisterNo = dataReader.GetStringValue("RegisterNo");
            breedingCoveringEntity.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            breedingCoveringEntity.BreedCode = dataReader.GetStringValue("BreedCode");
            breedingCoveringEntity.HeatDate = dataReader.GetNullableValue<DateTime>("HeatDate");
            // EntryDate, EntryParity, BirthDate and ToCull are read as non-nullable values, so the
            // query must never return NULL for them.
            breedingCoveringEntity.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            breedingCoveringEntity.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature"));
            breedingCoveringEntity.EntryParity = dataReader.GetValue<short>("EntryParity");
            breedingCoveringEntity.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            breedingCoveringEntity.OutputDate = dataReader.GetNullableValue<DateTime>("OutPutDate");
            // Both columns are NULL when a sow has only an entry and no breeding event, so the
            // enum conversion is skipped and the properties keep their defaults.
            if (dataReader.GetStringValue("LastEventLastParityKind") != null)
            {
                breedingCoveringEntity.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind"));
            }
            if (dataReader.GetStringValue("LastEventLastParityNature") != null)
            {
                breedingCoveringEntity.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature"));
            }
            breedingCoveringEntity.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            breedingCoveringEntity.LastEventParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
            breedingCoveringEntity.LastCoveringDate = dataReader.GetNullableValue<DateTime>("LastCoveringDate");
            breedingCoveringEntity.LastCoveringId = dataReader.GetNullableValue<Guid>("LastCoveringId");
            // ExistCovering depends on the livestock FirstCoveringDate, not on CoveringNo. A sow
            // covered in an earlier parity can show true here while CoveringNo, which counts only
            // the last parity, is 0.
            DateTime? existCovering = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            breedingCoveringEntity.ExistCovering = existCovering == null ? false : true;
            // The query's COUNT yields 0, not NULL, when the parity has no coverings.
            breedingCoveringEntity.CoveringNo = dataReader.GetNullableValue<int>("CoveringNo");
            breedingCoveringEntity.ToCull = dataReader.GetValue<bool>("ToCull");
            breedingCoveringEntity.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return breedingCoveringEntity;
        }
    }
}
