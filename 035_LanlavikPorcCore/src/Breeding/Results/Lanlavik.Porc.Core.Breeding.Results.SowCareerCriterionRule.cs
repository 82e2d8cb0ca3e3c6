/*
 * Turns a sow's ordered breeding-event history into counter records for each stay and, when
 * parityCounters is true, for each parity. CalculationCareerCriteriaCounters walks the events once
 * and skips events whose sex is null or male, as well as transfer entries and transfer outputs. A
 * change of production unit or breeder closes the current stay and opens a new criterion. A rise
 * in parity opens a new parity criterion. Many local variables carry dates and counts from event
 * to event, and each counter update on the stay criterion is repeated on the parity criterion.
 * After the loop, the still-open stay is closed by the same rules, with dateToDay judging any
 * covering that no later event has settled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    public static partial class SowCareerCriterionRule
    {
        #region CalculationCareerCriteriaCounters
        /// <summary>
        /// Returns the criteria in the order they are opened: each stay gets one criterion with
        /// Parity 0, followed by the parity criteria opened inside that stay. Events are read
        /// strictly in list order, and every interval is a later date minus an earlier one, so the
        /// list is expected in chronological order. Intervals use TimeSpan.Days, which gives whole
        /// days with any remainder dropped. The three int thresholds are day counts. dateToDay is
        /// the reference date for judging a covering that no later event has decided.
        /// </summary>
        public static List<SowCareerResultSemiElaboratedCriterion> CalculationCareerCriteriaCounters(List<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents, DateTime dateToDay, int coveringFarrowingIntervalMax, int coveringAbortionNewParityIntervalMin, int numberOfDaysToSowConsideredPregnantMin, bool parityCounters)
        {
            // Only a null list throws. For an empty list, or one where every event is skipped,
            // every tracking value stays null or zero. The closing steps after the loop then find
            // no insemination, no previous event and no entry date, so an empty list is returned.
            if (sowCareerResultBreedingEvents == null)
                throw new ArgumentNullException("sowCareerResultBreedingEvents");

            //Criteria
            List<SowCareerResultSemiElaboratedCriterion> sowCareerResultSemiElaboratedCriteria = new List<SowCareerResultSemiElaboratedCriterion>();

            //Other values
            Guid? previousProductionUnitId = null, previousBreederId = null;
            // Stay-scoped dates. dateEntry and dateFirstCovering anchor the intervals that start
            // at entry or at the first covering. dateLastWeaning sets the floor for pregnancy
            // periods and starts the weaning-to-output interval. These three are cleared only at a
            // change of unit or breeder. datePreviousInsemination holds the latest covering of the
            // current parity and is cleared at every parity or stay change, so it is null until
            // the parity has a covering.
            DateTime? dateEntry = null, dateFirstCovering = null, datePreviousInsemination = null, dateLastWeaning = null;
            // Parity number ended by the latest weaning of any nature, or by an abortion that is
            // not followed by heat or covering in the same parity; 0 means none in this stay.
            // Interval counters to the next parity's coverings fire only when this equals the
            // covering's parity minus one, so a skipped parity number produces no interval.
            int lastEndedParity = 0;
            DateTime? dateLastEndedParity = null;
            // Last date up to which the stay's time is accounted for. The first covering, a late
            // abortion, a farrowing, a weaning and an output move it forward, and so do the
            // closing steps. When the stay closes, PeriodProductionDays adds this date minus
            // dateEntry.
            DateTime? datePreviousReposition = null;
            // Start of the current wait for a fertilizing covering. The first covering on or after
            // entry sets it while it is still null; after that, each weaning and each late
            // abortion overwrites it. The days from it to the latest insemination, both set no
            // earlier than entry, feed PeriodBeforeFertilizingCoveringDays. The days from it to an
            // output feed PeriodBeforeOutPutDays.
            DateTime? dateLastCovering = null;
            // Date, kind and nature of the latest kept event other than Entry and Output. The
            // closing steps judge the parity's pending covering from these; for example, a Heat
            // recorded after a covering shows that the covering is settled as not fertilizing.
            DateTime? datePreviousPosition = null;
            BreedingEventKind? previousKind = null;
            BreedingEventNature? previousNature = null;
            // Parity of the latest event other than Entry and Output; a kept event with a higher
            // parity opens a new parity. After a stay reset this is 0, and Entry does not change
            // it. So the first following event with a positive parity opens the parity criterion
            // that a stay started by Entry lacks.
            int previousParity = 0;
            // Set when the stay's first covering has parity 1, and cleared by the next farrowing.
            // FirstFarrowingAge is therefore added at most once per stay, and only when the stay's
            // coverings began at parity 1.
            bool isFirstParity = false;
            // Latest farrowing in the stay; weaning ages are measured from it. A
            // lastFarrowingParity above 0 means an earlier farrowing exists in this stay, which is
            // the condition for a farrowing-to-farrowing interval.
            DateTime? dateLastFarrowing = null;
            int lastFarrowingParity = 0;
            // Set by an Output. While dateOutput has a value, the closing steps judge the pending
            // covering from the pregnancy state at exit instead of from dateToDay.
            DateTime? dateOutput = null;
            PregnancyState? outputPregnancyState = null;
            // Number of coverings since the last parity or stay change. A value of 1 marks the
            // first covering of a parity. The full count goes to CoveringTMBNumber at a farrowing
            // or late abortion, and to QualifiedCoveringNumber when the parity or stay closes.
            int pceb = 0;
            // Start of the running lactation span: the farrowing or abortion date, then each
            // weaning in turn. Each weaning adds the days since this date to PeriodLactationDays,
            // so partial and final weanings together add the span from farrowing to final weaning.
            DateTime? dateLastLactation = null;
            // Litter figures copied at farrowing and read at the standard weaning to derive the
            // number of dead piglets; all are cleared when a new parity or stay begins.
            int livebornNumber = 0;
            int? stillbornNumber = null;
            int adoptedNumber = 0;
            int removedNumber = 0;
            // Values of the latest partial weaning in the parity; a second partial weaning
            // replaces the first. The standard weaning adds them to its own counts and to its age
            // and weight sums.
            int partialWeanedNumber = 0;
            int partialWeaningAge = 0;
            decimal? partialWeanedTotalWeight = null;
            // Abortion context: the unit, breeder, parity and list index of the abortion being
            // processed, used to inspect the event that follows it in the list.
            Guid? lastWeaningProductionUnitId = null;
            Guid? lastWeaningBreederId = null;
            int lastWeaningParity = 0;
            int lastWeaningSowIndex = 0;
            // isSamePU is true when the next event stays in the same unit, breeder and parity and
            // is a heat or covering, so the abortion does not end the parity. isNextParity is true
            // when the next event is in the same unit and breeder and either has the following
            // parity or is an adoptive weaning.
            bool isSamePU = false;
            bool isNextParity = false;

            //Breeding event criteria
            SowCareerResultSemiElaboratedCriterion sowCareerResultSemiElaboratedCriteriaBreedingEvent = null;

            //Parity criteria
            SowCareerResultSemiElaboratedCriterion sowCareerResultSemiElaboratedCriteriaParity = null;

            //Loop on breeding events
            int breedingEventIndex;
            // The loop uses an index so that the abortion case can read the event after the
            // current one.
            for (breedingEventIndex = 0; breedingEventIndex < sowCareerResultBreedingEvents.Count; breedingEventIndex++)
            {
                SowCareerResultBreedingEvent sowCareerResultBreedingEvent = sowCareerResultBreedingEvents[breedingEventIndex];
                // Events whose Sex is null or Male are skipped; only events with another explicit
                // sex are processed.
                if ((sowCareerResultBreedingEvent.Sex ?? Sex.Male) != Sex.Male)
                {
                    // Transfer entries and transfer outputs are skipped entirely and leave every
                    // tracking value untouched. A transfer shows up only as a change of
                    // ProductionUnitId or BreederId on the next kept event.
                    if (!(sowCareerResultBreedingEvent.Kind == BreedingEventKind.Entry && sowCareerResultBreedingEvent.Nature == BreedingEventNature.EntryTransfer))
                    {
                        if (!(sowCareerResultBreedingEvent.Kind == BreedingEventKind.Output && sowCareerResultBreedingEvent.Nature == BreedingEventNature.OutputTransfer))
                        {
                            // Boundary test against the previous kept event. A different unit or
                            // breeder closes the stay, and a parity above that of the last
                            // physiological event closes the parity. An equal or lower parity
                            // opens nothing.
                            if (!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId) || !GuidHelper.IsEqual(previousBreederId, sowCareerResultBreedingEvent.BreederId) || previousParity < sowCareerResultBreedingEvent.Parity)
                            {
                                // Unit or breeder change: the old stay is settled before anything
                                // is reset. When no stay is open yet, every tracking value is null
                                // or zero, so none of these steps adds anything.
                                if (!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId) || !GuidHelper.IsEqual(previousBreederId, sowCareerResultBreedingEvent.BreederId))
                                {
                                    // coveringFertilizing means the outcome of the parity's last
                                    // covering is settled, either way. fertilizedCovering means it
                                    // is settled as fertilizing. An unsettled outcome lowers the
                                    // qualified covering count by one further down.
                                    bool coveringFertilizing = false, fertilizedCovering = false;
                                    // Only a parity that had a covering has a pending outcome to
                                    // judge.
                                    if (datePreviousInsemination.HasValue)
                                    {
                                        // A heat after the covering settles it as not fertilizing;
                                        // nothing is added to the fertilizing count.
                                        if (previousKind == BreedingEventKind.Heat)
                                            coveringFertilizing = true;
                                        //Last covering followed by an abortion
                                        else if (previousKind == BreedingEventKind.Abortion)
                                        {
                                            // The abortion event already counted this covering as
                                            // fertilizing, so it is only marked as settled here.
                                            coveringFertilizing = true;
                                            // When the stay has no output, the abortion was the
                                            // last physiological event, and it came fewer than
                                            // coveringAbortionNewParityIntervalMin days after the
                                            // latest insemination, its periods are booked now.
                                            if (!dateOutput.HasValue)
                                            {
                                                // Example with a minimum of 35: covering on day 0
                                                // and abortion on day 20 gives 20 < 35, so the
                                                // abortion's waiting and pregnancy days are added
                                                // below.
                                                TimeSpan timeSpan = datePreviousPosition.Value.Subtract(datePreviousInsemination.Value);
                                                if (timeSpan.Days < coveringAbortionNewParityIntervalMin)
                                                {
                                                    // Days waited before the fertilizing covering: from
                                                    // the wait start (dateLastCovering) to the latest
                                                    // insemination, each set no earlier than entry. They
                                                    // are added only when the insemination falls on a
                                                    // later calendar day. Example: weaning on day 100,
                                                    // then coverings on days 104 and 125.
                                                    // dateLastCovering is 100 and the latest
                                                    // insemination is 125, so 25 days are added.
                                                    if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                                                    {
                                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                        // Each update to the stay criterion is repeated on
                                                        // the parity criterion when parityCounters is true;
                                                        // that criterion belongs to the parity currently
                                                        // open.
                                                        if (parityCounters)
                                                            sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                    }
                                                    // Pregnancy days before the abortion, counted from
                                                    // the latest of insemination, entry and last weaning
                                                    // up to the abortion date held in
                                                    // datePreviousPosition.
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodAbortionPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodAbortionPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                                    if (parityCounters)
                                                        sowCareerResultSemiElaboratedCriteriaParity.PeriodAbortionPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodAbortionPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                                    // Production time now reaches the abortion date.
                                                    datePreviousReposition = datePreviousPosition;
                                                }
                                            }
                                        }
                                        else if (previousKind == BreedingEventKind.Farrowing || previousKind == BreedingEventKind.Weaning)
                                            coveringFertilizing = true;
                                        //Sow gone out after the last covering
                                        else if (dateOutput.HasValue)
                                        {
                                            // Exit with a covering still to be judged: the tests
                                            // run in order and the first match decides. First, a
                                            // full state with a positive scan, or an empty state
                                            // with a negative scan, decides at once. Next, the
                                            // delay from covering to output is checked. After
                                            // that, full or probably pregnant cases settle as
                                            // fertilizing, and empty states or negative scans
                                            // settle as not fertilizing. When none of these match,
                                            // the outcome stays unsettled.
                                            if (outputPregnancyState == PregnancyState.Full && previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyPositive)
                                            {
                                                coveringFertilizing = true;
                                                fertilizedCovering = true;
                                            }
                                            else if (outputPregnancyState == PregnancyState.Empty && previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyNegative)
                                            {
                                                coveringFertilizing = true;
                                                fertilizedCovering = false;
                                            }
                                            else if (dateOutput.Value.Subtract(datePreviousInsemination.Value).Days > coveringFarrowingIntervalMax)
                                            {
                                                // An exit more than coveringFarrowingIntervalMax
                                                // days after the latest insemination settles the
                                                // covering as not fertilizing, unless one of the two
                                                // tests above already matched. Example with a
                                                // maximum of 120: covering on day 0 and output on
                                                // day 130 gives 130 > 120.
                                                coveringFertilizing = true;
                                                fertilizedCovering = false;
                                            }
                                            else if (outputPregnancyState == PregnancyState.Full || (outputPregnancyState == PregnancyState.Unknown && ((previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyPositive) || ((previousKind == BreedingEventKind.Covering || (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyDoubtful)) && dateOutput.Value.Subtract(datePreviousInsemination.Value).Days >= numberOfDaysToSowConsideredPregnantMin))))
                                            {
                                                // Fertilizing when the sow left full; or left with
                                                // an unknown state after a positive scan; or left
                                                // with an unknown state after a covering or doubtful
                                                // scan at least
                                                // numberOfDaysToSowConsideredPregnantMin days before
                                                // output. Example with 30: covering on day 0 and
                                                // output on day 40 with an unknown state settles it
                                                // as fertilizing. Output on day 20 falls through
                                                // and, with no negative scan, stays unsettled.
                                                coveringFertilizing = true;
                                                fertilizedCovering = true;
                                            }
                                            else if (outputPregnancyState == PregnancyState.Empty || (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyNegative))
                                            {
                                                // Not fertilizing when the sow left empty, or when
                                                // the last scan was negative and no earlier test
                                                // matched.
                                                coveringFertilizing = true;
                                                fertilizedCovering = false;
                                            }

                                            //Fertilizing covering
                                            if (coveringFertilizing)
                                            {
                                                // Adds one only for a covering settled as
                                                // fertilizing. A covering settled as not fertilizing
                                                // adds nothing here, but still counts as settled for
                                                // the qualified total.
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering ? 1 : 0);
                                                if (parityCounters)
                                                    sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering ? 1 : 0);
                                            }

                                            // A fertilizing covering found at exit gets the same
                                            // interval counters a farrowing would: entry to
                                            // insemination for parity 1, and end of the previous
                                            // parity to insemination when the parities are
                                            // consecutive.
                                            if (fertilizedCovering)
                                            {
                                                //Intervals of covering after Entry (only for parity = 1)
                                                if (previousParity == 1 && datePreviousInsemination >= (dateEntry ?? DateTime.MaxValue))
                                                {
                                                    // The lifted comparison is false when the
                                                    // insemination is null, and a missing entry becomes
                                                    // DateTime.MaxValue, so only inseminations on or
                                                    // after a known entry date count. Example: entry on
                                                    // day 10 and fertilizing covering on day 52 add 42
                                                    // days.
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber.GetValueOrDefault() + 1;
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateEntry.Value).Days;
                                                }

                                                // Example: parity 2 weaned on day 300, so
                                                // lastEndedParity is 2; the fertilizing covering of
                                                // parity 3 on day 306 adds 1 to IntervalISSFNumber
                                                // and 6 to IntervalISSFSum. A lastEndedParity of 0
                                                // means no parity has ended in this stay.
                                                if (lastEndedParity > 0 && lastEndedParity == previousParity - 1)
                                                {
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber.GetValueOrDefault() + 1;
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                                    if (parityCounters)
                                                    {
                                                        sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber.GetValueOrDefault() + 1;
                                                        sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                                    }
                                                }
                                            }
                                        }
                                        //Sow still present
                                        else
                                        {
                                            // No output in the stay, so the last event decides. A
                                            // negative scan settles the covering as not
                                            // fertilizing.
                                            if (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyNegative)
                                            {
                                                coveringFertilizing = true;
                                                fertilizedCovering = false;
                                            }
                                            // A positive scan settles the covering as fertilizing.
                                            // With no farrowing after it, pregnancy days are
                                            // booked up to the scan date, and production time is
                                            // extended to that date.
                                            if (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyPositive)
                                            {
                                                coveringFertilizing = true;
                                                fertilizedCovering = true;
                                                if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                                                {
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                    if (parityCounters)
                                                        sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                }
                                                //Duration
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                                if (parityCounters)
                                                    sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                                // Production time reaches the scan date.
                                                datePreviousReposition = datePreviousPosition;
                                            }
                                            // A covering or doubtful scan as the last event counts
                                            // as fertilizing once dateToDay is at least
                                            // numberOfDaysToSowConsideredPregnantMin days after
                                            // the insemination. dateToDay is used even when this
                                            // runs at a unit change inside the loop. Example with
                                            // 28: an insemination 40 days before dateToDay
                                            // qualifies; one 10 days before does not and stays
                                            // unsettled.
                                            if ((previousKind == BreedingEventKind.Covering || (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyDoubtful)) && dateToDay.Subtract(datePreviousInsemination.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                                            {
                                                coveringFertilizing = true;
                                                fertilizedCovering = true;
                                                // Pregnancy days here run to the later of the last
                                                // event date and entry, not to dateToDay, starting
                                                // from the latest of insemination, entry and last
                                                // weaning.
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition.Value, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                                if (parityCounters)
                                                    sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition.Value, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                                // Production time is extended to the same end date.
                                                datePreviousReposition = PODateHelper.Max(datePreviousPosition.Value, dateEntry ?? DateTime.MinValue);
                                            }

                                            //Fertilizing covering
                                            if (coveringFertilizing)
                                            {
                                                // Only the positive-scan case and the dated covering
                                                // or doubtful-scan case arrive here with
                                                // fertilizedCovering set, so only they add one.
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering ? 1 : 0);
                                                if (parityCounters)
                                                    sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering ? 1 : 0);
                                            }

                                            // The same entry and previous-parity interval counters
                                            // as for an exit, here for a covering judged on a sow
                                            // whose stay ended without an output record.
                                            if (fertilizedCovering)
                                            {
                                                //Intervals of covering after Entry (only for parity = 1)
                                                if (previousParity == 1 && datePreviousInsemination >= (dateEntry ?? DateTime.MaxValue))
                                                {
                                                    // Parity 1 only, and only for an insemination on or
                                                    // after the stay's entry date.
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber.GetValueOrDefault() + 1;
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateEntry.Value).Days;
                                                }

                                                // Requires consecutive parities. A covering in a
                                                // stay without an earlier weaning or an abortion
                                                // that ended the parity adds nothing here.
                                                if (lastEndedParity > 0 && lastEndedParity == previousParity - 1)
                                                {
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber.GetValueOrDefault() + 1;
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                                    if (parityCounters)
                                                    {
                                                        sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber.GetValueOrDefault() + 1;
                                                        sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                                    }
                                                }
                                            }
                                        }

                                        // Coverings of the closing parity that count as qualified:
                                        // all of them when the last outcome is settled, one fewer
                                        // when it is not. Example: 3 coverings, the last one 5
                                        // days before the move with a 28-day threshold, so it is
                                        // unsettled and 3 - 1 = 2 are added. A heat after the
                                        // coverings would settle the outcome and add 3.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.QualifiedCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.QualifiedCoveringNumber.GetValueOrDefault() + pceb - (coveringFertilizing ? 0 : 1);
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.QualifiedCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.QualifiedCoveringNumber.GetValueOrDefault() + pceb - (coveringFertilizing ? 0 : 1);
                                    }

                                    // Without an output, open periods up to the last physiological
                                    // event are booked. A heat, a covering, or a scan other than
                                    // positive leaves the sow waiting or not yet confirmed. A
                                    // positive scan is left out because its days were booked
                                    // above.
                                    if (!dateOutput.HasValue)
                                    {
                                        if (previousKind == BreedingEventKind.Heat || previousKind == BreedingEventKind.Covering || (previousKind == BreedingEventKind.Ultrasonography && previousNature != BreedingEventNature.UltrasonographyPositive))
                                        {
                                            // Heat as the last event in a stay with no covering:
                                            // the days from entry to that heat go to
                                            // PeriodBeforeFirstCoveringDays. This path reads
                                            // dateEntry.Value, so it depends on the stay having an
                                            // entry date.
                                            if (previousKind == BreedingEventKind.Heat && !dateFirstCovering.HasValue)
                                            {
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFirstCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFirstCoveringDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(dateEntry.Value).Days;
                                                if (parityCounters)
                                                    sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFirstCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFirstCoveringDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(dateEntry.Value).Days;
                                            }
                                            else if (fertilizedCovering)
                                            {
                                                // A covering judged fertilizing from dateToDay: its
                                                // days before the fertilizing covering are added
                                                // here, because that branch did not add them.
                                                if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                                                {
                                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                    if (parityCounters)
                                                        sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                }
                                            }
                                            else
                                            {
                                                // Not fertilizing or still unsettled: the days from
                                                // the wait start to the last event, both set no
                                                // earlier than entry, go to
                                                // PeriodWaitingCoveringDays. Example: weaning on day
                                                // 100 and a heat on day 107 as the last event add 7
                                                // days.
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodWaitingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodWaitingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                if (parityCounters)
                                                    sowCareerResultSemiElaboratedCriteriaParity.PeriodWaitingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodWaitingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                            }
                                            // Production time is extended to the last event, or to
                                            // the entry date if that is later.
                                            datePreviousReposition = PODateHelper.Max(datePreviousPosition ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue);
                                        }
                                    }

                                    //Duration
                                    if (dateEntry.HasValue && datePreviousReposition.HasValue)
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodProductionDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodProductionDays.GetValueOrDefault() + datePreviousReposition.Value.Subtract(dateEntry.Value).Days;

                                    // PeriodProductionDays was just increased by
                                    // datePreviousReposition minus dateEntry; this is skipped when
                                    // either date is null. For example, entry on day 0 and a last
                                    // accounted date of day 180 add 180. The stay-scoped state is
                                    // now cleared. The unit and breeder ids stay until this event
                                    // replaces them after the switch.
                                    dateEntry = null;
                                    dateFirstCovering = null;
                                    dateLastWeaning = null;
                                    lastEndedParity = 0;
                                    dateLastEndedParity = null;
                                    datePreviousReposition = null;
                                    dateLastCovering = null;
                                    datePreviousPosition = null;
                                    previousKind = null;
                                    previousNature = null;
                                    previousParity = 0;
                                    isFirstParity = false;
                                    dateLastFarrowing = null;
                                    lastFarrowingParity = 0;
                                    dateOutput = null;
                                    outputPregnancyState = null;
                                }
                                else if (pceb > 0)
                                {
                                    // Parity rise inside the same stay: all coverings of the
                                    // ending parity are added as qualified without judging the
                                    // last one, and no periods are booked. Stay-scoped dates such
                                    // as dateLastCovering, dateLastWeaning and lastEndedParity
                                    // carry over, so the new parity's intervals can be measured
                                    // from them.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.QualifiedCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.QualifiedCoveringNumber.GetValueOrDefault() + pceb;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.QualifiedCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.QualifiedCoveringNumber.GetValueOrDefault() + pceb;
                                }

                                //Counters reset
                                pceb = 0;
                                // Parity-scoped values are cleared at both parity and stay
                                // changes, so coverings, inseminations and litter figures do not
                                // leak into the next parity.
                                datePreviousInsemination = null;
                                dateLastLactation = null;
                                livebornNumber = 0;
                                stillbornNumber = null;
                                adoptedNumber = 0;
                                removedNumber = 0;
                                partialWeanedNumber = 0;
                                partialWeaningAge = 0;
                                partialWeanedTotalWeight = null;

                                //Breeding criteria
                                if (!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId) || !GuidHelper.IsEqual(previousBreederId, sowCareerResultBreedingEvent.BreederId))
                                {
                                    // New stay: a fresh criterion is appended first, so in the
                                    // output list the stay criterion comes before its parity
                                    // criteria.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent = new SowCareerResultSemiElaboratedCriterion();
                                    sowCareerResultSemiElaboratedCriteria.Add(sowCareerResultSemiElaboratedCriteriaBreedingEvent);

                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId;
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.BreederId = sowCareerResultBreedingEvent.BreederId;
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.AdditionalNo = sowCareerResultBreedingEvent.AdditionalNo;

                                    // Parity 0 marks the stay-level criterion; parity criteria
                                    // carry the event's parity.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.Parity = 0;
                                    if (parityCounters)
                                    {
                                        // A stay opened by Entry gets no parity criterion yet.
                                        // Because Entry leaves previousParity at 0, the next kept
                                        // event with a positive parity opens one through the
                                        // parity branch. Until then the parity criterion is null,
                                        // which the Output case checks for.
                                        if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Entry)
                                            sowCareerResultSemiElaboratedCriteriaParity = null;
                                        else
                                        {
                                            // A stay opened by any other event, as when the
                                            // history starts mid-career, opens its parity
                                            // criterion straight away with this event's parity.
                                            sowCareerResultSemiElaboratedCriteriaParity = new SowCareerResultSemiElaboratedCriterion();
                                            sowCareerResultSemiElaboratedCriteria.Add(sowCareerResultSemiElaboratedCriteriaParity);

                                            sowCareerResultSemiElaboratedCriteriaParity.ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId;
                                            sowCareerResultSemiElaboratedCriteriaParity.BreederId = sowCareerResultBreedingEvent.BreederId;
                                            sowCareerResultSemiElaboratedCriteriaParity.AdditionalNo = sowCareerResultBreedingEvent.AdditionalNo;

                                            sowCareerResultSemiElaboratedCriteriaParity.Parity = sowCareerResultBreedingEvent.Parity;
                                        }
                                    }
                                }
                                else
                                {
                                    if (parityCounters)
                                    {
                                        // Parity rise within the stay: a new parity criterion is
                                        // opened with the same unit, breeder and AdditionalNo as
                                        // this event.
                                        sowCareerResultSemiElaboratedCriteriaParity = new SowCareerResultSemiElaboratedCriterion();
                                        sowCareerResultSemiElaboratedCriteria.Add(sowCareerResultSemiElaboratedCriteriaParity);

                                        sowCareerResultSemiElaboratedCriteriaParity.ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId;
                                        sowCareerResultSemiElaboratedCriteriaParity.BreederId = sowCareerResultBreedingEvent.BreederId;
                                        sowCareerResultSemiElaboratedCriteriaParity.AdditionalNo = sowCareerResultBreedingEvent.AdditionalNo;

                                        sowCareerResultSemiElaboratedCriteriaParity.Parity = sowCareerResultBreedingEvent.Parity;
                                    }
                                }
                            }

                            // Rewritten on every kept event, so the stay criterion keeps the age
                            // from its last one. For an Output this is the age at the output date;
                            // otherwise it is the age at dateToDay. Example: born on day 0 with
                            // dateToDay on day 400 gives 400. BirthDate is read with .Value, so it
                            // is expected on every kept event.
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.BreederAgeDays = sowCareerResultBreedingEvent.Kind != BreedingEventKind.Output ? dateToDay.Subtract(sowCareerResultBreedingEvent.BirthDate.Value).Days : sowCareerResultBreedingEvent.EventDate.Subtract(sowCareerResultBreedingEvent.BirthDate.Value).Days;

                            // Kinds without a case here, such as Heat and Ultrasonography, only
                            // update the previous-event state below, which the closing steps then
                            // read.
                            switch (sowCareerResultBreedingEvent.Kind)
                            {
                                case BreedingEventKind.Entry:
                                    // Start of the stay for production days, and the lower limit
                                    // used in most period calculations. A second entry in the same
                                    // stay replaces it.
                                    dateEntry = sowCareerResultBreedingEvent.EventDate;
                                    break;
                                case BreedingEventKind.Covering:
                                    // CoveringNumber counts every covering, qualified or not.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.CoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.CoveringNumber.GetValueOrDefault() + 1;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.CoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.CoveringNumber.GetValueOrDefault() + 1;

                                    pceb++;
                                    // First covering of the stay. It is kept for the first-parity
                                    // flag and for the first-covering-to-farrowing and
                                    // first-covering-to-weaning intervals, and the days from entry
                                    // to it are booked.
                                    if (dateFirstCovering == null)
                                    {
                                        isFirstParity = sowCareerResultBreedingEvent.Parity == 1;
                                        dateFirstCovering = sowCareerResultBreedingEvent.EventDate;
                                        // Compared by date only, so a covering on the entry day
                                        // adds nothing and leaves production time where it was.
                                        // Example: entry on day 10 and first covering on day 40
                                        // add 30 days and move production time to day 40.
                                        if (dateEntry != null && DateHelper.IsLessThan(dateEntry, dateFirstCovering, DateComparisonType.DateOnly))
                                        {
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFirstCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFirstCoveringDays.GetValueOrDefault() + dateFirstCovering.Value.Subtract(dateEntry.Value).Days;
                                            if (parityCounters)
                                                sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFirstCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFirstCoveringDays.GetValueOrDefault() + dateFirstCovering.Value.Subtract(dateEntry.Value).Days;
                                            datePreviousReposition = dateFirstCovering;
                                        }
                                    }
                                    //First covering of the parity
                                    if (pceb == 1)
                                    {
                                        // pceb was just incremented, so 1 means the first covering
                                        // of this parity; each parity with coverings is counted
                                        // once.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.ParityWithCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.ParityWithCoveringNumber.GetValueOrDefault() + 1;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.ParityWithCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.ParityWithCoveringNumber.GetValueOrDefault() + 1;

                                        // Parity 1 only. Adds the age at first covering from
                                        // BirthDate, and the entry-to-first-covering interval when
                                        // the entry date is known. Example: born on day 0 and
                                        // covered on day 230 adds 230 to FirstCoveringAgeSum.
                                        if (sowCareerResultBreedingEvent.Parity == 1)
                                        {
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstCoveringAgeNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstCoveringAgeNumber.GetValueOrDefault() + 1;
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstCoveringAgeSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstCoveringAgeSum.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(sowCareerResultBreedingEvent.BirthDate.Value).Days;

                                            if (dateEntry.HasValue)
                                            {
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFirstCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFirstCoveringNumber.GetValueOrDefault() + 1;
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFirstCoveringSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFirstCoveringSum.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(dateEntry.Value).Days;
                                            }
                                        }

                                        // Interval from the previous parity's end to this parity's
                                        // first covering, for consecutive parities only. Example:
                                        // parity 2 weaned on day 300 and the first covering of
                                        // parity 3 on day 305 adds 5. Had the history jumped to
                                        // parity 4, nothing would be added.
                                        if (lastEndedParity > 0 && lastEndedParity == sowCareerResultBreedingEvent.Parity - 1)
                                        {
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISS1Number = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISS1Number.GetValueOrDefault() + 1;
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISS1Sum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISS1Sum.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(dateLastEndedParity.Value).Days;
                                            if (parityCounters)
                                            {
                                                sowCareerResultSemiElaboratedCriteriaParity.IntervalISS1Number = sowCareerResultSemiElaboratedCriteriaParity.IntervalISS1Number.GetValueOrDefault() + 1;
                                                sowCareerResultSemiElaboratedCriteriaParity.IntervalISS1Sum = sowCareerResultSemiElaboratedCriteriaParity.IntervalISS1Sum.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(dateLastEndedParity.Value).Days;
                                            }
                                        }
                                    }

                                    // A covering sets the wait start only when none exists yet in
                                    // the stay and the covering is on or after a known entry date.
                                    // A later covering does not move it, so the wait runs from
                                    // this first covering, or from the latest weaning or late
                                    // abortion, up to the last insemination.
                                    if (sowCareerResultBreedingEvent.EventDate >= (dateEntry ?? DateTime.MaxValue) && dateLastCovering == null)
                                        dateLastCovering = sowCareerResultBreedingEvent.EventDate;

                                    // The latest covering of the parity; later steps treat it as
                                    // the insemination whose outcome is pending.
                                    datePreviousInsemination = sowCareerResultBreedingEvent.EventDate;
                                    break;

                                //Abortion
                                case BreedingEventKind.Abortion:
                                    // An abortion settles the pending covering as fertilizing.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber.GetValueOrDefault() + 1;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber.GetValueOrDefault() + 1;

                                    // The abortion's position and identity are kept so they can be
                                    // compared with the next event in the list. That event is read
                                    // directly from the list, so it may be one the loop itself
                                    // skips, such as a male or transfer event.
                                    lastWeaningProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId;
                                    lastWeaningBreederId = sowCareerResultBreedingEvent.BreederId;
                                    lastWeaningParity = sowCareerResultBreedingEvent.Parity;
                                    lastWeaningSowIndex = breedingEventIndex;

                                    SowCareerResultBreedingEvent nextBreedingEvent = null;
                                    // The last event in the list has no successor, so both flags
                                    // are false and only the interval decides.
                                    if (lastWeaningSowIndex < sowCareerResultBreedingEvents.Count - 1)
                                        nextBreedingEvent = sowCareerResultBreedingEvents[lastWeaningSowIndex + 1];

                                    // When the next event stays in the same parity as a heat or
                                    // covering, the abortion does not end the parity: no
                                    // late-abortion counters are added and lastEndedParity is left
                                    // unchanged.
                                    isSamePU = nextBreedingEvent != null && GuidHelper.IsEqual(nextBreedingEvent.ProductionUnitId, lastWeaningProductionUnitId) && GuidHelper.IsEqual(nextBreedingEvent.BreederId, lastWeaningBreederId) && nextBreedingEvent.Parity == lastWeaningParity && (nextBreedingEvent.Kind == BreedingEventKind.Heat || nextBreedingEvent.Kind == BreedingEventKind.Covering);
                                    // When the next event starts the following parity in the same
                                    // unit and breeder, or is an adoptive weaning, the abortion is
                                    // treated as late even if the interval is short.
                                    isNextParity = nextBreedingEvent != null && GuidHelper.IsEqual(nextBreedingEvent.ProductionUnitId, lastWeaningProductionUnitId) && GuidHelper.IsEqual(nextBreedingEvent.BreederId, lastWeaningBreederId) && (nextBreedingEvent.Parity == lastWeaningParity + 1 || (nextBreedingEvent.Kind == BreedingEventKind.Weaning && nextBreedingEvent.Nature == BreedingEventNature.WeaningAdoptif));

                                    //Late abortion
                                    if (!isSamePU)
                                    {
                                        // The abortion is late when it is not followed by heat or
                                        // covering in the same parity, and either came at least
                                        // coveringAbortionNewParityIntervalMin days after the
                                        // latest insemination or is followed by the next parity.
                                        // Example with 35: covering on day 0 and abortion on day
                                        // 50 is late. An abortion on day 20 followed by parity + 1
                                        // is late. An abortion on day 20 followed by a covering in
                                        // the same parity is not late.
                                        // datePreviousInsemination.Value is read, so a covering is
                                        // expected earlier in the parity.
                                        if (sowCareerResultBreedingEvent.EventDate.Subtract(datePreviousInsemination.Value).Days >= coveringAbortionNewParityIntervalMin || isNextParity)
                                        {
                                            // A late abortion closes the parity much as a
                                            // farrowing does. It adds the entry and
                                            // previous-parity intervals, the TMB covering and
                                            // parity counts, and the waiting and abortion
                                            // pregnancy periods.
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.LateAbortionParityNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.LateAbortionParityNumber.GetValueOrDefault() + 1;
                                            if (parityCounters)
                                                sowCareerResultSemiElaboratedCriteriaParity.LateAbortionParityNumber = sowCareerResultSemiElaboratedCriteriaParity.LateAbortionParityNumber.GetValueOrDefault() + 1;

                                            if (sowCareerResultBreedingEvent.Parity == 1 && datePreviousInsemination >= (dateEntry ?? DateTime.MaxValue))
                                            {
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber.GetValueOrDefault() + 1;
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateEntry.Value).Days;
                                            }

                                            if (lastEndedParity > 0 && lastEndedParity == sowCareerResultBreedingEvent.Parity - 1)
                                            {
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber.GetValueOrDefault() + 1;
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                                if (parityCounters)
                                                {
                                                    sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber.GetValueOrDefault() + 1;
                                                    sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                                }
                                            }

                                            // All coverings of the ending parity are added, as at
                                            // a farrowing.
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.CoveringTMBNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.CoveringTMBNumber.GetValueOrDefault() + pceb;
                                            if (parityCounters)
                                                sowCareerResultSemiElaboratedCriteriaParity.CoveringTMBNumber = sowCareerResultSemiElaboratedCriteriaParity.CoveringTMBNumber.GetValueOrDefault() + pceb;

                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.ParityTMBNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.ParityTMBNumber.GetValueOrDefault() + 1;
                                            if (parityCounters)
                                                sowCareerResultSemiElaboratedCriteriaParity.ParityTMBNumber = sowCareerResultSemiElaboratedCriteriaParity.ParityTMBNumber.GetValueOrDefault() + 1;

                                            if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                                            {
                                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                                if (parityCounters)
                                                    sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                            }

                                            // Days from the latest of insemination, entry and last
                                            // weaning to the abortion.
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodAbortionPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodAbortionPregnancyDays.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                            if (parityCounters)
                                                sowCareerResultSemiElaboratedCriteriaParity.PeriodAbortionPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodAbortionPregnancyDays.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;

                                            // Production time reaches the abortion, and the wait
                                            // for the next fertilizing covering starts here.
                                            datePreviousReposition = sowCareerResultBreedingEvent.EventDate;
                                            dateLastCovering = sowCareerResultBreedingEvent.EventDate;
                                        }
                                    }

                                    // Set for every abortion, so an adoptive weaning after it
                                    // measures its lactation days from the abortion date.
                                    dateLastLactation = sowCareerResultBreedingEvent.EventDate;
                                    // Unless the same parity continues with a heat or covering,
                                    // the abortion ends the parity and becomes the start for the
                                    // next parity's covering intervals.
                                    if (!isSamePU)
                                    {
                                        lastEndedParity = sowCareerResultBreedingEvent.Parity;
                                        dateLastEndedParity = sowCareerResultBreedingEvent.EventDate;
                                    }
                                    break;

                                //Farrowing
                                case BreedingEventKind.Farrowing:
                                    // The event is expected to be a
                                    // SowCareerResultBreedingFarrowing carrying litter data; `as`
                                    // returns null for any other type.
                                    SowCareerResultBreedingFarrowing sowCareerResultBreedingEventFarrowing = sowCareerResultBreedingEvent as SowCareerResultBreedingFarrowing;

                                    // A farrowing settles the pending covering as fertilizing and
                                    // closes the parity.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber.GetValueOrDefault() + 1;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber.GetValueOrDefault() + 1;

                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingParityNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingParityNumber.GetValueOrDefault() + 1;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.FarrowingParityNumber = sowCareerResultSemiElaboratedCriteriaParity.FarrowingParityNumber.GetValueOrDefault() + 1;

                                    //First farrowing
                                    if (sowCareerResultBreedingEventFarrowing.Parity == 1)
                                    {
                                        // Parity 1 entry-to-fertilizing-covering interval, counted
                                        // only when the latest insemination is on or after a known
                                        // entry date.
                                        if (datePreviousInsemination >= (dateEntry ?? DateTime.MaxValue))
                                        {
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber.GetValueOrDefault() + 1;
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateEntry.Value).Days;
                                        }
                                    }
                                    // Interval from the previous parity's end to this parity's
                                    // fertilizing insemination, for consecutive parities. It reads
                                    // datePreviousInsemination.Value, so a covering must come
                                    // before the farrowing in the parity.
                                    if (lastEndedParity > 0 && lastEndedParity == sowCareerResultBreedingEventFarrowing.Parity - 1)
                                    {
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber.GetValueOrDefault() + 1;
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                        if (parityCounters)
                                        {
                                            sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber.GetValueOrDefault() + 1;
                                            sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                                        }
                                    }

                                    // Counts every covering of the parity that ends in this
                                    // farrowing; ParityTMBNumber below counts the parity once.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.CoveringTMBNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.CoveringTMBNumber.GetValueOrDefault() + pceb;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.CoveringTMBNumber = sowCareerResultSemiElaboratedCriteriaParity.CoveringTMBNumber.GetValueOrDefault() + pceb;

                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.ParityTMBNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.ParityTMBNumber.GetValueOrDefault() + 1;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.ParityTMBNumber = sowCareerResultSemiElaboratedCriteriaParity.ParityTMBNumber.GetValueOrDefault() + 1;

                                    // Only the first farrowing after a parity-1 first covering in
                                    // this stay counts. The flag is then cleared, so it is counted
                                    // once.
                                    if (isFirstParity == true)
                                    {
                                        isFirstParity = false;
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstFarrowingAgeNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstFarrowingAgeNumber.GetValueOrDefault() + 1;
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstFarrowingAgeSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FirstFarrowingAgeSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(sowCareerResultBreedingEventFarrowing.BirthDate.Value).Days;
                                    }

                                    if (parityCounters)
                                    {
                                        // Parity criteria record the sow's age at every farrowing,
                                        // not just the first.
                                        sowCareerResultSemiElaboratedCriteriaParity.FarrowingAgeNumber = sowCareerResultSemiElaboratedCriteriaParity.FarrowingAgeNumber.GetValueOrDefault() + 1;
                                        sowCareerResultSemiElaboratedCriteriaParity.FarrowingAgeSum = sowCareerResultSemiElaboratedCriteriaParity.FarrowingAgeSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(sowCareerResultBreedingEventFarrowing.BirthDate.Value).Days;
                                    }

                                    // Pregnancy duration from the latest insemination. Example:
                                    // covered on day 0 and farrowed on day 115 adds 115 to the sum
                                    // and 1 to the count.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PregnancyDurationNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PregnancyDurationNumber.GetValueOrDefault() + 1;
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PregnancyDurationSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PregnancyDurationSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(datePreviousInsemination.Value).Days;
                                    if (parityCounters)
                                    {
                                        sowCareerResultSemiElaboratedCriteriaParity.PregnancyDurationNumber = sowCareerResultSemiElaboratedCriteriaParity.PregnancyDurationNumber.GetValueOrDefault() + 1;
                                        sowCareerResultSemiElaboratedCriteriaParity.PregnancyDurationSum = sowCareerResultSemiElaboratedCriteriaParity.PregnancyDurationSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(datePreviousInsemination.Value).Days;
                                    }

                                    // Farrowing-to-farrowing interval, only when an earlier
                                    // farrowing exists in the same stay, because
                                    // lastFarrowingParity is reset at a stay change. Example:
                                    // farrowings on days 115 and 265 add 150.
                                    if (lastFarrowingParity > 0)
                                    {
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalIMBNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalIMBNumber.GetValueOrDefault() + 1;
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalIMBSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalIMBSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(dateLastFarrowing.Value).Days;
                                        if (parityCounters)
                                        {
                                            sowCareerResultSemiElaboratedCriteriaParity.IntervalIMBNumber = sowCareerResultSemiElaboratedCriteriaParity.IntervalIMBNumber.GetValueOrDefault() + 1;
                                            sowCareerResultSemiElaboratedCriteriaParity.IntervalIMBSum = sowCareerResultSemiElaboratedCriteriaParity.IntervalIMBSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(dateLastFarrowing.Value).Days;
                                        }
                                    }

                                    //Counters
                                    livebornNumber = sowCareerResultBreedingEventFarrowing.LivebornNumber;
                                    // Kept for the standard weaning of this parity;
                                    // stillbornNumber stays nullable, as the farrowing gives it.
                                    stillbornNumber = sowCareerResultBreedingEventFarrowing.StillbornNumber;
                                    adoptedNumber = sowCareerResultBreedingEventFarrowing.AdoptedNumber;
                                    removedNumber = sowCareerResultBreedingEventFarrowing.RemovedNumber;

                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornNumber.GetValueOrDefault() + livebornNumber;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.LiveBornNumber = sowCareerResultSemiElaboratedCriteriaParity.LiveBornNumber.GetValueOrDefault() + livebornNumber;

                                    //Live born weight
                                    if (sowCareerResultBreedingEventFarrowing.LivebornTotalWeight.HasValue)
                                    {
                                        // Only litters with a total weight add their live born to
                                        // LiveBornWithWeightNumber, so that count matches the
                                        // piglets included in LiveBornWeightSum.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornWithWeightNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornWithWeightNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.LiveBornWithWeightNumber = sowCareerResultSemiElaboratedCriteriaParity.LiveBornWithWeightNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornWeightSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornWeightSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornTotalWeight.Value;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.LiveBornWeightSum = sowCareerResultSemiElaboratedCriteriaParity.LiveBornWeightSum.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornTotalWeight.Value;
                                    }

                                    //Number of litters with males
                                    if (sowCareerResultBreedingEventFarrowing.MaleLivebornNumber.HasValue)
                                    {
                                        // Litters with a recorded male count are counted
                                        // separately, and females are derived from them. Example:
                                        // 12 live born with 5 males gives 7 females.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingWithMaleLiveBornNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingWithMaleLiveBornNumber.GetValueOrDefault() + 1;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.FarrowingWithMaleLiveBornNumber = sowCareerResultSemiElaboratedCriteriaParity.FarrowingWithMaleLiveBornNumber.GetValueOrDefault() + 1;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.MaleLiveBornNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.MaleLiveBornNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.MaleLivebornNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.MaleLiveBornNumber = sowCareerResultSemiElaboratedCriteriaParity.MaleLiveBornNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.MaleLivebornNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FemaleLiveBornNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FemaleLiveBornNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornNumber - sowCareerResultBreedingEventFarrowing.MaleLivebornNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.FemaleLiveBornNumber = sowCareerResultSemiElaboratedCriteriaParity.FemaleLiveBornNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornNumber - sowCareerResultBreedingEventFarrowing.MaleLivebornNumber;
                                    }

                                    //Stillborn
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.StillBornNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.StillBornNumber.GetValueOrDefault() + stillbornNumber;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.StillBornNumber = sowCareerResultSemiElaboratedCriteriaParity.StillBornNumber.GetValueOrDefault() + stillbornNumber;

                                    //Mummified
                                    if (sowCareerResultBreedingEventFarrowing.MummifiedNumber.HasValue)
                                    {
                                        // Litters with a recorded mummified count are counted
                                        // apart from those without one.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingWithMummifiedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingWithMummifiedNumber.GetValueOrDefault() + 1;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.FarrowingWithMummifiedNumber = sowCareerResultSemiElaboratedCriteriaParity.FarrowingWithMummifiedNumber.GetValueOrDefault() + 1;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.MummifiedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.MummifiedNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.MummifiedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.MummifiedNumber = sowCareerResultSemiElaboratedCriteriaParity.MummifiedNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.MummifiedNumber;
                                    }

                                    //Number of litters with kept piglets
                                    if (sowCareerResultBreedingEventFarrowing.KeptNumber.HasValue)
                                    {
                                        // When a kept count is recorded, the potential kept is
                                        // live born plus adopted minus removed. Example: 12 + 2 -
                                        // 1 = 13, set against the recorded kept number.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingWithKeptNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FarrowingWithKeptNumber.GetValueOrDefault() + 1;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.FarrowingWithKeptNumber = sowCareerResultSemiElaboratedCriteriaParity.FarrowingWithKeptNumber.GetValueOrDefault() + 1;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PotentialKeptNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PotentialKeptNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornNumber + sowCareerResultBreedingEventFarrowing.AdoptedNumber - sowCareerResultBreedingEventFarrowing.RemovedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.PotentialKeptNumber = sowCareerResultSemiElaboratedCriteriaParity.PotentialKeptNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.LivebornNumber + sowCareerResultBreedingEventFarrowing.AdoptedNumber - sowCareerResultBreedingEventFarrowing.RemovedNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.KeptNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.KeptNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.KeptNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.KeptNumber = sowCareerResultSemiElaboratedCriteriaParity.KeptNumber.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.KeptNumber;
                                    }

                                    // Running totals on the stay criterion. The
                                    // first-covering-to-farrowing interval is overwritten each
                                    // time, so it ends up measured from the stay's first covering
                                    // to its latest farrowing; it reads dateFirstCovering.Value.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornCareerNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornCareerNumber, 0) + sowCareerResultBreedingEventFarrowing.LivebornNumber;
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.StillBornCareerNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.StillBornCareerNumber, 0) + sowCareerResultBreedingEventFarrowing.StillbornNumber;
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalFirstCoveringLastFarrowingDays = sowCareerResultBreedingEventFarrowing.EventDate.Subtract(dateFirstCovering.Value).Days;

                                    if (parityCounters)
                                    {
                                        // The parity criterion receives a copy of the stay's
                                        // running totals at this farrowing, not sums for that
                                        // parity alone.
                                        sowCareerResultSemiElaboratedCriteriaParity.LiveBornCareerNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.LiveBornCareerNumber;
                                        sowCareerResultSemiElaboratedCriteriaParity.StillBornCareerNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.StillBornCareerNumber;
                                        sowCareerResultSemiElaboratedCriteriaParity.IntervalFirstCoveringLastFarrowingDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalFirstCoveringLastFarrowingDays;
                                    }

                                    // Days before the fertilizing covering, computed as at a late
                                    // abortion.
                                    if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                                    {
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                    }

                                    // Pregnancy period for the farrowing, counted from the latest
                                    // of insemination, entry and last weaning.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays.GetValueOrDefault() + sowCareerResultBreedingEventFarrowing.EventDate.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;

                                    // Production time and the lactation span start at the
                                    // farrowing; later weaning ages and the next
                                    // farrowing-to-farrowing interval are measured from it.
                                    datePreviousReposition = sowCareerResultBreedingEventFarrowing.EventDate;
                                    dateLastLactation = sowCareerResultBreedingEventFarrowing.EventDate;
                                    dateLastFarrowing = sowCareerResultBreedingEventFarrowing.EventDate;
                                    lastFarrowingParity = sowCareerResultBreedingEventFarrowing.Parity;
                                    break;

                                //Weaning
                                case BreedingEventKind.Weaning:
                                    //Partial weaning
                                    if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningPartial)
                                    {
                                        // Partial weaning: its count, its age since the latest
                                        // farrowing and its weight (with null taken as 0) are held
                                        // for the standard weaning. dateLastFarrowing.Value is
                                        // read, so a farrowing must exist in the stay.
                                        SowCareerResultBreedingWeaning sowCareerResultBreedingEventPartialWeaning = sowCareerResultBreedingEvent as SowCareerResultBreedingWeaning;
                                        partialWeanedNumber = sowCareerResultBreedingEventPartialWeaning.WeanedByNumber;
                                        partialWeaningAge = sowCareerResultBreedingEventPartialWeaning.EventDate.Subtract(dateLastFarrowing.Value).Days;
                                        partialWeanedTotalWeight = PONumericHelper.Nvl(sowCareerResultBreedingEventPartialWeaning.WeanedTotalWeight, 0m);
                                    }
                                    else if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningStandard)
                                    {
                                        // The standard weaning closes the litter; the event is
                                        // expected to be a SowCareerResultBreedingWeaning.
                                        SowCareerResultBreedingWeaning sowCareerResultBreedingEventWeaning = sowCareerResultBreedingEvent as SowCareerResultBreedingWeaning;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningParityNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningParityNumber.GetValueOrDefault() + 1;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.WeaningParityNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningParityNumber.GetValueOrDefault() + 1;

                                        // These litter figures were stored at this parity's
                                        // farrowing. They are zero, and stillborn is null, if no
                                        // farrowing occurred since the last parity or stay change.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningLiveBornNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningLiveBornNumber.GetValueOrDefault() + livebornNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.WeaningLiveBornNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningLiveBornNumber.GetValueOrDefault() + livebornNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningStillBornNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningStillBornNumber.GetValueOrDefault() + stillbornNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.WeaningStillBornNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningStillBornNumber.GetValueOrDefault() + stillbornNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningAdoptedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningAdoptedNumber.GetValueOrDefault() + adoptedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.WeaningAdoptedNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningAdoptedNumber.GetValueOrDefault() + adoptedNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningRemovedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningRemovedNumber.GetValueOrDefault() + removedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.WeaningRemovedNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningRemovedNumber.GetValueOrDefault() + removedNumber;

                                        // Dead before weaning = live born + adopted - removed -
                                        // partially weaned - weaned now. Example: 14 + 2 - 1 - 3 -
                                        // 10 = 2.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningDeadNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningDeadNumber.GetValueOrDefault() + livebornNumber + adoptedNumber - removedNumber - partialWeanedNumber - sowCareerResultBreedingEventWeaning.WeanedByNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.WeaningDeadNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningDeadNumber.GetValueOrDefault() + livebornNumber + adoptedNumber - removedNumber - partialWeanedNumber - sowCareerResultBreedingEventWeaning.WeanedByNumber;

                                        // The weaned total includes the earlier partial weaning.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningWeanedByNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningWeanedByNumber.GetValueOrDefault() + sowCareerResultBreedingEventWeaning.WeanedByNumber + partialWeanedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.WeaningWeanedByNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningWeanedByNumber.GetValueOrDefault() + sowCareerResultBreedingEventWeaning.WeanedByNumber + partialWeanedNumber;

                                        // The AllWeanings counters also take adoptive weanings,
                                        // while the Weaning counters take only standard weanings.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsAdoptedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsAdoptedNumber.GetValueOrDefault() + adoptedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsAdoptedNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsAdoptedNumber.GetValueOrDefault() + adoptedNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsRemovedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsRemovedNumber.GetValueOrDefault() + removedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsRemovedNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsRemovedNumber.GetValueOrDefault() + removedNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsDeadNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsDeadNumber.GetValueOrDefault() + livebornNumber + adoptedNumber - removedNumber - partialWeanedNumber - sowCareerResultBreedingEventWeaning.WeanedByNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsDeadNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsDeadNumber.GetValueOrDefault() + livebornNumber + adoptedNumber - removedNumber - partialWeanedNumber - sowCareerResultBreedingEventWeaning.WeanedByNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByNumber.GetValueOrDefault() + sowCareerResultBreedingEventWeaning.WeanedByNumber + partialWeanedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByNumber.GetValueOrDefault() + sowCareerResultBreedingEventWeaning.WeanedByNumber + partialWeanedNumber;

                                        // Sum of piglet ages at weaning, in days. Example: 10
                                        // weaned 28 days after farrowing plus 3 partially weaned
                                        // at 21 days gives 280 + 63 = 343.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByAgeSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByAgeSum.GetValueOrDefault() + sowCareerResultBreedingEventWeaning.WeanedByNumber * sowCareerResultBreedingEvent.EventDate.Subtract(dateLastFarrowing.Value).Days + partialWeanedNumber * partialWeaningAge;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByAgeSum = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByAgeSum.GetValueOrDefault() + sowCareerResultBreedingEventWeaning.WeanedByNumber * sowCareerResultBreedingEvent.EventDate.Subtract(dateLastFarrowing.Value).Days + partialWeanedNumber * partialWeaningAge;

                                        // Piglets count as weighed only when their weaning's total
                                        // weight is above 0. The nullable partial weight compares
                                        // as false when it is null.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWithWeightNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWithWeightNumber, 0) + (PONumericHelper.Nvl(sowCareerResultBreedingEventWeaning.WeanedTotalWeight, 0m) > 0 ? sowCareerResultBreedingEventWeaning.WeanedByNumber : 0) + (partialWeanedTotalWeight > 0 ? partialWeanedNumber : 0);
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWithWeightNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWithWeightNumber, 0) + (PONumericHelper.Nvl(sowCareerResultBreedingEventWeaning.WeanedTotalWeight, 0m) > 0 ? sowCareerResultBreedingEventWeaning.WeanedByNumber : 0) + (partialWeanedTotalWeight > 0 ? partialWeanedNumber : 0);

                                        // Weight sum, with missing weights taken as 0.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWeightSum = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWeightSum, 0m) + PONumericHelper.Nvl(sowCareerResultBreedingEventWeaning.WeanedTotalWeight, 0m) + partialWeanedTotalWeight.GetValueOrDefault(0m);
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWeightSum = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWeightSum, 0m) + PONumericHelper.Nvl(sowCareerResultBreedingEventWeaning.WeanedTotalWeight, 0m) + partialWeanedTotalWeight.GetValueOrDefault(0m);

                                        // Running weaned total of the stay, and the interval from
                                        // the stay's first covering to this weaning. It reads
                                        // dateFirstCovering.Value, so a covering must exist in the
                                        // stay.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeanedByCareerNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeanedByCareerNumber, 0) + partialWeanedNumber + sowCareerResultBreedingEventWeaning.WeanedByNumber;
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalFirstCoveringLastWeaningDays = sowCareerResultBreedingEventWeaning.EventDate.Subtract(dateFirstCovering.Value).Days;
                                        if (parityCounters)
                                        {
                                            sowCareerResultSemiElaboratedCriteriaParity.WeanedByCareerNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeanedByCareerNumber;
                                            sowCareerResultSemiElaboratedCriteriaParity.IntervalFirstCoveringLastWeaningDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalFirstCoveringLastWeaningDays;
                                        }
                                        // Parity of the latest standard weaning in the stay.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.LastWeanedLitterParity = sowCareerResultBreedingEventWeaning.Parity;
                                    }
                                    //Adoptive Weaning
                                    else if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningAdoptif)
                                    {
                                        // Adoptive weaning of a foster litter; the event is
                                        // expected to be a SowCareerResultBreedingAdoptiveWeaning.
                                        SowCareerResultBreedingAdoptiveWeaning sowCareerResultBreedingAdoptiveWeaning = sowCareerResultBreedingEvent as SowCareerResultBreedingAdoptiveWeaning;

                                        // After an abortion, the adoptive weaning also counts as a
                                        // weaning parity; otherwise it adds only to the
                                        // AllWeanings counters. previousKind still holds the event
                                        // before this weaning.
                                        if (previousKind == BreedingEventKind.Abortion)
                                        {
                                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningParityNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeaningParityNumber.GetValueOrDefault() + 1;
                                            if (parityCounters)
                                                sowCareerResultSemiElaboratedCriteriaParity.WeaningParityNumber = sowCareerResultSemiElaboratedCriteriaParity.WeaningParityNumber.GetValueOrDefault() + 1;
                                        }

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsAdoptedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsAdoptedNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsAdoptedNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsAdoptedNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsRemovedNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsRemovedNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.RemovedNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsRemovedNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsRemovedNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.RemovedNumber;

                                        // Dead = adopted - removed - weaned. Example: 10 - 1 - 8 =
                                        // 1.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsDeadNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsDeadNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber - sowCareerResultBreedingAdoptiveWeaning.RemovedNumber - sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsDeadNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsDeadNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber - sowCareerResultBreedingAdoptiveWeaning.RemovedNumber - sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByNumber = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByNumber.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;

                                        // The age sum uses the event's average weaning age rather
                                        // than a farrowing date.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByAgeSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByAgeSum.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber * sowCareerResultBreedingAdoptiveWeaning.WeanedAverageAge;
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByAgeSum = sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByAgeSum.GetValueOrDefault() + sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber * sowCareerResultBreedingAdoptiveWeaning.WeanedAverageAge;

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWithWeightNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWithWeightNumber, 0) + (PONumericHelper.Nvl(sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight, 0m) > 0 ? sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber : 0);
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWithWeightNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWithWeightNumber, 0) + (PONumericHelper.Nvl(sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight, 0m) > 0 ? sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber : 0);

                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWeightSum = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.AllWeaningsWeanedByWeightSum, 0m) + PONumericHelper.Nvl(sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight, 0m);
                                        if (parityCounters)
                                            sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWeightSum = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaParity.AllWeaningsWeanedByWeightSum, 0m) + PONumericHelper.Nvl(sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight, 0m);

                                        // Same running weaned total and first-covering interval as
                                        // for the standard weaning.
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeanedByCareerNumber = PONumericHelper.Nvl(sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeanedByCareerNumber, 0) + sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalFirstCoveringLastWeaningDays = sowCareerResultBreedingAdoptiveWeaning.EventDate.Subtract(dateFirstCovering.Value).Days;
                                        if (parityCounters)
                                        {
                                            sowCareerResultSemiElaboratedCriteriaParity.WeanedByCareerNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.WeanedByCareerNumber;
                                            sowCareerResultSemiElaboratedCriteriaParity.IntervalFirstCoveringLastWeaningDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalFirstCoveringLastWeaningDays;
                                        }
                                    }

                                    // Applies to every weaning nature. The days since the
                                    // lactation start are added, and the start moves to this
                                    // weaning, so partial and final weanings together add up to
                                    // farrowing-to-final-weaning. Example: farrowing on day 0,
                                    // partial weaning on day 21 and final weaning on day 28 add
                                    // 21, then 7.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodLactationDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodLactationDays.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(dateLastLactation ?? DateTime.MinValue).Days;
                                    if (parityCounters)
                                        sowCareerResultSemiElaboratedCriteriaParity.PeriodLactationDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodLactationDays.GetValueOrDefault() + sowCareerResultBreedingEvent.EventDate.Subtract(dateLastLactation ?? DateTime.MinValue).Days;

                                    // Every weaning, partial ones included, moves production time
                                    // forward, restarts the wait for the next covering, and ends
                                    // the parity for the next parity's interval counters.
                                    datePreviousReposition = sowCareerResultBreedingEvent.EventDate;
                                    dateLastLactation = sowCareerResultBreedingEvent.EventDate;
                                    dateLastCovering = sowCareerResultBreedingEvent.EventDate;
                                    dateLastWeaning = sowCareerResultBreedingEvent.EventDate;
                                    lastEndedParity = sowCareerResultBreedingEvent.Parity;
                                    dateLastEndedParity = sowCareerResultBreedingEvent.EventDate;
                                    break;

                                //Output
                                case BreedingEventKind.Output:
                                    SowCareerResultBreedingOutput sowCareerResultBreedingEventOutput = sowCareerResultBreedingEvent as SowCareerResultBreedingOutput;
                                    // Days from the wait start, set no earlier than entry, to the
                                    // output. Example: weaning on day 300 and output on day 320
                                    // add 20.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeOutPutDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeOutPutDays.GetValueOrDefault() + sowCareerResultBreedingEventOutput.EventDate.Subtract(PODateHelper.Max(PODateHelper.Nvl(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), dateEntry ?? DateTime.MinValue)).Days;
                                    // The parity criterion may be null here, in a stay opened by
                                    // Entry where no parity has been opened yet.
                                    if (parityCounters && sowCareerResultSemiElaboratedCriteriaParity != null)
                                        sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeOutPutDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeOutPutDays.GetValueOrDefault() + sowCareerResultBreedingEventOutput.EventDate.Subtract(PODateHelper.Max(PODateHelper.Nvl(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), dateEntry ?? DateTime.MinValue)).Days;

                                    // Exit counters: the number of outputs, the age at output from
                                    // BirthDate, and the sum of output parities.
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.OutputNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.OutputNumber.GetValueOrDefault() + 1;
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.OutputAgeSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.OutputAgeSum.GetValueOrDefault() + sowCareerResultBreedingEventOutput.EventDate.Subtract(sowCareerResultBreedingEventOutput.BirthDate.Value).Days;
                                    sowCareerResultSemiElaboratedCriteriaBreedingEvent.OutputParitySum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.OutputParitySum.GetValueOrDefault() + sowCareerResultBreedingEventOutput.Parity;
                                    // Weaning-to-output interval, only when the stay had a
                                    // weaning.
                                    if (dateLastWeaning != null)
                                    {
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalLastWeaningOutputNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalLastWeaningOutputNumber.GetValueOrDefault() + 1;
                                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalLastWeaningOutputSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalLastWeaningOutputSum.GetValueOrDefault() + sowCareerResultBreedingEventOutput.EventDate.Subtract(dateLastWeaning.Value).Days;
                                    }

                                    // The exit date and pregnancy state drive the covering
                                    // judgment when the stay closes.
                                    datePreviousReposition = sowCareerResultBreedingEventOutput.EventDate;
                                    dateOutput = sowCareerResultBreedingEventOutput.EventDate;
                                    outputPregnancyState = sowCareerResultBreedingEventOutput.PregnancyState;
                                    break;
                            }

                            // Entry and Output leave the previous-event state alone, so the
                            // closing steps judge from the last physiological event and parity
                            // detection ignores their parity.
                            if (sowCareerResultBreedingEvent.Kind != BreedingEventKind.Entry && sowCareerResultBreedingEvent.Kind != BreedingEventKind.Output)
                            {
                                datePreviousPosition = sowCareerResultBreedingEvent.EventDate;
                                previousKind = sowCareerResultBreedingEvent.Kind;
                                previousNature = sowCareerResultBreedingEvent.Nature;
                                previousParity = sowCareerResultBreedingEvent.Parity;
                            }

                            // Unit and breeder are taken from every kept event, Entry and Output
                            // included, for the boundary test on the next one.
                            previousProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId;
                            previousBreederId = sowCareerResultBreedingEvent.BreederId;
                        }
                    }
                }
            }


            // After the loop, the open stay is closed with the same rules as at a unit change;
            // these flags have separate names because the loop's flags are scoped to its block. No
            // state is reset and no new criterion is opened.
            bool coveringFertilized = false, fertilizedCovering1 = false;
            // Only when the last parity had a covering.
            if (datePreviousInsemination.HasValue)
            {
                // A heat after the last covering settles it without adding to the fertilizing
                // count.
                if (previousKind == BreedingEventKind.Heat)
                    coveringFertilized = true;
                //Last covering followed by an abortion
                else if (previousKind == BreedingEventKind.Abortion)
                {
                    // Already counted as fertilizing at the abortion event.
                    coveringFertilized = true;
                    if (!dateOutput.HasValue)
                    {
                        // An abortion under the minimum interval with no exit has its periods
                        // booked here. Example with a minimum of 35: covering on day 200 and
                        // abortion on day 215 books 15 pregnancy days when entry and last weaning
                        // are earlier.
                        if (datePreviousPosition.Value.Subtract(datePreviousInsemination.Value).Days < coveringAbortionNewParityIntervalMin)
                        {
                            if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                            {
                                sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                                if (parityCounters)
                                    sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                            }
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodAbortionPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodAbortionPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                            if (parityCounters)
                                sowCareerResultSemiElaboratedCriteriaParity.PeriodAbortionPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodAbortionPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                            // Production time ends at the abortion.
                            datePreviousReposition = datePreviousPosition;
                        }
                    }
                }
                else if (previousKind == BreedingEventKind.Farrowing || previousKind == BreedingEventKind.Weaning)
                    coveringFertilized = true;
                //Sow gone out after the last covering
                else if (dateOutput.HasValue)
                {
                    // The sow left after the last covering: the same ordered tests as at a unit
                    // change apply, and the first match decides.
                    if (outputPregnancyState == PregnancyState.Full && previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyPositive)
                    {
                        coveringFertilized = true;
                        fertilizedCovering1 = true;
                    }
                    else if (outputPregnancyState == PregnancyState.Empty && previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyNegative)
                    {
                        coveringFertilized = true;
                        fertilizedCovering1 = false;
                    }
                    else if (dateOutput.Value.Subtract(datePreviousInsemination.Value).Days > coveringFarrowingIntervalMax)
                    {
                        // An exit more than coveringFarrowingIntervalMax days after the
                        // insemination settles it as not fertilizing.
                        coveringFertilized = true;
                        fertilizedCovering1 = false;
                    }
                    else if (outputPregnancyState == PregnancyState.Full || (outputPregnancyState == PregnancyState.Unknown && ((previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyPositive) || ((previousKind == BreedingEventKind.Covering || (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyDoubtful)) && dateOutput.Value.Subtract(datePreviousInsemination.Value).Days >= numberOfDaysToSowConsideredPregnantMin))))
                    {
                        // Example with a 30-day minimum and an unknown state: a covering 45 days
                        // before output settles as fertilizing.
                        coveringFertilized = true;
                        fertilizedCovering1 = true;
                    }
                    else if (outputPregnancyState == PregnancyState.Empty || (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyNegative))
                    {
                        coveringFertilized = true;
                        fertilizedCovering1 = false;
                    }

                    //Fertilizing covering
                    if (coveringFertilized)
                    {
                        // Counts the covering judged at exit only when it is fertilizing.
                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering1 ? 1 : 0);
                        if (parityCounters)
                            sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering1 ? 1 : 0);
                    }

                    // Interval counters for a covering settled as fertilizing at exit; an
                    // unsettled or non-fertilizing covering adds none.
                    if (fertilizedCovering1)
                    {
                        //Intervals of covering after Entry (only for parity = 1)
                        if (previousParity == 1 && datePreviousInsemination >= (dateEntry ?? DateTime.MaxValue))
                        {
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber.GetValueOrDefault() + 1;
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateEntry.Value).Days;
                        }

                        // Consecutive-parity check. For parity 1, lastEndedParity would have to be
                        // 0, which the > 0 test excludes.
                        if (lastEndedParity > 0 && lastEndedParity == previousParity - 1)
                        {
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber.GetValueOrDefault() + 1;
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                            if (parityCounters)
                            {
                                sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber.GetValueOrDefault() + 1;
                                sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                            }
                        }
                    }
                }
                //Sow still present
                else
                {
                    // Sow still present at the end: a negative last scan settles the covering as
                    // not fertilizing.
                    if (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyNegative)
                    {
                        coveringFertilized = true;
                        fertilizedCovering1 = false;
                    }
                    // A positive last scan settles the covering as fertilizing, with pregnancy
                    // days counted to the scan date, because no farrowing has been recorded yet.
                    if (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyPositive)
                    {
                        coveringFertilized = true;
                        fertilizedCovering1 = true;
                        if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                        {
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                            if (parityCounters)
                                sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                        }
                        //Duration
                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                        if (parityCounters)
                            sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                        datePreviousReposition = datePreviousPosition;
                    }
                    // A covering or doubtful scan counts as fertilizing once dateToDay is far
                    // enough past the insemination. Example with 28: insemination on day 500 and
                    // dateToDay on day 530 gives 30 ≥ 28. With dateToDay on day 520, it stays
                    // unsettled.
                    if ((previousKind == BreedingEventKind.Covering || (previousKind == BreedingEventKind.Ultrasonography && previousNature == BreedingEventNature.UltrasonographyDoubtful)) && dateToDay.Subtract(datePreviousInsemination.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                    {
                        coveringFertilized = true;
                        fertilizedCovering1 = true;
                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodPregnancyDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition.Value, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                        if (parityCounters)
                            sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodPregnancyDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition.Value, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue, dateLastWeaning ?? DateTime.MinValue)).Days;
                        // Production time is extended to the later of the last event and entry.
                        datePreviousReposition = PODateHelper.Max(datePreviousPosition.Value, dateEntry ?? DateTime.MinValue);
                    }

                    //Fertilizing covering
                    if (coveringFertilized)
                    {
                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering1 ? 1 : 0);
                        if (parityCounters)
                            sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.FertilizingCoveringNumber.GetValueOrDefault() + (fertilizedCovering1 ? 1 : 0);
                    }

                    if (fertilizedCovering1)
                    {
                        //Intervals of covering after Entry (only for parity = 1)
                        if (previousParity == 1 && datePreviousInsemination >= (dateEntry ?? DateTime.MaxValue))
                        {
                            // A fertilizing parity-1 covering on or after entry adds its
                            // entry-to-insemination interval.
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringNumber.GetValueOrDefault() + 1;
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalEntryFertilizingCoveringSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateEntry.Value).Days;
                        }

                        // Interval from the previous parity's end to this fertilizing
                        // insemination, for consecutive parities.
                        if (lastEndedParity > 0 && lastEndedParity == previousParity - 1)
                        {
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFNumber.GetValueOrDefault() + 1;
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaBreedingEvent.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                            if (parityCounters)
                            {
                                sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFNumber.GetValueOrDefault() + 1;
                                sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum = sowCareerResultSemiElaboratedCriteriaParity.IntervalISSFSum.GetValueOrDefault() + datePreviousInsemination.Value.Subtract(dateLastEndedParity.Value).Days;
                            }
                        }
                    }
                }

                // Qualified coverings of the open parity; an unsettled last covering is held back.
                // Example: 2 coverings, the last 10 days before dateToDay with a 28-day minimum,
                // so 1 is added.
                sowCareerResultSemiElaboratedCriteriaBreedingEvent.QualifiedCoveringNumber = sowCareerResultSemiElaboratedCriteriaBreedingEvent.QualifiedCoveringNumber.GetValueOrDefault() + pceb - (coveringFertilized ? 0 : 1);
                if (parityCounters)
                    sowCareerResultSemiElaboratedCriteriaParity.QualifiedCoveringNumber = sowCareerResultSemiElaboratedCriteriaParity.QualifiedCoveringNumber.GetValueOrDefault() + pceb - (coveringFertilized ? 0 : 1);
            }

            // No exit recorded: the open waiting or pre-covering period up to the last
            // physiological event is booked, as at a unit change.
            if (!dateOutput.HasValue)
            {
                if (previousKind == BreedingEventKind.Heat || previousKind == BreedingEventKind.Covering || (previousKind == BreedingEventKind.Ultrasonography && previousNature != BreedingEventNature.UltrasonographyPositive))
                {
                    // No covering in the stay and a heat as the last event: the days from entry to
                    // that heat go to PeriodBeforeFirstCoveringDays, which requires an entry date.
                    if (previousKind == BreedingEventKind.Heat && !dateFirstCovering.HasValue)
                    {
                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFirstCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFirstCoveringDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(dateEntry.Value).Days;
                        if (parityCounters)
                            sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFirstCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFirstCoveringDays.GetValueOrDefault() + datePreviousPosition.Value.Subtract(dateEntry.Value).Days;
                    }
                    else if (fertilizedCovering1)
                    {
                        // Days before a covering judged fertilizing from dateToDay.
                        if (DateHelper.IsGreaterThan(PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue), DateComparisonType.DateOnly))
                        {
                            sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                            if (parityCounters)
                                sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodBeforeFertilizingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousInsemination ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                        }
                    }
                    else
                    {
                        // Waiting days from the wait start to the last event, when the last
                        // covering is not, or not yet, fertilizing. Example: weaning on day 100
                        // and a covering on day 106 that is still unsettled add 6.
                        sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodWaitingCoveringDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodWaitingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                        if (parityCounters)
                            sowCareerResultSemiElaboratedCriteriaParity.PeriodWaitingCoveringDays = sowCareerResultSemiElaboratedCriteriaParity.PeriodWaitingCoveringDays.GetValueOrDefault() + PODateHelper.Max(datePreviousPosition ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue).Subtract(PODateHelper.Max(dateLastCovering ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue)).Days;
                    }
                    // Production time is extended to the last event or to entry; right after,
                    // PeriodProductionDays adds the span from entry to this date when both dates
                    // exist.
                    datePreviousReposition = PODateHelper.Max(datePreviousPosition ?? DateTime.MinValue, dateEntry ?? DateTime.MinValue);
                }
            }

            //Duration
            if (dateEntry.HasValue && datePreviousReposition.HasValue)
                sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodProductionDays = sowCareerResultSemiElaboratedCriteriaBreedingEvent.PeriodProductionDays.GetValueOrDefault() + datePreviousReposition.Value.Subtract(dateEntry.Value).Days;

            // The list holds every stay and parity criterion opened, in creation order.
            return sowCareerResultSemiElaboratedCriteria;
        }
        #endregion
    }
}
