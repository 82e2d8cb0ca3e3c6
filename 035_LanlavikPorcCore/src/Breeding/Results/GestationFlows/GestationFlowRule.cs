/*
 * Turns a stream of sow breeding events into gestation-flow counters per group, where a group is
 * either a requested batch or a covering period, and then derives actual, expected, summed,
 * averaged and target results from those counters. CalculationGestationFlowCriteriaCounters walks
 * the events once, carrying per-sow state from one event to the next. In aggregate mode it feeds
 * exits into shared week and parity dictionaries through UpdateOutputWeekOrder; in detail mode it
 * writes one row per sow and covering through UpdateBreederList. CalculationGestationFlowResults
 * then turns each group's counters into a detail row, using UpdateWeekResults to subtract weekly
 * exits from the covered count. The sum and average methods combine those rows over 17 gestation
 * weeks, and the remaining helpers validate the filter and read single week values.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.GestationFlows;
using Lanlavik.Porc.Core.Breeding.Preferences;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Classe de calcul du suivi de gestation
    /// </summary>
    public static class GestationFlowRule
    {
        /// <summary>
        /// Méthode de calcul des compteurs par groupe de generation du suivi de gestation
        /// </summary>
        /// <param name="observationDate">date d'observation : à minima, la date du jour</param>
        /// <param name="isBatchManagement">mode de gestion par bandes : true = par bande</param>
        /// <param name="startDate">mode de gestion par période : date de début de période</param>
        /// <param name="endDate">mode de gestion par période : date de fin de période</param>
        /// <param name="events">ensemble des événements reproducteurs proportionnels des truies de l'UP</param>
        /// <param name="batches">mode de gestion par bandes : liste des bandes désirées</param>
        /// <param name="periods">mode de gestion par periode : ensemble de périodes associées à leur date de début</param>
        /// <param name="isDetailBreeder">modalité de calcul : true = détail de chaque truie</param>
        /// <param name="preferenceLimit">Données des préférences limites</param>
        /// <param name="preferenceAverageValue">Données des préférences valeurs moyennes</param>
        /// <returns>ensemble des compteurs sémmi-élaborés pour calculer le suivi de gestation</returns>
        public static GestationFlowSemiElaboredCriteria CalculationGestationFlowCriteriaCounters(DateTime observationDate, bool isBatchManagement, DateTime? startDate, DateTime? endDate, List<SowCareerResultBreedingEvent> events, List<Batch> batches, Dictionary<DateTime?, DateTime?> periods,bool isDetailBreeder, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue)
        {
            // The event list drives the whole calculation and preferenceLimit is read in the
            // output branch, so both are checked before any state is built. preferenceAverageValue
            // is dereferenced whenever a gestation is closed as still pregnant or an adoptive
            // weaning is handled, so callers must supply it as well.
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            
            // The result collects three lists: one criterion per group with its 17 weeks, one row
            // per sow and covering in detail mode, and exit counts per exit kind and parity for
            // the graph.
            GestationFlowSemiElaboredCriteria gestationFlowSemiElabored = new GestationFlowSemiElaboredCriteria();
            gestationFlowSemiElabored.SemiElaboredCriteria = new List<GestationFlowSemiElaboredCriterion>();
            gestationFlowSemiElabored.GestationFlowSows = new List<GestationFlowSow>();
            gestationFlowSemiElabored.GestationExitParities = new List<GestationFlowExitParityGraph>();
            // Working dictionaries keyed by the private structs at the end of the class let
            // repeated events update the same entry: per sow and covering, per batch id, per group
            // and week, and per exit kind and parity. Their values are copied into the result
            // lists after the event loop.
            Dictionary<GestationFlowBreederBatch, GestationFlowSow> dicoGestationFlowSow = new Dictionary<GestationFlowBreederBatch, GestationFlowSow>();
            Dictionary<Guid, GestationFlowSemiElaboredCriterion> dicoGestationFlowCriterion = new Dictionary<Guid, GestationFlowSemiElaboredCriterion>();            
            Dictionary<GestationFlowGroupWeek, GestationFlowDetailWeek> dicoGestationFlowWeek = new Dictionary<GestationFlowGroupWeek, GestationFlowDetailWeek>();
            Dictionary<GestationFlowExitKindParity, GestationFlowExitParityGraph> dicoGestationFlowParity = new Dictionary<GestationFlowExitKindParity, GestationFlowExitParityGraph>();
            // Groups are numbered from 1 in the order batches or periods are listed. The weekly
            // copy-out after the loop uses GroupId - 1 as a list index, so this numbering must
            // match the order of SemiElaboredCriteria.
            Int32 groupIdBatch = 0;
            
            // Batch mode: each requested batch gets a criterion keyed by its id, so a covering
            // finds its group through its BatchId. The periods argument is not read in this
            // branch.
            if (isBatchManagement && batches != null)
            {                
                foreach (Batch b in batches)
                {
                    groupIdBatch++;
                    dicoGestationFlowCriterion.Add(b.Id, new GestationFlowSemiElaboredCriterion { GroupId = groupIdBatch, BatchId = b.Id, GroupName = b.Name });
                    // Seventeen week slots are created for each group up front, matching the cap
                    // of 17 applied to every week-order calculation, so UpdateOutputWeekOrder
                    // finds an existing slot for any week from 1 to 17.
                    for (int weekOrder = 1; weekOrder <= 17; weekOrder++)
                    {
                        dicoGestationFlowWeek.Add(new GestationFlowGroupWeek { GroupId = groupIdBatch, WeekOrder = weekOrder }, new GestationFlowDetailWeek { GroupId = groupIdBatch, WeekOrder = weekOrder });
                    }
                }
            }
            else
            {                
                groupIdBatch = 0;
                if (periods != null)
                {
                    // Period mode: each key of periods is a period start and its value the period
                    // end. Keys must be non-null, since each is read with .Value, and each entry
                    // becomes one group in key enumeration order.
                    foreach (DateTime? d in periods.Keys)
                    {
                        DateTime e = d.Value;
                        groupIdBatch++;
                        // In period mode the criteria go straight into the result list, which the
                        // covering branch searches by date; batch-mode criteria stay in their
                        // dictionary until the copy-out after the loop.
                        gestationFlowSemiElabored.SemiElaboredCriteria.Add(new GestationFlowSemiElaboredCriterion { GroupId = groupIdBatch, CoveringStartDate = e, CoveringEndDate = periods[e] });
                        for (int weekOrder = 1; weekOrder <= 17; weekOrder++)
                        {
                            dicoGestationFlowWeek.Add(new GestationFlowGroupWeek { GroupId = groupIdBatch, WeekOrder = weekOrder }, new GestationFlowDetailWeek { GroupId = groupIdBatch, WeekOrder = weekOrder });
                        }                        
                    }                    
                }
            }
            // Per-event scratch values: the week order of the exit or entry being recorded, and
            // whether the current covering or adoptive weaning fell in a selected group.
            Int32 currentWeekOrder = 0;
            Boolean criteriaSelected = false;

            // Identity of the previous event's sow, kept so that an open gestation can still be
            // recorded against that sow when the next event already belongs to another one.
            Guid? lastBreederId = null;
            string lastRegisterNo = "";
            string lastAdditionalNo = "";
            string lastEarTagNo = "";
            Guid? lastBreedId = null;
            Boolean lastToCull = false;

            // State of the sow's last meaningful event and of her current gestation. isExitPending
            // is true while a covering in a selected group has not yet been closed by an exit,
            // abortion, standard weaning or output. The current covering counters hold values not
            // yet added to the group: they are non-zero only while a covering not in UP, in period
            // mode, waits for a confirming event, and zero once the covering has been counted.
            BreedingEventKind? lastEventKind = null;
            BreedingEventNature? lastEventNature = null;
            Int32 currentParity = 0;
            DateTime? lastEventDate = null;
            LeavingMode? lastEventLeavingMode = null;
            BreedingEventKind? lastBatchExitKind = null;
            Guid? lastBatchId = null;
            Boolean isLastOutput = false;
            Boolean isExitPending = false;
            // Date of the sow's latest covering, selected or not, from which every week order and
            // pregnancy duration of the gestation is measured.
            DateTime? coveringDate = null;
            Int32 currentCoveringDays = 0;
            Int32 currentCoveringNumber = 0;
            Int32 currentCoveringGiltNumber = 0;
            Int32 currentFarrowingLivebornNumber = 0;
            Int32 currentAdoptedByPiglets = 0;
            Boolean isSameGeneration = false;
            // Event that closes the gestation when it is recorded as an exit: normally the current
            // heat, covering or output, replaced by a preceding negative ultrasonography where
            // that scan explains the exit.
            DateTime? farrowingEventDate = null;
            BreedingEventKind? farrowingEventKind = null;
            BreedingEventNature? farrowingEventNature = null;
            LeavingMode? farrowingEventLeavingMode = null;
            // The group row that the sow's tracked covering belongs to. It is reassigned at each
            // covering and adoptive weaning, and becomes null when a batch-mode event names a
            // batch that was not requested.
            GestationFlowSemiElaboredCriterion gfcDataRow = new GestationFlowSemiElaboredCriterion();

            // Events are expected grouped by sow and in date order within each sow: a gestation is
            // followed only through the state carried from one event to the next, and a change of
            // BreederId is taken as the end of the previous sow's history.
            foreach (SowCareerResultBreedingEvent item in events)
            {
                // A new sow or a higher parity starts a new gestation. Pending covering counters
                // and isExitPending are cleared in both cases, so an open gestation of an earlier
                // parity of the same sow is dropped here without being recorded.
                if (!GuidHelper.IsEqual(lastBreederId, item.BreederId) || currentParity < item.Parity)
                {
                    // Only on a change of sow is the previous sow's open gestation closed, using
                    // the last* values, which at this point still describe that previous sow.
                    if (!GuidHelper.IsEqual(lastBreederId, item.BreederId))
                    {
                        if (isExitPending)
                        {                            
                            // Last event a negative scan and the covering already counted: the sow
                            // is recorded as an exit in the scan's week. Example: covering on day
                            // 0 and scan on day 30 give 30 / 7 = 4, plus 1, week 5.
                            if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyNegative && currentCoveringNumber == 0)
                            {
                                currentWeekOrder = System.Math.Min(System.Math.Abs(lastEventDate.Value.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                if (isDetailBreeder)
                                {
                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, lastBreederId, lastRegisterNo, lastAdditionalNo, lastEarTagNo, lastBreedId, lastToCull,
                                        coveringDate, currentParity, true, currentWeekOrder, lastEventDate, lastEventKind, lastEventNature, null, null);
                                }
                                else
                                {
                                    UpdateOutputWeekOrder(gfcDataRow, dicoGestationFlowWeek, currentWeekOrder, lastEventKind.Value, null, null, currentParity, dicoGestationFlowParity);
                                }
                            }
                            // Last event a positive scan: the sow is still pregnant at the end of
                            // her history. In detail mode she is listed as not exited, at her
                            // current week counted up to observationDate rather than to the scan.
                            if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyPositive)
                            {
                                if (isDetailBreeder)
                                {
                                    currentWeekOrder = System.Math.Min(System.Math.Abs(observationDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, lastBreederId, lastRegisterNo, lastAdditionalNo, lastEarTagNo, lastBreedId, lastToCull,
                                        coveringDate, currentParity, false, currentWeekOrder, lastEventDate, lastEventKind, lastEventNature, null, null);
                                }
                                else
                                {
                                    // In aggregate mode a covering still held back, with its
                                    // counter at 1, is now added to the group, and the group's
                                    // earliest expected farrowing date is lowered to covering date
                                    // plus the average covering-to-farrowing days; for example a
                                    // covering on 1 March plus 115 days gives 24 June.
                                    if (currentCoveringNumber == 1)
                                    {
                                        gfcDataRow.CoveringDays = gfcDataRow.CoveringDays.GetValueOrDefault() + currentCoveringDays;
                                        gfcDataRow.LiveStockWeekMax = System.Math.Max(gfcDataRow.LiveStockWeekMax, System.Math.Min(System.Math.Abs(currentCoveringDays / 7) + 1, 17));
                                        gfcDataRow.CoveringNumber = gfcDataRow.CoveringNumber + currentCoveringNumber;
                                        gfcDataRow.CoveringGiltNumber = gfcDataRow.CoveringGiltNumber + currentCoveringGiltNumber;
                                    }                                    
                                    gfcDataRow.FarrowingDateMin = PODateHelper.Min(PODateHelper.Nvl(gfcDataRow.FarrowingDateMin, DateTime.MaxValue), coveringDate.Value.AddDays((Double)preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()));
                                }
                            }

                            // Last event a covering or a doubtful scan: the sow is treated as
                            // still in gestation, handled exactly like the positive-scan case
                            // above.
                            if (lastEventKind == BreedingEventKind.Covering || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyDoubtful))
                            {
                                if (isDetailBreeder)
                                {
                                    currentWeekOrder = System.Math.Min(System.Math.Abs(observationDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, lastBreederId, lastRegisterNo, lastAdditionalNo, lastEarTagNo, lastBreedId, lastToCull,
                                        coveringDate, currentParity, false, currentWeekOrder, lastEventDate, lastEventKind, lastEventNature, null, null);
                                }
                                else
                                {
                                    if (currentCoveringNumber == 1)
                                    {
                                        gfcDataRow.CoveringDays = gfcDataRow.CoveringDays.GetValueOrDefault() + currentCoveringDays;
                                        gfcDataRow.LiveStockWeekMax = System.Math.Max(gfcDataRow.LiveStockWeekMax, System.Math.Min(System.Math.Abs(currentCoveringDays / 7) + 1, 17));
                                        gfcDataRow.CoveringNumber = gfcDataRow.CoveringNumber + currentCoveringNumber;
                                        gfcDataRow.CoveringGiltNumber = gfcDataRow.CoveringGiltNumber + currentCoveringGiltNumber;
                                    }
                                    gfcDataRow.FarrowingDateMin = PODateHelper.Min(PODateHelper.Nvl(gfcDataRow.FarrowingDateMin, DateTime.MaxValue), coveringDate.Value.AddDays((Double)preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()));
                                }
                            }
                        }
                    
                        // Reset only on a change of sow; on a parity increase of the same sow the
                        // last event and last batch-exit values carry over.
                        lastEventKind = null;
                        lastEventNature = null;
                        currentParity = 0;
                        lastEventDate = null;
                        lastEventLeavingMode = null;
                        lastBatchExitKind = null;
                        lastBatchId = null;
                        isLastOutput = false;
                    }
                    isExitPending = false;
                    coveringDate = null;
                    currentCoveringDays = 0;
                    currentCoveringNumber = 0;
                    currentCoveringGiltNumber = 0;
                    currentFarrowingLivebornNumber = 0;
                    currentAdoptedByPiglets = 0;
                }

                // Ultrasonography and None have no case: a scan only becomes the sow's last event
                // below, and is read later when an exit or the end of her history is handled.
                switch (item.Kind)
                {
                    case BreedingEventKind.Heat:
                        // A heat during an open gestation ends it. It is recorded as an exit only
                        // if the covering was already counted; a covering whose counts are still
                        // held back is dropped without any exit being recorded.
                        if (isExitPending)
                        {                                
                            if (currentCoveringNumber == 0)
                            {
                                farrowingEventDate = item.EventDate;
                                farrowingEventKind = item.Kind;
                                farrowingEventNature = item.Nature;
                                // A negative scan before the heat gives the exit its date, kind
                                // and nature, so the exit is classed as an empty scan at the
                                // scan's week rather than as a heat. Example: covering day 0, scan
                                // day 28, heat day 40 gives week 28 / 7 + 1 = 5.
                                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyNegative)
                                {
                                    farrowingEventDate = lastEventDate;
                                    farrowingEventKind = lastEventKind;
                                    farrowingEventNature = lastEventNature;
                                }
                                // Week order is whole weeks since covering plus one, capped at 17:
                                // 20 days give 20 / 7 = 2, week 3; 130 days give 19, capped to 17.
                                // Abs keeps the week at least 1 if an event precedes its covering.
                                currentWeekOrder = System.Math.Min(System.Math.Abs(farrowingEventDate.Value.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                if (isDetailBreeder)
                                {
                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull,
                                                          coveringDate, item.Parity, true, currentWeekOrder, farrowingEventDate,
                                                          farrowingEventKind, farrowingEventNature, null, null);
                                }
                                else
                                {
                                    UpdateOutputWeekOrder(gfcDataRow, dicoGestationFlowWeek, currentWeekOrder, farrowingEventKind.Value, null, null, item.Parity, dicoGestationFlowParity);
                                }
                            }                                
                            isExitPending = false;
                        }
                        break;
                    case BreedingEventKind.Covering:
                        // A new covering during an open gestation first closes the previous one as
                        // a return to covering, in the same way as a heat, before the new covering
                        // is assessed.
                        if (isExitPending)
                        {                                
                            if (currentCoveringNumber == 0)
                            {
                                farrowingEventDate = item.EventDate;
                                farrowingEventKind = item.Kind;
                                farrowingEventNature = item.Nature;
                                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyNegative)
                                {
                                    farrowingEventDate = lastEventDate;
                                    farrowingEventKind = lastEventKind;
                                    farrowingEventNature = lastEventNature;
                                }
                                currentWeekOrder = System.Math.Min(System.Math.Abs(farrowingEventDate.Value.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                if (isDetailBreeder)
                                {
                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull,
                                                          coveringDate, item.Parity, true, currentWeekOrder, farrowingEventDate,
                                                          farrowingEventKind, farrowingEventNature, null, null);
                                }
                                else
                                {
                                    UpdateOutputWeekOrder(gfcDataRow, dicoGestationFlowWeek, currentWeekOrder, farrowingEventKind.Value, null, null, item.Parity, dicoGestationFlowParity);
                                }
                            }                                
                            isExitPending = false;
                        }
                        // The group is chosen again for each covering; an unselected covering
                        // leaves isExitPending false, so its later events are ignored.
                        criteriaSelected = false;
                        if (isBatchManagement)
                        {
                            // In batch mode a covering with no BatchId leaves gfcDataRow as it was
                            // but unselected, while a BatchId outside the requested batches sets
                            // it to null.
                            if (item.BatchId.HasValue)
                            {
                                criteriaSelected = dicoGestationFlowCriterion.ContainsKey(item.BatchId.Value);
                                if (criteriaSelected)
                                {
                                    gfcDataRow = dicoGestationFlowCriterion[item.BatchId.Value];
                                    gfcDataRow.GroupNameGraph = gfcDataRow.GroupName;
                                }
                                else
                                {
                                    gfcDataRow = null;
                                }
                            }
                        }
                        else
                        {
                            criteriaSelected = false;
                            GestationFlowSemiElaboredCriterion gfcTempDataRow = null;
                            // Period mode needs startDate and endDate to have values. The covering
                            // must fall within them and the sow's latest output must not be a
                            // standard one in UP; then the first period containing the date,
                            // compared by day only, is taken. Example: periods from the 1st to the
                            // 7th and from the 8th to the 14th, a covering on the 8th at 18:00
                            // falls in the second.
                            if (PODateHelper.Between(item.EventDate, startDate.Value, endDate.Value) && !isLastOutput)
                            {
                                gfcTempDataRow = gestationFlowSemiElabored.SemiElaboredCriteria.FirstOrDefault(gfc => DateHelper.IsGreaterThanOrEqualTo(item.EventDate, gfc.CoveringStartDate, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(item.EventDate, gfc.CoveringEndDate, DateComparisonType.DateOnly));
                            }
                            criteriaSelected = gfcTempDataRow != null;
                            gfcDataRow = gfcTempDataRow;
                            if (gfcTempDataRow != null)
                            {
                                // The label is start - end in dd/MM/yy with the current culture,
                                // and the graph label uses the start date alone; both are
                                // rewritten on every covering selected in that period.
                                gfcDataRow.GroupName = gfcTempDataRow.CoveringStartDate.Value.ToString("dd/MM/yy", System.Globalization.CultureInfo.CurrentCulture) + " - " + gfcTempDataRow.CoveringEndDate.Value.ToString("dd/MM/yy", System.Globalization.CultureInfo.CurrentCulture);
                                gfcDataRow.GroupNameGraph = gfcTempDataRow.CoveringStartDate.Value.ToString("dd/MM/yy", System.Globalization.CultureInfo.CurrentCulture);
                            }
                        }
                        if (criteriaSelected)
                        {
                            // A selected covering opens a gestation. currentCoveringDays is the
                            // number of days from the covering to observationDate, for example 45
                            // for a covering 45 days earlier, and a sow in parity 1 counts as a
                            // gilt.
                            isExitPending = true;
                            currentCoveringDays = observationDate.Subtract(item.EventDate).Days;
                            currentCoveringNumber = 1;
                            currentCoveringGiltNumber = item.Parity == 1 ? 1 : 0;
                            // The covering is counted at once in batch mode or when the event is
                            // in UP. Otherwise its counters wait until a farrowing or abortion in
                            // UP, or the end of the sow's history while still pregnant, adds them.
                            // Zeroing the counters afterwards marks the covering as counted, which
                            // the heat, covering and output branches test.
                            if (item.EventInUP || isBatchManagement)
                            {
                                if (isDetailBreeder)
                                {
                                    // Detail mode lists the sow as in gestation at her current
                                    // week; a later event of the same covering replaces this row,
                                    // since UpdateBreederList keys rows by group, sow and covering
                                    // date.
                                    currentWeekOrder = System.Math.Min(System.Math.Abs(observationDate.Subtract(item.EventDate).Days / 7) + 1, 17);
                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull,
                                                      item.EventDate, item.Parity, false, currentWeekOrder, item.EventDate, item.Kind, item.Nature, null, null);
                                }
                                else
                                {
                                    gfcDataRow.CoveringDays = gfcDataRow.CoveringDays.GetValueOrDefault() + currentCoveringDays;
                                    // LiveStockWeekMax keeps the current week of the group's
                                    // oldest covering, for example 45 days give 45 / 7 + 1 = 7;
                                    // UpdateWeekResults fills PregnancyNumber only up to that
                                    // week.
                                    gfcDataRow.LiveStockWeekMax = System.Math.Max(gfcDataRow.LiveStockWeekMax, System.Math.Min(System.Math.Abs(currentCoveringDays / 7) + 1, 17));
                                    gfcDataRow.CoveringNumber = gfcDataRow.CoveringNumber + currentCoveringNumber;
                                    gfcDataRow.CoveringGiltNumber = gfcDataRow.CoveringGiltNumber + currentCoveringGiltNumber;
                                }
                                currentCoveringDays = 0;
                                currentCoveringNumber = 0;
                                currentCoveringGiltNumber = 0;
                            }
                        }
                        // Stored even for unselected coverings, so any later exit or entry is
                        // measured from the sow's latest covering.
                        coveringDate = item.EventDate;
                        break;
                    case BreedingEventKind.Abortion:
                        // An abortion in UP ends a tracked gestation as an exit at its week since
                        // covering. In aggregate mode any covering counts still held back are
                        // added first, so every exit in a group is matched by a covering in that
                        // group.
                        if (isExitPending && item.EventInUP)
                        {
                            if (isDetailBreeder)
                            {
                                currentWeekOrder = System.Math.Min(System.Math.Abs(item.EventDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull,
                                                  coveringDate, item.Parity, true, currentWeekOrder, item.EventDate, item.Kind, item.Nature, null, null);
                            }
                            else
                            {
                                gfcDataRow.CoveringDays = gfcDataRow.CoveringDays.GetValueOrDefault() + currentCoveringDays;
                                gfcDataRow.LiveStockWeekMax = System.Math.Max(gfcDataRow.LiveStockWeekMax, System.Math.Min(System.Math.Abs(currentCoveringDays / 7) + 1, 17));
                                gfcDataRow.CoveringNumber = gfcDataRow.CoveringNumber + currentCoveringNumber;
                                gfcDataRow.CoveringGiltNumber = gfcDataRow.CoveringGiltNumber + currentCoveringGiltNumber;
                                currentWeekOrder = System.Math.Min(System.Math.Abs(item.EventDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                UpdateOutputWeekOrder(gfcDataRow, dicoGestationFlowWeek, currentWeekOrder, item.Kind, null, null, item.Parity, dicoGestationFlowParity);
                            }
                            currentCoveringDays = 0;
                            currentCoveringNumber = 0;
                            currentCoveringGiltNumber = 0;
                            isExitPending = false;
                        }
                        break;
                    case BreedingEventKind.Farrowing:
                        // Farrowing events are expected to be SowCareerResultBreedingFarrowing;
                        // the cast result is only read inside the tracked-gestation branch below.
                        SowCareerResultBreedingFarrowing farrowingData = item as SowCareerResultBreedingFarrowing;
                        // A farrowing in UP adds any held-back covering counts, one farrowing, its
                        // live-born piglets and possibly a new earliest farrowing date.
                        // isExitPending stays true, so the later standard weaning can close the
                        // gestation, and the live-born count is kept for that weaning.
                        if (isExitPending && item.EventInUP)
                        {
                            if (isDetailBreeder)
                            {
                                currentWeekOrder = System.Math.Min(System.Math.Abs(item.EventDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                // In detail mode the sow's row is replaced by a non-exit row at
                                // the farrowing week, e.g. 115 days after covering gives 115 / 7 +
                                // 1 = 17.
                                UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull,
                                                      coveringDate, item.Parity, false, currentWeekOrder, item.EventDate, item.Kind, item.Nature, null, null);
                            } 
                            else
                            {
                                gfcDataRow.CoveringDays = gfcDataRow.CoveringDays.GetValueOrDefault() + currentCoveringDays;
                                gfcDataRow.LiveStockWeekMax = System.Math.Max(gfcDataRow.LiveStockWeekMax, System.Math.Min(System.Math.Abs(currentCoveringDays / 7) + 1, 17));
                                gfcDataRow.CoveringNumber = gfcDataRow.CoveringNumber + currentCoveringNumber;
                                gfcDataRow.CoveringGiltNumber = gfcDataRow.CoveringGiltNumber + currentCoveringGiltNumber;
                                gfcDataRow.FarrowingNumber = gfcDataRow.FarrowingNumber.GetValueOrDefault() + 1;
                                gfcDataRow.FarrowingDateMin = PODateHelper.Min(PODateHelper.Nvl(gfcDataRow.FarrowingDateMin, DateTime.MaxValue), item.EventDate);
                                gfcDataRow.LiveBornNumber = gfcDataRow.LiveBornNumber.GetValueOrDefault() + farrowingData.LivebornNumber;
                            }
                            currentFarrowingLivebornNumber = farrowingData.LivebornNumber;
                            currentCoveringDays = 0;                                
                            currentCoveringNumber = 0;
                            currentCoveringGiltNumber = 0;
                        }
                        break;
                    case BreedingEventKind.Weaning:
                        SowCareerResultBreedingWeaning weaningData = item as SowCareerResultBreedingWeaning;
                        // Weanings count only when the event is in UP; the weaning data is read
                        // through the SowCareerResultBreedingWeaning cast.
                        if (item.EventInUP)
                        {
                            switch (item.Nature)
                            {
                                case BreedingEventNature.WeaningPartial:
                                    // A partial weaning during the open gestation stores its
                                    // weaned count; a later partial weaning replaces that value,
                                    // and the standard weaning adds the stored value to its own.
                                    if (isExitPending)
                                    {
                                        currentAdoptedByPiglets = weaningData.WeanedByNumber;                                           
                                    }
                                    break;
                                case BreedingEventNature.WeaningStandard:
                                    // A standard weaning closes the gestation without counting as
                                    // an exit. In detail mode the row is rewritten with the week
                                    // order left by the latest week calculation, which is not
                                    // recomputed for the weaning.
                                    if (isExitPending)
                                    {
                                        if (isDetailBreeder)
                                        {
                                            UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull,
                                                            coveringDate, item.Parity, false, currentWeekOrder, item.EventDate, item.Kind, item.Nature, null, null);
                                        }
                                        else
                                        {
                                            // The group gains one weaning, the live-born count of
                                            // the weaned litter, and partial plus standard weaned
                                            // piglets, for example 3 + 10 = 13.
                                            // WeaningLiveBornNumber lets the results tell apart
                                            // live-born piglets of litters not yet weaned.
                                            gfcDataRow.WeaningLiveBornNumber = gfcDataRow.WeaningLiveBornNumber.GetValueOrDefault() + currentFarrowingLivebornNumber;
                                            gfcDataRow.WeaningNumber = gfcDataRow.WeaningNumber.GetValueOrDefault() + 1;
                                            gfcDataRow.TotalWeanedByNumber = gfcDataRow.TotalWeanedByNumber.GetValueOrDefault() + currentAdoptedByPiglets + weaningData.WeanedByNumber;
                                        }
                                        isExitPending = false;
                                    }
                                    break;
                                case BreedingEventNature.WeaningAdoptif:
                                    // An adoptive weaning is attributed to a group of its own,
                                    // independently of the sow's open gestation, and it leaves
                                    // isExitPending unchanged.
                                    SowCareerResultBreedingAdoptiveWeaning adoptiveWeaning = item as SowCareerResultBreedingAdoptiveWeaning;                                        
                                    criteriaSelected = false;
                                    if (isBatchManagement)
                                    {
                                        if (item.BatchId.HasValue)
                                        {
                                            criteriaSelected = dicoGestationFlowCriterion.ContainsKey(item.BatchId.Value);
                                            if (criteriaSelected)
                                            {
                                                gfcDataRow = dicoGestationFlowCriterion[item.BatchId.Value];
                                                gfcDataRow.GroupNameGraph = gfcDataRow.GroupName;
                                            }
                                            else
                                            {
                                                gfcDataRow = null;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        criteriaSelected = false;
                                        GestationFlowSemiElaboredCriterion gfcWeaningDataRow = null;
                                        // Period mode locates the group by an estimated covering
                                        // date: weaning date minus the average
                                        // covering-to-farrowing days minus the average weaning
                                        // age, which must have a value. Example: a weaning on 20
                                        // July with 115 and 21 days goes back 136 days, to 6
                                        // March.
                                        if (PODateHelper.Between(item.EventDate.AddDays((Double)(-preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault() - adoptiveWeaning.WeanedAverageAge.Value)), startDate.Value, endDate.Value))
                                        {
                                            gfcWeaningDataRow = gestationFlowSemiElabored.SemiElaboredCriteria.FirstOrDefault(gfc => DateHelper.IsGreaterThanOrEqualTo(item.EventDate.AddDays((Double)(-preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault() - adoptiveWeaning.WeanedAverageAge.Value)), gfc.CoveringStartDate, DateComparisonType.DateOnly)
                                                && DateHelper.IsLessThanOrEqualTo(item.EventDate.AddDays((Double)(-preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault() - adoptiveWeaning.WeanedAverageAge.Value)), gfc.CoveringEndDate, DateComparisonType.DateOnly));
                                        }
                                        criteriaSelected = gfcWeaningDataRow != null;
                                        gfcDataRow = gfcWeaningDataRow;
                                        if (gfcWeaningDataRow != null)                                            
                                        {
                                            gfcDataRow.GroupName = gfcWeaningDataRow.CoveringStartDate.Value.ToString("dd/MM/yy", System.Globalization.CultureInfo.CurrentCulture) + " - " + gfcWeaningDataRow.CoveringEndDate.Value.ToString("dd/MM/yy", System.Globalization.CultureInfo.CurrentCulture);
                                            gfcDataRow.GroupNameGraph = gfcWeaningDataRow.CoveringStartDate.Value.ToString("dd/MM/yy", System.Globalization.CultureInfo.CurrentCulture);
                                        }
                                    }
                                    if (criteriaSelected)
                                    {
                                        if (isDetailBreeder)
                                        {
                                            // Detail mode lists the sow only when the event has a
                                            // Sex value and her latest abortion or farrowing was a
                                            // farrowing of the same generation: the same batch in
                                            // batch mode, or in period mode her latest covering
                                            // lying inside the group's period.
                                            if (item.Sex.HasValue && lastBatchExitKind == BreedingEventKind.Farrowing)
                                            {
                                                if (isBatchManagement && GuidHelper.IsEqual(item.BatchId, lastBatchId))
                                                {
                                                    isSameGeneration = true;
                                                }
                                                else
                                                {
                                                    isSameGeneration = !isBatchManagement && PODateHelper.Between(coveringDate.Value, gfcDataRow.CoveringStartDate.Value, gfcDataRow.CoveringEndDate.Value);
                                                }
                                                if (isSameGeneration)
                                                {
                                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull,
                                                                      coveringDate, item.Parity, false, currentWeekOrder, item.EventDate, item.Kind, item.Nature, null, null);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Aggregate mode adds the piglets weaned by the
                                            // adoptive sow to the group's weaned total, with no
                                            // effect on weaning or live-born counts.
                                            gfcDataRow.TotalWeanedByNumber = gfcDataRow.TotalWeanedByNumber.GetValueOrDefault() + adoptiveWeaning.WeanedByNumber;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    case BreedingEventKind.Output:
                        SowCareerResultBreedingOutput outputData = item as SowCareerResultBreedingOutput;
                        // isLastOutput is refreshed by every output; a standard output in UP then
                        // keeps later coverings of the same sow out of period groups until the
                        // next sow resets it.
                        isLastOutput = item.Nature == BreedingEventNature.OutputStandard && item.EventInUP;
                        if (isExitPending)
                        {
                            // An output during an open gestation is an exit only when the covering
                            // was already counted, as in the heat and covering branches.
                            if (currentCoveringNumber == 0)
                            {
                                farrowingEventDate = item.EventDate;
                                farrowingEventKind = item.Kind;
                                farrowingEventNature = item.Nature;
                                farrowingEventLeavingMode = outputData.LeavingReason;
                                // After a negative scan the output is classed as an empty scan at
                                // the scan's week when the sow is declared empty or leaves later
                                // than the maximum covering-to-farrowing interval. Example:
                                // covering day 0, scan day 30, output on day 60 declared empty
                                // gives week 30 / 7 + 1 = 5.
                                Boolean isLastEmpty = lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyNegative;
                                if (isLastEmpty &&
                                    (outputData.PregnancyState == PregnancyState.Empty
                                     || item.EventDate.Subtract(coveringDate.Value).Days > preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault()))
                                {
                                    currentWeekOrder = System.Math.Min(System.Math.Abs(lastEventDate.Value.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                    farrowingEventDate = lastEventDate;
                                    farrowingEventKind = lastEventKind;
                                    farrowingEventNature = lastEventNature;
                                    farrowingEventLeavingMode = lastEventLeavingMode;
                                }
                                else
                                {
                                    // Otherwise the week comes from the output date, e.g. 60 days
                                    // give week 9. After a negative scan the exit still takes the
                                    // scan's kind unless the sow is declared full, so the output
                                    // is classed by pregnancy state and leaving reason only
                                    // without such a scan or for a full sow.
                                    currentWeekOrder = System.Math.Min(System.Math.Abs(item.EventDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                                    if (isLastEmpty && outputData.PregnancyState != PregnancyState.Full)
                                    {
                                        farrowingEventDate = lastEventDate;
                                        farrowingEventKind = lastEventKind;
                                        farrowingEventNature = lastEventNature;
                                        farrowingEventLeavingMode = lastEventLeavingMode;
                                    }
                                }
                                if (isDetailBreeder)
                                {
                                    // The pregnancy state is passed on because both helpers let
                                    // Empty outrank the leaving reason when classing an output.
                                    UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, item.BreederId, item.RegisterNo, item.AdditionalNo, item.EarTagNo, item.BreedId, item.ToCull, coveringDate, item.Parity, true, currentWeekOrder, farrowingEventDate, farrowingEventKind, farrowingEventNature, farrowingEventLeavingMode, outputData.PregnancyState);
                                }
                                else
                                {
                                    UpdateOutputWeekOrder(gfcDataRow, dicoGestationFlowWeek, currentWeekOrder, farrowingEventKind.Value, farrowingEventLeavingMode, outputData.PregnancyState, item.Parity, dicoGestationFlowParity);
                                }
                            }                                
                            isExitPending = false;
                        }
                        break;
                }
                // The sow's identity is refreshed on every event, so the close-out on the next sow
                // change reports her latest register, additional and ear tag numbers.
                lastBreederId = item.BreederId;
                lastRegisterNo = item.RegisterNo;
                lastAdditionalNo = item.AdditionalNo;
                lastEarTagNo = item.EarTagNo;
                lastBreedId = item.BreedId;
                lastToCull = item.ToCull;
                // None and Output do not become the sow's last event. An empty scan before an
                // output therefore stays visible to the end-of-list checks, and currentParity is
                // not moved by them.
                if (!(item.Kind == BreedingEventKind.None || item.Kind == BreedingEventKind.Output))
                {
                    lastEventKind = item.Kind;
                    lastEventNature = item.Nature;
                    currentParity = item.Parity;
                    lastEventDate = item.EventDate;
                    lastEventLeavingMode = null;
                    // Only abortions and farrowings set the sow's last batch exit and its batch,
                    // which adoptive weanings compare in detail mode.
                    if (item.Kind == BreedingEventKind.Abortion || item.Kind == BreedingEventKind.Farrowing)
                    {
                        lastBatchExitKind = item.Kind;
                        lastBatchId = item.BatchId;
                    }
                }                 
            }
            // After the loop the last sow's open gestation is closed with the same three cases as
            // on a change of sow; an empty event list leaves isExitPending false, so nothing is
            // recorded.
            if (isExitPending)
            {
                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyNegative && currentCoveringNumber == 0)
                {
                    currentWeekOrder = System.Math.Min(System.Math.Abs(lastEventDate.Value.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                    if (isDetailBreeder)
                    {
                        UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, lastBreederId, lastRegisterNo, lastAdditionalNo, lastEarTagNo, lastBreedId, lastToCull,
                            coveringDate, currentParity, true, currentWeekOrder, lastEventDate, lastEventKind, lastEventNature, null, null);
                    }
                    else
                    {
                        UpdateOutputWeekOrder(gfcDataRow, dicoGestationFlowWeek, currentWeekOrder, lastEventKind.Value, null, null, currentParity, dicoGestationFlowParity);
                    }
                }
                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyPositive)
                {
                    if (isDetailBreeder)
                    {
                        currentWeekOrder = System.Math.Min(System.Math.Abs(observationDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                        UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, lastBreederId, lastRegisterNo, lastAdditionalNo, lastEarTagNo, lastBreedId, lastToCull,
                            coveringDate, currentParity, false, currentWeekOrder, lastEventDate, lastEventKind, lastEventNature, null, null);
                    }
                    else
                    {
                        if (currentCoveringNumber == 1)
                        {
                            gfcDataRow.CoveringDays = gfcDataRow.CoveringDays.GetValueOrDefault() + currentCoveringDays;
                            gfcDataRow.LiveStockWeekMax = System.Math.Max(gfcDataRow.LiveStockWeekMax, System.Math.Min(System.Math.Abs(currentCoveringDays / 7) + 1, 17));
                            gfcDataRow.CoveringNumber = gfcDataRow.CoveringNumber + currentCoveringNumber;
                            gfcDataRow.CoveringGiltNumber = gfcDataRow.CoveringGiltNumber + currentCoveringGiltNumber;
                        }
                        gfcDataRow.FarrowingDateMin = PODateHelper.Min(PODateHelper.Nvl(gfcDataRow.FarrowingDateMin, DateTime.MaxValue), coveringDate.Value.AddDays((Double)preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()));
                    }
                }

                if (lastEventKind == BreedingEventKind.Covering || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.UltrasonographyDoubtful))
                {
                    if (isDetailBreeder)
                    {
                        currentWeekOrder = System.Math.Min(System.Math.Abs(observationDate.Subtract(coveringDate.Value).Days / 7) + 1, 17);
                        UpdateBreederList(dicoGestationFlowSow, gfcDataRow.GroupId, gfcDataRow.BatchId, gfcDataRow.CoveringStartDate, gfcDataRow.CoveringEndDate, lastBreederId, lastRegisterNo, lastAdditionalNo, lastEarTagNo, lastBreedId, lastToCull,
                            coveringDate, currentParity, false, currentWeekOrder, lastEventDate, lastEventKind, lastEventNature, null, null);
                    }
                    else
                    {
                        if (currentCoveringNumber == 1)
                        {
                            gfcDataRow.CoveringDays = gfcDataRow.CoveringDays.GetValueOrDefault() + currentCoveringDays;
                            gfcDataRow.LiveStockWeekMax = System.Math.Max(gfcDataRow.LiveStockWeekMax, System.Math.Min(System.Math.Abs(currentCoveringDays / 7) + 1, 17));
                            gfcDataRow.CoveringNumber = gfcDataRow.CoveringNumber + currentCoveringNumber;
                            gfcDataRow.CoveringGiltNumber = gfcDataRow.CoveringGiltNumber + currentCoveringGiltNumber;
                        }
                        gfcDataRow.FarrowingDateMin = PODateHelper.Min(PODateHelper.Nvl(gfcDataRow.FarrowingDateMin, DateTime.MaxValue), coveringDate.Value.AddDays((Double)preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()));
                    }
                }
            }
            if (isBatchManagement)
            {
                // Batch-mode criteria are copied out of their dictionary here; their GroupIds were
                // given in the order of the batches argument.
                foreach (System.Guid key in dicoGestationFlowCriterion.Keys)
                {
                    gestationFlowSemiElabored.SemiElaboredCriteria.Add(dicoGestationFlowCriterion[key]);
                }
            }
            // Each sow row copied here holds the latest state of one covering, as later events of
            // that covering replaced earlier rows.
            foreach (GestationFlowBreederBatch reg in dicoGestationFlowSow.Keys)
            {
                gestationFlowSemiElabored.GestationFlowSows.Add(dicoGestationFlowSow[reg]);
            }
            foreach (GestationFlowGroupWeek reg in dicoGestationFlowWeek.Keys)
            {
                // Week slots are attached to their group by list position, relying on GroupId n
                // sitting at index n - 1 in SemiElaboredCriteria.
                gestationFlowSemiElabored.SemiElaboredCriteria[reg.GroupId - 1].GestationFlowWeeks.Add(dicoGestationFlowWeek[reg]);
            }
            foreach (GestationFlowExitKindParity reg in dicoGestationFlowParity.Keys)
            {
                gestationFlowSemiElabored.GestationExitParities.Add(dicoGestationFlowParity[reg]);
            }
            return gestationFlowSemiElabored;
        }

        /// <summary>
        /// Méthode de mise à jour de la liste des truies
        /// </summary>
        /// <param name="dicoSows">dictionnaire contenant les données de chaque truie suivant les bandes</param>
        /// <param name="groupId">numéro de groupe</param>
        /// <param name="batchId">identifiant de bande</param>
        /// <param name="startDate">date de début du groupe</param>
        /// <param name="endDate">date de fin du groupe</param>
        /// <param name="breederId">identifiant de la truie</param>
        /// <param name="registerNo">numéro de la truie</param>
        /// <param name="additionalNo">numéro additionnel de la truie</param>
        /// <param name="earTagNo">numéro de l'identifiant de la truie</param>
        /// <param name="breedId">Race de la truie</param>
        /// <param name="toCull">appartenance à un atelier de réforme</param>
        /// <param name="batchEntryDate">date d'entrée de la truie en semaine de gestation cette semaine</param>
        /// <param name="batchEntryParity">parité de la truie en semaine de gestation cette semaine</param>
        /// <param name="isBatchExit">la truie est sortante</param>
        /// <param name="weekOrder">semaine de gestion</param>
        /// <param name="lastEventDate">date du dernier événement</param>
        /// <param name="lastEventKind">type du dernier événement discriminé</param>
        /// <param name="lastEventNature">nature du dernier événement discriminé</param>
        /// <param name="leavingReason">motif départ de la truie</param>
        /// <param name="pregnancy">état gestation de la truie suite à la mise-bas</param>
        private static void UpdateBreederList(Dictionary<GestationFlowBreederBatch, GestationFlowSow> dicoSows, Int32 groupId, Guid? batchId, DateTime? startDate, DateTime? endDate, Guid? breederId, String registerNo, String additionalNo, String earTagNo, Guid? breedId, Boolean toCull, DateTime? batchEntryDate, Int32? batchEntryParity, Boolean isBatchExit, Int32 weekOrder, DateTime? lastEventDate, BreedingEventKind? lastEventKind, BreedingEventNature? lastEventNature, LeavingMode? leavingReason, PregnancyState? pregnancy)
        {
            // An entry that is not an exit keeps BatchExitKind.None. For an exit the kind of the
            // closing event is mapped, and an output is refined first by pregnancy state and then
            // by leaving reason.
            BatchExitKind? batchExit = BatchExitKind.None;

            if (isBatchExit && lastEventKind.HasValue)
            {               
                switch(lastEventKind.GetValueOrDefault())
                {
                    case BreedingEventKind.Covering:
                        batchExit = BatchExitKind.CoveringOnCovering;
                        break;
                    case BreedingEventKind.Heat:
                        batchExit = BatchExitKind.Heat;
                        break;
                    case BreedingEventKind.Ultrasonography:
                        // An ultrasonography passed as an exit is always a negative scan in the
                        // counter method, so it maps to an empty scan.
                        batchExit = BatchExitKind.EmptyUltrasonographie;
                        break;
                    case BreedingEventKind.Abortion:
                        batchExit = BatchExitKind.Abortion;
                        break;
                    case BreedingEventKind.Output:
                        // Empty outranks the leaving reason: a sow declared empty counts as an
                        // empty culled female even if she died.
                        if (pregnancy == PregnancyState.Empty)
                        {
                            batchExit = BatchExitKind.EmptyReformedFemale;
                        } else
                        {
                            if (leavingReason == LeavingMode.Death)
                            {
                                batchExit = BatchExitKind.DeadFemale;
                            }
                            else
                            {
                                if (leavingReason == LeavingMode.Euthanasia)
                                {
                                    batchExit = BatchExitKind.EuthanizedFemale;
                                }
                                else
                                {
                                    batchExit = BatchExitKind.ReformedOtherFemale;
                                }
                            }
                        }
                        break;
                }
            }
            // breederId, batchEntryDate, lastEventDate, batchEntryParity, lastEventKind and
            // lastEventNature are read with .Value, so every caller must pass them; the counter
            // method calls this only once a covering date is known.
            GestationFlowSow draftData = new GestationFlowSow { GroupId = groupId, BreederId = breederId.Value, BatchEntryDate = batchEntryDate.Value, WeekOrder = weekOrder, RegisterNo = registerNo, AdditionalNo = additionalNo, EarTagNo = earTagNo, BreedId = breedId, ToCull = toCull, BatchId = batchId, CoveringStartDate = startDate, CoveringEndDate = endDate, LastEventDate = lastEventDate.Value, LastEventParity = batchEntryParity.Value, LastEventKind = lastEventKind.Value, LastEventNature = lastEventNature.Value, BatchExitKind = batchExit };
            // Pregnancy days are set only for exits, for example a covering on 1 March and an exit
            // on 31 March give 30; rows still in gestation leave it null.
            draftData.PregnancyDays = isBatchExit ? (Int32?)lastEventDate.Value.Subtract(batchEntryDate.Value).Days : null;
            // The key is group, sow and covering date, so later events of the same gestation
            // overwrite the row and the list ends with the latest state of each covering, while
            // two coverings of one sow in the same group give two rows.
            GestationFlowBreederBatch keyRegister = new GestationFlowBreederBatch { GroupId = groupId, BreederId = breederId.Value, BatchEntryDate = batchEntryDate.Value };
            if (!dicoSows.ContainsKey(keyRegister))
            {
                dicoSows.Add(keyRegister, draftData);
            }
            else
            {
                dicoSows[keyRegister] = draftData;
            }           
        }


        /// <summary>
        /// Méthode de calcul des résultats du suivi de gestation
        /// </summary>
        /// <param name="preferenceAlert">préférences en alerte</param>
        /// <param name="observationDate">date d'observation : à minima, la date du jour</param>
        /// <param name="semiElaboredCriteria">Compteurs semi-élaborés par groupe</param>
        /// <returns>Ensemble des résultats par groupe du suivi de gestation</returns>
        public static List<GestationFlowDetail> CalculationGestationFlowResults(DateTime observationDate, PreferenceTargetAlert preferenceAlert, List<GestationFlowSemiElaboredCriterion> semiElaboredCriteria)
        {
            // Both the alert preferences and the group counters are required; a null list is
            // rejected rather than treated as empty.
            if (preferenceAlert == null)
            {
                throw new ArgumentNullException("preferenceAlert");
            }
            if (semiElaboredCriteria == null)
            {
                throw new ArgumentNullException("semiElaboredCriteria");
            }

            // The farrowing rate target is target farrowings over target coverings, 0 when either
            // is missing or zero; for example 34 / 40 = 0.85.
            Int32? targetCoveringNumber = preferenceAlert.BatchCoveringNumberTarget;
            Int32 batchFarrowingNumberTarget = preferenceAlert.BatchFarrowingNumberTarget.GetValueOrDefault();
            decimal batchFarrowingRateTarget = (targetCoveringNumber.GetValueOrDefault() > 0 && batchFarrowingNumberTarget > 0) ? (decimal)batchFarrowingNumberTarget / (decimal)targetCoveringNumber.GetValueOrDefault() : 0;
            
            // calcDenom is the target live-born per litter. The weaning gap is the share of
            // live-born not weaned by target, e.g. (14 - 12) / 14 ≈ 0.143, so 1 minus it turns
            // live-born into weaned piglets; it is 0 when the weaned target is missing or above
            // the live-born target.
            decimal calcDenom = preferenceAlert.CareerLivebornNumberByLitterTarget.GetValueOrDefault();
            decimal weaningPigletsNumberByLitterTarget = preferenceAlert.CareerWeanedPigletsNumberByLitterTarget.GetValueOrDefault();
            decimal weaningPigletsGapNumberByLitterTarget = ((weaningPigletsNumberByLitterTarget > 0) && (weaningPigletsNumberByLitterTarget <= calcDenom)) ? (calcDenom - weaningPigletsNumberByLitterTarget) / calcDenom : 0;

            List<GestationFlowDetail> result = new List<GestationFlowDetail>();

            foreach (GestationFlowSemiElaboredCriterion semiElaboratedCriterion in semiElaboredCriteria)
            {
                // Groups without any counted covering produce no row at all, so the result can
                // hold fewer rows than the input.
                if (semiElaboratedCriterion.CoveringNumber > 0)
                {
                    GestationFlowDetail dataRow = new GestationFlowDetail();
                    dataRow.GroupId = semiElaboratedCriterion.GroupId;
                    dataRow.BatchId = semiElaboratedCriterion.BatchId;
                    dataRow.CoveringStartDate = semiElaboratedCriterion.CoveringStartDate;
                    dataRow.CoveringEndDate = semiElaboratedCriterion.CoveringEndDate;
                    dataRow.GroupName = semiElaboratedCriterion.GroupName;
                    dataRow.GroupNameGraph = semiElaboratedCriterion.GroupNameGraph;
                    if (semiElaboratedCriterion.CoveringDays != null)
                    {
                        // The average covering date is observationDate minus the mean days since
                        // covering, rounded: 90 days over 3 coverings place it 30 days before
                        // observationDate.
                        dataRow.CoveringDate = observationDate.AddDays((Double)(-Math.Round(Math.RoundKind.Near, (Decimal)semiElaboratedCriterion.CoveringDays.Value / (Decimal)PONumericHelper.Nvl(semiElaboratedCriterion.CoveringNumber, 1), 0)));
                    }
                    dataRow.CoveringNumber = semiElaboratedCriterion.CoveringNumber;
                    // Gap to the covering target; it stays null when the target is null, through
                    // nullable arithmetic.
                    dataRow.CoveringTargetGapNumber = semiElaboratedCriterion.CoveringNumber - targetCoveringNumber;
                    dataRow.CoveringGiltNumber = semiElaboratedCriterion.CoveringGiltNumber;
                    dataRow.BatchExitNumber = semiElaboratedCriterion.BatchExitNumber;
                    dataRow.FarrowingNumber = semiElaboratedCriterion.FarrowingNumber;
                    dataRow.LiveStockWeekMax = semiElaboratedCriterion.LiveStockWeekMax;
                    dataRow.FarrowingDateMin = semiElaboratedCriterion.FarrowingDateMin;
                    dataRow.LiveBornNumber = semiElaboratedCriterion.LiveBornNumber;
                    dataRow.TotalWeanedByNumber = semiElaboratedCriterion.TotalWeanedByNumber;
                    dataRow.WeaningNumber = semiElaboratedCriterion.WeaningNumber;                    
                    // When every covered sow has exited, farrowing, live-born and weaning counts
                    // are forced to 0 and a null weaned total becomes 0.
                    if ((semiElaboratedCriterion.CoveringNumber - semiElaboratedCriterion.BatchExitNumber) == 0)
                    {
                        dataRow.FarrowingNumber = 0;
                        dataRow.LiveBornNumber = 0;
                        dataRow.WeaningNumber = 0;
                        dataRow.TotalWeanedByNumber =dataRow.TotalWeanedByNumber.GetValueOrDefault();
                    }
                    // UpdateWeekResults fills the weekly pregnancy counts and returns the sows
                    // still expected to farrow, which caps the estimate below.
                    dataRow.FarrowingExpectedNumber = UpdateWeekResults(semiElaboratedCriterion);
                    dataRow.GestationFlowWeeks = semiElaboratedCriterion.GestationFlowWeeks;                   
                    // A complete group, where every covered sow has either exited or farrowed,
                    // reports actual values: for example 20 covered, 3 exits and 17 farrowings.
                    // Its rate is farrowings over coverings to one decimal, 85.0 here.
                    if ((dataRow.CoveringNumber - dataRow.BatchExitNumber) - dataRow.FarrowingNumber.GetValueOrDefault() == 0) 
                    {
                        dataRow.FarrowingExpectedNumber = dataRow.FarrowingNumber.GetValueOrDefault();
                        dataRow.LiveBornExpectedNumber = dataRow.LiveBornNumber.GetValueOrDefault();                        
                        dataRow.FarrowingTargetGapNumber = dataRow.FarrowingNumber - batchFarrowingNumberTarget;
                        dataRow.FarrowingRate = Math.Round(Math.RoundKind.Near, (Decimal)dataRow.FarrowingNumber.Value / (Decimal)PONumericHelper.Nvl(dataRow.CoveringNumber, 1) * 100, 1);
                    }
                    else
                    {                        
                        // An incomplete group estimates farrowings as coverings times the target
                        // rate, limited by the sows still pregnant and never below the farrowings
                        // already seen. Example: 20 × 0.85 = 17, 18 still pregnant and 10 farrowed
                        // give 17.
                        dataRow.FarrowingExpectedNumber = (Int32)System.Math.Max(System.Math.Min(Math.Round(Math.RoundKind.Near, (Decimal)dataRow.CoveringNumber * batchFarrowingRateTarget, 0), (Decimal)dataRow.FarrowingExpectedNumber), (Decimal)PONumericHelper.Nvl(dataRow.FarrowingNumber, 0));                        
                        // Expected live-born adds the target per litter for each farrowing still
                        // expected: 130 + (17 - 10) × 14 = 228. The actual target gap and rate
                        // stay null for an incomplete group.
                        dataRow.LiveBornExpectedNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)dataRow.LiveBornNumber.GetValueOrDefault() + (Decimal)(dataRow.FarrowingExpectedNumber - dataRow.FarrowingNumber.GetValueOrDefault()) * calcDenom, 0);
                        dataRow.FarrowingTargetGapNumber = null;
                        dataRow.FarrowingRate = null;
                    }                      
                    dataRow.FarrowingExpectedTargetGapNumber = dataRow.FarrowingExpectedNumber - batchFarrowingNumberTarget;
                    dataRow.FarrowingExpectedRate = Math.Round(Math.RoundKind.Near, (Decimal)dataRow.FarrowingExpectedNumber / (Decimal)PONumericHelper.Nvl(dataRow.CoveringNumber, 1) * 100, 1);                    
                    // Expected weaned piglets are those already weaned, plus live-born of litters
                    // not yet weaned and of litters still expected, both scaled by the target
                    // weaning ratio. Example with ratio 12/14: 100 + (130 - 110) × 12/14 + 7 × 14
                    // × 12/14 = 100 + 17.1 + 84, rounded to 201.
                    dataRow.TotalWeanedByExpectedNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)dataRow.TotalWeanedByNumber.GetValueOrDefault() + (Decimal)(dataRow.LiveBornNumber.GetValueOrDefault() - semiElaboratedCriterion.WeaningLiveBornNumber.GetValueOrDefault()) * (Decimal.One - weaningPigletsGapNumberByLitterTarget) + (Decimal)(dataRow.FarrowingExpectedNumber - dataRow.FarrowingNumber.GetValueOrDefault()) * calcDenom * (Decimal.One - weaningPigletsGapNumberByLitterTarget), 0);

                    result.Add(dataRow);
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode de mise à jour des résultats hebdomadaires
        /// </summary>
        /// <param name="semiElaboredCriterion">Critère de regroupement semi-élaboré suivant un axe données</param>
        /// <returns>le module semi-élaboré d'un critère hebdomadaire des résultats</returns>        
        private static Int32 UpdateWeekResults(GestationFlowSemiElaboredCriterion semiElaboredCriterion)
        {
            // Starts from the covered count and walks the weeks in list order, subtracting each
            // week's exits up to LiveStockWeekMax. Example: 20 covered, one exit in week 2, two in
            // week 4 and LiveStockWeekMax 5 give 20, 19, 19, 17, 17; later weeks keep 17 as
            // expected count only, and 17 is returned.
            Int32 pregnancyExpectedSowNumber = semiElaboredCriterion.CoveringNumber;
            foreach (GestationFlowDetailWeek rowWeek in semiElaboredCriterion.GestationFlowWeeks)
            {
                // Weeks past the oldest covering's current week have not been reached yet, so
                // their PregnancyNumber stays null while PregnancyExpectedNumber still carries the
                // running count.
                if (rowWeek.WeekOrder <= semiElaboredCriterion.LiveStockWeekMax)
                {                                      
                    pregnancyExpectedSowNumber -= rowWeek.CoveringOnCoveringNumber.GetValueOrDefault() +
                                                  rowWeek.HeatNumber.GetValueOrDefault() +
                                                  rowWeek.EmptyUltrasonographyNumber.GetValueOrDefault() +
                                                  rowWeek.AbortionNumber.GetValueOrDefault() +
                                                  rowWeek.EmptyReformedFemaleNumber.GetValueOrDefault() +
                                                  rowWeek.DeadFemaleNumber.GetValueOrDefault() +
                                                  rowWeek.EuthanizedFemaleNumber.GetValueOrDefault() +
                                                  rowWeek.ReformedOtherFemaleNumber.GetValueOrDefault();
                    rowWeek.PregnancyNumber = pregnancyExpectedSowNumber;
                }
                rowWeek.PregnancyExpectedNumber = pregnancyExpectedSowNumber;
            }
            return pregnancyExpectedSowNumber;
        }

        /// <summary>
        /// Méthode de calcul des résultats en somme du suivi de gestation
        /// </summary>
        /// <param name="criteria">Ensemble des résultats par bandes ou période à sommer</param>
        /// <returns>Les résultats en somme du suivi de gestation</returns>
        public static GestationFlowDetail CalculationGestationFlowSumResults(List<GestationFlowDetail> criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException("criteria");
            }            
            GestationFlowDetail result = new GestationFlowDetail();            
            // The sum row always gets 17 week slots, and each input row is read by index 0 to 16,
            // so it must hold at least 17 weeks.
            for(int weekOrder = 1; weekOrder <= 17; weekOrder++)
            {
                result.GestationFlowWeeks.Add(new GestationFlowDetailWeek { WeekOrder = weekOrder });
            }
            foreach (GestationFlowDetail dataRow in criteria)
            {
                // Non-nullable totals add directly; nullable actual counts add only rows that have
                // a value, so such a total stays null when no row has one.
                result.CoveringNumber = result.CoveringNumber + dataRow.CoveringNumber;
                result.CoveringTargetGapNumber = result.CoveringTargetGapNumber.GetValueOrDefault() + dataRow.CoveringTargetGapNumber;
                result.CoveringGiltNumber = result.CoveringGiltNumber + dataRow.CoveringGiltNumber;
                if (dataRow.FarrowingNumber != null)
                {
                    result.FarrowingNumber = result.FarrowingNumber.GetValueOrDefault() + dataRow.FarrowingNumber;
                }
                result.FarrowingExpectedNumber = result.FarrowingExpectedNumber + dataRow.FarrowingExpectedNumber;
                if (dataRow.FarrowingTargetGapNumber != null)
                {
                    result.FarrowingTargetGapNumber = result.FarrowingTargetGapNumber.GetValueOrDefault() + dataRow.FarrowingTargetGapNumber;
                }
                result.FarrowingExpectedTargetGapNumber = result.FarrowingExpectedTargetGapNumber + dataRow.FarrowingExpectedTargetGapNumber;
                if (dataRow.LiveBornNumber != null)
                {
                    result.LiveBornNumber = result.LiveBornNumber.GetValueOrDefault() + dataRow.LiveBornNumber;
                }
                result.LiveBornExpectedNumber = result.LiveBornExpectedNumber + dataRow.LiveBornExpectedNumber;
                if (dataRow.TotalWeanedByNumber != null)
                {
                    result.TotalWeanedByNumber = result.TotalWeanedByNumber.GetValueOrDefault() + dataRow.TotalWeanedByNumber;
                }
                result.TotalWeanedByExpectedNumber = result.TotalWeanedByExpectedNumber + dataRow.TotalWeanedByExpectedNumber;                   
                // Weekly exit counts are summed per exit kind with the same null rule; weekly
                // pregnancy counts are not carried into the sum row.
                for (int weekOrder = 0; weekOrder < 17; weekOrder++)
                {                    
                    GestationFlowDetailWeek resultWeek = result.GestationFlowWeeks[weekOrder];
                    GestationFlowDetailWeek dataWeek = dataRow.GestationFlowWeeks[weekOrder];
                    if (dataWeek.CoveringOnCoveringNumber != null)
                    {
                        resultWeek.CoveringOnCoveringNumber = resultWeek.CoveringOnCoveringNumber.GetValueOrDefault() + dataWeek.CoveringOnCoveringNumber;
                    }
                    if (dataWeek.HeatNumber != null)
                    {
                        resultWeek.HeatNumber = resultWeek.HeatNumber.GetValueOrDefault() + dataWeek.HeatNumber;
                    }
                    if (dataWeek.EmptyUltrasonographyNumber != null)
                    {
                        resultWeek.EmptyUltrasonographyNumber = resultWeek.EmptyUltrasonographyNumber.GetValueOrDefault() + dataWeek.EmptyUltrasonographyNumber;
                    }
                    if (dataWeek.AbortionNumber != null)
                    {
                        resultWeek.AbortionNumber = resultWeek.AbortionNumber.GetValueOrDefault() + dataWeek.AbortionNumber;
                    }
                    if (dataWeek.ReformedOtherFemaleNumber != null)
                    {
                        resultWeek.ReformedOtherFemaleNumber = resultWeek.ReformedOtherFemaleNumber.GetValueOrDefault() + dataWeek.ReformedOtherFemaleNumber;
                    }
                    if (dataWeek.DeadFemaleNumber != null)
                    {
                        resultWeek.DeadFemaleNumber = resultWeek.DeadFemaleNumber.GetValueOrDefault() + dataWeek.DeadFemaleNumber;
                    }
                    if (dataWeek.EuthanizedFemaleNumber != null)
                    {
                        resultWeek.EuthanizedFemaleNumber = resultWeek.EuthanizedFemaleNumber.GetValueOrDefault() + dataWeek.EuthanizedFemaleNumber;
                    }
                    if (dataWeek.EmptyReformedFemaleNumber != null)
                    {
                        resultWeek.EmptyReformedFemaleNumber = resultWeek.EmptyReformedFemaleNumber.GetValueOrDefault() + dataWeek.EmptyReformedFemaleNumber;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode de calcul des résultats en moyenne du suivi de gestation
        /// </summary>
        /// <param name="criteria">Ensemble des résultats par bandes ou période à moyenner</param>
        /// <returns>Les résultats en moyenne du suivi de gestation</returns>
        public static GestationFlowDetail CalculationGestationFlowAverageResults(List<GestationFlowDetail> criteria)
        {
            if (criteria == null)
            {
                throw new ArgumentNullException("criteria");
            }
            GestationFlowDetail result = new GestationFlowDetail();
            GestationFlowDetail tempResult = new GestationFlowDetail();
            // An empty list returns an empty row without any week slots.
            if (criteria.Count == 0)
            {
                return result;
            }            
            // Three populations are averaged: rows with coverings, complete rows where every
            // covered sow exited or farrowed, and among those the rows whose farrowings were all
            // weaned. Example: 4 rows with coverings, 3 complete and 2 fully weaned give divisors
            // 4, 3 and 2.
            Int32 countRow = 0;
            Int32 totalCoveringNumber = 0;
            Int32 totalCoveringTargetGapNumber = 0;
            Int32 totalCoveringGiltNumber = 0;
            Int32 countWeekFarrowing = 0;
            Int32 totalFarrowingTargetGapNumber = 0;
            Int32 totalFarrowingExpectedTargetGapNumber = 0;
            Int32 totalCoveringFarrowingNumber = 0;
            Int32 totalFarrowingNumber = 0;
            Int32 totalFarrowingExpectedNumber = 0;
            Int32 totalLiveBornNumber = 0;
            Int32 totalLiveBornExpectedNumber = 0;
            Int32 countWeaning = 0;
            Int32 totalWeaningNumber = 0;
            Int32 totalTotalWeanedByNumber = 0;
            Int32 totalTotalWeanedByExpectedNumber = 0;

            for (Int32 r = 0; r < criteria.Count; r++)
            {                
                if (criteria[r].CoveringNumber > 0)
                {
                    countRow++;
                    totalCoveringNumber = totalCoveringNumber + criteria[r].CoveringNumber;
                    totalCoveringTargetGapNumber = totalCoveringTargetGapNumber + criteria[r].CoveringTargetGapNumber.GetValueOrDefault();
                    totalCoveringGiltNumber = totalCoveringGiltNumber + criteria[r].CoveringGiltNumber;
                    // Actual farrowing, live-born and target-gap values enter the averages only
                    // from complete rows, so estimates of incomplete groups do not mix with them.
                    if ((criteria[r].CoveringNumber - criteria[r].BatchExitNumber) - criteria[r].FarrowingNumber.GetValueOrDefault() == 0)
                    {
                        countWeekFarrowing++;
                        totalFarrowingTargetGapNumber = totalFarrowingTargetGapNumber + criteria[r].FarrowingTargetGapNumber.GetValueOrDefault();
                        totalCoveringFarrowingNumber = totalCoveringFarrowingNumber + criteria[r].CoveringNumber;
                        totalFarrowingNumber = totalFarrowingNumber + criteria[r].FarrowingNumber.GetValueOrDefault();
                        totalLiveBornNumber = totalLiveBornNumber + criteria[r].LiveBornNumber.GetValueOrDefault();
                        if ((criteria[r].FarrowingNumber.GetValueOrDefault() - criteria[r].WeaningNumber.GetValueOrDefault()) == 0)
                        {
                            countWeaning++;
                            totalWeaningNumber = totalWeaningNumber + criteria[r].WeaningNumber.GetValueOrDefault();                        
                            totalTotalWeanedByNumber = totalTotalWeanedByNumber + criteria[r].TotalWeanedByNumber.GetValueOrDefault();
                        }
                    }
                    // Expected values average over every row with coverings, complete or not.
                    totalFarrowingExpectedNumber = totalFarrowingExpectedNumber + criteria[r].FarrowingExpectedNumber;                
                    totalFarrowingExpectedTargetGapNumber = totalFarrowingExpectedTargetGapNumber + criteria[r].FarrowingExpectedTargetGapNumber;
                    totalLiveBornExpectedNumber = totalLiveBornExpectedNumber + criteria[r].LiveBornExpectedNumber;
                    totalTotalWeanedByExpectedNumber = totalTotalWeanedByExpectedNumber + criteria[r].TotalWeanedByExpectedNumber;
                }
                // Week values are collected from every row, including rows without coverings. In
                // tempResult, CoveringOnCoveringNumber of each slot counts the rows whose
                // PregnancyNumber is set and serves as the divisor at the end; only the first 17
                // slots of tempResult are read.
                for (Int32 s = 0; s < 17; s++)
                {
                    tempResult.GestationFlowWeeks.Add(new GestationFlowDetailWeek());
                    if (criteria[r].GestationFlowWeeks[s].PregnancyNumber != null)
                    {
                        tempResult.GestationFlowWeeks[s].PregnancyNumber = tempResult.GestationFlowWeeks[s].PregnancyNumber.GetValueOrDefault() + criteria[r].GestationFlowWeeks[s].PregnancyNumber.GetValueOrDefault();
                    }
                    tempResult.GestationFlowWeeks[s].PregnancyExpectedNumber = tempResult.GestationFlowWeeks[s].PregnancyExpectedNumber + criteria[r].GestationFlowWeeks[s].PregnancyExpectedNumber;
                    tempResult.GestationFlowWeeks[s].CoveringOnCoveringNumber = tempResult.GestationFlowWeeks[s].CoveringOnCoveringNumber.GetValueOrDefault() + (criteria[r].GestationFlowWeeks[s].PregnancyNumber == null ? 0 : 1);
                }
            }
            result.CoveringNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalCoveringNumber / (Decimal)PONumericHelper.Nvl(countRow, 1), 0);
            result.CoveringTargetGapNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalCoveringTargetGapNumber / (Decimal)PONumericHelper.Nvl(countRow, 1), 0);
            result.CoveringGiltNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalCoveringGiltNumber / (Decimal)PONumericHelper.Nvl(countRow, 1), 0);
            result.FarrowingNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalFarrowingNumber / (Decimal)PONumericHelper.Nvl(countWeekFarrowing, 1), 0);
            result.FarrowingExpectedNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalFarrowingExpectedNumber / (Decimal)PONumericHelper.Nvl(countRow, 1), 0);
            result.FarrowingTargetGapNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalFarrowingTargetGapNumber / (Decimal)PONumericHelper.Nvl(countWeekFarrowing, 1), 0);
            result.FarrowingExpectedTargetGapNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalFarrowingExpectedTargetGapNumber / (Decimal)PONumericHelper.Nvl(countRow, 1), 0);
            // The farrowing rate is pooled rather than averaged per row: total farrowings over
            // coverings of complete rows, e.g. 50 / 60 gives 83.3, and the expected rate likewise
            // over all coverings.
            result.FarrowingRate = Math.Round(Math.RoundKind.Near, (Decimal)totalFarrowingNumber / (Decimal)PONumericHelper.Nvl(totalCoveringFarrowingNumber, 1) * 100, 1);
            result.FarrowingExpectedRate = Math.Round(Math.RoundKind.Near, (Decimal)totalFarrowingExpectedNumber / (Decimal)PONumericHelper.Nvl(totalCoveringNumber, 1) * 100, 1);
            result.LiveBornNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalLiveBornNumber / (Decimal)PONumericHelper.Nvl(countWeekFarrowing, 1), 0);
            result.LiveBornExpectedNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalLiveBornExpectedNumber / (Decimal)PONumericHelper.Nvl(countRow, 1), 0);
            result.TotalWeanedByNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalTotalWeanedByNumber / (Decimal)PONumericHelper.Nvl(countWeaning, 1), 0);
            result.TotalWeanedByExpectedNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)totalTotalWeanedByExpectedNumber / (Decimal)PONumericHelper.Nvl(countRow, 1), 0);            
            // Weekly pregnancy averages over the rows that had a value that week, while expected
            // pregnancy divides by every input row. Example: week 3 values 19 and 17 in two of
            // three rows average 18.
            for (Int32 s = 0; s < 17; s++)
            {
                result.GestationFlowWeeks.Add(new GestationFlowDetailWeek());
                result.GestationFlowWeeks[s].WeekOrder = s + 1;
                if (tempResult.GestationFlowWeeks[s].PregnancyNumber != null)
                {
                    result.GestationFlowWeeks[s].PregnancyNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)tempResult.GestationFlowWeeks[s].PregnancyNumber.Value / (Decimal)tempResult.GestationFlowWeeks[s].CoveringOnCoveringNumber.Value, 0);
                }
                result.GestationFlowWeeks[s].PregnancyExpectedNumber = (Int32)Math.Round(Math.RoundKind.Near, (Decimal)tempResult.GestationFlowWeeks[s].PregnancyExpectedNumber / (Decimal)criteria.Count, 0);
            }
            return result;
        }

        /// <summary>
        /// Méthode de calcul des résultats de la cible du suivi de gestation
        /// </summary>
        /// <param name="preferenceTarget">Préférences cible alerte utilisateur</param>
        /// <returns>Les résultats de la cible du suivi de gestation</returns>
        public static GestationFlowDetail CalculationGestationFlowTargetResults(PreferenceTargetAlert preferenceTarget)
        {
            if (preferenceTarget == null)
            {
                throw new ArgumentNullException("preferenceTarget");
            }
            GestationFlowDetail result = new GestationFlowDetail();
            // The target row mirrors the preference targets; only the actual-value fields are set,
            // with no expected values and no week slots.
            result.CoveringNumber = preferenceTarget.BatchCoveringNumberTarget.GetValueOrDefault();
            result.CoveringGiltNumber = preferenceTarget.BatchCoveredGiltsNumberTarget.GetValueOrDefault();
            result.FarrowingNumber = preferenceTarget.BatchFarrowingNumberTarget;
            
            // Target rate is farrowings over coverings, 0 when either is missing or zero, shown as
            // a percentage to two decimals: 34 / 40 gives 85.00.
            Decimal farrowingRate = (preferenceTarget.BatchCoveringNumberTarget.GetValueOrDefault() > 0 && preferenceTarget.BatchFarrowingNumberTarget.GetValueOrDefault() > 0 ? (Decimal)preferenceTarget.BatchFarrowingNumberTarget.GetValueOrDefault() / (Decimal)preferenceTarget.BatchCoveringNumberTarget.GetValueOrDefault() : 0);

            result.FarrowingRate = Math.Round(Math.RoundKind.Near, farrowingRate * 100, 2);
            
            decimal calcDenom = preferenceTarget.CareerLivebornNumberByLitterTarget.GetValueOrDefault();
            decimal weaningPigletsNumberByLitterTarget = preferenceTarget.CareerWeanedPigletsNumberByLitterTarget.GetValueOrDefault();
            // Same weaning gap as in the results calculation, so target and expected weaned
            // piglets use one ratio.
            decimal weaningPigletsGapNumberByLitterTarget = ((weaningPigletsNumberByLitterTarget > 0) && (weaningPigletsNumberByLitterTarget <= calcDenom)) ? (calcDenom - weaningPigletsNumberByLitterTarget) / calcDenom : 0;
            
            if (preferenceTarget.BatchFarrowingNumberTarget != null)
            {
                // Live-born target is target farrowings times target live-born per litter, and the
                // weaned target scales that by 1 minus the weaning gap: 34 × 14 = 476, then 476 ×
                // 12/14 = 408. Both stay unset when the farrowing target is null.
                result.LiveBornNumber = (Int32)Math.Round(Math.RoundKind.Near, (calcDenom * preferenceTarget.BatchFarrowingNumberTarget).Value, 0);
                result.TotalWeanedByNumber = (Int32)Math.Round(Math.RoundKind.Near, (calcDenom * preferenceTarget.BatchFarrowingNumberTarget * (Decimal.One - weaningPigletsGapNumberByLitterTarget)).Value, 0);
            }
            return result;
        }
       

        /// <summary>
        /// Méthode de mise à jour du suivi des évenements de sortie
        /// </summary>
        /// <param name="gestationFlowCriterion">Critère de regroupement semi-élaboré suivant un axe données</param>
        /// <param name="dicoGestationFlowWeek">dictionnaire contenant de la donnée hebdomadaire</param>
        /// <param name="weekOrder">semaine de gestation</param>
        /// <param name="batchExitEventKind">type de l'événement de la bande sortante</param>
        /// <param name="batchExitLeavingReason">nature de la bande sortante</param>
        /// <param name="pregnancy">état gestation de la truie suite à la mise-bas</param>
        /// <param name="exitParity">parité de sortie</param>
        /// <param name="dicoGestationFlowParity">dictionnaire contenant les sorties sur truies par parité</param>
        private static void UpdateOutputWeekOrder(GestationFlowSemiElaboredCriterion gestationFlowCriterion, Dictionary<GestationFlowGroupWeek, GestationFlowDetailWeek> dicoGestationFlowWeek, Int32 weekOrder, BreedingEventKind batchExitEventKind, LeavingMode? batchExitLeavingReason, PregnancyState? pregnancy, Int32 exitParity, Dictionary<GestationFlowExitKindParity, GestationFlowExitParityGraph> dicoGestationFlowParity)
        {
            // Parities above 10 share one bucket in the graph: parity 12 is counted as 10.
            exitParity = (Int32)System.Math.Min((Decimal)exitParity, (Decimal)10);
            GestationFlowDetailWeek draftData = new GestationFlowDetailWeek();
            // The week slot is looked up by group and week; the counter method created slots 1 to
            // 17 for every group, and every week order it passes is capped to that range.
            GestationFlowGroupWeek keyGestationGroupWeek = new GestationFlowGroupWeek { GroupId = gestationFlowCriterion.GroupId, WeekOrder = weekOrder };
            if (dicoGestationFlowWeek.ContainsKey(keyGestationGroupWeek))
            {
                draftData = dicoGestationFlowWeek[keyGestationGroupWeek];
            }
            BatchExitKind exitKind = BatchExitKind.None;
            // Every call counts one exit for the group, whatever its kind; the results subtract
            // this from coverings to tell complete groups from incomplete ones.
            gestationFlowCriterion.BatchExitNumber = gestationFlowCriterion.BatchExitNumber + 1;
            switch (batchExitEventKind)
            {
                case BreedingEventKind.Covering:
                    draftData.CoveringOnCoveringNumber = draftData.CoveringOnCoveringNumber.GetValueOrDefault() + 1;
                    exitKind = BatchExitKind.CoveringOnCovering;
                    break;
                case BreedingEventKind.Heat:
                    draftData.HeatNumber = draftData.HeatNumber.GetValueOrDefault() + 1;
                    exitKind = BatchExitKind.Heat;
                    break;
                case BreedingEventKind.Ultrasonography:
                    draftData.EmptyUltrasonographyNumber = draftData.EmptyUltrasonographyNumber.GetValueOrDefault() + 1;
                    exitKind = BatchExitKind.EmptyUltrasonographie;
                    break;
                case BreedingEventKind.Abortion:
                    draftData.AbortionNumber = draftData.AbortionNumber.GetValueOrDefault() + 1;
                    exitKind = BatchExitKind.Abortion;
                    break;
                case BreedingEventKind.Output:
                    // Empty pregnancy outranks the leaving reason, then death, then euthanasia;
                    // any other reason counts as other culling.
                    if (pregnancy == PregnancyState.Empty)
                    {
                        draftData.EmptyReformedFemaleNumber = draftData.EmptyReformedFemaleNumber.GetValueOrDefault() + 1;
                        exitKind = BatchExitKind.EmptyReformedFemale;
                    }
                    else
                    {
                        if (batchExitLeavingReason == LeavingMode.Death)
                        {
                            draftData.DeadFemaleNumber = draftData.DeadFemaleNumber.GetValueOrDefault() + 1;
                            exitKind = BatchExitKind.DeadFemale;
                        }
                        else
                        {                            
                            if (batchExitLeavingReason == LeavingMode.Euthanasia)
                            {
                                draftData.EuthanizedFemaleNumber = draftData.EuthanizedFemaleNumber.GetValueOrDefault() + 1;
                                exitKind = BatchExitKind.EuthanizedFemale;
                            }
                            else
                            {
                                draftData.ReformedOtherFemaleNumber = draftData.ReformedOtherFemaleNumber.GetValueOrDefault() + 1;
                                exitKind = BatchExitKind.ReformedOtherFemale;
                            }
                        }
                    }
                    break;
            }
            // Exits are also counted by kind and capped parity for the graph; a new entry is added
            // to the dictionary first and then filled through the same reference.
            GestationFlowExitParityGraph exitDataRow = new GestationFlowExitParityGraph();
            GestationFlowExitKindParity keyGestationKindParity = new GestationFlowExitKindParity { BatchExitKind = exitKind, ExitParity = exitParity };
            if (dicoGestationFlowParity.ContainsKey(keyGestationKindParity))
            {
                exitDataRow = dicoGestationFlowParity[keyGestationKindParity];
            }
            else
            {
                dicoGestationFlowParity.Add(keyGestationKindParity, exitDataRow);
                exitDataRow.BatchExitKind = exitKind;
                exitDataRow.ExitParity = exitParity;
            }
            exitDataRow.ExitNumber = exitDataRow.ExitNumber.GetValueOrDefault() + 1;

        }

        /// <summary>
        /// Méthode de validation du filtre du suivi de gestation
        /// </summary>
        /// <param name="filter">modèle de filtre à vérifier</param>
        /// <param name="batchesManagementMode">Mode de gestion des campagnes</param>
        /// <returns>le resultat du métier</returns>
        public static BusinessResult CheckFilterGestationFlow(FilterGestationFlow filter, BatchesManagementMode batchesManagementMode)
        {
            // Errors accumulate in one BusinessResult, so every missing filter field is reported
            // together.
            BusinessResult result = new BusinessResult();

            // Without batch management the filter needs a last covering date and at least one
            // covering group; with batch management it needs a positive batch count and a batch
            // id.
            if (batchesManagementMode == BatchesManagementMode.None)
            {
                if (filter.LastCoveringDate == null)
                {
                    result.AddError(() => filter.LastCoveringDate, BusinessErrorKindsCore.GestationFlow.LastCoveringDateMandatory, "Core.Breeding.Results.GestationFlows.FilterGestationFlowControl.LastCoveringDateMandatory");
                }
                if (filter.CoveringGroupNumber < 1 || filter.CoveringGroupNumber == null)
                {
                    result.AddError(() => filter.CoveringGroupNumber, BusinessErrorKindsCore.GestationFlow.CoveringGroupNumberMandatory, "Core.Breeding.Results.GestationFlows.FilterGestationFlowControl.CoveringGroupNumberMandatory");
                }
            }
            else
            {
                if (filter.BatchesNumber == null || filter.BatchesNumber.Value <= 0)
                {
                    result.AddError(() => filter.BatchesNumber, BusinessErrorKindsCore.GestationFlow.BatchesNumberMandatory, "Core.Breeding.Results.GestationFlows.FilterGestationFlowControl.BatchesNumberMandatory");
                }
                if (filter.BatchId == null)
                {
                    result.AddError(() => filter.BatchId, BusinessErrorKindsCore.GestationFlow.BatchIdMandatory, "Core.Breeding.Results.GestationFlows.FilterGestationFlowControl.BatchIdMandatory");
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode utilitaire pour retourner le nombre de femelles en semaine de gestation donné
        /// </summary>
        /// <param name="weeks">semaines de gestation</param>
        /// <param name="index">semaine indexée de gestation pour chercher les gestantes</param>
        /// <param name="kind">type de gestante</param>
        /// <returns>le nombre de femelles en semaine de gestation</returns>
        public static Int32? GetGestationWeek(List<GestationFlowDetailWeek> weeks, Int32 index, GestationFlowKind kind)
        {
            if (weeks == null)
            {
                throw new ArgumentNullException("weeks");
            }
            Int32? result = null;
            // An index at or past the end of the list yields null rather than an exception.
            if (weeks.Count > index)
            {
                switch (kind)
                {
                    case GestationFlowKind.GestationFlow:
                        result = weeks[index].PregnancyNumber;
                        break;
                    case GestationFlowKind.NotFertilizingCovering:
                        // Non-fertilizing coverings sum empty scans, heats, returns to covering
                        // and empty culled females, e.g. 1 + 2 + 0 + 1 = 4; the result is null
                        // only when all four are null, so a week without such exits shows no value
                        // instead of 0.
                        if (weeks[index].EmptyUltrasonographyNumber != null || weeks[index].HeatNumber != null || weeks[index].CoveringOnCoveringNumber != null || weeks[index].EmptyReformedFemaleNumber != null)
                        {
                            result = weeks[index].EmptyUltrasonographyNumber.GetValueOrDefault() +
                                     weeks[index].HeatNumber.GetValueOrDefault() +
                                     weeks[index].CoveringOnCoveringNumber.GetValueOrDefault() +
                                     weeks[index].EmptyReformedFemaleNumber.GetValueOrDefault();
                        }
                        break;
                    case GestationFlowKind.Abortion:
                        result = weeks[index].AbortionNumber;
                        break;
                    case GestationFlowKind.Mortality:
                        // Mortality sums dead and euthanized females, e.g. 1 + 1 = 2, and stays
                        // null when neither count is set.
                        if (weeks[index].DeadFemaleNumber != null || weeks[index].EuthanizedFemaleNumber != null)
                        {
                            result = weeks[index].DeadFemaleNumber.GetValueOrDefault() +
                                     weeks[index].EuthanizedFemaleNumber.GetValueOrDefault();
                        }
                        break;
                    case GestationFlowKind.Prevision:
                        result = weeks[index].PregnancyExpectedNumber;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode utilitaire pour retourner le nombre de femelles en semaine de gestation donné en tenant compte de la sortie de la bande
        /// </summary>
        /// <param name="weeks">semaines de gestation</param>
        /// <param name="index">semaine indexée de gestation pour chercher les gestantes</param>
        /// <param name="kind">type de gestante</param>
        /// <returns>le nombre de femelles en semaine de gestation</returns>
        public static Int32? GetGestationFlowExitWeek(List<GestationFlowDetailWeek> weeks, Int32 index, GestationFlowKind kind)
        {
            if (weeks == null)
            {
                throw new ArgumentNullException("weeks");
            }
            switch (kind)
            {
                case GestationFlowKind.GestationFlow:
                // GestationFlow and Prevision both return the total exits of the week here, and null
                // when there are none, instead of the pregnant or expected counts.
                case GestationFlowKind.Prevision:
                    // The index is read directly here, so for these two kinds it must lie within
                    // the list. All eight exit kinds are summed, for example 2 heats and 1 death
                    // give 3, and a total of 0 becomes null.
                    Int32 totalExitNumber = weeks[index].EmptyUltrasonographyNumber.GetValueOrDefault() +
                                            weeks[index].HeatNumber.GetValueOrDefault() +
                                            weeks[index].CoveringOnCoveringNumber.GetValueOrDefault() +
                                            weeks[index].EmptyReformedFemaleNumber.GetValueOrDefault() +
                                            weeks[index].AbortionNumber.GetValueOrDefault() +
                                            weeks[index].DeadFemaleNumber.GetValueOrDefault() +
                                            weeks[index].EuthanizedFemaleNumber.GetValueOrDefault() +
                                            weeks[index].ReformedOtherFemaleNumber.GetValueOrDefault();
                    return totalExitNumber <= 0 ? (Int32?)null : totalExitNumber;
                default:
                    // Every other kind reads the week through GetGestationWeek, with its range
                    // check.
                    return GetGestationWeek(weeks, index, kind);
            }
        }

        /// <summary>
        /// Structure d'identification d'un compteur d'information sur la truie de génération sous bande temporaire 
        /// ou suivant le mode de gestion par bandes
        /// </summary>
        private struct GestationFlowBreederBatch
        {
            /// <summary>
            /// identifiant de groupe en mode d'affichage par bandes
            /// </summary>
            public Int32 GroupId { get; set; }
            /// <summary>
            /// identifiant de la truie
            /// </summary>
            public Guid BreederId { get; set; }
            /// <summary>
            /// Date d'entrée de la femelle dans la génération affichée            
            /// </summary>
            public DateTime BatchEntryDate { get; set; }

            /// <summary>
            /// méthode de redéfinition de l'égalité du critère de groupe semi-élaboré suivant un axe données
            /// </summary>
            /// <param name="obj">critère de semi-élaboré suivant un axe données à comparer</param>
            /// <returns>le résultat de la comparaison</returns>
            public override bool Equals(object obj)
            {
                if (obj == null || !(obj is GestationFlowRule.GestationFlowBreederBatch))
                {
                    return false;
                }
                GestationFlowBreederBatch criterion = (GestationFlowBreederBatch)obj;
                // Keys match when group and sow match and the covering dates fall on the same day,
                // so two coverings of one sow on the same day in one group share a row.
                return criterion.GroupId == this.GroupId
                       && GuidHelper.IsEqual(criterion.BreederId, this.BreederId)
                       && DateHelper.IsEqualTo(criterion.BatchEntryDate, this.BatchEntryDate, DateComparisonType.DateOnly);
            }

            /// <summary>
            /// méthode de redéfinition du hachage du critère de groupe semi-élaboré suivant un axe données
            /// </summary>
            /// <returns>le hachage du critère</returns>
            public override int GetHashCode()
            {
                return this.GroupId.GetHashCode() ^
                       this.BreederId.GetHashCode() ^
                       this.BatchEntryDate.GetHashCode();
            }
        }

        /// <summary>
        /// Structure d'identification des compteurs d'information par semaine des truies de génération sous bande temporaire 
        /// ou suivant le mode de gestion par bandes
        /// </summary>
        private struct GestationFlowGroupWeek
        {
            /// <summary>
            /// identifiant de groupe en mode d'affichage par bandes
            /// </summary>
            public Int32 GroupId { get; set; }
            /// <summary>
            /// Semaine en cours           
            /// </summary>
            public Int32 WeekOrder { get; set; }

            /// <summary>
            /// méthode de redéfinition de l'égalité du critère de groupe semi-élaboré suivant un axe données
            /// </summary>
            /// <param name="obj">critère de semi-élaboré suivant un axe données à comparer</param>
            /// <returns>le résultat de la comparaison</returns>
            public override bool Equals(object obj)
            {
                if (obj == null || !(obj is GestationFlowRule.GestationFlowGroupWeek))
                {
                    return false;
                }
                GestationFlowGroupWeek criterion = (GestationFlowGroupWeek)obj;
                // Keys match on group and week alone, identifying one of the 17 week slots of a
                // group.
                return criterion.GroupId == this.GroupId
                       && criterion.WeekOrder == this.WeekOrder;
            }

            /// <summary>
            /// méthode de redéfinition du hachage du critère de groupe semi-élaboré suivant un axe données
            /// </summary>
            /// <returns>le hachage du critère</returns>
            public override int GetHashCode()
            {
                return this.GroupId.GetHashCode() ^
                       this.WeekOrder.GetHashCode();
            }
        }

        /// <summary>
        /// Structure d'identification des compteurs de sortie de bande des truies par type de sortie et par parité
        /// </summary>
        private struct GestationFlowExitKindParity
        {
            /// <summary>
            /// Type de sortie
            /// </summary>
            public BatchExitKind BatchExitKind { get; set; }
                       
            /// <summary>
            /// parité de sortie
            /// </summary>
            public Int32 ExitParity { get; set; }
                      

            /// <summary>
            /// méthode de redéfinition de l'égalité du critère de sortie de bande sur truies par parité
            /// </summary>
            /// <param name="obj">critère de sortie à comparer</param>
            /// <returns>le résultat de la comparaison</returns>
            public override bool Equals(object obj)
            {
                if (obj == null || !(obj is GestationFlowRule.GestationFlowExitKindParity))
                {
                    return false;
                }
                GestationFlowExitKindParity criterion = (GestationFlowExitKindParity)obj;
                // Keys match on exit kind and capped parity, so each pair holds one graph counter.
                return criterion.BatchExitKind == this.BatchExitKind
                       && criterion.ExitParity == this.ExitParity;
            }

            /// <summary>
            /// méthode de redéfinition du hachage du critère de sortie de bande sur truies par parité
            /// </summary>
            /// <returns>le hachage du critère</returns>
            public override int GetHashCode()
            {
                return this.BatchExitKind.GetHashCode() ^
                       this.ExitParity.GetHashCode();
            }
        }

    }
}
