/*
 * Builds the livestock inventory of one production unit on a given date: one page of the animals
 * present that day, each with its breeding status, suckling piglet count, origin and parents.
 * LoadLivestockInventory first reads the animals in BreederId order and then loads their breeding
 * events sorted by date. When the Piglets part is requested it also loads litter sizes, weaning
 * counts and later piglet deaths per event, and when the Genealogy part is requested it loads the
 * parents. Every step runs inside one session that shares a single result, and each step is
 * skipped once that result reports a failure. For each animal the events are replayed to count
 * suckling piglets, ComputeAnimalStatus fills in the sow status, and then the batch, localization
 * and origin filters are applied, because they need that status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    /// Holds no state: each call to LoadLivestockInventory opens its own session and works only on
    /// local collections.
    /// </summary>
    internal class LivestockInventoryDal
    {
        /// <summary>
        /// Sets the breeding-status fields of one animal as of inventoryDate. The events must be
        /// sorted by date, because the scan below stops at the first event in this unit that falls
        /// after the inventory date. sucklingPiglets is the count worked out by the caller, and
        /// today decides whether the localization read from the database can be kept.
        /// </summary>
        private static void ComputeAnimalStatus(Guid productionUnitId, AnimalLivestockInventory animal, List<BreedingEvent> events, DateTime inventoryDate, int? sucklingPiglets, DateTime today)
        {
            // Males keep only the fields read from the database, so none of the status fields
            // below are set for them.
            if (animal.Sex == Sex.Male)
                return;

            // SowRule picks the physiological herd at the inventory date and the event it is based
            // on; the parity, batch, pregnancy and lactation values below all come from that
            // reference event.
            PhysiologicalHerdResult physHerd = SowRule.GetPhysiologicalHerd(events, inventoryDate);

            animal.PhysiologicalHerd = physHerd.PhysiologicalHerd;
            animal.EventParity = physHerd.ReferenceEvent == null ? null : physHerd.ReferenceEvent.Parity;
            // If the reference event happened in this production unit its own batch is used; if it
            // happened elsewhere, the transfer batch it carries is used instead. With no reference
            // event the batch is null, and the batch filter in the caller will then drop the
            // animal.
            animal.BatchId = physHerd.ReferenceEvent == null ? null : (GuidHelper.IsEqual(physHerd.ReferenceEvent.ProductionUnitId, productionUnitId) ? physHerd.ReferenceEvent.BatchId : physHerd.ReferenceEvent.TransferBatchId);
            // The suckling count from the caller is stored only for lactating sows, so any count
            // worked out for a sow in another herd is discarded here.
            if (animal.PhysiologicalHerd.HasValue && animal.PhysiologicalHerd.Value == PhysiologicalHerd.Lactant)
                animal.SucklingPigletsLeft = sucklingPiglets;
            // Days since the insemination, counted only for a pregnant sow whose reference event
            // is a dated insemination. For example, an insemination on 1 March and an inventory on
            // 20 April give 50.
            if (animal.PhysiologicalHerd.HasValue && animal.PhysiologicalHerd.Value == PhysiologicalHerd.Gravid && physHerd.ReferenceEvent != null && physHerd.ReferenceEvent.Kind == BreedingEventKind.Insemination && physHerd.ReferenceEvent.EventDate.HasValue)
                animal.PregnancyDuration = inventoryDate.Subtract(physHerd.ReferenceEvent.EventDate.Value).Days;
            // The insemination check covers the whole event list, whatever its date or unit. A
            // missing entry parity is passed as 0.
            animal.GiltStatus = SowRule.GetGiltStatus(animal.EntryParity.GetValueOrDefault(), animal.EventParity, events.Exists(e => e.Kind == BreedingEventKind.Insemination));

            // The localization read from ProductionUnitBreeder describes the animal today, so for
            // a past inventory date it is cleared and rebuilt from events below. If no event
            // qualifies, it stays null.
            if (DateHelper.IsLessThan(inventoryDate, today))
                animal.LocalizationId = null;

            // eventIntegrated ends as the last event in this unit dated on or before the inventory
            // date. eventLastOrImpacting ends as the one with the highest parity among those
            // events.
            BreedingEvent eventIntegrated = null, eventLastOrImpacting = null;
            foreach (BreedingEvent evenItem in events)
            {
                if (GuidHelper.IsEqual(evenItem.ProductionUnitId, productionUnitId))
                {
                    // An event with no date is compared as default(DateTime), the earliest
                    // possible value, so it always counts as on or before the inventory date.
                    if (!DateHelper.IsLessThanOrEqualTo(evenItem.EventDate ?? default(DateTime), inventoryDate))
                        break;

                    eventIntegrated = evenItem;
                    // The <= comparison lets a later event of equal parity replace an earlier one.
                    // For example, with events of parity 2, 3 and 2, eventIntegrated is the second
                    // parity-2 event and eventLastOrImpacting is the parity-3 event.
                    if (eventLastOrImpacting == null || eventLastOrImpacting.Parity <= eventIntegrated.Parity)
                        eventLastOrImpacting = eventIntegrated;
                }
            }
            if (eventLastOrImpacting != null)
            {
                animal.EventDate = eventLastOrImpacting.EventDate;
                animal.EventKind = eventLastOrImpacting.Kind;
                animal.EventNature = eventLastOrImpacting.Nature;
                // Example: an event on 10 April and an inventory on 20 April give an EventDuration
                // of 10 days.
                if (animal.EventDate.HasValue)
                    animal.EventDuration = inventoryDate.Subtract(animal.EventDate.Value).Days;
                // A covering counts as mid-cycle when the sow is lactating, or when the covering
                // carries a higher parity than the last event. In the example above, a parity-3
                // insemination against a last event of parity 2 sets the flag.
                if (animal.EventKind == BreedingEventKind.Insemination && ((animal.PhysiologicalHerd.HasValue && animal.PhysiologicalHerd.Value == PhysiologicalHerd.Lactant) || eventLastOrImpacting.Parity > eventIntegrated.Parity))
                    animal.MidCycleCovering = true;
            }

            // Only past inventories with at least one qualifying event get their localization
            // rebuilt. For today's date, the value read from the database stays in place.
            if (eventIntegrated != null && DateHelper.IsLessThan(inventoryDate, today))
            {
                // For a lactating sow whose reference event is dated after the inventory date, the
                // localization comes from that reference event, and only if it belongs to this
                // unit. The early return keeps the last event from overwriting it.
                if (animal.PhysiologicalHerd.Value == PhysiologicalHerd.Lactant && physHerd.ReferenceEvent != null 
                    && DateHelper.IsGreaterThan(physHerd.ReferenceEvent.EventDate, inventoryDate))
                {
                    animal.LocalizationId = GuidHelper.IsEqual(physHerd.ReferenceEvent.ProductionUnitId, productionUnitId) ? physHerd.ReferenceEvent.LocalizationId : null;
                    return;
                }
                // eventIntegrated was only ever chosen from events of this unit, so here its own
                // localization is used.
                animal.LocalizationId = GuidHelper.IsEqual(eventIntegrated.ProductionUnitId, productionUnitId) ? eventIntegrated.LocalizationId : null;
            }
        }

        /// <summary>
        /// Returns one page of inventory rows and the BreederId that starts the next page.
        /// firstBreederId is the inclusive lower bound of the page, nbMax the page size (null means
        /// no limit), filter.Date the inventory date and today the reference for the localization
        /// rule. part chooses whether piglet counts, entry origins and parents are loaded.
        /// </summary>
        internal static PaginatedBusinessResult<Guid?, List<AnimalLivestockInventory>> LoadLivestockInventory(int domainId, FilterLivestockInventory filter, Guid? firstBreederId, int? nbMax, DateTime today, InventoryPart part = InventoryPart.Genealogy | InventoryPart.Piglets)
        {
            PaginatedBusinessResult<Guid?, List<AnimalLivestockInventory>> result = new PaginatedBusinessResult<Guid?, List<AnimalLivestockInventory>>();
            result.Value = new List<AnimalLivestockInventory>();
            Dictionary<Guid, AnimalLivestockInventory> animalsById = new Dictionary<Guid, AnimalLivestockInventory>();
            List<Guid> breederIds = new List<Guid>();
            Dictionary<Guid, List<BreedingEvent>> eventsByBreeder = new Dictionary<Guid, List<BreedingEvent>>();
            Dictionary<Guid, int> farrowingEvents = new Dictionary<Guid, int>();
            Dictionary<Guid, int> weaningEvents = new Dictionary<Guid, int>();
            Dictionary<Guid, int> adoptiveWeaningEvents = new Dictionary<Guid, int>();
            Dictionary<Guid, int> decreaseEvents = new Dictionary<Guid, int>();
            Dictionary<Guid, List<Breeder>> parentsByBreeder = new Dictionary<Guid, List<Breeder>>();
            Dictionary<Guid, Guid?> thirdIdsByEntryEventId = new Dictionary<Guid, Guid?>();
            // The session is built on result, and result.Merge folds the outcome of each helper
            // into it; every later step checks result.IsSuccess before it runs.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                #region Détail des cheptel
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    string conditionFilter = string.Empty;
                    string joinFilter = string.Empty;
                    // Animals are read in BreederId order, so this bound together with NextKey
                    // lets a caller resume exactly where the previous page stopped.
                    if (!GuidHelper.IsNullOrEmpty(firstBreederId))
                    {
                        conditionFilter += " AND l.BreederId >= @firstBreederId ";
                        command.SetParam("firstBreederId", firstBreederId);
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                    {
                        // The In operator keeps only sows that belong to one of the listed groups
                        // in the same domain and unit. Any other operator keeps only sows that
                        // belong to none of them.
                        if (filter.SowsGroupOperator == CompareOperator.In)
                        {
                            conditionFilter += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
                                    FROM PO.SowsGroupSow grp
                                        INNER JOIN @tableSowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
                                    WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                        }
                        else
                        {
                            conditionFilter += @" AND l.BreederId NOT IN 
                                    (SELECT grp.BreederId 
                                    FROM PO.SowsGroupSow grp
                                        INNER JOIN @tableSowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
                                    WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                        }
                        // One table-valued parameter carries the group ids for whichever of the
                        // two subqueries was chosen.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }
                    
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BreedIds))
                    {
                        // Breed and birth-third filters are applied as inner joins against table
                        // parameters, so an animal with a null BreedId or BirthThirdId is dropped
                        // whenever the matching filter is set.
                        joinFilter += @" INNER JOIN @tableBreedIds br 
                                        ON br.DomainId = b.DomainId AND br.Id = b.BreedId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreedIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.BirthThirdIds))
                    {
                        joinFilter += @" INNER JOIN @tableBirthThirdIds bt 
                                        ON bt.DomainId = b.DomainId AND bt.Id = b.BirthThirdId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "tableBirthThirdIds"));
                    }

                    // The joins go into slot {1} and the extra WHERE conditions into {0}. A null
                    // output date is read as 9999-12-31, so an animal is included when it entered
                    // on or before the date and had not left by then; an output on the inventory
                    // date itself excludes it.
                    command.CommandText = string.Format(@"
                        SELECT l.BreederId, l.EntryDate, l.EntryParity, l.FirstCoveringDate, l.OutputDate, l.OutputNature
                            , b.AdditionalNo, b.BirthDate, b.Sex, b.BreedId, b.BirthThirdId, b.ToCull
                            , p.RegisterNo, p.EarTagNo, p.LocalizationId
                        FROM PO.Livestock l
                            INNER JOIN PO.Breeder b 
                                ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                            INNER JOIN PO.ProductionUnitBreeder p
                                ON p.DomainId = l.DomainId AND p.ProductionUnitId = l.ProductionUnitId AND p.BreederId = l.BreederId
                            {1}
                        WHERE l.DomainId = @domainId 
                            AND l.ProductionUnitId = @productionUnitId 
                            AND l.EntryDate <= @inventoryDate 
                            AND ISNULL(l.OutPutDate, '9999-12-31') > @inventoryDate 
                            {0}
                        ORDER BY l.DomainId, l.ProductionUnitId, l.BreederId", conditionFilter, joinFilter);
                    command.SetParam("domainId", domainId);
                    command.SetParam("inventoryDate", filter.Date);
                    command.SetParam("productionUnitId", filter.ProductionUnitId);
                    using (var reader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Rows are read only while result still reports success after the
                            // reader is opened.
                            while (reader.Read())
                            {
                                // Once the page holds nbMax animals, the next row's BreederId
                                // becomes NextKey and reading stops. With nbMax 0 the page is
                                // empty and NextKey is the first id. The limit applies before the
                                // batch, localization and origin filters, so a page can hold fewer
                                // than nbMax animals.
                                if (animalsById.Count == nbMax)
                                {
                                    // This row is the first of the next page.
                                    result.NextKey = reader.GetGuidValue("BreederId");
                                    break;
                                }

                                AnimalLivestockInventory animal = new AnimalLivestockInventory();
                                animal.BreederId = reader.GetGuidValue("BreederId");
                                animal.RegisterNo = reader.GetStringValue("RegisterNo");
                                animal.AdditionalNo = reader.GetStringValue("AdditionalNo");
                                animal.EarTagNo = reader.GetStringValue("EarTagNo");
                                animal.Sex = EnumHelper.GetValueOfEnum<Sex>(reader.GetStringValue("Sex"));
                                animal.BirthDate = reader.GetNullableValue<DateTime>("BirthDate");
                                if (animal.BirthDate.HasValue)
                                    animal.InventoryAge = filter.Date.Subtract(animal.BirthDate.Value).Days;
                                animal.BreedId = reader.GetNullableValue<Guid>("BreedId");
                                animal.LocalizationId = reader.GetNullableValue<Guid>("LocalizationId");
                                animal.BirthThirdId = reader.GetNullableValue<Guid>("BirthThirdId");
                                animal.ToCull = reader.GetValue<bool>("ToCull");
                                animal.EntryDate = reader.GetValue<DateTime>("EntryDate");
                                animal.EntryParity = reader.GetNullableValue<Int16>("EntryParity");
                                animal.OutputDate = reader.GetNullableValue<DateTime>("OutputDate");
                                var tempOutputNature = reader.GetStringValue("OutputNature");
                                // A null output nature, which is normal for an animal still
                                // present, leaves OutputNature at its default.
                                if (tempOutputNature != null)
                                    animal.OutputNature = Lanlavik.Data.EnumHelper.GetValueOfEnum<BreedingEventNature>(tempOutputNature);
                                var firstCoveringDate = reader.GetNullableValue<DateTime>("FirstCoveringDate");
                                // A covering counts only if its date is on or before the inventory
                                // date, so a sow first covered later shows no covering for an
                                // earlier inventory.
                                animal.ExistCovering = firstCoveringDate.HasValue && DateHelper.IsLessThanOrEqualTo(firstCoveringDate, filter.Date);

                                // Dictionary.Add throws on a repeated key, so each BreederId must
                                // come back from the query only once.
                                animalsById.Add(animal.BreederId, animal);
                                breederIds.Add(animal.BreederId);
                            }
                        }
                    }
                }
                #endregion

                #region Récupération des évènements reproducteur 
                if (result.IsSuccess)
                {
                    // Events are loaded sorted by date. Both ComputeAnimalStatus and the replay
                    // loop below depend on this order.
                    var resultEvents = BreedingEventDal.LoadBreedersBreedingEvents(domainId, breederIds, BreedingEventSort.ByDate);
                    result.Merge(resultEvents);
                    if (result.IsSuccess)
                        eventsByBreeder = resultEvents.Value;
                }
                #endregion

                #region Analyse du cheptel
                // Without the Piglets part, none of the event maps are filled, so suckling counts
                // stay 0 and OriginThirdId is never set.
                if (part.HasFlag(InventoryPart.Piglets))
                {
                    if (result.IsSuccess)
                    {
                        foreach (Guid breederId in eventsByBreeder.Keys)
                        {
                            foreach (BreedingEvent evt in eventsByBreeder[breederId])
                            {
                                // Each map is first filled with every relevant event id and a
                                // default of 0 or null; the queries below then fill in the values
                                // for the ids that have a detail row.
                                switch (evt.Kind)
                                {
                                    case BreedingEventKind.Entry:
                                        thirdIdsByEntryEventId.Add(evt.Id, null);
                                        break;
                                    case BreedingEventKind.Farrowing:
                                        farrowingEvents.Add(evt.Id, 0);
                                        break;
                                    case BreedingEventKind.Weaning:
                                        if (evt.Nature == BreedingEventNature.Adoptive)
                                            adoptiveWeaningEvents.Add(evt.Id, 0);
                                        else
                                            weaningEvents.Add(evt.Id, 0);
                                        break;
                                }
                            }
                        }
                    }

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(farrowingEvents))
                    {
                        #region Chargement des mise-bas | taille de portée 
                        // The suckling count of a farrowing is live-born plus adopted, minus
                        // removed, minus dead, taken from the farrowing record.
                        using (var command = session.CreateSqlCommand(@"
                        SELECT f.BreedingEventId, f.Liveborn + f.Adopted - f.Removed - f.Dead as SucklingPiglets
                        FROM @table t
                            INNER JOIN PO.BreedingFarrowing f
                            ON f.DomainId = t.DomainId AND f.BreedingEventId = t.Id
                        WHERE f.DomainId = @domainId "))
                        {
                            command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingEvents.Keys, "table"));
                            command.SetParam("domainId", domainId);

                            // Execution
                            using (var reader = command.ExecuteReader())
                            {
                                if (result.IsSuccess)
                                {
                                    while (reader.Read())
                                    {
                                        // Farrowings with no detail row keep their default count
                                        // of 0.
                                        farrowingEvents[reader.GetGuidValue("BreedingEventId")] = reader.GetValue<Int16>("SucklingPiglets");
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(weaningEvents))
                    {
                        #region Chargement des sevrages | taille
                        // For ordinary weanings only WeanedBy is loaded; the replay subtracts it
                        // for partial weanings.
                        using (var command = session.CreateSqlCommand(@"
                        SELECT w.BreedingEventId, w.WeanedBy
                        FROM @table t
                            INNER JOIN PO.BreedingWeaning w
                            ON w.DomainId = t.DomainId AND w.BreedingEventId = t.Id
                        WHERE w.DomainId = @domainId "))
                        {
                            command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningEvents.Keys, "table"));
                            command.SetParam("domainId", domainId);

                            // Execution
                            using (var reader = command.ExecuteReader())
                            {
                                if (result.IsSuccess)
                                {
                                    while (reader.Read())
                                    {
                                        weaningEvents[reader.GetGuidValue("BreedingEventId")] = reader.GetValue<Int16>("WeanedBy");
                                    }
                                }
                            }
                        }
                        #endregion
                    }

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(adoptiveWeaningEvents))
                    {
                        #region Chargement des sevrages adoptif | taille
                        // For adoptive weanings the count is adopted, minus removed, minus dead.
                        using (var command = session.CreateSqlCommand(@"
                        SELECT w.BreedingEventId, w.Adopted-w.Removed-w.Dead as SucklingPiglets
                        FROM @table t
                            INNER JOIN PO.BreedingAdoptiveWeaning w
                            ON w.DomainId = t.DomainId AND w.BreedingEventId = t.Id
                        WHERE w.DomainId = @domainId "))
                        {
                            command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, adoptiveWeaningEvents.Keys, "table"));
                            command.SetParam("domainId", domainId);

                            // Execution
                            using (var reader = command.ExecuteReader())
                            {
                                if (result.IsSuccess)
                                {
                                    while (reader.Read())
                                    {
                                        adoptiveWeaningEvents[reader.GetGuidValue("BreedingEventId")] = reader.GetValue<Int16>("SucklingPiglets");
                                    }
                                }
                            }
                        }
                        #endregion
                    }

                    if (result.IsSuccess)
                    {
                        // Deaths matter only for farrowings and adoptive weanings, the two kinds
                        // of event that set a suckling count.
                        if (!EnumerableHelper.IsNullOrEmpty(adoptiveWeaningEvents) || !EnumerableHelper.IsNullOrEmpty(farrowingEvents))
                        {
                            #region Chargement décès 
                            // Only deaths dated after the inventory date are summed, because those
                            // piglets were still alive on that day and are added back by the
                            // replay.
                            using (var command = session.CreateSqlCommand(@"
                        SELECT m.BreedingEventId, SUM(m.Number) as Deads
                        FROM @table t
                            INNER JOIN PO.BreedingEventPigletMortalityValue m
                            ON m.DomainId = t.DomainId AND m.BreedingEventId = t.Id
                        WHERE m.DomainId = @domainId
                            AND m.Date > @inventoryDate
                        GROUP BY m.DomainId, m.BreedingEventId"))
                            {
                                // The farrowing and adoptive weaning ids are sent together in one
                                // table parameter, and Union removes any id found in both.
                                command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, adoptiveWeaningEvents.Keys.Union(farrowingEvents.Keys), "table"));
                                command.SetParam("domainId", domainId);
                                command.SetParam("inventoryDate", filter.Date);

                                // Execution
                                using (var reader = command.ExecuteReader())
                                {
                                    if (result.IsSuccess)
                                    {
                                        while (reader.Read())
                                        {
                                            // One summed row per event comes back from GROUP BY,
                                            // so Add does not meet the same id twice.
                                            decreaseEvents.Add(reader.GetGuidValue("BreedingEventId"), reader.GetValue<int>("Deads"));
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }

                // The origin third of each entry event is read from the entry record. An entry
                // with no record keeps null.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(thirdIdsByEntryEventId))
                {
                    using (var command = session.CreateSqlCommand(@"
                        SELECT e.BreedingEventId, e.OriginThirdId
                        FROM @table t
                            INNER JOIN PO.BreedingEntry e
                            ON e.DomainId = t.DomainId AND e.BreedingEventId = t.Id
                        WHERE e.DomainId = @domainId"))
                    {
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIdsByEntryEventId.Keys, "table"));
                        command.SetParam("domainId", domainId);
                        using (var reader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    thirdIdsByEntryEventId[reader.GetGuidValue("BreedingEventId")] = reader.GetNullableValue<Guid>("OriginThirdId");
                                }
                            }
                        }
                    }
                }
                
                // Parents are loaded only when the Genealogy part is requested and every earlier
                // step succeeded.
                if (result.IsSuccess && part.HasFlag(InventoryPart.Genealogy))
                {
                    var resultParents = BreederDAL.LoadParents(domainId, breederIds);
                    result.Merge(resultParents);
                    if (result.IsSuccess)
                        parentsByBreeder = resultParents.Value;
                }
                if (result.IsSuccess)
                {
                    // Each animal replays its events in date order to find the suckling count at
                    // the inventory date.
                    foreach (AnimalLivestockInventory animal in animalsById.Values)
                    {
                        // parity remembers the parity of the last abortion or non-partial weaning
                        // on or before the date. It is used to match a later adoptive weaning to
                        // that cycle.
                        int suclingPiglets = 0;
                        int? parity = null;
                        foreach (var evt in eventsByBreeder[animal.BreederId])
                        {
                            // With several entry events, the last one in date order sets the
                            // origin.
                            if (evt.Kind == BreedingEventKind.Entry && thirdIdsByEntryEventId.ContainsKey(evt.Id))
                            {
                                animal.OriginThirdId = thirdIdsByEntryEventId[evt.Id];
                            }

                            if (animal.Sex == Sex.Female)
                            {
                                // A female's events dated on or before the inventory date update
                                // the count; an event with no date also passes this check.
                                if (DateHelper.IsLessThanOrEqualTo(evt.EventDate, filter.Date))
                                {
                                    switch (evt.Kind)
                                    {
                                        case BreedingEventKind.Abortion:
                                            parity = evt.Parity;
                                            break;
                                        // A farrowing resets the count to its litter size plus any
                                        // deaths after the inventory date. For example, 11
                                        // suckling with 2 later deaths gives 13, and a later
                                        // partial weaning of 5 leaves 8.
                                        case BreedingEventKind.Farrowing:
                                            if (farrowingEvents.ContainsKey(evt.Id))
                                            {
                                                suclingPiglets = farrowingEvents[evt.Id];
                                                if (!decreaseEvents.ContainsKey(evt.Id))
                                                    continue;
                                                suclingPiglets += decreaseEvents[evt.Id];
                                            }
                                            else
                                                suclingPiglets = 0;
                                            break;
                                        // A partial weaning subtracts the piglets it weaned. Any
                                        // other weaning records its parity and leaves the count as
                                        // it is, which is zero for the lactating status only when
                                        // ComputeAnimalStatus says so.
                                        case BreedingEventKind.Weaning:
                                            if (evt.Nature == BreedingEventNature.Partial)
                                            {
                                                if (!weaningEvents.ContainsKey(evt.Id))
                                                    continue;
                                                suclingPiglets -= weaningEvents[evt.Id];
                                            }
                                            else
                                                parity = evt.Parity;
                                            break;
                                    }
                                }
                                else if (evt.Kind == BreedingEventKind.Weaning
                                    && evt.Nature == BreedingEventNature.Adoptive
                                    && evt.Parity == parity
                                    && adoptiveWeaningEvents.ContainsKey(evt.Id)) //Une truie ayant réalisé un sevrage adoptif mais pas les dates est considérée comme lactante
                                {
                                    // A future adoptive weaning of the same parity replaces the
                                    // count with its own suckling value, plus any deaths after the
                                    // inventory date.
                                    suclingPiglets = adoptiveWeaningEvents[evt.Id];
                                    if (decreaseEvents.ContainsKey(evt.Id))
                                        suclingPiglets += decreaseEvents[evt.Id];
                                }
                            }
                        }
                        // The father and mother are the first male and first female among the
                        // loaded parents. A parent that is missing leaves its field null.
                        if (parentsByBreeder.ContainsKey(animal.BreederId))
                        {
                            var father = parentsByBreeder[animal.BreederId].FirstOrDefault(item => item.Sex == Sex.Male);
                            if (father != null)
                                animal.AdditionalNoFather = father.AdditionalNo;
                            var mother = parentsByBreeder[animal.BreederId].FirstOrDefault(item => item.Sex == Sex.Female);
                            if (mother != null)
                                animal.AdditionalNoMother = mother.AdditionalNo;
                        }
                        // The status is computed before the filters below, because batch and
                        // localization come from it.
                        ComputeAnimalStatus(filter.ProductionUnitId, animal, eventsByBreeder[animal.BreederId], filter.Date, suclingPiglets, today);

                        // Filtre du batch => doit être effectué une fois que le stade physio est connu
                        if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
                        {
                            // When a batch filter is set, an animal with no batch is always
                            // excluded.
                            if(!animal.BatchId.HasValue || !filter.BatchIds.Contains(animal.BatchId.Value))
                                continue;
                        }

                        // Filtre du localisation => doit être effectué une fois que le stade physio est connu
                        if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                        {
                            // The localization checked here is the one ComputeAnimalStatus left in
                            // place, which for past dates is rebuilt from events.
                            if (!animal.LocalizationId.HasValue || !filter.LocalizationIds.Contains(animal.LocalizationId.Value))
                                continue;
                        }

                        if (!EnumerableHelper.IsNullOrEmpty(filter.OriginThirdIds))
                        {
                            // OriginThirdId is set only when the Piglets part loaded the entry
                            // events, so with that part off this filter excludes every animal.
                            if (!animal.OriginThirdId.HasValue || !filter.OriginThirdIds.Contains(animal.OriginThirdId.Value))
                                continue;
                        }
                        
                        result.Value.Add(animal);
                    }
                }
                #endregion

                // The session is completed after every step has run, whether the steps succeeded
                // or were skipped.
                session.Complete();
            }

            // A failure in any step is carried in the returned result, and the animals added
            // before that failure stay in Value.
            return result;
        }
    }
}
