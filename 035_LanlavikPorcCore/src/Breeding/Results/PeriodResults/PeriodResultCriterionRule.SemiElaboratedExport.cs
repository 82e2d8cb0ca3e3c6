/*
 * Builds the semi-elaborated G3T period criteria from a flat list of breeding events, read once in
 * list order. Local state follows one animal in one production unit: the open mating, the last
 * farrowing, weaning and abortion, the entry date and the gilt flag. When the unit, animal or
 * parity changes, the pending figures of the run just ended are booked and that state is cleared,
 * and the last animal is flushed after the loop. Each unit gets an "XX" line and, when parityMax
 * is positive, a "00" line and one line per parity class; most counters go to both the unit line
 * and the event's class line.
 */
using Lanlavik;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public static partial class PeriodResultCriterionRule
    {
        /// <summary>
        /// Calculs des critères servant pour les exports semi-élaborés des bilans périodiques - méthode d'extraction G3T - détail par UP.
        /// </summary>
        /// <param name="observationDates">Dictionnaire des dates d'observation pour les unités de production.</param>
        /// <param name="sowCareerResultBreedingEvents">Liste des événement d'élevage pour les unités de production.</param>
        /// <param name="dateToDay">Date du jour.</param>
        /// <param name="g3TResultsStartDate">Date de début des résultats G3T.</param>
        /// <param name="g3TResultsEndDate">Date de fin des résultats G3T.</param>
        /// <param name="parityMax">Numéro de parité maximum pour signifier parité n et plus.</param>
        /// <param name="coveringAbortionNewParityIntervalMin">Intervalle mini entre une saillie ou un avortement vers la parité suivante afin de comptabiliser une entrée en paritée suivante.</param>
        /// <param name="breederEntryAgeMin">Age mini en jour à l'entrée en reproduction d'un animal pour comptabilisé l'entrée en maternité.</param>
        /// <param name="coveringFarrowingIntervalMin">Intervalle mini exprimé en jour entre une saillie et une mise-bas pour parité donnée pour support calcul de l'intervalle ISSFe.</param>
        /// <param name="numberOfDaysToSowConsideredPregnantMin">Nombre de jours à partir de la saillie pour considérer que la truie est pleine.</param>
        /// <param name="pregnancyDurationForEstimatedWFSICalculations">Dictionnaire des durée de gestations nécessaires dans le calcul de l'intervalle ISSF estimé.</param>
        /// <param name="batchesManagementModes">Dictionnaire des mode de gestion des bandes par unité de production.</param>
        /// <returns>Liste des crtitères nécessaires pour les exports semi-élaborés des bilans périodiques - méthode d'extraction G3T - détail par UP.</returns>
        /// <exception cref="ArgumentNullException">
        /// observationDates
        /// or
        /// sowCareerResultBreedingEvents
        /// or
        /// pregnancyDurationForEstimatedWFSICalculations
        /// or
        /// batchesManagementModes
        /// </exception>
        public static List<PeriodResultSemiElaboratedCriterion> CalculationOfSemiElaboratedG3TCriteriaExport(Dictionary<Guid, DateTime?> observationDates, List<SowCareerResultBreedingEvent> sowCareerResultBreedingEvents,
            DateTime dateToDay, DateTime g3TResultsStartDate, DateTime g3TResultsEndDate, int? parityMax, int coveringAbortionNewParityIntervalMin, int breederEntryAgeMin,
            int coveringFarrowingIntervalMin, int numberOfDaysToSowConsideredPregnantMin, Dictionary<Guid, int> pregnancyDurationForEstimatedWFSICalculations, Dictionary<Guid, BatchesManagementMode> batchesManagementModes)
        {
            // The four null checks run before any state is built, so a null argument throws
            // ArgumentNullException naming that parameter and no partial list is returned.
            // observationDates itself is read only when a new production unit opens, to clip
            // endDate for that unit.
            if (observationDates == null)
                throw new ArgumentNullException(nameof(observationDates));

            // Liste des evenements d elevage MACRO de la carrière des truies
            if (sowCareerResultBreedingEvents == null)
                throw new ArgumentNullException(nameof(sowCareerResultBreedingEvents));

            // This dictionary is keyed by the production unit event id of the event that opens a
            // unit, not by the unit id, and it is read once per unit to set pregnancyDuration.
            if (pregnancyDurationForEstimatedWFSICalculations == null)
                throw new ArgumentNullException(nameof(pregnancyDurationForEstimatedWFSICalculations));

            // Checked like the other dictionaries, so a null value throws before the event loop
            // starts.
            if (batchesManagementModes == null)
                throw new ArgumentNullException(nameof(batchesManagementModes));

            // Parity classes are used only when parityMax is set and positive; otherwise each
            // production unit gets one "XX" criterion and majorParity is never read.
            var useParityMax = (parityMax.HasValue && (parityMax.Value > 0)) ? true : false;

            // Liste des criteres du résultat
            var c_PeriodResultSemiElaboratedCriterionList = new List<PeriodResultSemiElaboratedCriterion>();

            // Durée de gestation de l'UP pour le calcul de l'intervalle ISSF estimé
            var pregnancyDuration = 0;

            // Nombre de jours maxi d'une gestation
            var cycleGestationDurationMaxCount = Constants.JrsGesMaxIFIP;

            // Compteur des UP
            var productionUnitNumber = 0;

            // Index du critère de l'UP en cours et du critère de la classe de parité
            var c_UPResultNumber = 0;
            // Index of the parity-class line for the current event. It is recomputed for every
            // event only after the group-change block, so bookings made inside that block still go
            // to the class line of the previous event. Every use of it sits behind useParityMax,
            // so without parity classes it stays 0 and is never used as an index.
            var majorParity = 0;

            // UP, eleveur, sexe et date de sortie precedents dans la boucle
            Guid? previousProductionUnitId = null;
            // Together with previousProductionUnitId, this tells a change of animal. Both are
            // written at the end of each iteration, after the event has been handled.
            Guid? previousBreederId = null;
            // Sex of the previous event, which is null for sexless piglet weanings. The
            // end-of-animal flushes test for Sex.Female, so they run only when the animal's last
            // event carries a female sex.
            Sex? previousSex = null;
            // Output date carried by the previous event. When it is null, the presence and
            // pregnancy figures of the flush fall back to lastEventDate.
            DateTime? previousOutputDate = null;

            // Date de sortie en réforme
            DateTime? cullingDate = null;

            // Compteur des entrées et statut cochette
            var c_inputTotalNumber = 0;
            // True while the female still counts as a gilt. A first entry with a parity above 0
            // and every mating set it to false. It decides between the gilt and sow output
            // counters and whether an entry also counts as a gilt entry.
            var c_sowEnteringProductionBoolean = true;
            // Parity recorded at the animal's latest entry. A value of 0 means she entered as a
            // gilt, which lets her first mating start her sow-presence days.
            var inputParity = 0;

            // Date d'entrée en production et date d'entrée comme truie
            DateTime? productionEntryDate = null;
            // Date from which an entered gilt counts as a sow. It is set at her first mating, and
            // once set it stops later first matings of parity above 1 from recounting sow days.
            DateTime? sowEntryDate = null;

            // Parités terminées et avortements changeant de parité
            var completedParity = 0;
            // Number of parity-closing abortions in the animal's career. Parity changes do not
            // clear it, only a change of animal or unit, and it is added to OutputAbortionNumber
            // when the female leaves.
            var newParityAbortionNumber = 0;
            // Parity of the latest parity-closing abortion. A farrowing interval may skip over one
            // parity only when that parity is this one.
            var abortionParity = 0;

            // Dernier type d'événement avant la sortie
            BreedingEventKind? lastKindBeforeOutput = null;

            // Dernier événement de reproduction
            BreedingEventKind? lastKind = null;
            // Nature of the last breeding event. It is read together with lastKind to tell a
            // positive control from a doubtful one.
            BreedingEventNature? lastNature = null;
            // Parity of the last breeding event other than an entry or an output. A new event with
            // a higher parity starts a new group, for example lastParity 2 followed by an event at
            // parity 3; entries and outputs never change it.
            var lastParity = 0;
            // Date of that same last breeding event. It ends presence and pregnant days when the
            // animal has no output date.
            DateTime? lastEventDate = null;

            // Mises-bas
            DateTime? previousFarrowingDate = null;
            // Parity of the farrowing before the current one, paired with previousFarrowingDate
            // for the farrowing interval booked at a standard weaning.
            var previousFarrowingParity = 0;
            // Latest farrowing of the animal. Unlike the litter counts below, it survives a parity
            // change and is cleared only for a new animal, so the next farrowing can measure its
            // interval from it.
            DateTime? farrowingDate = null;
            // Parity of that farrowing. A value of 0 means there has been no farrowing yet, which
            // turns the farrowing interval off.
            var farrowingParity = 0;
            // Litter figures of the latest farrowing, kept until that litter's standard weaning
            // books them. Every group change, a parity increase included, puts them back to 0.
            int? farrowingLiveBornNumber = 0;
            int? farrowingStillBornNumber = 0;
            int? farrowingAdoptedNumber = 0;
            int? farrowingRemovedNumber = 0;

            // Sevrages partiels
            int? partialWeanedByNumber = 0;
            // Age in days of the partially weaned piglets, counted from the farrowing to the
            // partial weaning.
            int? partialWeaningAge = 0;
            // Weight of the partial weaning, or 0 when none was given. Only a positive value adds
            // the partial piglets to the weighed counts.
            decimal? partialWeanedTotalWeight = 0m;

            // Dernier sevrage
            DateTime? weaningDate = null;
            // Parity of the sow's last weaning. The interval checks compare it with the parity of
            // a later mating, abortion or farrowing, and they require it to be exactly one lower.
            var weaningParity = 0;
            // Whether that weaning took place in the unit. Lactation length is booked only for
            // weanings in the unit.
            var weaningInUP = false;

            // Dernier avortement
            DateTime? abortionDate = null;

            // Saillies de la parité en cours
            var coveringNumber = 0;
            // Date of the latest mating in the current parity. It is cleared at every group change
            // and set again by the next mating. Branches that follow a mating read it through
            // .Value.
            DateTime? coveringDate = null;
            // Parity of that mating. A fertilizing mating of parity 1 books the interval from
            // production entry to the fertilizing mating.
            var coveringParity = 0;
            // Whether that mating took place in the unit. Together with coveringIsReal, it gates
            // every qualified and fertilizing mating count.
            var coveringInUP = false;
            // Whether that mating is flagged real. Matings that are not real still count in
            // CoveringInUPNumber, but never in the qualified or fertilizing counts.
            var coveringIsReal = false;

            // Periode de calcul
            var startDate = g3TResultsStartDate;
            // Stays at MinValue until the first event opens a production unit. The first event
            // always does, because previousProductionUnitId starts null.
            var endDate = DateTime.MinValue;

            //------------------
            // Boucle principale
            //------------------
            for (var eventIndex = 0; eventIndex < sowCareerResultBreedingEvents.Count; eventIndex++)
            {
                // Current event. The abortion branch also looks one event ahead in the same list.
                var sowCareerResultBreedingEvent = sowCareerResultBreedingEvents[eventIndex];

                // A new group starts on a change of production unit or animal, or on a higher
                // parity. The pending figures of the group just ended are booked before any state
                // is reset.
                if ((!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId))
                    || (!GuidHelper.IsEqual(previousBreederId, sowCareerResultBreedingEvent.BreederId))
                    || (lastParity < sowCareerResultBreedingEvent.Parity))
                {
                    // Durée de lactation de la parité précédente
                    if ((previousSex == Sex.Female) && weaningInUP && (weaningParity == lastParity) && PODateHelper.Between(weaningDate.Value, startDate, endDate))
                    {
                        // Lactation length is booked when the sow leaves a parity whose last
                        // weaning belongs to that parity and falls in the unit and the period. It
                        // is measured from the later of the farrowing and the abortion. A missing
                        // date becomes DateTime.MinValue, so it always loses the comparison.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationNumber, 0) + 1;
                        // Example: a farrowing on 1 March and a weaning on 29 March add 28 days to
                        // the sum and one to the count.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationSum, 0) + weaningDate.Value.Subtract(PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;
                        if (useParityMax)
                        {
                            // Because majorParity is recomputed only after this block, this class
                            // line is still the one of the previous event.
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationSum, 0) + weaningDate.Value.Subtract(PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;
                        }
                    }

                    // The steps below run only when the animal or unit changes, not on a mere
                    // parity increase. They close the previous female's open mating and presence,
                    // then clear her whole history.
                    if ((!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId))
                        || (!GuidHelper.IsEqual(previousBreederId, sowCareerResultBreedingEvent.BreederId)))
                    {
                        // Saillie en cours de la femelle precedente
                        if ((previousSex == Sex.Female) && !cullingDate.HasValue)
                        {
                            // The mating is still open only when the last breeding event is the
                            // mating itself or a control after it. A heat, abortion, farrowing or
                            // weaning in between has already settled it.
                            var isLastEventCoveringOrControl = (lastKind == BreedingEventKind.Covering) || (lastKind == BreedingEventKind.Ultrasonography);
                            // Only a real mating in the unit and within the period is counted.
                            if (isLastEventCoveringOrControl && coveringInUP && coveringIsReal
                                && DateHelper.IsGreaterThanOrEqualTo(coveringDate, startDate, DateComparisonType.DateOnly)
                                && DateHelper.IsLessThanOrEqualTo(coveringDate, endDate, DateComparisonType.DateOnly))
                            {
                                // A positive real control counts the mating as qualified and
                                // fertilizing.
                                if ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyPositive))
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0) + 1;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0) + 1;
                                    }
                                }

                                // A suspect positive control counts the mating as qualified but
                                // not fertilizing. The fertilizing counter is only initialised
                                // from null.
                                if ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful))
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0);
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0);
                                    }
                                }

                                // An unconfirmed mating, or one with a plain control, counts as
                                // fertilizing only once dateToDay is at least
                                // numberOfDaysToSowConsideredPregnantMin days after it.
                                if (((lastKind == BreedingEventKind.Covering) || ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful)))
                                    && (dateToDay.Subtract(coveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))
                                {
                                    // The age of the mating is judged against dateToDay, not
                                    // endDate, so the outcome depends on the run date as well as
                                    // on the data.
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0) + 1;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0) + 1;
                                    }
                                }
                            }

                            // Saillie fecondante : intervalles ISSF et entrée - saillie fécondante
                            if (((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyPositive))
                                || (((lastKind == BreedingEventKind.Covering) || ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful)))
                                    && (dateToDay.Subtract(coveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)))
                            {
                                // The fertilizing intervals use the same gate as the qualified
                                // counts: a real mating in the unit and within the period.
                                if (coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                                {
                                    // ISSF is measured only when the last weaning belongs to the
                                    // parity just before the mating. A weaning from an older
                                    // parity gives no interval.
                                    if (weaningParity > 0 && (weaningParity == (coveringParity - 1)))
                                    {
                                        // ISSF is the number of days from the last weaning to the
                                        // fertilizing mating. Example: a weaning on 1 March and a
                                        // mating on 27 March give 26, which is counted in range 2
                                        // (22 to 30).
                                        var ISSF = coveringDate.Value.Subtract(weaningDate.Value).Days;
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum, 0) + coveringDate.Value.Subtract(weaningDate.Value).Days;
                                        // The six ISSF ranges (<22, 22-30, 31-42, 43-50, 51-100,
                                        // >100 days) cover every integer exactly once, so the
                                        // range counts add up to IntervalISSFNumber.
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                                        if (useParityMax)
                                        {
                                            // The class line receives the same ISSF figures as the
                                            // unit line.
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber, 0) + 1;
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum, 0) + ISSF;
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                                        }
                                    }
                                    // A parity-1 mating counts the days from production entry to
                                    // the fertilizing mating.
                                    if (coveringParity == 1)
                                    {
                                        // Only the unit line gets this interval, and no
                                        // parity-class line is updated. Example: a production
                                        // entry on 10 January and a fertilizing mating on 20
                                        // February add 41 days.
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum, 0) + coveringDate.Value.Subtract(productionEntryDate.Value).Days;
                                    }
                                }
                            }
                        }

                        // Presence productive de la femelle precedente
                        if ((previousSex == Sex.Female)
                            && DateHelper.IsLessThanOrEqualTo(productionEntryDate, endDate, DateComparisonType.DateOnly)
                            && DateHelper.IsGreaterThanOrEqualTo(previousOutputDate.GetValueOrDefault(lastEventDate.GetValueOrDefault()), startDate, DateComparisonType.DateOnly))
                        {
                            // Productive presence counts a female whose production entry is no
                            // later than endDate and whose output, or last event when she has no
                            // output, is no earlier than startDate.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FemaleProductivePresenceNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FemaleProductivePresenceNumber, 0) + 1;
                            // Days run from the later of entry and startDate. When she is still
                            // present after endDate, endDate itself counts. Otherwise the output
                            // day is excluded, while with no output the last event day counts
                            // through the added day. Example: period 1 to 31 January, entry 11
                            // January, still present afterwards: 31 minus 10 gives 21 days.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFemaleProductivePresenceNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFemaleProductivePresenceNumber, 0)
                                + (DateHelper.IsGreaterThan(previousOutputDate.GetValueOrDefault(lastEventDate.GetValueOrDefault().AddDays(1)), endDate, DateComparisonType.DateOnly) ? endDate.Subtract(startDate).Days + 1 : previousOutputDate.GetValueOrDefault(lastEventDate.GetValueOrDefault().AddDays(1)).Subtract(startDate).Days)
                                - (DateHelper.IsLessThan(productionEntryDate, startDate, DateComparisonType.DateOnly) ? 0 : productionEntryDate.Value.Subtract(startDate).Days);

                            // A female whose last event is a positive or old-enough control is
                            // still pregnant at the end. Her pregnant days run from the latest of
                            // entry, mating, weaning and startDate to the earliest of output, last
                            // event and endDate.
                            if (!cullingDate.HasValue && (lastKind == BreedingEventKind.Ultrasonography)
                                && ((lastNature == BreedingEventNature.UltrasonographyPositive)
                                    || ((lastNature == BreedingEventNature.UltrasonographyDoubtful) && (dateToDay.Subtract(coveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))))
                            {
                                // The pregnancy starts at the latest of entry, mating, weaning and
                                // startDate. A missing date becomes DateTime.MinValue and never
                                // wins.
                                var pregnancyStartDate = PODateHelper.Max(new[] { productionEntryDate.GetValueOrDefault(), coveringDate.GetValueOrDefault(), weaningDate.GetValueOrDefault(), startDate });
                                // It ends at the earliest of the output, the control that was the
                                // last event, and endDate.
                                var pregnancyEndDate = PODateHelper.Min(new[] { previousOutputDate.GetValueOrDefault(DateTime.MaxValue), lastEventDate.GetValueOrDefault(), endDate });
                                if (DateHelper.IsLessThanOrEqualTo(pregnancyStartDate, pregnancyEndDate, DateComparisonType.DateOnly))
                                {
                                    // One day is added when both the output and the last event lie
                                    // after endDate, so that endDate itself counts. Example:
                                    // mating 10 January, period 1 to 31 January, control on 5
                                    // February and no output: 21 days plus 1 gives 22.
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPregnancyNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPregnancyNumber, 0)
                                        + pregnancyEndDate.Subtract(pregnancyStartDate).Days
                                        + (DateHelper.IsGreaterThan(PODateHelper.Min(previousOutputDate.GetValueOrDefault(DateTime.MaxValue), lastEventDate.GetValueOrDefault()), endDate, DateComparisonType.DateOnly) ? 1 : 0);
                                }
                            }
                        }

                        // Remise à zero
                        c_inputTotalNumber = 0;
                        // The full reset runs only for a new animal or a new unit. Values left
                        // over would leak into the next female. For example, a kept weaningParity
                        // could match her first mating and book an interval against another sow's
                        // weaning.
                        c_sowEnteringProductionBoolean = true;
                        inputParity = 0;
                        productionEntryDate = null;
                        cullingDate = null;
                        sowEntryDate = null;
                        completedParity = 0;
                        newParityAbortionNumber = 0;
                        abortionParity = 0;
                        lastKindBeforeOutput = null;
                        lastKind = null;
                        lastNature = null;
                        lastParity = 0;
                        lastEventDate = null;
                        previousFarrowingDate = null;
                        previousFarrowingParity = 0;
                        farrowingDate = null;
                        farrowingParity = 0;
                        weaningDate = null;
                        weaningParity = 0;
                        weaningInUP = false;
                        abortionDate = null;
                    }

                    // Remise a zero partielle des compteurs
                    farrowingLiveBornNumber = 0;
                    farrowingStillBornNumber = 0;
                    farrowingAdoptedNumber = 0;
                    farrowingRemovedNumber = 0;
                    partialWeanedByNumber = 0;
                    partialWeaningAge = 0;
                    partialWeanedTotalWeight = 0m;
                    coveringNumber = 0;
                    coveringDate = null;
                    coveringParity = 0;
                    coveringInUP = false;
                    coveringIsReal = false;

                    // Nouvelle UP : création des critères de l'UP et de ses classes de parité
                    if (!GuidHelper.IsEqual(previousProductionUnitId, sowCareerResultBreedingEvent.ProductionUnitId))
                    {
                        // endDate is the earlier of the period end and the unit's observation
                        // date, when the unit has an entry in observationDates.
                        endDate = observationDates.ContainsKey(sowCareerResultBreedingEvent.ProductionUnitId)
                            ? PODateHelper.Min(g3TResultsEndDate, observationDates[sowCareerResultBreedingEvent.ProductionUnitId].GetValueOrDefault())
                            : g3TResultsEndDate;

                        // Counts the units opened so far. The block index below is derived from
                        // it.
                        productionUnitNumber++;
                        // The unit line comes first in each block. With parityMax 3, a block holds
                        // XX, 00, 01, 02 and 03, so the first unit uses indexes 0 to 4 and the
                        // second starts at 5.
                        c_PeriodResultSemiElaboratedCriterionList.Add(new PeriodResultSemiElaboratedCriterion { ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId, StartDate = startDate, EndDate = endDate, Classe = "XX" });
                        if (useParityMax)
                        {
                            // Class "00" collects the events whose parity is 0.
                            c_PeriodResultSemiElaboratedCriterionList.Add(new PeriodResultSemiElaboratedCriterion { ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId, StartDate = startDate, EndDate = endDate, Classe = "00" });
                            // Index of the "XX" line of the current unit inside the flat list.
                            // This relies on units never reappearing after another unit, since
                            // each new unit appends a block.
                            c_UPResultNumber = (parityMax.Value + 2) * (productionUnitNumber - 1);
                            // One line is added for each class from 1 to parityMax. The top class
                            // also takes every higher parity, through the clamp applied to
                            // majorParity.
                            for (var parityClass = 1; parityClass <= parityMax; parityClass++)
                            {
                                c_PeriodResultSemiElaboratedCriterionList.Add(new PeriodResultSemiElaboratedCriterion { ProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId, StartDate = startDate, EndDate = endDate, Classe = parityClass.ToString("00", CultureInfo.InvariantCulture) });
                            }
                        }
                        else
                        {
                            // Without parity classes each unit has a single line, so the first
                            // unit is at 0, the second at 1, and so on.
                            c_UPResultNumber = productionUnitNumber - 1;
                        }

                        // Only the unit line is flagged. The grouping method in this class keeps
                        // the flag true once any grouped line carries it.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].StartProductionStatus = true;
                        // Gestation length used for the estimated ISSF. It defaults to 115 days
                        // when the unit event has no entry.
                        pregnancyDuration = pregnancyDurationForEstimatedWFSICalculations.ContainsKey(sowCareerResultBreedingEvent.ProductionUnitEventId)
                            ? pregnancyDurationForEstimatedWFSICalculations[sowCareerResultBreedingEvent.ProductionUnitEventId]
                            : 115;
                    }
                }

                // separe les classes par parité à partir du numéro de parité max
                if (useParityMax)
                {
                    // Class line for the event's parity: base + min(parity, parityMax) + 1.
                    // Example with base 5 and parityMax 3: parity 0 gives 6 ("00"), parity 2 gives
                    // 8 ("02"), parity 7 gives 9 ("03", meaning 3 and over).
                    majorParity = c_UPResultNumber + ((sowCareerResultBreedingEvent.Parity > parityMax.Value) ? parityMax.Value : sowCareerResultBreedingEvent.Parity) + 1;
                }

                // Evenement entrée en production
                if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Entry)
                {
                    // Number of entries of this animal, cleared for each new animal. The gilt
                    // check below looks only at the first one.
                    c_inputTotalNumber = c_inputTotalNumber + 1;
                    // An animal whose first entry already has a parity above 0 enters as a sow,
                    // not as a gilt. Later entries keep the flag unchanged.
                    c_sowEnteringProductionBoolean = (c_inputTotalNumber == 1 && sowCareerResultBreedingEvent.Parity > 0) ? false : c_sowEnteringProductionBoolean;

                    // Entries outside the unit still update the gilt flag and inputParity, but
                    // they add no entries or presence days. Production starts at the later of the
                    // entry date and birth plus breederEntryAgeMin days. Example in a non-leap
                    // year: an animal born 1 January with a minimum of 200 days reaches 20 July,
                    // so an entry on 1 July starts production on 20 July.
                    if (sowCareerResultBreedingEvent.EventInUP)
                    {
                        // Calcul du date d entree en production
                        productionEntryDate = PODateHelper.Max(new[] { sowCareerResultBreedingEvent.BirthDate.Value.AddDays(breederEntryAgeMin), sowCareerResultBreedingEvent.EventDate });
                        // Only animals that start production before both their output and endDate,
                        // and leave on or after startDate, add entries and presence days.
                        if (DateHelper.IsLessThanOrEqualTo(productionEntryDate, sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), DateComparisonType.DateOnly)
                            && DateHelper.IsLessThanOrEqualTo(productionEntryDate, endDate, DateComparisonType.DateOnly))
                        {
                            // A missing output date is read as DateTime.MaxValue, so an animal
                            // still in place passes both output tests.
                            if (DateHelper.IsGreaterThanOrEqualTo(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), startDate, DateComparisonType.DateOnly))
                            {
                                // True when the animal is still present after endDate. Her days
                                // then run through endDate inclusive; otherwise they run up to,
                                // but not including, the output day.
                                var presenceEndDays = DateHelper.IsGreaterThan(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), endDate, DateComparisonType.DateOnly);
                                // Every entry whose sex is not Female, a null sex included, takes
                                // the male branch.
                                if (sowCareerResultBreedingEvent.Sex == Sex.Female)
                                {
                                    // An entry is counted only when production itself starts in
                                    // the period. Presence days, by contrast, are also counted for
                                    // animals that started before the period.
                                    if (DateHelper.IsGreaterThanOrEqualTo(productionEntryDate, startDate, DateComparisonType.DateOnly))
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EntryFemaleNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EntryFemaleNumber, 0) + 1;
                                        if (c_sowEnteringProductionBoolean)
                                        {
                                            // An entry counts as a gilt entry while the gilt flag
                                            // still holds. For a first entry, that means the
                                            // animal entered at parity 0.
                                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EntryGiltNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EntryGiltNumber, 0) + 1;
                                        }
                                    }
                                    // Presence days use the same clipping as productive presence,
                                    // with endDate inclusive when the animal is still present
                                    // after it.
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentFemaleNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentFemaleNumber, 0)
                                        + (presenceEndDays ? endDate.Subtract(startDate).Days + 1 : sowCareerResultBreedingEvent.OutputDate.Value.Subtract(startDate).Days)
                                        - (DateHelper.IsLessThan(productionEntryDate, startDate, DateComparisonType.DateOnly) ? 0 : productionEntryDate.Value.Subtract(startDate).Days);
                                    // Females entering with a parity above 0 count as sows from
                                    // entry. Gilts get sow days only from their first mating,
                                    // further below.
                                    if (sowCareerResultBreedingEvent.Parity > 0)
                                    {
                                        // Example: period 1 to 30 June, entry on 1 May at parity
                                        // 2, output on 16 June: 15 sow days.
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentSowNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentSowNumber, 0)
                                            + (presenceEndDays ? endDate.Subtract(startDate).Days + 1 : sowCareerResultBreedingEvent.OutputDate.Value.Subtract(startDate).Days)
                                            - (DateHelper.IsLessThan(productionEntryDate, startDate, DateComparisonType.DateOnly) ? 0 : productionEntryDate.Value.Subtract(startDate).Days);
                                    }
                                }
                                else
                                {
                                    if (DateHelper.IsGreaterThanOrEqualTo(productionEntryDate, startDate, DateComparisonType.DateOnly))
                                    {
                                        // Males have no gilt distinction and no sow-day counter.
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EntryMaleNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EntryMaleNumber, 0) + 1;
                                    }
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentMaleNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentMaleNumber, 0)
                                        + (presenceEndDays ? endDate.Subtract(startDate).Days + 1 : sowCareerResultBreedingEvent.OutputDate.Value.Subtract(startDate).Days)
                                        - (DateHelper.IsLessThan(productionEntryDate, startDate, DateComparisonType.DateOnly) ? 0 : productionEntryDate.Value.Subtract(startDate).Days);
                                }
                            }
                        }
                    }

                    // Remembered to tell gilts (parity 0 at entry) from sows for the sow-presence
                    // days computed at first mating.
                    inputParity = sowCareerResultBreedingEvent.Parity;
                }
                // Evenement retour en chaleur
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Heat)
                {
                    // A return to heat after a real in-period mating makes that mating qualified
                    // but not fertilizing.
                    if (((lastKind == BreedingEventKind.Covering) || (lastKind == BreedingEventKind.Ultrasonography)) && coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                    {
                        // Only the qualified count moves here; the fertilizing count stays as it
                        // was.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                        }
                    }
                }
                // Evenement saillie
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Covering)
                {
                    // Any mating ends gilt status for the output counters.
                    c_sowEnteringProductionBoolean = false;
                    // Number of matings in the current parity. It is cleared at every group
                    // change, so a value of 1 means the first mating of this parity.
                    coveringNumber++;

                    // A new mating following an unresolved mating or control settles the earlier
                    // one as qualified but not fertilizing.
                    if (((lastKind == BreedingEventKind.Covering) || (lastKind == BreedingEventKind.Ultrasonography)) && coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                        }
                    }

                    // Matings shifted back by 115 days, so those whose expected farrowing falls in
                    // the period, form the denominator of the farrowing rate.
                    if (sowCareerResultBreedingEvent.EventInUP && sowCareerResultBreedingEvent.IsReal && PODateHelper.Between(sowCareerResultBreedingEvent.EventDate, startDate.AddDays(-115), endDate.AddDays(-115)))
                    {
                        // Example in a non-leap year: for a period from 1 to 30 June, the shifted
                        // window runs from 6 February to 7 March.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].RealCoveringsNumberForFarrowingRateNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].RealCoveringsNumberForFarrowingRateNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].RealCoveringsNumberForFarrowingRateNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].RealCoveringsNumberForFarrowingRateNumber, 0) + 1;
                        }
                    }

                    // Every in-period mating in the unit is counted here, whether real or not.
                    // Real ones are counted a second time just below.
                    if (sowCareerResultBreedingEvent.EventInUP && PODateHelper.Between(sowCareerResultBreedingEvent.EventDate, startDate, endDate))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPNumber, 0) + 1;
                        }
                        if (sowCareerResultBreedingEvent.IsReal)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealNumber, 0) + 1;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealNumber, 0) + 1;
                            }
                        }
                    }

                    // Premiere saillie de la cochette
                    if (sowCareerResultBreedingEvent.EventInUP && PODateHelper.Between(sowCareerResultBreedingEvent.EventDate, startDate, endDate) && sowCareerResultBreedingEvent.IsReal
                        && sowCareerResultBreedingEvent.Parity == 1 && coveringNumber == 1)
                    {
                        // A gilt's first mating is her first mating of parity 1, and its age is
                        // counted in days from birth. Example in a non-leap year: born 1 January
                        // and mated 20 August gives 231 days. Only the unit line gets these
                        // figures.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstCoveringAgeNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstCoveringAgeNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstCoveringAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstCoveringAgeSum, 0) + sowCareerResultBreedingEvent.EventDate.Subtract(sowCareerResultBreedingEvent.BirthDate.Value).Days;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFirstCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFirstCoveringNumber, 0) + 1;
                        // This interval is measured from the computed production entry, not from
                        // the date of the entry event.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFirstCoveringSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFirstCoveringSum, 0) + sowCareerResultBreedingEvent.EventDate.Subtract(productionEntryDate.Value).Days;
                    }

                    // Intervalle sevrage - premiere saillie
                    if (sowCareerResultBreedingEvent.EventInUP && PODateHelper.Between(sowCareerResultBreedingEvent.EventDate, startDate, endDate) && sowCareerResultBreedingEvent.IsReal
                        && coveringNumber == 1 && weaningParity > 0 && weaningParity == (sowCareerResultBreedingEvent.Parity - 1))
                    {
                        // ISS1 uses the first mating of the parity, while ISSF uses the
                        // fertilizing one. Example: a weaning on 1 March and a first mating on 6
                        // March give 5 days, which falls in range 1 (under 7).
                        var ISS = sowCareerResultBreedingEvent.EventDate.Subtract(weaningDate.Value).Days;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISS1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISS1Number, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISS1Sum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISS1Sum, 0) + ISS;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISS1Range1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISS1Range1Number, 0) + ((ISS < 7) ? 1 : 0);
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISS1Range2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISS1Range2Number, 0) + (((ISS >= 7) && (ISS <= 20)) ? 1 : 0);
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISS1Range3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISS1Range3Number, 0) + ((ISS > 20) ? 1 : 0);
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISS1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISS1Number, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISS1Sum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISS1Sum, 0) + ISS;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISS1Range1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISS1Range1Number, 0) + ((ISS < 7) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISS1Range2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISS1Range2Number, 0) + (((ISS >= 7) && (ISS <= 20)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].ISS1Range3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISS1Range3Number, 0) + ((ISS > 20) ? 1 : 0);
                        }
                    }

                    // Jours de présence truie à partir de la premiere saillie d'une cochette
                    if (inputParity == 0 && sowCareerResultBreedingEvent.EventInUP)
                    {
                        // For a gilt, sow days start at her first mating of parity 1. When her
                        // first mating here has a higher parity, they start at production entry
                        // plus 50 days. An existing sowEntryDate stops that second case from
                        // repeating.
                        if (sowCareerResultBreedingEvent.Parity == 1 || !sowEntryDate.HasValue)
                        {
                            if (coveringNumber == 1)
                            {
                                // Example: a production entry on 1 March and a first mating
                                // recorded at parity 2 give 20 April.
                                sowEntryDate = (sowCareerResultBreedingEvent.Parity != 1) ? productionEntryDate.GetValueOrDefault().AddDays(50) : sowCareerResultBreedingEvent.EventDate;
                                if (DateHelper.IsLessThanOrEqualTo(sowEntryDate, sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), DateComparisonType.DateOnly)
                                    && DateHelper.IsLessThanOrEqualTo(sowEntryDate, endDate, DateComparisonType.DateOnly))
                                {
                                    if (DateHelper.IsGreaterThanOrEqualTo(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), startDate, DateComparisonType.DateOnly))
                                    {
                                        // Sow days are clipped to the period in the same way as
                                        // the other presence counts.
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentSowNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPresentSowNumber, 0)
                                            + (DateHelper.IsGreaterThan(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), endDate, DateComparisonType.DateOnly) ? endDate.Subtract(startDate).Days + 1 : sowCareerResultBreedingEvent.OutputDate.Value.Subtract(startDate).Days)
                                            - (DateHelper.IsLessThan(sowEntryDate, startDate, DateComparisonType.DateOnly) ? 0 : sowEntryDate.Value.Subtract(startDate).Days);
                                    }
                                }
                            }
                        }
                    }

                    // Saved after the checks above, which still need the previous mating.
                    coveringDate = sowCareerResultBreedingEvent.EventDate;
                    // coveringParity is later compared with weaningParity, and with 1, for the
                    // interval figures.
                    coveringParity = sowCareerResultBreedingEvent.Parity;
                    coveringInUP = sowCareerResultBreedingEvent.EventInUP;
                    coveringIsReal = sowCareerResultBreedingEvent.IsReal;
                }
                // Evenement avortement
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Abortion)
                {
                    // The next event is looked at to tell whether this abortion closes the parity.
                    // It does not when the same sow is mated or returns to heat again in the same
                    // parity. A next event in the following parity, or an adoptive weaning, closes
                    // it.
                    var abortionBreedingEvent = sowCareerResultBreedingEvent as SowCareerResultBreedingAbortion;
                    // Unit, animal and parity of the abortion, compared with the next event.
                    Guid? uPProductionUnitId = abortionBreedingEvent.ProductionUnitId;
                    Guid? uPBreederId = abortionBreedingEvent.BreederId;
                    var uPParity = abortionBreedingEvent.Parity;
                    SowCareerResultBreedingEvent eventOffset = null;
                    // The last event of the list has no successor. Both flags below are then
                    // false, so only the interval test can close the parity.
                    if (eventIndex < sowCareerResultBreedingEvents.Count - 1)
                    {
                        eventOffset = sowCareerResultBreedingEvents[eventIndex + 1];
                    }
                    // True when the same animal, in the same unit and parity, next returns to heat
                    // or is mated again. The abortion then does not close the parity.
                    var isFollowedBySameParityCovering = (eventOffset != null) && GuidHelper.IsEqual(eventOffset.ProductionUnitId, uPProductionUnitId) && GuidHelper.IsEqual(eventOffset.BreederId, uPBreederId)
                        && (eventOffset.Parity == uPParity) && (eventOffset.Kind == BreedingEventKind.Heat || eventOffset.Kind == BreedingEventKind.Covering);
                    // True when the same animal's next event is in the following parity, or is an
                    // adoptive weaning whatever its parity. Either case closes the parity
                    // regardless of the interval.
                    var isFollowedByNewParity = (eventOffset != null) && GuidHelper.IsEqual(eventOffset.ProductionUnitId, uPProductionUnitId) && GuidHelper.IsEqual(eventOffset.BreederId, uPBreederId)
                        && (eventOffset.Parity == uPParity + 1 || (eventOffset.Kind == BreedingEventKind.Weaning && eventOffset.Nature == BreedingEventNature.WeaningAdoptif));

                    // An abortion proves the open mating was fertilizing, whatever the interval.
                    if (coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0) + 1;
                        }
                    }

                    if (coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate) && !isFollowedBySameParityCovering)
                    {
                        // The ISSF and entry intervals are booked only for an abortion that closes
                        // the parity. That is one at least coveringAbortionNewParityIntervalMin
                        // days after the mating, or one followed by a new parity.
                        if ((abortionBreedingEvent.EventDate.Subtract(coveringDate.Value).Days >= coveringAbortionNewParityIntervalMin) || isFollowedByNewParity)
                        {
                            // As with a fertilizing mating, ISSF needs the last weaning to be in
                            // the parity just before the abortion.
                            if (weaningParity > 0 && weaningParity == (abortionBreedingEvent.Parity - 1))
                            {
                                var ISSF = coveringDate.Value.Subtract(weaningDate.Value).Days;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum, 0) + ISSF;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum, 0) + ISSF;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                                }
                            }
                            // A parity-1 mating ended by this abortion books the interval from
                            // entry to the fertilizing mating, on the unit line only.
                            if (coveringParity == 1)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum, 0) + coveringDate.Value.Subtract(productionEntryDate.Value).Days;
                            }
                        }
                    }

                    // Avortement changeant de parité
                    if (!isFollowedBySameParityCovering)
                    {
                        // Unlike the counts above, this test does not require the mating to be in
                        // the unit or in the period. Example: a mating on 1 March, an abortion on
                        // 20 April and a minimum of 35 days give 50 days, which closes the parity.
                        if ((abortionBreedingEvent.EventDate.Subtract(coveringDate.Value).Days >= coveringAbortionNewParityIntervalMin) || isFollowedByNewParity)
                        {
                            // A parity-closing abortion counts as a completed parity for the
                            // output counters. abortionParity lets the next farrowing interval
                            // skip over it.
                            completedParity = abortionBreedingEvent.Parity;
                            newParityAbortionNumber++;
                            abortionParity = abortionBreedingEvent.Parity;
                        }
                    }

                    // Both kinds of abortion are counted only when the abortion itself is in the
                    // unit and in the period.
                    if (abortionBreedingEvent.EventInUP && PODateHelper.Between(abortionBreedingEvent.EventDate, startDate, endDate))
                    {
                        // Abortions that close the parity are counted apart from early ones, which
                        // are followed by a re-mating or come too soon after the mating.
                        if (!isFollowedBySameParityCovering
                            && ((abortionBreedingEvent.EventDate.Subtract(coveringDate.Value).Days >= coveringAbortionNewParityIntervalMin) || isFollowedByNewParity))
                        {
                            // The parity sum and the count together give the mean parity of
                            // parity-closing abortions.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionParityNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionParitySum, 0) + abortionBreedingEvent.Parity;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionParityNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionParitySum, 0) + abortionBreedingEvent.Parity;
                            }
                            // Runt figures come only from abortions with a recorded runt count, so
                            // AbortionWithRuntNumber counts just those abortions.
                            if (abortionBreedingEvent.Runt.HasValue)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionWithRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionWithRuntNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AbortionRuntNumber, 0) + abortionBreedingEvent.Runt;
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionWithRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionWithRuntNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AbortionRuntNumber, 0) + abortionBreedingEvent.Runt;
                                }
                            }
                        }
                        else
                        {
                            // Early abortions are those followed by a heat or a re-mating in the
                            // same parity, or those too close to the mating without a following
                            // new parity.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionParityNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionParitySum, 0) + abortionBreedingEvent.Parity;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionParityNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionParitySum, 0) + abortionBreedingEvent.Parity;
                            }
                            if (abortionBreedingEvent.Runt.HasValue)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionWithRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionWithRuntNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].EarlyAbortionRuntNumber, 0) + abortionBreedingEvent.Runt;
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionWithRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionWithRuntNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionRuntNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].EarlyAbortionRuntNumber, 0) + abortionBreedingEvent.Runt;
                                }
                            }
                        }
                    }
                    // Kept across parities. Lactation length and an adoptive sow's nursing days
                    // start from the later of this date and the relevant farrowing or weaning.
                    abortionDate = abortionBreedingEvent.EventDate;
                }
                // Evenement mise-bas
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Farrowing)
                {
                    // Cast to the farrowing type to reach its litter figures.
                    var farrowingBreedingEvent = sowCareerResultBreedingEvent as SowCareerResultBreedingFarrowing;

                    // A farrowing proves the open mating was fertilizing.
                    if (coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0) + 1;
                        }
                    }

                    // The numerator of the farrowing rate uses the same 115-day shift as the
                    // mating denominator, so both refer to the same matings.
                    if (farrowingBreedingEvent.EventInUP && coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate.AddDays(-115), endDate.AddDays(-115)))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingsNumberForFarrowingRateNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingsNumberForFarrowingRateNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingsNumberForFarrowingRateNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingsNumberForFarrowingRateNumber, 0) + 1;
                        }
                    }

                    // Litter figures are booked only for farrowings in the unit and in the period.
                    if (farrowingBreedingEvent.EventInUP && PODateHelper.Between(farrowingBreedingEvent.EventDate, startDate, endDate))
                    {
                        if (sowCareerResultBreedingEvent.Parity == 1)
                        {
                            // First-farrowing age goes to the unit line only.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstFarrowingAgeNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstFarrowingAgeNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstFarrowingAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FirstFarrowingAgeSum, 0) + farrowingBreedingEvent.EventDate.Subtract(farrowingBreedingEvent.BirthDate.Value).Days;
                        }
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingAgeNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingAgeNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingAgeSum, 0) + farrowingBreedingEvent.EventDate.Subtract(farrowingBreedingEvent.BirthDate.Value).Days;
                        // Pregnancy length runs from the last mating of the parity. Example: a
                        // mating on 1 March and a farrowing on 24 June give 115 days.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].PregnancyDurationNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].PregnancyDurationNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].PregnancyDurationSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].PregnancyDurationSum, 0) + farrowingBreedingEvent.EventDate.Subtract(coveringDate.Value).Days;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].PregnancyDurationNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].PregnancyDurationNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].PregnancyDurationSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].PregnancyDurationSum, 0) + farrowingBreedingEvent.EventDate.Subtract(coveringDate.Value).Days;
                        }
                        // farrowingParity still holds the animal's previous farrowing, because a
                        // parity change does not clear it. A value of 0 means this is her first
                        // farrowing.
                        if (farrowingParity > 0)
                        {
                            // The farrowing interval is counted from the previous farrowing of the
                            // parity before. It is also counted from two parities back when the
                            // parity in between ended in an abortion.
                            if ((farrowingParity == farrowingBreedingEvent.Parity - 1) || ((farrowingParity == farrowingBreedingEvent.Parity - 2) && (abortionParity == farrowingBreedingEvent.Parity - 1)))
                            {
                                // Example in a non-leap year: a parity-3 farrowing on 1 June after
                                // a parity-2 farrowing on 1 January adds 151 days. A previous
                                // parity-1 farrowing also qualifies when an abortion closed parity
                                // 2 in between.
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalIMBNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalIMBNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalIMBSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalIMBSum, 0) + farrowingBreedingEvent.EventDate.Subtract(farrowingDate.Value).Days;
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalIMBNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalIMBNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalIMBSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalIMBSum, 0) + farrowingBreedingEvent.EventDate.Subtract(farrowingDate.Value).Days;
                                }
                            }
                        }
                        // The parity sum and the count together give the mean parity of in-period
                        // farrowings.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingParityNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingParitySum, 0) + farrowingBreedingEvent.Parity;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornNumber, 0) + farrowingBreedingEvent.LivebornNumber;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingParityNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingParitySum, 0) + farrowingBreedingEvent.Parity;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornNumber, 0) + farrowingBreedingEvent.LivebornNumber;
                        }

                        // The sex split is booked only when the male count was recorded.
                        // FarrowingWithMaleLiveBornNumber counts those litters.
                        if (farrowingBreedingEvent.MaleLivebornNumber.HasValue)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingWithMaleLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingWithMaleLiveBornNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].MaleLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].MaleLiveBornNumber, 0) + farrowingBreedingEvent.MaleLivebornNumber;
                            // Female live born is the remainder. For example, 12 live born with 5
                            // males give 7 females.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FemaleLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FemaleLiveBornNumber, 0) + farrowingBreedingEvent.LivebornNumber - farrowingBreedingEvent.MaleLivebornNumber;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingWithMaleLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingWithMaleLiveBornNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].MaleLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].MaleLiveBornNumber, 0) + farrowingBreedingEvent.MaleLivebornNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].FemaleLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].FemaleLiveBornNumber, 0) + farrowingBreedingEvent.LivebornNumber - farrowingBreedingEvent.MaleLivebornNumber;
                            }
                        }

                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].StillBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].StillBornNumber, 0) + farrowingBreedingEvent.StillbornNumber;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].StillBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].StillBornNumber, 0) + farrowingBreedingEvent.StillbornNumber;
                        }

                        // Litters with a recorded mummified count also add their live born and
                        // stillborn to separate counters, so these litters are kept apart from the
                        // totals.
                        if (farrowingBreedingEvent.MummifiedNumber.HasValue)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingWithMummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FarrowingWithMummifiedNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornWithMummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornWithMummifiedNumber, 0) + farrowingBreedingEvent.LivebornNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].StillBornWithMummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].StillBornWithMummifiedNumber, 0) + farrowingBreedingEvent.StillbornNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].MummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].MummifiedNumber, 0) + farrowingBreedingEvent.MummifiedNumber;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingWithMummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].FarrowingWithMummifiedNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornWithMummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornWithMummifiedNumber, 0) + farrowingBreedingEvent.LivebornNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].StillBornWithMummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].StillBornWithMummifiedNumber, 0) + farrowingBreedingEvent.StillbornNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].MummifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].MummifiedNumber, 0) + farrowingBreedingEvent.MummifiedNumber;
                            }
                        }

                        // Only litters with a total weight add their live born to the weighed
                        // count, so the weight sum and that count cover the same piglets.
                        if (farrowingBreedingEvent.LivebornTotalWeight.HasValue)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornWithWeightNumber, 0) + farrowingBreedingEvent.LivebornNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LiveBornWeightSum, 0m) + farrowingBreedingEvent.LivebornTotalWeight;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornWithWeightNumber, 0) + farrowingBreedingEvent.LivebornNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LiveBornWeightSum, 0m) + farrowingBreedingEvent.LivebornTotalWeight;
                            }
                        }
                    }

                    // The open mating is settled by this farrowing, so its ISSF and entry interval
                    // are booked here with the same gate as in the flush.
                    if (coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                    {
                        if (weaningParity > 0 && weaningParity == (farrowingBreedingEvent.Parity - 1))
                        {
                            // The farrowing has the mating's parity, so the weaning must be
                            // exactly one parity lower.
                            var ISSF = coveringDate.Value.Subtract(weaningDate.Value).Days;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum, 0) + ISSF;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum, 0) + ISSF;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                            }
                        }

                        if (coveringParity == 1)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum, 0) + coveringDate.Value.Subtract(productionEntryDate.Value).Days;
                        }
                    }

                    // Intervalle ISSF estimé
                    if (coveringInUP && PODateHelper.Between(coveringDate.Value, startDate, endDate) && (weaningParity > 0) && (weaningParity == (farrowingBreedingEvent.Parity - 1)))
                    {
                        // Estimated ISSF subtracts the unit's pregnancy duration from the days
                        // between weaning and farrowing. Unlike the measured ISSF, it does not
                        // require the mating to be real, and farrowings closer to the weaning than
                        // coveringFarrowingIntervalMin days are left out. Example: a weaning on 1
                        // March, a farrowing on 29 June and a duration of 115 give 5 days.
                        if (farrowingBreedingEvent.EventDate.Subtract(weaningDate.Value).Days >= coveringFarrowingIntervalMin)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFENumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFENumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFESum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFESum, 0) + (farrowingBreedingEvent.EventDate.Subtract(weaningDate.Value).Days - pregnancyDuration);
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFENumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFENumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFESum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFESum, 0) + (farrowingBreedingEvent.EventDate.Subtract(weaningDate.Value).Days - pregnancyDuration);
                            }
                        }
                    }

                    // Before the pregnant days, which end at the farrowing date.
                    completedParity = farrowingBreedingEvent.Parity;

                    // Jours de gestation
                    if (coveringInUP || sowCareerResultBreedingEvent.EventInUP)
                    {
                        // Pregnant days run from the latest of entry, mating, weaning and
                        // startDate to the earliest of output, farrowing and endDate. One day is
                        // added when both output and farrowing lie after endDate. Example: period
                        // 1 to 30 June, mating 10 May, farrowing 15 June: 14 days.
                        var pregnancyStartDate = PODateHelper.Max(new[] { productionEntryDate.GetValueOrDefault(), coveringDate.GetValueOrDefault(), weaningDate.GetValueOrDefault(), startDate });
                        var pregnancyEndDate = PODateHelper.Min(new[] { sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), sowCareerResultBreedingEvent.EventDate, endDate });
                        // A pregnancy that ended before startDate, or started after endDate, gives
                        // a start after the end and adds nothing.
                        if (DateHelper.IsLessThanOrEqualTo(pregnancyStartDate, pregnancyEndDate, DateComparisonType.DateOnly))
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPregnancyNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPregnancyNumber, 0)
                                + pregnancyEndDate.Subtract(pregnancyStartDate).Days
                                + (DateHelper.IsGreaterThan(PODateHelper.Min(sowCareerResultBreedingEvent.OutputDate.GetValueOrDefault(DateTime.MaxValue), farrowingBreedingEvent.EventDate), endDate, DateComparisonType.DateOnly) ? 1 : 0);
                        }
                    }

                    // The previous farrowing is kept because the weaning-based farrowing interval
                    // is booked at weaning time.
                    previousFarrowingDate = farrowingDate;
                    previousFarrowingParity = farrowingParity;
                    farrowingDate = farrowingBreedingEvent.EventDate;
                    farrowingParity = farrowingBreedingEvent.Parity;
                    // Kept for this litter's standard weaning, which books them. The partial reset
                    // clears them when the parity changes.
                    farrowingLiveBornNumber = farrowingBreedingEvent.LivebornNumber;
                    farrowingStillBornNumber = farrowingBreedingEvent.StillbornNumber;
                    farrowingAdoptedNumber = farrowingBreedingEvent.AdoptedNumber;
                    farrowingRemovedNumber = farrowingBreedingEvent.RemovedNumber;
                }
                // Evenement sevrage
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Weaning)
                {
                    // A weaning without a sex is piglet-side (artificial) weaning and is counted
                    // separately. It does not update the sow's weaning date.
                    if (!sowCareerResultBreedingEvent.Sex.HasValue)
                    {
                        // Sevrage artificiel de porcelets
                        var adoptiveWeaningBreedingEvent = sowCareerResultBreedingEvent as SowCareerResultBreedingAdoptiveWeaning;
                        // Piglet weanings go to the unit line only, and they do not touch the
                        // sow's weaning state.
                        if (adoptiveWeaningBreedingEvent.EventInUP && PODateHelper.Between(adoptiveWeaningBreedingEvent.EventDate, startDate, endDate))
                        {
                            // Each piglet weaning adds one to the count, together with its
                            // adopted, removed and weaned piglets.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningParityNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningAdoptedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningAdoptedNumber, 0) + adoptiveWeaningBreedingEvent.AdoptedNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningRemovedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningRemovedNumber, 0) + adoptiveWeaningBreedingEvent.RemovedNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByNumber, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber;
                            if (adoptiveWeaningBreedingEvent.WeanedTotalWeight.HasValue)
                            {
                                // Weighed counts take only the piglet weanings that have a total
                                // weight.
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByWithWeightNumber, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByWeightSum, 0m) + adoptiveWeaningBreedingEvent.WeanedTotalWeight;
                            }
                            // The age sum is the number of weaned piglets times their average age.
                            // For example, 10 piglets at 21 days add 210.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ArtificialWeaningWeanedByAgeSum, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber * adoptiveWeaningBreedingEvent.WeanedAverageAge;
                        }
                    }
                    else if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningPartial)
                    {
                        // Sevrage partiel conservé pour le sevrage de la portée
                        var partialWeaningBreedingEvent = sowCareerResultBreedingEvent as SowCareerResultBreedingWeaning;
                        // Partial weaning figures are only stored here. They are added to the
                        // litter's full weaning and are cleared at the next parity.
                        partialWeanedByNumber = partialWeaningBreedingEvent.WeanedByNumber;
                        // Counted from the latest farrowing. The standard weaning later multiplies
                        // this age by the partial count.
                        partialWeaningAge = partialWeaningBreedingEvent.EventDate.Subtract(farrowingDate.Value).Days;
                        // A missing weight becomes 0, which leaves these piglets out of the
                        // weighed figures.
                        partialWeanedTotalWeight = PONumericHelper.Nvl(partialWeaningBreedingEvent.WeanedTotalWeight, 0m);
                    }
                    else if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningStandard)
                    {
                        // A standard weaning books the whole litter: the figures stored at
                        // farrowing plus those of any partial weaning.
                        var windowWeaning = sowCareerResultBreedingEvent as SowCareerResultBreedingWeaning;
                        if (windowWeaning.EventInUP && PODateHelper.Between(windowWeaning.EventDate, startDate, endDate))
                        {
                            // A previousFarrowingParity of 0 means the litter being weaned is the
                            // animal's first, so there is no interval to book.
                            if (previousFarrowingParity > 0)
                            {
                                // Same parity-gap rule as the farrowing interval, applied at
                                // weaning to the stored pair of farrowings.
                                if ((previousFarrowingParity == farrowingParity - 1) || ((previousFarrowingParity == farrowingParity - 2) && (abortionParity == farrowingParity - 1)))
                                {
                                    // The interval is measured between the two stored farrowings,
                                    // not from the weaning date. Example in a non-leap year: a
                                    // previous farrowing on 1 January and a current one on 1 June
                                    // add 151 days.
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningIMBNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningIMBNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningIMBSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningIMBSum, 0) + farrowingDate.Value.Subtract(previousFarrowingDate.Value).Days;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningIMBNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningIMBNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningIMBSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningIMBSum, 0) + farrowingDate.Value.Subtract(previousFarrowingDate.Value).Days;
                                    }
                                }
                            }
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningParityNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningParitySum, 0) + windowWeaning.Parity;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningParityNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningParitySum, 0) + windowWeaning.Parity;
                            }
                            if (windowWeaning.Parity == 1)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningFirstParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningFirstParityNumber, 0) + 1;
                            }
                            // These are the litter figures stored at this parity's farrowing. They
                            // stay 0 when no farrowing was seen since the last group change.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningLiveBornNumber, 0) + farrowingLiveBornNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningStillBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningStillBornNumber, 0) + farrowingStillBornNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningAdoptedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningAdoptedNumber, 0) + farrowingAdoptedNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningRemovedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningRemovedNumber, 0) + farrowingRemovedNumber;
                            // Weaned piglets of the litter include those taken away earlier by
                            // partial weaning.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByNumber, 0) + windowWeaning.WeanedByNumber + partialWeanedByNumber;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningLiveBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningLiveBornNumber, 0) + farrowingLiveBornNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningStillBornNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningStillBornNumber, 0) + farrowingStillBornNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningAdoptedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningAdoptedNumber, 0) + farrowingAdoptedNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningRemovedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningRemovedNumber, 0) + farrowingRemovedNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByNumber, 0) + windowWeaning.WeanedByNumber + partialWeanedByNumber;
                            }

                            // Weight and age sums take only piglets whose weight or age is known:
                            // the partial part when it had a weight, and the final part when it
                            // has one.
                            if (partialWeanedTotalWeight > 0)
                            {
                                // The partial part enters the weighed figures only when it had a
                                // positive weight.
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWithWeightNumber, 0) + partialWeanedByNumber;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWeightSum, 0m) + partialWeanedTotalWeight;
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWithWeightNumber, 0) + partialWeanedByNumber;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWeightSum, 0m) + partialWeanedTotalWeight;
                                }
                            }
                            // Partial piglets add their count times their age at the partial
                            // weaning.
                            if (partialWeanedByNumber > 0)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByAgeSum, 0) + partialWeanedByNumber * partialWeaningAge;
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByAgeSum, 0) + partialWeanedByNumber * partialWeaningAge;
                                }
                            }
                            if (windowWeaning.WeanedTotalWeight.HasValue)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWithWeightNumber, 0) + windowWeaning.WeanedByNumber;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByWeightSum, 0m) + windowWeaning.WeanedTotalWeight;
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWithWeightNumber, 0) + windowWeaning.WeanedByNumber;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByWeightSum, 0m) + windowWeaning.WeanedTotalWeight;
                                }
                            }
                            // Final piglets add their count times their age at this weaning. For
                            // example, 11 piglets weaned 28 days after farrowing add 308.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].WeaningWeanedByAgeSum, 0) + windowWeaning.WeanedByNumber * windowWeaning.EventDate.Subtract(farrowingDate.Value).Days;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].WeaningWeanedByAgeSum, 0) + windowWeaning.WeanedByNumber * windowWeaning.EventDate.Subtract(farrowingDate.Value).Days;
                            }
                        }

                        // Jours allaitants
                        if (sowCareerResultBreedingEvent.EventInUP && DateHelper.IsGreaterThan(windowWeaning.EventDate, startDate, DateComparisonType.DateOnly)
                            && DateHelper.IsLessThanOrEqualTo(farrowingDate.GetValueOrDefault(), endDate, DateComparisonType.DateOnly))
                        {
                            // Nursing days run from the later of farrowing and startDate to the
                            // earlier of weaning and endDate. endDate itself counts when the
                            // weaning falls after it. Example: period 1 to 30 June, farrowing 20
                            // May, weaning 17 June: 16 days.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFeedingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFeedingNumber, 0)
                                + PODateHelper.Min(windowWeaning.EventDate, endDate).Subtract(PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), startDate })).Days
                                + (DateHelper.IsGreaterThan(windowWeaning.EventDate, endDate, DateComparisonType.DateOnly) ? 1 : 0);
                        }
                    }
                    else if (sowCareerResultBreedingEvent.Nature == BreedingEventNature.WeaningAdoptif)
                    {
                        // Sevrage d'une truie adoptive
                        var adoptiveWeaningBreedingEvent = sowCareerResultBreedingEvent as SowCareerResultBreedingAdoptiveWeaning;
                        // An adoptive sow nurses from her previous weaning or abortion until this
                        // adoptive weaning. The same clipping to the period applies.
                        if (sowCareerResultBreedingEvent.EventInUP && DateHelper.IsGreaterThan(adoptiveWeaningBreedingEvent.EventDate, startDate, DateComparisonType.DateOnly)
                            && DateHelper.IsLessThanOrEqualTo(PODateHelper.Max(new[] { weaningDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() }), endDate, DateComparisonType.DateOnly))
                        {
                            // Example: previous weaning on 1 June, adoptive weaning on 22 June,
                            // period 1 to 30 June: 21 nursing days.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFeedingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFeedingNumber, 0)
                                + PODateHelper.Min(adoptiveWeaningBreedingEvent.EventDate, endDate).Subtract(PODateHelper.Max(new[] { weaningDate.GetValueOrDefault(), abortionDate.GetValueOrDefault(), startDate })).Days
                                + (DateHelper.IsGreaterThan(adoptiveWeaningBreedingEvent.EventDate, endDate, DateComparisonType.DateOnly) ? 1 : 0);
                        }

                        if (adoptiveWeaningBreedingEvent.EventInUP && PODateHelper.Between(adoptiveWeaningBreedingEvent.EventDate, startDate, endDate))
                        {
                            // Adoptive litters are counted apart from the sow's own litters, on
                            // both lines.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningParityNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningAdoptedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningAdoptedNumber, 0) + adoptiveWeaningBreedingEvent.AdoptedNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningRemovedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningRemovedNumber, 0) + adoptiveWeaningBreedingEvent.RemovedNumber;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByNumber, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningParityNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningAdoptedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningAdoptedNumber, 0) + adoptiveWeaningBreedingEvent.AdoptedNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningRemovedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningRemovedNumber, 0) + adoptiveWeaningBreedingEvent.RemovedNumber;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByNumber, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber;
                            }
                            if (adoptiveWeaningBreedingEvent.WeanedTotalWeight.HasValue)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByWithWeightNumber, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber;
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByWeightSum, 0m) + adoptiveWeaningBreedingEvent.WeanedTotalWeight;
                                if (useParityMax)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByWithWeightNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByWithWeightNumber, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber;
                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByWeightSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByWeightSum, 0m) + adoptiveWeaningBreedingEvent.WeanedTotalWeight;
                                }
                            }
                            // The age sum uses the recorded average age, as for piglet weanings.
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].AdoptiveWeaningWeanedByAgeSum, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber * adoptiveWeaningBreedingEvent.WeanedAverageAge;
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].AdoptiveWeaningWeanedByAgeSum, 0) + adoptiveWeaningBreedingEvent.WeanedByNumber * adoptiveWeaningBreedingEvent.WeanedAverageAge;
                            }
                        }
                    }

                    // Date du dernier sevrage de la truie
                    if (sowCareerResultBreedingEvent.Sex.HasValue && sowCareerResultBreedingEvent.Nature != BreedingEventNature.WeaningPartial)
                    {
                        // Both standard and adoptive weanings of the sow move weaningDate, so a
                        // later mating's ISSF is measured from whichever of them came last.
                        weaningDate = sowCareerResultBreedingEvent.EventDate;
                        weaningParity = sowCareerResultBreedingEvent.Parity;
                        weaningInUP = sowCareerResultBreedingEvent.EventInUP;
                    }
                }
                // Evenement sortie d'animal
                else if (sowCareerResultBreedingEvent.Kind == BreedingEventKind.Output)
                {
                    // Cast to the output type to reach its nature, pregnancy state and leaving
                    // reason.
                    var outputBreedingEvent = sowCareerResultBreedingEvent as SowCareerResultBreedingOutput;
                    if (outputBreedingEvent.Sex == Sex.Female)
                    {
                        if (outputBreedingEvent.Nature == BreedingEventNature.OutputStandard)
                        {
                            // A set cullingDate stops the end-of-animal flush from counting the
                            // open mating again.
                            cullingDate = outputBreedingEvent.EventDate;
                        }

                        // Outputs of females younger than breederEntryAgeMin add nothing to the
                        // female output counters.
                        if (outputBreedingEvent.EventDate.Subtract(outputBreedingEvent.BirthDate.Value).Days >= breederEntryAgeMin)
                        {
                            // Saillie en cours de la femelle sortie
                            if (lastParity > 0 && coveringParity == lastParity)
                            {
                                // The open mating is settled here only for a culling whose last
                                // breeding event is the mating or a control after it.
                                var isCullingAfterCovering = (outputBreedingEvent.Nature == BreedingEventNature.OutputStandard)
                                    && ((lastKind == BreedingEventKind.Covering) || (lastKind == BreedingEventKind.Ultrasonography));
                                if (isCullingAfterCovering && coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                                {
                                    // The branches are tried in order and the first match wins,
                                    // giving qualified and fertilizing as 1/1, 1/0 or 0/0.
                                    // Example: a Full output whose last event is a mating, within
                                    // the maximum gestation, misses the first three branches and
                                    // gets 1/1 from the fourth.
                                    int intCoveringInUPRealQualifiedNumber;
                                    int intCoveringInUPRealFertilizingNumber;
                                    if ((outputBreedingEvent.PregnancyState == PregnancyState.Full)
                                        && (lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyPositive))
                                    {
                                        // A positive control confirmed by a Full state at culling
                                        // counts as qualified and fertilizing.
                                        intCoveringInUPRealQualifiedNumber = 1;
                                        intCoveringInUPRealFertilizingNumber = 1;
                                    }
                                    else if ((outputBreedingEvent.PregnancyState == PregnancyState.Unknown)
                                        && (lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful))
                                    {
                                        // An Unknown state after a doubtful control counts as
                                        // qualified only.
                                        intCoveringInUPRealQualifiedNumber = 1;
                                        intCoveringInUPRealFertilizingNumber = 0;
                                    }
                                    else if (outputBreedingEvent.EventDate.Subtract(coveringDate.Value).Days > cycleGestationDurationMaxCount)
                                    {
                                        // A mating older than the maximum gestation is treated as
                                        // not fertilizing, unless one of the two branches above
                                        // has already matched.
                                        intCoveringInUPRealQualifiedNumber = 1;
                                        intCoveringInUPRealFertilizingNumber = 0;
                                    }
                                    else if ((outputBreedingEvent.PregnancyState == PregnancyState.Full)
                                        || ((outputBreedingEvent.PregnancyState == PregnancyState.Unknown)
                                            && (((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyPositive))
                                                || (((lastKind == BreedingEventKind.Covering) || ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful)))
                                                    && (outputBreedingEvent.EventDate.Subtract(coveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)))))
                                    {
                                        // This covers a Full state, or an Unknown state with a
                                        // positive control or with a mating at least
                                        // numberOfDaysToSowConsideredPregnantMin days before the
                                        // output.
                                        intCoveringInUPRealQualifiedNumber = 1;
                                        intCoveringInUPRealFertilizingNumber = 1;
                                    }
                                    else if ((outputBreedingEvent.PregnancyState == PregnancyState.Unknown)
                                        || ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful)))
                                    {
                                        // Any remaining Unknown state, or a doubtful control, is
                                        // qualified but not fertilizing.
                                        intCoveringInUPRealQualifiedNumber = 1;
                                        intCoveringInUPRealFertilizingNumber = 0;
                                    }
                                    else
                                    {
                                        // Reached only when the state is neither Full nor Unknown,
                                        // the last event is not a doubtful control, and the mating
                                        // is within the maximum gestation.
                                        intCoveringInUPRealQualifiedNumber = 0;
                                        intCoveringInUPRealFertilizingNumber = 0;
                                    }

                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + intCoveringInUPRealQualifiedNumber;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + intCoveringInUPRealQualifiedNumber;
                                    }
                                    // Fertilizing is added only for qualified matings, and the
                                    // intervals only for fertilizing ones.
                                    if (intCoveringInUPRealQualifiedNumber == 1)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0) + intCoveringInUPRealFertilizingNumber;
                                        if (useParityMax)
                                        {
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0) + intCoveringInUPRealFertilizingNumber;
                                        }

                                        if (intCoveringInUPRealFertilizingNumber == 1)
                                        {
                                            if (coveringParity == 1)
                                            {
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                                                // A missing production entry adds 0 days.
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum, 0) + ((!productionEntryDate.HasValue) ? 0 : coveringDate.Value.Subtract(productionEntryDate.Value).Days);
                                            }

                                            // The outer test makes coveringParity equal to
                                            // lastParity, so this is the same weaning check used
                                            // elsewhere.
                                            if (weaningParity > 0 && weaningParity == (lastParity - 1))
                                            {
                                                var ISSF = coveringDate.Value.Subtract(weaningDate.Value).Days;
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber, 0) + 1;
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum, 0) + ISSF;
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                                                if (useParityMax)
                                                {
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber, 0) + 1;
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum, 0) + ISSF;
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                                    c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The remaining output counters need the output itself to be in the
                            // unit and in the period. The mating settlement above does not need
                            // this.
                            if (outputBreedingEvent.EventInUP && PODateHelper.Between(outputBreedingEvent.EventDate, startDate, endDate))
                            {
                                // Parities completed by farrowing or parity-closing abortion, and
                                // such abortions, are counted only for females with at least one
                                // completed parity.
                                if (completedParity > 0)
                                {
                                    // completedParity is the last parity ended by a farrowing or
                                    // by a parity-closing abortion. A sow that farrowed at parity
                                    // 3 and then left adds 3. These three counters go to the unit
                                    // line only.
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowCompleteParityNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowCompleteParityNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowCompleteParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowCompleteParitySum, 0) + completedParity;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputAbortionNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputAbortionNumber, 0) + newParityAbortionNumber;
                                }

                                // Example: a last weaning on 1 March and an output on 15 March add
                                // 14 days.
                                if (weaningDate.HasValue)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalOutputLastWeaningNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalOutputLastWeaningNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalOutputLastWeaningSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalOutputLastWeaningSum, 0) + outputBreedingEvent.EventDate.Subtract(weaningDate.Value).Days;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalOutputLastWeaningNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalOutputLastWeaningNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalOutputLastWeaningSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalOutputLastWeaningSum, 0) + outputBreedingEvent.EventDate.Subtract(weaningDate.Value).Days;
                                    }
                                }

                                // Females never mated and not entered as sows leave as gilts. All
                                // others leave as sows.
                                if (c_sowEnteringProductionBoolean)
                                {
                                    // Age at output is counted in days from birth.
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputGiltNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputGiltNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputGiltAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputGiltAgeSum, 0) + outputBreedingEvent.EventDate.Subtract(outputBreedingEvent.BirthDate.Value).Days;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputGiltNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputGiltNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputGiltAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputGiltAgeSum, 0) + outputBreedingEvent.EventDate.Subtract(outputBreedingEvent.BirthDate.Value).Days;
                                    }
                                    // Death and euthanasia both count as dead.
                                    if ((outputBreedingEvent.LeavingReason == LeavingMode.Euthanasia) || (outputBreedingEvent.LeavingReason == LeavingMode.Death))
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputGiltDeadNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputGiltDeadNumber, 0) + 1;
                                        if (useParityMax)
                                        {
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputGiltDeadNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputGiltDeadNumber, 0) + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowNumber, 0) + 1;
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowAgeSum, 0) + outputBreedingEvent.EventDate.Subtract(outputBreedingEvent.BirthDate.Value).Days;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputSowNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputSowNumber, 0) + 1;
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputSowAgeSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputSowAgeSum, 0) + outputBreedingEvent.EventDate.Subtract(outputBreedingEvent.BirthDate.Value).Days;
                                    }
                                    if ((outputBreedingEvent.LeavingReason == LeavingMode.Euthanasia) || (outputBreedingEvent.LeavingReason == LeavingMode.Death))
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowDeadNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputSowDeadNumber, 0) + 1;
                                        if (useParityMax)
                                        {
                                            c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputSowDeadNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputSowDeadNumber, 0) + 1;
                                        }
                                    }
                                }
                                // Added for every female output in the period, gilt or sow, and on
                                // the unit line only.
                                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleParitySum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleParitySum, 0) + outputBreedingEvent.Parity;
                                // The stage at exit is the last event other than a return to heat,
                                // control or output, so a control after a mating still counts as
                                // leaving on a mating.
                                if (lastKindBeforeOutput == BreedingEventKind.Entry)
                                {
                                    // The exit stage comes from lastKindBeforeOutput. A heat or a
                                    // farrowing there matches none of these branches, so such
                                    // females add to no stage counter.
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnEntryNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnEntryNumber, 0) + 1;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnEntryNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnEntryNumber, 0) + 1;
                                    }
                                }
                                else if (lastKindBeforeOutput == BreedingEventKind.Covering)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnCoveringNumber, 0) + 1;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnCoveringNumber, 0) + 1;
                                    }
                                }
                                else if (lastKindBeforeOutput == BreedingEventKind.Abortion)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnAbortionNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnAbortionNumber, 0) + 1;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnAbortionNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnAbortionNumber, 0) + 1;
                                    }
                                }
                                else if (lastKindBeforeOutput == BreedingEventKind.Weaning)
                                {
                                    c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnWeaningNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputFemaleOnWeaningNumber, 0) + 1;
                                    if (useParityMax)
                                    {
                                        c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnWeaningNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].OutputFemaleOnWeaningNumber, 0) + 1;
                                    }
                                }
                            }
                        }
                    }
                    else if (outputBreedingEvent.EventInUP
                        && DateHelper.IsGreaterThanOrEqualTo(outputBreedingEvent.EventDate, startDate, DateComparisonType.DateOnly)
                        && DateHelper.IsLessThanOrEqualTo(outputBreedingEvent.EventDate, endDate, DateComparisonType.DateOnly))
                    {
                        // Male outputs only need to be in the unit and in the period. There is no
                        // age check and no class line.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputMaleNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].OutputMaleNumber, 0) + 1;
                    }
                }

                // Dernier événement avant la sortie
                if ((sowCareerResultBreedingEvent.Kind != BreedingEventKind.Covering) && (sowCareerResultBreedingEvent.Kind != BreedingEventKind.Ultrasonography)
                    && (sowCareerResultBreedingEvent.Kind != BreedingEventKind.Output))
                {
                    // Matings, ultrasonographies and outputs leave it unchanged, while entries,
                    // heats, abortions, farrowings and weanings overwrite it.
                    lastKindBeforeOutput = sowCareerResultBreedingEvent.Kind;
                }

                // Dernier événement de reproduction
                if ((sowCareerResultBreedingEvent.Kind != BreedingEventKind.Entry) && (sowCareerResultBreedingEvent.Kind != BreedingEventKind.Output))
                {
                    // Entries and outputs never update the last breeding event, so the open-mating
                    // tests and the parity-change test ignore them.
                    lastKind = sowCareerResultBreedingEvent.Kind;
                    lastNature = sowCareerResultBreedingEvent.Nature;
                    lastParity = sowCareerResultBreedingEvent.Parity;
                    lastEventDate = sowCareerResultBreedingEvent.EventDate;
                }

                // Always updated last. The group-change test at the top of the next iteration
                // compares against these values.
                previousProductionUnitId = sowCareerResultBreedingEvent.ProductionUnitId;
                previousBreederId = sowCareerResultBreedingEvent.BreederId;
                previousSex = sowCareerResultBreedingEvent.Sex;
                previousOutputDate = sowCareerResultBreedingEvent.OutputDate;
            }

            // Saillie en cours de la derniere femelle
            if ((previousSex == Sex.Female) && !cullingDate.HasValue)
            {
                // The loop books an animal's pending figures only when the next event belongs to
                // another animal, so the last animal of the list is flushed here with the same
                // rules. On an empty list previousSex is null and nothing is booked.
                var isLastEventCoveringOrControl = (lastKind == BreedingEventKind.Covering) || (lastKind == BreedingEventKind.Ultrasonography);
                if (isLastEventCoveringOrControl && coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                {
                    if ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyPositive))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0) + 1;
                        }
                    }

                    if ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0);
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0);
                        }
                    }

                    if (((lastKind == BreedingEventKind.Covering) || ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful)))
                        && (dateToDay.Subtract(coveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))
                    {
                        // As in the loop, the age of the mating is judged against dateToDay.
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealQualifiedNumber, 0) + 1;
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].CoveringInUPRealFertilizingNumber, 0) + 1;
                        if (useParityMax)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealQualifiedNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].CoveringInUPRealFertilizingNumber, 0) + 1;
                        }
                    }
                }

                // Fertilizing intervals of the last animal, booked as in the group-change block.
                if (((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyPositive))
                    || (((lastKind == BreedingEventKind.Covering) || ((lastKind == BreedingEventKind.Ultrasonography) && (lastNature == BreedingEventNature.UltrasonographyDoubtful)))
                        && (dateToDay.Subtract(coveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin)))
                {
                    if (coveringInUP && coveringIsReal && PODateHelper.Between(coveringDate.Value, startDate, endDate))
                    {
                        if (weaningParity > 0 && weaningParity == (coveringParity - 1))
                        {
                            var ISSF = coveringDate.Value.Subtract(weaningDate.Value).Days;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalISSFSum, 0) + ISSF;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                            if (useParityMax)
                            {
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFNumber, 0) + 1;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].IntervalISSFSum, 0) + ISSF;
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange1Number, 0) + ((ISSF < 22) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange2Number, 0) + (((ISSF >= 22) && (ISSF <= 30)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange3Number, 0) + (((ISSF >= 31) && (ISSF <= 42)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange4Number, 0) + (((ISSF >= 43) && (ISSF <= 50)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange5Number, 0) + (((ISSF >= 51) && (ISSF <= 100)) ? 1 : 0);
                                c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].ISSFRange6Number, 0) + ((ISSF > 100) ? 1 : 0);
                            }
                        }
                        if (coveringParity == 1)
                        {
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringNumber, 0) + 1;
                            c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].IntervalEntryFertilizingCoveringSum, 0) + coveringDate.Value.Subtract(productionEntryDate.Value).Days;
                        }
                    }
                }
            }

            // Presence productive de la derniere femelle
            if ((previousSex == Sex.Female)
                && DateHelper.IsLessThanOrEqualTo(productionEntryDate.GetValueOrDefault(DateTime.MaxValue), endDate, DateComparisonType.DateOnly)
                && DateHelper.IsGreaterThanOrEqualTo(previousOutputDate.GetValueOrDefault(lastEventDate.GetValueOrDefault()), startDate, DateComparisonType.DateOnly))
            {
                // Here a missing production entry becomes DateTime.MaxValue, which is later than
                // endDate, so a last female with no entry is not counted.
                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FemaleProductivePresenceNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].FemaleProductivePresenceNumber, 0) + 1;
                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFemaleProductivePresenceNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysFemaleProductivePresenceNumber, 0)
                    + (DateHelper.IsGreaterThan(previousOutputDate.GetValueOrDefault(lastEventDate.GetValueOrDefault().AddDays(1)), endDate, DateComparisonType.DateOnly) ? endDate.Subtract(startDate).Days + 1 : previousOutputDate.GetValueOrDefault(lastEventDate.GetValueOrDefault().AddDays(1)).Subtract(startDate).Days)
                    - (DateHelper.IsLessThan(productionEntryDate, startDate, DateComparisonType.DateOnly) ? 0 : productionEntryDate.Value.Subtract(startDate).Days);

                if (!cullingDate.HasValue && (lastKind == BreedingEventKind.Ultrasonography)
                    && ((lastNature == BreedingEventNature.UltrasonographyPositive)
                        || ((lastNature == BreedingEventNature.UltrasonographyDoubtful) && (dateToDay.Subtract(coveringDate.Value).Days >= numberOfDaysToSowConsideredPregnantMin))))
                {
                    // Pregnant days of a last female still pregnant at the end, computed as in the
                    // loop.
                    var pregnancyStartDate = PODateHelper.Max(new[] { productionEntryDate.GetValueOrDefault(), coveringDate.GetValueOrDefault(), weaningDate.GetValueOrDefault(), startDate });
                    var pregnancyEndDate = PODateHelper.Min(new[] { previousOutputDate.GetValueOrDefault(DateTime.MaxValue), lastEventDate.GetValueOrDefault(), endDate });
                    if (DateHelper.IsLessThanOrEqualTo(pregnancyStartDate, pregnancyEndDate, DateComparisonType.DateOnly))
                    {
                        c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPregnancyNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].DaysPregnancyNumber, 0)
                            + pregnancyEndDate.Subtract(pregnancyStartDate).Days
                            + (DateHelper.IsGreaterThan(PODateHelper.Min(previousOutputDate.GetValueOrDefault(DateTime.MaxValue), lastEventDate.GetValueOrDefault()), endDate, DateComparisonType.DateOnly) ? 1 : 0);
                    }
                }
            }

            // Durée de lactation de la derniere parité
            if ((previousSex == Sex.Female) && weaningInUP && (weaningParity == lastParity) && PODateHelper.Between(weaningDate.Value, startDate, endDate))
            {
                // Lactation of the last parity, which no later event closes.
                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationNumber, 0) + 1;
                c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[c_UPResultNumber].LactationDurationSum, 0) + weaningDate.Value.Subtract(PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;
                if (useParityMax)
                {
                    c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationNumber = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationNumber, 0) + 1;
                    c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationSum = PONumericHelper.Nvl(c_PeriodResultSemiElaboratedCriterionList[majorParity].LactationDurationSum, 0) + weaningDate.Value.Subtract(PODateHelper.Max(new[] { farrowingDate.GetValueOrDefault(), abortionDate.GetValueOrDefault() })).Days;
                }
            }

            // Lines come in unit order, and each unit's block starts with its XX line. An empty
            // event list gives an empty result.
            return c_PeriodResultSemiElaboratedCriterionList;
        }
    }
}
