/*
 * Works out, for the mobile sync, the running breeding statistics of each animal from its list of
 * breeding events, and copies the final state onto the matching livestock.
 * CalculateBreedingEventsStatistics walks the events in list order, which its comment says is
 * already sorted by animal and date. It keeps per-animal state such as last covering, farrowing,
 * weaning and pregnancy end, counters and stage flags, and stamps that state onto every event.
 * Events recorded in another production unit are held in a buffer and only reach the result in the
 * stillbirth case. UpdateBreedingEventsStatistics then shifts the statistics by one place, so each
 * event carries the values its predecessor in the list had.
 */
#define CODE_ANALYSIS

namespace Lanlavik.Porc.Core.Mobility
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service de synchronisation avec les terminaux mobile
    /// </summary>
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Calcul des statistiques pour l'historique des événements d'élevage
        /// </summary>
        /// <param name="livestocks">les animaux</param>
        /// <param name="breedingEvents">les événements d'élevages</param>
        /// <param name="breedingEventRules">les règles correspondant aux événements d'élevages</param>
        /// <param name="preferenceLimit">les préférences avancées d'élevage</param>
        /// <param name="mobileBreedingCoverings">les saillies associées aux événements</param>
        /// <param name="mobileBreedingCoveringBoars">les verrats associés aux saillies</param>
        /// <param name="boars">les verrats</param>
        /// <returns>le résultat business</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "toCover", Justification = "On conserve la variable car en cas d'utilisation future, il ne sera pas nécessaire de se reposer la question de sa gestion")]
        private static BusinessResult<List<MobileBreedingEvent>> CalculateBreedingEventsStatistics(List<MobileLivestock> livestocks, List<MobileBreedingEvent> breedingEvents, List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit, List<MobileBreedingCovering> mobileBreedingCoverings, List<MobileBreedingCoveringBoar> mobileBreedingCoveringBoars, List<MobileBoar> boars)
        {
            // The capacity is only a hint: events from another production unit are buffered rather
            // than added, so the returned list can be shorter than the input.
            BusinessResult<List<MobileBreedingEvent>> result = new BusinessResult<List<MobileBreedingEvent>>();
            result.Value = new List<MobileBreedingEvent>(breedingEvents.Count);

            // Running state for the current animal; all of it is reset when the animal id changes
            // and written onto the livestock when the animal is finished.
            PhysiologicalHerd physiologicalStage = default(PhysiologicalHerd);
            Guid livestockId = Guid.Empty;
            MobileLivestock livestock = null;

            bool isLactating = false;
            bool isWeaning = false;

            // These hold the animal's state after the events seen so far; the loop copies them
            // onto each event and onto the livestock.
            DateTime? lastCoveringDate = null;
            int lastCoveringParity = 0;
            int lastCoveringNumber = 0;
            Guid? lastCoveringBatchId = null;
            Guid? lastCoveringBoarBreedId = null;
            int? lastCoveringBoarNumber = null;
            DateTime? lastFarrowingDate = null;
            int lastFarrowingParity = 0;
            Guid? lastWeaningBatchId = null;
            int lastWeaningParity = 0;
            DateTime? lastWeaningDate = null;
            DateTime? lastPregnancyEndDate = null;
            int lastPregnancyEndParity = 0;
            string lastEventKind = null;
            string lastEventNature = null;
            DateTime? lastEventDate = null;
            int lastEventParity = 0;
            int lastEventNumber = 0;
            Guid? lastEventBatchId = null;

            // otherMovementNumber counts consecutive OtherMovement events, the ByParity counters
            // number events within one parity, and eventParity is the highest parity met so far
            // for the animal.
            int otherMovementNumber = 0;
            int coveringNumberByParity = 0;
            int otherNumberByParity = 0;
            int weaningNumberByParity = 0;
            int eventParity = 0;

            // Buffer of the animal's events recorded in another production unit, kept for the
            // current highest parity only.
            List<MobileBreedingEvent> movementEvents = new List<MobileBreedingEvent>();

            // On utilise notre liste d'événement qui est déjà triée par animal et par date
            foreach (MobileBreedingEvent breedingEvent in breedingEvents)
            {
                // A different animal id marks an animal boundary; on the first event livestockId
                // is still Guid.Empty, so this also initialises the state.
                if (!GuidHelper.IsEqual(livestockId, breedingEvent.LivestockId))
                {
                    if (livestock != null)
                    {
                        // on vient de finir les contrôle de l'animal, on enregistre ses valeurs
                        livestock.PhysiologicalStage = EnumHelper.GetDataValue(physiologicalStage);
                        // The flush must happen before the reset below, otherwise the previous
                        // animal would receive cleared values.
                        livestock.LastEventKind = lastEventKind;
                        livestock.LastEventNature = lastEventNature;
                        livestock.LastEventDate = lastEventDate.Value;
                        livestock.LastEventParity = lastEventParity;
                        livestock.LastEventNumber = lastEventNumber;
                        livestock.LastEventBatchId = lastEventBatchId;

                        livestock.LastCoveringDate = lastCoveringDate;
                        livestock.LastCoveringParity = lastCoveringParity;
                        livestock.LastCoveringNumber = lastCoveringNumber;
                        livestock.LastCoveringBatchId = lastCoveringBatchId;
                        livestock.LastCoveringBoarBreedId = lastCoveringBoarBreedId;
                        livestock.LastCoveringBoarNumber = lastCoveringBoarNumber;
                        livestock.LastFarrowingDate = lastFarrowingDate;
                        livestock.LastFarrowingParity = lastFarrowingParity;
                        livestock.LastWeaningDate = lastWeaningDate;
                        livestock.LastPregnancyEndDate = lastPregnancyEndDate;
                        livestock.LastPregnancyEndParity = lastPregnancyEndParity;
                    }

                    // on réinitialise nos variables de contrôle animal
                    isLactating = false;
                    // Every per-animal variable goes back to its initial value so no covering,
                    // farrowing or counter leaks from one animal to the next.
                    otherMovementNumber = 0;
                    isWeaning = false;

                    lastCoveringDate = null;
                    lastCoveringNumber = 0;
                    lastCoveringParity = 0;
                    lastCoveringBatchId = null;
                    lastCoveringBoarBreedId = null;
                    lastCoveringBoarNumber = null;
                    lastFarrowingDate = null;
                    lastFarrowingParity = 0;
                    lastWeaningBatchId = null;
                    lastWeaningParity = 0;
                    lastWeaningDate = null;
                    lastPregnancyEndDate = null;
                    lastPregnancyEndParity = 0;
                    lastEventKind = null;
                    lastEventNature = null;
                    lastEventDate = null;
                    lastEventParity = 0;
                    lastEventNumber = 0;
                    lastEventBatchId = null;

                    weaningNumberByParity = 0;
                    coveringNumberByParity = 0;
                    otherNumberByParity = 0;
                    eventParity = 0;

                    // The buffer is emptied per animal, so later on a non-empty buffer means
                    // earlier events of this same animal were already processed.
                    movementEvents.Clear();

                    // on recupere l'animal associé à l'événement
                    livestock = livestocks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.LivestockId));
                }

                // Any event that is not an OtherMovement breaks the run, so OtherMovement,
                // OtherMovement, Weaning, OtherMovement are numbered 1, 2, then 1 again.
                if (breedingEvent.EventKind.GetValueOfEnum<BreedingEventKind>() != BreedingEventKind.OtherMovement)
                {
                    otherMovementNumber = 0;
                }

                switch (breedingEvent.EventKind.GetValueOfEnum<BreedingEventKind>())
                {
                    // A birth belongs to no batch and is always event number 1.
                    case BreedingEventKind.Birth:
                        breedingEvent.BatchId = null;
                        breedingEvent.EventNumber = 1;

                        // A stillbirth while movement events are buffered releases all of them
                        // into the result before anything else is decided.
                        if (breedingEvent.EventNature.GetValueOfEnum<BreedingEventNature>() == BreedingEventNature.BirthStillbirth && !movementEvents.IsNullOrEmpty())
                        {
                            result.Value.AddRange(movementEvents);
                            // The position is used to look at the next entry; the special handling
                            // below applies only when this birth is the last event of the animal
                            // in the list.
                            int index = breedingEvents.IndexOf(breedingEvent);
                            if (index >= breedingEvents.Count - 1 || !GuidHelper.IsEqual(breedingEvent.LivestockId, breedingEvents[index + 1].LivestockId))
                            {
                                // Only a buffer ending with an OtherMovement or a Loss triggers
                                // the merge; other endings fall through to the normal handling.
                                var lastMovementEvent = movementEvents[movementEvents.Count - 1];

                                if (lastMovementEvent.EventKind.GetValueOfEnum<BreedingEventKind>() == BreedingEventKind.OtherMovement || lastMovementEvent.EventKind.GetValueOfEnum<BreedingEventKind>() == BreedingEventKind.Loss)
                                {
                                    // on reprend les informations du dernier événement du mouvement
                                    result.Value.Add(breedingEvent);
                                    // The last buffered event takes the birth's date, and the
                                    // birth copies the statistics that event carried, so the two
                                    // share one state.
                                    lastMovementEvent.EventDate = breedingEvent.EventDate;

                                    // Only lastEventDate of the running state is updated here,
                                    // because the continue below skips the general stamping and
                                    // state updates of the loop.
                                    lastEventDate = breedingEvent.EventDate;
                                    breedingEvent.LastCoveringDate = lastMovementEvent.LastCoveringDate;
                                    breedingEvent.LastCoveringNumber = lastMovementEvent.LastCoveringNumber;
                                    breedingEvent.LastCoveringParity = lastMovementEvent.LastCoveringParity;
                                    breedingEvent.LastCoveringBatchId = lastMovementEvent.LastCoveringBatchId;
                                    breedingEvent.LastCoveringBoarBreedId = lastMovementEvent.LastCoveringBoarBreedId;
                                    breedingEvent.LastCoveringBoarNumber = lastMovementEvent.LastCoveringBoarNumber;
                                    breedingEvent.LastFarrowingDate = lastMovementEvent.LastFarrowingDate;
                                    breedingEvent.LastFarrowingParity = lastMovementEvent.LastFarrowingParity;
                                    breedingEvent.LastWeaningDate = lastMovementEvent.LastWeaningDate;
                                    breedingEvent.LastPregnancyEndDate = lastMovementEvent.LastPregnancyEndDate;
                                    breedingEvent.LastPregnancyEndParity = lastMovementEvent.LastPregnancyEndParity;
                                    breedingEvent.PhysiologicalStage = lastMovementEvent.PhysiologicalStage;
                                    breedingEvent.LastEventKind = lastMovementEvent.LastEventKind;
                                    breedingEvent.LastEventNature = lastMovementEvent.LastEventNature;
                                    breedingEvent.LastEventDate = lastMovementEvent.LastEventDate;
                                    breedingEvent.LastEventParity = lastMovementEvent.LastEventParity;
                                    breedingEvent.LastEventNumber = lastMovementEvent.LastEventNumber;
                                    breedingEvent.LastEventBatchId = lastMovementEvent.LastEventBatchId;

                                    // on met à jour les informations sur le dernier evenement dans le mouvement
                                    lastMovementEvent.LastEventKind = breedingEvent.EventKind;
                                    // The buffered event now points at the birth as its previous
                                    // event.
                                    lastMovementEvent.LastEventNature = breedingEvent.EventNature;
                                    lastMovementEvent.LastEventDate = breedingEvent.EventDate;
                                    lastMovementEvent.LastEventParity = breedingEvent.EventParity;
                                    lastMovementEvent.LastEventNumber = breedingEvent.EventNumber;
                                    lastMovementEvent.LastEventBatchId = breedingEvent.BatchId;
                                    // Skips the stage computation, the routing by production unit
                                    // and the stamping, since the birth was already added and
                                    // filled from the buffered event.
                                    continue;
                                }
                            }
                        }

                        break;
                    case BreedingEventKind.Loss:
                        // Both paths put the loss in the last covering's batch and number it with
                        // otherNumberByParity, which only a sow covering resets; only the
                        // isLactating flag differs.
                        if (breedingEvent.EventNature.GetValueOfEnum<BreedingEventNature>() == BreedingEventNature.AbortionHeat1 || breedingEvent.EventNature.GetValueOfEnum<BreedingEventNature>() == BreedingEventNature.AbortionHeat2)
                        {
                            isLactating = true;
                            breedingEvent.BatchId = lastCoveringBatchId;
                            otherNumberByParity++;
                            breedingEvent.EventNumber = otherNumberByParity;
                        }
                        else
                        {
                            isLactating = false;
                            breedingEvent.BatchId = lastCoveringBatchId;
                            otherNumberByParity++;
                            breedingEvent.EventNumber = otherNumberByParity;
                        }

                        break;
                    // An abortion ends the pregnancy, so it becomes the last pregnancy end and
                    // takes the last covering's batch.
                    case BreedingEventKind.Abortion:
                        isLactating = false;

                        // on recupere le dernier evenement de fin de gestation
                        lastPregnancyEndDate = breedingEvent.EventDate;
                        lastPregnancyEndParity = breedingEvent.EventParity;

                        breedingEvent.BatchId = lastCoveringBatchId;
                        breedingEvent.EventNumber = 1;

                        // The abortion is turned into a BreedingEvent so SowRule can work on it.
                        int index1 = breedingEvents.IndexOf(breedingEvent);
                        BreedingEvent currentEvent = new BreedingEvent();
                        currentEvent.EventDate = breedingEvent.EventDate;
                        currentEvent.Kind = breedingEvent.EventKind.GetValueOfEnum<BreedingEventKind>();
                        currentEvent.Nature = breedingEvent.EventNature.GetValueOfEnum<BreedingEventNature>();
                        currentEvent.Parity = breedingEvent.EventParity;

                        BreedingEvent previousEvent = null;
                        // previousEvent is built from the entry that follows in the list and stays
                        // null when that entry is missing or belongs to another animal.
                        if (index1 < breedingEvents.Count - 1 && GuidHelper.IsEqual(breedingEvent.LivestockId, breedingEvents[index1 + 1].LivestockId))
                        {
                            previousEvent = new BreedingEvent();
                            previousEvent.Kind = breedingEvents[index1 + 1].EventKind.GetValueOfEnum<BreedingEventKind>();
                            previousEvent.Nature = breedingEvents[index1 + 1].EventNature.GetValueOfEnum<BreedingEventNature>();
                            previousEvent.Parity = breedingEvents[index1 + 1].EventParity;
                        }

                        // When a last covering date is known, the stored nature is replaced by the
                        // one the rule derives from it and the two interval preferences. Missing
                        // preferences count as 0 through GetValueOrDefault.
                        if (lastCoveringDate.HasValue)
                        {
                            breedingEvent.EventNature = EnumHelper.GetDataValue(SowRule.GetAbortionNature(currentEvent, previousEvent, lastCoveringDate.Value, preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(), preferenceLimit.CoveringAbortionForAdoptionIntervalMin.GetValueOrDefault()));
                        }

                        break;
                    // A weaning records its date and parity both as the last farrowing and as the
                    // last pregnancy end, and keeps its own batch as lastWeaningBatchId before its
                    // batch is replaced by the covering's.
                    case BreedingEventKind.Weaning:
                        isLactating = false;

                        // l'animal vient d'etre sevre
                        isWeaning = true;

                        // on recupere le dernier evenement de mise bas
                        lastFarrowingDate = breedingEvent.EventDate;
                        lastFarrowingParity = breedingEvent.EventParity;
                        lastWeaningBatchId = breedingEvent.BatchId;

                        // on recupere les infos sur le dernier evenement de fin de gestation
                        lastPregnancyEndDate = breedingEvent.EventDate;
                        lastPregnancyEndParity = breedingEvent.EventParity;

                        // The batch id read just above is kept in lastWeaningBatchId, which later
                        // movements reuse.
                        breedingEvent.BatchId = lastCoveringBatchId;
                        breedingEvent.EventNumber = 1;

                        break;
                    // A transfer takes the batch of the last weaning and does not touch the
                    // weaning flag or date; every other movement ends the weaning period.
                    case BreedingEventKind.Movement:
                        if (breedingEvent.EventNature.GetValueOfEnum<BreedingEventNature>() == BreedingEventNature.TransferLivestock)
                        {
                            breedingEvent.BatchId = lastWeaningBatchId;
                            breedingEvent.EventNumber = 1;
                        }
                        else
                        {
                            if (breedingEvent.EventNature.GetValueOfEnum<BreedingEventNature>() == BreedingEventNature.AssociationLivestock)
                            {
                                // la numerotation des evenements est réinitialisée pour chaque parité à partir de 1
                                if (lastWeaningParity == breedingEvent.EventParity)
                                {
                                    weaningNumberByParity++;
                                }
                                else
                                {
                                    weaningNumberByParity = 1;
                                }

                                // Example: association events at parity 2, 2, then 3 get numbers
                                // 1, 2, 1. An association keeps its own batch id.
                                breedingEvent.EventNumber = weaningNumberByParity;
                                lastWeaningParity = breedingEvent.EventParity;
                            }
                            else
                            {
                                breedingEvent.BatchId = lastWeaningBatchId;
                                breedingEvent.EventNumber = 1;
                            }

                            // A non-transfer movement ends the weaning period and its date becomes
                            // the last weaning date.
                            isWeaning = false;
                            lastWeaningDate = breedingEvent.EventDate;
                        }

                        break;
                    // These events carry no batch; their number is the position in the current run
                    // of consecutive OtherMovement events.
                    case BreedingEventKind.OtherMovement:
                        isLactating = false;
                        breedingEvent.BatchId = null;
                        otherMovementNumber++;
                        breedingEvent.EventNumber = otherMovementNumber;

                        // nouvelle parité : on oublie les informations de la dernière saillie
                        if (breedingEvent.EventParity > lastCoveringParity)
                        {
                            // Example: with a last covering at parity 2, an OtherMovement at
                            // parity 3 clears the covering, while one at parity 2 keeps it.
                            lastCoveringDate = null;
                            lastCoveringParity = 0;
                            lastCoveringNumber = 0;
                            lastCoveringBatchId = null;
                            lastCoveringBoarBreedId = null;
                            lastCoveringBoarNumber = null;
                        }

                        break;
                    case BreedingEventKind.CoveringSow:
                        isLactating = true;
                        // Resetting the other counter makes the losses after this covering start
                        // again at 1.
                        otherNumberByParity = 0;

                        // une saillie dans une autre unité de production est un changement de lieu
                        if (!GuidHelper.IsEqual(breedingEvent.ProductionUnitId, livestock.ProductionUnitId))
                        {
                            breedingEvent.EventNature = EnumHelper.GetDataValue(BreedingEventNature.CoveringWithLocationChange);
                        }

                        // Example: coverings at parity 4, 4, then 5 get numbers 1, 2, 1; the
                        // previous covering parity is compared before lastCoveringParity is
                        // overwritten below.
                        if (lastCoveringParity == breedingEvent.EventParity)
                        {
                            coveringNumberByParity++;
                        }
                        else
                        {
                            coveringNumberByParity = 1;
                        }

                        breedingEvent.EventNumber = coveringNumberByParity;
                        lastCoveringDate = breedingEvent.EventDate;
                        lastCoveringParity = breedingEvent.EventParity;
                        lastCoveringNumber = breedingEvent.EventNumber;
                        // The covering's own batch becomes the batch given later to losses,
                        // abortions and weanings.
                        lastCoveringBatchId = breedingEvent.BatchId;

                        // on recupere la race du verrat : si la saillie n'en porte pas,
                        // on recherche la race commune des verrats de la saillie
                        MobileBreedingCovering coveringEvent = mobileBreedingCoverings.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id));
                        // Without a matching covering record, the boar breed and boar count keep
                        // the values of the previous covering.
                        if (coveringEvent != null)
                        {
                            lastCoveringBoarBreedId = coveringEvent.BoarBreedId;
                            // The boar count stays 0 when the covering itself carries a breed; it
                            // is only filled when the breed must be derived from the boars.
                            lastCoveringBoarNumber = 0;

                            if (lastCoveringBoarBreedId == null)
                            {
                                // recuperation de tous les verrats de l'événement de saillie
                                var coveringBoars = mobileBreedingCoveringBoars.Where(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id)).ToList();
                                // The count covers all boars linked to the covering, even those
                                // whose breed is unknown.
                                lastCoveringBoarNumber = coveringBoars.Count;
                                if (!coveringBoars.IsNullOrEmpty())
                                {
                                    // The boars have a common breed only if each one is found and
                                    // has a breed, and all breeds match: boars of breeds X and X
                                    // give X; X and Y, or X and a boar without breed, give null.
                                    Guid? commonBreedId = null;
                                    foreach (var coveringBoar in coveringBoars)
                                    {
                                        // on recupere la race du verrat grace a son Id
                                        var boarAssociatedToLivestock = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, coveringBoar.BoarId));

                                        // Si un verrat ne possède pas de race, alors on considère qu'il n'y a pas de race commune
                                        if (boarAssociatedToLivestock == null || GuidHelper.IsNullOrEmpty(boarAssociatedToLivestock.BreedId))
                                        {
                                            commonBreedId = null;
                                            break;
                                        }

                                        // Si un verrat de la liste possède une race différente que les autres, alors on considère qu'il n'y a pas de race commune
                                        if (!GuidHelper.IsNullOrEmpty(commonBreedId) && !GuidHelper.IsEqual(commonBreedId, boarAssociatedToLivestock.BreedId))
                                        {
                                            commonBreedId = null;
                                            break;
                                        }

                                        commonBreedId = boarAssociatedToLivestock.BreedId;
                                    }

                                    lastCoveringBoarBreedId = commonBreedId;
                                }
                            }
                        }

                        break;
                }

                // on calcule le stade physiologique d'un animal
                if (isWeaning)
                {
                    // The stage is recomputed after each event from the two flags, and isWeaning
                    // is checked before isLactating.
                    physiologicalStage = PhysiologicalHerd.Lactating;
                }
                else if (isLactating)
                {
                    physiologicalStage = PhysiologicalHerd.Weaning;
                }
                else
                {
                    physiologicalStage = PhysiologicalHerd.None;
                }

                // on est en train d'enregistrer les historiques associés à l'animal courant
                if (GuidHelper.IsEqual(breedingEvent.ProductionUnitId, livestock.ProductionUnitId))
                {
                    result.Value.Add(breedingEvent);
                }
                else
                {
                    // An event from another unit at a higher parity than any seen starts a new
                    // buffer, one at the same parity is appended, and one at a lower parity is
                    // dropped; births are never buffered.
                    if (breedingEvent.EventParity > eventParity)
                    {
                        movementEvents.Clear();
                        if (breedingEvent.EventKind.GetValueOfEnum<BreedingEventKind>() != BreedingEventKind.Birth)
                        {
                            movementEvents.Add(breedingEvent);
                        }
                    }
                    else if (breedingEvent.EventParity == eventParity && breedingEvent.EventKind.GetValueOfEnum<BreedingEventKind>() != BreedingEventKind.Birth)
                    {
                        movementEvents.Add(breedingEvent);
                    }
                }

                // The event receives the running state after its own processing, so a covering
                // carries its own date and number as the last covering.
                breedingEvent.LastCoveringDate = lastCoveringDate;
                breedingEvent.LastCoveringNumber = lastCoveringNumber;
                breedingEvent.LastCoveringParity = lastCoveringParity;
                breedingEvent.LastCoveringBatchId = lastCoveringBatchId;
                breedingEvent.LastCoveringBoarBreedId = lastCoveringBoarBreedId;
                breedingEvent.LastCoveringBoarNumber = lastCoveringBoarNumber;
                breedingEvent.LastFarrowingDate = lastFarrowingDate;
                breedingEvent.LastFarrowingParity = lastFarrowingParity;
                breedingEvent.LastWeaningDate = lastWeaningDate;
                breedingEvent.LastPregnancyEndDate = lastPregnancyEndDate;
                breedingEvent.LastPregnancyEndParity = lastPregnancyEndParity;
                breedingEvent.PhysiologicalStage = EnumHelper.GetDataValue(physiologicalStage);

                // on recupere les informations de l'evenement precedent
                breedingEvent.LastEventKind = lastEventKind;
                // Unlike the block above, these come from the previous event of the same animal,
                // because the running values are only updated afterwards; the first event of an
                // animal gets nulls and zeros.
                breedingEvent.LastEventNature = lastEventNature;
                breedingEvent.LastEventDate = lastEventDate;
                breedingEvent.LastEventParity = lastEventParity;
                breedingEvent.LastEventNumber = lastEventNumber;
                breedingEvent.LastEventBatchId = lastEventBatchId;

                // on stocke les informations sur l'événement courant
                livestockId = breedingEvent.LivestockId;
                lastEventKind = breedingEvent.EventKind;
                lastEventNature = breedingEvent.EventNature;
                lastEventDate = breedingEvent.EventDate;
                lastEventParity = breedingEvent.EventParity;
                lastEventNumber = breedingEvent.EventNumber;

                // A birth only sets the last batch id when none is known; since a birth has no
                // batch, this leaves null in that case and otherwise keeps the existing batch.
                if (breedingEvent.EventKind.GetValueOfEnum<BreedingEventKind>() != BreedingEventKind.Birth || GuidHelper.IsNullOrEmpty(lastEventBatchId))
                {
                    lastEventBatchId = breedingEvent.BatchId;
                }

                // eventParity only grows, so the buffer logic compares against the highest parity
                // seen so far.
                if (breedingEvent.EventParity > eventParity)
                {
                    eventParity = breedingEvent.EventParity;
                }
            }

            // à la fin de la boucle, on met à jour les stats pour le dernier animal
            MobileLivestock lastLivestock = livestocks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, livestockId));
            // The loop only flushes an animal when the next one starts, so the last animal is
            // written here; if no livestock matches its id, nothing is written.
            if (result.IsSuccess && lastLivestock != null)
            {
                lastLivestock.PhysiologicalStage = EnumHelper.GetDataValue(physiologicalStage);
                lastLivestock.LastEventKind = lastEventKind;
                lastLivestock.LastEventNature = lastEventNature;
                // The final state written on the livestock includes the last event itself, unlike
                // the LastEvent values stamped on each event.
                lastLivestock.LastEventDate = lastEventDate.Value;
                lastLivestock.LastEventParity = lastEventParity;
                lastLivestock.LastEventNumber = lastEventNumber;
                lastLivestock.LastEventBatchId = lastEventBatchId;

                lastLivestock.LastCoveringDate = lastCoveringDate;
                lastLivestock.LastCoveringParity = lastCoveringParity;
                lastLivestock.LastCoveringNumber = lastCoveringNumber;
                lastLivestock.LastCoveringBatchId = lastCoveringBatchId;
                lastLivestock.LastCoveringBoarBreedId = lastCoveringBoarBreedId;
                lastLivestock.LastCoveringBoarNumber = lastCoveringBoarNumber;
                lastLivestock.LastFarrowingDate = lastFarrowingDate;
                lastLivestock.LastFarrowingParity = lastFarrowingParity;
                lastLivestock.LastWeaningDate = lastWeaningDate;
                lastLivestock.LastPregnancyEndDate = lastPregnancyEndDate;
                lastLivestock.LastPregnancyEndParity = lastPregnancyEndParity;
            }

            return result;
        }

        /// <summary>
        /// Mise à jour des historiques des événements d'élevages
        /// </summary>
        /// <param name="breedingEvents">les événements d'élevages</param>
        private static void UpdateBreedingEventsStatistics(List<MobileBreedingEvent> breedingEvents)
        {
            // On parcourt la liste à rebours
            for (int i = breedingEvents.Count - 1; i >= 0; i--)
            {
                // Going backwards means breedingEvents[i - 1] has not been overwritten yet when it
                // is read, so each event gets its predecessor's original values: for E0, E1, E2 of
                // one animal, E2 takes E1's values, E1 takes E0's, and E0 is cleared.
                if (i > 0 && GuidHelper.IsEqual(breedingEvents[i].LivestockId, breedingEvents[i - 1].LivestockId))
                {
                    // Même animal que l'élément précédent de la liste : on reprend ses statistiques
                    breedingEvents[i].PhysiologicalStage = breedingEvents[i - 1].PhysiologicalStage;
                    breedingEvents[i].LastCoveringDate = breedingEvents[i - 1].LastCoveringDate;
                    breedingEvents[i].LastCoveringParity = breedingEvents[i - 1].LastCoveringParity;
                    breedingEvents[i].LastCoveringNumber = breedingEvents[i - 1].LastCoveringNumber;
                    breedingEvents[i].LastCoveringBatchId = breedingEvents[i - 1].LastCoveringBatchId;
                    breedingEvents[i].LastCoveringBoarBreedId = breedingEvents[i - 1].LastCoveringBoarBreedId;
                    breedingEvents[i].LastCoveringBoarNumber = breedingEvents[i - 1].LastCoveringBoarNumber;
                    breedingEvents[i].LastFarrowingDate = breedingEvents[i - 1].LastFarrowingDate;
                    breedingEvents[i].LastFarrowingParity = breedingEvents[i - 1].LastFarrowingParity;
                    breedingEvents[i].LastWeaningDate = breedingEvents[i - 1].LastWeaningDate;
                    breedingEvents[i].LastPregnancyEndDate = breedingEvents[i - 1].LastPregnancyEndDate;
                    breedingEvents[i].LastPregnancyEndParity = breedingEvents[i - 1].LastPregnancyEndParity;
                }
                else
                {
                    // premier événement de l'animal : aucune statistique antérieure
                    breedingEvents[i].PhysiologicalStage = EnumHelper.GetDataValue(PhysiologicalHerd.None);
                    // The first event of each animal loses all its covering, farrowing, weaning
                    // and pregnancy-end statistics; the LastEvent fields are left as they are.
                    breedingEvents[i].LastCoveringDate = null;
                    breedingEvents[i].LastCoveringParity = null;
                    breedingEvents[i].LastCoveringNumber = null;
                    breedingEvents[i].LastCoveringBatchId = null;
                    breedingEvents[i].LastCoveringBoarBreedId = null;
                    breedingEvents[i].LastCoveringBoarNumber = null;
                    breedingEvents[i].LastFarrowingDate = null;
                    breedingEvents[i].LastFarrowingParity = null;
                    breedingEvents[i].LastWeaningDate = null;
                    breedingEvents[i].LastPregnancyEndDate = null;
                    breedingEvents[i].LastPregnancyEndParity = null;
                }
            }
        }
    }
}
