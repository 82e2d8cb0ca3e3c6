/*
 * Writes a sow sheet's output and transfer events to storage and keeps the sow's career-validity
 * flag in line with its event history. Each add or update method opens a PODataAccessSession bound
 * to one BusinessResult, runs a chain of DAL calls where each step runs only if the merged result
 * is still successful, and calls Complete only at the end. A transfer is stored as a pair: the
 * output from the source unit plus an entry into the destination unit. Both are mapped through
 * ConvertToBreedingEvent before the sow-sheet rows are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public partial class SowSheetService
    {        
        #region Private methods
        /// <summary>
        /// Builds a single-sow integrity input from the sheet and runs the career integrity rule on
        /// it. If the outcome differs from the stored flag, it updates
        /// sow.FarmIdentity.IsValidCareer in memory and writes the new value. The returned result
        /// carries any load, check or update error.
        /// </summary>
        private BusinessResult CheckAndUpdateCareerIntegrity(int domainId, int specificationId, Guid farmId, SowSheet sow, PreferenceLimit preferenceLimit)
        {
            BusinessResult result = new BusinessResult();

            CareerIntegritySow<SowSheetBreedingEvent> sowForIntegrity = new CareerIntegritySow<SowSheetBreedingEvent>();
            sowForIntegrity.AdditionalNo = sow.FarmIdentity.AdditionalNo;
            sowForIntegrity.BirthDate = sow.FarmIdentity.BirthDate;
            sowForIntegrity.FarmId = farmId;
            sowForIntegrity.Id = sow.Id;
            // Copying into a new list lets the production-unit events below be added without
            // growing sow.BreedingEvents. The event objects themselves are still shared with the
            // sheet.
            sowForIntegrity.BreedingEvents = new List<SowSheetBreedingEvent>(sow.BreedingEvents);

            Guid? transferTargetId = null;
            foreach (SowSheetProductionUnitIdentity identity in sow.ProductionUnitIdentities)
            {
                // Entries are added unconditionally. Outputs and transfer outputs count only once
                // they have an EventDate, so undated placeholders stay out of the check.
                sowForIntegrity.BreedingEvents.Add(identity.Entry);
                if (identity.Output != null && identity.Output.EventDate.HasValue)
                {
                    sowForIntegrity.BreedingEvents.Add(identity.Output);
                }
                if (identity.TransferOutput != null && identity.TransferOutput.EventDate.HasValue)
                {
                    sowForIntegrity.BreedingEvents.Add(identity.TransferOutput);
                    // When several identities have a dated transfer output, the last one in the
                    // loop decides the target unit.
                    transferTargetId = identity.TransferOutput.DestinationProductionUnitId;
                }
            }

            if (transferTargetId.HasValue)
            {
                foreach (SowSheetBreedingEvent item in sowForIntegrity.BreedingEvents)
                {
                    // This writes into the shared event objects, so the sheet's own events are
                    // renumbered too. For example, with a transfer from unit A to unit B, every
                    // event in B gets 2 and every event in A gets 1.
                    item.SequenceNumberForSorting = item.ProductionUnitId.IsEqual(transferTargetId) ? 2 : 1;
                }
            }

            // If the preference definitions fail to load, the integrity check is skipped and the
            // stored flag is left unchanged.
            BusinessResult<List<PreferenceDefinition>> defs = new PreferenceService().LoadPreferenceDefinitions(specificationId);
            result.Merge(defs);

            if (result.IsSuccess)
            {
                BusinessResult<List<CareerIntegrityReport>> integrity = CareerIntegrityRule.Check<SowSheetBreedingEvent>(
                    new List<CareerIntegritySow<SowSheetBreedingEvent>>() { sowForIntegrity }, 
                    CareerIntegrityRule.LoadCareerIntegrityBreedingEventRule(), 
                    true, 
                    preferenceLimit, 
                    defs.Value, 
                    false);
                result.Merge(integrity);

                if (result.IsSuccess)
                {
                    // A null or empty report list means the career passed with no findings.
                    bool isValidCareer = integrity.Value.IsNullOrEmpty();
                    // The database is written only when the flag actually changes. The in-memory
                    // flag is set first, so it holds the new value even if the DAL update fails.
                    if (isValidCareer != sow.FarmIdentity.IsValidCareer)
                    {
                        sow.FarmIdentity.IsValidCareer = isValidCareer;
                        result.Merge(BreederDAL.UpdateSowsCareerValidity(domainId, new Dictionary<Guid, bool>() { { sow.Id, sow.FarmIdentity.IsValidCareer } }));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts the generic breeding event and then the sow-sheet output row. If either step
        /// fails, the session is disposed without Complete.
        /// </summary>
        private static BusinessResult AddBreedingOutput(int domainId, Guid sowId, SowSheetBreedingOutput output)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                BreedingEvent breedingEvent = ConvertToBreedingEvent(sowId, output);
                result.Merge(BreedingEventDal.AddBreedingEvent(domainId, breedingEvent));

                if (result.IsSuccess)
                {
                    result.Merge(SowSheetDal.AddBreedingOutput(domainId, output));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Same two-step sequence as the add, but updating existing rows. The single event is
        /// wrapped in a list for the batch update call.
        /// </summary>
        private static BusinessResult UpdateBreedingOutput(int domainId, Guid sowId, SowSheetBreedingOutput output)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                BreedingEvent breedingEvent = ConvertToBreedingEvent(sowId, output);
                result.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, new List<BreedingEvent>() { breedingEvent }));

                if (result.IsSuccess)
                {
                    result.Merge(SowSheetDal.UpdateBreedingOutput(domainId, output));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        private static BusinessResult AddBreedingTransfer(int specificationId, int domainId, SowSheet sowSheet, SowSheetBreedingTransferOutput output)
        {
            BusinessResult result = new BusinessResult();

            // The entry mirrors the output on the destination side: same date, parity and weight,
            // with the source unit recorded as its origin.
            SowSheetBreedingTransferEntry transferEntry = new SowSheetBreedingTransferEntry();
            transferEntry.EventDate = output.EventDate;
            // A fresh id is required because this entry is new. The same id links the entry to the
            // output in AddBreedingTransfer below.
            transferEntry.Id = Guid.NewGuid();
            transferEntry.IsReal = true;
            transferEntry.Kind = BreedingEventKind.Entry;
            transferEntry.Nature = BreedingEventNature.Transfer;
            transferEntry.OriginProductionUnitId = output.ProductionUnitId;
            transferEntry.Parity = output.Parity;
            transferEntry.ProductionUnitId = output.DestinationProductionUnitId;
            transferEntry.Weight = output.Weight;

            BreedingEvent breedingEventTransferEntry = ConvertToBreedingEvent(sowSheet.Id, transferEntry);
            BreedingEvent breedingEvent = ConvertToBreedingEvent(sowSheet.Id, output);

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Both generic events go in one call, before any sow-sheet row that refers to
                // them.
                result.Merge(BreedingEventDal.AddBreedingEvents(domainId, new List<BreedingEvent>() { breedingEventTransferEntry, breedingEvent }));

                if (result.IsSuccess)
                {
                    result.Merge(SowSheetDal.AddBreedingTransferEntry(domainId, transferEntry));
                }

                if (result.IsSuccess)
                {
                    result.Merge(SowSheetDal.AddBreedingTransferOutput(domainId, output));
                }

                if (result.IsSuccess)
                {
                    result.Merge(SowSheetDal.AddBreedingTransfer(domainId, output.Id, transferEntry.Id));
                }

                if (result.IsSuccess)
                {
                    // The sow gets a new identity in the destination unit, carrying over the ear
                    // tag and register number given on the output.
                    SowSheetProductionUnitIdentity identity = new SowSheetProductionUnitIdentity();
                    identity.ProductionUnitId = output.DestinationProductionUnitId;
                    identity.EarTagNo = output.EarTagNo;
                    identity.RegisterNo = output.RegisterNo;

                    result.Merge(SowSheetDal.AddProductionUnitIdentity(domainId, sowSheet.Id, identity));
                }

                if (result.IsSuccess)
                {
                    // Only events of the transferred parity are considered. Kind breaks ties
                    // between events on the same date, in the enum's declared order.
                    List<SowSheetBreedingEvent> sowSheetBreedingEventSorted = sowSheet.BreedingEvents
                        .Where(item => item.Parity == output.Parity)
                        .OrderBy(item => item.EventDate)
                        .ThenBy(item => item.Kind)
                        .ToList();

                    SowSheetBreedingEvent lastBreedingEvent = sowSheetBreedingEventSorted.LastOrDefault();
                    if (lastBreedingEvent != null)
                    {
                        // Batch reassignment happens only when the parity's latest event is a
                        // penning or a non-resynchronisation weaning.
                        if (lastBreedingEvent.Kind == BreedingEventKind.Penning ||
                            (lastBreedingEvent.Kind == BreedingEventKind.Weaning && lastBreedingEvent.Nature != BreedingEventNature.Resyncronisation))
                        {
                            // A failure loading the destination's farrow schedule fails the whole
                            // transfer, because the session is then not completed.
                            BusinessResult<BatchSchedule> batchSchedule = new BatchService().LoadBatchSchedule(specificationId, output.DestinationProductionUnitId, BatchPart.Farrow);
                            result.Merge(batchSchedule);

                            SowSheetBreedingEvent lastPenning = sowSheetBreedingEventSorted.LastOrDefault(item => item.Kind == BreedingEventKind.Penning);
                            if (result.IsSuccess && lastPenning != null)
                            {
                                BatchBreedingEventParams batchBreedingEventParams = new BatchBreedingEventParams();
                                // Covering date is the last penning of the parity. If the parity
                                // has no penning, no batch is reassigned.
                                batchBreedingEventParams.CoveringDate = lastPenning.EventDate;
                                batchBreedingEventParams.Id = output.Id;
                                batchBreedingEventParams.Kind = BreedingEventKind.Penning;
                                batchBreedingEventParams.Nature = BreedingEventNature.PlanningClosing;

                                // A failed lookup here is not merged into the result. It only
                                // skips reallocation; the transfer itself still completes.
                                BusinessResult<Guid?> defaultBatch = BatchRule.GetDefaultBatch(batchBreedingEventParams, batchSchedule.Value);
                                if (defaultBatch.IsSuccess)
                                {
                                    if (defaultBatch.Value.HasValue)
                                    {
                                        ReallocateBatchSequence batchSequenceForOutput = new ReallocateBatchSequence();
                                        batchSequenceForOutput.BreederId = sowSheet.Id;
                                        batchSequenceForOutput.BatchId = defaultBatch.Value.Value;
                                        batchSequenceForOutput.StartDate = batchBreedingEventParams.CoveringDate.Value;
                                        batchSequenceForOutput.Parity = output.Parity.Value;

                                        // Moves the sow's batch sequence for this parity onto the
                                        // default batch in the destination unit, starting from the
                                        // last penning date.
                                        result.Merge(BatchDal.ReallocateBatchSequences(domainId, output.DestinationProductionUnitId, new List<ReallocateBatchSequence>() { batchSequenceForOutput }));
                                    }
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Overwrites the existing entry in place from the output and keeps its id, so the link row
        /// written by AddBreedingTransfer stays valid. The caller's entry object is changed. Unlike
        /// the add path, no batch reallocation is done here.
        /// </summary>
        private static BusinessResult UpdateBreedingTransfer(int domainId, Guid sowId, SowSheetBreedingTransferOutput output, SowSheetBreedingTransferEntry entry)
        {
            BusinessResult result = new BusinessResult();
            entry.EventDate = output.EventDate;
            entry.IsReal = true;
            entry.Kind = BreedingEventKind.Entry;
            entry.Nature = BreedingEventNature.Transfer;
            entry.OriginProductionUnitId = output.ProductionUnitId;
            entry.Parity = output.Parity;
            entry.ProductionUnitId = output.DestinationProductionUnitId;
            entry.Weight = output.Weight;

            BreedingEvent breedingEventTransferEntry = ConvertToBreedingEvent(sowId, entry);
            BreedingEvent breedingEvent = ConvertToBreedingEvent(sowId, output);

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Both generic events are updated together, before the sow-sheet entry, output and
                // identity rows.
                result.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, new List<BreedingEvent>() { breedingEventTransferEntry, breedingEvent }));

                if (result.IsSuccess)
                {
                    result.Merge(SowSheetDal.UpdateBreedingTransferEntry(domainId, entry));
                }

                if (result.IsSuccess)
                {
                    result.Merge(SowSheetDal.UpdateBreedingTransferOutput(domainId, output));
                }

                if (result.IsSuccess)
                {
                    SowSheetProductionUnitIdentity identity = new SowSheetProductionUnitIdentity();
                    identity.ProductionUnitId = output.DestinationProductionUnitId;
                    identity.EarTagNo = output.EarTagNo;
                    identity.RegisterNo = output.RegisterNo;

                    // Updates the sow's identity for the destination unit with the output's
                    // current ear tag and register number.
                    result.Merge(SowSheetDal.UpdateProductionUnitIdentity(domainId, sowId, identity));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion

        #region ConvertToBreedingEvent
        /// <summary>
        /// Maps a sow-sheet event onto the generic BreedingEvent, with BreederId taken from the
        /// sow. Any event whose Kind is Output is stored with Nature Unknown. For a transfer, the
        /// output therefore loses its nature while the generated entry keeps Transfer.
        /// </summary>
        private static BreedingEvent ConvertToBreedingEvent(Guid sowId, SowSheetBreedingEvent sowSheetEvent)
        {
            return new BreedingEvent()
                {
                    BatchId = sowSheetEvent.BatchId,
                    BreederId = sowId,
                    EventDate = sowSheetEvent.EventDate,
                    Id = sowSheetEvent.Id,
                    IsReal = sowSheetEvent.IsReal,
                    Kind = sowSheetEvent.Kind,
                    Nature = sowSheetEvent.Kind == BreedingEventKind.Output ? BreedingEventNature.Unknown : sowSheetEvent.Nature,
                    Parity = sowSheetEvent.Parity,
                    ProductionUnitId = sowSheetEvent.ProductionUnitId,
                    TransferBatchId = sowSheetEvent.TransferBatchId,
                    LocalizationId = sowSheetEvent.LocalizationId
                };
        }
        #endregion
    }
}
