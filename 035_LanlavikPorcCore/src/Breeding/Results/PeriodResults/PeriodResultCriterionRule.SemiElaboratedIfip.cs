/*
 * Reads a career event list once, in its given order, and folds it into semi-elaborated breeding
 * counters for one results period. The result holds one "XX" totals entry per production unit met,
 * plus a "00" entry and one entry per parity when parityMax is positive. A large set of locals
 * holds the state of the current unit, career and parity. A change of unit or breeder, or a rise
 * in parity, closes the previous cycle before the new event goes to the branch for its kind. Batch
 * counters come from UpdateBatchCounters and are checked for completeness at each unit change and
 * after the loop, where the last parity and career are also closed.
 */
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Méthodes de calcul des critères d'une période
    /// </summary>
    public static partial class PeriodResultCriterionRule
    {
        /// <summary>
        /// Méthode permettant de calculer les critères demi élaborés pour l'IFIP
        /// </summary>
        /// <param name="observationDates">Dates d'observation par UP</param>
        /// <param name="sowCareerResultBreedingEvents">Evénements de la carrière</param>
        /// <param name="dateToDay">La date du jour</param>
        /// <param name="g3TResultsStartDate">La date de début des résultats demi élaborés G3T</param>
        /// <param name="g3TResultsEndDate">LA date de fin des résultats demi élaborés G3T</param>
        /// <param name="parityMax">Rang maximum des résultats demi-élaborés ou null pour les premiers résultats</param>
        /// <param name="coveringAbortionNewParityIntervalMin">Intervalle minimum entre la dernière saillie et l'avortement pour compter un nouveau rang</param>
        /// <param name="breederEntryAgeMin">Age minimal d'entrée en reproduction</param>
        /// <param name="coveringFarrowingIntervalMin">Intervalle minimum entre un sevrage et la mise-bas suivante</param>
        /// <param name="numberOfDaysToSowConsideredPregnantMin">Nombre de jours minimum après la saillie pour considérer la truie pleine</param>
        /// <param name="pregnancyDurationForEstimatedWFSICalculations">Pour chaque cycle en production valué, la durée de gestation théorique par UP</param>
        /// <param name="batchesManagementModes">Modes de gestion en bandes pour chaque unité de production</param>
        /// <returns>Critères de résultats demi élaborés</returns>
        public static List<PeriodResultSemiElaboratedCriterion> CalculationOfSemiElaboratedG3TCriteriaIfip(Dictionary<Guid, DateTime?> observationDates, List<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents, DateTime dateToDay, DateTime g3TResultsStartDate, DateTime g3TResultsEndDate, int? parityMax, int coveringAbortionNewParityIntervalMin, int breederEntryAgeMin, int coveringFarrowingIntervalMin, int numberOfDaysToSowConsideredPregnantMin, Dictionary<Guid, int> pregnancyDurationForEstimatedWFSICalculations, Dictionary<Guid, BatchesManagementMode> batchesManagementModes)
        {
            // The lookups and the event list are used below without further checks, so a null for
            // any of them is rejected here. dateToDay, the period bounds and the integer settings
            // are value types and need no check. parityMax may be null, which turns per-parity
            // output off, as does a value of 0 or below.
            if (observationDates == null)
                throw new ArgumentNullException("observationDates");

            // An empty list passes this check. The loop then never runs, and every step after it
            // needs either a female previous event or a batch mode other than None. Neither is
            // set, so an empty list of criteria is returned.
            if (sowCareerResultBreedingEvents == null)
                throw new ArgumentNullException("sowCareerResultBreedingEvents");

            // This dictionary and batchesManagementModes are looked up by the
            // ProductionUnitEventId of the first event met in each unit, while observationDates is
            // looked up by ProductionUnitId. A unit missing here falls back to a gestation length
            // of 115 days.
            if (pregnancyDurationForEstimatedWFSICalculations == null)
                throw new ArgumentNullException("pregnancyDurationForEstimatedWFSICalculations");

            // A unit missing from batchesManagementModes gets BatchesManagementMode.None, which
            // turns off every batch call and the farrowing-rate push for that unit.
            if (batchesManagementModes == null)
                throw new ArgumentNullException("batchesManagementModes");

            // Déterminer si les critères demi-élaborés doivent contenir des nombres élaborés pour chaque rang de truie ou un tous rangs confondus
            bool isParityMaxFilled = parityMax.HasValue && parityMax.Value > 0;

            // Output list. It is appended to only when a new unit is met and is addressed by index
            // afterwards. A unit's entries are contiguous because all of its slots are added at
            // its first event.
            List<PeriodResultSemiElaboratedCriterion> criteria = new List<PeriodResultSemiElaboratedCriterion>();

            // Per-unit batch counters keyed by batch id and parity, filled through
            // UpdateBatchCounters. At each unit change the dictionary is checked, pushed into the
            // closing unit's slots and then replaced, so batches of different units are never
            // mixed.
            var batches = new Dictionary<PeriodResultCriterionBatchKey, PeriodResultCriterionBatch>();

            // Gestation length of the current unit, read at each unit change. It is used only to
            // turn the weaning-to-farrowing gap into the ISSFE sum.
            int pregnancyDuration = 0;

            // Starts at None, so batch calls stay off until the first unit's mode has been read. A
            // breeder change within the same unit does not reset it.
            BatchesManagementMode batchesManagementMode = BatchesManagementMode.None;

            // Gap limit in days from the last covering. It is used when an exit, or a pregnancy
            // state recorded at exit, values a covering: within the limit a full state means
            // fertile, and beyond it the covering is qualified but not fertile.
            int coveringAbortionBackwardInterval = Common.Constants.JrsGesMaxIFIP;

            // Constantes utilisées dans le calcul
            const char charW = 'W';
            // These codes fill estimatedWFSIType after every event: S while suckling, P while
            // pregnant, W otherwise. Only W is compared, in the output step.
            const char charP = 'P';
            const char charS = 'S';

            // Most covering valuations use the period shifted back by this many days, so a
            // covering made late in the period is left to the period that contains its shifted
            // date. Example: for a period of Jan 1 to Mar 31, a covering qualifies when it is
            // dated between 42 days before Jan 1 and 42 days before Mar 31.
            const int CoveringWithLactationWithoutResultMaxDays = 42;
            // Batch calls accept coverings from this many days before the period start up to the
            // period end. This window is wider than the 42-day shift, so a batch covered well
            // before the period can still receive its farrowing and weaning codes.
            const int CoveringFollowingCareerEventWithPaddingDays = 200;

            // Nombre de structures de résultats demi-élaborés créées (une par UP)
            int semiElaboratedPeriodsCount = 0;

            // Position où se trouvent les derniers critères demi-élaborés de l'UP
            int periodSemiElaboratedPosition = 0;

            // Position de la structure de résultats demi-élaborés à renseigner du rang de truie qu'on traite
            int semiElaboratedPeriodPosition = 0;

            // Etat de la truie : pleine ou allaitante
            bool isPregnant = false;
            // Set by a farrowing and cleared by any sexed weaning that is not partial. When set,
            // it takes priority over isPregnant in the cycle type.
            bool isSuckling = false;
            // The cycle type is recomputed after each event's branch. While an event is being
            // handled, it therefore still describes the state left by the event before it.
            char? estimatedWFSIType = null;

            // Valeurs de sauvegarde de l'événement précédent
            Guid? previousProductionUnitId = null;
            Guid? previousBreederId = null;
            // Sex of the last event read. A null or non-female value skips every female closing
            // step, so the first iteration and the close of a male career leave the female
            // counters untouched.
            Sex? previousBreedingEventSex = null;
            // Output date of the last event read. When it is null at a career change, the female
            // is treated as still present: her open covering is valued, and her productive
            // presence runs to the day after her last event.
            DateTime? previousBreedingEventOutputDate = null;

            // Date et état de gestation à la sortie
            DateTime? pregnancyStateDate = null;
            // Both are set only by a standard female output and cleared at each career change. A
            // cycle that ended on a covering or diagnosis followed by such an output is valued
            // from them at the first-covering qualification.
            PregnancyState? previousPregnancyState = null;

            // Entrées
            int entryNumber = 0;
            // A female stays a gilt until her first covering, unless her first entry carries a
            // parity above 0. The flag splits exits into gilt and sow counters.
            bool isGilt = true;
            // Parity at the most recent entry, stored for every entry. A value of 0 marks a female
            // entered as a gilt, whose sow presence days start from her first covering instead of
            // from her entry.
            int entryParity = 0;
            // Breeding start of the career, set only by entries in the unit. The presence,
            // entry-interval and gestation-day formulas measure from it.
            DateTime? entryDate = null;
            // Date from which a female entered at parity 0 counts as a sow. Once set, first
            // coverings of parities other than 1 do not move it.
            DateTime? sowPresenceStartDate = null;

            // Rangs complets et avortements de la carrière en UP
            int completeParity = 0;
            // Number of non-early abortions in the career, and the parity of the last one. The
            // count is added to OutputAbortionNumber at exit, and the parity lets an interval
            // between farrowings span an aborted parity.
            int abortionNumber = 0;
            int abortionParity = 0;

            // Last event kind that changes the female's stage. Heats, diagnoses and outputs are
            // ignored, so at an output it names the stage the female left in.
            BreedingEventKind? lastStatusEventKind = null;
            BreedingEventKind? previousBreedingEventKind = null;
            BreedingEventNature? previousBreedingEventNature = null;
            // Parity of the last event that is not an entry or an output. A current event with a
            // higher parity closes the previous parity's cycle.
            int previousBreedingEventParity = 0;
            DateTime? previousBreedingEventDate = null;

            // Mises-bas
            DateTime? previousFarrowingDate = null;
            // The farrowing before the current one. Each farrowing shifts the current values here,
            // so at the next weaning both are known for the interval between farrowings.
            int previousFarrowingParity = 0;
            // Current farrowing of the career. It is cleared only at a career change, so a parity
            // change does not lose it.
            DateTime? farrowingDate = null;
            int farrowingParity = 0;
            // Litter figures copied at farrowing and booked at the standard weaning. They are
            // zeroed at every parity change, so a weaning in a parity with no farrowing read adds
            // zeros.
            int? liveBornNumber = 0;
            int? maleLiveBornNumber = 0;
            int? stillBornNumber = 0;
            int? mummifiedNumber = 0;
            // Total live-born weight of the litter. It is booked in LiveBornWeightSum only when it
            // is not null.
            decimal? liveBornWeight = 0;
            int? adoptedNumber = 0;
            int? removedNumber = 0;

            // Sevrages partiels
            int? partialWeanedByNumber = 0;
            int? partialWeanedByAge = 0;
            // A partial weaning with no recorded weight leaves 0 here, which skips the partial
            // weight booking at the standard weaning.
            decimal? partialWeanedByWeight = 0;

            // Dernier sevrage
            DateTime? weaningDate = null;
            // Parity of the sow's last sexed, non-partial weaning. The interval counters need it
            // to be exactly one below the parity being booked, so a weaning two parities back is
            // never used.
            int weaningParity = 0;
            // Whether that weaning happened in the unit. Lactation length is booked only in that
            // case.
            bool weaningInUP = false;

            // Dernier avortement
            DateTime? abortionDate = null;

            // Saillies du cycle
            int coveringNumber = 0;
            // In-unit coverings and in-unit real coverings of the parity, including coverings
            // outside the period window. They are added to the unit counters when the parity
            // closes by a standard weaning, a non-early abortion or an output.
            int coveringInUPNumber = 0;
            int coveringInUPRealNumber = 0;
            // First covering of the parity. It feeds the first-covering qualification, the
            // weaning-to-first-covering interval and the age at first covering.
            DateTime? firstCoveringDate = null;
            bool firstCoveringInUP = false;
            bool firstCoveringIsReal = false;
            // Most recent covering of the parity, overwritten by each covering. The next heat,
            // covering, abortion, farrowing, output or career end values it.
            DateTime? lastCoveringDate = null;
            int lastCoveringParity = 0;
            bool lastCoveringInUP = false;
            bool lastCoveringIsReal = false;
            Guid? lastCoveringBatchId = null;

            // true si le cycle de la première saillie est valué / fécond
            bool coveringQualified = false;
            bool coveringFertile = false;

            // Bornes de la période de l'UP en cours
            DateTime startDate = g3TResultsStartDate;
            // endDate stays MinValue until the first unit is met. Events are assumed to arrive
            // grouped by unit, then breeder, then rising parity.
            DateTime endDate = DateTime.MinValue;

            // startDate is never reassigned, so all units share the period start while each unit's
            // end is capped separately. Each iteration closes the previous parity or career when
            // needed, picks the parity slot, runs the branch for the event kind, and then updates
            // the cycle type and the previous-event values.
            for (int i = 0; i < sowCareerResultBreedingEvents.Count; i++)
            {
                SowCareerResultBreedingEvent sowCareerResultBreedingEvent = sowCareerResultBreedingEvents[i];

                // Traiter la variation de l'identifiant UP, de l'identifiant élève ou du rang
                if (!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId) ||
                    !GuidHelper.IsEqual(previousBreederId, sowCareerResultBreedingEvent.BreederId) ||
                    previousBreedingEventParity < sowCareerResultBreedingEvent.Parity)
                {
                    // Durée de lactation du rang précédent
                    if (previousBreedingEventSex == Sex.Female && weaningInUP && weaningParity == previousBreedingEventParity && PODateHelper.Between(weaningDate.Value, startDate, endDate))
                    {
                        // Lactation length of the closing parity. It is booked only when the sow's
                        // last weaning belongs to that parity, took place in the unit and falls in
                        // the period. It runs from the later of farrowing and abortion to the
                        // weaning, and a null date reads as DateTime.MinValue and so loses.
                        // Example: farrowing on Mar 1 and weaning on Mar 29 give 28 days.
                        criteria[periodSemiElaboratedPosition].LactationDurationNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LactationDurationNumber, 0) + 1;
                        // This closing step uses semiElaboratedPeriodPosition, which still holds
                        // the previous event's parity slot, because it is recomputed only further
                        // down for the new event.
                        criteria[periodSemiElaboratedPosition].LactationDurationSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LactationDurationSum, 0) + (weaningDate.Value - PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;

                        if (isParityMaxFilled)
                        {
                            criteria[semiElaboratedPeriodPosition].LactationDurationNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LactationDurationNumber, 0) + 1;
                            criteria[semiElaboratedPeriodPosition].LactationDurationSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LactationDurationSum, 0) + (weaningDate.Value - PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;
                        }
                    }

                    // Qualifier la première saillie en UP du rang précédent
                    if (previousBreedingEventSex == Sex.Female && coveringNumber > 0 && firstCoveringInUP &&
                        PODateHelper.Between(firstCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)) && firstCoveringIsReal)
                    {
                        // The first covering of the closing parity is valued once, here, if it was
                        // real, in the unit and inside the shifted window.
                        // previousBreedingEventKind holds the parity's last event, which tells how
                        // the cycle ended.
                        coveringQualified = false;
                        coveringFertile = false;
                        // With a single covering, the event that closed the cycle decides the
                        // outcome. A return to heat or a negative diagnosis marks it qualified but
                        // not fertile. An abortion, a positive diagnosis, a farrowing or a weaning
                        // marks it fertile.
                        if (coveringNumber == 1)
                        {
                            if (previousBreedingEventKind == BreedingEventKind.Heat)
                                coveringQualified = true;
                            else if (previousBreedingEventKind == BreedingEventKind.Abortion)
                            {
                                coveringQualified = true;
                                coveringFertile = true;
                            }
                            else if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative)
                                coveringQualified = true;
                            else if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive)
                            {
                                coveringQualified = true;
                                coveringFertile = true;
                            }
                            else if (previousBreedingEventKind == BreedingEventKind.Farrowing || previousBreedingEventKind == BreedingEventKind.Weaning)
                            {
                                // A farrowing or a weaning as the parity's last event means the
                                // single covering was followed by a litter.
                                coveringQualified = true;
                                coveringFertile = true;
                            }
                            else if ((previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography) && pregnancyStateDate.HasValue)
                            {
                                // Cycle terminé par une sortie avec état de gestation
                                if (previousPregnancyState == PregnancyState.Full && (pregnancyStateDate.Value - lastCoveringDate.Value).Days <= coveringAbortionBackwardInterval)
                                {
                                    // A sow that left full no later than
                                    // coveringAbortionBackwardInterval days after her last
                                    // covering counts as qualified and fertile.
                                    coveringQualified = true;
                                    coveringFertile = true;
                                }

                                // An empty state, or any state past the interval, counts as
                                // qualified only. An unknown state within the interval matches
                                // neither test, so the covering is not counted at all.
                                if (previousPregnancyState == PregnancyState.Empty || (pregnancyStateDate.Value - lastCoveringDate.Value).Days > coveringAbortionBackwardInterval)
                                    coveringQualified = true;
                            }
                        }
                        else
                        {
                            // With several coverings, the first one was followed by another
                            // covering, so its result is known: qualified and not fertile.
                            coveringQualified = true; // Cycle suivant un événement en UP qui n'est ni une fin de comptage ni une 1ère saillie.
                        }

                        // Incrémentation des compteurs des saillies de rechange en UP
                        if (coveringQualified)
                        {
                            // The fertile counter grows by 0 or 1 each time the qualified one
                            // grows, so the two are set together and the fertile count never
                            // exceeds the qualified count.
                            criteria[periodSemiElaboratedPosition].QualifiedShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].QualifiedShiftedFirstCoveringNumber, 0) + 1;

                            if (isParityMaxFilled)
                                criteria[semiElaboratedPeriodPosition].QualifiedShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].QualifiedShiftedFirstCoveringNumber, 0) + 1;

                            criteria[periodSemiElaboratedPosition].FertilizingShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FertilizingShiftedFirstCoveringNumber, 0) + (coveringFertile ? 1 : 0);

                            if (isParityMaxFilled)
                                criteria[semiElaboratedPeriodPosition].FertilizingShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FertilizingShiftedFirstCoveringNumber, 0) + (coveringFertile ? 1 : 0);
                        }
                    }

                    // Career-close steps run when the unit or breeder changes, not on a parity
                    // rise alone. They read the closing career's state, which is cleared only
                    // after them.
                    if (!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId) ||
                        !GuidHelper.IsEqual(previousBreederId, sowCareerResultBreedingEvent.BreederId))
                    {
                        // Fin de carrière en UP : comptabiliser la dernière saillie sans résultat connu
                        if (previousBreedingEventSex == Sex.Female && !previousBreedingEventOutputDate.HasValue)
                        {
                            // A career that ends on a covering or diagnosis with no output date
                            // leaves its last covering without a result. That covering is valued
                            // here if it was real, in the unit and inside the shifted window.
                            bool lastEventIsCoveringOrDiagnosis = previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography;

                            if (lastEventIsCoveringOrDiagnosis && lastCoveringInUP && lastCoveringIsReal &&
                                DateHelper.IsGreaterThanOrEqualTo(lastCoveringDate, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), DateComparisonType.DateOnly) &&
                                DateHelper.IsLessThanOrEqualTo(lastCoveringDate, endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), DateComparisonType.DateOnly))
                            {
                                // Diagnostic de gestation positif
                                if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive)
                                {
                                    // A positive diagnosis values the pending covering as
                                    // qualified and fertile.
                                    criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                                    }
                                }

                                // Diagnostic de gestation négatif : saillie valuée mais non fécondante
                                if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative)
                                {
                                    criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                                    // This adds 0 but still turns a null fertile counter into 0,
                                    // so a qualified count is never paired with a null fertile
                                    // count.
                                    criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0);
                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0);
                                    }
                                }

                                // Saillie ou diagnostic incertain : truie considérée pleine après un nombre de jours minimum
                                if (previousBreedingEventKind == BreedingEventKind.Covering ||
                                    (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyDoubtful))
                                {
                                    // With no diagnosis, or an uncertain one, the sow counts as
                                    // pregnant once dateToDay is at least
                                    // numberOfDaysToSowConsideredPregnantMin days after the
                                    // covering.
                                    if ((dateToDay - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                                    {
                                        // Example: with numberOfDaysToSowConsideredPregnantMin at
                                        // 30, a covering 35 days before dateToDay counts as
                                        // qualified and fertile, while one 20 days before is not
                                        // counted.
                                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                                        criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                                        if (isParityMaxFilled)
                                        {
                                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                                        }
                                    }
                                }
                            }
                        }

                        // Batch close for a career that ends on a negative diagnosis. It runs
                        // before the batch push at a unit change, so its code 3 reaches the
                        // closing unit's batches and is part of their completeness check.
                        if (batchesManagementMode != BatchesManagementMode.None)
                        {
                            // Saillie suivie d'un diagnostic négatif en fin de carrière
                            bool isNegativeDiagnosis = previousBreedingEventSex == Sex.Female && !previousBreedingEventOutputDate.HasValue &&
                                previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative;

                            if (isNegativeDiagnosis && lastCoveringInUP && lastCoveringIsReal && PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId))
                                UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 3, batches);
                        }

                        // Calculer les jours de présence productive des reproductrices
                        if (previousBreedingEventSex == Sex.Female && DateHelper.IsLessThanOrEqualTo(entryDate, endDate, DateComparisonType.DateOnly) &&
                            DateHelper.IsGreaterThanOrEqualTo(previousBreedingEventOutputDate.GetValueOrDefault(previousBreedingEventDate.GetValueOrDefault()), startDate, DateComparisonType.DateOnly))
                        {
                            // Without an output date, presence runs to the day after the last
                            // event, so that day is counted. Example: period Jan 1 to Jan 31,
                            // entry before Jan 1, last event on Jan 20: the end is Jan 21, which
                            // gives 20 days.
                            DateTime presenceEndDate = previousBreedingEventOutputDate.GetValueOrDefault(previousBreedingEventDate.GetValueOrDefault().AddDays(1));

                            // One productive female is counted per career whose breeding start is
                            // on or before the period end and whose exit, or last event, is on or
                            // after the period start.
                            criteria[periodSemiElaboratedPosition].FemaleProductivePresenceNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FemaleProductivePresenceNumber, 0) + 1;
                            // Presence is measured in days, with the period end counted
                            // inclusively. Example: with a period from Jan 1 to Jan 31, an entry
                            // on Jan 11 and no exit, the count is (30 + 1) - 10 = 21.
                            criteria[periodSemiElaboratedPosition].DaysFemaleProductivePresenceNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysFemaleProductivePresenceNumber, 0) +
                                (DateHelper.IsGreaterThan(presenceEndDate, endDate, DateComparisonType.DateOnly) ? (endDate - startDate).Days + 1 : (presenceEndDate - startDate).Days) -
                                (DateHelper.IsLessThan(entryDate, startDate, DateComparisonType.DateOnly) ? 0 : (entryDate.Value - startDate).Days);

                            // Calculer le nombre de jours de gestation si la truie est restée pleine
                            if (!pregnancyStateDate.HasValue && previousBreedingEventKind == BreedingEventKind.Ultrasonography &&
                                (previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive ||
                                 previousBreedingEventNature == BreedingEventNature.UltrasonographyDoubtful && (dateToDay - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))
                            {
                                // Gestation starts at the latest of entry, last covering, weaning
                                // and period start. It ends at the earliest of output, last event
                                // and period end. One day is added when the end runs past the
                                // period end, so that end is counted inclusively.
                                DateTime pregnancyDateMax = PODateHelper.Max(new[] { entryDate.GetValueOrDefault(), lastCoveringDate.GetValueOrDefault(), weaningDate.GetValueOrDefault(), startDate });
                                // DateTime.MaxValue stands for no output, so the last event date
                                // or the period end decides the end of gestation.
                                DateTime pregnancyDateMin = PODateHelper.Min(new[] { previousBreedingEventOutputDate.GetValueOrDefault(DateTime.MaxValue), previousBreedingEventDate.GetValueOrDefault(), endDate });

                                if (DateHelper.IsLessThanOrEqualTo(pregnancyDateMax, pregnancyDateMin, DateComparisonType.DateOnly))
                                {
                                    // Example: period Feb 1 to Feb 28, last covering on Jan 10,
                                    // positive diagnosis on Mar 5 as the last event. The start is
                                    // Feb 1 and the end Feb 28, which gives 27 days, plus 1
                                    // because Mar 5 is after Feb 28, so 28.
                                    criteria[periodSemiElaboratedPosition].DaysPregnancyNumber = criteria[periodSemiElaboratedPosition].DaysPregnancyNumber.GetValueOrDefault() + (pregnancyDateMin - pregnancyDateMax).Days +
                                        (DateHelper.IsGreaterThan(PODateHelper.Min(previousBreedingEventOutputDate.GetValueOrDefault(DateTime.MaxValue), previousBreedingEventDate.GetValueOrDefault()), endDate, DateComparisonType.DateOnly) ? 1 : 0);
                                }
                            }
                        }

                        // Initialiser les valeurs de sauvegarde à chaque fin de carrière en UP
                        entryNumber = 0;
                        // Career state is cleared only after every career-close step has read it.
                        // A new breeder in the same unit starts from these values.
                        isGilt = true;
                        entryParity = 0;
                        entryDate = null;
                        pregnancyStateDate = null;
                        previousPregnancyState = null;
                        sowPresenceStartDate = null;
                        completeParity = 0;
                        abortionNumber = 0;
                        abortionParity = 0;
                        lastStatusEventKind = null;
                        previousBreedingEventKind = null;
                        previousBreedingEventNature = null;
                        previousBreedingEventParity = 0;
                        previousBreedingEventDate = null;
                        previousFarrowingDate = null;
                        previousFarrowingParity = 0;
                        farrowingDate = null;
                        farrowingParity = 0;
                        weaningDate = null;
                        weaningParity = 0;
                        weaningInUP = false;
                        abortionDate = null;
                        isPregnant = false;
                        isSuckling = false;
                        estimatedWFSIType = null;
                    }

                    // Initialiser les données du rang
                    liveBornNumber = 0;
                    // Parity-level values are cleared on every unit, breeder or parity change,
                    // after the closing parity's first covering has been qualified. Farrowing,
                    // weaning and abortion dates are not among them, so the new parity can still
                    // measure intervals from them.
                    maleLiveBornNumber = 0;
                    stillBornNumber = 0;
                    mummifiedNumber = 0;
                    liveBornWeight = 0;
                    adoptedNumber = 0;
                    removedNumber = 0;
                    partialWeanedByNumber = 0;
                    partialWeanedByAge = 0;
                    partialWeanedByWeight = 0;
                    coveringNumber = 0;
                    coveringInUPNumber = 0;
                    coveringInUPRealNumber = 0;
                    firstCoveringDate = null;
                    firstCoveringInUP = false;
                    firstCoveringIsReal = false;
                    lastCoveringDate = null;
                    lastCoveringParity = 0;
                    lastCoveringInUP = false;
                    lastCoveringIsReal = false;
                    lastCoveringBatchId = null;

                    // Unit-level work runs on a unit change only, so a new breeder in the same
                    // unit keeps its slots, end date, gestation length, batch mode and batches.
                    // The closing unit's batches are pushed first. The new unit's end date then
                    // becomes the earlier of g3TResultsEndDate and its observation date, when it
                    // has one.
                    if (!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId))
                    {
                        // Vérifier à la fin d'une UP si l'historique des bandes de saillies et des sevrages s'est bien déroulé
                        if (batchesManagementMode != BatchesManagementMode.None && batches.Count > 0)
                        {
                            // This block runs before endDate and the unit state are replaced, so
                            // the closing unit's batches are written to that unit's criteria
                            // slots.
                            bool pushHistory = false;
                            // pushHistory is recomputed for each entry, so a failing batch skips
                            // only its own push.
                            foreach (PeriodResultCriterionBatch batch in batches.Values)
                            {
                                if (batch.Parity == 0)
                                {
                                    // A batch counts toward the farrowing rate only when it is
                                    // complete. It must have at least one weaning, as many
                                    // weanings as farrowings, and outputs plus farrowings equal to
                                    // coverings. Example: 10 coverings, 8 farrowings, 2 outputs
                                    // and 8 weanings pass; 7 weanings fail.
                                    pushHistory = PONumericHelper.Nvl(batch.NumberOfWeaning, 0) > 0 &&
                                        PONumericHelper.Nvl(batch.NumberOfWeaning, 0) == PONumericHelper.Nvl(batch.NumberOfFarrowing, 0) &&
                                        PONumericHelper.Nvl(batch.NumberOfOutput, 0) + PONumericHelper.Nvl(batch.NumberOfFarrowing, 0) == PONumericHelper.Nvl(batch.NumberOfCovering, 0);
                                }
                                else
                                {
                                    // A per-parity batch is kept or dropped by the totals of its
                                    // parity-0 batch, so every parity of a batch passes or fails
                                    // together. The lookup throws if no parity-0 entry exists for
                                    // that batch.
                                    PeriodResultCriterionBatch globalBatch = batches[new PeriodResultCriterionBatchKey { BatchId = batch.BatchId, Parity = 0 }];
                                    pushHistory = PONumericHelper.Nvl(globalBatch.NumberOfWeaning, 0) > 0 &&
                                        PONumericHelper.Nvl(globalBatch.NumberOfWeaning, 0) == PONumericHelper.Nvl(globalBatch.NumberOfFarrowing, 0) &&
                                        PONumericHelper.Nvl(globalBatch.NumberOfOutput, 0) + PONumericHelper.Nvl(globalBatch.NumberOfFarrowing, 0) == PONumericHelper.Nvl(globalBatch.NumberOfCovering, 0);
                                }

                                if (pushHistory)
                                {
                                    // Batch parity 0 maps to the unit's "XX" totals at offset 0,
                                    // not to the "00" slot. Any other batch parity p maps to
                                    // offset p + 1, in line with the per-event slot formula. This
                                    // assumes UpdateBatchCounters stores parities already capped
                                    // at parityMax.
                                    semiElaboratedPeriodPosition = periodSemiElaboratedPosition + (batch.Parity == 0 ? 0 : batch.Parity + 1);
                                    // A passing batch adds its coverings and farrowings as a pair,
                                    // so each slot's farrowing rate rests only on complete
                                    // batches.
                                    criteria[semiElaboratedPeriodPosition].RealCoveringsNumberForFarrowingRateNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].RealCoveringsNumberForFarrowingRateNumber, 0) + PONumericHelper.Nvl(batch.NumberOfCovering, 0);
                                    criteria[semiElaboratedPeriodPosition].FarrowingsNumberForFarrowingRateNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FarrowingsNumberForFarrowingRateNumber, 0) + PONumericHelper.Nvl(batch.NumberOfFarrowing, 0);
                                }
                            }
                        }

                        // Borne de fin de la période limitée à la date d'observation de l'UP
                        if (observationDates.ContainsKey(sowCareerResultBreedingEvent.ProductionUnitId))
                            endDate = PODateHelper.Min(g3TResultsEndDate, observationDates[sowCareerResultBreedingEvent.ProductionUnitId].GetValueOrDefault());
                        else
                            endDate = g3TResultsEndDate;

                        // Créer la structure des résultats demi-élaborés au premier événement de chaque unité de production
                        semiElaboratedPeriodsCount++;
                        // The "XX" totals entry is created first for each unit. Counters are then
                        // accumulated with Nvl, so a counter that was never touched stays null
                        // rather than 0.
                        criteria.Add(new PeriodResultSemiElaboratedCriterion() { ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId, StartDate = startDate, EndDate = endDate, Classe = "XX" });

                        // Créer les structures de résultats demi-élaborés de chaque rang de truie
                        if (isParityMaxFilled)
                        {
                            // The "00" slot comes right after "XX". Events of parity 0 land in it
                            // through the slot formula applied to each event.
                            criteria.Add(new PeriodResultSemiElaboratedCriterion() { ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId, StartDate = startDate, EndDate = endDate, Classe = "00" });
                            // With per-parity output each production unit owns parityMax + 2
                            // consecutive slots: "XX" totals at the base, "00" at base + 1, then
                            // parities 1..parityMax. Example: parityMax 5 gives 7 slots, so the
                            // third unit starts at 7 * 2 = 14. The base is computed after the
                            // slots for this unit are added, so it always points at this unit's
                            // "XX" entry.
                            periodSemiElaboratedPosition = (parityMax.Value + 2) * (semiElaboratedPeriodsCount - 1);
                            // Parity slots are labelled with two digits: parity 3 gives "03" and
                            // parity 12 gives "12".
                            for (int parity = 1; parity <= parityMax; parity++)
                                criteria.Add(new PeriodResultSemiElaboratedCriterion() { ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId, StartDate = startDate, EndDate = endDate, Classe = parity.ToString("00", CultureInfo.InvariantCulture) });
                        }
                        else
                            periodSemiElaboratedPosition = semiElaboratedPeriodsCount - 1;

                        // Every unit starts with the production-start status set to true. A
                        // parity-1 abortion, weaning or output later clears it if the first
                        // covering was in the unit and not real.
                        criteria[periodSemiElaboratedPosition].StartProductionStatus = true;

                        // Récupération de la durée de gestation de l'UP sinon 115 jours
                        pregnancyDuration = pregnancyDurationForEstimatedWFSICalculations.ContainsKey(sowCareerResultBreedingEvent.ProductionUnitEventId) ? pregnancyDurationForEstimatedWFSICalculations[sowCareerResultBreedingEvent.ProductionUnitEventId] : 115;

                        // Récupération du mode de gestion en bande de l'UP
                        batchesManagementMode = batchesManagementModes.ContainsKey(sowCareerResultBreedingEvent.ProductionUnitEventId) ? batchesManagementModes[sowCareerResultBreedingEvent.ProductionUnitEventId] : BatchesManagementMode.None;

                        // Réinitialiser le compte des bandes à chaque changement d'UP
                        batches = new Dictionary<PeriodResultCriterionBatchKey, PeriodResultCriterionBatch>();
                    }
                }

                // Trouver le rang correspondant au réel rang de la truie à l'événement ou au rang maxi si le rang de la truie est supérieur
                if (isParityMaxFilled)
                    semiElaboratedPeriodPosition = periodSemiElaboratedPosition + (sowCareerResultBreedingEvent.Parity > parityMax.Value ? parityMax.Value : sowCareerResultBreedingEvent.Parity) + 1;

                // Entries count animals and add presence days. Only entries in the unit set
                // entryDate, while every entry records entryParity.
                if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Entry)
                {
                    // Entries of the current career. Only the first one can turn a gilt into a
                    // sow.
                    entryNumber++;

                    // Une femelle entrée avec un rang n'est pas une cochette
                    isGilt = entryNumber == 1 && sowCareerResultBreedingEvent.Parity > 0 ? false : isGilt;

                    // Décompte des entrées et des jours de présence
                    if (sowCareerResultBreedingEvent.EventInUP)
                    {
                        // Entry into breeding is taken as the later of the arrival date and birth
                        // plus the minimum breeding age. An animal that is still too young is not
                        // counted before it reaches that age.
                        entryDate = PODateHelper.Max(new[] { sowCareerResultBreedingEvent.BirthDate.Value.AddDays(breederEntryAgeMin), sowCareerResultBreedingEvent.EventDate });

                        // The animal is counted only when its breeding start is on or before both
                        // its output date and the period end, and when it had not left before the
                        // period start. A missing output date reads as DateTime.MaxValue, that is,
                        // still present.
                        if (DateHelper.IsLessThanOrEqualTo(entryDate, sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), DateComparisonType.DateOnly) &&
                            DateHelper.IsLessThanOrEqualTo(entryDate, endDate, DateComparisonType.DateOnly))
                        {
                            if (DateHelper.IsGreaterThanOrEqualTo(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), startDate, DateComparisonType.DateOnly))
                            {
                                // Females and males go to separate counters. Any sex other than
                                // female, including none, takes the male branch.
                                if (sowCareerResultBreedingEvent.Sex == Sex.Female)
                                {
                                    if (DateHelper.IsGreaterThanOrEqualTo(entryDate, startDate, DateComparisonType.DateOnly))
                                    {
                                        // An entry counts as new in the period only when the
                                        // breeding start is on or after the period start. Animals
                                        // entered earlier add presence days only.
                                        criteria[periodSemiElaboratedPosition].EntryFemaleNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].EntryFemaleNumber, 0) + 1;

                                        if (isGilt)
                                            criteria[periodSemiElaboratedPosition].EntryGiltNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].EntryGiltNumber, 0) + 1;
                                    }

                                    // Presence days use the same inclusive-end formula as
                                    // productive presence. Here the end is the event's own output
                                    // date.
                                    criteria[periodSemiElaboratedPosition].DaysPresentFemaleNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysPresentFemaleNumber, 0) +
                                        (DateHelper.IsGreaterThan(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), endDate, DateComparisonType.DateOnly) ? (endDate - startDate).Days + 1 : (sowCareerResultBreedingEvent.OutputDate.Value - startDate).Days) -
                                        (DateHelper.IsLessThan(entryDate, startDate, DateComparisonType.DateOnly) ? 0 : (entryDate.Value - startDate).Days);

                                    // A female entering with parity above 0 is counted as a sow
                                    // from her entry. A gilt's sow days are added later, from her
                                    // first covering.
                                    if (sowCareerResultBreedingEvent.Parity > 0)
                                    {
                                        // Example: period Jan 1 to Jan 31, breeding start on Jan
                                        // 11, output on Jan 21: 20 minus 10 gives 10 days. The
                                        // output day is not counted, while a stay past Jan 31
                                        // counts every day through Jan 31.
                                        criteria[periodSemiElaboratedPosition].DaysPresentSowNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysPresentSowNumber, 0) +
                                            (DateHelper.IsGreaterThan(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), endDate, DateComparisonType.DateOnly) ? (endDate - startDate).Days + 1 : (sowCareerResultBreedingEvent.OutputDate.Value - startDate).Days) -
                                            (DateHelper.IsLessThan(entryDate, startDate, DateComparisonType.DateOnly) ? 0 : (entryDate.Value - startDate).Days);
                                    }
                                }
                                else
                                {
                                    // Males get entry counts and presence days, but no gilt or sow
                                    // split.
                                    if (DateHelper.IsGreaterThanOrEqualTo(entryDate, startDate, DateComparisonType.DateOnly))
                                        criteria[periodSemiElaboratedPosition].EntryMaleNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].EntryMaleNumber, 0) + 1;

                                    criteria[periodSemiElaboratedPosition].DaysPresentMaleNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysPresentMaleNumber, 0) +
                                        (DateHelper.IsGreaterThan(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), endDate, DateComparisonType.DateOnly) ? (endDate - startDate).Days + 1 : (sowCareerResultBreedingEvent.OutputDate.Value - startDate).Days) -
                                        (DateHelper.IsLessThan(entryDate, startDate, DateComparisonType.DateOnly) ? 0 : (entryDate.Value - startDate).Days);
                                }
                            }
                        }
                    }

                    // entryParity is stored for every entry, whether or not it took place in the
                    // unit.
                    entryParity = sowCareerResultBreedingEvent.Parity;
                }
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Heat)
                {
                    // A heat ends any pregnancy and leaves suckling as it was.
                    isPregnant = false;

                    // Saillie précédente valuée par le retour en chaleurs
                    if ((previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography) && lastCoveringInUP && lastCoveringIsReal &&
                        PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(CoveringWithLactationWithoutResultMaxDays)))
                    {
                        // A heat after a real in-unit covering or diagnosis values that covering
                        // as qualified but not fertile, so only the qualified counter moves. For
                        // heats the window runs from 42 days before the period start to 42 days
                        // after the period end.
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                        if (isParityMaxFilled)
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                    }

                    // Code 3 for the covering closed by the heat, when the heat took place in the
                    // unit and the covering had a batch inside the batch window.
                    if (batchesManagementMode != BatchesManagementMode.None && sowCareerResultBreedingEvent.EventInUP)
                    {
                        if ((previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography) && lastCoveringInUP && lastCoveringIsReal &&
                            PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId))
                            UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 3, batches);
                    }
                }
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Covering)
                {
                    // A covering ends gilt status and sets the sow pregnant until a heat, a
                    // diagnosis that is neither positive nor doubtful, an abortion or a farrowing
                    // clears it.
                    isGilt = false;
                    isPregnant = true;
                    // The count is raised before the checks below, so a value of 1 there means
                    // this is the parity's first covering.
                    coveringNumber++;

                    // Saillie précédente valuée par la nouvelle saillie
                    if ((previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography) && lastCoveringInUP && lastCoveringIsReal &&
                        PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)))
                    {
                        // A new covering after a real in-unit covering or diagnosis values that
                        // earlier covering as qualified and not fertile.
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                        if (isParityMaxFilled)
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                    }

                    if (batchesManagementMode != BatchesManagementMode.None)
                    {
                        // Code 2 adds this covering to its batch. Code 3 closes the previous
                        // covering as a failure, because another covering followed it.
                        if (sowCareerResultBreedingEvent.EventInUP && sowCareerResultBreedingEvent.IsReal && PODateHelper.Between(sowCareerResultBreedingEvent.EventDate, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(sowCareerResultBreedingEvent.BatchId))
                            UpdateBatchCounters(sowCareerResultBreedingEvent.BatchId.Value, isParityMaxFilled, sowCareerResultBreedingEvent.Parity, parityMax, true, 2, batches);

                        if ((previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography) && lastCoveringInUP && lastCoveringIsReal &&
                            PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId) && sowCareerResultBreedingEvent.EventInUP)
                            UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 3, batches);
                    }

                    // These tallies count every in-unit covering of the parity, whatever its date.
                    // They reach the unit counters only when the parity closes in the period.
                    coveringInUPNumber += sowCareerResultBreedingEvent.EventInUP ? 1 : 0;
                    coveringInUPRealNumber += sowCareerResultBreedingEvent.EventInUP && sowCareerResultBreedingEvent.IsReal ? 1 : 0;

                    // A real covering in the unit counts toward shifted coverings only when it
                    // fell in the period shifted back 42 days. It counts as a first covering when
                    // it is the first of its parity.
                    if (sowCareerResultBreedingEvent.EventInUP && PODateHelper.Between(sowCareerResultBreedingEvent.EventDate, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)) && sowCareerResultBreedingEvent.IsReal)
                    {
                        // Saillies de rechange
                        criteria[periodSemiElaboratedPosition].ShiftedCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ShiftedCoveringNumber, 0) + 1;
                        if (isParityMaxFilled)
                            criteria[semiElaboratedPeriodPosition].ShiftedCoveringNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ShiftedCoveringNumber, 0) + 1;

                        // Premières saillies du rang
                        if (coveringNumber == 1)
                        {
                            criteria[periodSemiElaboratedPosition].ShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ShiftedFirstCoveringNumber, 0) + 1;
                            if (isParityMaxFilled)
                                criteria[semiElaboratedPeriodPosition].ShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ShiftedFirstCoveringNumber, 0) + 1;
                        }
                    }

                    // Jours de présence en tant que truie à partir de la première saillie d'une cochette entrée en UP
                    if (entryParity == 0 && sowCareerResultBreedingEvent.EventInUP)
                    {
                        // When entryParity is 0, as for an entered gilt or a career with no entry
                        // read yet, an in-unit first covering starts sow presence. A parity-1
                        // covering uses its own date. Any other parity with no start set yet uses
                        // entry plus 50 days. The start counts only when it is on or before the
                        // output date and the period end.
                        if (sowCareerResultBreedingEvent.Parity == 1 || !sowPresenceStartDate.HasValue)
                        {
                            if (coveringNumber == 1)
                            {
                                sowPresenceStartDate = sowCareerResultBreedingEvent.Parity != 1 ? entryDate.GetValueOrDefault().AddDays(50) : sowCareerResultBreedingEvent.EventDate;

                                if (DateHelper.IsLessThanOrEqualTo(sowPresenceStartDate, sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), DateComparisonType.DateOnly) &&
                                    DateHelper.IsLessThanOrEqualTo(sowPresenceStartDate, endDate, DateComparisonType.DateOnly))
                                {
                                    if (DateHelper.IsGreaterThanOrEqualTo(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), startDate, DateComparisonType.DateOnly))
                                    {
                                        // Sow days run from the later of this start and the period
                                        // start. The output day is not counted, while a stay past
                                        // the period end counts through its last day.
                                        criteria[periodSemiElaboratedPosition].DaysPresentSowNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysPresentSowNumber, 0) +
                                            (DateHelper.IsGreaterThan(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), endDate, DateComparisonType.DateOnly) ? (endDate - startDate).Days + 1 : (sowCareerResultBreedingEvent.OutputDate.Value - startDate).Days) -
                                            (DateHelper.IsLessThan(sowPresenceStartDate, startDate, DateComparisonType.DateOnly) ? 0 : (sowPresenceStartDate.Value - startDate).Days);
                                    }
                                }
                            }
                        }
                    }

                    // Mémoriser la première saillie du rang
                    if (!firstCoveringDate.HasValue)
                    {
                        // Only the first covering of the parity fills these. They are cleared at
                        // each parity change.
                        firstCoveringDate = sowCareerResultBreedingEvent.EventDate;
                        firstCoveringInUP = sowCareerResultBreedingEvent.EventInUP;
                        firstCoveringIsReal = sowCareerResultBreedingEvent.IsReal;
                    }

                    // Mémoriser la dernière saillie du rang
                    lastCoveringDate = sowCareerResultBreedingEvent.EventDate;
                    // The covering's own parity. The output step compares it with
                    // previousBreedingEventParity to check that the covering belongs to the parity
                    // the sow leaves in.
                    lastCoveringParity = sowCareerResultBreedingEvent.Parity;
                    lastCoveringInUP = sowCareerResultBreedingEvent.EventInUP;
                    lastCoveringIsReal = sowCareerResultBreedingEvent.IsReal;
                    // The batch is remembered only for a covering made in the unit. Coverings made
                    // elsewhere never reach the batch counters.
                    lastCoveringBatchId = lastCoveringInUP ? sowCareerResultBreedingEvent.BatchId : null;
                } // Saillies
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Ultrasonography)
                {
                    // Positive and doubtful diagnoses keep the sow pregnant, and any other nature
                    // clears it. A diagnosis books nothing itself and is read later as the
                    // previous event.
                    isPregnant = sowCareerResultBreedingEvent.Nature == BreedingEventNature.UltrasonographyPositive || sowCareerResultBreedingEvent.Nature == BreedingEventNature.UltrasonographyDoubtful;
                }
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Abortion)
                {
                    // The cast gives access to abortion-only fields such as Runt.
                    SowCareerResultBreedingAbortion abortion = sowCareerResultBreedingEvent as SowCareerResultBreedingAbortion;

                    isPregnant = false;

                    Guid? abortionProductionUnitId = abortion.ProductionUnitId;
                    Guid? abortionBreederId = abortion.BreederId;
                    int abortionEventParity = abortion.Parity;

                    // Rechercher l'événement suivant de la même carrière
                    SowCareerResultBreedingEvent nextEvent = null;
                    // The next event is read ahead. It belongs to the same career only when unit
                    // and breeder match, which both flags below test.
                    if (i < sowCareerResultBreedingEvents.Count - 1)
                        nextEvent = sowCareerResultBreedingEvents[i + 1];

                    // Avortement suivi d'un retour en chaleurs ou d'une saillie sur le même rang
                    bool isFollowedByReturnToHeat = nextEvent != null && GuidHelper.IsEqual(nextEvent.ProductionUnitId, abortionProductionUnitId) && GuidHelper.IsEqual(nextEvent.BreederId, abortionBreederId) &&
                        nextEvent.Parity == abortionEventParity && (nextEvent.Kind == BreedingEventKind.Heat || nextEvent.Kind == BreedingEventKind.Covering);

                    // Avortement suivi d'un nouveau rang
                    bool isFollowedByNewParity = nextEvent != null && GuidHelper.IsEqual(nextEvent.ProductionUnitId, abortionProductionUnitId) && GuidHelper.IsEqual(nextEvent.BreederId, abortionBreederId) &&
                        (nextEvent.Parity == abortionEventParity + 1 || nextEvent.Kind == BreedingEventKind.Weaning && nextEvent.Nature == BreedingEventNature.WeaningAdoptif);

                    // An abortion marks the last covering qualified and fertile, since the sow was
                    // pregnant.
                    if (lastCoveringInUP && lastCoveringIsReal && PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)))
                    {
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                        if (isParityMaxFilled)
                        {
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                        }
                    }

                    // Statut de début de production au premier rang
                    if (abortion.EventInUP && PODateHelper.Between(abortion.EventDate, startDate, endDate) && abortion.Parity == 1)
                    {
                        // StartProductionStatus can only go from true to false. It is set to true
                        // when the unit's slot is created and never set back to true after that.
                        if (criteria[periodSemiElaboratedPosition].StartProductionStatus.GetValueOrDefault())
                            criteria[periodSemiElaboratedPosition].StartProductionStatus = firstCoveringIsReal || !firstCoveringInUP;
                    }

                    // Code 3 for the aborted covering, when the abortion took place in the unit
                    // and the covering had a batch inside the batch window.
                    if (batchesManagementMode != BatchesManagementMode.None && sowCareerResultBreedingEvent.EventInUP && lastCoveringInUP && lastCoveringIsReal &&
                        PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId))
                        UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 3, batches);

                    // Compteurs des saillies si ce n'est pas un avortement précoce
                    if (abortion.EventInUP && PODateHelper.Between(abortion.EventDate, startDate, endDate) && !isFollowedByReturnToHeat)
                    {
                        // Coverings and intervals are counted for an abortion only when it came at
                        // least coveringAbortionNewParityIntervalMin days after the covering, or
                        // when a new parity followed it.
                        if ((abortion.EventDate - lastCoveringDate.Value).Days >= coveringAbortionNewParityIntervalMin || isFollowedByNewParity)
                        {
                            // Example: with coveringAbortionNewParityIntervalMin at 35, an
                            // abortion 50 days after the last covering books the parity's
                            // coverings and intervals. One 20 days after does so only if the next
                            // event starts a new parity.
                            criteria[periodSemiElaboratedPosition].CoveringInUPNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPNumber, 0) + coveringInUPNumber;
                            criteria[periodSemiElaboratedPosition].CoveringInUPRealNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealNumber, 0) + coveringInUPRealNumber;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].CoveringInUPNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPNumber, 0) + coveringInUPNumber;
                                criteria[semiElaboratedPeriodPosition].CoveringInUPRealNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealNumber, 0) + coveringInUPRealNumber;
                            }

                            // Age à la première saillie et intervalle entrée - première saillie
                            if (firstCoveringInUP && firstCoveringIsReal && abortion.Parity == 1)
                            {
                                // Age at first covering, in days from birth. It is booked on the
                                // totals slot only, and only when parity 1 closes by an abortion
                                // in the period.
                                criteria[periodSemiElaboratedPosition].FirstCoveringAgeNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstCoveringAgeNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].FirstCoveringAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstCoveringAgeSum, 0) + (firstCoveringDate.Value - abortion.BirthDate.Value).Days;

                                criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringNumber, 0) + 1;
                                // The entry interval uses entryDate, the breeding start, not the
                                // arrival date. An animal that arrived young is therefore measured
                                // from the day it reached breederEntryAgeMin.
                                criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringSum, 0) + (firstCoveringDate.Value - entryDate.Value).Days;
                            }

                            // Intervalles sevrage - saillie si le sevrage est celui du rang précédent
                            if (weaningParity > 0 && weaningParity == abortion.Parity - 1)
                            {
                                // weaningDate still holds the previous parity's weaning here. It
                                // changes only at a weaning, and the test above requires its
                                // parity to be one below the abortion's.
                                if (firstCoveringInUP && firstCoveringIsReal)
                                {
                                    int interval = (firstCoveringDate.Value - weaningDate.Value).Days;

                                    criteria[periodSemiElaboratedPosition].IntervalISS1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISS1Number, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].IntervalISS1Sum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISS1Sum, 0) + interval;
                                    // Weaning-to-first-covering intervals fall into three bands:
                                    // under 7 days, 7 to 20 days, and over 20 days. Example: 5
                                    // days goes into band 1.
                                    criteria[periodSemiElaboratedPosition].ISS1Range1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range1Number, 0) + (interval < 7 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISS1Range2Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range2Number, 0) + (interval >= 7 && interval <= 20 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISS1Range3Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range3Number, 0) + (interval > 20 ? 1 : 0);

                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].IntervalISS1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISS1Number, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].IntervalISS1Sum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISS1Sum, 0) + interval;
                                        criteria[semiElaboratedPeriodPosition].ISS1Range1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range1Number, 0) + (interval < 7 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISS1Range2Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range2Number, 0) + (interval >= 7 && interval <= 20 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISS1Range3Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range3Number, 0) + (interval > 20 ? 1 : 0);
                                    }
                                }

                                if (lastCoveringInUP && lastCoveringIsReal)
                                {
                                    // Here the last covering is the one before the abortion.
                                    // Example: an interval of 25 days falls in band 2, 22 to 30.
                                    int interval = (lastCoveringDate.Value - weaningDate.Value).Days;

                                    criteria[periodSemiElaboratedPosition].IntervalISSFNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].IntervalISSFSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFSum, 0) + interval;
                                    // Weaning-to-fertile-covering intervals fall into six bands:
                                    // under 22, 22–30, 31–42, 43–50, 51–100, and over 100 days.
                                    criteria[periodSemiElaboratedPosition].ISSFRange1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange1Number, 0) + (interval < 22 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange2Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange2Number, 0) + (interval >= 22 && interval <= 30 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange3Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange3Number, 0) + (interval >= 31 && interval <= 42 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange4Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange4Number, 0) + (interval >= 43 && interval <= 50 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange5Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange5Number, 0) + (interval >= 51 && interval <= 100 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange6Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange6Number, 0) + (interval > 100 ? 1 : 0);

                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].IntervalISSFNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].IntervalISSFSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFSum, 0) + interval;
                                        criteria[semiElaboratedPeriodPosition].ISSFRange1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange1Number, 0) + (interval < 22 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange2Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange2Number, 0) + (interval >= 22 && interval <= 30 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange3Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange3Number, 0) + (interval >= 31 && interval <= 42 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange4Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange4Number, 0) + (interval >= 43 && interval <= 50 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange5Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange5Number, 0) + (interval >= 51 && interval <= 100 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange6Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange6Number, 0) + (interval > 100 ? 1 : 0);
                                    }
                                }
                            }

                            // Intervalle entrée - saillie fécondante
                            if (lastCoveringParity == 1)
                            {
                                // Entry to fertile covering is booked only for parity-1 coverings,
                                // and on the totals slot only.
                                criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringSum, 0) + (lastCoveringDate.Value - entryDate.Value).Days;
                            }
                        }
                    }

                    // Rang complet terminé par l'avortement
                    if (!isFollowedByReturnToHeat)
                    {
                        // Only a non-early abortion sets completeParity and abortionParity.
                        // abortionParity is what later lets a farrowing interval span an aborted
                        // parity.
                        if ((abortion.EventDate - lastCoveringDate.GetValueOrDefault()).Days >= coveringAbortionNewParityIntervalMin || isFollowedByNewParity)
                        {
                            // completeParity holds the last parity closed by a farrowing or a
                            // non-early abortion. It is read when the female exits.
                            completeParity = abortion.Parity;
                            abortionNumber++;
                            abortionParity = abortion.Parity;
                        }
                    }

                    // Compteurs des avortements et des avortements précoces
                    if (abortion.EventInUP && PODateHelper.Between(abortion.EventDate, startDate, endDate))
                    {
                        // The same early test as above chooses the counter family. An abortion in
                        // the unit and period that is followed by a heat or covering on the same
                        // parity is always booked as early.
                        if (!isFollowedByReturnToHeat && ((abortion.EventDate - lastCoveringDate.GetValueOrDefault()).Days >= coveringAbortionNewParityIntervalMin || isFollowedByNewParity))
                        {
                            criteria[periodSemiElaboratedPosition].AbortionParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AbortionParityNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].AbortionParitySum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AbortionParitySum, 0) + abortion.Parity;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].AbortionParityNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AbortionParityNumber, 0) + 1;
                                criteria[semiElaboratedPeriodPosition].AbortionParitySum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AbortionParitySum, 0) + abortion.Parity;
                            }

                            // Runt figures are booked only when the abortion records them. The
                            // with-runt count is the denominator that matches the runt sum.
                            if (abortion.Runt.HasValue)
                            {
                                criteria[periodSemiElaboratedPosition].AbortionWithRuntNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AbortionWithRuntNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].AbortionRuntNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AbortionRuntNumber, 0) + abortion.Runt;
                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].AbortionWithRuntNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AbortionWithRuntNumber, 0) + 1;
                                    criteria[semiElaboratedPeriodPosition].AbortionRuntNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AbortionRuntNumber, 0) + abortion.Runt;
                                }
                            }
                        }
                        else
                        {
                            // Early abortions are those followed by a heat or covering on the same
                            // parity, or those too soon after the covering with no new parity
                            // after them.
                            criteria[periodSemiElaboratedPosition].EarlyAbortionParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].EarlyAbortionParityNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].EarlyAbortionParitySum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].EarlyAbortionParitySum, 0) + abortion.Parity;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].EarlyAbortionParityNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].EarlyAbortionParityNumber, 0) + 1;
                                criteria[semiElaboratedPeriodPosition].EarlyAbortionParitySum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].EarlyAbortionParitySum, 0) + abortion.Parity;
                            }

                            if (abortion.Runt.HasValue)
                            {
                                criteria[periodSemiElaboratedPosition].EarlyAbortionWithRuntNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].EarlyAbortionWithRuntNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].EarlyAbortionRuntNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].EarlyAbortionRuntNumber, 0) + abortion.Runt;
                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].EarlyAbortionWithRuntNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].EarlyAbortionWithRuntNumber, 0) + 1;
                                    criteria[semiElaboratedPeriodPosition].EarlyAbortionRuntNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].EarlyAbortionRuntNumber, 0) + abortion.Runt;
                                }
                            }
                        }
                    }

                    // abortionDate outlives the parity, so lactation length and adoptive feeding
                    // days can start from it.
                    abortionDate = abortion.EventDate;
                } // Avortements
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Farrowing)
                {
                    // A farrowing sets suckling and clears pregnant. Its litter figures are held
                    // until the standard weaning books them.
                    SowCareerResultBreedingFarrowing farrowing = sowCareerResultBreedingEvent as SowCareerResultBreedingFarrowing;

                    isPregnant = false;
                    isSuckling = true;

                    // A farrowing values the last real in-unit covering as qualified and fertile.
                    if (lastCoveringInUP && lastCoveringIsReal && PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)))
                    {
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                        if (isParityMaxFilled)
                        {
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                        }
                    }

                    // A farrowing closes its covering's batch with code 4. The weaning that
                    // follows adds code 5.
                    if (batchesManagementMode != BatchesManagementMode.None && farrowing.EventInUP && lastCoveringInUP && lastCoveringIsReal &&
                        PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId))
                        UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 4, batches);

                    // completeParity advances at every farrowing, whether or not it is in the
                    // period or the unit.
                    completeParity = farrowing.Parity;

                    // Nombre de jours de gestation
                    if (lastCoveringInUP || sowCareerResultBreedingEvent.EventInUP)
                    {
                        // Booked when the covering or the farrowing took place in the unit.
                        // Example: period Feb 1 to Feb 28, covering on Jan 10, farrowing on May 5:
                        // 27 days, plus 1 because the farrowing is after Feb 28, giving 28.
                        DateTime pregnancyDateMax = PODateHelper.Max(new[] { entryDate.GetValueOrDefault(), lastCoveringDate.GetValueOrDefault(), weaningDate.GetValueOrDefault(), startDate });
                        DateTime pregnancyDateMin = PODateHelper.Min(new[] { sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), sowCareerResultBreedingEvent.EventDate, endDate });

                        if (DateHelper.IsLessThanOrEqualTo(pregnancyDateMax, pregnancyDateMin, DateComparisonType.DateOnly))
                        {
                            criteria[periodSemiElaboratedPosition].DaysPregnancyNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysPregnancyNumber, 0) + (pregnancyDateMin - pregnancyDateMax).Days +
                                (DateHelper.IsGreaterThan(PODateHelper.Min(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), farrowing.EventDate), endDate, DateComparisonType.DateOnly) ? 1 : 0);
                        }
                    }

                    // Mémoriser la mise-bas jusqu'au sevrage
                    previousFarrowingDate = farrowingDate;
                    // The previous farrowing is shifted out before the new one is stored, so
                    // exactly two farrowings are held for the interval check at weaning.
                    previousFarrowingParity = farrowingParity;
                    farrowingDate = farrowing.EventDate;
                    farrowingParity = farrowing.Parity;
                    // Nullable litter fields are copied as they are. A null value added to a
                    // counter after Nvl gives null, as lifted integer addition does.
                    liveBornNumber = farrowing.LivebornNumber;
                    maleLiveBornNumber = farrowing.MaleLivebornNumber;
                    stillBornNumber = farrowing.StillbornNumber;
                    mummifiedNumber = farrowing.MummifiedNumber;
                    liveBornWeight = farrowing.LivebornTotalWeight;
                    adoptedNumber = farrowing.AdoptedNumber;
                    removedNumber = farrowing.RemovedNumber;
                } // Mises-bas
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Weaning)
                {
                    // A weaning with no sex is an artificial weaning. Its piglets are counted
                    // separately and do not change the sow's own weaning state.
                    if (!sowCareerResultBreedingEvent.Sex.HasValue)
                    {
                        // Sevrages artificiels
                        SowCareerResultBreedingAdoptiveWeaning artificialWeaning = sowCareerResultBreedingEvent as SowCareerResultBreedingAdoptiveWeaning;

                        // Artificial weanings are booked on the totals slot only. They leave the
                        // sow's weaning state alone, because the last-weaning update below
                        // requires a sex.
                        if (artificialWeaning.EventInUP && PODateHelper.Between(artificialWeaning.EventDate, startDate, endDate))
                        {
                            criteria[periodSemiElaboratedPosition].ArtificialWeaningParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ArtificialWeaningParityNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].ArtificialWeaningAdoptedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ArtificialWeaningAdoptedNumber, 0) + artificialWeaning.AdoptedNumber;
                            criteria[periodSemiElaboratedPosition].ArtificialWeaningRemovedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ArtificialWeaningRemovedNumber, 0) + artificialWeaning.RemovedNumber;
                            criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByNumber, 0) + artificialWeaning.WeanedByNumber;

                            if (artificialWeaning.WeanedTotalWeight.HasValue)
                            {
                                criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByWithWeightNumber, 0) + artificialWeaning.WeanedByNumber;
                                // The count with weight and the weight sum grow together, so the
                                // average weight uses only weanings that recorded a weight.
                                criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByWeightSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByWeightSum, decimal.Zero) + artificialWeaning.WeanedTotalWeight;
                            }

                            // The age sum is piglets times average age. Example: 8 piglets at 21
                            // days add 168.
                            criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ArtificialWeaningWeanedByAgeSum, 0) + (artificialWeaning.WeanedByNumber * artificialWeaning.WeanedAverageAge);
                        }
                    }
                    else if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningPartial)
                    {
                        // Mémoriser le sevrage partiel pour le cumuler au sevrage total
                        SowCareerResultBreedingWeaning partialWeaning = sowCareerResultBreedingEvent as SowCareerResultBreedingWeaning;

                        // The age reads farrowingDate.Value, so a farrowing must have been read
                        // earlier in the career.
                        partialWeanedByNumber = partialWeaning.WeanedByNumber;
                        // The partial weaning age is measured in days from farrowing. Only the
                        // last partial weaning before the total weaning is kept.
                        partialWeanedByAge = (partialWeaning.EventDate - farrowingDate.Value).Days;
                        // A partial weaning with no weight stores 0. That later skips the partial
                        // weight step, but not the partial count and age.
                        partialWeanedByWeight = PONumericHelper.Nvl(partialWeaning.WeanedTotalWeight, decimal.Zero);
                    }
                    else if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningStandard)
                    {
                        // Litter results are booked at the total weaning, not at farrowing, so a
                        // litter counts in the period of its weaning.
                        SowCareerResultBreedingWeaning weaning = sowCareerResultBreedingEvent as SowCareerResultBreedingWeaning;

                        // Only a standard weaning in the unit and in the period books the parity.
                        // The feeding days further down use their own date test.
                        if (weaning.EventInUP && PODateHelper.Between(weaning.EventDate, startDate, endDate))
                        {
                            if (weaning.Parity == 1)
                            {
                                if (criteria[periodSemiElaboratedPosition].StartProductionStatus.GetValueOrDefault())
                                    criteria[periodSemiElaboratedPosition].StartProductionStatus = firstCoveringIsReal || !firstCoveringInUP;
                            }

                            // Code 5 is sent without the batch date window that the other codes
                            // use.
                            if (batchesManagementMode != BatchesManagementMode.None && lastCoveringInUP && lastCoveringIsReal && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId))
                                UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 5, batches);

                            // The parity's covering tallies are booked at this weaning. The output
                            // step skips them when the sow leaves right after it.
                            criteria[periodSemiElaboratedPosition].CoveringInUPNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPNumber, 0) + coveringInUPNumber;
                            criteria[periodSemiElaboratedPosition].CoveringInUPRealNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealNumber, 0) + coveringInUPRealNumber;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].CoveringInUPNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPNumber, 0) + coveringInUPNumber;
                                criteria[semiElaboratedPeriodPosition].CoveringInUPRealNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealNumber, 0) + coveringInUPRealNumber;
                            }

                            // Age à la première saillie et intervalle entrée - première saillie
                            if (firstCoveringInUP && firstCoveringIsReal && weaning.Parity == 1)
                            {
                                criteria[periodSemiElaboratedPosition].FirstCoveringAgeNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstCoveringAgeNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].FirstCoveringAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstCoveringAgeSum, 0) + (firstCoveringDate.Value - weaning.BirthDate.Value).Days;

                                criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringSum, 0) + (firstCoveringDate.Value - entryDate.Value).Days;
                            }

                            // Intervalles sevrage - saillie et sevrage - mise-bas si le sevrage est celui du rang précédent
                            if (weaningParity > 0 && weaningParity == weaning.Parity - 1)
                            {
                                // Same weaning-interval rules as for abortions. The stored weaning
                                // is the previous parity's, since it is replaced only at the end
                                // of this branch.
                                if (firstCoveringInUP && firstCoveringIsReal)
                                {
                                    int interval = (firstCoveringDate.Value - weaningDate.Value).Days;

                                    criteria[periodSemiElaboratedPosition].IntervalISS1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISS1Number, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].IntervalISS1Sum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISS1Sum, 0) + interval;
                                    criteria[periodSemiElaboratedPosition].ISS1Range1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range1Number, 0) + (interval < 7 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISS1Range2Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range2Number, 0) + (interval >= 7 && interval <= 20 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISS1Range3Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range3Number, 0) + (interval > 20 ? 1 : 0);

                                    // The parity slot receives the same interval figures when
                                    // per-parity output is on.
                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].IntervalISS1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISS1Number, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].IntervalISS1Sum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISS1Sum, 0) + interval;
                                        criteria[semiElaboratedPeriodPosition].ISS1Range1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range1Number, 0) + (interval < 7 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISS1Range2Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range2Number, 0) + (interval >= 7 && interval <= 20 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISS1Range3Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range3Number, 0) + (interval > 20 ? 1 : 0);
                                    }
                                }

                                // At a weaning, the last covering of the parity gives the
                                // weaning-to-fertile-covering interval.
                                if (lastCoveringInUP && lastCoveringIsReal)
                                {
                                    int interval = (lastCoveringDate.Value - weaningDate.Value).Days;

                                    criteria[periodSemiElaboratedPosition].IntervalISSFNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].IntervalISSFSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFSum, 0) + interval;
                                    criteria[periodSemiElaboratedPosition].ISSFRange1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange1Number, 0) + (interval < 22 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange2Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange2Number, 0) + (interval >= 22 && interval <= 30 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange3Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange3Number, 0) + (interval >= 31 && interval <= 42 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange4Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange4Number, 0) + (interval >= 43 && interval <= 50 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange5Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange5Number, 0) + (interval >= 51 && interval <= 100 ? 1 : 0);
                                    criteria[periodSemiElaboratedPosition].ISSFRange6Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange6Number, 0) + (interval > 100 ? 1 : 0);

                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].IntervalISSFNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].IntervalISSFSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFSum, 0) + interval;
                                        criteria[semiElaboratedPeriodPosition].ISSFRange1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange1Number, 0) + (interval < 22 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange2Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange2Number, 0) + (interval >= 22 && interval <= 30 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange3Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange3Number, 0) + (interval >= 31 && interval <= 42 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange4Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange4Number, 0) + (interval >= 43 && interval <= 50 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange5Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange5Number, 0) + (interval >= 51 && interval <= 100 ? 1 : 0);
                                        criteria[semiElaboratedPeriodPosition].ISSFRange6Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange6Number, 0) + (interval > 100 ? 1 : 0);
                                    }
                                }

                                // Intervalle sevrage - mise-bas diminué de la durée de gestation
                                if ((farrowingDate.Value - weaningDate.Value).Days >= coveringFarrowingIntervalMin)
                                {
                                    // ISSFE: days from the previous weaning to this farrowing,
                                    // minus the unit's gestation length. It is booked only when
                                    // the gap reaches coveringFarrowingIntervalMin. Example:
                                    // weaning on Jan 1, farrowing 120 days later, gestation 115
                                    // gives 5.
                                    criteria[periodSemiElaboratedPosition].IntervalISSFENumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFENumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].IntervalISSFESum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFESum, 0) + ((farrowingDate.Value - weaningDate.Value).Days - pregnancyDuration);

                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].IntervalISSFENumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFENumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].IntervalISSFESum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFESum, 0) + ((farrowingDate.Value - weaningDate.Value).Days - pregnancyDuration);
                                    }
                                }
                            }

                            // Intervalle entrée - saillie fécondante
                            if (lastCoveringParity == 1)
                            {
                                // Same entry-to-fertile-covering rule as for abortions.
                                criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringSum, 0) + (lastCoveringDate.Value - entryDate.Value).Days;
                            }

                            // Age à la première mise-bas
                            if (weaning.Parity == 1)
                            {
                                // Age at first farrowing, in days from birth to the farrowing, on
                                // the totals slot only.
                                criteria[periodSemiElaboratedPosition].FirstFarrowingAgeNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstFarrowingAgeNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].FirstFarrowingAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstFarrowingAgeSum, 0) + (farrowingDate.Value - weaning.BirthDate.Value).Days;
                            }

                            // Age at farrowing is summed for every booked weaning and is measured
                            // at the farrowing date.
                            criteria[periodSemiElaboratedPosition].FarrowingAgeNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FarrowingAgeNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].FarrowingAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FarrowingAgeSum, 0) + (farrowingDate.Value - weaning.BirthDate.Value).Days;

                            // Durée de gestation
                            criteria[periodSemiElaboratedPosition].PregnancyDurationNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].PregnancyDurationNumber, 0) + 1;
                            // Gestation length is the farrowing date minus the last covering date.
                            // Example: covering on Jan 1 and farrowing on Apr 25 of a non-leap
                            // year give 114.
                            criteria[periodSemiElaboratedPosition].PregnancyDurationSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].PregnancyDurationSum, 0) + (farrowingDate.Value - lastCoveringDate.Value).Days;

                            // Gestation length goes to both slots, while the ages at farrowing
                            // above go to the totals slot only.
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].PregnancyDurationNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].PregnancyDurationNumber, 0) + 1;
                                criteria[semiElaboratedPeriodPosition].PregnancyDurationSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].PregnancyDurationSum, 0) + (farrowingDate.Value - lastCoveringDate.Value).Days;
                            }

                            // Intervalle entre mises-bas
                            if (previousFarrowingParity > 0)
                            {
                                // The interval between farrowings counts between consecutive
                                // parities. It also counts across a two-parity gap whose middle
                                // parity ended in an abortion.
                                if (previousFarrowingParity == farrowingParity - 1 || previousFarrowingParity == farrowingParity - 2 && abortionParity == farrowingParity - 1)
                                {
                                    // Example: a parity-3 farrowing whose previous farrowing was
                                    // on parity 1 books the gap when abortionParity is 2, and does
                                    // not book it when abortionParity is 1.
                                    criteria[periodSemiElaboratedPosition].IntervalIMBNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalIMBNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].IntervalIMBSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalIMBSum, 0) + (farrowingDate.Value - previousFarrowingDate.Value).Days;

                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].IntervalIMBNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalIMBNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].IntervalIMBSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalIMBSum, 0) + (farrowingDate.Value - previousFarrowingDate.Value).Days;
                                    }
                                }
                            }

                            // Données de la mise-bas
                            criteria[periodSemiElaboratedPosition].FarrowingParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FarrowingParityNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].FarrowingParitySum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FarrowingParitySum, 0) + weaning.Parity;
                            // Live-born count held since the farrowing. With no farrowing in the
                            // parity, it is the 0 set at the parity change.
                            criteria[periodSemiElaboratedPosition].LiveBornNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LiveBornNumber, 0) + liveBornNumber;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].FarrowingParityNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FarrowingParityNumber, 0) + 1;
                                criteria[semiElaboratedPeriodPosition].FarrowingParitySum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FarrowingParitySum, 0) + weaning.Parity;
                                criteria[semiElaboratedPeriodPosition].LiveBornNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LiveBornNumber, 0) + liveBornNumber;
                            }

                            // Naissances vivantes par sexe
                            if (maleLiveBornNumber.HasValue)
                            {
                                // The sex split is booked only when a male count was recorded.
                                // Example: 12 live-born with 5 males gives 7 females.
                                criteria[periodSemiElaboratedPosition].FarrowingWithMaleLiveBornNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FarrowingWithMaleLiveBornNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].MaleLiveBornNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].MaleLiveBornNumber, 0) + maleLiveBornNumber;
                                criteria[periodSemiElaboratedPosition].FemaleLiveBornNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FemaleLiveBornNumber, 0) + liveBornNumber - maleLiveBornNumber;
                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].FarrowingWithMaleLiveBornNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FarrowingWithMaleLiveBornNumber, 0) + 1;
                                    criteria[semiElaboratedPeriodPosition].MaleLiveBornNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].MaleLiveBornNumber, 0) + maleLiveBornNumber;
                                    criteria[semiElaboratedPeriodPosition].FemaleLiveBornNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FemaleLiveBornNumber, 0) + liveBornNumber - maleLiveBornNumber;
                                }
                            }

                            // Mort-nés et momifiés
                            criteria[periodSemiElaboratedPosition].StillBornNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].StillBornNumber, 0) + stillBornNumber;
                            if (isParityMaxFilled)
                                criteria[semiElaboratedPeriodPosition].StillBornNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].StillBornNumber, 0) + stillBornNumber;

                            if (mummifiedNumber.HasValue)
                            {
                                // Mummified figures come with their own litter, live-born and
                                // stillborn counts, so those sums cover only litters that recorded
                                // mummified piglets.
                                criteria[periodSemiElaboratedPosition].FarrowingWithMummifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FarrowingWithMummifiedNumber, 0) + 1;
                                criteria[periodSemiElaboratedPosition].LiveBornWithMummifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LiveBornWithMummifiedNumber, 0) + liveBornNumber;
                                criteria[periodSemiElaboratedPosition].StillBornWithMummifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].StillBornWithMummifiedNumber, 0) + stillBornNumber;
                                criteria[periodSemiElaboratedPosition].MummifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].MummifiedNumber, 0) + mummifiedNumber;

                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].FarrowingWithMummifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FarrowingWithMummifiedNumber, 0) + 1;
                                    criteria[semiElaboratedPeriodPosition].LiveBornWithMummifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LiveBornWithMummifiedNumber, 0) + liveBornNumber;
                                    criteria[semiElaboratedPeriodPosition].StillBornWithMummifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].StillBornWithMummifiedNumber, 0) + stillBornNumber;
                                    criteria[semiElaboratedPeriodPosition].MummifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].MummifiedNumber, 0) + mummifiedNumber;
                                }
                            }

                            // Poids des naissances vivantes
                            if (liveBornWeight.HasValue)
                            {
                                // The count with weight adds the whole litter, to pair with the
                                // total litter weight.
                                criteria[periodSemiElaboratedPosition].LiveBornWithWeightNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LiveBornWithWeightNumber, 0) + liveBornNumber;
                                criteria[periodSemiElaboratedPosition].LiveBornWeightSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LiveBornWeightSum, decimal.Zero) + liveBornWeight;

                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].LiveBornWithWeightNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LiveBornWithWeightNumber, 0) + liveBornNumber;
                                    criteria[semiElaboratedPeriodPosition].LiveBornWeightSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LiveBornWeightSum, decimal.Zero) + liveBornWeight;
                                }
                            }

                            // Intervalle entre mises-bas des sevrages
                            if (previousFarrowingParity > 0)
                            {
                                if (previousFarrowingParity == farrowingParity - 1 || previousFarrowingParity == farrowingParity - 2 && abortionParity == farrowingParity - 1)
                                {
                                    // WeaningIMB repeats the interval above under the same rule.
                                    // Both are booked at this weaning.
                                    criteria[periodSemiElaboratedPosition].WeaningIMBNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningIMBNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].WeaningIMBSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningIMBSum, 0) + (farrowingDate.Value - previousFarrowingDate.Value).Days;

                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].WeaningIMBNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningIMBNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].WeaningIMBSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningIMBSum, 0) + (farrowingDate.Value - previousFarrowingDate.Value).Days;
                                    }
                                }
                            }

                            // Compteurs des sevrages
                            criteria[periodSemiElaboratedPosition].WeaningParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningParityNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].WeaningParitySum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningParitySum, 0) + weaning.Parity;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].WeaningParityNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningParityNumber, 0) + 1;
                                criteria[semiElaboratedPeriodPosition].WeaningParitySum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningParitySum, 0) + weaning.Parity;
                            }

                            // First-parity weanings are counted on the totals slot only.
                            if (weaning.Parity == 1)
                                criteria[periodSemiElaboratedPosition].WeaningFirstParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningFirstParityNumber, 0) + 1;

                            // Litter figures are booked again under the weaning counters,
                            // alongside the farrowing counters above.
                            criteria[periodSemiElaboratedPosition].WeaningLiveBornNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningLiveBornNumber, 0) + liveBornNumber;
                            criteria[periodSemiElaboratedPosition].WeaningStillBornNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningStillBornNumber, 0) + stillBornNumber;
                            criteria[periodSemiElaboratedPosition].WeaningAdoptedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningAdoptedNumber, 0) + adoptedNumber;
                            // Adopted and removed counts come from the farrowing record, which has
                            // been held since the farrowing.
                            criteria[periodSemiElaboratedPosition].WeaningRemovedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningRemovedNumber, 0) + removedNumber;
                            // The number weaned includes the last partial weaning, so that partial
                            // batch is added to the total weaning's figures.
                            criteria[periodSemiElaboratedPosition].WeaningWeanedByNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningWeanedByNumber, 0) + weaning.WeanedByNumber + partialWeanedByNumber;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].WeaningLiveBornNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningLiveBornNumber, 0) + liveBornNumber;
                                criteria[semiElaboratedPeriodPosition].WeaningStillBornNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningStillBornNumber, 0) + stillBornNumber;
                                criteria[semiElaboratedPeriodPosition].WeaningAdoptedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningAdoptedNumber, 0) + adoptedNumber;
                                criteria[semiElaboratedPeriodPosition].WeaningRemovedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningRemovedNumber, 0) + removedNumber;
                                criteria[semiElaboratedPeriodPosition].WeaningWeanedByNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningWeanedByNumber, 0) + weaning.WeanedByNumber + partialWeanedByNumber;
                            }

                            // Sevrages partiels : poids
                            if (partialWeanedByWeight > 0)
                            {
                                // The partial weaning's piglets join the weighted count only when
                                // it had a positive weight. Its piglets are in the weaned total
                                // either way.
                                criteria[periodSemiElaboratedPosition].WeaningWeanedByWithWeightNumber = criteria[periodSemiElaboratedPosition].WeaningWeanedByWithWeightNumber.GetValueOrDefault() + partialWeanedByNumber;
                                criteria[periodSemiElaboratedPosition].WeaningWeanedByWeightSum = criteria[periodSemiElaboratedPosition].WeaningWeanedByWeightSum.GetValueOrDefault() + partialWeanedByWeight;
                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].WeaningWeanedByWithWeightNumber = criteria[semiElaboratedPeriodPosition].WeaningWeanedByWithWeightNumber.GetValueOrDefault() + partialWeanedByNumber;
                                    criteria[semiElaboratedPeriodPosition].WeaningWeanedByWeightSum = criteria[semiElaboratedPeriodPosition].WeaningWeanedByWeightSum.GetValueOrDefault() + partialWeanedByWeight;
                                }
                            }

                            // Sevrages partiels : âge
                            if (partialWeanedByNumber > 0)
                            {
                                // Example: 3 piglets weaned partially at day 21 add 63.
                                criteria[periodSemiElaboratedPosition].WeaningWeanedByAgeSum = criteria[periodSemiElaboratedPosition].WeaningWeanedByAgeSum.GetValueOrDefault() + (partialWeanedByNumber * partialWeanedByAge);

                                if (isParityMaxFilled)
                                    criteria[semiElaboratedPeriodPosition].WeaningWeanedByAgeSum = criteria[semiElaboratedPeriodPosition].WeaningWeanedByAgeSum.GetValueOrDefault() + (partialWeanedByNumber * partialWeanedByAge);
                            }

                            // Sevrage total : poids
                            if (weaning.WeanedTotalWeight.HasValue)
                            {
                                // The standard weaning's piglets join the weighted count only when
                                // a total weight was recorded.
                                criteria[periodSemiElaboratedPosition].WeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningWeanedByWithWeightNumber, 0) + weaning.WeanedByNumber;
                                criteria[periodSemiElaboratedPosition].WeaningWeanedByWeightSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningWeanedByWeightSum, decimal.Zero) + weaning.WeanedTotalWeight;

                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].WeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningWeanedByWithWeightNumber, 0) + weaning.WeanedByNumber;
                                    criteria[semiElaboratedPeriodPosition].WeaningWeanedByWeightSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningWeanedByWeightSum, decimal.Zero) + weaning.WeanedTotalWeight;
                                }
                            }

                            // Sevrage total : âge
                            criteria[periodSemiElaboratedPosition].WeaningWeanedByAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].WeaningWeanedByAgeSum, 0) + weaning.WeanedByNumber * (weaning.EventDate - farrowingDate.Value).Days;

                            if (isParityMaxFilled)
                                criteria[semiElaboratedPeriodPosition].WeaningWeanedByAgeSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].WeaningWeanedByAgeSum, 0) + weaning.WeanedByNumber * (weaning.EventDate - farrowingDate.Value).Days;
                        }

                        // Jours d'allaitement sur la période
                        if (sowCareerResultBreedingEvent.EventInUP && DateHelper.IsGreaterThan(weaning.EventDate, startDate, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(farrowingDate, endDate, DateComparisonType.DateOnly))
                        {
                            // Feeding days run from the later of farrowing and period start to the
                            // earlier of weaning and period end, plus 1 when the weaning is after
                            // the period end. Example: farrowing on Jan 20, weaning on Feb 15,
                            // period Feb 1 to Feb 28 gives 14.
                            criteria[periodSemiElaboratedPosition].DaysFeedingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysFeedingNumber, 0) +
                                (PODateHelper.Min(weaning.EventDate, endDate) - PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), startDate })).Days +
                                (DateHelper.IsGreaterThan(weaning.EventDate, endDate, DateComparisonType.DateOnly) ? 1 : 0);
                        }
                    }
                    else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Weaning && sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningAdoptif)
                    {
                        // Sevrages des truies adoptives
                        SowCareerResultBreedingAdoptiveWeaning adoptiveWeaning = sowCareerResultBreedingEvent as SowCareerResultBreedingAdoptiveWeaning;

                        // An adoptive sow's feeding days start at the later of her own last
                        // weaning or abortion and the period start. weaningDate is still the
                        // previous weaning here, since it is replaced after this branch.
                        if (sowCareerResultBreedingEvent.EventInUP && DateHelper.IsGreaterThan(adoptiveWeaning.EventDate, startDate, DateComparisonType.DateOnly) &&
                            DateHelper.IsLessThanOrEqualTo(PODateHelper.Max(new[] { weaningDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() }), endDate, DateComparisonType.DateOnly))
                        {
                            criteria[periodSemiElaboratedPosition].DaysFeedingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysFeedingNumber, 0) +
                                (PODateHelper.Min(adoptiveWeaning.EventDate, endDate) - PODateHelper.Max(new[] { weaningDate.GetValueOrDefault(), abortionDate.GetValueOrDefault(), startDate })).Days +
                                (DateHelper.IsGreaterThan(adoptiveWeaning.EventDate, endDate, DateComparisonType.DateOnly) ? 1 : 0);
                        }

                        // Adoptive weaning counters go to both slots, unlike the artificial ones.
                        if (adoptiveWeaning.EventInUP && PODateHelper.Between(adoptiveWeaning.EventDate, startDate, endDate))
                        {
                            criteria[periodSemiElaboratedPosition].AdoptiveWeaningParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AdoptiveWeaningParityNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].AdoptiveWeaningAdoptedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AdoptiveWeaningAdoptedNumber, 0) + adoptiveWeaning.AdoptedNumber;
                            criteria[periodSemiElaboratedPosition].AdoptiveWeaningRemovedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AdoptiveWeaningRemovedNumber, 0) + adoptiveWeaning.RemovedNumber;
                            criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByNumber, 0) + adoptiveWeaning.WeanedByNumber;

                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].AdoptiveWeaningParityNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AdoptiveWeaningParityNumber, 0) + 1;
                                criteria[semiElaboratedPeriodPosition].AdoptiveWeaningAdoptedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AdoptiveWeaningAdoptedNumber, 0) + adoptiveWeaning.AdoptedNumber;
                                criteria[semiElaboratedPeriodPosition].AdoptiveWeaningRemovedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AdoptiveWeaningRemovedNumber, 0) + adoptiveWeaning.RemovedNumber;
                                criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByNumber, 0) + adoptiveWeaning.WeanedByNumber;
                            }

                            // Weighted counters move only when the adoptive weaning recorded a
                            // total weight.
                            if (adoptiveWeaning.WeanedTotalWeight.HasValue)
                            {
                                criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByWithWeightNumber, 0) + adoptiveWeaning.WeanedByNumber;
                                criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByWeightSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByWeightSum, decimal.Zero) + adoptiveWeaning.WeanedTotalWeight;

                                if (isParityMaxFilled)
                                {
                                    criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByWithWeightNumber, 0) + adoptiveWeaning.WeanedByNumber;
                                    criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByWeightSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByWeightSum, decimal.Zero) + adoptiveWeaning.WeanedTotalWeight;
                                }
                            }

                            // Example: 6 piglets at an average age of 28 days add 168.
                            criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].AdoptiveWeaningWeanedByAgeSum, 0) + (adoptiveWeaning.WeanedByNumber * adoptiveWeaning.WeanedAverageAge);

                            if (isParityMaxFilled)
                                criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByAgeSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].AdoptiveWeaningWeanedByAgeSum, 0) + (adoptiveWeaning.WeanedByNumber * adoptiveWeaning.WeanedAverageAge);
                        }
                    }

                    // Mémoriser le dernier sevrage de la truie, hors sevrage partiel
                    if (sowCareerResultBreedingEvent.Sex.HasValue && sowCareerResultBreedingEvent.Nature != BreedingEventNature.WeaningPartial)
                    {
                        // Every sexed weaning that is not partial, adoptive ones included, ends
                        // suckling and becomes the last weaning. This runs after the counters
                        // above, so they still read the previous weaning.
                        isSuckling = false;
                        weaningDate = sowCareerResultBreedingEvent.EventDate;
                        weaningParity = sowCareerResultBreedingEvent.Parity;
                        weaningInUP = sowCareerResultBreedingEvent.EventInUP;
                    }
                } // Sevrages
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Output)
                {
                    // The output subtype supplies the pregnancy state and the leaving reason.
                    SowCareerResultBreedingOutput output = sowCareerResultBreedingEvent as SowCareerResultBreedingOutput;

                    if (output.Sex == Sex.Female)
                    {
                        // Mémoriser l'état de gestation à la sortie
                        if (output.Nature == BreedingEventNature.OutputStandard)
                        {
                            // Only a standard output records a pregnancy state. It feeds the
                            // first-covering qualification, and it blocks the gestation-day step
                            // at career close and the pending-covering step after the loop.
                            pregnancyStateDate = output.EventDate;
                            previousPregnancyState = output.PregnancyState;
                        }

                        // Outputs of females younger than the minimum breeding age are not
                        // counted.
                        if ((output.EventDate - output.BirthDate.Value).Days >= breederEntryAgeMin)
                        {
                            // The covering step applies only when the sow has a parity and her
                            // last covering belongs to the parity of her last event that is not an
                            // entry or an output.
                            if (previousBreedingEventParity > 0 && lastCoveringParity == previousBreedingEventParity)
                            {
                                bool isOutputAfterCovering = output.Nature == BreedingEventNature.OutputStandard &&
                                    (previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography);

                                if (isOutputAfterCovering && lastCoveringInUP && lastCoveringIsReal)
                                {
                                    // Every branch of the cascade below sets both counts. The
                                    // cascade is read top to bottom, and the first matching rule
                                    // wins.
                                    int outputQualifiedCoveringNumber;
                                    int outputFertilizingCoveringNumber;

                                    // Truie considérée pleine à la sortie
                                    bool isPregnantOnOutput = output.PregnancyState == PregnancyState.Full ||
                                        output.PregnancyState == PregnancyState.Unknown &&
                                        (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive ||
                                         (previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyDoubtful) &&
                                         (output.EventDate - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin);

                                    // Qualifier la dernière saillie d'après l'état de gestation à la sortie
                                    if (output.PregnancyState == PregnancyState.Full && previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive)
                                    {
                                        // A full state after a positive diagnosis: qualified and
                                        // fertile.
                                        outputQualifiedCoveringNumber = 1;
                                        outputFertilizingCoveringNumber = 1;
                                    }
                                    else if (output.PregnancyState == PregnancyState.Empty && previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative)
                                    {
                                        // An empty state after a negative diagnosis: qualified and
                                        // not fertile.
                                        outputQualifiedCoveringNumber = 1;
                                        outputFertilizingCoveringNumber = 0;
                                    }
                                    else if ((output.EventDate - lastCoveringDate.Value).Days > coveringAbortionBackwardInterval)
                                    {
                                        // A covering older than coveringAbortionBackwardInterval
                                        // at exit is qualified but not fertile, unless the first
                                        // rule already matched a full state after a positive
                                        // diagnosis.
                                        outputQualifiedCoveringNumber = 1;
                                        outputFertilizingCoveringNumber = 0;
                                    }
                                    else if (isPregnantOnOutput)
                                    {
                                        // Pregnant at exit means a full state, an unknown state
                                        // after a positive diagnosis, or an unknown state at least
                                        // numberOfDaysToSowConsideredPregnantMin days after a
                                        // covering or a doubtful diagnosis.
                                        outputQualifiedCoveringNumber = 1;
                                        outputFertilizingCoveringNumber = 1;
                                    }
                                    else if (output.PregnancyState == PregnancyState.Empty ||
                                        previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative)
                                    {
                                        // An empty state, or a negative last diagnosis, still
                                        // counts as qualified and not fertile.
                                        outputQualifiedCoveringNumber = 1;
                                        outputFertilizingCoveringNumber = 0;
                                    }
                                    else
                                    {
                                        // Example: an unknown state ten days after a covering,
                                        // with numberOfDaysToSowConsideredPregnantMin at 28 and
                                        // ten days within coveringAbortionBackwardInterval,
                                        // matches no rule, so the covering is neither qualified
                                        // nor fertile.
                                        outputQualifiedCoveringNumber = 0;
                                        outputFertilizingCoveringNumber = 0;
                                    }

                                    // The counters use the shifted window. The fertile count is
                                    // added only for a qualified covering, so a 0 and 0 result
                                    // only turns a null qualified counter into 0 and leaves the
                                    // fertile counter as it is.
                                    if (PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)))
                                    {
                                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + outputQualifiedCoveringNumber;
                                        if (isParityMaxFilled)
                                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + outputQualifiedCoveringNumber;

                                        if (outputQualifiedCoveringNumber == 1)
                                        {
                                            criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0) + outputFertilizingCoveringNumber;
                                            if (isParityMaxFilled)
                                                criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0) + outputFertilizingCoveringNumber;
                                        }
                                    }

                                    // Intervals at exit are booked only for an output in the unit
                                    // and in the period.
                                    if (output.EventInUP && PODateHelper.Between(output.EventDate, startDate, endDate))
                                    {
                                        // Intervalles sevrage - saillie si le sevrage est celui du rang précédent
                                        if (weaningParity > 0 && weaningParity == previousBreedingEventParity - 1)
                                        {
                                            if (firstCoveringInUP && firstCoveringIsReal)
                                            {
                                                int interval = (firstCoveringDate.Value - weaningDate.Value).Days;

                                                // The weaning-to-first-covering bands are the same
                                                // as at weaning and abortion.
                                                criteria[periodSemiElaboratedPosition].IntervalISS1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISS1Number, 0) + 1;
                                                criteria[periodSemiElaboratedPosition].IntervalISS1Sum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISS1Sum, 0) + interval;
                                                criteria[periodSemiElaboratedPosition].ISS1Range1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range1Number, 0) + (interval < 7 ? 1 : 0);
                                                criteria[periodSemiElaboratedPosition].ISS1Range2Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range2Number, 0) + (interval >= 7 && interval <= 20 ? 1 : 0);
                                                criteria[periodSemiElaboratedPosition].ISS1Range3Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISS1Range3Number, 0) + (interval > 20 ? 1 : 0);

                                                if (isParityMaxFilled)
                                                {
                                                    criteria[semiElaboratedPeriodPosition].IntervalISS1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISS1Number, 0) + 1;
                                                    criteria[semiElaboratedPeriodPosition].IntervalISS1Sum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISS1Sum, 0) + interval;
                                                    criteria[semiElaboratedPeriodPosition].ISS1Range1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range1Number, 0) + (interval < 7 ? 1 : 0);
                                                    criteria[semiElaboratedPeriodPosition].ISS1Range2Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range2Number, 0) + (interval >= 7 && interval <= 20 ? 1 : 0);
                                                    criteria[semiElaboratedPeriodPosition].ISS1Range3Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISS1Range3Number, 0) + (interval > 20 ? 1 : 0);
                                                }
                                            }

                                            // At exit, the weaning-to-last-covering interval
                                            // counts only when the cascade judged the covering
                                            // fertile.
                                            if (outputFertilizingCoveringNumber == 1)
                                            {
                                                int interval = (lastCoveringDate.Value - weaningDate.Value).Days;

                                                criteria[periodSemiElaboratedPosition].IntervalISSFNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFNumber, 0) + 1;
                                                criteria[periodSemiElaboratedPosition].IntervalISSFSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalISSFSum, 0) + interval;
                                                criteria[periodSemiElaboratedPosition].ISSFRange1Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange1Number, 0) + (interval < 22 ? 1 : 0);
                                                criteria[periodSemiElaboratedPosition].ISSFRange2Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange2Number, 0) + (interval >= 22 && interval <= 30 ? 1 : 0);
                                                criteria[periodSemiElaboratedPosition].ISSFRange3Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange3Number, 0) + (interval >= 31 && interval <= 42 ? 1 : 0);
                                                criteria[periodSemiElaboratedPosition].ISSFRange4Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange4Number, 0) + (interval >= 43 && interval <= 50 ? 1 : 0);
                                                criteria[periodSemiElaboratedPosition].ISSFRange5Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange5Number, 0) + (interval >= 51 && interval <= 100 ? 1 : 0);
                                                criteria[periodSemiElaboratedPosition].ISSFRange6Number = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].ISSFRange6Number, 0) + (interval > 100 ? 1 : 0);

                                                if (isParityMaxFilled)
                                                {
                                                    criteria[semiElaboratedPeriodPosition].IntervalISSFNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFNumber, 0) + 1;
                                                    criteria[semiElaboratedPeriodPosition].IntervalISSFSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalISSFSum, 0) + interval;
                                                    criteria[semiElaboratedPeriodPosition].ISSFRange1Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange1Number, 0) + (interval < 22 ? 1 : 0);
                                                    criteria[semiElaboratedPeriodPosition].ISSFRange2Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange2Number, 0) + (interval >= 22 && interval <= 30 ? 1 : 0);
                                                    criteria[semiElaboratedPeriodPosition].ISSFRange3Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange3Number, 0) + (interval >= 31 && interval <= 42 ? 1 : 0);
                                                    criteria[semiElaboratedPeriodPosition].ISSFRange4Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange4Number, 0) + (interval >= 43 && interval <= 50 ? 1 : 0);
                                                    criteria[semiElaboratedPeriodPosition].ISSFRange5Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange5Number, 0) + (interval >= 51 && interval <= 100 ? 1 : 0);
                                                    criteria[semiElaboratedPeriodPosition].ISSFRange6Number = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].ISSFRange6Number, 0) + (interval > 100 ? 1 : 0);
                                                }
                                            }
                                        }

                                        // Intervalle entrée - saillie fécondante
                                        if (outputFertilizingCoveringNumber == 1 && lastCoveringParity == 1)
                                        {
                                            criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                                            // A null entryDate adds 0 days here, while the case is
                                            // still counted.
                                            criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFertilizingCoveringSum, 0) + (entryDate.HasValue ? (lastCoveringDate.Value - entryDate.Value).Days : 0);
                                        }
                                    }
                                }

                                // These steps run for any adult female exiting in the unit and
                                // period whose last covering matches her parity, whether or not
                                // that covering was real or in the unit.
                                if (output.EventInUP && PODateHelper.Between(output.EventDate, startDate, endDate))
                                {
                                    if (output.Parity == 1)
                                    {
                                        if (criteria[periodSemiElaboratedPosition].StartProductionStatus.GetValueOrDefault())
                                            criteria[periodSemiElaboratedPosition].StartProductionStatus = firstCoveringIsReal || !firstCoveringInUP;
                                    }

                                    // Saillies du rang sauf si la truie vide sort après un avortement ou un sevrage
                                    if (!(estimatedWFSIType == charW && (previousBreedingEventKind == BreedingEventKind.Abortion || previousBreedingEventKind == BreedingEventKind.Weaning)))
                                    {
                                        // Covering tallies are skipped when the cycle type is W
                                        // and the last event was an abortion or a weaning, the two
                                        // other events that book them.
                                        criteria[periodSemiElaboratedPosition].CoveringInUPNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPNumber, 0) + coveringInUPNumber;
                                        criteria[periodSemiElaboratedPosition].CoveringInUPRealNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealNumber, 0) + coveringInUPRealNumber;
                                        if (isParityMaxFilled)
                                        {
                                            criteria[semiElaboratedPeriodPosition].CoveringInUPNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPNumber, 0) + coveringInUPNumber;
                                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealNumber, 0) + coveringInUPRealNumber;
                                        }

                                        if (firstCoveringInUP && firstCoveringIsReal && output.Parity == 1)
                                        {
                                            criteria[periodSemiElaboratedPosition].FirstCoveringAgeNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstCoveringAgeNumber, 0) + 1;
                                            criteria[periodSemiElaboratedPosition].FirstCoveringAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FirstCoveringAgeSum, 0) + (firstCoveringDate.Value - output.BirthDate.Value).Days;

                                            criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringNumber, 0) + 1;
                                            criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalEntryFirstCoveringSum, 0) + (firstCoveringDate.Value - entryDate.Value).Days;
                                        }
                                    }
                                }

                                // Code 3 closes the covering's batch when the sow leaves the unit
                                // while covered or diagnosed.
                                if (batchesManagementMode != BatchesManagementMode.None)
                                {
                                    bool isOutputAfterCoveringInUP = output.EventInUP &&
                                        (previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography);

                                    if (isOutputAfterCoveringInUP && lastCoveringInUP && lastCoveringIsReal &&
                                        PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId))
                                        UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 3, batches);
                                }
                            }

                            // Compteurs des sorties de femelles
                            if (output.EventInUP && PODateHelper.Between(output.EventDate, startDate, endDate))
                            {
                                // Complete parities and abortions are counted only for sows that
                                // completed at least one parity.
                                if (completeParity > 0)
                                {
                                    // Totals slot only. Example: a sow that farrowed on parities 1
                                    // and 2 and then aborted late on parity 3 adds 3 and one
                                    // abortion.
                                    criteria[periodSemiElaboratedPosition].OutputSowCompleteParityNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputSowCompleteParityNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].OutputSowCompleteParitySum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputSowCompleteParitySum, 0) + completeParity;
                                    criteria[periodSemiElaboratedPosition].OutputAbortionNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputAbortionNumber, 0) + abortionNumber;
                                }

                                // Intervalle dernier sevrage - sortie
                                if (weaningDate.HasValue)
                                {
                                    // Interval from the last sexed, non-partial weaning to the
                                    // exit. That weaning may be from any earlier parity of the
                                    // career.
                                    criteria[periodSemiElaboratedPosition].IntervalOutputLastWeaningNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalOutputLastWeaningNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].IntervalOutputLastWeaningSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].IntervalOutputLastWeaningSum, 0) + (output.EventDate - weaningDate.Value).Days;
                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].IntervalOutputLastWeaningNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalOutputLastWeaningNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].IntervalOutputLastWeaningSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].IntervalOutputLastWeaningSum, 0) + (output.EventDate - weaningDate.Value).Days;
                                    }
                                }

                                // A female who is still a gilt at exit, never covered and not
                                // first entered with a parity, counts as a gilt. Any other female
                                // counts as a sow.
                                if (isGilt)
                                {
                                    // Ages at exit are days from birth to the output.
                                    criteria[periodSemiElaboratedPosition].OutputGiltNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputGiltNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].OutputGiltAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputGiltAgeSum, 0) + (output.EventDate - output.BirthDate.Value).Days;
                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].OutputGiltNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputGiltNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].OutputGiltAgeSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputGiltAgeSum, 0) + (output.EventDate - output.BirthDate.Value).Days;
                                    }

                                    // Death and euthanasia both count as dead.
                                    if (output.LeavingReason == LeavingMode.Death || output.LeavingReason == LeavingMode.Euthanasia)
                                    {
                                        criteria[periodSemiElaboratedPosition].OutputGiltDeadNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputGiltDeadNumber, 0) + 1;
                                        if (isParityMaxFilled)
                                            criteria[semiElaboratedPeriodPosition].OutputGiltDeadNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputGiltDeadNumber, 0) + 1;
                                    }
                                }
                                else
                                {
                                    criteria[periodSemiElaboratedPosition].OutputSowNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputSowNumber, 0) + 1;
                                    criteria[periodSemiElaboratedPosition].OutputSowAgeSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputSowAgeSum, 0) + (output.EventDate - output.BirthDate.Value).Days;
                                    if (isParityMaxFilled)
                                    {
                                        criteria[semiElaboratedPeriodPosition].OutputSowNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputSowNumber, 0) + 1;
                                        criteria[semiElaboratedPeriodPosition].OutputSowAgeSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputSowAgeSum, 0) + (output.EventDate - output.BirthDate.Value).Days;
                                    }

                                    if (output.LeavingReason == LeavingMode.Death || output.LeavingReason == LeavingMode.Euthanasia)
                                    {
                                        criteria[periodSemiElaboratedPosition].OutputSowDeadNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputSowDeadNumber, 0) + 1;
                                        if (isParityMaxFilled)
                                            criteria[semiElaboratedPeriodPosition].OutputSowDeadNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputSowDeadNumber, 0) + 1;
                                    }
                                }

                                // Parity at exit, summed for every female output in the period, on
                                // the totals slot only.
                                criteria[periodSemiElaboratedPosition].OutputFemaleParitySum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputFemaleParitySum, 0) + output.Parity;

                                // Stade de la femelle à la sortie
                                if (lastStatusEventKind == BreedingEventKind.Entry)
                                {
                                    // The stage counters read lastStatusEventKind. A female whose
                                    // last such event was a farrowing falls in none of the four.
                                    criteria[periodSemiElaboratedPosition].OutputFemaleOnEntryNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputFemaleOnEntryNumber, 0) + 1;
                                    if (isParityMaxFilled)
                                        criteria[semiElaboratedPeriodPosition].OutputFemaleOnEntryNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputFemaleOnEntryNumber, 0) + 1;
                                }
                                else if (lastStatusEventKind == BreedingEventKind.Covering)
                                {
                                    criteria[periodSemiElaboratedPosition].OutputFemaleOnCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputFemaleOnCoveringNumber, 0) + 1;
                                    if (isParityMaxFilled)
                                        criteria[semiElaboratedPeriodPosition].OutputFemaleOnCoveringNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputFemaleOnCoveringNumber, 0) + 1;
                                }
                                else if (lastStatusEventKind == BreedingEventKind.Abortion)
                                {
                                    criteria[periodSemiElaboratedPosition].OutputFemaleOnAbortionNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputFemaleOnAbortionNumber, 0) + 1;
                                    if (isParityMaxFilled)
                                        criteria[semiElaboratedPeriodPosition].OutputFemaleOnAbortionNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputFemaleOnAbortionNumber, 0) + 1;
                                }
                                else if (lastStatusEventKind == BreedingEventKind.Weaning)
                                {
                                    criteria[periodSemiElaboratedPosition].OutputFemaleOnWeaningNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputFemaleOnWeaningNumber, 0) + 1;
                                    if (isParityMaxFilled)
                                        criteria[semiElaboratedPeriodPosition].OutputFemaleOnWeaningNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].OutputFemaleOnWeaningNumber, 0) + 1;
                                }
                            }
                        }
                    } // Traiter les sorties des truies
                    else if (output.EventInUP && DateHelper.IsGreaterThanOrEqualTo(output.EventDate, startDate, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(output.EventDate, endDate, DateComparisonType.DateOnly))
                    {
                        // Sorties des mâles en UP
                        criteria[periodSemiElaboratedPosition].OutputMaleNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].OutputMaleNumber, 0) + 1;
                    }
                }

                // Mettre à jour le type de cycle
                if (isSuckling)
                    estimatedWFSIType = charS;
                else if (isPregnant)
                    estimatedWFSIType = charP;
                else
                    estimatedWFSIType = charW;

                // Mémoriser le dernier événement déterminant le stade de la femelle
                if (sowCareerResultBreedingEvent.Kind != BreedingEventKind.Heat && sowCareerResultBreedingEvent.Kind != BreedingEventKind.Ultrasonography && sowCareerResultBreedingEvent.Kind != BreedingEventKind.Output)
                    lastStatusEventKind = sowCareerResultBreedingEvent.Kind;

                // Mettre à jour les informations sur le précédent événement s'il ne s'agit ni d'une entrée ni d'une sortie
                if (sowCareerResultBreedingEvent.Kind != BreedingEventKind.Entry && sowCareerResultBreedingEvent.Kind != BreedingEventKind.Output)
                {
                    // Entries and outputs do not overwrite these, so parity detection and covering
                    // valuation look past them to the event before.
                    previousBreedingEventKind = sowCareerResultBreedingEvent.Kind;
                    previousBreedingEventNature = sowCareerResultBreedingEvent.Nature;
                    previousBreedingEventParity = sowCareerResultBreedingEvent.Parity;
                    previousBreedingEventDate = sowCareerResultBreedingEvent.EventDate;
                }

                // These four are copied from every event, so the next iteration can detect a unit
                // or breeder change and knows the last event's sex and output date.
                previousProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId;
                previousBreederId = sowCareerResultBreedingEvent.BreederId;
                previousBreedingEventSex = sowCareerResultBreedingEvent.Sex;
                previousBreedingEventOutputDate = sowCareerResultBreedingEvent.OutputDate;
            }

            // Durée de lactation du dernier rang lu
            if (previousBreedingEventSex == Sex.Female && weaningInUP && weaningParity == previousBreedingEventParity && PODateHelper.Between(weaningDate.Value, startDate, endDate))
            {
                // No later event closes the last parity and career, so the closing steps are
                // repeated here. semiElaboratedPeriodPosition still points at the last event's
                // parity slot.
                criteria[periodSemiElaboratedPosition].LactationDurationNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LactationDurationNumber, 0) + 1;
                criteria[periodSemiElaboratedPosition].LactationDurationSum = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].LactationDurationSum, 0) + (weaningDate.Value - PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;

                if (isParityMaxFilled)
                {
                    criteria[semiElaboratedPeriodPosition].LactationDurationNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LactationDurationNumber, 0) + 1;
                    criteria[semiElaboratedPeriodPosition].LactationDurationSum = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].LactationDurationSum, 0) + (weaningDate.Value - PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;
                }
            }

            // Qualifier la première saillie en UP du dernier rang lu
            if (previousBreedingEventSex == Sex.Female && coveringNumber > 0 && firstCoveringInUP &&
                PODateHelper.Between(firstCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)) && firstCoveringIsReal)
            {
                // Same first-covering qualification as in the loop, applied to the last parity
                // read.
                coveringQualified = false;
                coveringFertile = false;
                if (coveringNumber == 1)
                {
                    if (previousBreedingEventKind == BreedingEventKind.Heat)
                        coveringQualified = true;
                    else if (previousBreedingEventKind == BreedingEventKind.Abortion)
                    {
                        coveringQualified = true;
                        coveringFertile = true;
                    }
                    else if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative)
                        coveringQualified = true;
                    else if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive)
                    {
                        coveringQualified = true;
                        coveringFertile = true;
                    }
                    else if (previousBreedingEventKind == BreedingEventKind.Farrowing || previousBreedingEventKind == BreedingEventKind.Weaning)
                    {
                        coveringQualified = true;
                        coveringFertile = true;
                    }
                    else if ((previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography) && pregnancyStateDate.HasValue)
                    {
                        if (previousPregnancyState == PregnancyState.Full && (pregnancyStateDate.Value - lastCoveringDate.Value).Days <= coveringAbortionBackwardInterval)
                        {
                            coveringQualified = true;
                            coveringFertile = true;
                        }

                        if (previousPregnancyState == PregnancyState.Empty || (pregnancyStateDate.Value - lastCoveringDate.Value).Days > coveringAbortionBackwardInterval)
                            coveringQualified = true;
                    }
                }
                else
                    coveringQualified = true;

                if (coveringQualified)
                {
                    criteria[periodSemiElaboratedPosition].QualifiedShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].QualifiedShiftedFirstCoveringNumber, 0) + 1;
                    if (isParityMaxFilled)
                        criteria[semiElaboratedPeriodPosition].QualifiedShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].QualifiedShiftedFirstCoveringNumber, 0) + 1;

                    criteria[periodSemiElaboratedPosition].FertilizingShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FertilizingShiftedFirstCoveringNumber, 0) + (coveringFertile ? 1 : 0);
                    if (isParityMaxFilled)
                        criteria[semiElaboratedPeriodPosition].FertilizingShiftedFirstCoveringNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FertilizingShiftedFirstCoveringNumber, 0) + (coveringFertile ? 1 : 0);
                }
            }

            // Comptabiliser la dernière saillie sans résultat connu
            if (previousBreedingEventSex == Sex.Female && !pregnancyStateDate.HasValue)
            {
                // Pending last covering of the final career, valued by the same rules as at a
                // career change. Here the guard is that no standard output recorded a pregnancy
                // state.
                bool lastEventIsCoveringOrDiagnosis = previousBreedingEventKind == BreedingEventKind.Covering || previousBreedingEventKind == BreedingEventKind.Ultrasonography;

                if (lastEventIsCoveringOrDiagnosis && lastCoveringInUP && lastCoveringIsReal &&
                    PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringWithLactationWithoutResultMaxDays), endDate.AddDays(-CoveringWithLactationWithoutResultMaxDays)))
                {
                    if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive)
                    {
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                        if (isParityMaxFilled)
                        {
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                        }
                    }

                    if (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative)
                    {
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                        criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0);
                        if (isParityMaxFilled)
                        {
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                            criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0);
                        }
                    }

                    if (previousBreedingEventKind == BreedingEventKind.Covering ||
                        (previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyDoubtful))
                    {
                        // The pending covering is again valued from dateToDay, not from any event.
                        if ((dateToDay - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)
                        {
                            criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                            criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                            if (isParityMaxFilled)
                            {
                                criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealQualifiedNumber, 0) + 1;
                                criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].CoveringInUPRealFertilizingNumber, 0) + 1;
                            }
                        }
                    }
                }
            }

            // The batches of the last unit are checked here, because no unit change follows to
            // trigger that check.
            if (batchesManagementMode != BatchesManagementMode.None && batches.Count > 0)
            {
                // Batch steps of the final unit, in the order used at a unit change: the pending
                // negative diagnosis gets code 3 first, then the batches are checked and pushed.
                // Both are skipped when the unit has no batches.
                bool isNegativeDiagnosis = previousBreedingEventSex == Sex.Female && !previousBreedingEventOutputDate.HasValue &&
                    previousBreedingEventKind == BreedingEventKind.Ultrasonography && previousBreedingEventNature == BreedingEventNature.UltrasonographyNegative;

                if (isNegativeDiagnosis && lastCoveringInUP && lastCoveringIsReal && PODateHelper.Between(lastCoveringDate.Value, startDate.AddDays(-CoveringFollowingCareerEventWithPaddingDays), endDate) && !GuidHelper.IsNullOrEmpty(lastCoveringBatchId))
                    UpdateBatchCounters(lastCoveringBatchId.Value, isParityMaxFilled, lastCoveringParity, parityMax, false, 3, batches);

                // Vérifier à la fin de la dernière UP si l'historique des bandes de saillies et des sevrages s'est bien déroulé
                bool pushHistory = false;
                // Same completeness rule as at a unit change, applied to the last unit's batches.
                foreach (PeriodResultCriterionBatch batch in batches.Values)
                {
                    if (batch.Parity == 0)
                    {
                        pushHistory = PONumericHelper.Nvl(batch.NumberOfWeaning, 0) > 0 &&
                            PONumericHelper.Nvl(batch.NumberOfWeaning, 0) == PONumericHelper.Nvl(batch.NumberOfFarrowing, 0) &&
                            PONumericHelper.Nvl(batch.NumberOfOutput, 0) + PONumericHelper.Nvl(batch.NumberOfFarrowing, 0) == PONumericHelper.Nvl(batch.NumberOfCovering, 0);
                    }
                    else
                    {
                        PeriodResultCriterionBatch globalBatch = batches[new PeriodResultCriterionBatchKey { BatchId = batch.BatchId, Parity = 0 }];
                        pushHistory = PONumericHelper.Nvl(globalBatch.NumberOfWeaning, 0) > 0 &&
                            PONumericHelper.Nvl(globalBatch.NumberOfWeaning, 0) == PONumericHelper.Nvl(globalBatch.NumberOfFarrowing, 0) &&
                            PONumericHelper.Nvl(globalBatch.NumberOfOutput, 0) + PONumericHelper.Nvl(globalBatch.NumberOfFarrowing, 0) == PONumericHelper.Nvl(globalBatch.NumberOfCovering, 0);
                    }

                    if (pushHistory)
                    {
                        // This overwrites semiElaboratedPeriodPosition, which nothing after this
                        // loop reads.
                        semiElaboratedPeriodPosition = periodSemiElaboratedPosition + (batch.Parity == 0 ? 0 : batch.Parity + 1);
                        criteria[semiElaboratedPeriodPosition].RealCoveringsNumberForFarrowingRateNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].RealCoveringsNumberForFarrowingRateNumber, 0) + PONumericHelper.Nvl(batch.NumberOfCovering, 0);
                        criteria[semiElaboratedPeriodPosition].FarrowingsNumberForFarrowingRateNumber = PONumericHelper.Nvl(criteria[semiElaboratedPeriodPosition].FarrowingsNumberForFarrowingRateNumber, 0) + PONumericHelper.Nvl(batch.NumberOfFarrowing, 0);
                    }
                }
            }

            // Jours de présence productive de la dernière reproductrice lue
            if (previousBreedingEventSex == Sex.Female && DateHelper.IsLessThanOrEqualTo(entryDate, endDate, DateComparisonType.DateOnly) &&
                DateHelper.IsGreaterThanOrEqualTo(previousBreedingEventOutputDate.GetValueOrDefault(previousBreedingEventDate.GetValueOrDefault()), startDate, DateComparisonType.DateOnly))
            {
                // Productive presence and gestation days of the final career, using the same
                // formulas as at a career change.
                DateTime presenceEndDate = previousBreedingEventOutputDate.GetValueOrDefault(previousBreedingEventDate.GetValueOrDefault().AddDays(1));

                criteria[periodSemiElaboratedPosition].FemaleProductivePresenceNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].FemaleProductivePresenceNumber, 0) + 1;
                criteria[periodSemiElaboratedPosition].DaysFemaleProductivePresenceNumber = PONumericHelper.Nvl(criteria[periodSemiElaboratedPosition].DaysFemaleProductivePresenceNumber, 0) +
                    (DateHelper.IsGreaterThan(presenceEndDate, endDate, DateComparisonType.DateOnly) ? (endDate - startDate).Days + 1 : (presenceEndDate - startDate).Days) -
                    (DateHelper.IsLessThan(entryDate, startDate, DateComparisonType.DateOnly) ? 0 : (entryDate.Value - startDate).Days);

                // Gestation days are added only for a final career still open on a positive
                // diagnosis, or on a doubtful one that is old enough by dateToDay.
                if (!pregnancyStateDate.HasValue && previousBreedingEventKind == BreedingEventKind.Ultrasonography &&
                    (previousBreedingEventNature == BreedingEventNature.UltrasonographyPositive ||
                     previousBreedingEventNature == BreedingEventNature.UltrasonographyDoubtful && (dateToDay - lastCoveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))
                {
                    DateTime pregnancyDateMax = PODateHelper.Max(new[] { entryDate.GetValueOrDefault(), lastCoveringDate.GetValueOrDefault(), weaningDate.GetValueOrDefault(), startDate });
                    DateTime pregnancyDateMin = PODateHelper.Min(new[] { previousBreedingEventOutputDate.GetValueOrDefault(DateTime.MaxValue), previousBreedingEventDate.GetValueOrDefault(), endDate });

                    if (DateHelper.IsLessThanOrEqualTo(pregnancyDateMax, pregnancyDateMin, DateComparisonType.DateOnly))
                    {
                        criteria[periodSemiElaboratedPosition].DaysPregnancyNumber = criteria[periodSemiElaboratedPosition].DaysPregnancyNumber.GetValueOrDefault() + (pregnancyDateMin - pregnancyDateMax).Days +
                            (DateHelper.IsGreaterThan(PODateHelper.Min(previousBreedingEventOutputDate.GetValueOrDefault(DateTime.MaxValue), previousBreedingEventDate.GetValueOrDefault()), endDate, DateComparisonType.DateOnly) ? 1 : 0);
                    }
                }
            }

            // The list holds one "XX" entry per unit met, followed by "00" and one entry per
            // parity when parityMax is positive. Counters that were never touched stay null.
            return criteria;
        }
    }
}
