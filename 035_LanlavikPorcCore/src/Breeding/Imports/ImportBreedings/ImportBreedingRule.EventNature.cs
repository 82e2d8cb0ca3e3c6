/*
 * Cleans up imported breeding events and assigns each kept event a nature, working animal by
 * animal. Events that have a farm id are sorted by farm, breeder, date and kind, then walked once.
 * Rolling state about the previous kept event, the last entry, coverings, outputs and weanings is
 * reset whenever the farm or breeder changes. Each rejected event is passed to
 * BreedingEventRemarkValueUpdate, flagged as deleted and removed from the dictionary. Kept events
 * without a nature get one from their kind and the animal's history, and an output paired with a
 * later transfer entry becomes a transfer output, is re-dated and recorded in transfers. The
 * dictionary key includes the event date, so every date change removes the entry and adds it again
 * under a new key.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Class in charge of managing events that are ordered, for example the calculation of their 'Nature' is based on their date, their code farm, their code animal or their kind
    /// </summary>
    public static partial class ImportBreedingRule
    {
        /// <summary>
        /// Calculation of the events Nature.
        /// </summary>
        /// <param name="dicoEvents">The breeding events import</param>
        /// <param name="transfers">The transfers import</param>
        /// <param name="remarkValues">The remark values import</param>
        /// <param name="pigletMortalityValues">The piglet mortality values import</param>
        /// <param name="tattooings">The tattooings import</param>
        public static void EventNatureCalculating(Dictionary<ImportBreedingEventIndex, ImportBreedingEvent> dicoEvents, List<ImportBreedingTransfer> transfers, List<ImportBreedingEventRemarkValue> remarkValues, List<ImportBreedingEventPigletMortalityValue> pigletMortalityValues, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing> tattooings)
        {
            // The transfers list is checked first because pairs of outputs and transfer entries
            // are appended to it during the walk.
            if (transfers == null)
                throw new ArgumentNullException("transfers");

            // The current farm id
            Guid? currentFarmId = null;
            // The current production unit id
            Guid? currentProductionUnitId = null;
            // The current breeder id
            Guid? currentBreederId = null;
            // The current event kind
            BreedingEventKind? currentEventKind = null;
            // The current event nature
            BreedingEventNature? currentEventNature = null;
            // The current event date
            DateTime? currentEventDate = null;
            // Sequence number for sorting
            int currentSequenceNumberForSorting = 0;

            #region Manage event covering

            // First covering date before the entry
            DateTime? coveringBeforeEntryDateMin = null;
            // Last covering date before the entry
            DateTime? coveringBeforeEntryDateMax = null;

            #endregion

            #region Manage entries

            // The index of the last entry
            int fromIndex = -1;
            // The sequence number for sorting of the last entry
            int lastSequenceNumberForSorting = 0;
            // The production unit of the last entry
            Guid? fromFarmIdForProductionUnit = null;
            // The nature of the last entry
            BreedingEventNature? fromNature = null;

            #endregion

            #region Manage cancel events

            // Indicates whether the animal has been covered since its last farrowing, adoption or abortion
            bool isCovered = false;
            // Indicates whether all following events of the animal must be deleted
            bool cancelFollowingEvents = false;

            #endregion

            #region Manage transfers

            // The index of the last output
            int outputIndex = 0;
            // The nature of the last output
            BreedingEventNature? outputNature = null;
            // The id of the output event of the transfer
            Guid? outputEventId = null;
            // The id of the entry event of the transfer
            Guid? entryEventId = null;

            #endregion

            #region Manage weanings

            // The nature of the next weaning
            BreedingEventNature? nextWeaningNature = null;

            #endregion

            // Nothing is processed when the dictionary holds no events, and transfers is then left
            // unchanged. Events without a farm id are left out of the sorted list, so they stay in
            // the dictionary untouched and get no nature.
            if (dicoEvents.IsNotNullOrEmpty())
            {
                #region Get events
                
                // Get the list of events ordered
                List<ImportBreedingEvent> events = dicoEvents.Values.Where(item => !(item.FarmId.IsNullOrEmpty())).OrderBy(item => item.FarmId).ThenBy(item => item.BreederId).ThenBy(item => item.EventDate).ThenBy(item => item.EventKind).ToList();

                #endregion

                #region Manage events

                // We manage all events
                for (int i = 0; i < events.Count; i++)
                {
                    // Get the current event
                    ImportBreedingEvent currentEvent = events[i];

                    // Continue if the event is not deleted
                    if (!(currentEvent.IsDelete))
                    {
                        #region Update datas and manage malformed events

                        // A change of farm or breeder means a new animal starts. Only the
                        // per-animal history is reset here; the current* values are overwritten
                        // once this event is kept. They still describe the previous animal while
                        // the checks below run, which is why the same-animal rules test farm and
                        // breeder first.
                        if ((!(currentEvent.FarmId.IsEqual(currentFarmId))) || (!(currentEvent.BreederId.IsEqual(currentBreederId))))
                        {
                            // Set the current event date
                            coveringBeforeEntryDateMin = null;
                            // The covering bounds are cleared so that coverings of the previous
                            // animal cannot trigger the bulk deletion done when this animal's
                            // first entry is found.
                            coveringBeforeEntryDateMax = null;

                            // Set the index card
                            fromIndex = -1;
                            // The farm id for production unit
                            fromFarmIdForProductionUnit = null;
                            // Set the current nature
                            fromNature = null;
                            // Set the last sequence number for sorting
                            lastSequenceNumberForSorting = 0;

                            // Coverings of the previous animal must not let this animal's
                            // pregnancy diagnostic pass the check further down.
                            isCovered = false;
                            // Cancellation applies to one animal only, so the next animal is
                            // processed normally again.
                            cancelFollowingEvents = false;

                            // Output and transfer-link state is cleared so that a pending output
                            // or entry of one animal is never paired with an event of another.
                            outputIndex = 0;
                            outputNature = null;
                            outputEventId = null;
                            entryEventId = null;

                            // With no nature pending, a weaning that comes before any farrowing or
                            // adoption gets no nature and is deleted.
                            nextWeaningNature = null;
                        }

                        #region Manage cancel events

                        // Check if the following events must be cancelled
                        if (cancelFollowingEvents)
                        {
                            // The flag stays set until the farm or breeder changes, so every
                            // remaining event of this animal goes through here. Each deletion in
                            // this method follows the same steps: the event's kind and id are
                            // passed with the remark, piglet mortality and tattooing data to
                            // BreedingEventRemarkValueUpdate, then the event is flagged and
                            // removed.
                            BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                            // The flag is what the look-ahead scan and the bulk deletion query
                            // test, because the sorted list itself is never shrunk.
                            currentEvent.IsDelete = true;
                            // The key is rebuilt from farm, breeder, date and kind, matching how
                            // entries are looked up everywhere else in this method.
                            ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                            dicoEvents.Remove(index);
                            // Skipping the save step keeps a deleted event from becoming the
                            // previous event that later checks compare against.
                            continue;
                        }
                        #endregion

                        #region Manage animals transfer & animals remaining

                        // Check if the farm id is equal between prior and current row
                        if (currentEvent.FarmId.IsEqual(currentFarmId) && !(currentEvent.BreederId.IsEqual(currentBreederId)) && !(currentEvent.ProductionUnitId.IsEqual(currentProductionUnitId))
                            && currentEvent.EventKind != BreedingEventKind.Entry && currentEvent.EventKind != BreedingEventKind.Output 
                            && fromIndex != -1 && !(currentEvent.ProductionUnitId.IsEqual(fromFarmIdForProductionUnit)))
                        {
                            BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                            currentEvent.IsDelete = true;
                            ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                            dicoEvents.Remove(index);
                            continue;
                        }

                        #endregion

                        #region Case of male events

                        // Check if an event of the animal is declared with the male sex
                        if (currentEvent.Sex == Sex.Male && currentEvent.EventKind != BreedingEventKind.Entry && currentEvent.EventKind != BreedingEventKind.Output)
                        {
                            // Entries and outputs of male animals are kept as they are; every
                            // other kind declared for a male is dropped.
                            BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                            currentEvent.IsDelete = true;
                            ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                            dicoEvents.Remove(index);
                            continue;
                        }

                        #endregion

                        #region Female events before entry

                        // Check if the sex of the current cursor is female and no entry has been declared yet
                        if (currentEvent.Sex == Sex.Female && fromIndex == -1 && currentEvent.EventKind != BreedingEventKind.Entry && currentEvent.EventKind != BreedingEventKind.AFSCovering)
                        {
                            // A female with no entry yet may only keep an entry or a covering. Any
                            // other kind is dropped, except an output, which is kept and moved
                            // forward in time when later events exist.
                            if (currentEvent.EventKind == BreedingEventKind.Output)
                            {
                                // The date of the last following event of the animal
                                DateTime? lastEventDate = null;
                                // These values identify the animal and its production unit for the
                                // look-ahead scan.
                                Guid? farmId = currentEvent.FarmId;
                                Guid? breederId = currentEvent.BreederId;
                                Guid? productionUnitId = currentEvent.ProductionUnitId;

                                // The scan stops at the first event of a different farm, breeder
                                // or production unit. Since the list is sorted by date within an
                                // animal, the last event it sees is the latest one in this unit.
                                for (int j = i + 1; j < events.Count && events[j].FarmId.IsEqual(farmId) && events[j].BreederId.IsEqual(breederId) && events[j].ProductionUnitId.IsEqual(productionUnitId); j++)
                                {
                                    // Later events have not been checked yet, so they count unless
                                    // an earlier step already flagged them.
                                    if (!events[j].IsDelete)
                                    {
                                        // For example, an output on day 1 followed by a covering
                                        // on day 5 and a farrowing on day 120 ends with
                                        // lastEventDate at day 120.
                                        lastEventDate = events[j].EventDate;
                                    }
                                }

                                // An output with no later kept event in the same unit has nothing
                                // to close and is dropped.
                                if (!lastEventDate.HasValue)
                                {
                                    BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                    currentEvent.IsDelete = true;
                                    ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                    dicoEvents.Remove(index);
                                    continue;
                                }

                                // Move the output to the date of the last event
                                ImportBreedingEventIndex importBreedingEventIndex = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                // The event is fetched with its old key before the date is
                                // changed, because the key embeds that date.
                                ImportBreedingEvent output = dicoEvents[importBreedingEventIndex];
                                // Both the dictionary instance and the list item are updated.
                                // Setting the nature now means the nature step below is skipped
                                // for this output, so it is not recorded as the pending output.
                                output.EventDate = lastEventDate;
                                output.EventNature = BreedingEventNature.Output;
                                currentEvent.EventDate = lastEventDate;
                                currentEvent.EventNature = BreedingEventNature.Output;
                                // Re-keying is needed because the date is part of the key. The
                                // sorted list is not reordered, so the output keeps its position
                                // and processing continues with it.
                                dicoEvents.Remove(importBreedingEventIndex);
                                importBreedingEventIndex = new ImportBreedingEventIndex { FarmId = output.FarmId.GetValueOrDefault(), BreederId = output.BreederId, EventDate = output.EventDate.GetValueOrDefault(), Kind = output.EventKind };
                                dicoEvents.Add(importBreedingEventIndex, output);
                            }
                            else
                            {
                                // Any other kind before the first entry, other than a covering, is
                                // dropped.
                                BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                currentEvent.IsDelete = true;
                                ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                dicoEvents.Remove(index);
                                continue;
                            }
                        }

                        #endregion

                        #region Events of the same animal

                        // These rules compare the event with the previous kept event of the same
                        // animal, which the current* values hold.
                        if (currentEvent.FarmId.IsEqual(currentFarmId) && currentEvent.BreederId.IsEqual(currentBreederId))
                        {
                            // Delete the duplicated event
                            if (currentEvent.EventKind == currentEventKind && currentEvent.EventDate.Equals(currentEventDate))
                            {
                                // The same kind on the same date as the previous kept event is
                                // treated as a duplicate.
                                BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                currentEvent.IsDelete = true;
                                ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                dicoEvents.Remove(index);
                                continue;
                            }

                            // An entry after a transfer entry cancels all following events
                            if (currentEvent.EventKind == BreedingEventKind.Entry && fromIndex != -1 && fromNature == BreedingEventNature.TransferEntry)
                            {
                                // When the last entry was already a transfer entry, a further
                                // entry is dropped and every remaining event of the animal is
                                // cancelled through the flag set below.
                                BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                currentEvent.IsDelete = true;
                                ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                dicoEvents.Remove(index);
                                // The flag is picked up at the start of the next iterations until
                                // the farm or breeder changes.
                                cancelFollowingEvents = true;
                                continue;
                            }

                            // A second entry in the same production unit
                            if (currentEvent.EventKind == BreedingEventKind.Entry && fromIndex != -1 && currentEvent.ProductionUnitId.IsEqual(fromFarmIdForProductionUnit))
                            {
                                // If the previous kept event is itself the earlier entry, the
                                // earlier one is dropped and this one takes its place. Otherwise
                                // this entry is the one dropped.
                                if (currentEventKind == BreedingEventKind.Entry)
                                {
                                    // Delete the previous entry
                                    ImportBreedingEvent fromEvent = events[fromIndex];
                                    // The previous entry is reached through its index in the
                                    // sorted list, because that index is what fromIndex stores.
                                    BreedingEventRemarkValueUpdate(fromEvent.EventKind, fromEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                    fromEvent.IsDelete = true;
                                    ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = fromEvent.FarmId.GetValueOrDefault(), BreederId = fromEvent.BreederId, EventDate = fromEvent.EventDate.GetValueOrDefault(), Kind = fromEvent.EventKind };
                                    dicoEvents.Remove(index);
                                    // With the entry history cleared, this entry is classified as
                                    // a first Entry. For example, entries on day 5 and day 8 in
                                    // the same unit keep only the day-8 entry, with nature Entry.
                                    fromIndex = -1;
                                    fromFarmIdForProductionUnit = null;
                                    fromNature = null;
                                }
                                else
                                {
                                    // An entry that repeats the current production unit after
                                    // other events have happened since the last entry is dropped.
                                    BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                    currentEvent.IsDelete = true;
                                    ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                    dicoEvents.Remove(index);
                                    continue;
                                }
                            }

                            // A pregnancy diagnostic must follow a covering
                            if (currentEvent.EventKind == BreedingEventKind.AFSPregnancyDiagnostic)
                            {
                                // A diagnostic is kept after a covering or another diagnostic, or
                                // after an entry or weaning while a covering is still open. For
                                // example, covering, entry, diagnostic keeps the diagnostic, but
                                // farrowing, weaning, diagnostic drops it.
                                if (!(currentEventKind == BreedingEventKind.AFSCovering || currentEventKind == BreedingEventKind.AFSPregnancyDiagnostic
                                    || ((currentEventKind == BreedingEventKind.Entry || currentEventKind == BreedingEventKind.Weaning) && isCovered)))
                                {
                                    // Deleting here leaves the previous-event state unchanged, so
                                    // a following diagnostic is judged against the same earlier
                                    // event.
                                    BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                    currentEvent.IsDelete = true;
                                    ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                    dicoEvents.Remove(index);
                                    continue;
                                }
                            }

                            // No abortion just after a farrowing
                            if (currentEvent.EventKind == BreedingEventKind.Abortion && currentEventKind == BreedingEventKind.Farrowing)
                            {
                                // An abortion directly after a farrowing is dropped.
                                BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                currentEvent.IsDelete = true;
                                ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                dicoEvents.Remove(index);
                                continue;
                            }

                            // No adoption just after a farrowing
                            if (currentEvent.EventKind == BreedingEventKind.Adoption && currentEventKind == BreedingEventKind.Farrowing)
                            {
                                // An adoption directly after a farrowing is dropped.
                                BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                currentEvent.IsDelete = true;
                                ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                dicoEvents.Remove(index);
                                continue;
                            }

                            // No farrowing just after a farrowing
                            if (currentEvent.EventKind == BreedingEventKind.Farrowing && currentEventKind == BreedingEventKind.Farrowing)
                            {
                                // A second farrowing directly after a farrowing is dropped, so
                                // only the first one counts.
                                BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                currentEvent.IsDelete = true;
                                ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                dicoEvents.Remove(index);
                                continue;
                            }
                        }

                        #endregion

                        #endregion

                        #region Save current event infos

                        // Convert the current farm id if exists
                        currentFarmId = currentEvent.FarmId;
                        // Convert the current production unit id if exists
                        currentProductionUnitId = currentEvent.ProductionUnitId;
                        // Convert the current breeder id if exists
                        currentBreederId = currentEvent.BreederId;
                        // Convert the current event kind if exists
                        currentEventKind = currentEvent.EventKind;
                        // Convert the current event nature if exists
                        currentEventNature = currentEvent.EventNature;
                        // Get the current event date
                        currentEventDate = currentEvent.EventDate;
                        // Set the current sequence number for sorting
                        currentSequenceNumberForSorting = (currentEvent.EventKind != BreedingEventKind.Entry && fromIndex != -1 && fromFarmIdForProductionUnit.IsEqual(currentProductionUnitId) ? lastSequenceNumberForSorting : currentEvent.SequenceNumberForSorting);

                        // Check if the current event kind is a covering
                        if (currentEventKind == BreedingEventKind.AFSCovering)
                        {
                            // The open covering lets later diagnostics pass when they follow an
                            // entry or a weaning.
                            isCovered = true;
                        }
                        else if (currentEventKind == BreedingEventKind.Abortion || currentEventKind == BreedingEventKind.Adoption || currentEventKind == BreedingEventKind.Farrowing)
                        {
                            // A farrowing, abortion or adoption closes the covering cycle, so a
                            // diagnostic now needs a new covering first.
                            isCovered = false;
                        }

                        #endregion

                        #region Calculate event nature

                        // Calculate the nature only if the event has none
                        if (!(currentEventNature.HasValue) || currentEventNature.Value == BreedingEventNature.NoNature)
                        {
                            // Events that already carry a nature, such as an output moved above,
                            // skip this whole step but still get their sequence number and can
                            // still change the next weaning nature.
                            if (currentEventKind == BreedingEventKind.Entry)
                            {
                                // Delete the events declared before the last covering preceding the first entry
                                if (fromIndex == -1 && DateHelper.IsLessThan(coveringBeforeEntryDateMin, coveringBeforeEntryDateMax, DateComparisonType.DateOnly))
                                {
                                    // This query runs over the whole list, not only the current
                                    // farm. It matches on the breeder id.
                                    foreach (ImportBreedingEvent previousEvent in events.Where(item => !item.IsDelete && item.BreederId.Equals(currentBreederId) && DateHelper.IsLessThan(item.EventDate, coveringBeforeEntryDateMax, DateComparisonType.DateOnly)))
                                    {
                                        // For example, coverings on day 10 and day 30 before a
                                        // first entry on day 40 delete every kept event of this
                                        // breeder dated before day 30, including the day-10
                                        // covering. A single covering leaves the minimum equal to
                                        // the maximum, so nothing is deleted.
                                        BreedingEventRemarkValueUpdate(previousEvent.EventKind, previousEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                        previousEvent.IsDelete = true;
                                        ImportBreedingEventIndex previousIndex = new ImportBreedingEventIndex { FarmId = previousEvent.FarmId.GetValueOrDefault(), BreederId = previousEvent.BreederId, EventDate = previousEvent.EventDate.GetValueOrDefault(), Kind = previousEvent.EventKind };
                                        // These events sit earlier in the list and were already
                                        // processed, so only their flag and dictionary entry
                                        // change here.
                                        dicoEvents.Remove(previousIndex);
                                    }
                                }

                                // The first entry of the animal is a plain Entry; any later entry
                                // that got through the checks above is a TransferEntry.
                                currentEventNature = (fromIndex == -1 ? BreedingEventNature.Entry : BreedingEventNature.TransferEntry);

                                if (currentEventNature == BreedingEventNature.TransferEntry)
                                {
                                    // The entry id is kept so that an output can be paired with
                                    // it, either the pending output below or one found later.
                                    entryEventId = currentEvent.BreedingEventId;

                                    // Link the previous output to this entry
                                    if (outputIndex != 0 && outputNature == BreedingEventNature.Output)
                                    {
                                        // Index 0 is used as the no-output value, so an output at
                                        // the very start of the list is never linked here.
                                        outputEventId = events[outputIndex].BreedingEventId;
                                        // The list item, the pending state and the dictionary
                                        // entry are all switched to TransferOutput so that they
                                        // agree.
                                        events[outputIndex].EventNature = BreedingEventNature.TransferOutput;
                                        outputNature = BreedingEventNature.TransferOutput;

                                        // The output is looked up with this animal's farm and
                                        // breeder, the output's own date and the Output kind,
                                        // which matches how it was keyed.
                                        ImportBreedingEventIndex outputEventIndex = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = events[outputIndex].EventDate.GetValueOrDefault(), Kind = BreedingEventKind.Output };
                                        dicoEvents[outputEventIndex].EventNature = BreedingEventNature.TransferOutput;
                                        ImportBreedingEvent outputEvent = dicoEvents[outputEventIndex];

                                        // Move the output to the date of the entry
                                        ImportBreedingEventIndex newOutputEventIndex = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEventDate.GetValueOrDefault(), Kind = BreedingEventKind.Output };
                                        // If another output of this animal is already keyed at the
                                        // entry date, the output stays at its old date but is
                                        // still treated as a transfer output.
                                        if (!dicoEvents.ContainsKey(newOutputEventIndex))
                                        {
                                            // The output takes the entry date in both the list and
                                            // the dictionary, and is then re-keyed under that
                                            // date.
                                            events[outputIndex].EventDate = currentEventDate;
                                            outputEvent.EventDate = currentEventDate;
                                            dicoEvents.Remove(outputEventIndex);
                                            dicoEvents.Add(newOutputEventIndex, outputEvent);
                                        }

                                        // The transfer record pairs the entry id with the output
                                        // id.
                                        ImportBreedingTransfer transfer = new ImportBreedingTransfer();
                                        transfer.BreedingEventEntryId = entryEventId.Value;
                                        transfer.BreedingEventOutPutId = outputEventId.Value;
                                        transfers.Add(transfer);

                                        // Both ids are cleared so the same entry or output is
                                        // never paired twice.
                                        outputEventId = null;
                                        entryEventId = null;
                                    }

                                    // Transfer entries always get sequence number 2, whatever the
                                    // imported value was.
                                    currentSequenceNumberForSorting = 2;
                                }

                                // The last-entry state lets later events of the same production
                                // unit inherit this entry's sequence number and classifies later
                                // entries and outputs.
                                fromIndex = i;
                                fromFarmIdForProductionUnit = currentProductionUnitId;
                                fromNature = currentEventNature;
                                lastSequenceNumberForSorting = currentSequenceNumberForSorting;
                            }
                            else if (currentEventKind == BreedingEventKind.AFSCovering)
                            {
                                // Coverings before the first entry are counted separately so the
                                // bulk deletion above can use their dates.
                                currentEventNature = (fromIndex == -1 ? BreedingEventNature.CoveringBeforeEntry : BreedingEventNature.Covering);

                                if (fromIndex == -1)
                                {
                                    // The minimum keeps the first covering date once it is set,
                                    // and the maximum follows each new covering. For example,
                                    // coverings on days 10 and 30 give a minimum of 10 and a
                                    // maximum of 30.
                                    coveringBeforeEntryDateMin = coveringBeforeEntryDateMin.GetValueOrDefault(currentEventDate.Value);
                                    coveringBeforeEntryDateMax = currentEventDate;
                                }
                            }
                            else if (currentEventKind == BreedingEventKind.Weaning)
                            {
                                // The weaning nature comes from the history: Weaning after a
                                // farrowing, AdoptiveWeaning after an adoption or an earlier
                                // non-partial weaning.
                                currentEventNature = nextWeaningNature;

                                // A weaning is dropped when no nature is pending, or when the
                                // field its nature needs is empty: AdoptiveWeaningAdopted for
                                // AdoptiveWeaning, WeanedBy for Weaning.
                                if ((currentEventNature == BreedingEventNature.AdoptiveWeaning && !currentEvent.AdoptiveWeaningAdopted.HasValue)
                                    || (currentEventNature == BreedingEventNature.Weaning && !currentEvent.WeanedBy.HasValue)
                                    || !currentEventNature.HasValue)
                                {
                                    // This deletion comes after the save step, so the dropped
                                    // weaning's kind and date remain the previous-event values for
                                    // the next event.
                                    BreedingEventRemarkValueUpdate(currentEvent.EventKind, currentEvent.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
                                    currentEvent.IsDelete = true;
                                    ImportBreedingEventIndex index = new ImportBreedingEventIndex { FarmId = currentEvent.FarmId.GetValueOrDefault(), BreederId = currentEvent.BreederId, EventDate = currentEvent.EventDate.GetValueOrDefault(), Kind = currentEvent.EventKind };
                                    dicoEvents.Remove(index);
                                    continue;
                                }
                            }
                            else if (currentEventKind == BreedingEventKind.Output)
                            {
                                // An output in the same production unit as the last entry is a
                                // plain Output. With no entry yet, or in another unit, it is a
                                // TransferOutput.
                                currentEventNature = (fromIndex > -1 && fromFarmIdForProductionUnit.IsEqual(currentProductionUnitId) ? BreedingEventNature.Output : BreedingEventNature.TransferOutput);
                                // The index and nature are kept so that a later transfer entry can
                                // turn a plain Output into a TransferOutput and re-date it.
                                outputIndex = i;
                                outputNature = currentEventNature;

                                // This links the output to a transfer entry that is still
                                // pending, such as one read first on the same date.
                                if (outputNature == BreedingEventNature.TransferOutput && entryEventId.HasValue)
                                {
                                    // The output is paired with the pending transfer entry and
                                    // both ids are then cleared.
                                    outputEventId = currentEvent.BreedingEventId;

                                    ImportBreedingTransfer transfer = new ImportBreedingTransfer();
                                    transfer.BreedingEventOutPutId = outputEventId.Value;
                                    transfer.BreedingEventEntryId = entryEventId.Value;
                                    transfers.Add(transfer);

                                    outputEventId = null;
                                    entryEventId = null;
                                }
                            }

                            #region Update nature

                            // A nature that is still null is stored as the default value of the
                            // enum.
                            currentEvent.EventNature = currentEventNature.GetValueOrDefault();

                            #endregion
                        }

                        #endregion

                        #region Update sequence number for sorting

                        // Update the current sequence number for sorting
                        currentEvent.SequenceNumberForSorting = currentSequenceNumberForSorting;

                        #endregion

                        #region Next weaning nature

                        // A farrowing makes the next weaning a normal Weaning.
                        if (currentEventKind == BreedingEventKind.Farrowing)
                        {
                            nextWeaningNature = BreedingEventNature.Weaning;
                        }
                        else if (currentEventKind == BreedingEventKind.Adoption || (currentEventKind == BreedingEventKind.Weaning && currentEventNature != BreedingEventNature.PartialWeaning))
                        {
                            // After an adoption, or after any weaning that is not partial, the
                            // next weaning is an AdoptiveWeaning. A weaning already marked
                            // PartialWeaning leaves the pending nature unchanged.
                            nextWeaningNature = BreedingEventNature.AdoptiveWeaning;
                        }

                        #endregion
                    }
                }
                #endregion
            }
        }
    }
}
