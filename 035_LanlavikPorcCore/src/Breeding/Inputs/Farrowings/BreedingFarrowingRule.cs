/*
 * Validates a sow's farrowing entry against her presences, her event history and the unit's limit,
 * input and average preferences, collecting errors and warnings in a BusinessResult. Check is the
 * entry point. It runs date and history checks in sequence, each guarded so that the first failure
 * stops the rest. It then finds, recalculates or generates the fertilizing covering, and finally
 * merges the count, weight and mortality checks. Along the way it changes its arguments: computed
 * coverings are removed from or added to sow.Events, covering dates and batch ids are rewritten,
 * and the farrowing's parity, adopted or dead counts may be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Classe <see cref="BreedingFarrowingRule"/>.
    /// </summary>
    public static class BreedingFarrowingRule
    {
        /// <summary>
        /// Contrôle la saisie d'une mise bas
        /// </summary>
        /// <param name="farrowing">Mise bas</param>
        /// <param name="sow">Truie</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="preferenceInput">Préférence de saisie</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="preferenceAverage">Préférence de moyennes par défaut</param>
        /// <param name="batchSchedules">Planning des bandes</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>Résultat métier</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Faux positif. Le paramètre Sow est bien testé")]
        public static Data.BusinessResult Check(BreedingFarrowing farrowing, FarrowingSow sow, Guid productionUnitId,
                                                PreferenceInputProductionUnit preferenceInput,
                                                PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverage,
                                                Dictionary<Guid, BatchSchedule> batchSchedules = null, bool checkWarning = true)
        {
            // Errors accumulate in this result. Nearly every later block is guarded by IsSuccess,
            // so the first failing check suppresses the checks after it, up to the final count and
            // weight checks.
            Data.BusinessResult businessResult = new Data.BusinessResult();
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            if (preferenceAverage == null)
            {
                throw new ArgumentNullException("preferenceAverage");
            }
            // A missing farrowing date or sow id makes IsSuccess false. Every later use of sow or
            // farrowing.FarrowingDate.Value sits behind an IsSuccess guard, so those steps are
            // skipped and only the mandatory errors are returned.
            businessResult.Merge(CheckMandatoryValues(farrowing, preferenceInput));
            BreederRangePresence presence = null;
            if (businessResult.IsSuccess)
            {
                // The sow is only required once the mandatory values are present. When they are
                // missing, the method returns without ever touching it.
                if (sow == null)
                {
                    throw new ArgumentNullException("sow");
                }
                // presence is the sow's presence on this production unit, as chosen by
                // BreederRule.GetPresence. It is kept because the parity calculation further down
                // reads its EntryParity.
                presence = BreederRule.GetPresence(productionUnitId, sow.Presences);
                // When a presence is found, only an entry date strictly after the farrowing date
                // is an error, so a same-day entry passes. When none is found, nothing is reported
                // here and the open-presence test further down decides.
                if (presence != null)
                {
                    // la prise en compte de l'entrée du sevrage n'est plus nécessaire car la date de naissance des porcelets est mandatory désormais
                    if (Lanlavik.DateHelper.IsGreaterThan(presence.EntryDate, farrowing.FarrowingDate))
                    {
                        businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.BreederNotPresent, "Core.Breeding.Inputs.Farrowings.Errors.BreederNotPresentProductionUnit", sow.RegisterNo);
                    }
                }
            }
            if (businessResult.IsSuccess)
            {
                // A sow cannot have two farrowings on the same date: any other Farrowing event
                // with an equal date fails. The farrowing's own Id is excluded so that saving an
                // edit without moving the date does not collide with itself.
                if (sow.Events.Exists(item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id) &&
                                              item.Kind == BreedingEventKind.Farrowing &&
                                              Lanlavik.DateHelper.IsEqualTo(item.EventDate, farrowing.FarrowingDate)))
                {
                    businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingAtSameDate, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingAtSameDate");
                }
            }
            BreedingEvent lastEvent;
            if (businessResult.IsSuccess)
            {
                // The latest event by date, excluding this farrowing, gives the lower bound for
                // the farrowing date. Whether that bound is strict depends on the event's kind.
                lastEvent = GetLastEvent(farrowing, sow);
                if (lastEvent != null)
                {
                    // After a covering the farrowing must be strictly later, so a covering and a
                    // farrowing on the same day are rejected. Whether the gap is long enough is
                    // checked later by the covering-farrowing interval limits.
                    if (lastEvent.Kind == BreedingEventKind.Covering)
                    {
                        if (Lanlavik.DateHelper.IsLessThanOrEqualTo(farrowing.FarrowingDate.Value, lastEvent.EventDate.Value))
                        {
                            businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateBeforeCovering");
                        }
                    }
                    else if (lastEvent.Kind == BreedingEventKind.Weaning && lastEvent.Nature == BreedingEventNature.AdoptiveWeaning)
                    {
                        // After an adoptive weaning the farrowing may share its date; only a
                        // strictly earlier farrowing date is an error.
                        if (Lanlavik.DateHelper.IsLessThan(farrowing.FarrowingDate.Value, lastEvent.EventDate.Value))
                        {
                            businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateBeforeAdoptiveWeaning");
                        }
                    }
                    else if (lastEvent.Kind != BreedingEventKind.Covering)
                    {
                        // Any other kind of last event gets the same non-strict rule. The event's
                        // kind is passed as a resource string so the message names the blocking
                        // event.
                        if (Lanlavik.DateHelper.IsLessThan(farrowing.FarrowingDate.Value, lastEvent.EventDate.Value))
                        {
                            businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateBeforeLastEvent",
                                                     Data.EnumHelper.GetResourceString(lastEvent.Kind));
                        }
                    }
                }
            }
            if (businessResult.IsSuccess)
            {
                if (farrowing.FarrowingDate.HasValue)
                {
                    // When TattooingsMortalityMinDate is set, the farrowing may fall on that date
                    // but not after it. For example, a value three days after the farrowing
                    // passes, while one a day before fails and is shown in the message.
                    if (farrowing.TattooingsMortalityMinDate.HasValue)
                    {
                        if (Lanlavik.DateHelper.IsGreaterThan(farrowing.FarrowingDate.Value, farrowing.TattooingsMortalityMinDate.Value))
                        {
                            businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateBeforeTattoingMortalityMinDate", farrowing.TattooingsMortalityMinDate.Value);
                        }
                    }
                }
            }
            // CanAddFarrowing sees the sow's events without this farrowing, so editing one does
            // not count it as the last event. It also gets the open presence on the production
            // unit. When no presence matches, it returns false and this error is raised.
            if (businessResult.IsSuccess && !CanAddFarrowing(sow.Events.Where(item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id)).ToList(), sow.Presences.FirstOrDefault(item =>
                                                                                                                                                                      Lanlavik.GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId) && !item.OutputDate.HasValue)))
            {
                businessResult.AddError(() => farrowing.SowId, BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing1", sow.RegisterNo);
            }
            if (businessResult.IsSuccess)
            {
                // On cherche d'abord la saillie fécondante de la mise-bas. Si elle a été calculée (non réelle), on
                // la supprime des événements de la truie
                BreedingEvent fertilizedCovering = GetFertilizeCovering(farrowing, sow);
                // A covering with IsReal false was computed, for example by the creation step
                // further down, rather than entered. It is removed from sow.Events, which changes
                // the caller's list, and the search is repeated. What remains is a real covering
                // or null, so a fresh estimate can be made.
                if (fertilizedCovering != null && !fertilizedCovering.IsReal)
                {
                    sow.Events.Remove(fertilizedCovering);
                    fertilizedCovering = GetFertilizeCovering(farrowing, sow);
                }
                // This is read after the removal above so that a dropped computed covering cannot
                // become the reference event for the parity calculation.
                BreedingEvent previousEventLastParity = GetPreviousEventLastParity(farrowing, sow);

                // Le calcul de la saillie et la mise à jour de sa lotId ne doit se faire que si on continue (contrôle sur la date par exemple)
                if (businessResult.IsSuccess && preferenceInput.IsCoveringDateRecalculateFromFarrowingDate && fertilizedCovering != null)
                {
                    // La préférence 552 est à oui
                    DateTime newCoveringDate = RecalculateFertilizedCoveringDate(farrowing, sow, preferenceAverage, preferenceLimit);
                    // RecalculateFertilizedCoveringDate returns the covering's existing date
                    // whenever the estimate breaks one of its interval or presence rules. An equal
                    // date therefore means nothing changes; otherwise the covering's date is
                    // overwritten in place.
                    if (!Lanlavik.DateHelper.IsEqualTo(newCoveringDate, fertilizedCovering.EventDate.Value))
                    {
                        fertilizedCovering.EventDate = newCoveringDate;
                        // The batch is reassigned only when the covering belongs to another
                        // production unit, already has a batch, and that unit's schedule was
                        // supplied. Otherwise only the date moves and the batch id is kept.
                        if (!Lanlavik.GuidHelper.IsEqual(fertilizedCovering.ProductionUnitId, productionUnitId) 
                            && !Lanlavik.GuidHelper.IsNullOrEmpty(fertilizedCovering.BatchId) && batchSchedules != null 
                            && batchSchedules.ContainsKey(fertilizedCovering.ProductionUnitId))
                        {
                            // Cas de sortie SAAS : la saillie est dans une autre UP, donc il faut aussi recalculer sa bande
                            List<Batch> batches = batchSchedules[fertilizedCovering.ProductionUnitId].Batches;
                            // If the covering's batch is not in the supplied schedule, batch is
                            // null and the batch id is left as it was.
                            Batch batch = batches.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, fertilizedCovering.BatchId));
                            Guid? newBatchId = null;
                            // Nothing is reassigned while the new date still lies within the
                            // current batch's allowed covering window, with both bounds inclusive.
                            if (batch != null && (Lanlavik.DateHelper.IsLessThan(newCoveringDate, batch.CoveringAllowedDateMin) ||
                                                  Lanlavik.DateHelper.IsGreaterThan(newCoveringDate, batch.CoveringAllowedDateMax)))
                            {
                                // La bande initiale ne contient pas la saillie : on recherche d'abord une bande pour laquelle la saillie respecte la date
                                // Attendue de saillie, si pas on cherche une bande ou les dates min-max de saillie la comprennent
                                batch = batches.FirstOrDefault(item => Lanlavik.DateHelper.IsGreaterThan(newCoveringDate, item.CoveringExpectedDateMin) && Lanlavik.DateHelper.IsLessThanOrEqualTo(newCoveringDate, item.CoveringExpectedDateMax));
                                // The expected window is tried before the wider allowed window,
                                // and both searches exclude the minimum and include the maximum.
                                // For example, with expected dates 10 to 14 and allowed dates 8 to
                                // 18, a date of 14 matches the expected window, while 16 and 10
                                // match only the allowed one.
                                if (batch != null)
                                {
                                    newBatchId = batch.Id;
                                }
                                else
                                {
                                    batch = batches.FirstOrDefault(item => Lanlavik.DateHelper.IsGreaterThan(newCoveringDate, item.CoveringAllowedDateMin) && Lanlavik.DateHelper.IsLessThanOrEqualTo(newCoveringDate, item.CoveringAllowedDateMax));
                                    if (batch != null)
                                    {
                                        newBatchId = batch.Id;
                                    }
                                }
                                // When neither window fits any batch, newBatchId stays null and
                                // the covering is left without a batch.
                                fertilizedCovering.BatchId = newBatchId;

                                // SAAS : Mise à jour de la bande des événements de la nouvelle UP liés à la saillie, entre la saillie et la mise-bas
                                List<BreedingEvent> othersCovering = sow.Events.Where(item => item.Kind == BreedingEventKind.Service 
                                                                                           && Lanlavik.GuidHelper.IsEqual(item.ProductionUnitId, fertilizedCovering.ProductionUnitId)
                                                                                           && item.Parity == farrowing.Parity 
                                                                                           && Lanlavik.DateHelper.IsGreaterThan(item.EventDate, fertilizedCovering.EventDate)
                                                                                           && Lanlavik.DateHelper.IsLessThanOrEqualTo(item.EventDate, farrowing.FarrowingDate)).ToList();
                                if (othersCovering.IsNotNullOrEmpty())
                                {
                                    foreach (BreedingEvent otherCovering in othersCovering)
                                    {
                                        otherCovering.BatchId = newBatchId;
                                    }
                                }
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // USR 523 : les dates d'événement sont obligatoires donc il faut les renseigner pour les contrôles suivants
                    // Attention pour la suite, la date de mise bas est supposée valide (le test a été supprimé pour les US 523) à partir de cette ligne
                    if (fertilizedCovering == null
                        || farrowing.FarrowingDate.Value.Subtract(fertilizedCovering.EventDate.Value).Days > preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(0))
                    {
                        // Pas de saillie fécondante ou saillie fécondante distante de plus de xx jours de la mise-bas
                        // => Calcul automatique d'une saillie + interrogation de la truie
                        DateTime coveringDate = Lanlavik.Porc.Core.Breeding.SowRule.CalculateCoveringDate(farrowing.FarrowingDate.Value, preferenceAverage.CoveringFarrowingAverageValue.GetValueOrDefault());
                        int parity;
                        // The latest covering on or before the farrowing date feeds the parity
                        // calculation, which compares its date with
                        // CoveringAbortionNewParityIntervalMin.
                        BreedingEvent lastCovering = GetPreviousCovering(farrowing, sow);
                        // Without an earlier event, the parity is derived from the presence's
                        // entry parity alone. Otherwise the kind, nature, date and parity of the
                        // last event at the highest parity are passed as well.
                        if (previousEventLastParity == null)
                        {
                            parity = Lanlavik.Porc.Core.Breeding.SowRule.CalculateNewParity(presence.EntryParity, null, null, null, null,
                                                                                          BreedingEventKind.Covering, lastCovering == null ? (DateTime?)null : lastCovering.EventDate, preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(0));
                        }
                        else
                        {
                            parity = Lanlavik.Porc.Core.Breeding.SowRule.CalculateNewParity(presence.EntryParity, new BreedingEventKind?(previousEventLastParity.Kind), previousEventLastParity.Nature,
                                                                                          previousEventLastParity.EventDate, previousEventLastParity.Parity,
                                                                                          BreedingEventKind.Covering,
                                                                                          lastCovering == null ? (DateTime?)null : lastCovering.EventDate,
                                                                                          preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(0));
                        }

                        // Only the outcome of CheckCoveringDate is used. Its individual errors are
                        // dropped and replaced by the single CantCreateCovering error in the else
                        // branch.
                        if (CheckCoveringDate(coveringDate, parity, farrowing, sow, preferenceLimit).IsSuccess)
                        {
                            bool createCovering = true;
                            // Contrôle : la truie n'est pas hors cycle avec ajout de l'événement de saillie
                            List<BreedingEvent> events = sow.Events.Where(item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id)).ToList();
                            PhysiologicalHerdResult physiologicalHerd = SowRule.GetPhysiologicalHerd(events, farrowing.FarrowingDate.Value);

                            // When the sow is Fertile and her last event is not a Service with
                            // ConfirmedNegativeUltraSonography, a unit that enters coverings by
                            // hand must have the user force the creation. Outside that case, a
                            // covering is generated only when covering events are not input.
                            if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Fertile && (previousEventLastParity == null || previousEventLastParity.Kind != BreedingEventKind.Service || previousEventLastParity.Nature != BreedingEventNature.ConfirmedNegativeUltraSonography))
                            {
                                // ForceCoveringCreation lets the user accept the computed
                                // covering. Without it, an error is raised on the farrowing date
                                // and nothing is created.
                                if (preferenceInput.IsInputCoveringEvent && !farrowing.ForceCoveringCreation)
                                {
                                    businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.CannotCreateCoveringWithoutForced,
                                                          "Core.Breeding.Inputs.Farrowings.Errors.NoFertilizedCovering");
                                    createCovering = false;
                                }
                            }
                            else
                            {
                                // No error is raised here either way. When covering input is
                                // enabled, nothing is created and fertilizedCovering keeps its
                                // earlier value, which may be null or the distant real covering.
                                createCovering = !preferenceInput.IsInputCoveringEvent;
                            }

                            if (createCovering)
                            {
                                // The farrowing takes the computed parity, which
                                // CheckFarrowingDate and GetPreviousFarrowing (parity minus one)
                                // then use.
                                farrowing.Parity = parity;
                                // IsReal false marks this covering as computed. A later call to
                                // Check removes it before searching again, and CheckFarrowingDate
                                // skips the covering-farrowing interval for it. It is created
                                // without a batch and without a production unit id.
                                fertilizedCovering = new BreedingEvent
                                {
                                    Id = Guid.NewGuid(),
                                    BreederId = farrowing.SowId,
                                    EventDate = coveringDate,
                                    Kind = BreedingEventKind.Covering,
                                    Nature = BreedingEventNature.FertilizedCovering,
                                    Parity = parity,
                                    BatchId = null,
                                    IsReal = false
                                };

                                // Ajout de la saillie suite au recalcul
                                sow.Events.Add(fertilizedCovering);
                                // The list is re-sorted by date after the append because
                                // RecalculateFertilizedCoveringDate reads neighbours by list
                                // position. The property now holds a new list instance.
                                sow.Events = sow.Events.OrderBy(item => item.EventDate).ToList();
                            }
                        }
                        else
                        {
                            businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.CannotCreateCovering, "Core.Breeding.Inputs.Farrowings.Errors.CantCreateCovering");
                        }
                    }
                    // Age, covering-farrowing and farrowing-farrowing violations are attached to
                    // FarrowingDate. When no covering exists at this point, the whole check is
                    // skipped, including the age test.
                    if (farrowing.FarrowingDate.HasValue && fertilizedCovering != null)
                    {
                        // The previous farrowing is matched by parity, namely the one at
                        // farrowing.Parity - 1, not by being the latest before this date.
                        BreedingEvent previousFarrowing = GetPreviousFarrowing(farrowing, sow);

                        businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.FarrowingDate, CheckFarrowingDate(farrowing.FarrowingDate.Value, farrowing.Parity, sow.BirthDate, fertilizedCovering, previousFarrowing == null ? (DateTime?)null : previousFarrowing.EventDate, preferenceLimit, true, preferenceInput.IsInputCoveringEvent, checkWarning)));
                    }

                    // CheckNumbers may rewrite AdoptedNumber or DeadNumber to close a negative
                    // balance. Because it runs first, the mortality check below sees the adjusted
                    // adopted count.
                    businessResult.Merge(CheckNumbers(farrowing, preferenceInput, preferenceLimit, checkWarning));
                    businessResult.Merge(CheckWeights(farrowing, preferenceLimit, checkWarning));

                    // Mortality values are checked against the farrowing date and the liveborn,
                    // adopted and removed counts, under the unit's adopted/removed/dead input
                    // mode. The last two arguments are passed as null here.
                    businessResult.Merge(PigletMortalityValueRule.CheckPigletMortalityValuesAtFarrowing(farrowing.PigletMortalityValues, preferenceLimit, preferenceInput.AdoptedRemovedDeadInputMode, farrowing.FarrowingDate.Value, farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, null, null));
                }
            }
            // The steps from the farrowing-date check onward all merge into the result, so several
            // of their errors and warnings can be returned together, unlike the earlier
            // stop-at-first-error steps.
            return businessResult;
        }

        /// <summary>
        /// Contrôle le poids des porcelets
        /// </summary>
        /// <param name="farrowing">Mise bas</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>Résultat métier</returns>
        private static Data.BusinessResult CheckWeights(BreedingFarrowing farrowing, PreferenceLimit preferenceLimit, bool checkWarning = true)
        {
            Data.BusinessResult businessResult = new Data.BusinessResult();
            // Weights are checked only when a total weight was entered. The average is total
            // weight over liveborn count (18 kg over 12 piglets gives 1.5), and 0 when there are
            // no liveborns.
            if (farrowing.LivebornTotalWeight.HasValue)
            {
                decimal averageWeight = GetLivebornAverageWeight(farrowing.LivebornNumber, farrowing.LivebornTotalWeight.Value);
                // An unset maximum reads as decimal.MaxValue, which no average exceeds. The error
                // and its .Value access therefore only happen when the limit is set.
                if (averageWeight > preferenceLimit.LivebornWeightMax.GetValueOrDefault(decimal.MaxValue))
                {
                    businessResult.AddError(() => farrowing.LivebornTotalWeight, BusinessErrorKindsCore.Farrowing.LivebornAverageWeightMax, "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMax", preferenceLimit.LivebornWeightMax.Value);
                }
                // A weight entered for zero liveborns is inconsistent. The average is then 0, so
                // the maximum test above cannot catch it.
                if (farrowing.LivebornNumber == 0 && farrowing.LivebornTotalWeight != 0)
                {
                    businessResult.AddError(() => farrowing.LivebornTotalWeight, BusinessErrorKindsCore.Farrowing.LivebornTotalWeightInvalid, "Core.Breeding.Inputs.Farrowings.Errors.LivebornTotalWeightInvalid");
                }
                // Warnings are only considered when no error was raised and the caller asked for
                // them. An unset minimum reads as decimal.MinValue and never triggers.
                if (businessResult.IsSuccess && checkWarning)
                {
                    if (averageWeight > preferenceLimit.LivebornWeightMaxWarning.GetValueOrDefault(decimal.MaxValue))
                    {
                        businessResult.AddWarning(() => farrowing.LivebornTotalWeight, BusinessErrorKindsCore.Farrowing.LivebornAverageWeightMaxWarning, "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMaxWarning", preferenceLimit.LivebornWeightMaxWarning.Value);
                    }
                }
                if (businessResult.IsSuccess && checkWarning)
                {
                    if (averageWeight < preferenceLimit.LivebornWeightMinWarning.GetValueOrDefault(decimal.MinValue))
                    {
                        businessResult.AddWarning(() => farrowing.LivebornTotalWeight, BusinessErrorKindsCore.Farrowing.LivebornAverageWeightMinWarning, "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMinWarning", preferenceLimit.LivebornWeightMinWarning.Value);
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle les compteurs des porcelets
        /// </summary>
        /// <param name="farrowing">Mise bas</param>
        /// <param name="preferenceInput">Préférence de saisie</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>Résultat métier</returns>
        private static Data.BusinessResult CheckNumbers(BreedingFarrowing farrowing, PreferenceInputProductionUnit preferenceInput, PreferenceLimit preferenceLimit, bool checkWarning = true)
        {
            Data.BusinessResult businessResult = new Data.BusinessResult();
            // exitCheckNumbers chains the consistency blocks: once one fails, the following blocks
            // up to the balance are skipped. The kept, dead, liveborn, stillborn, adopted, removed
            // and mortality checks at the end always run.
            bool exitCheckNumbers = false;
            // Le nombre total de nés doit être renseigné
            if (!exitCheckNumbers)
            {
                // The litter counts as empty when either total is zero: total born plus mummified,
                // or liveborn plus stillborn plus mummified. The error is placed on
                // TotalBornNumber or LivebornNumber depending on which of them the unit enters.
                if ((farrowing.TotalBornNumber + farrowing.MummifiedNumber.GetValueOrDefault(0)) == 0
                    || (farrowing.LivebornNumber + farrowing.StillbornNumber + farrowing.MummifiedNumber.GetValueOrDefault(0)) == 0)
                {
                    exitCheckNumbers = true;
                    if (preferenceInput.IsInputTotalBorn)
                    {
                        businessResult.AddError(() => farrowing.TotalBornNumber, BusinessErrorKindsCore.Farrowing.TotalBornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.TotalBornNumberAndMummifiedNumberEqualZero");
                    }
                    else
                    {
                        businessResult.AddError(() => farrowing.LivebornNumber, BusinessErrorKindsCore.Farrowing.LivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.StillbornNumberAndLivebornNumberAndMummifiedNumberEqualZero");
                    }
                }
            }

            // Le nombre total de nés + les momifiés doit être inférieur au nombre maximal
            if (!exitCheckNumbers)
            {
                // TotalBornAndMummifiedNumberMax is nullable, so when it is unset both lifted
                // comparisons are false and no error is raised. With a maximum of 25, 24 total
                // born plus 2 mummified gives 26 and fails.
                if ((farrowing.TotalBornNumber + farrowing.MummifiedNumber.GetValueOrDefault(0) > preferenceLimit.TotalBornAndMummifiedNumberMax)
                     || (farrowing.LivebornNumber + farrowing.StillbornNumber + farrowing.MummifiedNumber.GetValueOrDefault(0) > preferenceLimit.TotalBornAndMummifiedNumberMax))
                {
                    exitCheckNumbers = true;
                    if (preferenceInput.IsInputTotalBorn)
                    {
                        // These errors are not tied to a property. The message receives the limit,
                        // each count and their sum.
                        businessResult.AddError(BusinessErrorKindsCore.Farrowing.TotalBornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.TotalBornNumberAndMummifiedNumberMax",
                                                preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(), farrowing.TotalBornNumber,
                                                farrowing.MummifiedNumber.GetValueOrDefault(0), (farrowing.TotalBornNumber + farrowing.MummifiedNumber.GetValueOrDefault(0)));
                    }
                    else
                    {
                        businessResult.AddError(BusinessErrorKindsCore.Farrowing.LivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.StillbornNumberAndLivebornNumberAndMummifiedNumberMax",
                                                preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(), farrowing.LivebornNumber, farrowing.StillbornNumber,
                                                farrowing.MummifiedNumber.GetValueOrDefault(0), (farrowing.LivebornNumber + farrowing.StillbornNumber + farrowing.MummifiedNumber.GetValueOrDefault(0)));
                    }
                }
            }

            // All three tests in this block run even after one fails, so several of their errors
            // can be reported together. The flag then skips the later blocks.
            if (!exitCheckNumbers)
            {
                // Le nombre de nés vivant doit être saisi
                if (preferenceInput.IsInputTotalBorn && farrowing.TotalBornNumber < farrowing.LivebornNumber)
                {
                    exitCheckNumbers = true;
                    businessResult.AddError(() => farrowing.TotalBornNumber, BusinessErrorKindsCore.Farrowing.TotalBornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.TotalBornNumberLowerThanLivebornNumber");
                }

                if (farrowing.MaleLivebornNumber.HasValue)
                {
                    if (farrowing.MaleLivebornNumber.Value > farrowing.LivebornNumber)
                    {
                        exitCheckNumbers = true;
                        businessResult.AddError(() => farrowing.MaleLivebornNumber, BusinessErrorKindsCore.Farrowing.MaleLivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.MaleLivebornNumberUpperThanLivebornNumber");
                    }
                }

                if (farrowing.FemaleLivebornNumber.HasValue)
                {
                    if (farrowing.FemaleLivebornNumber.Value > farrowing.LivebornNumber)
                    {
                        exitCheckNumbers = true;
                        businessResult.AddError(() => farrowing.FemaleLivebornNumber, BusinessErrorKindsCore.Farrowing.FemaleLivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FemaleLivebornNumberUpperThanLivebornNumber");
                    }
                }
            }

            // Le nombre de nés vivant doit être supérieur à la somme des anneaux
            if (!exitCheckNumbers && farrowing.LivebornNumber < farrowing.MalesTattooingNumber + farrowing.FemalesTattooingNumber)
            {
                // Male plus female tattooing counts may not exceed the liveborns. For example, 10
                // liveborns with 6 male and 5 female tattooings fails.
                exitCheckNumbers = true;
                businessResult.AddError(() => farrowing.LivebornNumber, BusinessErrorKindsCore.Farrowing.LivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.LivebornNumberLowerThanTattooingNumber");
            }

            if (!exitCheckNumbers)
            {
                // Each sex count, when entered, must be at least the tattooings recorded for that
                // sex.
                if (farrowing.MaleLivebornNumber.HasValue)
                {
                    if (farrowing.MaleLivebornNumber.Value < farrowing.MalesTattooingNumber)
                    {
                        exitCheckNumbers = true;
                        businessResult.AddError(() => farrowing.MaleLivebornNumber, BusinessErrorKindsCore.Farrowing.MaleLivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.MaleLivebornNumberLowerThanMaleTattooingNumber");
                    }
                }

                if (farrowing.FemaleLivebornNumber.HasValue)
                {
                    if (farrowing.FemaleLivebornNumber.Value < farrowing.FemalesTattooingNumber)
                    {
                        exitCheckNumbers = true;
                        businessResult.AddError(() => farrowing.FemaleLivebornNumber, BusinessErrorKindsCore.Farrowing.FemaleLivebornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FemaleLivebornNumberLowerThanFemaleTattooingNumber");
                    }
                }
            }

            // Balance des nés vivants
            if (!exitCheckNumbers)
            {
                // Partial weaning is passed as 0 at farrowing. For 10 liveborn, 0 adopted, 2
                // removed and 9 dead, the balance is 10 + 0 - 2 - 9 = -1.
                int balance = CalculateBalance(farrowing.LivebornNumber, farrowing.DeadNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, 0);
                if (balance < 0)
                {
                    // A negative balance can be closed by recomputing the count the unit derives.
                    // In Adopted mode, AdoptedNumber becomes removed + dead - liveborn: 2 + 9 - 10
                    // = 1 in the example, bringing the balance to 0.
                    if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Adopted)
                    {
                        farrowing.AdoptedNumber = farrowing.RemovedNumber + farrowing.DeadNumber - farrowing.LivebornNumber;
                    }
                    else if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Dead && farrowing.DeadNumber >= Math.Abs(balance))
                    {
                        // In Dead mode, DeadNumber becomes liveborn + adopted - removed (8 in the
                        // example), but only when the entered dead count covers the deficit.
                        // Otherwise, and in any other mode, the balance error is raised with all
                        // the counts and the balance in the message.
                        farrowing.DeadNumber = farrowing.LivebornNumber + farrowing.AdoptedNumber - farrowing.RemovedNumber;
                    }
                    else
                    {
                        exitCheckNumbers = true;
                        businessResult.AddError(BusinessErrorKindsCore.Farrowing.IncorrectBalanceWithoutPartialWeaning, "Core.Breeding.Inputs.Farrowings.Errors.IncorrectBalanceWithoutPartialWeaning", farrowing.LivebornNumber,
                                                farrowing.AdoptedNumber, farrowing.RemovedNumber, farrowing.DeadNumber, balance);
                    }
                }
            }

            // Le nombre à garder doit être inférieur à la somme du nombre né vivant + le nombre adopté
            if (farrowing.KeptNumber.HasValue)
            {
                // The kept-number check runs only when a kept number was entered, and its
                // violations are re-attached to the KeptNumber property.
                businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.KeptNumber, CheckKeptNumber(farrowing.KeptNumber.Value, farrowing.LivebornNumber, farrowing.AdoptedNumber, preferenceLimit)));
            }

            // From here on, each count is checked against its own limit whatever happened above.
            // Limit errors can therefore appear alongside a consistency error.
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.DeadNumber, CheckDeadNumber(farrowing.DeadNumber, preferenceLimit)));
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.LivebornNumber, CheckLivebornNumber(farrowing.LivebornNumber, preferenceLimit, checkWarning)));
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.StillbornNumber, CheckStillbornNumber(farrowing.StillbornNumber, preferenceInput, preferenceLimit, checkWarning)));
            // Stillborn tattooings are bounded by the stillborn count, the same way liveborn
            // tattooings are bounded above.
            if (farrowing.StillbornNumber < farrowing.StillbornsTattooingNumber)
            {
                businessResult.AddError(() => farrowing.StillbornNumber, BusinessErrorKindsCore.Farrowing.StillbornNumberInvalid, "Core.Breeding.Inputs.Farrowings.Errors.StillbornNumberLowerThanStillbornTattooingNumber");
            }
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.AdoptedNumber, CheckAdoptedNumber(farrowing.AdoptedNumber, preferenceLimit)));
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.RemovedNumber, CheckRemovedNumber(farrowing.RemovedNumber, preferenceLimit)));

            // The dead number must agree with the detailed piglet mortality values, as compared by
            // PigletMortalityValueRule. Any violation is attached to DeadNumber.
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowing.DeadNumber, PigletMortalityValueRule.CheckPigletMortalityValuesTotalDeadNumber(farrowing.PigletMortalityValues, farrowing.DeadNumber)));

            return businessResult;
        }

        /// <summary>
        /// Récupère la saillie fécondante de la mise-bas si elle existe.
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <returns>Evénement saillie de la mise-bas si existant</returns>
        public static BreedingEvent GetFertilizeCovering(BreedingFarrowing farrowing, FarrowingSow sow)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BreedingEvent fertilizedCovering = null;
            PhysiologicalHerdResult physiologicalHerd = null;
            // The herd state is computed without this farrowing: at the farrowing date when there
            // is one, otherwise through SowRule's overload without a date.
            if (farrowing.FarrowingDate.HasValue)
            {
                physiologicalHerd = SowRule.GetPhysiologicalHerd(sow.Events.Where(item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id)).ToList(), farrowing.FarrowingDate.Value);
            }
            else
            {
                physiologicalHerd = SowRule.GetPhysiologicalHerd(sow.Events.Where(item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id)).ToList());
            }

            // In the Series state, the reference event itself is returned as the fertilizing
            // covering.
            if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Series)
            {
                fertilizedCovering = physiologicalHerd.ReferenceEvent;
            }
            else if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Fertile && physiologicalHerd.ReferenceEvent != null && physiologicalHerd.ReferenceEvent.Kind == BreedingEventKind.Service
                     && physiologicalHerd.ReferenceEvent.Nature == BreedingEventNature.ConfirmedNegativeUltraSonography)
            {
                // When the sow is Fertile and the reference is a Service with a confirmed negative
                // ultrasound, the latest covering strictly before that ultrasound is returned. Any
                // other state yields null.
                fertilizedCovering = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(
                    item => item.Kind == BreedingEventKind.Covering &&
                            Lanlavik.DateHelper.IsLessThan(item.EventDate, physiologicalHerd.ReferenceEvent.EventDate));
            }
            return fertilizedCovering;
        }

        /// <summary>
        /// Récupère l'avant dernier événement mise bas antérieur à la date de la mise-bas saisie ou en cours de modification
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <returns>Avant dernier événement mise bas</returns>
        public static BreedingEvent GetPreviousFarrowing(BreedingFarrowing farrowing, FarrowingSow sow)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            // The match is by parity: a Farrowing whose parity is one less than this farrowing's.
            // The date ordering only decides between several farrowings at that parity, with the
            // latest winning.
            return sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Farrowing && item.Parity == farrowing.Parity - 1);
        }

        /// <summary>
        /// Récupère l'événement antérieur à la date de la mise-bas saisie ou en cours de modification
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <returns>Evénement antérieur à la date de la mise bas</returns>
        public static BreedingEvent GetPreviousEvent(BreedingFarrowing farrowing, FarrowingSow sow)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BreedingEvent lastEvent = null;
            if (farrowing.FarrowingDate.HasValue)
            {
                // An event counts as earlier when it is strictly before the farrowing date, or on
                // the same date with a Kind that sorts before Farrowing in the enum. The
                // farrowing's own Id is excluded, and the result is null when the farrowing has no
                // date.
                lastEvent = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(
                    item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id) &&
                            (Lanlavik.DateHelper.IsLessThan(item.EventDate, farrowing.FarrowingDate.Value) ||
                             (Lanlavik.DateHelper.IsEqualTo(item.EventDate, farrowing.FarrowingDate.Value) && item.Kind < BreedingEventKind.Farrowing)));
            }
            return lastEvent;
        }

        /// <summary>
        /// Récupère l'avant dernier événement saillie antérieur à la date de la mise-bas saisie ou en cours de modification
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <returns>Evénement saillie</returns>
        public static BreedingEvent GetPreviousCovering(BreedingFarrowing farrowing, FarrowingSow sow)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BreedingEvent previousCovering = null;
            if (farrowing.FarrowingDate.HasValue)
            {
                // Same-date events are kept only if their Kind sorts below Farrowing. Among the
                // remaining events, the latest Covering is returned, or null when the farrowing
                // has no date.
                previousCovering = sow.Events.Where(
                    item => Lanlavik.DateHelper.IsLessThan(item.EventDate, farrowing.FarrowingDate
                                                         ) || (Lanlavik.DateHelper.IsEqualTo(item.EventDate, farrowing.FarrowingDate) && item.Kind < BreedingEventKind.Farrowing))
                                        .OrderByDescending(item => item.EventDate).FirstOrDefault(
                                            item => item.Kind == BreedingEventKind.Covering);
            }
            return previousCovering;
        }

        /// <summary>
        /// Récupère le dernier événement, à la dernière parité, antérieur à la date de la mise-bas saisie ou en cours de modification
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <returns>Dernier événement à la dernière parité</returns>
        public static BreedingEvent GetPreviousEventLastParity(BreedingFarrowing farrowing, FarrowingSow sow)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BreedingEvent lastEvent = null;
            if (farrowing.FarrowingDate.HasValue)
            {
                // Ordering by parity first means the result comes from the highest parity among
                // qualifying events, even when a lower-parity event is more recent. The date only
                // orders events within that parity.
                lastEvent = sow.Events.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).FirstOrDefault(
                    item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id) &&
                            (Lanlavik.DateHelper.IsLessThan(item.EventDate, farrowing.FarrowingDate.Value) ||
                             (Lanlavik.DateHelper.IsEqualTo(item.EventDate, farrowing.FarrowingDate.Value) && item.Kind < BreedingEventKind.Farrowing)));

            }
            return lastEvent;
        }

        /// <summary>
        /// Méthode permetant de calculer la nouvelle date de saillie
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <param name="preferenceAverage">Préférence de moyennes par défaut</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <returns>Nouvelle date de saillie</returns>
        private static DateTime RecalculateFertilizedCoveringDate(BreedingFarrowing farrowing, FarrowingSow sow, PreferenceAverageValue preferenceAverage, PreferenceLimit preferenceLimit)
        {
            // The method starts from an estimate based on the farrowing date and the average
            // interval. It falls back to the covering's current date unless every rule below
            // accepts the estimate.
            DateTime estimatedCoveringDate = SowRule.CalculateCoveringDate(farrowing.FarrowingDate.Value, preferenceAverage.CoveringFarrowingAverageValue.GetValueOrDefault());
            BreedingEvent fertilizedCovering = GetFertilizeCovering(farrowing, sow);
            bool isIntervalOk = false;
            BreedingEvent previousEvt = null;
            if (fertilizedCovering != null)
            {
                // USR 320 : recherche des événements à la date de la saillie
                int idx = sow.Events.IndexOf(fertilizedCovering);
                BreedingEvent nextEvt = null;
                if (idx > 0)
                {
                    previousEvt = sow.Events[idx - 1];
                }
                if (idx < sow.Events.Count - 1)
                {
                    nextEvt = sow.Events[idx + 1];
                }

                // Contrôle de l'interval antérieur
                if (previousEvt == null || (previousEvt.Kind == BreedingEventKind.Covering && Lanlavik.DateHelper.IsLessThan(previousEvt.EventDate.Value, estimatedCoveringDate))
                    || (previousEvt.Kind != BreedingEventKind.Covering && Lanlavik.DateHelper.IsLessThanOrEqualTo(previousEvt.EventDate.Value, estimatedCoveringDate)))
                {
                    // Contrôle de l'interval postérieur
                    isIntervalOk = nextEvt == null || Lanlavik.DateHelper.IsLessThan(estimatedCoveringDate, nextEvt.EventDate.Value);
                }

                // For a covering recorded before farm entry, the estimate must stay strictly
                // before the sow's farm entry date given by BreederRule.GetFarmEntryDate.
                if (fertilizedCovering.Nature == BreedingEventNature.CoveringBeforeEntry)
                {
                    // Contrôle de la présence truie à la saillie
                    if (Lanlavik.DateHelper.IsGreaterThanOrEqualTo(estimatedCoveringDate, Lanlavik.Porc.Core.Breeding.BreederRule.GetFarmEntryDate(sow.Presences)))
                    {
                        isIntervalOk = false;
                    }
                }
                else
                {
                    // For any other covering, the estimate must fall in the same presence as the
                    // current covering date. A presence covers dates from its entry (inclusive) to
                    // its output (exclusive), or is open-ended without an output. Both lookups
                    // return items from the same list, so comparing references tells whether it is
                    // the same presence, and two nulls compare equal.
                    BreederRangePresence fertCoveringPresence = sow.Presences.FirstOrDefault(item => Lanlavik.DateHelper.IsLessThanOrEqualTo(item.EntryDate, fertilizedCovering.EventDate)
                                                                                                      && Lanlavik.DateHelper.IsGreaterThan(item.OutputDate.GetValueOrDefault(DateTime.MaxValue), fertilizedCovering.EventDate));
                    BreederRangePresence estimatedCoveringPresence = sow.Presences.FirstOrDefault(item => Lanlavik.DateHelper.IsLessThanOrEqualTo(item.EntryDate, estimatedCoveringDate)
                                                                                                          && Lanlavik.DateHelper.IsGreaterThan(item.OutputDate.GetValueOrDefault(DateTime.MaxValue), estimatedCoveringDate));
                    if (fertCoveringPresence != estimatedCoveringPresence)
                    {
                        isIntervalOk = false;
                    }
                }
            }

            // Si l'interval antérieur et postérieur sont corrects
            if (isIntervalOk)
            {
                // This is the previous covering of the same parity, strictly before the current
                // covering date. With none, the between-coverings test passes. Otherwise the
                // estimate must lie between previous + BetweenTwoCoveringsIntervalMin and previous
                // + BetweenTwoCoveringsIntervalMax days inclusive. With 18 and 25, a previous
                // covering on day 0 accepts an estimate on day 20 and rejects day 30.
                BreedingEvent previousCovering = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Covering
                                                                                                                              && Lanlavik.DateHelper.IsLessThan(item.EventDate, fertilizedCovering.EventDate)
                                                                                                                              && item.Parity == fertilizedCovering.Parity);

                // USR 319 : intervalle entre deux saillies fécondantes
                if (previousCovering == null || Lanlavik.DateHelper.IsLessThanOrEqualTo(previousCovering.EventDate.Value.AddDays(preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault(0)), estimatedCoveringDate)
                    && Lanlavik.DateHelper.IsGreaterThanOrEqualTo(previousCovering.EventDate.Value.AddDays(preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault(0)), estimatedCoveringDate))
                {
                    // Intervalle entre deux événements
                    isIntervalOk = previousEvt == null || Lanlavik.DateHelper.IsGreaterThan(previousEvt.EventDate.Value.AddDays(preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault(0)), estimatedCoveringDate);
                    // The estimate must also be strictly before previous neighbour +
                    // EventCoveringIntervalMax days. When the birth date is known, it must pass
                    // the age check for a covering at the farrowing's parity.
                    isIntervalOk = isIntervalOk && (sow.BirthDate == null || SowRule.CheckAgeAtEvent(sow.BirthDate.Value, farrowing.Parity, estimatedCoveringDate, BreedingEventKind.Covering, preferenceLimit).IsSuccess);
                }
                else
                {
                    isIntervalOk = false;
                }
            }
            // Returning the old date when any rule fails lets Check detect "no change" by
            // comparing it with the covering's current date.
            return isIntervalOk ? estimatedCoveringDate : fertilizedCovering.EventDate.Value;
        }

        /// <summary>
        /// Contrôle la cohérence entre la date d'une mise-bas et son événement de saillie à la première parité (parité 2 non incluse)
        /// </summary>
        /// <param name="farrowingDate">Date de la mise-bas</param>
        /// <param name="parity">Parité de la mise-bas</param>
        /// <param name="birthDate">Date de naissance de la truie</param>
        /// <param name="fertilizedCovering">Ecénement de saillie de la mise-bas</param>
        /// <param name="previousFarrowingDate">Date de mise-bas précédente</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="checkCoveringInterval">True: le contrôle d'intervalle Saillie-MB doit être fait, sinon non</param>
        /// <param name="isInputCovering">True: la preférénce de saisie du paramètre 75 est à Oui, sinon non</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>RésultatMétier</returns>
        public static Data.BusinessResult CheckFarrowingDate(DateTime farrowingDate, int parity, DateTime? birthDate, 
                                                             BreedingEvent fertilizedCovering, DateTime? previousFarrowingDate, 
                                                             PreferenceLimit preferenceLimit, bool checkCoveringInterval, 
                                                             bool isInputCovering, bool checkWarning = true)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();

            // Age de la truie à la mise-bas en dehors de la première parité return
            if (birthDate.HasValue)
            {
                // Age is checked against the farrowing's parity whenever a birth date is known,
                // whether or not a covering is given.
                businessResult.Merge(SowRule.CheckAgeAtEvent(birthDate.Value, parity, farrowingDate, BreedingEventKind.Farrowing, preferenceLimit));
            }

            // Vérification du préférence de saisie "101" et que l'on doit contrôler l'intervalle
            if (fertilizedCovering != null && fertilizedCovering.IsReal && checkCoveringInterval)
            {
                // Only a real covering is compared with the farrowing date, and only when
                // checkCoveringInterval is set. A computed covering was itself derived from the
                // farrowing date.
                businessResult.Merge(CheckIntervalCoveringFarrowing(fertilizedCovering.EventDate.Value, farrowingDate, preferenceLimit, isInputCovering, checkWarning));
            }

            // Without a previous farrowing date, no farrowing-farrowing interval is checked.
            if (previousFarrowingDate.HasValue)
            {
                businessResult.Merge(CheckIntervalFarrowingFarrowing(farrowingDate, previousFarrowingDate.Value, preferenceLimit, checkWarning));
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle l'intervalle entre date d'une saillie fécondante et d'une mise-bas
        /// </summary>
        /// <param name="coveringDate">Date de la saillie</param>
        /// <param name="farrowingDate">Date de la mise-bas associée</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="isInputCovering">True: la preférénce de saisie du paramètre 75 est à Oui, sinon non</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>Résultat métier</returns>
        private static Data.BusinessResult CheckIntervalCoveringFarrowing(DateTime coveringDate, DateTime farrowingDate, PreferenceLimit preferenceLimit, bool isInputCovering, bool checkWarning)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();
            // The interval is counted in whole days, with TimeSpan.Days truncating any fraction. A
            // covering on day 0 and a farrowing 115 days later gives 115.
            int intervalCoveringFarrowing = farrowingDate.Subtract(coveringDate).Days;
            if (preferenceLimit.CoveringFarrowingIntervalMin.HasValue)
            {
                if (intervalCoveringFarrowing < preferenceLimit.CoveringFarrowingIntervalMin.Value)
                {
                    businessResult.AddError(BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMin, "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMin", preferenceLimit.CoveringFarrowingIntervalMin.Value);
                }
            }
            // The minimum interval is always enforced as an error. The maximum is enforced only
            // when coverings are input.
            if (isInputCovering)
            {
                if (preferenceLimit.CoveringFarrowingIntervalMax.HasValue)
                {
                    if (intervalCoveringFarrowing > preferenceLimit.CoveringFarrowingIntervalMax.Value)
                    {
                        businessResult.AddError(BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMax, "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMax", preferenceLimit.CoveringFarrowingIntervalMax.Value);
                    }
                }
            }

            // Warning bounds are only tested when no error was raised and warnings are requested.
            // Unset warning bounds are skipped.
            if (businessResult.IsSuccess)
            {
                if (checkWarning)
                {
                    if (preferenceLimit.CoveringFarrowingIntervalMinWarning.HasValue)
                    {
                        if (intervalCoveringFarrowing < preferenceLimit.CoveringFarrowingIntervalMinWarning.Value)
                        {
                            businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMinWarning, "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMinWarning", preferenceLimit.CoveringFarrowingIntervalMinWarning.Value);
                        }
                    }
                }

                if (checkWarning)
                {
                    if (preferenceLimit.CoveringFarrowingIntervalMaxWarning.HasValue)
                    {
                        if (intervalCoveringFarrowing > preferenceLimit.CoveringFarrowingIntervalMaxWarning.Value)
                        {
                            businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMaxWarning, "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMaxWarning", preferenceLimit.CoveringFarrowingIntervalMaxWarning.Value);
                        }
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle la date de saillie
        /// </summary>
        /// <param name="coveringDate">Date saillie</param>
        /// <param name="coveringParity">Parité de la saillie</param>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <returns>Résultat métier</returns>
        private static Data.BusinessResult CheckCoveringDate(DateTime coveringDate, int coveringParity, BreedingFarrowing farrowing, FarrowingSow sow, PreferenceLimit preferenceLimit)
        {
            Data.BusinessResult businessResult = new Data.BusinessResult();
            // The sow must be present at the covering date according to BreederRule.GetPresence.
            // Unlike the steps in Check, errors here accumulate without stopping the later tests.
            if (BreederRule.GetPresence(coveringDate, sow.Presences) == null)
            {
                businessResult.AddError(BusinessErrorKindsCore.BreederNotPresent, "Core.Breeding.Errors.BreederNotPresent", coveringDate);
            }
            // The last event other than weanings and this farrowing must not be after the covering
            // date. A weaning dated after the covering is ignored by this test.
            BreedingEvent lastEvent = GetLastEvent(farrowing, sow, new List<BreedingEventKind> { BreedingEventKind.Weaning });
            {
                if (lastEvent != null && Lanlavik.DateHelper.IsLessThan(coveringDate, lastEvent.EventDate))
                {
                    businessResult.AddError(BusinessErrorKindsCore.BreedingEventAfterExist, "Core.Breeding.Errors.BreedingEventAfterExist");
                }
            }
            // This counts coverings already recorded at this parity, before the new one exists,
            // and passes the count to BreedingCoveringRule.CheckCoveringParityMax.
            int coveringCount = sow.Events.Count(item => item.Parity == coveringParity && item.Kind == BreedingEventKind.Covering);
            businessResult.Merge(BreedingCoveringRule.CheckCoveringParityMax(coveringCount, preferenceLimit));

            // The interval to the previous covering of the same parity is checked only when such a
            // covering exists strictly before the covering date.
            BreedingEvent previousCovering = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Covering && item.Parity == coveringParity && Lanlavik.DateHelper.IsLessThan(item.EventDate, coveringDate));
            if (previousCovering != null)
            {
                businessResult.Merge(BreedingCoveringRule.CheckIntervalMinMaxCovering(coveringDate, coveringParity, previousCovering.EventDate, previousCovering.Parity, preferenceLimit));
            }

            if (sow.BirthDate.HasValue)
            {
                businessResult.Merge(SowRule.CheckAgeAtEvent(sow.BirthDate.Value, coveringParity, coveringDate, BreedingEventKind.Covering, preferenceLimit));
            }

            // The last event, now including weanings, bounds the gap to the covering through
            // CheckIntervalMaxEvtCovering.
            lastEvent = GetLastEvent(farrowing, sow);
            if (lastEvent != null)
            {
                businessResult.Merge(BreedingCoveringRule.CheckIntervalMaxEvtCovering(coveringDate, lastEvent.EventDate, preferenceLimit));
            }

            // An unset CyclesMaxNumber is passed to CheckParityMax as 0.
            businessResult.Merge(SowRule.CheckParityMax(coveringParity, preferenceLimit.CyclesMaxNumber.GetValueOrDefault(0)));

            return businessResult;
        }

        /// <summary>
        /// Contrôle l'intervalle entre deux mises-bas
        /// </summary>
        /// <param name="farrowingDate">Date de la mise-bas</param>
        /// <param name="previousFarrowingDate">Date de la mise-bas précédente</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckIntervalFarrowingFarrowing(DateTime farrowingDate, DateTime previousFarrowingDate, PreferenceLimit preferenceLimit, bool checkWarning = true)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();

            // This counts whole days between the two farrowings. Too short a gap gives an error,
            // while too long a gap only gives a warning, and only when checkWarning is set.
            int intervalFarrowingFarrowing = farrowingDate.Subtract(previousFarrowingDate).Days;
            if (preferenceLimit.BetweenTwoFarrowingsIntervalMin.HasValue)
            {
                if (intervalFarrowingFarrowing < preferenceLimit.BetweenTwoFarrowingsIntervalMin.Value)
                {
                    businessResult.AddError(BusinessErrorKindsCore.Farrowing.IntervalFarrowingFarrowingMin, "Core.Breeding.Inputs.Farrowings.Errors.IntervalFarrowingFarrowingMin", preferenceLimit.BetweenTwoFarrowingsIntervalMin.Value);
                }
            }

            if (checkWarning)
            {
                if (preferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.HasValue)
                {
                    if (intervalFarrowingFarrowing > preferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.Value)
                    {
                        businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.IntervalFarrowingFarrowingMaxWarning, "Core.Breeding.Inputs.Farrowings.Errors.IntervalFarrowingFarrowingMaxWarning", preferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.Value);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle le nombre de nés gardés
        /// </summary>
        /// <param name="keptNumber">Nombre de nés à garder</param>
        /// <param name="liveBornNumber">Nombre de nés vivant</param>
        /// <param name="adoptedNumber">Nombre de nés adoptés</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckKeptNumber(int keptNumber, int? liveBornNumber, int? adoptedNumber, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();
            // The kept number is bounded by the same total-born-and-mummified maximum used for the
            // whole litter, when that maximum is set.
            if (preferenceLimit.TotalBornAndMummifiedNumberMax.HasValue)
            {
                if (keptNumber > preferenceLimit.TotalBornAndMummifiedNumberMax.Value)
                {
                    businessResult.AddError(BusinessErrorKindsCore.Farrowing.KeptNumberTotalBornAndMummifiedMax, "Core.Breeding.Inputs.Farrowings.Errors.KeptNumberTotalBornAndMummifiedMax", preferenceLimit.TotalBornAndMummifiedNumberMax.Value);
                }
            }

            // Missing liveborn or adopted counts read as 0. For example, 12 liveborn and 2 adopted
            // allow up to 14 kept, and with both missing any positive kept number fails.
            if (keptNumber > liveBornNumber.GetValueOrDefault(0) + adoptedNumber.GetValueOrDefault(0))
            {
                businessResult.AddError(BusinessErrorKindsCore.Farrowing.KeptNumberIsUpperThanLivebornAndAdopted, "Core.Breeding.Inputs.Farrowings.Errors.KeptNumberIsUpperThanLivebornAndAdopted");
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle le nombre de mort-nés
        /// </summary>
        /// <param name="deadNumber">Nombre de mort-nés</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckDeadNumber(int deadNumber, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();
            if (preferenceLimit.TotalBornAndMummifiedNumberMax.HasValue)
            {
                if (deadNumber > preferenceLimit.TotalBornAndMummifiedNumberMax.Value)
                {
                    businessResult.AddError(BusinessErrorKindsCore.Farrowing.DeadNumberTotalBornAndMummifiedMax, "Core.Breeding.Inputs.Farrowings.Errors.DeadNumberTotalBornAndMummifiedMax", preferenceLimit.TotalBornAndMummifiedNumberMax.Value);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle le nombre de nés vivants
        /// </summary>
        /// <param name="liveBornNumber">Nombre de nés vivants</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckLivebornNumber(int liveBornNumber, PreferenceLimit preferenceLimit, bool checkWarning = true)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();
            // The liveborn count only has a warning bound, so with checkWarning false this always
            // succeeds.
            if (checkWarning)
            {
                if (preferenceLimit.LivebornNumberMaxWarning.HasValue)
                {
                    if (liveBornNumber > preferenceLimit.LivebornNumberMaxWarning.Value)
                    {
                        businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.LivebornNumberMax, "Core.Breeding.Inputs.Farrowings.Errors.LivebornNumberMax", preferenceLimit.LivebornNumberMaxWarning.Value);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Contrôle le nombre de mort-nés
        /// </summary>
        /// <param name="stillBornNumber">Nombre de mort-nés</param>
        /// <param name="preferenceInput">Préférence de saisie</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <param name="checkWarning">True: on effectue le controle des warnings, false: aucun controle sur les warnings</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckStillbornNumber(int stillBornNumber, PreferenceInputProductionUnit preferenceInput, PreferenceLimit preferenceLimit, bool checkWarning = true)
        {
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();
            // The stillborn warning applies only when the unit enters stillborns and warnings are
            // requested.
            if (checkWarning && preferenceInput.IsInputStillborn)
            {
                if (preferenceLimit.StillbornNumberMaxWarning.HasValue)
                {
                    if (stillBornNumber > preferenceLimit.StillbornNumberMaxWarning.Value)
                    {
                        businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.StillbornNumberMax, "Core.Breeding.Inputs.Farrowings.Errors.StillbornNumberMax", preferenceLimit.StillbornNumberMaxWarning.Value);
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle le nombre de nés adoptés
        /// </summary>
        /// <param name="adoptedNumber">Nombre de nés adoptés</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckAdoptedNumber(int adoptedNumber, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            Data.BusinessResult businessResult = new Data.BusinessResult();
            // Adopted and removed counts share AdoptedOrRemovedNumberMax, and an unset limit means
            // no check.
            if (preferenceLimit.AdoptedOrRemovedNumberMax.HasValue)
            {
                if (adoptedNumber > preferenceLimit.AdoptedOrRemovedNumberMax.Value)
                {
                    businessResult.AddError(BusinessErrorKindsCore.Farrowing.AdoptedNumberMax, "Core.Breeding.Inputs.Farrowings.Errors.AdoptedNumberMax",
                                            preferenceLimit.AdoptedOrRemovedNumberMax.Value);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle le nombre de nés retirés
        /// </summary>
        /// <param name="removedNumber">Nombre de nés retirés</param>
        /// <param name="preferenceLimit">Préférence de limites</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckRemovedNumber(int removedNumber, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            
            Data.BusinessResult businessResult = new Data.BusinessResult();
            // This is the same shared limit as the adopted count; an unset limit means no check.
            if (preferenceLimit.AdoptedOrRemovedNumberMax.HasValue)
            {
                if (removedNumber > preferenceLimit.AdoptedOrRemovedNumberMax.Value)
                {
                    businessResult.AddError(BusinessErrorKindsCore.Farrowing.RemovedNumberMax, "Core.Breeding.Inputs.Farrowings.Errors.RemovedNumberMax",
                                            preferenceLimit.AdoptedOrRemovedNumberMax.Value);
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle la cohérence d'une truie
        /// </summary>
        /// <param name="sow">Truie</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckSow(FarrowingSow sow)
        {
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            Data.BusinessResult businessResult = new Data.BusinessResult();

            // The herd state is computed over all of the sow's events. A Fertile state whose
            // reference is a negative-ultrasound Service yields a warning carrying the ultrasound
            // date, not an error. This is the case GetFertilizeCovering handles by searching
            // before that ultrasound.
            PhysiologicalHerdResult physiologicalHerd = SowRule.GetPhysiologicalHerd(sow.Events);

            if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Fertile && physiologicalHerd.ReferenceEvent != null
                   && physiologicalHerd.ReferenceEvent.Kind == BreedingEventKind.Service && physiologicalHerd.ReferenceEvent.Nature == BreedingEventNature.ConfirmedNegativeUltraSonography)
            {
                businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.NegativeUltrasonography, "Core.Breeding.Inputs.Farrowings.Errors.NegativeUltrasonography", physiologicalHerd.ReferenceEvent.EventDate.Value);
            }
            return businessResult;
        }

        /// <summary>
        /// Contrôle les saisies obligatoires
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="preferenceInput">Préférence de saisie</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckMandatoryValues(BreedingFarrowing farrowing, PreferenceInputProductionUnit preferenceInput)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();
            // Both tests run, so a missing date and a missing sow are reported together.
            if (!farrowing.FarrowingDate.HasValue)
            {
                businessResult.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateMandatory, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateMandatory");
            }
            if (Lanlavik.GuidHelper.IsNullOrEmpty(farrowing.SowId))
            {
                businessResult.AddError(() => farrowing.SowId, BusinessErrorKindsCore.Farrowing.RegisterNoMandatory, "Core.Breeding.Inputs.Farrowings.Errors.RegisterNoMandatory");
            }

            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de calculer le poids moyen vif
        /// </summary>
        /// <param name="liveBornNumber">Nombre de nés vivants</param>
        /// <param name="liveBornTotalWeight">Poids total de vifs</param>
        /// <returns>Poids moyen vif</returns>
        public static decimal GetLivebornAverageWeight(int liveBornNumber, decimal liveBornTotalWeight)
        {
            // A zero liveborn count yields 0 instead of dividing by zero. For example, 18 kg over
            // 12 liveborns gives 1.5.
            return liveBornNumber == 0 ? decimal.Zero : liveBornTotalWeight / liveBornNumber;
        }

        /// <summary>
        /// Méthode de calcul du solde de nés vivants
        /// </summary>
        /// <param name="liveBornNumber">Nombre de nés vivants</param>
        /// <param name="deadNumber">Nombre de mort-nés</param>
        /// <param name="adoptedNumber">Nombre de nés adoptés</param>
        /// <param name="removedNumber">Nombre de nés retirés</param>
        /// <param name="partialWeanedNumber">Nombre de nés partiellement sevrés</param>
        /// <returns>Solde de nés vivants</returns>
        public static int CalculateBalance(int liveBornNumber, int deadNumber, int adoptedNumber, int removedNumber, int partialWeanedNumber)
        {
            // Each count enters once with its sign. For example, 10 liveborn + 1 adopted - 2
            // removed - 1 dead - 0 weaned gives 8.
            return liveBornNumber + adoptedNumber - removedNumber - deadNumber - partialWeanedNumber;
        }

        /// <summary>
        /// Contrôle que l'on peut ajouter une mise-bas
        /// </summary>
        /// <param name="events">Evénements de la truie</param>
        /// <param name="presence">Présence de la truie</param>
        /// <returns>Vrai si on peut y ajouter une mise-bas</returns>
        public static bool CanAddFarrowing(List<BreedingEvent> events, BreederRangePresence presence)
        {
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }

            BreedingEvent lastEvent = GetLastEventLastParity(events);
            // Only an open presence, one with no output date, allows a farrowing; a null presence
            // returns false.
            if (presence != null && !presence.OutputDate.HasValue)
            {
                // The last event at the highest parity must be an abortion, covering, service,
                // heat, or a total or adoptive weaning, or there must be no event at all. Any
                // other last event, such as a farrowing, blocks the addition.
                return lastEvent == null || lastEvent.Kind == BreedingEventKind.Abortion
                       || lastEvent.Kind == BreedingEventKind.Covering || lastEvent.Kind == BreedingEventKind.Service
                       || lastEvent.Kind == BreedingEventKind.Heat
                       || (lastEvent.Kind == BreedingEventKind.Weaning && 
                       (lastEvent.Nature == BreedingEventNature.TotalWeaning
                       || lastEvent.Nature == BreedingEventNature.AdoptiveWeaning));
            }
            return false;
        }

        /// <summary>
        /// Contrôle que l'on peut supprimer une mise-bas
        /// </summary>
        /// <param name="farrowing">Mise-bas à contrôler</param>
        /// <returns>Vrai si on peut supprimer la mise-bas</returns>
        public static bool CanDeleteFarrowing(BreedingFarrowing farrowing)
        {
            // A farrowing can be deleted only when it is not null and has neither ExistChild nor
            // ExistBreederTattooing set.
            return farrowing != null && !farrowing.ExistChild && !farrowing.ExistBreederTattooing;
        }

        /// <summary>
        /// Récupère le dernier evenement à la dernière parité
        /// </summary>
        /// <param name="events">Evénements</param>
        /// <returns>Dernier événement à la dernière parité</returns>
        public static BreedingEvent GetLastEventLastParity(List<BreedingEvent> events)
        {
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }
            // All three keys sort descending, so when parity and date tie, the event with the
            // higher Kind value wins. The result is null for an empty list.
            return events.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).ThenByDescending(item => item.Kind).FirstOrDefault();
        }

        /// <summary>
        /// Méthode pour récupérer le dernier événement de la truie
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="sow">Truie</param>
        /// <returns>Dernier événement de la truie, hors mise-bas</returns>
        public static BreedingEvent GetLastEvent(BreedingFarrowing farrowing, FarrowingSow sow)
        {
            // An empty exclusion list makes this the latest event of any kind, other than the
            // farrowing itself.
            return GetLastEvent(farrowing, sow, new List<BreedingEventKind>());
        }

        /// <summary>
        /// Récupère le dernier événement de la truie qui n'est pas dans la liste de type d'événement indiquée
        /// </summary>
        /// <param name="farrowing">Evénement</param>
        /// <param name="sow">Truie</param>
        /// <param name="excludeEventKinds">Type d'événements à exclure</param>
        /// <returns>Dernier événement</returns>
        private static BreedingEvent GetLastEvent(BreedingFarrowing farrowing, FarrowingSow sow, List<BreedingEventKind> excludeEventKinds)
        {
            // This returns the latest event by date, skipping the farrowing's own Id and the
            // excluded kinds, or null when nothing remains.
            return sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(
                item => !Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id) && !excludeEventKinds.Contains(item.Kind));
        }

        /// <summary>
        /// Méthode pour vérifier l'intervalle du poids moyen vif par défaut
        /// </summary>
        /// <param name="weight">Poids moyen vif par défaut</param>
        /// <param name="preferenceLimit">Préférence de limite</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckDefaultValueWeight(decimal? weight, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            Data.BusinessResult businessResult = new Data.BusinessResult();
            // null est accepté dans notre cas
            if (weight.HasValue)
            {
                // An unset maximum means a default weight can never be an error.
                if (preferenceLimit.LivebornWeightMax.HasValue)
                {
                    if (weight.Value > preferenceLimit.LivebornWeightMax.Value)
                    {
                        businessResult.AddError(BusinessErrorKindsCore.Farrowing.LivebornAverageWeightMax, "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMax", preferenceLimit.LivebornWeightMax.Value);
                    }
                }
                if (businessResult.IsSuccess)
                {
                    // At most one warning is added: the minimum warning is tested first, and the
                    // maximum warning only when the minimum is unset or not breached. These
                    // warnings do not depend on a checkWarning flag.
                    if (preferenceLimit.LivebornWeightMinWarning.HasValue && weight.Value < preferenceLimit.LivebornWeightMinWarning.Value)
                    {
                        businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.LivebornAverageWeightMinWarning, "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMinWarning", preferenceLimit.LivebornWeightMinWarning.Value);
                    }
                    else if (preferenceLimit.LivebornWeightMaxWarning.HasValue)
                    {
                        if (weight.Value > preferenceLimit.LivebornWeightMaxWarning.Value)
                        {
                            businessResult.AddWarning(BusinessErrorKindsCore.Farrowing.LivebornAverageWeightMaxWarning, "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMaxWarning", preferenceLimit.LivebornWeightMaxWarning.Value);
                        }
                    }
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode permettant de vérifier les données par défaut de la mise-bas
        /// </summary>
        /// <param name="entity">Données par défaut de saisie de la mise-bas</param>
        /// <param name="preferenceLimit">Préférence de limite</param>
        /// <returns>Résultat métier</returns>
        public static Data.BusinessResult CheckDefaultValueBreedingFarrowing(DefaultValueBreedingFarrowing entity, PreferenceLimit preferenceLimit)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            Data.BusinessResult businessResult = new Data.BusinessResult();
            Data.BusinessResult businessResultAux = new Data.BusinessResult();

            // Weight violations are re-attached to the LivebornAverageWeight property of the
            // default values.
            businessResultAux = CheckDefaultValueWeight(entity.LivebornAverageWeight, preferenceLimit);
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entity.LivebornAverageWeight, businessResultAux));

            return businessResult;
        }

        /// <summary>
        /// Initialisation des compteurs de porcelets si nécessaire
        /// </summary>
        /// <param name="farrowing">Mise-bas</param>
        /// <param name="preferenceInput">Préférence de saisie</param>
        public static void InitializeFarrowingNumbers(BreedingFarrowing farrowing, PreferenceInputProductionUnit preferenceInput)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }

            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }

            // Tous les compteurs qui ne sont pas présents dans la saisie sont initialisés à une valeur par défaut (0 le plus souvent)
            farrowing.TotalBornNumber = 0;
            // The base counters are reset unconditionally, so calling this on a farrowing that
            // already has counts clears them.
            farrowing.LivebornNumber = 0;
            farrowing.StillbornNumber = 0;
            farrowing.AdoptedNumber = 0;
            farrowing.RemovedNumber = 0;
            farrowing.DeadNumber = 0;
            // Optional counters are left untouched, possibly null, unless the unit enters them.
            if (preferenceInput.IsInputMummified)
            {
                farrowing.MummifiedNumber = 0;
            }
            if (preferenceInput.IsInputKept)
            {
                farrowing.KeptNumber = 0;
            }
            // If either sex is entered, both the male and female liveborn counts start at 0.
            if (preferenceInput.IsInputMaleLiveborn || preferenceInput.IsInputFemaleLiveborn)
            {
                farrowing.MaleLivebornNumber = 0;
                farrowing.FemaleLivebornNumber = 0;
            }
        }
    }
}
