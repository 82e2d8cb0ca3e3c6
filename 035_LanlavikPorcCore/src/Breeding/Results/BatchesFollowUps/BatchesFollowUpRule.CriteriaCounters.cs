/*
 * Turns one pass over sow breeding events into per-batch reproduction counters, optional per-sow
 * cycle rows and cockpit counts of late or due females. Each attributed covering opens a record on
 * its batch, found by BatchId or by the date period that holds it. Later heat, covering, abortion,
 * farrowing, weaning or output events then count the outcome on that batch's criterion. Local
 * variables carry the state from one event to the next, so each sow's events must be consecutive
 * and in sequence. On each breeder change, and once more after the loop for the last sow, the open
 * record is settled and the cockpit forecasts run.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Cockpits;

    public static partial class BatchesFollowUpRule
    {
        #region Methods

        /// <summary>
        /// Returns one BatchResultSemiElaboratedCriteria built from events. A non-null batches list
        /// groups coverings by their BatchId; otherwise periods, keyed by start date with the end
        /// date as value, groups them by covering date. breederDetail adds a SowBatchCriterion row
        /// for each closed cycle record. cockpitResults adds lateness counts, LivestockParity and
        /// CullingCauses, and fills the planning dictionaries: coveringBatches and
        /// planningEventsBatch when isBatchManagement is true, planningEventsPeriod otherwise.
        /// today is the reference date for ages and lateness. The argument checks below follow the
        /// same flags, so cockpit-only arguments may be null outside cockpit runs.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Tests faits mais conditionnés avec les paramètres cockpitResults et isBatchManagement")]
        public static BatchResultSemiElaboratedCriteria CalculationBatchCriteriaCounters
        (
            DateTime today,
            bool isBatchManagement,
            List<SowCareerResultBreedingEvent> events,
            List<Batch> batches,
            Dictionary<DateTime?, DateTime?> periods,
            bool breederDetail,
            PreferenceLimit preferenceLimit,
            PreferenceAverageValue preferenceAverageValue,
            PreferenceInputProductionUnit preferenceInput,
            bool cockpitResults,
            Dictionary<int, CockpitSowsToPeriod> planningEventsPeriod,
            List<CoveringBatch> coveringBatches,
            Dictionary<string, CockpitSowsToBatch> planningEventsBatch,
            Dictionary<BreedingEventKind, CockpitDateBatchMax> lastEventDatas,
            DateTime? cullingCauseStartDate,
            DateTime? cullingCauseEndDate,
            DefaultValueSowInputDelay defaultValueSowInputDelay
        )
        {
            #region Test des Parametres d'entre

            // events is read in every mode, including the look-ahead to the next entry after a
            // weaning, so it is the one list always required. An empty list returns empty result
            // collections.
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }

            // Only one grouping source is needed. Every attribution step tests batches != null
            // first and falls back to periods only when batches is null. So periods is ignored
            // when both are given, and the exception names periods when both are missing.
            if (periods == null && batches == null)
            {
                throw new ArgumentNullException("periods");
            }

            // preferenceLimit is dereferenced right below for four limits. Each of its nullable
            // properties may be unset, which the ?? 0 defaults absorb.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            // Each & evaluates both sides, which gives the same result as && here because every
            // operand is a plain comparison. Weekly planning runs when cockpitResults is set
            // without batch management. It reads the first and last entries of
            // planningEventsPeriod and indexes it by week offset.
            if (((planningEventsPeriod == null) & cockpitResults) && !isBatchManagement)
            {
                throw new ArgumentNullException("planningEventsPeriod");
            }

            // Batch planning maps each forecast covering date to a batch through the expected
            // covering windows in coveringBatches. So this list is needed whenever cockpitResults
            // and isBatchManagement are both true.
            if (((coveringBatches == null) & cockpitResults) & isBatchManagement)
            {
                throw new ArgumentNullException("coveringBatches");
            }

            // planningEventsBatch holds the counters that batch planning increments. Entries are
            // found by a string key built from a batch id and an event kind name, and any key the
            // caller did not add is skipped.
            if (((planningEventsBatch == null) & cockpitResults) & isBatchManagement)
            {
                throw new ArgumentNullException("planningEventsBatch");
            }

            // In cockpit runs lastEventDatas is read for every in-UP event, so it is needed even
            // when it lists no kind.
            if ((lastEventDatas == null) & cockpitResults)
            {
                throw new ArgumentNullException("lastEventDatas");
            }

            // defaultValueSowInputDelay gives the day offsets for the three lateness tests run on
            // each present female. The culling window dates are not tested here. Yet in cockpit
            // runs their .Value is read as soon as an in-UP OtherFemaleCulling output appears, so
            // both must be set then.
            if ((defaultValueSowInputDelay == null) & cockpitResults)
            {
                throw new ArgumentNullException("defaultValueSowInputDelay");
            }

            #endregion

            // Indexing batches by Id gives a direct lookup at each covering and adoptive weaning.
            // Dictionary.Add throws ArgumentException on a repeated Id, so the batches list must
            // hold distinct Ids.
            Dictionary<Guid, Batch> batchesDictionary = new Dictionary<Guid, Batch>();

            if (batches != null)
            {
                foreach (Batch batchItem in batches)
                {
                    batchesDictionary.Add(batchItem.Id, batchItem);
                }
            }

            // Every result collection is created before the loop, so later steps can add to them
            // without null checks. The InputDelays counters are not set here; each is read through
            // Nvl with 0 when a first late sow is counted.
            BatchResultSemiElaboratedCriteria ret = new BatchResultSemiElaboratedCriteria();
            ret.BatchSemiElaboratedCriteria = new List<BatchResultSemiElaboratedCriterion>();
            // In batch mode this maps a BatchId to the criterion already added to
            // ret.BatchSemiElaboratedCriteria, so every covering of one batch adds to the same
            // object. Periods mode never uses this map; it searches that list by StartDate
            // instead.
            Dictionary<Guid, BatchResultSemiElaboratedCriterion> dictionaryCriteria = new Dictionary<Guid, BatchResultSemiElaboratedCriterion>();
            ret.SowBatchCriteria = new List<SowBatchCriterion>();
            ret.LivestockParity = new Dictionary<int, int>();
            ret.CullingCauses = new Dictionary<Guid, int>();

            // batch holds the Batch found by the last lookup. In batch mode a criterion is created
            // only after a successful lookup in the same case, and that lookup assigns batch
            // first. So this initial instance is overwritten before any read.
            Batch batch = new Batch();

            // period holds the range matched for the current covering or adoptive weaning. When
            // nothing matches, FirstOrDefault on the periods dictionary returns a default pair
            // whose Key is null, and that null Key is how a miss is detected below.
            KeyValuePair<DateTime?, DateTime?> period = new KeyValuePair<DateTime?, DateTime?>();
            // Unset limits become 0. With coveringFarrowingIntervalMax at 0, an output even one
            // day after the covering counts as past the limit. With
            // numberOfDaysToSowConsideredPregnantMin at 0, every covering is old enough to count
            // as fertilizing. With the two age minimums at 0, forecasts are bounded only by the
            // birth date itself.
            int coveringFarrowingIntervalMax = preferenceLimit.CoveringFarrowingIntervalMax ?? 0;
            int numberOfDaysToSowConsideredPregnantMin = preferenceLimit.NumberOfDaysToSowConsideredPregnantMin ?? 0;
            int giltFirstCoveringAgeMin = preferenceLimit.GiltFirstCoveringAgeMin ?? 0;
            int firstFarrowingAgeMin = preferenceLimit.FirstFarrowingAgeMin ?? 0;

            // These average intervals drive the cockpit forecasts. When preferenceAverageValue is
            // null they all stay 0, and each forecast falls on the date of the event it starts
            // from. For instance, a weaning with no average weaning-to-covering interval predicts
            // a covering on the weaning day itself.
            int entryCoveringIntervalAverageValue = 0;
            decimal weaning1stCoveringIntervalAverageValue = 0;
            int coveringFarrowingAverageValue = 0;
            int averageAgeInTheWeaning = 0;
            int coveringUltrasonIntervalAverageValue = 0;
            int doubtfulUltrasonUltrasonIntervalAverageValue = 0;

            // isInputCoveringEvent is true when preferenceInput is absent. When true, the cockpit
            // counts and forecasts coverings of uncovered sows. When false, the covering lateness
            // count is nulled, and uncovered sows are instead forecast straight to farrowing (in
            // batch mode, to a farrowing batch).
            bool isInputCoveringEvent = true;

            if (preferenceInput != null)
            {
                isInputCoveringEvent = preferenceInput.IsInputCoveringEvent;
            }

            if (preferenceAverageValue != null)
            {
                entryCoveringIntervalAverageValue = preferenceAverageValue.EntryCoveringIntervalAverageValue.GetValueOrDefault();
                // This average is a decimal. Every use rounds it to whole days with RoundKind.Near
                // before AddDays, so 5.4 shifts a date by 5 days.
                weaning1stCoveringIntervalAverageValue = preferenceAverageValue.Weaning1stCoveringIntervalAverageValue.GetValueOrDefault();
                coveringFarrowingAverageValue = preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
                averageAgeInTheWeaning = preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                coveringUltrasonIntervalAverageValue = preferenceAverageValue.CoveringUltrasonIntervalAverageValue.GetValueOrDefault();
                doubtfulUltrasonUltrasonIntervalAverageValue = preferenceAverageValue.DoubtfulUltrasonUltrasonIntervalAverageValue.GetValueOrDefault();
            }

            // eventIndex copies the loop index y before the next raw entry is read in the
            // look-ahead after a sow or adoptive weaning.
            int eventIndex = 0;
            // batchIdisFound tells whether the current covering or adoptive weaning matched a
            // batch or period. It is recomputed at each of those events.
            bool batchIdisFound = false;
            // tempGuid holds the BreederId of the previous kept event. Because it starts null, a
            // first event with a BreederId takes the breeder-change branch. At that point
            // insideBreeder is false and lastEventSex is null, so nothing is settled or counted
            // for a previous sow.
            Guid? tempGuid = null;
            // It is cleared only on a breeder change, not when the parity rises, so the
            // farrowing-to-farrowing interval can span cycles. Partial and sow weanings read its
            // .Value to age the piglets, which assumes a farrowing of the same sow came earlier.
            DateTime? currentEventFAIntervalDate = null;    // Date de la dernière mise bas
            // These last-event fields describe the sow's latest cycle event. Integration and
            // Output events never overwrite them, so settlement and forecasts see, for example,
            // the last ultrasound even when an output followed it.
            BreedingEventKind? lastEventKind = null;
            BreedingEventNature? lastEventNature = null;
            // lastEventParity also feeds the reset test at the top of the loop: an event whose
            // Parity is higher starts a new cycle.
            int lastEventParity = 0;
            DateTime? lastEventDate = null;
            PregnancyState? lastEventPregnancyState = null;
            // nextSkip is set by an in-UP OtherFemaleTransfer output. While it is set,
            // periods-mode coverings of the same sow go unattributed; any other output clears it,
            // and so does a breeder change.
            bool nextSkip = false;
            // insideBreeder is true while the sow has an attributed covering whose outcome is not
            // yet counted; bdcResultTmp then points at that batch's criterion. Only a covering
            // opens a record. It is closed by heat, a later covering, an in-UP abortion or sow
            // weaning, an output, a parity rise or a breeder change.
            bool insideBreeder = false;
            // coveringOrder counts every covering of the sow since the last sow or parity reset,
            // attributed or not. So 1 marks the first covering of the cycle.
            int coveringOrder = 0;
            // lastCoveringDate is the date of the latest covering, attributed or not. Settlement,
            // output classification and forecasts read its .Value whenever the last event is a
            // covering or an ultrasound. Those paths rely on a covering earlier in the same
            // parity.
            DateTime? lastCoveringDate = null;

            // These pending covering values are set at an attributed covering. In batch mode, or
            // for an in-UP covering, they are added to the batch at once and cleared. Otherwise
            // covering stays 1 and they wait for an in-UP abortion or farrowing, or for settlement
            // after a pregnant ultrasound, covering or doubtful ultrasound.
            int coveringDaysTmp = 0;
            int covering = 0;
            int firstCovering = 0;
            int coveringGiltTmp = 0;
            int coveringGiltAgeSumTmp = 0;
            // Output classification sets these six flags to 0 or 1 before adding them to the
            // batch, and every branch of that classification sets all six.
            int qualifiedCoveringNumberTmp = 0;
            int fertilizingCoveringNumberTmp = 0;
            int unreformedFertilizingCoveringNumberTmp = 0;
            int emptyUltrasonographyNumberTmp = 0;
            int emptyReformedFemaleNumberTmp = 0;
            int reformedOtherFemaleNumberTmp = 0;
            // Litter figures of the farrowing counted for the open record, kept for the sow
            // weaning that follows. They are zero when no farrowing was counted in the current
            // parity, since both resets clear them.
            int lastLastLivebornNumber = 0;
            int lastLastStillbornNumber = 0;
            int lastLastAdoptedNumber = 0;
            int lastLastRemovedNumber = 0;
            // Figures of the latest partial weaning of the open record. They are added to the
            // final sow weaning, or used for a row when the sow ends on a partial weaning.
            int intermediateWeanedByNumber = 0;
            int intermediateWeaningAge = 0;
            decimal intermediateWeanedWeight = 0;

            // These fields mirror SowBatchCriterion and are filled only with breederDetail. The
            // covering that opens a record resets them all. Later events fill in exit, farrowing
            // and weaning data before a row is built from them.
            BreedingEventKind? insideBreederBatchExitKind = null;
            BreedingEventNature? insideBreederBatchExitNature = null;
            DateTime? insideBreederBatchExitDate = null;
            PregnancyState? insideBreederBatchExitPregnancy = null;
            // This flag has three states. It is null while undecided or when an output did not
            // qualify, true for a fertile outcome and false for a failed one. Rows compute
            // IntervalWeaningFertilizingCovering only when it is true.
            bool? insideBreederIsFertilizedCovering = false;
            Guid? insideBreederSowId = null;
            string insideBreederRegisterNo = null;
            string insideBreederAdditionalNo = null;
            Sex? insideBreederSex = null;
            Guid? insideBreederBreedId = null;
            int insideBreederParity = 0;
            DateTime? insideBreederCoveringDate = null;
            Guid? insideBreederCoveringId = null;
            Guid? insideBreederCoveringTypeId = null;
            DayMoment? insideBreederCoveringMoment = null;
            int? insideBreederCoveringOrder = null;
            DateTime? insideBreederFarrowingDate = null;
            int? insideBreederLivebornNumber = null;
            decimal? insideBreederLivebornTotalWeight = null;
            decimal? insideBreederLivebornAverageWeight = null;
            int? insideBreederMaleLivebornNumber = null;
            int? insideBreederStillbornNumber = null;
            int? insideBreederMummifiedNumber = null;
            int? insideBreederAdoptedNumber = null;
            int? insideBreederRemovedNumber = null;
            int? insideBreederKeptNumber = null;
            int? insideBreederDeadNumber = null;
            DateTime? insideBreederWeaningDate = null;
            BreedingEventNature? insideBreederWeaningNature = null;
            int? insideBreederWeanedByNumber = null;
            decimal? insideBreederWeanedAverageAge = null;
            decimal? insideBreederWeanedAverageWeight = null;
            decimal? insideBreederWeanedTotalWeight = null;
            Guid? insideBreederBatchId = null;
            DateTime? insideBreederStartDate = null;
            DateTime? insideBreederEndDate = null;

            // isInsideBreeder marks, during settlement of an open record, that a SowBatchCriterion
            // row must be written for it.
            bool isInsideBreeder = false;
            // diff is the week offset from startPeriod, used as a key into planningEventsPeriod.
            int diff = 0;
            // nextCoveringDate and nextFarrowingDate are cockpit forecasts for the sow being
            // settled. currentCoveringBatchId is the batch that a forecast or the last event
            // points to.
            DateTime? nextCoveringDate = null;
            DateTime? nextFarrowingDate = null;
            Guid? currentCoveringBatchId = null;
            // startPeriod and endPeriod bound the weekly planning window. They stay null unless
            // weekly planning runs.
            DateTime? startPeriod = null;
            DateTime? endPeriod = null;
            Sex? lastEventSex = null;
            DateTime? sowBirthDate = null;              // Date de naissance de la truie
            DateTime? lastEntryDate = null;             // Date d'entrée dans l'élevage
            DateTime? lastOutputDate = null;            // Date de sortie de l'élevage
            // lastEventBatchId is the BatchId of the last cycle event. Batch planning uses it as
            // the batch of a covered, scanned or farrowed sow.
            Guid? lastEventBatchId = null;
            // It is recomputed at each covering as the later of lastWeaningDate and
            // abortionCycleDate. Rows use it for IntervalWeaningFertilizingCovering.
            DateTime? lastCycleStartingDate = null;     // Date du début de cycle (sevrage ou avortement)
            DateTime? lastWeaningDate = null;
            // abortionCycleDate takes an abortion date once a covering of a higher parity follows
            // it. lastAbortionDate and lastAbortionParity record the latest abortion whatever its
            // parity.
            DateTime? abortionCycleDate = null;
            DateTime? lastAbortionDate = null;
            int? lastAbortionParity = null;

            // Période en cours dans le cockpit reproduction
            if (cockpitResults && !isBatchManagement)
            {
                // The window starts at the StartDate of the first value and ends six days after
                // the StartDate of the last, in the dictionary's enumeration order. So weeks must
                // be added in date order, and the dictionary must not be empty. With weeks
                // starting on days 0, 7, 14 and 21, endPeriod is day 27. Week offsets computed
                // later serve as keys, so the keys must be 0, 1, 2 and so on.
                startPeriod = planningEventsPeriod.Values.ToList()[0].StartDate;
                DateTime lastday = planningEventsPeriod.Values.ToList()[planningEventsPeriod.Count - 1].StartDate;
                endPeriod = lastday.AddDays(6);
            }

            // bdcResultTmp is the criterion of the open record. It stays null until the first
            // attributed covering or adoptive weaning. Covering and outcome counters are written
            // to it only under insideBreeder, after a covering has set it.
            BatchResultSemiElaboratedCriterion bdcResultTmp = null;

            // One pass over the events in list order. Each kept event first triggers a reset when
            // the breeder changes or the parity rises, then updates cockpit data, then runs the
            // handler for its kind, and last updates the shared last-event state.
            for (int y = 0; y < events.Count; y++)
            {
                SowCareerResultBreedingEvent breedingEvent = events[y];

                // Male events are dropped unless cockpitResults is set. Events with a null Sex,
                // such as artificial weanings, always pass.
                if (breedingEvent.Sex != Sex.Male || cockpitResults)
                {
                    // An Output outside UP is dropped entirely. It neither closes a record, sets
                    // nextSkip nor sets lastOutputDate, so the sow still counts as present.
                    if (breedingEvent.Kind != BreedingEventKind.Output || breedingEvent.EventInUP)
                    {
                        // Both branches below clear the cycle state, but only a breeder change
                        // settles the previous sow. A record still open when the parity rises is
                        // closed by that clearing with nothing counted and no row. So outcome
                        // events must carry the Parity of the covering they follow.
                        if (!Lanlavik.GuidHelper.IsEqual(tempGuid, breedingEvent.BreederId) || lastEventParity < breedingEvent.Parity)
                        {
                            // Settlement reads the previous sow's last-event fields, pending
                            // values and row fields. It must therefore run before the per-sow
                            // reset at the end of this branch clears them.
                            if (!Lanlavik.GuidHelper.IsEqual(tempGuid, breedingEvent.BreederId))
                            {
                                // Settlement of a record that no closing event reached. The
                                // conditions on lastEventKind exclude each other, so at most one
                                // counting branch runs. The farrowing and partial-weaning branches
                                // only decide whether a row is written.
                                if (insideBreeder)
                                {
                                    isInsideBreeder = false;

                                    #region Calcul des indicateurs applicables à entrée et à chaque truie

                                    // A record that ends on an empty ultrasound counts as a
                                    // qualified covering that failed. This needs nothing pending:
                                    // a covering still waiting to be added (covering == 1) gets no
                                    // count here.
                                    if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography && covering == 0)
                                    {
                                        bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                        bdcResultTmp.EmptyUltrasonographyNumber = PONumericHelper.Nvl(bdcResultTmp.EmptyUltrasonographyNumber, 0) + 1;
                                        // Passing the fertilizing counters through Nvl with
                                        // nothing added turns them from null into 0. A batch with
                                        // only failures then shows 0 rather than no value.
                                        bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0);
                                        bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0);

                                        // The row for this case takes the ultrasound as its exit
                                        // event and marks the covering as not fertile.
                                        if (breederDetail)
                                        {
                                            isInsideBreeder = true;
                                            insideBreederIsFertilizedCovering = false;
                                            insideBreederBatchExitKind = lastEventKind;
                                            insideBreederBatchExitNature = lastEventNature;
                                            insideBreederBatchExitDate = lastEventDate;
                                            insideBreederBatchExitPregnancy = lastEventPregnancyState;
                                        }
                                    }

                                    // A pregnant ultrasound as the last event counts as a fertile
                                    // outcome. Any covering still pending from a periods-mode
                                    // covering outside UP is added first.
                                    if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.PregnantUltrasonography)
                                    {
                                        if (covering == 1)
                                        {
                                            bdcResultTmp.CoveringDays = PONumericHelper.Nvl(bdcResultTmp.CoveringDays, 0) + coveringDaysTmp;
                                            bdcResultTmp.CoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringNumber, 0) + covering;
                                            bdcResultTmp.FirstCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FirstCoveringNumber, 0) + firstCovering;
                                            bdcResultTmp.CoveringGiltNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltNumber, 0) + coveringGiltTmp;
                                            bdcResultTmp.CoveringGiltAgeSum = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltAgeSum, 0) + coveringGiltAgeSumTmp;
                                        }

                                        bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                        bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0) + 1;
                                        bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0) + 1;

                                        if (breederDetail)
                                        {
                                            isInsideBreeder = true;
                                            insideBreederIsFertilizedCovering = true;
                                        }
                                    }

                                    // A sow last seen covered, or after a doubtful ultrasound, is
                                    // judged by how long ago she was covered, measured against
                                    // today.
                                    if (lastEventKind == BreedingEventKind.Covering
                                        || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.DoubtfulUltrasonography))
                                    {
                                        if (covering == 1)
                                        {
                                            bdcResultTmp.CoveringDays = PONumericHelper.Nvl(bdcResultTmp.CoveringDays, 0) + coveringDaysTmp;
                                            bdcResultTmp.CoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringNumber, 0) + covering;
                                            bdcResultTmp.FirstCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FirstCoveringNumber, 0) + firstCovering;
                                            bdcResultTmp.CoveringGiltNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltNumber, 0) + coveringGiltTmp;
                                            bdcResultTmp.CoveringGiltAgeSum = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltAgeSum, 0) + coveringGiltAgeSumTmp;
                                        }

                                        // With numberOfDaysToSowConsideredPregnantMin at 28 and a
                                        // covering 35 days before today, 35 >= 28, so the covering
                                        // counts as qualified and fertilizing. At 20 days nothing
                                        // is counted, and the row keeps IsFertilizedCovering null
                                        // from the opening covering.
                                        if ((today - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                                        {
                                            bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                            bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0) + 1;
                                            bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0) + 1;
                                        }

                                        if (breederDetail)
                                        {
                                            isInsideBreeder = true;
                                            if ((today - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                                            {
                                                insideBreederIsFertilizedCovering = true;
                                            }
                                        }
                                    }

                                    // A sow that farrowed but was not weaned gets a row carrying
                                    // her farrowing data. The farrowing counters were already
                                    // added when the farrowing was handled.
                                    if (breederDetail && covering == 0)
                                    {
                                        if (lastEventKind == BreedingEventKind.Farrowing)
                                        {
                                            isInsideBreeder = true;
                                        }
                                    }

                                    // A sow last partially weaned gets a row whose weaning fields
                                    // come from that partial weaning alone.
                                    if (breederDetail && covering == 0)
                                    {
                                        if (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning)
                                        {
                                            isInsideBreeder = true;
                                            insideBreederWeaningDate = lastEventDate;
                                            insideBreederWeaningNature = lastEventNature;
                                            insideBreederWeanedByNumber = intermediateWeanedByNumber;
                                            insideBreederWeanedTotalWeight = intermediateWeanedWeight;
                                            // Max with 1 guards an empty partial weaning: 21.0 kg
                                            // over 3 piglets gives 7.0, while 0 piglets divides
                                            // the weight by 1.
                                            insideBreederWeanedAverageWeight = intermediateWeanedWeight / Lanlavik.Math.Max(intermediateWeanedByNumber, 1);
                                            insideBreederWeanedAverageAge = intermediateWeaningAge;
                                        }
                                    }

                                    // Settlement writes its row here; closed records get theirs
                                    // from the handler of the event that closed them.
                                    if (isInsideBreeder)
                                    {
                                        // SowId reads insideBreederSowId.Value, set by the
                                        // covering that opened the record. This row builder is the
                                        // only one that rounds WeanedAverageWeight to two
                                        // decimals, so 7.126 becomes 7.13.
                                        SowBatchCriterion sbctresult = new SowBatchCriterion
                                        {
                                            SowId = insideBreederSowId.Value,
                                            BatchId = insideBreederBatchId,
                                            StartDate = insideBreederStartDate,
                                            EndDate = insideBreederEndDate,
                                            RegisterNo = insideBreederRegisterNo,
                                            AdditionalNo = insideBreederAdditionalNo,
                                            Sex = insideBreederSex,
                                            BreedId = insideBreederBreedId,
                                            Parity = insideBreederParity,
                                            CoveringDate = insideBreederCoveringDate,
                                            CoveringId = insideBreederCoveringId,
                                            CoveringTypeId = insideBreederCoveringTypeId,
                                            CoveringMoment = insideBreederCoveringMoment,
                                            CoveringOrder = insideBreederCoveringOrder,
                                            IsFertilizedCovering = insideBreederIsFertilizedCovering,
                                            BatchExitKind = insideBreederBatchExitKind,
                                            BatchExitNature = insideBreederBatchExitNature,
                                            BatchExitDate = insideBreederBatchExitDate,
                                            BatchExitPregnancy = insideBreederBatchExitPregnancy,
                                            FarrowingDate = insideBreederFarrowingDate,
                                            LivebornNumber = insideBreederLivebornNumber,
                                            LivebornTotalWeight = insideBreederLivebornTotalWeight,
                                            LivebornAverageWeight = insideBreederLivebornAverageWeight,
                                            MaleLivebornNumber = insideBreederMaleLivebornNumber,
                                            StillbornNumber = insideBreederStillbornNumber,
                                            MummifiedNumber = insideBreederMummifiedNumber,
                                            AdoptedNumber = insideBreederAdoptedNumber,
                                            RemovedNumber = insideBreederRemovedNumber,
                                            KeptNumber = insideBreederKeptNumber,
                                            DeadNumber = insideBreederDeadNumber,
                                            WeaningDate = insideBreederWeaningDate,
                                            WeaningNature = insideBreederWeaningNature,
                                            WeanedByNumber = insideBreederWeanedByNumber,
                                            WeanedAverageAge = insideBreederWeanedAverageAge,
                                            WeanedTotalWeight = insideBreederWeanedTotalWeight,
                                            WeanedAverageWeight = insideBreederWeanedAverageWeight.HasValue
                                                ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, insideBreederWeanedAverageWeight.Value, 2)
                                                : insideBreederWeanedAverageWeight
                                        };

                                        // BatchExitCoveringInterval counts the days from the
                                        // covering to the exit event: a covering on day 10 and an
                                        // empty ultrasound on day 31 give 21. It stays null when
                                        // no exit was recorded.
                                        sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                                            : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                                        // PregnancyDuration is the farrowing date minus the
                                        // covering date, for example 115 days. It is null before
                                        // any farrowing.
                                        sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                                            : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                                        // FemaleLivebornNumber is liveborn minus male liveborn, so
                                        // 12 liveborn with 5 males give 7. It is null unless both
                                        // a farrowing and a male count exist.
                                        sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                                            : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                                        // This nullable sum is null when StillbornNumber is null,
                                        // even after a farrowing.
                                        sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                                            : insideBreederLivebornNumber + insideBreederStillbornNumber;

                                        // AdoptedRemovedBalance is adopted minus removed piglets,
                                        // so 2 adopted and 3 removed give -1.
                                        sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                                            : insideBreederAdoptedNumber - insideBreederRemovedNumber;

                                        // The interval is computed only for a fertile covering,
                                        // from the cycle start taken at the latest covering. A
                                        // weaning on day 100 and a covering on day 105 give 5.
                                        sbctresult.IntervalWeaningFertilizingCovering = insideBreederIsFertilizedCovering != true || lastCycleStartingDate == null ? (decimal?)null
                                            : (insideBreederCoveringDate.Value - lastCycleStartingDate.Value).Days;
                                        ret.SowBatchCriteria.Add(sbctresult);
                                    }

                                    #endregion
                                }

                                // Cockpit counts for the previous sow run whether or not she had
                                // an open record.
                                if (cockpitResults)
                                {
                                    // Present females are those whose last kept event was female
                                    // and who have no in-UP output. Males and sows that left the
                                    // unit are skipped.
                                    if (lastEventSex == Sex.Female && lastOutputDate == null)
                                    {
                                        DateTime? dateTmp = null;
                                        // isInputCoveringEvent is fixed for the call, so in this
                                        // case the covering lateness count stays null for every
                                        // sow.
                                        if (!isInputCoveringEvent)
                                        {
                                            ret.InputDelaysCoveringNumber = null;
                                        }
                                        else
                                        {
                                            // The covering due date depends on the last cycle
                                            // event. With none, it is the later of the gilt
                                            // minimum age and entry plus EntryWithoutCovering:
                                            // birth on day 0, minimum 220, entry on day 180 and
                                            // delay 60 give max(220, 240) = 240. Heat, abortion
                                            // and empty ultrasound add
                                            // OutputFarrowingWithoutCovering; a full weaning adds
                                            // WeaningWithoutCovering. Other last events give no
                                            // due date. The no-event case reads sowBirthDate.Value
                                            // and lastEntryDate.Value, so it needs a birth date
                                            // and an in-UP Integration.
                                            if (lastEventKind == null)
                                                dateTmp = PODateHelper.Max(new[] {
                                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                    lastEntryDate.Value.AddDays(defaultValueSowInputDelay.EntryWithoutCovering) });
                                            else if (lastEventKind == BreedingEventKind.Heat || lastEventKind == BreedingEventKind.Abortion
                                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                                dateTmp = lastEventDate.Value.AddDays(defaultValueSowInputDelay.OutputFarrowingWithoutCovering);
                                            else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                                dateTmp = lastEventDate.Value.AddDays(defaultValueSowInputDelay.WeaningWithoutCovering);

                                            // A sow is late only when today is strictly past the
                                            // due date in whole days. With a due date of day 240,
                                            // today on day 240 gives 0 and is not counted, while
                                            // day 241 is.
                                            if (dateTmp != null && (today - dateTmp.Value).Days > 0)
                                                ret.InputDelaysCoveringNumber = PONumericHelper.Nvl(ret.InputDelaysCoveringNumber, 0) + 1;
                                        }

                                        // Farrowing lateness. A sow whose last event is a
                                        // covering, or any ultrasound other than an empty one, is
                                        // late after lastCoveringDate plus
                                        // CoveringWithoutFarrowing. An uncovered sow is checked
                                        // only when coverings are not an input event.
                                        dateTmp = null;
                                        if (lastEventKind == BreedingEventKind.Covering
                                            || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                                        {
                                            dateTmp = lastCoveringDate.Value.AddDays(defaultValueSowInputDelay.CoveringWithoutFarrowing);
                                        }
                                        else if (!isInputCoveringEvent)
                                        {
                                            if (lastEventKind == null)
                                                dateTmp = PODateHelper.Max(new[] {
                                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                    lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                                            else if (lastEventKind == BreedingEventKind.Heat
                                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                                dateTmp = lastEventDate;
                                            else if (lastEventKind == BreedingEventKind.Abortion
                                                || (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning))
                                                dateTmp = lastEventDate.Value.AddDays((int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                                            // The forecast covering date plus
                                            // CoveringWithoutFarrowing is kept no earlier than
                                            // birth plus firstFarrowingAgeMin. A weaning on day 0,
                                            // an average interval rounding to 5 and a delay of 120
                                            // give day 125, unless the age bound falls later.
                                            // Unlike the planning forecasts, heat here uses the
                                            // heat date without the gilt age bound, and abortion
                                            // adds the weaning-to-covering average.
                                            if (dateTmp != null)
                                                dateTmp = PODateHelper.Max(new[] {
                                                    dateTmp.Value.AddDays(defaultValueSowInputDelay.CoveringWithoutFarrowing),
                                                    sowBirthDate.Value.AddDays(firstFarrowingAgeMin) });
                                        }

                                        // Same strict whole-day test as the covering count.
                                        if (dateTmp != null && (today - dateTmp.Value).Days > 0)
                                            ret.InputDelaysFarrowingNumber = PONumericHelper.Nvl(ret.InputDelaysFarrowingNumber, 0) + 1;

                                        // Weaning lateness counts from the farrowing. After a
                                        // partial weaning the due date is still the last farrowing
                                        // date plus FarrowingWithoutWeaning, so a partial weaning
                                        // does not postpone it.
                                        dateTmp = null;
                                        if (lastEventKind == BreedingEventKind.Farrowing)
                                            dateTmp = lastEventDate.Value.AddDays(defaultValueSowInputDelay.FarrowingWithoutWeaning);
                                        if (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning)
                                            dateTmp = currentEventFAIntervalDate.Value.AddDays(defaultValueSowInputDelay.FarrowingWithoutWeaning);

                                        if (dateTmp != null && (today - dateTmp.Value).Days > 0)
                                            ret.InputDelaysWeaningNumber = PONumericHelper.Nvl(ret.InputDelaysWeaningNumber, 0) + 1;

                                        // Batch planning only increments entries the caller added
                                        // to planningEventsBatch. A batch and kind pair with no
                                        // key is ignored, so only listed batches are counted.
                                        if (isBatchManagement)
                                        {
                                            if (isInputCoveringEvent)
                                            {
                                                // Both are cleared per sow, so a forecast from the
                                                // previous sow cannot carry over.
                                                nextCoveringDate = null;
                                                currentCoveringBatchId = null;

                                                // Covering forecast. With no cycle event, it is the
                                                // later of the gilt minimum age and entry plus the
                                                // average entry-to-covering interval. After heat, it
                                                // is the later of the gilt minimum age and the heat
                                                // date. After an abortion or empty ultrasound, it is
                                                // that date; after a full weaning, that date plus
                                                // the rounded weaning-to-covering average. Covered,
                                                // farrowed and partially weaned sows get no covering
                                                // forecast.
                                                if (lastEventKind == null)
                                                    nextCoveringDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                                                else if (lastEventKind == BreedingEventKind.Heat)
                                                    nextCoveringDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEventDate.Value });
                                                else if (lastEventKind == BreedingEventKind.Abortion
                                                    || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                                    nextCoveringDate = lastEventDate;
                                                else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                                    nextCoveringDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                                                // The forecast is matched to the first batch whose
                                                // expected covering window holds it, compared with
                                                // DateComparisonType.DateOnly. A forecast on day 40
                                                // with windows [30, 36] and [37, 43] falls in the
                                                // second. No match yields the default id, which the
                                                // IsNullOrEmpty test drops.
                                                if (nextCoveringDate != null)
                                                {
                                                    Guid? foundBatchId = coveringBatches.Where(item => Lanlavik.DateHelper.IsGreaterThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMin, Lanlavik.DateComparisonType.DateOnly)
                                                                                                    && Lanlavik.DateHelper.IsLessThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMax, Lanlavik.DateComparisonType.DateOnly))
                                                                                        .Select(item => item.BatchId)
                                                                                        .FirstOrDefault();

                                                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(foundBatchId))
                                                    {
                                                        currentCoveringBatchId = foundBatchId;
                                                        // Keys join the batch id text with the event kind
                                                        // name, that is the id followed by Covering. The
                                                        // update also sets BatchId and EventKind on the
                                                        // entry before adding one sow.
                                                        if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()))
                                                        {
                                                            planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].BatchId = currentCoveringBatchId.Value;
                                                            planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].EventKind = BreedingEventKind.Covering;
                                                            planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].SowsToNumber + 1;
                                                        }
                                                    }
                                                }

                                                // A sow that is covered, or after a doubtful
                                                // ultrasound, is due for an ultrasound in the batch
                                                // of her last event.
                                                if (lastEventKind == BreedingEventKind.Covering
                                                    || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.DoubtfulUltrasonography))
                                                {
                                                    currentCoveringBatchId = lastEventBatchId;

                                                    if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()))
                                                    {
                                                        planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].BatchId = currentCoveringBatchId.Value;
                                                        planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].EventKind = BreedingEventKind.Ultrasonography;
                                                        planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].SowsToNumber + 1;
                                                    }
                                                }
                                            }

                                            #region Dernier événement de mise bas

                                            // Farrowing batch. A sow whose last event is a
                                            // covering or a non-empty ultrasound counts for the
                                            // batch of that event. When coverings are not an input
                                            // event, an uncovered sow is forecast to a covering
                                            // batch and counted for its farrowing; otherwise
                                            // uncovered sows add nothing here.
                                            currentCoveringBatchId = null;
                                            if (lastEventKind == BreedingEventKind.Covering
                                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                                            {
                                                currentCoveringBatchId = lastEventBatchId;
                                            }
                                            else if (!isInputCoveringEvent)
                                            {
                                                nextCoveringDate = null;
                                                if (lastEventKind == null)
                                                    nextCoveringDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                                                else if (lastEventKind == BreedingEventKind.Heat)
                                                    nextCoveringDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEventDate.Value });
                                                else if (lastEventKind == BreedingEventKind.Abortion
                                                    || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                                    nextCoveringDate = lastEventDate;
                                                else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                                    nextCoveringDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                                                if (nextCoveringDate != null)
                                                {
                                                    Guid? foundBatchId = coveringBatches.Where(item => Lanlavik.DateHelper.IsGreaterThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMin, Lanlavik.DateComparisonType.DateOnly)
                                                                                                    && Lanlavik.DateHelper.IsLessThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMax, Lanlavik.DateComparisonType.DateOnly))
                                                                                        .Select(item => item.BatchId)
                                                                                        .FirstOrDefault();

                                                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(foundBatchId))
                                                        currentCoveringBatchId = foundBatchId;
                                                }
                                            }

                                            // HasValue skips sows with no batch. The key test uses
                                            // .Value.ToString, while the updates use the
                                            // nullable's ToString; both give the same text for a
                                            // set value.
                                            if (currentCoveringBatchId.HasValue)
                                            {
                                                if (planningEventsBatch.ContainsKey(currentCoveringBatchId.Value.ToString() + BreedingEventKind.Farrowing.ToString()))
                                                {
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].BatchId = currentCoveringBatchId.Value;
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].EventKind = BreedingEventKind.Farrowing;
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].SowsToNumber + 1;
                                                }
                                            }

                                            #endregion

                                            #region Dernier événement de sevrage

                                            // Weaning batch. A farrowed or partially weaned sow
                                            // counts for the batch of that event. The next test
                                            // covers sows still carrying, so such a sow counts for
                                            // both farrowing and weaning in her covering's batch.
                                            // The two conditions exclude each other.
                                            if (lastEventKind == BreedingEventKind.Farrowing
                                                || (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning))
                                            {
                                                currentCoveringBatchId = lastEventBatchId;

                                                if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()))
                                                {
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].BatchId = currentCoveringBatchId.Value;
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].EventKind = BreedingEventKind.Weaning;
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber + 1;
                                                }
                                            }

                                            if (lastEventKind == BreedingEventKind.Covering
                                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                                            {
                                                currentCoveringBatchId = lastEventBatchId;

                                                if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()))
                                                {
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].BatchId = currentCoveringBatchId.Value;
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].EventKind = BreedingEventKind.Weaning;
                                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber + 1;
                                                }
                                            }

                                            #endregion
                                        }
                                        else
                                        {
                                            // Weekly planning. Each forecast date inside the
                                            // window adds one sow to the week it falls in.
                                            if (isInputCoveringEvent)
                                            {
                                                nextCoveringDate = null;

                                                if (lastEventKind == null)
                                                    nextCoveringDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                                                else if (lastEventKind == BreedingEventKind.Heat)
                                                    nextCoveringDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEventDate.Value });
                                                else if (lastEventKind == BreedingEventKind.Abortion
                                                    || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                                    nextCoveringDate = lastEventDate;
                                                else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                                    nextCoveringDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                                                // Between keeps only forecasts inside the window.
                                                // The week key is the day offset divided by 7, with
                                                // the remainder dropped: a start on day 0 and a
                                                // forecast on day 17 give 17 / 7 = 2.
                                                if (nextCoveringDate != null && PODateHelper.Between(nextCoveringDate.Value, startPeriod.Value, endPeriod.Value))
                                                {
                                                    diff = System.Math.Abs((nextCoveringDate.Value - startPeriod.Value).Days / 7);
                                                    planningEventsPeriod[diff].SowsToCoverNumber = planningEventsPeriod[diff].SowsToCoverNumber + 1;
                                                }

                                                // A covered sow is due for an ultrasound
                                                // coveringUltrasonIntervalAverageValue days after
                                                // covering. A covering on day 3 with an average of
                                                // 28 gives day 31, week key 4 from a start on day 0.
                                                if (lastEventKind == BreedingEventKind.Covering)
                                                {
                                                    if (Lanlavik.DateHelper.IsGreaterThanOrEqualTo(lastEventDate.Value.AddDays(coveringUltrasonIntervalAverageValue), startPeriod, Lanlavik.DateComparisonType.DateOnly)
                                                        && Lanlavik.DateHelper.IsLessThanOrEqualTo(lastEventDate.Value.AddDays(coveringUltrasonIntervalAverageValue), endPeriod, Lanlavik.DateComparisonType.DateOnly))
                                                    {
                                                        diff = System.Math.Abs((lastEventDate.Value.AddDays(coveringUltrasonIntervalAverageValue) - startPeriod.Value).Days / 7);
                                                        planningEventsPeriod[diff].SowsToUltrasonographyNumber = planningEventsPeriod[diff].SowsToUltrasonographyNumber + 1;
                                                    }
                                                }

                                                // A doubtful ultrasound schedules a repeat scan
                                                // doubtfulUltrasonUltrasonIntervalAverageValue days
                                                // later, in the week that date falls in.
                                                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.DoubtfulUltrasonography)
                                                {
                                                    if (PODateHelper.Between(lastEventDate.Value.AddDays(doubtfulUltrasonUltrasonIntervalAverageValue), startPeriod.Value, endPeriod.Value))
                                                    {
                                                        diff = System.Math.Abs((lastEventDate.Value.AddDays(doubtfulUltrasonUltrasonIntervalAverageValue) - startPeriod.Value).Days / 7);
                                                        planningEventsPeriod[diff].SowsToUltrasonographyNumber = planningEventsPeriod[diff].SowsToUltrasonographyNumber + 1;
                                                    }
                                                }
                                            }

                                            // Farrowing forecast. A sow whose last event is a
                                            // covering or a non-empty ultrasound farrows
                                            // coveringFarrowingAverageValue days after
                                            // lastCoveringDate, so a covering on day 10 plus 115
                                            // gives day 125. Uncovered sows get a forecast only
                                            // when coverings are not an input event, by adding the
                                            // same average to their covering forecast.
                                            nextFarrowingDate = null;
                                            if (lastEventKind == BreedingEventKind.Covering
                                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                                            {
                                                nextFarrowingDate = lastCoveringDate.Value.AddDays(coveringFarrowingAverageValue);
                                            }
                                            else if (!isInputCoveringEvent)
                                            {
                                                if (lastEventKind == null)
                                                    nextFarrowingDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) }).AddDays(coveringFarrowingAverageValue);
                                                else if (lastEventKind == BreedingEventKind.Heat)
                                                    nextFarrowingDate = PODateHelper.Max(new[] {
                                                        sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                                        lastEventDate.Value }).AddDays(coveringFarrowingAverageValue);
                                                else if (lastEventKind == BreedingEventKind.Abortion
                                                    || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                                    nextFarrowingDate = lastEventDate.Value.AddDays(coveringFarrowingAverageValue);
                                                else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                                    nextFarrowingDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0)).AddDays(coveringFarrowingAverageValue);
                                            }

                                            if (nextFarrowingDate != null && PODateHelper.Between(nextFarrowingDate.Value, startPeriod.Value, endPeriod.Value))
                                            {
                                                diff = System.Math.Abs((nextFarrowingDate.Value - startPeriod.Value).Days / 7);
                                                planningEventsPeriod[diff].SowsToFarrowNumber = planningEventsPeriod[diff].SowsToFarrowNumber + 1;
                                            }

                                            // A farrowed sow is due for weaning
                                            // averageAgeInTheWeaning days after farrowing.
                                            if (lastEventKind == BreedingEventKind.Farrowing && PODateHelper.Between(lastEventDate.Value.AddDays(averageAgeInTheWeaning), startPeriod.Value, endPeriod.Value))
                                            {
                                                diff = System.Math.Abs((lastEventDate.Value.AddDays(averageAgeInTheWeaning) - startPeriod.Value).Days / 7);
                                                planningEventsPeriod[diff].SowsToWeanNumber = planningEventsPeriod[diff].SowsToWeanNumber + 1;
                                            }

                                            // After a partial weaning, the final weaning is
                                            // forecast at the later of two dates: farrowing plus
                                            // the average weaning age, and the day after the
                                            // partial weaning. A farrowing on day 0, an average of
                                            // 28 and a partial weaning on day 30 give max(28, 31)
                                            // = 31.
                                            if (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning)
                                            {
                                                if (PODateHelper.Between(PODateHelper.Max(new[] { currentEventFAIntervalDate.Value.AddDays(averageAgeInTheWeaning), lastEventDate.Value.AddDays(1) }), startPeriod.Value, endPeriod.Value))
                                                {
                                                    diff = System.Math.Abs((PODateHelper.Max(new[] { currentEventFAIntervalDate.Value.AddDays(averageAgeInTheWeaning), lastEventDate.Value.AddDays(1) }) - startPeriod.Value).Days / 7);
                                                    planningEventsPeriod[diff].SowsToWeanNumber = planningEventsPeriod[diff].SowsToWeanNumber + 1;
                                                }
                                            }

                                            // Sows still carrying are also forecast to wean, at
                                            // covering plus the farrowing and weaning averages.
                                            // With averages of 115 and 28, that is 143 days after
                                            // covering.
                                            if (lastEventKind == BreedingEventKind.Covering
                                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                                            {
                                                if (PODateHelper.Between(lastCoveringDate.Value.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning), startPeriod.Value, endPeriod.Value))
                                                {
                                                    diff = System.Math.Abs((lastCoveringDate.Value.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning) - startPeriod.Value).Days / 7);
                                                    planningEventsPeriod[diff].SowsToWeanNumber = planningEventsPeriod[diff].SowsToWeanNumber + 1;
                                                }
                                            }
                                        }

                                        // LivestockParity counts present females by the parity of
                                        // their last cycle event; a sow with none is counted under
                                        // 0. Two sows of parity 2 give a value of 2 under key 2.
                                        if (ret.LivestockParity.ContainsKey(lastEventParity))
                                        {
                                            ret.LivestockParity[lastEventParity] = ret.LivestockParity[lastEventParity] + 1;
                                        }
                                        else
                                        {
                                            ret.LivestockParity.Add(lastEventParity, 1);
                                        }
                                    }
                                }

                                // variables temporaires à réinitialiser pour la nouvelle truie
                                currentEventFAIntervalDate = null;
                                // Clearing these makes the next sow start with no cycle event, so
                                // her forecasts use the entry and birth-date rules until she has
                                // one.
                                lastEventSex = null;
                                sowBirthDate = null;
                                lastEntryDate = null;
                                lastOutputDate = null;
                                lastEventKind = null;
                                lastEventNature = null;
                                lastEventParity = 0;
                                lastEventDate = null;
                                lastEventBatchId = null;
                                lastEventPregnancyState = null;
                                lastCycleStartingDate = null;
                                lastWeaningDate = null;
                                abortionCycleDate = null;
                                lastAbortionDate = null;
                                lastAbortionParity = null;
                                nextSkip = false;
                            }

                            // Cycle state is cleared on both a breeder change and a parity rise.
                            // With coveringOrder at 0, the next covering counts as first again.
                            // Clearing the pending values means a covering still pending is never
                            // added.
                            insideBreeder = false;
                            coveringOrder = 0;
                            lastCoveringDate = null;
                            coveringDaysTmp = 0;
                            covering = 0;
                            firstCovering = 0;
                            coveringGiltTmp = 0;
                            coveringGiltAgeSumTmp = 0;
                            qualifiedCoveringNumberTmp = 0;
                            fertilizingCoveringNumberTmp = 0;
                            unreformedFertilizingCoveringNumberTmp = 0;
                            emptyUltrasonographyNumberTmp = 0;
                            emptyReformedFemaleNumberTmp = 0;
                            reformedOtherFemaleNumberTmp = 0;
                            lastLastLivebornNumber = 0;
                            lastLastStillbornNumber = 0;
                            lastLastAdoptedNumber = 0;
                            lastLastRemovedNumber = 0;
                            intermediateWeanedByNumber = 0;
                            intermediateWeaningAge = 0;
                            intermediateWeanedWeight = 0;
                        }

                        // Only kinds already present as keys are tracked. For each, the latest
                        // in-UP event date, compared by date only, and its BatchId are kept. In
                        // cockpit runs this includes male events.
                        if (cockpitResults && breedingEvent.EventInUP)
                        {
                            if (lastEventDatas.ContainsKey(breedingEvent.Kind) && Lanlavik.DateHelper.IsGreaterThan(breedingEvent.EventDate, lastEventDatas[breedingEvent.Kind].EventDateMax, Lanlavik.DateComparisonType.DateOnly))
                            {
                                lastEventDatas[breedingEvent.Kind].EventDateMax = breedingEvent.EventDate;
                                lastEventDatas[breedingEvent.Kind].BatchId = breedingEvent.BatchId;
                            }

                            // In-UP other-female cullings that fall within the culling window are
                            // counted per CullingCauseId. The window dates and the cause id are
                            // read with .Value.
                            if (breedingEvent.Kind == BreedingEventKind.Output && breedingEvent.Nature == BreedingEventNature.OtherFemaleCulling
                                && PODateHelper.Between(breedingEvent.EventDate, cullingCauseStartDate.Value, cullingCauseEndDate.Value))
                            {
                                // The as cast gives null unless the event is a
                                // SowCareerResultBreedingOutput, so outputs of this nature must be
                                // of that type.
                                SowCareerResultBreedingOutput breedingOutput = breedingEvent as SowCareerResultBreedingOutput;

                                if (ret.CullingCauses != null)
                                {
                                    if (ret.CullingCauses.ContainsKey(breedingOutput.CullingCauseId.Value))
                                    {
                                        ret.CullingCauses[breedingOutput.CullingCauseId.Value] = ret.CullingCauses[breedingOutput.CullingCauseId.Value] + 1;
                                    }
                                    else
                                    {
                                        ret.CullingCauses.Add(breedingOutput.CullingCauseId.Value, 1);
                                    }
                                }
                            }
                        }

                        // Kinds with no case here, such as Ultrasonography or Integration, only
                        // update the shared state after the switch. Their effect shows later
                        // through lastEventKind and lastEventNature.
                        switch (breedingEvent.Kind)
                        {
                            // Heat after an attributed covering means that covering failed.
                            case BreedingEventKind.Heat:
                                {
                                    #region Retour en chaleur

                                    if (insideBreeder)
                                    {
                                        // Only a record with nothing pending is counted. With
                                        // covering == 1, the record is closed below with nothing
                                        // added and no row.
                                        if (covering == 0)
                                        {
                                            // Heat that follows an empty ultrasound is counted as
                                            // an empty ultrasound, not as a heat.
                                            if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography)
                                            {
                                                bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                                bdcResultTmp.EmptyUltrasonographyNumber = PONumericHelper.Nvl(bdcResultTmp.EmptyUltrasonographyNumber, 0) + 1;
                                                bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0);
                                                bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0);
                                            }
                                            else
                                            {
                                                bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                                bdcResultTmp.HeatNumber = PONumericHelper.Nvl(bdcResultTmp.HeatNumber, 0) + 1;
                                                bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0);
                                                bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0);
                                            }

                                            // The row's exit event is the earlier empty ultrasound
                                            // when there was one, and the heat itself otherwise.
                                            if (breederDetail)
                                            {
                                                insideBreederIsFertilizedCovering = false;
                                                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography)
                                                {
                                                    insideBreederBatchExitKind = lastEventKind;
                                                    insideBreederBatchExitNature = lastEventNature;
                                                    insideBreederBatchExitDate = lastEventDate;
                                                }
                                                else
                                                {
                                                    insideBreederBatchExitKind = breedingEvent.Kind;
                                                    insideBreederBatchExitNature = breedingEvent.Nature;
                                                    insideBreederBatchExitDate = breedingEvent.EventDate;
                                                }

                                                // Pregnancy state is not known for a heat exit.
                                                insideBreederBatchExitPregnancy = null;
                                                SowBatchCriterion sbctresult = new SowBatchCriterion
                                                {
                                                    SowId = insideBreederSowId.Value,
                                                    BatchId = insideBreederBatchId,
                                                    StartDate = insideBreederStartDate,
                                                    EndDate = insideBreederEndDate,
                                                    RegisterNo = insideBreederRegisterNo,
                                                    AdditionalNo = insideBreederAdditionalNo,
                                                    Sex = insideBreederSex,
                                                    BreedId = insideBreederBreedId,
                                                    Parity = insideBreederParity,
                                                    CoveringDate = insideBreederCoveringDate,
                                                    CoveringId = insideBreederCoveringId,
                                                    CoveringTypeId = insideBreederCoveringTypeId,
                                                    CoveringMoment = insideBreederCoveringMoment,
                                                    CoveringOrder = insideBreederCoveringOrder,
                                                    IsFertilizedCovering = insideBreederIsFertilizedCovering,
                                                    BatchExitKind = insideBreederBatchExitKind,
                                                    BatchExitNature = insideBreederBatchExitNature,
                                                    BatchExitDate = insideBreederBatchExitDate,
                                                    BatchExitPregnancy = insideBreederBatchExitPregnancy,
                                                    FarrowingDate = insideBreederFarrowingDate,
                                                    LivebornNumber = insideBreederLivebornNumber,
                                                    LivebornTotalWeight = insideBreederLivebornTotalWeight,
                                                    LivebornAverageWeight = insideBreederLivebornAverageWeight,
                                                    MaleLivebornNumber = insideBreederMaleLivebornNumber,
                                                    StillbornNumber = insideBreederStillbornNumber,
                                                    MummifiedNumber = insideBreederMummifiedNumber,
                                                    AdoptedNumber = insideBreederAdoptedNumber,
                                                    RemovedNumber = insideBreederRemovedNumber,
                                                    KeptNumber = insideBreederKeptNumber,
                                                    DeadNumber = insideBreederDeadNumber,
                                                    WeaningDate = insideBreederWeaningDate,
                                                    WeaningNature = insideBreederWeaningNature,
                                                    WeanedByNumber = insideBreederWeanedByNumber,
                                                    WeanedAverageAge = insideBreederWeanedAverageAge,
                                                    WeanedTotalWeight = insideBreederWeanedTotalWeight,
                                                    WeanedAverageWeight = insideBreederWeanedAverageWeight
                                                };

                                                sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                                                    : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                                                sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                                                    : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                                                sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                                                    : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                                                sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                                                    : insideBreederLivebornNumber + insideBreederStillbornNumber;

                                                sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                                                    : insideBreederAdoptedNumber - insideBreederRemovedNumber;

                                                sbctresult.IntervalWeaningFertilizingCovering = insideBreederIsFertilizedCovering != true || lastCycleStartingDate == null ? (decimal?)null
                                                    : (insideBreederCoveringDate.Value - lastCycleStartingDate.Value).Days;
                                                ret.SowBatchCriteria.Add(sbctresult);
                                            }
                                        }

                                        // The record is closed even when nothing was counted.
                                        insideBreeder = false;
                                    }

                                    #endregion

                                    break;
                                }

                            // A covering first closes any open record, then tries to attribute
                            // itself to a batch or period and open a new one.
                            case BreedingEventKind.Covering:
                                {
                                    #region Saillie

                                    // An abortion becomes a cycle start once a covering of a
                                    // higher parity follows it. An abortion at parity 2 then a
                                    // covering at parity 3 takes the abortion date. A covering at
                                    // parity 2 keeps the previous abortionCycleDate.
                                    abortionCycleDate = lastAbortionDate.HasValue && lastAbortionParity < breedingEvent.Parity ? lastAbortionDate : abortionCycleDate;
                                    // The cycle start is the later of the last full weaning and
                                    // that abortion: a weaning on day 100 and an abortion on day
                                    // 130 give day 130.
                                    lastCycleStartingDate = PODateHelper.Max(lastWeaningDate, abortionCycleDate);

                                    // coveringEvent is null unless the event is a
                                    // SowCareerResultBreedingCovering. It is read only for row
                                    // fields, when breederDetail is set.
                                    SowCareerResultBreedingCovering coveringEvent = breedingEvent as SowCareerResultBreedingCovering;
                                    // Every covering of the sow raises the order, even one that is
                                    // never attributed.
                                    coveringOrder++;

                                    // A covering while a record is open is a repeat covering,
                                    // meaning the earlier one failed.
                                    if (insideBreeder)
                                    {
                                        if (covering == 0)
                                        {
                                            // A covering after an empty ultrasound counts as an
                                            // empty ultrasound; otherwise it counts as a covering
                                            // on covering. Either way the earlier covering is
                                            // qualified but not fertile.
                                            if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography)
                                            {
                                                bdcResultTmp.EmptyUltrasonographyNumber = PONumericHelper.Nvl(bdcResultTmp.EmptyUltrasonographyNumber, 0) + 1;
                                            }
                                            else
                                            {
                                                bdcResultTmp.CoveringOnCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringOnCoveringNumber, 0) + 1;
                                            }

                                            bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                            bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0);
                                            bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0);

                                            if (breederDetail)
                                            {
                                                insideBreederIsFertilizedCovering = false;
                                                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography)
                                                {
                                                    insideBreederBatchExitKind = lastEventKind;
                                                    insideBreederBatchExitNature = lastEventNature;
                                                    insideBreederBatchExitDate = lastEventDate;
                                                }
                                                else
                                                {
                                                    insideBreederBatchExitKind = breedingEvent.Kind;
                                                    insideBreederBatchExitNature = breedingEvent.Nature;
                                                    insideBreederBatchExitDate = breedingEvent.EventDate;
                                                }

                                                insideBreederBatchExitPregnancy = null;
                                                SowBatchCriterion sbctresult = new SowBatchCriterion
                                                {
                                                    SowId = insideBreederSowId.Value,
                                                    BatchId = insideBreederBatchId,
                                                    StartDate = insideBreederStartDate,
                                                    EndDate = insideBreederEndDate,
                                                    RegisterNo = insideBreederRegisterNo,
                                                    AdditionalNo = insideBreederAdditionalNo,
                                                    Sex = insideBreederSex,
                                                    BreedId = insideBreederBreedId,
                                                    Parity = insideBreederParity,
                                                    CoveringDate = insideBreederCoveringDate,
                                                    CoveringId = insideBreederCoveringId,
                                                    CoveringTypeId = insideBreederCoveringTypeId,
                                                    CoveringMoment = insideBreederCoveringMoment,
                                                    CoveringOrder = insideBreederCoveringOrder,
                                                    IsFertilizedCovering = insideBreederIsFertilizedCovering,
                                                    BatchExitKind = insideBreederBatchExitKind,
                                                    BatchExitNature = insideBreederBatchExitNature,
                                                    BatchExitDate = insideBreederBatchExitDate,
                                                    BatchExitPregnancy = insideBreederBatchExitPregnancy,
                                                    FarrowingDate = insideBreederFarrowingDate,
                                                    LivebornNumber = insideBreederLivebornNumber,
                                                    LivebornTotalWeight = insideBreederLivebornTotalWeight,
                                                    LivebornAverageWeight = insideBreederLivebornAverageWeight,
                                                    MaleLivebornNumber = insideBreederMaleLivebornNumber,
                                                    StillbornNumber = insideBreederStillbornNumber,
                                                    MummifiedNumber = insideBreederMummifiedNumber,
                                                    AdoptedNumber = insideBreederAdoptedNumber,
                                                    RemovedNumber = insideBreederRemovedNumber,
                                                    KeptNumber = insideBreederKeptNumber,
                                                    DeadNumber = insideBreederDeadNumber,
                                                    WeaningDate = insideBreederWeaningDate,
                                                    WeaningNature = insideBreederWeaningNature,
                                                    WeanedByNumber = insideBreederWeanedByNumber,
                                                    WeanedAverageAge = insideBreederWeanedAverageAge,
                                                    WeanedTotalWeight = insideBreederWeanedTotalWeight,
                                                    WeanedAverageWeight = insideBreederWeanedAverageWeight
                                                };

                                                sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                                                    : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                                                sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                                                    : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                                                sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                                                    : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                                                sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                                                    : insideBreederLivebornNumber + insideBreederStillbornNumber;

                                                sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                                                    : insideBreederAdoptedNumber - insideBreederRemovedNumber;
                                                ret.SowBatchCriteria.Add(sbctresult);
                                            }
                                        }

                                        // Closing here, before the lookup below, lets this
                                        // covering open its own record.
                                        insideBreeder = false;
                                    }

                                    // Batch mode attributes by the covering's BatchId, which must
                                    // be found in batches. A null or unknown id leaves the
                                    // covering unattributed.
                                    batchIdisFound = false;
                                    if (batches != null)
                                    {
                                        if (breedingEvent.BatchId != null)
                                        {
                                            batchIdisFound = batchesDictionary.ContainsKey(breedingEvent.BatchId.Value);
                                            if (batchIdisFound)
                                            {
                                                batch = batchesDictionary[breedingEvent.BatchId.Value];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        batchIdisFound = false;
                                        // After an in-UP transfer of another female out, periods
                                        // mode skips attribution until the flag is cleared.
                                        if (!nextSkip)
                                        {
                                            // The first period in enumeration order whose start is
                                            // on or before the covering date and whose end is on
                                            // or after it wins. When periods overlap, the first
                                            // one enumerated takes the covering.
                                            period = periods.FirstOrDefault(item => Lanlavik.DateHelper.IsGreaterThanOrEqualTo(breedingEvent.EventDate, item.Key, Lanlavik.DateComparisonType.DateOnly)
                                                                                 && Lanlavik.DateHelper.IsLessThanOrEqualTo(breedingEvent.EventDate, item.Value, Lanlavik.DateComparisonType.DateOnly));
                                            batchIdisFound = (period.Key != null);
                                        }
                                    }

                                    if (batchIdisFound)
                                    {
                                        // A match opens a record for this covering, whatever
                                        // happened to earlier coverings of the sow.
                                        BatchResultSemiElaboratedCriterion batchResultSemiElaboratedCriterion = new BatchResultSemiElaboratedCriterion();
                                        insideBreeder = true;
                                        if (batches != null)
                                        {
                                            if (breedingEvent.BatchId != null)
                                            {
                                                // An existing criterion for this BatchId is reused,
                                                // so the batch keeps a single set of counters.
                                                if (dictionaryCriteria.ContainsKey(breedingEvent.BatchId.Value))
                                                {
                                                    batchResultSemiElaboratedCriterion = dictionaryCriteria[breedingEvent.BatchId.Value];
                                                }
                                                else
                                                {
                                                    batchResultSemiElaboratedCriterion = null;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Periods mode finds the criterion by comparing its
                                            // StartDate with the period start, by date only.
                                            batchResultSemiElaboratedCriterion = ret.BatchSemiElaboratedCriteria.Find(item => Lanlavik.DateHelper.IsEqualTo(item.StartDate, period.Key, Lanlavik.DateComparisonType.DateOnly));
                                        }

                                        // A new criterion is created and added once per batch or
                                        // period.
                                        if (batchResultSemiElaboratedCriterion == null)
                                        {
                                            bdcResultTmp = new BatchResultSemiElaboratedCriterion();

                                            if (batches != null)
                                            {
                                                // Batch mode copies the batch date, name and
                                                // theoretical weaning date from the batch found
                                                // above.
                                                bdcResultTmp.BatchId = breedingEvent.BatchId;
                                                bdcResultTmp.BatchEventDate = batch.EventDate;
                                                bdcResultTmp.GroupName = batch.Name;
                                                bdcResultTmp.GroupNameGraph = batch.Name;
                                                bdcResultTmp.TheoricaleWeaningDate = batch.WeaningDate;

                                                if (breedingEvent.BatchId != null)
                                                {
                                                    dictionaryCriteria.Add(bdcResultTmp.BatchId.Value, bdcResultTmp);
                                                }
                                            }
                                            else
                                            {
                                                // Periods have no id, so each new period criterion
                                                // gets a fresh Guid, different on every call.
                                                bdcResultTmp.BatchId = Guid.NewGuid();
                                                bdcResultTmp.StartDate = period.Key;
                                                bdcResultTmp.EndDate = period.Value;
                                                // Labels use the "dd/MM/yy" custom format, in which
                                                // "/" becomes the current culture's date separator.
                                                // The full label joins start and end with " - ", and
                                                // the graph label shows only the start.
                                                bdcResultTmp.GroupName = period.Key.Value.Date.ToString("dd/MM/yy", CultureInfo.CurrentCulture) + " - " + period.Value.Value.Date.ToString("dd/MM/yy", CultureInfo.CurrentCulture);
                                                bdcResultTmp.GroupNameGraph = period.Key.Value.Date.ToString("dd/MM/yy", CultureInfo.CurrentCulture);
                                            }
                                            ret.BatchSemiElaboratedCriteria.Add(bdcResultTmp);
                                        }
                                        else
                                        {
                                            bdcResultTmp = batchResultSemiElaboratedCriterion;
                                        }

                                        // The covering's age on today, in whole days. Today on day
                                        // 300 and a covering on day 260 give 40, which is later
                                        // summed into CoveringDays.
                                        coveringDaysTmp = (today - breedingEvent.EventDate).Days;

                                        covering = 1;
                                        // firstCovering is 1 only for the first covering of the
                                        // cycle. A covering after a return to heat in the same
                                        // parity has coveringOrder 2 and adds 0 to
                                        // FirstCoveringNumber.
                                        firstCovering = coveringOrder == 1 ? 1 : 0;
                                        // A covering at parity 1 counts as a gilt covering, and
                                        // the gilt's age at covering goes to CoveringGiltAgeSum:
                                        // born on day 0 and covered on day 230 adds 230. Without a
                                        // BirthDate, the age value keeps its previous content.
                                        coveringGiltTmp = breedingEvent.Parity == 1 ? 1 : 0;
                                        if (breedingEvent.BirthDate != null)
                                        {
                                            coveringGiltAgeSumTmp = breedingEvent.Parity == 1 ? (breedingEvent.EventDate - breedingEvent.BirthDate.Value).Days : 0;
                                        }

                                        // The row fields are reset for the new record: identity
                                        // and covering data come from this event, and every
                                        // outcome field becomes null. Batch mode stores the
                                        // BatchId and no dates; periods mode stores the period
                                        // dates and no BatchId.
                                        if (breederDetail)
                                        {
                                            insideBreederBatchId = batches == null ? (Guid?)null : breedingEvent.BatchId;
                                            insideBreederStartDate = batches == null ? period.Key : null;
                                            insideBreederEndDate = batches == null ? period.Value : null;
                                            insideBreederSowId = breedingEvent.BreederId;
                                            insideBreederRegisterNo = breedingEvent.RegisterNo;
                                            insideBreederAdditionalNo = breedingEvent.AdditionalNo;
                                            insideBreederSex = breedingEvent.Sex;
                                            insideBreederBreedId = breedingEvent.BreedId;
                                            insideBreederParity = breedingEvent.Parity;
                                            insideBreederCoveringDate = breedingEvent.EventDate;
                                            insideBreederCoveringId = breedingEvent.Id;
                                            // coveringEvent must be non-null here, so with
                                            // breederDetail every attributed covering must be a
                                            // SowCareerResultBreedingCovering.
                                            insideBreederCoveringTypeId = coveringEvent.CoveringTypeId;
                                            insideBreederCoveringMoment = coveringEvent.DayMoment;
                                            insideBreederCoveringOrder = coveringOrder;
                                            insideBreederIsFertilizedCovering = null;
                                            insideBreederBatchExitKind = null;
                                            insideBreederBatchExitNature = null;
                                            insideBreederBatchExitDate = null;
                                            insideBreederBatchExitPregnancy = null;
                                            insideBreederFarrowingDate = null;
                                            insideBreederLivebornNumber = null;
                                            insideBreederLivebornTotalWeight = null;
                                            insideBreederLivebornAverageWeight = null;
                                            insideBreederMaleLivebornNumber = null;
                                            insideBreederStillbornNumber = null;
                                            insideBreederMummifiedNumber = null;
                                            insideBreederAdoptedNumber = null;
                                            insideBreederRemovedNumber = null;
                                            insideBreederKeptNumber = null;
                                            insideBreederDeadNumber = null;
                                            insideBreederWeaningDate = null;
                                            insideBreederWeaningNature = null;
                                            insideBreederWeanedByNumber = null;
                                            insideBreederWeanedTotalWeight = null;
                                            insideBreederWeanedAverageWeight = null;
                                            insideBreederWeanedAverageAge = null;
                                        }

                                        // In batch mode, or for an in-UP covering, the covering
                                        // counts at once and the pending values are cleared. In
                                        // periods mode, a covering outside UP stays pending until
                                        // an outcome adds it.
                                        if (breedingEvent.EventInUP || batches != null)
                                        {
                                            bdcResultTmp.CoveringDays = PONumericHelper.Nvl(bdcResultTmp.CoveringDays, 0) + coveringDaysTmp;
                                            bdcResultTmp.CoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringNumber, 0) + covering;
                                            bdcResultTmp.FirstCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FirstCoveringNumber, 0) + firstCovering;
                                            bdcResultTmp.CoveringGiltNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltNumber, 0) + coveringGiltTmp;
                                            bdcResultTmp.CoveringGiltAgeSum = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltAgeSum, 0) + coveringGiltAgeSumTmp;

                                            coveringDaysTmp = 0;
                                            covering = 0;
                                            firstCovering = 0;
                                            coveringGiltTmp = 0;
                                            coveringGiltAgeSumTmp = 0;
                                        }
                                    }

                                    // Recorded for every covering, so later day counts measure
                                    // from the most recent one.
                                    lastCoveringDate = breedingEvent.EventDate;

                                    #endregion

                                    break;
                                }

                            // An in-UP abortion closes the record as a fertile covering that ended
                            // early; outside UP it leaves the record open. Its date and parity are
                            // kept either way for the next cycle start.
                            case BreedingEventKind.Abortion:
                                {
                                    #region Avortement

                                    if (insideBreeder && breedingEvent.EventInUP)
                                    {
                                        // A covering still pending is added before the outcome, so
                                        // the covering and its outcome land on the same batch.
                                        bdcResultTmp.CoveringDays = PONumericHelper.Nvl(bdcResultTmp.CoveringDays, 0) + coveringDaysTmp;
                                        bdcResultTmp.CoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringNumber, 0) + covering;
                                        bdcResultTmp.CoveringGiltNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltNumber, 0) + coveringGiltTmp;
                                        bdcResultTmp.FirstCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FirstCoveringNumber, 0) + firstCovering;
                                        bdcResultTmp.CoveringGiltAgeSum = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltAgeSum, 0) + coveringGiltAgeSumTmp;
                                        bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                        bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0) + 1;
                                        bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0) + 1;
                                        bdcResultTmp.AbortionNumber = PONumericHelper.Nvl(bdcResultTmp.AbortionNumber, 0) + 1;
                                        coveringDaysTmp = 0;
                                        covering = 0;
                                        firstCovering = 0;
                                        coveringGiltTmp = 0;
                                        coveringGiltAgeSumTmp = 0;

                                        if (breederDetail)
                                        {
                                            // The row is marked fertile, with the abortion as
                                            // exit.
                                            insideBreederIsFertilizedCovering = true;
                                            insideBreederBatchExitKind = breedingEvent.Kind;
                                            insideBreederBatchExitNature = breedingEvent.Nature;
                                            insideBreederBatchExitDate = breedingEvent.EventDate;
                                            insideBreederBatchExitPregnancy = null;
                                            SowBatchCriterion sbctresult = new SowBatchCriterion
                                            {
                                                SowId = insideBreederSowId.Value,
                                                BatchId = insideBreederBatchId,
                                                StartDate = insideBreederStartDate,
                                                EndDate = insideBreederEndDate,
                                                RegisterNo = insideBreederRegisterNo,
                                                AdditionalNo = insideBreederAdditionalNo,
                                                Sex = insideBreederSex,
                                                BreedId = insideBreederBreedId,
                                                Parity = insideBreederParity,
                                                CoveringDate = insideBreederCoveringDate,
                                                CoveringId = insideBreederCoveringId,
                                                CoveringTypeId = insideBreederCoveringTypeId,
                                                CoveringMoment = insideBreederCoveringMoment,
                                                CoveringOrder = insideBreederCoveringOrder,
                                                IsFertilizedCovering = insideBreederIsFertilizedCovering,
                                                BatchExitKind = insideBreederBatchExitKind,
                                                BatchExitNature = insideBreederBatchExitNature,
                                                BatchExitDate = insideBreederBatchExitDate,
                                                BatchExitPregnancy = insideBreederBatchExitPregnancy,
                                                FarrowingDate = insideBreederFarrowingDate,
                                                LivebornNumber = insideBreederLivebornNumber,
                                                LivebornTotalWeight = insideBreederLivebornTotalWeight,
                                                LivebornAverageWeight = insideBreederLivebornAverageWeight,
                                                MaleLivebornNumber = insideBreederMaleLivebornNumber,
                                                StillbornNumber = insideBreederStillbornNumber,
                                                MummifiedNumber = insideBreederMummifiedNumber,
                                                AdoptedNumber = insideBreederAdoptedNumber,
                                                RemovedNumber = insideBreederRemovedNumber,
                                                KeptNumber = insideBreederKeptNumber,
                                                DeadNumber = insideBreederDeadNumber,
                                                WeaningDate = insideBreederWeaningDate,
                                                WeaningNature = insideBreederWeaningNature,
                                                WeanedByNumber = insideBreederWeanedByNumber,
                                                WeanedAverageAge = insideBreederWeanedAverageAge,
                                                WeanedTotalWeight = insideBreederWeanedTotalWeight,
                                                WeanedAverageWeight = insideBreederWeanedAverageWeight
                                            };

                                            sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                                                : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                                            sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                                                : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                                            sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                                                : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                                            sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                                                : insideBreederLivebornNumber + insideBreederStillbornNumber;

                                            sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                                                : insideBreederAdoptedNumber - insideBreederRemovedNumber;

                                            sbctresult.IntervalWeaningFertilizingCovering = insideBreederIsFertilizedCovering != true || lastCycleStartingDate == null ? (decimal?)null
                                                : (insideBreederCoveringDate.Value - lastCycleStartingDate.Value).Days;
                                            ret.SowBatchCriteria.Add(sbctresult);
                                        }

                                        insideBreeder = false;
                                    }

                                    lastAbortionDate = breedingEvent.EventDate;
                                    lastAbortionParity = breedingEvent.Parity;

                                    #endregion

                                    break;
                                }

                            // An in-UP farrowing counts the fertile covering and the litter, but
                            // leaves the record open for the weaning.
                            case BreedingEventKind.Farrowing:
                                {
                                    #region Mise bas

                                    // sowBreedingFarrowing is null unless the event is a
                                    // SowCareerResultBreedingFarrowing. Its fields are read only
                                    // when counting.
                                    SowCareerResultBreedingFarrowing sowBreedingFarrowing = breedingEvent as SowCareerResultBreedingFarrowing;

                                    if (insideBreeder && breedingEvent.EventInUP)
                                    {
                                        bdcResultTmp.CoveringDays = PONumericHelper.Nvl(bdcResultTmp.CoveringDays, 0) + coveringDaysTmp;
                                        bdcResultTmp.CoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringNumber, 0) + covering;
                                        bdcResultTmp.FirstCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FirstCoveringNumber, 0) + firstCovering;
                                        bdcResultTmp.CoveringGiltNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltNumber, 0) + coveringGiltTmp;
                                        bdcResultTmp.CoveringGiltAgeSum = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltAgeSum, 0) + coveringGiltAgeSumTmp;
                                        bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                                        bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0) + 1;
                                        bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0) + 1;

                                        // FarrowingDays sums each farrowing's age on today, as
                                        // CoveringDays does for coverings.
                                        bdcResultTmp.FarrowingDays = PONumericHelper.Nvl(bdcResultTmp.FarrowingDays, 0) + (today - breedingEvent.EventDate).Days;
                                        bdcResultTmp.FarrowingNumber = PONumericHelper.Nvl(bdcResultTmp.FarrowingNumber, 0) + 1;
                                        bdcResultTmp.LivebornNumber = PONumericHelper.Nvl(bdcResultTmp.LivebornNumber, 0) + sowBreedingFarrowing.LivebornNumber;
                                        coveringDaysTmp = 0;
                                        covering = 0;
                                        firstCovering = 0;
                                        coveringGiltTmp = 0;
                                        coveringGiltAgeSumTmp = 0;

                                        // Weighed litters are counted separately, so the weight
                                        // sum matches the piglet count it covers: a litter of 12
                                        // weighing 18 kg adds 12 and 18.
                                        if (sowBreedingFarrowing.LivebornTotalWeight != null)
                                        {
                                            bdcResultTmp.LivebornWithWeightNumber = PONumericHelper.Nvl(bdcResultTmp.LivebornWithWeightNumber, 0) + sowBreedingFarrowing.LivebornNumber;
                                            bdcResultTmp.LivebornWeightSum = PONumericHelper.Nvl(bdcResultTmp.LivebornWeightSum, decimal.Zero) + sowBreedingFarrowing.LivebornTotalWeight;
                                        }

                                        // Male and female counts are kept only for litters that
                                        // have a male count, together with how many such litters
                                        // there were. 12 liveborn with 5 males add 5 males and 7
                                        // females.
                                        if (sowBreedingFarrowing.MaleLivebornNumber != null)
                                        {
                                            bdcResultTmp.FarrowingWithMaleLivebornNumber = PONumericHelper.Nvl(bdcResultTmp.FarrowingWithMaleLivebornNumber, 0) + 1;
                                            bdcResultTmp.MaleLivebornNumber = PONumericHelper.Nvl(bdcResultTmp.MaleLivebornNumber, 0) + sowBreedingFarrowing.MaleLivebornNumber;
                                            bdcResultTmp.FemaleLivebornNumber = PONumericHelper.Nvl(bdcResultTmp.FemaleLivebornNumber, 0) + sowBreedingFarrowing.LivebornNumber - sowBreedingFarrowing.MaleLivebornNumber;
                                        }

                                        bdcResultTmp.StillbornNumber = PONumericHelper.Nvl(bdcResultTmp.StillbornNumber, 0) + sowBreedingFarrowing.StillbornNumber;

                                        // Mummified piglets are likewise summed only over
                                        // farrowings that recorded them.
                                        if (sowBreedingFarrowing.MummifiedNumber != null)
                                        {
                                            bdcResultTmp.FarrowingWithMummifiedNumber = PONumericHelper.Nvl(bdcResultTmp.FarrowingWithMummifiedNumber, 0) + 1;
                                            bdcResultTmp.MummifiedNumber = PONumericHelper.Nvl(bdcResultTmp.MummifiedNumber, 0) + sowBreedingFarrowing.MummifiedNumber;
                                        }

                                        // Adopted and removed piglets are summed for every counted
                                        // farrowing.
                                        bdcResultTmp.AdoptedNumber = PONumericHelper.Nvl(bdcResultTmp.AdoptedNumber, 0) + sowBreedingFarrowing.AdoptedNumber;
                                        bdcResultTmp.RemovedNumber = PONumericHelper.Nvl(bdcResultTmp.RemovedNumber, 0) + sowBreedingFarrowing.RemovedNumber;

                                        // Kept figures cover only farrowings with a kept count.
                                        // PotentialKeptNumber is liveborn plus adopted minus
                                        // removed, so 12 + 2 - 1 gives 13.
                                        if (sowBreedingFarrowing.KeptNumber != null)
                                        {
                                            bdcResultTmp.FarrowingWithKeptNumber = PONumericHelper.Nvl(bdcResultTmp.FarrowingWithKeptNumber, 0) + 1;
                                            bdcResultTmp.PotentialKeptNumber = PONumericHelper.Nvl(bdcResultTmp.PotentialKeptNumber, 0) + sowBreedingFarrowing.LivebornNumber + sowBreedingFarrowing.AdoptedNumber - sowBreedingFarrowing.RemovedNumber;
                                            bdcResultTmp.KeptNumber = PONumericHelper.Nvl(bdcResultTmp.KeptNumber, 0) + sowBreedingFarrowing.KeptNumber;
                                        }

                                        // Parity 1 farrowings also feed the first-parity totals
                                        // and, when a birth date exists, the age at first
                                        // farrowing: born on day 0 and farrowing on day 345 adds
                                        // 345.
                                        if (breedingEvent.Parity == 1)
                                        {
                                            bdcResultTmp.FarrowingFirstParityNumber = PONumericHelper.Nvl(bdcResultTmp.FarrowingFirstParityNumber, 0) + 1;
                                            if (breedingEvent.BirthDate != null)
                                            {
                                                bdcResultTmp.FarrowingFirstParityAgeSum = PONumericHelper.Nvl(bdcResultTmp.FarrowingFirstParityAgeSum, 0) + (sowBreedingFarrowing.EventDate - breedingEvent.BirthDate.Value).Days;
                                            }
                                            bdcResultTmp.LivebornFirstParityNumber = PONumericHelper.Nvl(bdcResultTmp.LivebornFirstParityNumber, 0) + sowBreedingFarrowing.LivebornNumber;
                                            bdcResultTmp.StillbornFirstParityNumber = PONumericHelper.Nvl(bdcResultTmp.StillbornFirstParityNumber, 0) + sowBreedingFarrowing.StillbornNumber;
                                        }

                                        // When the same sow farrowed earlier, the interval between
                                        // the two farrowings is summed: farrowings on days 0 and
                                        // 148 add 148. The earlier date survives parity rises, so
                                        // it comes from the previous cycle.
                                        if (currentEventFAIntervalDate != null)
                                        {
                                            bdcResultTmp.FarrowingFarrowingIntervalNumber = PONumericHelper.Nvl(bdcResultTmp.FarrowingFarrowingIntervalNumber, 0) + 1;
                                            bdcResultTmp.FarrowingFarrowingIntervalSum = PONumericHelper.Nvl(bdcResultTmp.FarrowingFarrowingIntervalSum, 0) + (breedingEvent.EventDate - currentEventFAIntervalDate.Value).Days;
                                        }

                                        // These litter figures are kept for the sow weaning that
                                        // closes this record.
                                        lastLastLivebornNumber = sowBreedingFarrowing.LivebornNumber;
                                        lastLastStillbornNumber = sowBreedingFarrowing.StillbornNumber;
                                        lastLastAdoptedNumber = sowBreedingFarrowing.AdoptedNumber;
                                        lastLastRemovedNumber = sowBreedingFarrowing.RemovedNumber;

                                        // The row's farrowing fields are filled and the covering
                                        // is marked fertile. The row itself is written at weaning,
                                        // at another closing event or at settlement.
                                        if (breederDetail)
                                        {
                                            insideBreederIsFertilizedCovering = true;
                                            insideBreederFarrowingDate = breedingEvent.EventDate;
                                            insideBreederLivebornNumber = sowBreedingFarrowing.LivebornNumber;
                                            insideBreederLivebornTotalWeight = sowBreedingFarrowing.LivebornTotalWeight;
                                            // A null or zero liveborn count would make this a
                                            // division by zero. Nvl guards null and Max guards zero.
                                            insideBreederLivebornAverageWeight = sowBreedingFarrowing.LivebornTotalWeight / Lanlavik.Math.Max(PONumericHelper.Nvl((int?)sowBreedingFarrowing.LivebornNumber, 1), 1);
                                            insideBreederMaleLivebornNumber = sowBreedingFarrowing.MaleLivebornNumber;
                                            insideBreederStillbornNumber = sowBreedingFarrowing.StillbornNumber;
                                            insideBreederMummifiedNumber = sowBreedingFarrowing.MummifiedNumber;
                                            insideBreederAdoptedNumber = sowBreedingFarrowing.AdoptedNumber;
                                            insideBreederRemovedNumber = sowBreedingFarrowing.RemovedNumber;
                                            insideBreederKeptNumber = sowBreedingFarrowing.KeptNumber;
                                            insideBreederDeadNumber = sowBreedingFarrowing.DeadNumber;
                                        }
                                    }

                                    // Every farrowing, counted or not, becomes the reference for
                                    // intervals and piglet ages.
                                    currentEventFAIntervalDate = breedingEvent.EventDate;

                                    #endregion

                                    break;
                                }

                            // Weanings are counted only in UP. PartialWeaning records an
                            // intermediate weaning, WeaningSow closes the record, and
                            // WeaningAdoptiveSow is attributed on its own.
                            case BreedingEventKind.Weaning:
                                {
                                    #region Sevrage

                                    if (breedingEvent.EventInUP)
                                    {
                                        switch (breedingEvent.Nature)
                                        {
                                            // The partial weaning is added to the batch at once.
                                            // The local copies keep only this latest partial
                                            // weaning, so a second one replaces the first in the
                                            // figures passed to the final weaning.
                                            case BreedingEventNature.PartialWeaning:
                                                {
                                                    SowCareerResultBreedingWeaning partialWeaning = breedingEvent as SowCareerResultBreedingWeaning;

                                                    if (insideBreeder)
                                                    {
                                                        bdcResultTmp.IntermediateWeanedByNumber = PONumericHelper.Nvl(bdcResultTmp.IntermediateWeanedByNumber, 0) + partialWeaning.WeanedByNumber;
                                                        intermediateWeanedByNumber = partialWeaning.WeanedByNumber;
                                                        // The piglets' age at partial weaning, in days since
                                                        // the last farrowing: a farrowing on day 0 and a
                                                        // partial weaning on day 21 give 21.
                                                        intermediateWeaningAge = (breedingEvent.EventDate - currentEventFAIntervalDate.Value).Days;
                                                        intermediateWeanedWeight = PONumericHelper.Nvl(partialWeaning.WeanedTotalWeight, decimal.Zero);
                                                    }
                                                    break;
                                                }

                                            // The sow weaning closes the record with the weaning
                                            // figures of the whole litter.
                                            case BreedingEventNature.WeaningSow:
                                                {
                                                    SowCareerResultBreedingWeaning sowBreedingWeaning = breedingEvent as SowCareerResultBreedingWeaning;

                                                    if (insideBreeder)
                                                    {
                                                        // LastWeaningDate keeps the latest sow weaning seen
                                                        // for the batch.
                                                        if (bdcResultTmp.LastWeaningDate != null)
                                                        {
                                                            bdcResultTmp.LastWeaningDate = PODateHelper.Max(new[] { bdcResultTmp.LastWeaningDate.Value, breedingEvent.EventDate });
                                                        }
                                                        else
                                                        {
                                                            bdcResultTmp.LastWeaningDate = breedingEvent.EventDate;
                                                        }

                                                        // Liveborn, stillborn, adopted and removed counts
                                                        // come from this cycle's counted farrowing, and are
                                                        // zero when none was counted.
                                                        bdcResultTmp.WeaningNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningNumber, 0) + 1;
                                                        bdcResultTmp.WeaningLivebornNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningLivebornNumber, 0) + lastLastLivebornNumber;
                                                        bdcResultTmp.WeaningStillbornNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningStillbornNumber, 0) + lastLastStillbornNumber;
                                                        bdcResultTmp.WeaningAdoptedNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningAdoptedNumber, 0) + lastLastAdoptedNumber;
                                                        bdcResultTmp.WeaningRemovedNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningRemovedNumber, 0) + lastLastRemovedNumber;
                                                        // Weaned piglets include the latest partial weaning.
                                                        // The age sum weights each age by its piglets: 3
                                                        // piglets at 21 days and 9 at 28 give 63 + 252 =
                                                        // 315.
                                                        bdcResultTmp.WeaningWeanedByNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningWeanedByNumber, 0) + intermediateWeanedByNumber + sowBreedingWeaning.WeanedByNumber;
                                                        bdcResultTmp.WeaningWeanedByAgeSum = PONumericHelper.Nvl(bdcResultTmp.WeaningWeanedByAgeSum, 0) + (intermediateWeaningAge * intermediateWeanedByNumber) + (breedingEvent.EventDate - currentEventFAIntervalDate.Value).Days * sowBreedingWeaning.WeanedByNumber;
                                                        // Piglets count as weighed when their weaning has a
                                                        // weight. A partial weaning with a weight above 0
                                                        // adds its count, and a final weaning with a
                                                        // non-null total adds its count.
                                                        bdcResultTmp.WeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningWeanedByWithWeightNumber, 0) + (intermediateWeanedWeight > 0 ? intermediateWeanedByNumber : 0) + (sowBreedingWeaning.WeanedTotalWeight == null ? 0 : sowBreedingWeaning.WeanedByNumber);
                                                        bdcResultTmp.WeaningWeanedByWeightSum = PONumericHelper.Nvl(bdcResultTmp.WeaningWeanedByWeightSum, decimal.Zero) + intermediateWeanedWeight + PONumericHelper.Nvl(sowBreedingWeaning.WeanedTotalWeight, decimal.Zero);

                                                        // Parity 1 weanings also feed the first-parity
                                                        // weaning totals.
                                                        if (breedingEvent.Parity == 1)
                                                        {
                                                            bdcResultTmp.WeaningFirstParityNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningFirstParityNumber, 0) + 1;
                                                            bdcResultTmp.WeaningWeanedByFirstParityNumber = PONumericHelper.Nvl(bdcResultTmp.WeaningWeanedByFirstParityNumber, 0) + intermediateWeanedByNumber + sowBreedingWeaning.WeanedByNumber;
                                                        }

                                                        // The next raw list entry is checked: an Output of
                                                        // the same breeder and parity means the sow was
                                                        // culled at weaning. This look-ahead ignores the
                                                        // male and outside-UP filters.
                                                        eventIndex = y;

                                                        SowCareerResultBreedingEvent nextEvent = null;
                                                        if (eventIndex < events.Count - 1)
                                                        {
                                                            nextEvent = events[eventIndex + 1];
                                                        }

                                                        if (nextEvent != null
                                                            && Lanlavik.GuidHelper.IsEqual(nextEvent.BreederId, breedingEvent.BreederId)
                                                            && nextEvent.Parity == breedingEvent.Parity
                                                            && nextEvent.Kind == BreedingEventKind.Output)
                                                        {
                                                            bdcResultTmp.ReformedFemalesOnWeaningNumber = PONumericHelper.Nvl(bdcResultTmp.ReformedFemalesOnWeaningNumber, 0) + 1;
                                                        }

                                                        if (breederDetail)
                                                        {
                                                            insideBreederWeaningDate = breedingEvent.EventDate;
                                                            insideBreederWeaningNature = breedingEvent.Nature;
                                                            insideBreederWeanedByNumber = intermediateWeanedByNumber + sowBreedingWeaning.WeanedByNumber;

                                                            // When neither weaning has a weight, the total and
                                                            // the average stay null, because dividing a null
                                                            // total gives null.
                                                            if (intermediateWeanedWeight == 0 && sowBreedingWeaning.WeanedTotalWeight == null)
                                                            {
                                                                insideBreederWeanedTotalWeight = sowBreedingWeaning.WeanedTotalWeight;
                                                                insideBreederWeanedAverageWeight = sowBreedingWeaning.WeanedTotalWeight / (sowBreedingWeaning.WeanedByNumber == 0 ? 1 : sowBreedingWeaning.WeanedByNumber);
                                                            }
                                                            else
                                                            {
                                                                insideBreederWeanedTotalWeight = intermediateWeanedWeight + PONumericHelper.Nvl(sowBreedingWeaning.WeanedTotalWeight, decimal.Zero);
                                                                // Otherwise the total adds both weights, and the
                                                                // average divides by piglets of weighed weanings
                                                                // only. 21 kg over 3 partial-weaned piglets, with no
                                                                // weight for the 9 final ones, gives 21 / 3 = 7. A
                                                                // zero divisor becomes 1.
                                                                int weighedNumber = (intermediateWeanedWeight > 0 ? intermediateWeanedByNumber : 0) + (PONumericHelper.Nvl(sowBreedingWeaning.WeanedTotalWeight, decimal.Zero) > 0 ? sowBreedingWeaning.WeanedByNumber : 0);
                                                                insideBreederWeanedAverageWeight = (intermediateWeanedWeight + PONumericHelper.Nvl(sowBreedingWeaning.WeanedTotalWeight, decimal.Zero)) / (weighedNumber == 0 ? 1 : weighedNumber);
                                                            }

                                                            // The decimal cast makes the division keep
                                                            // fractions, so (3 × 21 + 9 × 28) / 12 gives 26.25
                                                            // rather than 26. With no piglets the divisor is 1.
                                                            insideBreederWeanedAverageAge = (decimal)(intermediateWeaningAge * intermediateWeanedByNumber + (breedingEvent.EventDate - currentEventFAIntervalDate.Value).Days * sowBreedingWeaning.WeanedByNumber)
                                                                / (intermediateWeanedByNumber + sowBreedingWeaning.WeanedByNumber == 0 ? 1 : intermediateWeanedByNumber + sowBreedingWeaning.WeanedByNumber);

                                                            SowBatchCriterion sbctresult = new SowBatchCriterion
                                                            {
                                                                SowId = insideBreederSowId.Value,
                                                                BatchId = insideBreederBatchId,
                                                                StartDate = insideBreederStartDate,
                                                                EndDate = insideBreederEndDate,
                                                                RegisterNo = insideBreederRegisterNo,
                                                                AdditionalNo = insideBreederAdditionalNo,
                                                                Sex = insideBreederSex,
                                                                BreedId = insideBreederBreedId,
                                                                Parity = insideBreederParity,
                                                                CoveringDate = insideBreederCoveringDate,
                                                                CoveringId = insideBreederCoveringId,
                                                                CoveringTypeId = insideBreederCoveringTypeId,
                                                                CoveringMoment = insideBreederCoveringMoment,
                                                                CoveringOrder = insideBreederCoveringOrder,
                                                                IsFertilizedCovering = insideBreederIsFertilizedCovering,
                                                                BatchExitKind = insideBreederBatchExitKind,
                                                                BatchExitNature = insideBreederBatchExitNature,
                                                                BatchExitDate = insideBreederBatchExitDate,
                                                                BatchExitPregnancy = insideBreederBatchExitPregnancy,
                                                                FarrowingDate = insideBreederFarrowingDate,
                                                                LivebornNumber = insideBreederLivebornNumber,
                                                                LivebornTotalWeight = insideBreederLivebornTotalWeight,
                                                                LivebornAverageWeight = insideBreederLivebornAverageWeight,
                                                                MaleLivebornNumber = insideBreederMaleLivebornNumber,
                                                                StillbornNumber = insideBreederStillbornNumber,
                                                                MummifiedNumber = insideBreederMummifiedNumber,
                                                                AdoptedNumber = insideBreederAdoptedNumber,
                                                                RemovedNumber = insideBreederRemovedNumber,
                                                                KeptNumber = insideBreederKeptNumber,
                                                                DeadNumber = insideBreederDeadNumber,
                                                                WeaningDate = insideBreederWeaningDate,
                                                                WeaningNature = insideBreederWeaningNature,
                                                                WeanedByNumber = insideBreederWeanedByNumber,
                                                                WeanedAverageAge = insideBreederWeanedAverageAge,
                                                                WeanedTotalWeight = insideBreederWeanedTotalWeight,
                                                                WeanedAverageWeight = insideBreederWeanedAverageWeight
                                                            };

                                                            sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                                                                : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                                                            sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                                                                : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                                                            sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                                                                : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                                                            sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                                                                : insideBreederLivebornNumber + insideBreederStillbornNumber;

                                                            sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                                                                : insideBreederAdoptedNumber - insideBreederRemovedNumber;

                                                            sbctresult.IntervalWeaningFertilizingCovering = insideBreederIsFertilizedCovering != true || lastCycleStartingDate == null ? (decimal?)null
                                                                : (insideBreederCoveringDate.Value - lastCycleStartingDate.Value).Days;
                                                            ret.SowBatchCriteria.Add(sbctresult);
                                                        }

                                                        // The record closes whether or not a row was
                                                        // written.
                                                        insideBreeder = false;
                                                    }
                                                    break;
                                                }

                                            // An adoptive or artificial weaning is attributed on
                                            // its own. It neither needs nor changes an open
                                            // record.
                                            case BreedingEventNature.WeaningAdoptiveSow:
                                                {
                                                    SowCareerResultBreedingAdoptiveWeaning sowCareerResultBreedingAdoptiveWeaning = breedingEvent as SowCareerResultBreedingAdoptiveWeaning;

                                                    // Batch mode attributes it by BatchId, as for a
                                                    // covering.
                                                    batchIdisFound = false;
                                                    if (batches != null)
                                                    {
                                                        if (breedingEvent.BatchId != null)
                                                        {
                                                            batchIdisFound = batchesDictionary.ContainsKey(breedingEvent.BatchId.Value);
                                                            if (batchIdisFound)
                                                            {
                                                                batch = batchesDictionary[breedingEvent.BatchId.Value];
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Periods mode steps back from the weaning date by
                                                        // the covering-to-farrowing average plus the weaned
                                                        // age, to estimate a covering date: a weaning on day
                                                        // 200, an average of 115 and an age of 28 give day
                                                        // 57. nextSkip is not consulted here.
                                                        period = periods.FirstOrDefault(item => Lanlavik.DateHelper.IsGreaterThanOrEqualTo(breedingEvent.EventDate.AddDays(-coveringFarrowingAverageValue - sowCareerResultBreedingAdoptiveWeaning.WeanedAverageAge.GetValueOrDefault()), item.Key, Lanlavik.DateComparisonType.DateOnly)
                                                                                             && Lanlavik.DateHelper.IsLessThanOrEqualTo(breedingEvent.EventDate.AddDays(-coveringFarrowingAverageValue - sowCareerResultBreedingAdoptiveWeaning.WeanedAverageAge.GetValueOrDefault()), item.Value, Lanlavik.DateComparisonType.DateOnly));
                                                        batchIdisFound = (period.Key != null);
                                                    }

                                                    if (batchIdisFound)
                                                    {
                                                        // The criterion is reused or created as for a
                                                        // covering. bdcResultTmp is repointed to it without
                                                        // touching insideBreeder, so if a record of this sow
                                                        // were still open, its later outcomes would be
                                                        // counted here.
                                                        BatchResultSemiElaboratedCriterion bdcResult = new BatchResultSemiElaboratedCriterion();
                                                        if (batches != null)
                                                        {
                                                            if (breedingEvent.BatchId != null)
                                                            {
                                                                if (dictionaryCriteria.ContainsKey(breedingEvent.BatchId.Value))
                                                                {
                                                                    bdcResult = dictionaryCriteria[breedingEvent.BatchId.Value];
                                                                }
                                                                else
                                                                {
                                                                    bdcResult = null;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            bdcResult = ret.BatchSemiElaboratedCriteria.Find(item => Lanlavik.DateHelper.IsEqualTo(item.StartDate, period.Key, Lanlavik.DateComparisonType.DateOnly));
                                                        }

                                                        if (bdcResult == null)
                                                        {
                                                            bdcResultTmp = new BatchResultSemiElaboratedCriterion();
                                                            if (batches != null)
                                                            {
                                                                bdcResultTmp.BatchId = breedingEvent.BatchId;
                                                                bdcResultTmp.BatchEventDate = batch.EventDate;
                                                                bdcResultTmp.GroupName = batch.Name;
                                                                bdcResultTmp.GroupNameGraph = batch.Name;
                                                                bdcResultTmp.TheoricaleWeaningDate = batch.WeaningDate;
                                                                if (breedingEvent.BatchId != null)
                                                                {
                                                                    dictionaryCriteria.Add(bdcResultTmp.BatchId.Value, bdcResultTmp);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                bdcResultTmp.BatchId = Guid.NewGuid();
                                                                bdcResultTmp.StartDate = period.Key;
                                                                bdcResultTmp.EndDate = period.Value;
                                                                bdcResultTmp.GroupName = period.Key.Value.Date.ToString("dd/MM/yy", CultureInfo.CurrentCulture) + " - " + period.Value.Value.Date.ToString("dd/MM/yy", CultureInfo.CurrentCulture);
                                                                bdcResultTmp.GroupNameGraph = period.Key.Value.Date.ToString("dd/MM/yy", CultureInfo.CurrentCulture);
                                                            }
                                                            ret.BatchSemiElaboratedCriteria.Add(bdcResultTmp);
                                                        }
                                                        else
                                                        {
                                                            bdcResultTmp = bdcResult;
                                                        }

                                                        // The row has no covering or farrowing data; its
                                                        // piglet figures come from this weaning.
                                                        if (breederDetail)
                                                        {
                                                            insideBreederBatchId = batches == null ? (Guid?)null : breedingEvent.BatchId;
                                                            insideBreederStartDate = batches == null ? period.Key : null;
                                                            insideBreederEndDate = batches == null ? period.Value : null;
                                                            insideBreederSowId = breedingEvent.BreederId;
                                                            insideBreederRegisterNo = breedingEvent.RegisterNo;
                                                            insideBreederAdditionalNo = breedingEvent.AdditionalNo;
                                                            insideBreederSex = breedingEvent.Sex;
                                                            insideBreederBreedId = breedingEvent.BreedId;
                                                            insideBreederParity = breedingEvent.Parity;
                                                            insideBreederCoveringDate = null;
                                                            insideBreederCoveringId = null;
                                                            insideBreederCoveringTypeId = null;
                                                            insideBreederCoveringMoment = null;
                                                            insideBreederCoveringOrder = null;
                                                            insideBreederIsFertilizedCovering = null;
                                                            insideBreederBatchExitKind = null;
                                                            insideBreederBatchExitNature = null;
                                                            insideBreederBatchExitDate = null;
                                                            insideBreederBatchExitPregnancy = null;
                                                            insideBreederFarrowingDate = null;
                                                            insideBreederLivebornNumber = null;
                                                            insideBreederLivebornTotalWeight = null;
                                                            insideBreederLivebornAverageWeight = null;
                                                            insideBreederMaleLivebornNumber = null;
                                                            insideBreederStillbornNumber = null;
                                                            insideBreederMummifiedNumber = null;
                                                            insideBreederAdoptedNumber = sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber;
                                                            insideBreederRemovedNumber = sowCareerResultBreedingAdoptiveWeaning.RemovedNumber;
                                                            insideBreederKeptNumber = null;
                                                            // Dead piglets are adopted minus removed minus
                                                            // weaned, so 12 - 1 - 10 gives 1.
                                                            insideBreederDeadNumber = sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber - sowCareerResultBreedingAdoptiveWeaning.RemovedNumber - sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;
                                                            insideBreederWeaningDate = breedingEvent.EventDate;
                                                            insideBreederWeaningNature = breedingEvent.Nature;
                                                            insideBreederWeanedByNumber = sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;
                                                            insideBreederWeanedTotalWeight = sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight;
                                                            // A null total weight gives a null average, and zero
                                                            // weaned piglets divide by 1.
                                                            insideBreederWeanedAverageWeight = sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight / (sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber == 0 ? 1 : sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber);
                                                            insideBreederWeanedAverageAge = sowCareerResultBreedingAdoptiveWeaning.WeanedAverageAge;
                                                            SowBatchCriterion sbctresult = new SowBatchCriterion
                                                            {
                                                                SowId = insideBreederSowId.Value,
                                                                BatchId = insideBreederBatchId,
                                                                StartDate = insideBreederStartDate,
                                                                EndDate = insideBreederEndDate,
                                                                RegisterNo = insideBreederRegisterNo,
                                                                AdditionalNo = insideBreederAdditionalNo,
                                                                Sex = insideBreederSex,
                                                                BreedId = insideBreederBreedId,
                                                                Parity = insideBreederParity,
                                                                CoveringDate = insideBreederCoveringDate,
                                                                CoveringId = insideBreederCoveringId,
                                                                CoveringTypeId = insideBreederCoveringTypeId,
                                                                CoveringMoment = insideBreederCoveringMoment,
                                                                CoveringOrder = insideBreederCoveringOrder,
                                                                IsFertilizedCovering = insideBreederIsFertilizedCovering,
                                                                BatchExitKind = insideBreederBatchExitKind,
                                                                BatchExitNature = insideBreederBatchExitNature,
                                                                BatchExitDate = insideBreederBatchExitDate,
                                                                BatchExitPregnancy = insideBreederBatchExitPregnancy,
                                                                FarrowingDate = insideBreederFarrowingDate,
                                                                LivebornNumber = insideBreederLivebornNumber,
                                                                LivebornTotalWeight = insideBreederLivebornTotalWeight,
                                                                LivebornAverageWeight = insideBreederLivebornAverageWeight,
                                                                MaleLivebornNumber = insideBreederMaleLivebornNumber,
                                                                StillbornNumber = insideBreederStillbornNumber,
                                                                MummifiedNumber = insideBreederMummifiedNumber,
                                                                AdoptedNumber = insideBreederAdoptedNumber,
                                                                RemovedNumber = insideBreederRemovedNumber,
                                                                KeptNumber = insideBreederKeptNumber,
                                                                DeadNumber = insideBreederDeadNumber,
                                                                WeaningDate = insideBreederWeaningDate,
                                                                WeaningNature = insideBreederWeaningNature,
                                                                WeanedByNumber = insideBreederWeanedByNumber,
                                                                WeanedAverageAge = insideBreederWeanedAverageAge,
                                                                WeanedTotalWeight = insideBreederWeanedTotalWeight,
                                                                WeanedAverageWeight = insideBreederWeanedAverageWeight
                                                            };

                                                            sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                                                                : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                                                            sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                                                                : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                                                            sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                                                                : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                                                            sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                                                                : insideBreederLivebornNumber + insideBreederStillbornNumber;

                                                            sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                                                                : insideBreederAdoptedNumber - insideBreederRemovedNumber;

                                                            sbctresult.IntervalWeaningFertilizingCovering = insideBreederIsFertilizedCovering != true || lastCycleStartingDate == null ? (decimal?)null
                                                                : (insideBreederCoveringDate.Value - lastCycleStartingDate.Value).Days;
                                                            ret.SowBatchCriteria.Add(sbctresult);
                                                        }

                                                        // LastWeaningDate keeps the latest weaning date of
                                                        // the batch, here including adoptive and artificial
                                                        // weanings.
                                                        if (bdcResultTmp.LastWeaningDate != null)
                                                        {
                                                            bdcResultTmp.LastWeaningDate = PODateHelper.Max(new[] { bdcResultTmp.LastWeaningDate.Value, breedingEvent.EventDate });
                                                        }
                                                        else
                                                        {
                                                            bdcResultTmp.LastWeaningDate = breedingEvent.EventDate;
                                                        }

                                                        // A weaning with no Sex counts as an artificial
                                                        // weaning, one with a sow as an adoptive weaning.
                                                        // Each kind keeps its own set of counters.
                                                        if (breedingEvent.Sex == null)
                                                        {
                                                            bdcResultTmp.ArtificialWeaningNumber = PONumericHelper.Nvl(bdcResultTmp.ArtificialWeaningNumber, 0) + 1;
                                                            bdcResultTmp.ArtificialWeaningAdoptedNumber = PONumericHelper.Nvl(bdcResultTmp.ArtificialWeaningAdoptedNumber, 0) + sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber;
                                                            bdcResultTmp.ArtificialWeaningRemovedNumber = PONumericHelper.Nvl(bdcResultTmp.ArtificialWeaningRemovedNumber, 0) + sowCareerResultBreedingAdoptiveWeaning.RemovedNumber;
                                                            bdcResultTmp.ArtificialWeaningWeanedByNumber = PONumericHelper.Nvl(bdcResultTmp.ArtificialWeaningWeanedByNumber, 0) + sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;
                                                            // The age sum multiplies the average age by the
                                                            // piglet count, so 10 piglets at 27 days add 270.
                                                            bdcResultTmp.ArtificialWeaningWeanedByAgeSum = PONumericHelper.Nvl(bdcResultTmp.ArtificialWeaningWeanedByAgeSum, 0) + (sowCareerResultBreedingAdoptiveWeaning.WeanedAverageAge * sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber);
                                                            bdcResultTmp.ArtificialWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(bdcResultTmp.ArtificialWeaningWeanedByWithWeightNumber, 0) + (sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight == null ? 0 : sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber);
                                                            bdcResultTmp.ArtificialWeaningWeanedByWeightSum = PONumericHelper.Nvl(bdcResultTmp.ArtificialWeaningWeanedByWeightSum, decimal.Zero) + PONumericHelper.Nvl(sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight, decimal.Zero);
                                                        }
                                                        else
                                                        {
                                                            bdcResultTmp.AdoptiveWeaningNumber = PONumericHelper.Nvl(bdcResultTmp.AdoptiveWeaningNumber, 0) + 1;
                                                            bdcResultTmp.AdoptiveWeaningAdoptedNumber = PONumericHelper.Nvl(bdcResultTmp.AdoptiveWeaningAdoptedNumber, 0) + sowCareerResultBreedingAdoptiveWeaning.AdoptedNumber;
                                                            bdcResultTmp.AdoptiveWeaningRemovedNumber = PONumericHelper.Nvl(bdcResultTmp.AdoptiveWeaningRemovedNumber, 0) + sowCareerResultBreedingAdoptiveWeaning.RemovedNumber;
                                                            bdcResultTmp.AdoptiveWeaningWeanedByNumber = PONumericHelper.Nvl(bdcResultTmp.AdoptiveWeaningWeanedByNumber, 0) + sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber;
                                                            bdcResultTmp.AdoptiveWeaningWeanedByAgeSum = PONumericHelper.Nvl(bdcResultTmp.AdoptiveWeaningWeanedByAgeSum, 0) + (sowCareerResultBreedingAdoptiveWeaning.WeanedAverageAge * sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber);
                                                            bdcResultTmp.AdoptiveWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(bdcResultTmp.AdoptiveWeaningWeanedByWithWeightNumber, 0) + (sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight == null ? 0 : sowCareerResultBreedingAdoptiveWeaning.WeanedByNumber);
                                                            bdcResultTmp.AdoptiveWeaningWeanedByWeightSum = PONumericHelper.Nvl(bdcResultTmp.AdoptiveWeaningWeanedByWeightSum, decimal.Zero) + PONumericHelper.Nvl(sowCareerResultBreedingAdoptiveWeaning.WeanedTotalWeight, decimal.Zero);

                                                            // Only adoptive weanings with a sow check whether an
                                                            // output of the same sow and parity comes next.
                                                            eventIndex = y;

                                                            SowCareerResultBreedingEvent eventY1 = null;
                                                            if ((events.Count - 1) >= (eventIndex + 1))
                                                            {
                                                                eventY1 = events[eventIndex + 1];
                                                            }

                                                            if (eventY1 != null
                                                                && Lanlavik.GuidHelper.IsEqual(eventY1.BreederId, breedingEvent.BreederId)
                                                                && eventY1.Parity == breedingEvent.Parity
                                                                && eventY1.Kind == BreedingEventKind.Output)
                                                            {
                                                                bdcResultTmp.ReformedFemalesOnWeaningNumber = PONumericHelper.Nvl(bdcResultTmp.ReformedFemalesOnWeaningNumber, 0) + 1;
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }

                                            default:
                                                break;
                                        }
                                    }

                                    // Any weaning other than a partial one, in UP or not, becomes
                                    // the last weaning date that the next covering uses as a cycle
                                    // start.
                                    if (breedingEvent.Nature != BreedingEventNature.PartialWeaning)
                                    {
                                        lastWeaningDate = breedingEvent.EventDate;
                                    }

                                    #endregion

                                    break;
                                }

                            // An output closes the open record. It classifies the covering by the
                            // output's pregnancy state, the last cycle event and the days since
                            // covering.
                            case BreedingEventKind.Output:
                                {
                                    #region Sortie - occurences de truies réformées

                                    SowCareerResultBreedingOutput breedingOutput = breedingEvent as SowCareerResultBreedingOutput;

                                    // nextSkip is rewritten at every kept output and is true only
                                    // for an OtherFemaleTransfer.
                                    nextSkip = breedingOutput.Nature == BreedingEventNature.OtherFemaleTransfer && breedingOutput.EventInUP;

                                    if (insideBreeder)
                                    {
                                        // Only a record with nothing pending is classified; a
                                        // pending covering is closed below with nothing added. The
                                        // branches are tried in order, and the first match sets
                                        // all six flags.
                                        if (covering == 0)
                                        {
                                            // Culled pregnant after a pregnant ultrasound:
                                            // qualified, fertile, and counted as an other cull.
                                            if (breedingOutput.PregnancyState == PregnancyState.Pregnant
                                                && lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.PregnantUltrasonography)
                                            {
                                                qualifiedCoveringNumberTmp = 1;
                                                fertilizingCoveringNumberTmp = 1;
                                                unreformedFertilizingCoveringNumberTmp = 0;
                                                emptyUltrasonographyNumberTmp = 0;
                                                emptyReformedFemaleNumberTmp = 0;
                                                reformedOtherFemaleNumberTmp = 1;
                                            }
                                            else if (breedingOutput.PregnancyState == PregnancyState.Empty
                                                && lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography)
                                            {
                                                // Culled empty after an empty ultrasound: qualified,
                                                // and counted as an empty ultrasound.
                                                qualifiedCoveringNumberTmp = 1;
                                                fertilizingCoveringNumberTmp = 0;
                                                unreformedFertilizingCoveringNumberTmp = 0;
                                                emptyUltrasonographyNumberTmp = 1;
                                                emptyReformedFemaleNumberTmp = 0;
                                                reformedOtherFemaleNumberTmp = 0;
                                            }
                                            else if ((breedingEvent.EventDate - lastCoveringDate.Value).Days > coveringFarrowingIntervalMax)
                                            {
                                                // The output comes more than
                                                // coveringFarrowingIntervalMax days after covering.
                                                // With a limit of 120, an output 130 days after
                                                // covering lands here whatever its pregnancy state.
                                                // The covering is qualified but not fertile, and
                                                // counts as an empty ultrasound, an empty cull or an
                                                // other cull.
                                                qualifiedCoveringNumberTmp = 1;
                                                fertilizingCoveringNumberTmp = 0;
                                                unreformedFertilizingCoveringNumberTmp = 0;

                                                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography)
                                                {
                                                    emptyUltrasonographyNumberTmp = 1;
                                                    emptyReformedFemaleNumberTmp = 0;
                                                    reformedOtherFemaleNumberTmp = 0;
                                                }
                                                else
                                                {
                                                    emptyUltrasonographyNumberTmp = 0;
                                                    if (breedingOutput.PregnancyState == PregnancyState.Empty)
                                                    {
                                                        emptyReformedFemaleNumberTmp = 1;
                                                        reformedOtherFemaleNumberTmp = 0;
                                                    }
                                                    else
                                                    {
                                                        emptyReformedFemaleNumberTmp = 0;
                                                        reformedOtherFemaleNumberTmp = 1;
                                                    }
                                                }
                                            }
                                            else if (breedingOutput.PregnancyState == PregnancyState.Pregnant
                                                || (breedingOutput.PregnancyState == PregnancyState.Undetermined
                                                    && ((lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.PregnantUltrasonography)
                                                        || ((lastEventKind == BreedingEventKind.Covering
                                                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.DoubtfulUltrasonography))
                                                            && (breedingEvent.EventDate - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))))
                                            {
                                                // This covers three cases: culled pregnant,
                                                // undetermined after a pregnant ultrasound, or
                                                // undetermined at least
                                                // numberOfDaysToSowConsideredPregnantMin days after
                                                // a covering or doubtful ultrasound. Each is
                                                // qualified and fertile. With a minimum of 28, an
                                                // undetermined output 30 days after covering lands
                                                // here.
                                                qualifiedCoveringNumberTmp = 1;
                                                fertilizingCoveringNumberTmp = 1;
                                                unreformedFertilizingCoveringNumberTmp = 0;
                                                emptyUltrasonographyNumberTmp = 0;
                                                emptyReformedFemaleNumberTmp = 0;
                                                reformedOtherFemaleNumberTmp = 1;
                                            }
                                            else if (breedingOutput.PregnancyState == PregnancyState.Empty)
                                            {
                                                // Culled empty within the limit: qualified, and
                                                // counted as an empty cull.
                                                qualifiedCoveringNumberTmp = 1;
                                                fertilizingCoveringNumberTmp = 0;
                                                unreformedFertilizingCoveringNumberTmp = 0;
                                                emptyUltrasonographyNumberTmp = 0;
                                                emptyReformedFemaleNumberTmp = 1;
                                                reformedOtherFemaleNumberTmp = 0;
                                            }
                                            else if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography)
                                            {
                                                // Not culled empty, but last scanned empty, such as
                                                // an undetermined output after an empty ultrasound:
                                                // qualified, and counted as an empty ultrasound.
                                                qualifiedCoveringNumberTmp = 1;
                                                fertilizingCoveringNumberTmp = 0;
                                                unreformedFertilizingCoveringNumberTmp = 0;
                                                emptyUltrasonographyNumberTmp = 1;
                                                emptyReformedFemaleNumberTmp = 0;
                                                reformedOtherFemaleNumberTmp = 0;
                                            }
                                            else
                                            {
                                                // Anything else, such as an undetermined output 10
                                                // days after covering, is not a qualified covering
                                                // and only counts as an other cull.
                                                qualifiedCoveringNumberTmp = 0;
                                                fertilizingCoveringNumberTmp = 0;
                                                unreformedFertilizingCoveringNumberTmp = 0;
                                                emptyUltrasonographyNumberTmp = 0;
                                                emptyReformedFemaleNumberTmp = 0;
                                                reformedOtherFemaleNumberTmp = 1;
                                            }

                                            // UnreformedFertilizingCoveringNumber never grows on
                                            // this path, since every branch above leaves its flag
                                            // at 0.
                                            bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + qualifiedCoveringNumberTmp;
                                            bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0) + fertilizingCoveringNumberTmp;
                                            bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0) + unreformedFertilizingCoveringNumberTmp;
                                            bdcResultTmp.EmptyUltrasonographyNumber = PONumericHelper.Nvl(bdcResultTmp.EmptyUltrasonographyNumber, 0) + emptyUltrasonographyNumberTmp;
                                            bdcResultTmp.EmptyReformedFemaleNumber = PONumericHelper.Nvl(bdcResultTmp.EmptyReformedFemaleNumber, 0) + emptyReformedFemaleNumberTmp;
                                            bdcResultTmp.ReformedOtherFemaleNumber = PONumericHelper.Nvl(bdcResultTmp.ReformedOtherFemaleNumber, 0) + reformedOtherFemaleNumberTmp;

                                            // The row's exit is the output with its pregnancy
                                            // state. When the covering was counted as an empty
                                            // ultrasound, the ultrasound becomes the exit instead.
                                            if (breederDetail)
                                            {
                                                insideBreederIsFertilizedCovering = null;
                                                insideBreederBatchExitKind = breedingEvent.Kind;
                                                insideBreederBatchExitNature = breedingEvent.Nature;
                                                insideBreederBatchExitDate = breedingEvent.EventDate;
                                                insideBreederBatchExitPregnancy = breedingOutput.PregnancyState;
                                                // IsFertilizedCovering is decided only for qualified
                                                // coverings and stays null otherwise.
                                                if (qualifiedCoveringNumberTmp == 1)
                                                {
                                                    insideBreederIsFertilizedCovering = fertilizingCoveringNumberTmp == 1;

                                                    if (emptyUltrasonographyNumberTmp == 1)
                                                    {
                                                        insideBreederBatchExitKind = lastEventKind;
                                                        insideBreederBatchExitNature = lastEventNature;
                                                        insideBreederBatchExitDate = lastEventDate;
                                                        insideBreederBatchExitPregnancy = lastEventPregnancyState;
                                                    }
                                                }

                                                SowBatchCriterion sbctresult = new SowBatchCriterion
                                                {
                                                    SowId = insideBreederSowId.Value,
                                                    BatchId = insideBreederBatchId,
                                                    StartDate = insideBreederStartDate,
                                                    EndDate = insideBreederEndDate,
                                                    RegisterNo = insideBreederRegisterNo,
                                                    Sex = insideBreederSex,
                                                    AdditionalNo = insideBreederAdditionalNo,
                                                    BreedId = insideBreederBreedId,
                                                    Parity = insideBreederParity,
                                                    CoveringDate = insideBreederCoveringDate,
                                                    CoveringId = insideBreederCoveringId,
                                                    CoveringTypeId = insideBreederCoveringTypeId,
                                                    CoveringMoment = insideBreederCoveringMoment,
                                                    CoveringOrder = insideBreederCoveringOrder,
                                                    IsFertilizedCovering = insideBreederIsFertilizedCovering,
                                                    BatchExitKind = insideBreederBatchExitKind,
                                                    BatchExitNature = insideBreederBatchExitNature,
                                                    BatchExitDate = insideBreederBatchExitDate,
                                                    BatchExitPregnancy = insideBreederBatchExitPregnancy,
                                                    FarrowingDate = insideBreederFarrowingDate,
                                                    LivebornNumber = insideBreederLivebornNumber,
                                                    LivebornTotalWeight = insideBreederLivebornTotalWeight,
                                                    LivebornAverageWeight = insideBreederLivebornAverageWeight,
                                                    MaleLivebornNumber = insideBreederMaleLivebornNumber,
                                                    StillbornNumber = insideBreederStillbornNumber,
                                                    MummifiedNumber = insideBreederMummifiedNumber,
                                                    AdoptedNumber = insideBreederAdoptedNumber,
                                                    RemovedNumber = insideBreederRemovedNumber,
                                                    KeptNumber = insideBreederKeptNumber,
                                                    DeadNumber = insideBreederDeadNumber,
                                                    WeaningDate = insideBreederWeaningDate,
                                                    WeaningNature = insideBreederWeaningNature,
                                                    WeanedByNumber = insideBreederWeanedByNumber,
                                                    WeanedAverageAge = insideBreederWeanedAverageAge,
                                                    WeanedTotalWeight = insideBreederWeanedTotalWeight,
                                                    WeanedAverageWeight = insideBreederWeanedAverageWeight
                                                };

                                                sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                                                    : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                                                sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                                                    : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                                                sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                                                    : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                                                sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                                                    : insideBreederLivebornNumber + insideBreederStillbornNumber;

                                                sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                                                    : insideBreederAdoptedNumber - insideBreederRemovedNumber;

                                                sbctresult.IntervalWeaningFertilizingCovering = insideBreederIsFertilizedCovering != true || lastCycleStartingDate == null ? (decimal?)null
                                                    : (insideBreederCoveringDate.Value - lastCycleStartingDate.Value).Days;
                                                ret.SowBatchCriteria.Add(sbctresult);
                                            }
                                        }

                                        // The record closes even when a pending covering kept it
                                        // from being classified.
                                        insideBreeder = false;
                                    }

                                    #endregion

                                    break;
                                }

                            // Other kinds fall through to the shared updates below.
                            default:
                                break;
                        }

                        // The shared state is updated after the handler for every kept event.
                        // Handlers and the next reset test therefore see the previous event's
                        // values.
                        tempGuid = breedingEvent.BreederId;
                        lastEventSex = breedingEvent.Sex;
                        // The birth date is taken from the latest event, and the cockpit forecasts
                        // read it.
                        sowBirthDate = breedingEvent.BirthDate;
                        // Entry and output dates are taken only from in-UP events; otherwise the
                        // earlier values stay.
                        lastEntryDate = breedingEvent.Kind == BreedingEventKind.Integration && breedingEvent.EventInUP ? breedingEvent.EventDate : lastEntryDate;
                        lastOutputDate = breedingEvent.Kind == BreedingEventKind.Output && breedingEvent.EventInUP ? breedingEvent.EventDate : lastOutputDate;

                        // Si l'événement n'est ni une entrée ni une sortie alors il vient en remplacement du précédent lastEvent...
                        if (breedingEvent.Kind != BreedingEventKind.Integration && breedingEvent.Kind != BreedingEventKind.Output)
                        {
                            // Because this parity feeds the parity-rise test, Integration and
                            // Output events never start a new cycle.
                            lastEventKind = breedingEvent.Kind;
                            lastEventNature = breedingEvent.Nature;
                            lastEventParity = breedingEvent.Parity;
                            lastEventDate = breedingEvent.EventDate;
                            lastEventBatchId = breedingEvent.BatchId;
                            lastEventPregnancyState = null;
                        }
                    }
                }
            }

            // The last sow is settled after the loop because no breeder change follows her. This
            // block matches the breeder-change settlement, except that WeanedAverageWeight is not
            // rounded.
            if (insideBreeder)
            {
                isInsideBreeder = false;

                #region Calcul des indicateurs applicables à entrée et à chaque truie

                // An empty ultrasound as the last event, with nothing pending, counts as a failed
                // qualified covering.
                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography && covering == 0)
                {
                    bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                    bdcResultTmp.EmptyUltrasonographyNumber = PONumericHelper.Nvl(bdcResultTmp.EmptyUltrasonographyNumber, 0) + 1;
                    bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0);
                    bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0);
                    if (breederDetail)
                    {
                        isInsideBreeder = true;
                        insideBreederIsFertilizedCovering = false;
                        insideBreederBatchExitKind = lastEventKind;
                        insideBreederBatchExitNature = lastEventNature;
                        insideBreederBatchExitDate = lastEventDate;
                        insideBreederBatchExitPregnancy = lastEventPregnancyState;
                    }
                }

                // A last pregnant ultrasound counts as fertile, after any pending covering is
                // added.
                if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.PregnantUltrasonography)
                {
                    if (covering == 1)
                    {
                        bdcResultTmp.CoveringDays = PONumericHelper.Nvl(bdcResultTmp.CoveringDays, 0) + coveringDaysTmp;
                        bdcResultTmp.CoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringNumber, 0) + covering;
                        bdcResultTmp.FirstCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FirstCoveringNumber, 0) + firstCovering;
                        bdcResultTmp.CoveringGiltNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltNumber, 0) + coveringGiltTmp;
                        bdcResultTmp.CoveringGiltAgeSum = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltAgeSum, 0) + coveringGiltAgeSumTmp;
                    }

                    bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                    bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0) + 1;
                    bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0) + 1;

                    if (breederDetail)
                    {
                        isInsideBreeder = true;
                        insideBreederIsFertilizedCovering = true;
                    }
                }

                // A last covering or doubtful ultrasound is judged by the days since covering.
                if (lastEventKind == BreedingEventKind.Covering
                    || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.DoubtfulUltrasonography))
                {
                    if (covering == 1)
                    {
                        bdcResultTmp.CoveringDays = PONumericHelper.Nvl(bdcResultTmp.CoveringDays, 0) + coveringDaysTmp;
                        bdcResultTmp.CoveringNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringNumber, 0) + covering;
                        bdcResultTmp.FirstCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FirstCoveringNumber, 0) + firstCovering;
                        bdcResultTmp.CoveringGiltNumber = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltNumber, 0) + coveringGiltTmp;
                        bdcResultTmp.CoveringGiltAgeSum = PONumericHelper.Nvl(bdcResultTmp.CoveringGiltAgeSum, 0) + coveringGiltAgeSumTmp;
                    }

                    // With a minimum of 21 days and a covering 14 days before today, 14 < 21, so
                    // nothing is counted and the row keeps IsFertilizedCovering null.
                    if ((today - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                    {
                        bdcResultTmp.QualifiedCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.QualifiedCoveringNumber, 0) + 1;
                        bdcResultTmp.FertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.FertilizingCoveringNumber, 0) + 1;
                        bdcResultTmp.UnreformedFertilizingCoveringNumber = PONumericHelper.Nvl(bdcResultTmp.UnreformedFertilizingCoveringNumber, 0) + 1;
                    }

                    if (breederDetail)
                    {
                        isInsideBreeder = true;
                        if ((today - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                        {
                            insideBreederIsFertilizedCovering = true;
                        }
                    }
                }

                // A sow that farrowed but was not weaned gets a row with her farrowing data only.
                if (breederDetail && covering == 0 && lastEventKind == BreedingEventKind.Farrowing)
                {
                    isInsideBreeder = true;
                }

                // A sow last partially weaned gets a row from that partial weaning.
                if (breederDetail && covering == 0)
                {
                    if (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning)
                    {
                        isInsideBreeder = true;
                        insideBreederWeaningDate = lastEventDate;
                        insideBreederWeaningNature = lastEventNature;
                        insideBreederWeanedByNumber = intermediateWeanedByNumber;
                        insideBreederWeanedTotalWeight = intermediateWeanedWeight;
                        // Weight over 0 piglets is divided by 1, as in the breeder-change
                        // settlement.
                        insideBreederWeanedAverageWeight = intermediateWeanedWeight / Lanlavik.Math.Max(intermediateWeanedByNumber, 1);
                        insideBreederWeanedAverageAge = intermediateWeaningAge;
                    }
                }

                // The last sow's row is written only when one of the branches above asked for it.
                if (isInsideBreeder)
                {
                    SowBatchCriterion sbctresult = new SowBatchCriterion
                    {
                        SowId = insideBreederSowId.Value,
                        BatchId = insideBreederBatchId,
                        StartDate = insideBreederStartDate,
                        EndDate = insideBreederEndDate,
                        RegisterNo = insideBreederRegisterNo,
                        AdditionalNo = insideBreederAdditionalNo,
                        Sex = insideBreederSex,
                        BreedId = insideBreederBreedId,
                        Parity = insideBreederParity,
                        CoveringDate = insideBreederCoveringDate,
                        CoveringId = insideBreederCoveringId,
                        CoveringTypeId = insideBreederCoveringTypeId,
                        CoveringMoment = insideBreederCoveringMoment,
                        CoveringOrder = insideBreederCoveringOrder,
                        IsFertilizedCovering = insideBreederIsFertilizedCovering,
                        BatchExitKind = insideBreederBatchExitKind,
                        BatchExitNature = insideBreederBatchExitNature,
                        BatchExitDate = insideBreederBatchExitDate,
                        BatchExitPregnancy = insideBreederBatchExitPregnancy,
                        FarrowingDate = insideBreederFarrowingDate,
                        LivebornNumber = insideBreederLivebornNumber,
                        LivebornTotalWeight = insideBreederLivebornTotalWeight,
                        LivebornAverageWeight = insideBreederLivebornAverageWeight,
                        MaleLivebornNumber = insideBreederMaleLivebornNumber,
                        StillbornNumber = insideBreederStillbornNumber,
                        MummifiedNumber = insideBreederMummifiedNumber,
                        AdoptedNumber = insideBreederAdoptedNumber,
                        RemovedNumber = insideBreederRemovedNumber,
                        KeptNumber = insideBreederKeptNumber,
                        DeadNumber = insideBreederDeadNumber,
                        WeaningDate = insideBreederWeaningDate,
                        WeaningNature = insideBreederWeaningNature,
                        WeanedByNumber = insideBreederWeanedByNumber,
                        WeanedAverageAge = insideBreederWeanedAverageAge,
                        WeanedTotalWeight = insideBreederWeanedTotalWeight,
                        WeanedAverageWeight = insideBreederWeanedAverageWeight
                    };

                    // Same derived fields as the other rows: an exit on day 45 after a covering on
                    // day 0 gives 45.
                    sbctresult.BatchExitCoveringInterval = insideBreederBatchExitDate == null ? (int?)null
                        : (insideBreederBatchExitDate.Value - insideBreederCoveringDate.Value).Days;

                    sbctresult.PregnancyDuration = insideBreederFarrowingDate == null ? (int?)null
                        : (insideBreederFarrowingDate.Value - insideBreederCoveringDate.Value).Days;

                    sbctresult.FemaleLivebornNumber = insideBreederFarrowingDate == null || insideBreederMaleLivebornNumber == null ? (int?)null
                        : insideBreederLivebornNumber - insideBreederMaleLivebornNumber;

                    sbctresult.TotalBornNumber = insideBreederFarrowingDate == null ? (int?)null
                        : insideBreederLivebornNumber + insideBreederStillbornNumber;

                    sbctresult.AdoptedRemovedBalance = insideBreederAdoptedNumber == null || insideBreederRemovedNumber == null ? (int?)null
                        : insideBreederAdoptedNumber - insideBreederRemovedNumber;

                    // Computed only for a fertile covering with a known cycle start.
                    sbctresult.IntervalWeaningFertilizingCovering = insideBreederIsFertilizedCovering != true || lastCycleStartingDate == null ? (decimal?)null
                        : (insideBreederCoveringDate.Value - lastCycleStartingDate.Value).Days;
                    ret.SowBatchCriteria.Add(sbctresult);
                }

                #endregion
            }

            // Cockpit counts for the last sow, matching those run at each breeder change.
            if (cockpitResults)
            {
                // Only a sow last seen female with no in-UP output is counted.
                if (lastEventSex == Sex.Female && lastOutputDate == null)
                {
                    DateTime? dateTmp = null;
                    if (!isInputCoveringEvent)
                    {
                        ret.InputDelaysCoveringNumber = null;
                    }
                    else
                    {
                        // Covering due date from the same rules: a full weaning on day 50 with
                        // WeaningWithoutCovering 7 gives day 57, and today on day 58 counts her as
                        // late.
                        if (lastEventKind == null)
                            dateTmp = PODateHelper.Max(new[] {
                                sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                lastEntryDate.Value.AddDays(defaultValueSowInputDelay.EntryWithoutCovering) });
                        else if (lastEventKind == BreedingEventKind.Heat || lastEventKind == BreedingEventKind.Abortion
                            || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                            dateTmp = lastEventDate.Value.AddDays(defaultValueSowInputDelay.OutputFarrowingWithoutCovering);
                        else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                            dateTmp = lastEventDate.Value.AddDays(defaultValueSowInputDelay.WeaningWithoutCovering);

                        if (dateTmp != null && (today - dateTmp.Value).Days > 0)
                            ret.InputDelaysCoveringNumber = PONumericHelper.Nvl(ret.InputDelaysCoveringNumber, 0) + 1;
                    }

                    dateTmp = null;
                    // Farrowing due date: from the last covering for a covered or scanned sow, or
                    // from a forecast covering when coverings are not an input event.
                    if (lastEventKind == BreedingEventKind.Covering
                        || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                    {
                        dateTmp = lastCoveringDate.Value.AddDays(defaultValueSowInputDelay.CoveringWithoutFarrowing);
                    }
                    else if (!isInputCoveringEvent)
                    {
                        if (lastEventKind == null)
                            dateTmp = PODateHelper.Max(new[] {
                                sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                        else if (lastEventKind == BreedingEventKind.Heat
                            || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                            dateTmp = lastEventDate;
                        else if (lastEventKind == BreedingEventKind.Abortion
                            || (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning))
                            dateTmp = lastEventDate.Value.AddDays((int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                        // The forecast plus CoveringWithoutFarrowing is kept no earlier than birth
                        // plus firstFarrowingAgeMin.
                        if (dateTmp != null)
                            dateTmp = PODateHelper.Max(new[] {
                                dateTmp.Value.AddDays(defaultValueSowInputDelay.CoveringWithoutFarrowing),
                                sowBirthDate.Value.AddDays(firstFarrowingAgeMin) });
                    }

                    if (dateTmp != null && (today - dateTmp.Value).Days > 0)
                        ret.InputDelaysFarrowingNumber = PONumericHelper.Nvl(ret.InputDelaysFarrowingNumber, 0) + 1;

                    dateTmp = null;
                    // Weaning due date: FarrowingWithoutWeaning days after the last farrowing,
                    // also after a partial weaning.
                    if (lastEventKind == BreedingEventKind.Farrowing)
                        dateTmp = lastEventDate.Value.AddDays(defaultValueSowInputDelay.FarrowingWithoutWeaning);
                    if (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning)
                        dateTmp = currentEventFAIntervalDate.Value.AddDays(defaultValueSowInputDelay.FarrowingWithoutWeaning);

                    if (dateTmp != null && (today - dateTmp.Value).Days > 0)
                        ret.InputDelaysWeaningNumber = PONumericHelper.Nvl(ret.InputDelaysWeaningNumber, 0) + 1;

                    // Batch planning for the last sow: only keys already in planningEventsBatch
                    // are incremented.
                    if (isBatchManagement)
                    {
                        if (isInputCoveringEvent)
                        {
                            nextCoveringDate = null;
                            currentCoveringBatchId = null;

                            // Covering forecast by last cycle event; covered, farrowed and
                            // partially weaned sows get none.
                            if (lastEventKind == null)
                                nextCoveringDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                            else if (lastEventKind == BreedingEventKind.Heat)
                                nextCoveringDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEventDate.Value });
                            else if (lastEventKind == BreedingEventKind.Abortion
                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                nextCoveringDate = lastEventDate;
                            else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                nextCoveringDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                            if (nextCoveringDate != null)
                            {
                                // The first coveringBatches window holding the forecast, compared
                                // by date only, gives the batch.
                                Guid? foundBatchId = coveringBatches.Where(item => Lanlavik.DateHelper.IsGreaterThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMin, Lanlavik.DateComparisonType.DateOnly)
                                                                                && Lanlavik.DateHelper.IsLessThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMax, Lanlavik.DateComparisonType.DateOnly))
                                                                    .Select(item => item.BatchId)
                                                                    .FirstOrDefault();

                                if (!Lanlavik.GuidHelper.IsNullOrEmpty(foundBatchId))
                                {
                                    currentCoveringBatchId = foundBatchId;
                                    if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()))
                                    {
                                        planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].BatchId = currentCoveringBatchId.Value;
                                        planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].EventKind = BreedingEventKind.Covering;
                                        planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Covering.ToString()].SowsToNumber + 1;
                                    }
                                }
                            }

                            // A covered or doubtfully scanned sow adds one ultrasound to her last
                            // event's batch.
                            if (lastEventKind == BreedingEventKind.Covering
                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.DoubtfulUltrasonography))
                            {
                                currentCoveringBatchId = lastEventBatchId;

                                if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()))
                                {
                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].BatchId = currentCoveringBatchId.Value;
                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].EventKind = BreedingEventKind.Ultrasonography;
                                    planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Ultrasonography.ToString()].SowsToNumber + 1;
                                }
                            }
                        }

                        #region Dernier événement de mise bas

                        // Farrowing batch: the last event's batch for a covered or scanned sow, or
                        // the window batch of a forecast covering when coverings are not an input
                        // event.
                        currentCoveringBatchId = null;
                        if (lastEventKind == BreedingEventKind.Covering
                            || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                        {
                            currentCoveringBatchId = lastEventBatchId;
                        }
                        else if (!isInputCoveringEvent)
                        {
                            nextCoveringDate = null;
                            if (lastEventKind == null)
                                nextCoveringDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                            else if (lastEventKind == BreedingEventKind.Heat)
                                nextCoveringDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEventDate.Value });
                            else if (lastEventKind == BreedingEventKind.Abortion
                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                nextCoveringDate = lastEventDate;
                            else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                nextCoveringDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                            if (nextCoveringDate != null)
                            {
                                Guid? foundBatchId = coveringBatches.Where(item => Lanlavik.DateHelper.IsGreaterThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMin, Lanlavik.DateComparisonType.DateOnly)
                                                                                && Lanlavik.DateHelper.IsLessThanOrEqualTo(nextCoveringDate, item.CoveringExpectedDateMax, Lanlavik.DateComparisonType.DateOnly))
                                                                    .Select(item => item.BatchId)
                                                                    .FirstOrDefault();

                                if (!Lanlavik.GuidHelper.IsNullOrEmpty(foundBatchId))
                                    currentCoveringBatchId = foundBatchId;
                            }
                        }

                        // Sows with no batch add nothing.
                        if (currentCoveringBatchId.HasValue)
                        {
                            if (planningEventsBatch.ContainsKey(currentCoveringBatchId.Value.ToString() + BreedingEventKind.Farrowing.ToString()))
                            {
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].BatchId = currentCoveringBatchId.Value;
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].EventKind = BreedingEventKind.Farrowing;
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Farrowing.ToString()].SowsToNumber + 1;
                            }
                        }

                        #endregion

                        #region Dernier événement de sevrage

                        // Weaning batch: the batch of a farrowing or partial weaning, or of a
                        // covering or non-empty ultrasound.
                        if (lastEventKind == BreedingEventKind.Farrowing
                            || (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning))
                        {
                            currentCoveringBatchId = lastEventBatchId;

                            if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()))
                            {
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].BatchId = currentCoveringBatchId.Value;
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].EventKind = BreedingEventKind.Weaning;
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber + 1;
                            }
                        }

                        if (lastEventKind == BreedingEventKind.Covering
                            || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                        {
                            currentCoveringBatchId = lastEventBatchId;

                            if (planningEventsBatch.ContainsKey(currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()))
                            {
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].BatchId = currentCoveringBatchId.Value;
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].EventKind = BreedingEventKind.Weaning;
                                planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber = planningEventsBatch[currentCoveringBatchId.ToString() + BreedingEventKind.Weaning.ToString()].SowsToNumber + 1;
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        // Weekly planning for the last sow; every forecast outside the window is
                        // ignored.
                        if (isInputCoveringEvent)
                        {
                            nextCoveringDate = null;

                            if (lastEventKind == null)
                                nextCoveringDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) });
                            else if (lastEventKind == BreedingEventKind.Heat)
                                nextCoveringDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEventDate.Value });
                            else if (lastEventKind == BreedingEventKind.Abortion
                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                nextCoveringDate = lastEventDate;
                            else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                nextCoveringDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0));

                            // The week key is the offset from startPeriod in whole weeks, so a
                            // forecast 13 days in gives 13 / 7 = 1.
                            if (nextCoveringDate != null && PODateHelper.Between(nextCoveringDate.Value, startPeriod.Value, endPeriod.Value))
                            {
                                diff = System.Math.Abs((nextCoveringDate.Value - startPeriod.Value).Days / 7);
                                planningEventsPeriod[diff].SowsToCoverNumber = planningEventsPeriod[diff].SowsToCoverNumber + 1;
                            }

                            if (lastEventKind == BreedingEventKind.Covering)
                            {
                                if (Lanlavik.DateHelper.IsGreaterThanOrEqualTo(lastEventDate.Value.AddDays(coveringUltrasonIntervalAverageValue), startPeriod, Lanlavik.DateComparisonType.DateOnly)
                                    && Lanlavik.DateHelper.IsLessThanOrEqualTo(lastEventDate.Value.AddDays(coveringUltrasonIntervalAverageValue), endPeriod, Lanlavik.DateComparisonType.DateOnly))
                                {
                                    diff = System.Math.Abs((lastEventDate.Value.AddDays(coveringUltrasonIntervalAverageValue) - startPeriod.Value).Days / 7);
                                    planningEventsPeriod[diff].SowsToUltrasonographyNumber = planningEventsPeriod[diff].SowsToUltrasonographyNumber + 1;
                                }
                            }

                            if (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.DoubtfulUltrasonography)
                            {
                                if (PODateHelper.Between(lastEventDate.Value.AddDays(doubtfulUltrasonUltrasonIntervalAverageValue), startPeriod.Value, endPeriod.Value))
                                {
                                    diff = System.Math.Abs((lastEventDate.Value.AddDays(doubtfulUltrasonUltrasonIntervalAverageValue) - startPeriod.Value).Days / 7);
                                    planningEventsPeriod[diff].SowsToUltrasonographyNumber = planningEventsPeriod[diff].SowsToUltrasonographyNumber + 1;
                                }
                            }
                        }

                        // Farrowing forecast: covering plus the covering-to-farrowing average, or
                        // a forecast covering plus that average when coverings are not an input
                        // event.
                        nextFarrowingDate = null;
                        if (lastEventKind == BreedingEventKind.Covering
                            || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                        {
                            nextFarrowingDate = lastCoveringDate.Value.AddDays(coveringFarrowingAverageValue);
                        }
                        else if (!isInputCoveringEvent)
                        {
                            if (lastEventKind == null)
                                nextFarrowingDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEntryDate.Value.AddDays(entryCoveringIntervalAverageValue) }).AddDays(coveringFarrowingAverageValue);
                            else if (lastEventKind == BreedingEventKind.Heat)
                                nextFarrowingDate = PODateHelper.Max(new[] {
                                    sowBirthDate.Value.AddDays(giltFirstCoveringAgeMin),
                                    lastEventDate.Value }).AddDays(coveringFarrowingAverageValue);
                            else if (lastEventKind == BreedingEventKind.Abortion
                                || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature == BreedingEventNature.EmptyUltrasonography))
                                nextFarrowingDate = lastEventDate.Value.AddDays(coveringFarrowingAverageValue);
                            else if (lastEventKind == BreedingEventKind.Weaning && lastEventNature != BreedingEventNature.PartialWeaning)
                                nextFarrowingDate = lastEventDate.Value.AddDays((double)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, weaning1stCoveringIntervalAverageValue, 0)).AddDays(coveringFarrowingAverageValue);
                        }

                        if (nextFarrowingDate != null && PODateHelper.Between(nextFarrowingDate.Value, startPeriod.Value, endPeriod.Value))
                        {
                            diff = System.Math.Abs((nextFarrowingDate.Value - startPeriod.Value).Days / 7);
                            planningEventsPeriod[diff].SowsToFarrowNumber = planningEventsPeriod[diff].SowsToFarrowNumber + 1;
                        }

                        // A farrowed sow weans averageAgeInTheWeaning days after farrowing.
                        if (lastEventKind == BreedingEventKind.Farrowing && PODateHelper.Between(lastEventDate.Value.AddDays(averageAgeInTheWeaning), startPeriod.Value, endPeriod.Value))
                        {
                            diff = System.Math.Abs((lastEventDate.Value.AddDays(averageAgeInTheWeaning) - startPeriod.Value).Days / 7);
                            planningEventsPeriod[diff].SowsToWeanNumber = planningEventsPeriod[diff].SowsToWeanNumber + 1;
                        }

                        // After a partial weaning, the final weaning is at least one day after it.
                        if (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning)
                        {
                            if (PODateHelper.Between(PODateHelper.Max(new[] { currentEventFAIntervalDate.Value.AddDays(averageAgeInTheWeaning), lastEventDate.Value.AddDays(1) }), startPeriod.Value, endPeriod.Value))
                            {
                                diff = System.Math.Abs((PODateHelper.Max(new[] { currentEventFAIntervalDate.Value.AddDays(averageAgeInTheWeaning), lastEventDate.Value.AddDays(1) }) - startPeriod.Value).Days / 7);
                                planningEventsPeriod[diff].SowsToWeanNumber = planningEventsPeriod[diff].SowsToWeanNumber + 1;
                            }
                        }

                        if (lastEventKind == BreedingEventKind.Covering
                            || (lastEventKind == BreedingEventKind.Ultrasonography && lastEventNature != BreedingEventNature.EmptyUltrasonography))
                        {
                            // A sow still carrying is forecast to wean after the farrowing and
                            // weaning averages from her covering.
                            if (PODateHelper.Between(lastCoveringDate.Value.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning), startPeriod.Value, endPeriod.Value))
                            {
                                diff = System.Math.Abs((lastCoveringDate.Value.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning) - startPeriod.Value).Days / 7);
                                planningEventsPeriod[diff].SowsToWeanNumber = planningEventsPeriod[diff].SowsToWeanNumber + 1;
                            }
                        }
                    }

                    // The last present female is added under the parity of her last cycle event.
                    if (ret.LivestockParity.ContainsKey(lastEventParity))
                    {
                        ret.LivestockParity[lastEventParity] = ret.LivestockParity[lastEventParity] + 1;
                    }
                    else
                    {
                        ret.LivestockParity.Add(lastEventParity, 1);
                    }
                }
            }

            // The caller's dictionaries are attached as they are, holding the updates made during
            // the pass. They are null on the result when the caller passed null.
            ret.DateBatchMax = lastEventDatas;
            ret.SowsToBatch = planningEventsBatch;
            ret.SowsToPeriod = planningEventsPeriod;
            return ret;
        }

        #endregion
    }
}
