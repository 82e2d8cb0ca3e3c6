using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Classe des règles métiers d'une fiche truie.
    /// </summary>
    public static partial class SowSheetRule
    {
#if CODE_ANALYSIS
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Cadre de saisie : Données", "IN1101:BR is not merged.",
        Justification = "On passe sous silence les erreurs liés aux événements avant modification",
        MessageId = "brActualBoarBreed")]
#endif
        public static Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowSheetBreedingEvent>> CheckParity(Breeding.SowSheets.SowSheet sowSheet, System.Guid productionUnitId, int parity, System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent> updatedBreedingEvents,
            System.Collections.Generic.List<Breeding.Lists.CoveringType> coveringTypes, System.Collections.Generic.List<Breeding.Lists.Breed> breeds, System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<Breeding.Boars.BoarLookup>> boars,
            System.Collections.Generic.Dictionary<System.Guid, Breeding.Batches.BatchSchedule> batchSchedules, System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<Genetic.Lists.CrossBreed>> crossBreeds,
            Breeding.Preferences.PreferenceLimit preferenceLimit, System.Collections.Generic.Dictionary<System.Guid, Breeding.Preferences.PreferenceInputProductionUnit> preferenceInputs,
            System.Collections.Generic.Dictionary<System.Guid, Breeding.Preferences.PreferenceAverageValue> preferenceAverageValues, System.Collections.Generic.Dictionary<System.Guid, Breeding.Preferences.PreferenceBatchesManagement> preferenceBatchManagements)
        {
            if (sowSheet == null)
            {
                throw new System.ArgumentNullException("sowSheet");
            }
            if (updatedBreedingEvents == null)
            {
                throw new System.ArgumentNullException("updatedBreedingEvents");
            }
            if (coveringTypes == null)
            {
                throw new System.ArgumentNullException("coveringTypes");
            }
            if (boars == null)
            {
                throw new System.ArgumentNullException("boars");
            }
            if (batchSchedules == null)
            {
                throw new System.ArgumentNullException("batchSchedules");
            }
            if (crossBreeds == null)
            {
                throw new System.ArgumentNullException("crossBreeds");
            }
            if (preferenceLimit == null)
            {
                throw new System.ArgumentNullException("preferenceLimit");
            }
            if (preferenceInputs == null)
            {
                throw new System.ArgumentNullException("preferenceInputs");
            }
            if (preferenceAverageValues == null)
            {
                throw new System.ArgumentNullException("preferenceAverageValues");
            }
            if (preferenceBatchManagements == null)
            {
                throw new System.ArgumentNullException("preferenceBatchManagements");
            }

            var businessResult = new Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent>>() { Value = new System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent>() };
            businessResult.Merge(Lanlavik.Porc.Core.Breeding.SowRule.CheckParityMax(parity, preferenceLimit.CyclesMaxNumber ?? int.MaxValue));
            System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent> updatedParityBreedingEvents = updatedBreedingEvents.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();
            System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent> parityBreedingEvents = sowSheet.BreedingEvents.OrderBy(item => item.Parity).ThenBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();
            Breeding.SowSheets.SowSheetBreedingEvent previousEventParity = parityBreedingEvents.LastOrDefault(item => item.Parity == parity - 1);
            Breeding.SowSheets.SowSheetBreedingEvent nextEventParity = parityBreedingEvents.FirstOrDefault(item => item.Parity == parity + 1);
            Breeding.SowSheets.SowSheetBreedingEvent previousEventParityFarrowing = parityBreedingEvents.FirstOrDefault(item => item.Parity == parity - 1 && item.Kind == Breeding.BreedingEventKind.Farrowing);
            Breeding.SowSheets.SowSheetBreedingEvent nextEventParityFarrowing = parityBreedingEvents.FirstOrDefault(item => item.Parity == parity + 1 && item.Kind == Breeding.BreedingEventKind.Farrowing);
            Breeding.SowSheets.SowSheetBreedingEvent previousEventParityFarrowingOrAbortion = parityBreedingEvents.LastOrDefault(item => item.Parity == parity - 1 && (item.Kind == Breeding.BreedingEventKind.Farrowing || item.Kind == Breeding.BreedingEventKind.Abortion));
            Breeding.SowSheets.SowSheetBreedingEvent previousEventParityLastPostWeaning = parityBreedingEvents.LastOrDefault(item => item.Parity == parity - 1 && item.Kind == Breeding.BreedingEventKind.PostWeaning);
            Breeding.SowSheets.SowSheetBreedingEvent previousEventParityLastCovering = parityBreedingEvents.LastOrDefault(item => item.Parity == parity - 1 && item.Kind == Breeding.BreedingEventKind.Covering);

            System.DateTime? parityMinStartDate = null;
            if (!parityBreedingEvents.Any(item => item.Parity < parity))
            {
                var itemWithEntry = sowSheet.ProductionUnitIdentities.FirstOrDefault(item => item.Entry != null && item.Entry.Nature == Breeding.BreedingEventNature.Entry);
                if (itemWithEntry != null)
                {
                    bool isRepairEntry = updatedBreedingEvents.Any(item => item.Nature == Breeding.BreedingEventNature.RepairEntry);
                    if (isRepairEntry && parity != itemWithEntry.Entry.Parity)
                    {
                        businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.ParityInvalid, "Core.Breeding.SowSheets.Errors.ParityBeforeEntryEqual", itemWithEntry.Entry.Parity);
                    }
                    else if (!isRepairEntry && parity <= itemWithEntry.Entry.Parity)
                    {
                        businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.ParityInvalid, "Core.Breeding.SowSheets.Errors.ParityBeforeEntry", itemWithEntry.Entry.Parity);
                    }
                    else if (parity > itemWithEntry.Entry.Parity + 1)
                    {
                        parityMinStartDate = CalculateMinParityStartDate(itemWithEntry.Entry.EventDate.Value, parity - itemWithEntry.Entry.Parity.Value - 1, preferenceLimit);
                    }
                }
            }

            Breeding.SowSheets.SowSheetBreedingEvent currentEventParity = parityBreedingEvents.FirstOrDefault(item => item.Parity == parity);
            if (currentEventParity != null && previousEventParity != null && currentEventParity.EventDate.Value.Subtract(previousEventParity.EventDate.Value).Days > preferenceLimit.EventCoveringIntervalMax)
            {
                previousEventParity = null;
            }

            if (currentEventParity != null && parityMinStartDate.HasValue && Lanlavik.DateHelper.IsLessThan(currentEventParity.EventDate, parityMinStartDate) == true)
            {
                parityMinStartDate = null;
            }

            Breeding.SowSheets.SowSheetBreedingEvent lastEventParity = parityBreedingEvents.LastOrDefault(item => item.Parity == parity);
            if (lastEventParity != null && nextEventParity != null && nextEventParity.EventDate.Value.Subtract(lastEventParity.EventDate.Value).Days > preferenceLimit.EventCoveringIntervalMax)
            {
                nextEventParity = null;
            }

            Breeding.SowSheets.SowSheetBreedingEvent currentEventParityFarrowing = parityBreedingEvents.FirstOrDefault(item => item.Parity == parity && item.Kind == Breeding.BreedingEventKind.Farrowing);
            if (currentEventParityFarrowing != null && previousEventParityFarrowing != null && currentEventParityFarrowing.EventDate.Value.Subtract(previousEventParityFarrowing.EventDate.Value).Days < preferenceLimit.BetweenTwoFarrowingsIntervalMin)
            {
                previousEventParityFarrowing = null;
            }

            if (currentEventParityFarrowing != null && nextEventParityFarrowing != null && nextEventParityFarrowing.EventDate.Value.Subtract(currentEventParityFarrowing.EventDate.Value).Days < preferenceLimit.BetweenTwoFarrowingsIntervalMin)
            {
                nextEventParityFarrowing = null;
            }            
            
            SowSheetBreedingEvent previousEventCurrentParity = null;
            Breeding.SowSheets.SowSheetBreedingCovering previousCoveringCurrentParity = null;
            Breeding.SowSheets.SowSheetBreedingFarrowing previousFarrowingCurrentParity = null;
            Breeding.SowSheets.SowSheetBreedingEvent previousNonPostWeaningEventCurrentParity = null;
            Breeding.SowSheets.SowSheetBreedingWeaning weaningCurrentParity = null;
            Breeding.SowSheets.SowSheetBreedingWeaning postWeaningCurrentParity = null;
            int covignNumberAtStart = 0;
            int ovuNumberAtStart = 0;
            int adoptionNumberAtStart = 0;
            int heatNumberAtStart = 0;

            if (businessResult.IsSuccess)
            {
                Breeding.SowSheets.SowSheetBreedingFarrowing initialEventFarrowing = sowSheet.BreedingEvents.FirstOrDefault(item => item.Parity == parity && item.Kind == Breeding.BreedingEventKind.Farrowing) as Breeding.SowSheets.SowSheetBreedingFarrowing;
                if (initialEventFarrowing != null && initialEventFarrowing.ExistBreederTattooing && updatedParityBreedingEvents.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(initialEventFarrowing.Id, item.Id)) == null)
                {
                    businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.CannotDeleteFarrowing, "Core.Breeding.SowSheets.Errors.CantDeleteFarrowing");
                }
            }

            foreach (Breeding.SowSheets.SowSheetBreedingEvent fictiveCovering in updatedParityBreedingEvents.Where(item => item.Kind == Breeding.BreedingEventKind.Covering && item.IsReal == false))
            {
                Breeding.SowSheets.SowSheetBreedingEvent eventAfterFictiveCovering = updatedParityBreedingEvents.FirstOrDefault(item => Lanlavik.DateHelper.IsGreaterThan(item.EventDate, fictiveCovering.EventDate) == true);
                if (eventAfterFictiveCovering != null && eventAfterFictiveCovering.Kind == Breeding.BreedingEventKind.Ultrasonography)
                {
                    fictiveCovering.IsReal = true;
                }
            }

            System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent> deleteEventsCurrentParity = new System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent>();
            foreach (Breeding.SowSheets.SowSheetBreedingEvent item in updatedParityBreedingEvents.Where(item => item.Kind == Breeding.BreedingEventKind.Farrowing || item.Kind == Breeding.BreedingEventKind.Abortion))
            {
                Breeding.SowSheets.SowSheetBreedingEvent fertilizingCoveringEvent = GetFertilizedCovering(parity, item.EventDate, updatedParityBreedingEvents);
                if (preferenceInputs[item.ProductionUnitId].IsInputCoveringEvent == false || (fertilizingCoveringEvent != null && fertilizingCoveringEvent.IsReal == false))
                {
                    deleteEventsCurrentParity.Add(item);
                }
            }

            updatedParityBreedingEvents.RemoveAll(item => item.IsReal == false);
            System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent> allBreedingEvents = new System.Collections.Generic.List<Breeding.SowSheets.SowSheetBreedingEvent>(sowSheet.BreedingEvents);
            allBreedingEvents.RemoveAll(item => item.Parity == parity);
            allBreedingEvents.AddRange(updatedParityBreedingEvents);
            foreach (Breeding.SowSheets.SowSheetBreedingEvent deleteEvent in deleteEventsCurrentParity)
            {
                Lanlavik.Data.BusinessResult<Breeding.SowSheets.SowSheetBreedingCovering> resultFictiveCoveringEvent = null;
                if (deleteEvent.Kind == Breeding.BreedingEventKind.Farrowing)
                {
                    resultFictiveCoveringEvent = ManageFarrowingFictiveCovering(sowSheet.FarmIdentity.BirthDate.Value, sowSheet.ProductionUnitIdentities, deleteEvent, allBreedingEvents, preferenceLimit, preferenceAverageValues, batchSchedules);
                }
                else
                {
                    resultFictiveCoveringEvent = ManageAbortionFictiveCovering(sowSheet.FarmIdentity.BirthDate.Value, sowSheet.ProductionUnitIdentities, deleteEvent, allBreedingEvents, preferenceLimit, preferenceAverageValues, batchSchedules);
                }

                businessResult.Merge(resultFictiveCoveringEvent);
                if (businessResult.IsSuccess && resultFictiveCoveringEvent.Value != null)
                {
                    updatedParityBreedingEvents.Add(resultFictiveCoveringEvent.Value);
                    allBreedingEvents.Add(resultFictiveCoveringEvent.Value);
                }
            }

            updatedParityBreedingEvents = updatedParityBreedingEvents.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();
            if (businessResult.IsSuccess)
            {
                Breeding.SowSheets.SowSheetBreedingEvent covering = updatedParityBreedingEvents.FirstOrDefault(item => item.Kind == Breeding.BreedingEventKind.Farrowing);
                if (covering != null && preferenceInputs[covering.ProductionUnitId].IsCoveringDateRecalculateFromFarrowingDate == true)
                {
                    RecalculateCoveringDateFromFarrowing(sowSheet, covering, updatedParityBreedingEvents, preferenceLimit, preferenceAverageValues[covering.ProductionUnitId], batchSchedules);
                }
            }  

            if (Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(updatedParityBreedingEvents) && nextEventParity != null)
            {
                businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.CannotDeleteParity, "Core.Breeding.SowSheets.Errors.CantDeleteParity", parity);
            }

            System.Collections.Generic.List<Breeding.Batches.BatchBreedingEventParams> batchBreedingEventParams = new System.Collections.Generic.List<Breeding.Batches.BatchBreedingEventParams>();

            Breeding.Batches.BatchBreedingEventParams postWeaningBreedingEventParams = null;
            Breeding.Batches.BatchBreedingEventParams detectionHeatOrCoveringOrAdoptionWeaning = null;
            Breeding.SowSheets.SowSheetBreedingEvent firstInducedCodingAfterTransfer = null;
            System.Guid? originPostWeaningProductionUnitId = null;
            System.Guid? centerPostWeaningProductionUnitId = null;
            System.Collections.Generic.Dictionary<Breeding.SowSheets.SowSheetBreedingEvent, Breeding.Batches.BatchBreedingEventParams> dictionaryEventBatchBreedingEventParams = new System.Collections.Generic.Dictionary<Breeding.SowSheets.SowSheetBreedingEvent, Breeding.Batches.BatchBreedingEventParams>();
            Breeding.SowSheets.SowSheetProductionUnitIdentity productionUnitIdentitySelected = sowSheet.ProductionUnitIdentities.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId));
            if (productionUnitIdentitySelected.Entry.Nature == Breeding.BreedingEventNature.TransferEntry && productionUnitIdentitySelected.Entry.Parity == parity)
            {
                originPostWeaningProductionUnitId = ((Breeding.SowSheets.SowSheetBreedingTransferEntry)productionUnitIdentitySelected.Entry).OriginProductionUnitId;
                centerPostWeaningProductionUnitId = productionUnitIdentitySelected.Entry.ProductionUnitId;
            }
            else if (productionUnitIdentitySelected.TransferOutput != null && productionUnitIdentitySelected.TransferOutput.Parity <= parity)
            {
                originPostWeaningProductionUnitId = productionUnitIdentitySelected.TransferOutput.ProductionUnitId;
                centerPostWeaningProductionUnitId = productionUnitIdentitySelected.TransferOutput.DestinationProductionUnitId;
            }
            
            foreach (Breeding.SowSheets.SowSheetBreedingEvent breedingEvent in updatedParityBreedingEvents)
            {
                var preferenceBatchesManagement = preferenceBatchManagements[breedingEvent.ProductionUnitId];
                var batchSchedule = batchSchedules[breedingEvent.ProductionUnitId];
                switch (breedingEvent.Kind)
                {
                    case Breeding.BreedingEventKind.Heat:
                        businessResult.Merge(CheckBreedingHeat(breedingEvent as Breeding.SowSheets.SowSheetBreedingHeat));
                        break;

                    case Breeding.BreedingEventKind.Covering:
                        Breeding.SowSheets.SowSheetBreedingCovering covering = breedingEvent as Breeding.SowSheets.SowSheetBreedingCovering;
                        Breeding.Lists.CoveringType coveringType = null;
                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(covering.CoveringTypeId))
                        {
                            coveringType = coveringTypes.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, covering.CoveringTypeId.Value));
                        }

                        System.Collections.Generic.List<Porc.Core.Breeding.Boars.BoarLookup> productionUnitBoars = new System.Collections.Generic.List<Porc.Core.Breeding.Boars.BoarLookup>();
                        if (boars.ContainsKey(covering.ProductionUnitId))
                        {
                            productionUnitBoars = boars[covering.ProductionUnitId];
                        }

                        businessResult.Merge(CheckBreedingCovering(covering, coveringType, productionUnitBoars, preferenceLimit, preferenceBatchesManagement, batchSchedule));
                        break;

                    case Breeding.BreedingEventKind.Ultrasonography:
                        businessResult.Merge(CheckBreedingUltrasonography(breedingEvent as SowSheetBreedingUltrasonography));

                        break;

                    case Breeding.BreedingEventKind.Farrowing:
                        Breeding.SowSheets.SowSheetBreedingFarrowing farrowing = breedingEvent as Breeding.SowSheets.SowSheetBreedingFarrowing;
                        Breeding.SowSheets.SowSheetBreedingFarrowing dbFarrowingEvent = sowSheet.BreedingEvents.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, farrowing.Id)) as Breeding.SowSheets.SowSheetBreedingFarrowing;
                        if (dbFarrowingEvent != null)
                        {
                            farrowing.ExistChild = dbFarrowingEvent.ExistChild;
                            farrowing.ExistBreederTattooing = dbFarrowingEvent.ExistBreederTattooing;
                            farrowing.FemalesTattooingNumber = dbFarrowingEvent.FemalesTattooingNumber;
                            farrowing.MalesTattooingNumber = dbFarrowingEvent.MalesTattooingNumber;
                            farrowing.StillbornsTattooingNumber = dbFarrowingEvent.StillbornsTattooingNumber;
                            farrowing.TattooingsMortalityMinDate = dbFarrowingEvent.TattooingsMortalityMinDate;
                            farrowing.ChildBreedId = dbFarrowingEvent.ChildBreedId;
                            if (dbFarrowingEvent.ExistBreederTattooing && Lanlavik.DateHelper.IsEqualTo(dbFarrowingEvent.EventDate, farrowing.EventDate) == false)
                            {
                                businessResult.AddError(() => farrowing.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.FarrowingDateUpdateError");
                            }
                        }

                        businessResult.Merge(CheckBreedingFarrowing(breedingEvent as SowSheetBreedingFarrowing, preferenceLimit, preferenceInputs[productionUnitId], preferenceBatchesManagement, batchSchedule, false));

                        break;

                    case Breeding.BreedingEventKind.Abortion:

                        businessResult.Merge(CheckBreedingAbortion(breedingEvent as SowSheetBreedingAbortion, preferenceLimit));

                        break;

                    case Breeding.BreedingEventKind.PostWeaning:
                        if (breedingEvent.Nature == BreedingEventNature.AdoptiveNursing)
                        {
                            businessResult.Merge(CheckBreedingAdoptiveWeaning(breedingEvent as SowSheetBreedingAdoptiveWeaning, preferenceLimit, preferenceInputs[productionUnitId], preferenceBatchesManagement, batchSchedule));
                        }
                        else
                        {
                            businessResult.Merge(CheckBreedingWeaning(breedingEvent as SowSheetBreedingWeaning, preferenceLimit, preferenceBatchesManagement, batchSchedule));
                        }

                        break;
                }

                breedingEvent.TransferBatchId = null;
                if (preferenceBatchManagements[productionUnitId].BatchesManagementMode != Breeding.Preferences.BatchesManagementMode.NoBatchesManagement)
                {
                    if (breedingEvent.Kind == Breeding.BreedingEventKind.Covering || breedingEvent.Kind == Breeding.BreedingEventKind.Heat ||
                        (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning && breedingEvent.Nature == Breeding.BreedingEventNature.AdoptiveNursing))
                    {
                        postWeaningBreedingEventParams = new Breeding.Batches.BatchBreedingEventParams()
                        {
                            Id = breedingEvent.Id,
                            Kind = breedingEvent.Kind,
                            Nature = breedingEvent.Nature,
                            ProductionUnitId = breedingEvent.ProductionUnitId,
                        };

                        if (breedingEvent.Kind != Breeding.BreedingEventKind.Heat)
                        {
                            batchBreedingEventParams.Add(postWeaningBreedingEventParams);
                        }

                        if (Lanlavik.GuidHelper.IsEqual(originPostWeaningProductionUnitId, postWeaningBreedingEventParams.ProductionUnitId))
                        {
                            detectionHeatOrCoveringOrAdoptionWeaning = postWeaningBreedingEventParams;
                        }
                    }

                    if (postWeaningBreedingEventParams != null)
                    {
                        if (breedingEvent.Kind == Breeding.BreedingEventKind.Covering)
                        {
                            postWeaningBreedingEventParams.CoveringDate = breedingEvent.EventDate;
                        }
                        else if (breedingEvent.Kind == Breeding.BreedingEventKind.Farrowing)
                        {
                            postWeaningBreedingEventParams.Id = breedingEvent.Id;
                            postWeaningBreedingEventParams.Kind = breedingEvent.Kind;
                            postWeaningBreedingEventParams.Nature = breedingEvent.Nature;
                            postWeaningBreedingEventParams.FarrowingDate = breedingEvent.EventDate;
                        }
                        else if (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning && breedingEvent.Nature != Breeding.BreedingEventNature.DeathWeaning)
                        {
                            postWeaningBreedingEventParams.Id = breedingEvent.Id;
                            postWeaningBreedingEventParams.Kind = breedingEvent.Kind;
                            postWeaningBreedingEventParams.Nature = breedingEvent.Nature;
                            postWeaningBreedingEventParams.WeaningDate = breedingEvent.EventDate;
                        }

                        if (Lanlavik.GuidHelper.IsEqual(breedingEvent.ProductionUnitId, productionUnitId))
                        {

                            postWeaningBreedingEventParams.ProductionUnitId = breedingEvent.ProductionUnitId;
                            if (Lanlavik.GuidHelper.IsNullOrEmpty(breedingEvent.BatchId) == false)
                            {
                                postWeaningBreedingEventParams.BatchId = breedingEvent.BatchId;
                                
                            }
                        }

                        if (breedingEvent.Kind != Breeding.BreedingEventKind.Heat)
                        {
                            dictionaryEventBatchBreedingEventParams.Add(breedingEvent, postWeaningBreedingEventParams);
                        }

                        if (detectionHeatOrCoveringOrAdoptionWeaning != null
                            && !Lanlavik.GuidHelper.IsEqual(breedingEvent.ProductionUnitId, originPostWeaningProductionUnitId)
                            && !Lanlavik.GuidHelper.IsEqual(originPostWeaningProductionUnitId, productionUnitId)
                            && postWeaningBreedingEventParams == detectionHeatOrCoveringOrAdoptionWeaning)
                        {
                            detectionHeatOrCoveringOrAdoptionWeaning = null;
                        }

                        if (detectionHeatOrCoveringOrAdoptionWeaning != null && postWeaningBreedingEventParams == detectionHeatOrCoveringOrAdoptionWeaning)
                        {
                            firstInducedCodingAfterTransfer = breedingEvent;
                        }
                    }
                }

                businessResult.Merge(Lanlavik.Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => breedingEvent.EventDate, CheckPresent(breedingEvent.Kind, breedingEvent.Nature, breedingEvent.EventDate.Value, sowSheet.ProductionUnitIdentities.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.ProductionUnitId, breedingEvent.ProductionUnitId)))));
                if (businessResult.IsSuccess == false)
                {
                    break;
                }

                switch (breedingEvent.Kind)
                {
                    case Breeding.BreedingEventKind.Covering:
                        covignNumberAtStart++;
                        ovuNumberAtStart = 0;
                        break;
                    case Breeding.BreedingEventKind.Ultrasonography:
                        ovuNumberAtStart++;
                        break;
                    case Breeding.BreedingEventKind.Heat:
                        heatNumberAtStart++;
                        break;
                    case Breeding.BreedingEventKind.PostWeaning:
                        if (breedingEvent.Nature == Breeding.BreedingEventNature.AdoptiveNursing)
                        {
                            adoptionNumberAtStart++;
                        }
                        break;
                    case Breeding.BreedingEventKind.Farrowing:
                    case Breeding.BreedingEventKind.Abortion:
                    default:
                        break;
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Covering
                    && covignNumberAtStart > preferenceLimit.CoveringsByParityMaxNumber)
                {
                    businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNumberMax, "Core.Breeding.SowSheets.Errors.CoveringNumberMaxInvalid", preferenceLimit.CoveringsByParityMaxNumber);
                    break;
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Ultrasonography
                    && ovuNumberAtStart > Lanlavik.Porc.Core.Common.Constants.UltrasonographyCoveringNumberMax)
                {
                    businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNumberMax, "Core.Breeding.SowSheets.Errors.UltrasonographyNumberMaxInvalid", previousCoveringCurrentParity.EventDate);
                    break;
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning
                && breedingEvent.Nature == Breeding.BreedingEventNature.AdoptiveNursing
                && adoptionNumberAtStart > Lanlavik.Porc.Core.Common.Constants.AdoptiveWeaningParityNumberMax)
                {
                    businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNumberMax, "Core.Breeding.SowSheets.Errors.AdoptiveWeaningNumberMaxInvalid");
                    break;
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Heat
                && heatNumberAtStart > Lanlavik.Porc.Core.Common.Constants.HeatParityNumberMax)
                {
                    businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNumberMax, "Core.Breeding.SowSheets.Errors.HeatNumberMaxInvalid");
                    break;
                }

                businessResult.Merge(Lanlavik.Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => breedingEvent.EventDate,
                Lanlavik.Porc.Core.Breeding.SowRule.CheckAgeAtEvent(sowSheet.FarmIdentity.BirthDate.Value, parity, breedingEvent.EventDate.Value, breedingEvent.Kind, preferenceLimit)));

                if (businessResult.IsSuccess == false)
                {
                    break;
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Abortion && previousCoveringCurrentParity != null)
                {
                    if (previousCoveringCurrentParity.EventDate != null)
                    {
                        breedingEvent.Nature = Breeding.SowRule.GetAbortionNature(ConvertSowSheetBreedingEventToBreedingEvent(breedingEvent), null, previousCoveringCurrentParity.EventDate.Value, preferenceLimit.CoveringAbortionNewParityIntervalMin ?? 0, preferenceLimit.CoveringAbortionForAdoptionIntervalMin ?? 0);
                    }
                }

                if (previousEventCurrentParity == null)
                {
                    if (previousEventParity != null)
                    {
                        if ((previousEventParity.Kind != Breeding.BreedingEventKind.PostWeaning || (previousEventParity.Nature != Breeding.BreedingEventNature.WeaningKillDeath && previousEventParity.Nature != Breeding.BreedingEventNature.AdoptiveNursing)) 
                            && !(previousEventParity.Kind == Breeding.BreedingEventKind.Abortion && previousEventParityLastCovering != null && previousEventParity.EventDate.Value.Subtract(previousEventParityLastCovering.EventDate.Value).Days >= (preferenceLimit.CoveringAbortionNewParityIntervalMin ?? int.MaxValue)))
                        {
                            businessResult.AddError(() => breedingEvent, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.EventNotCompatible");
                            break;
                        }
                    }

                    if (IsBreedingEventCompatible(Breeding.BreedingEventKind.None, Breeding.BreedingEventNature.CodingFirst, true, breedingEvent.Kind, breedingEvent.Nature) == false)
                    {
                        businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.ParityFirstEventInvalid");
                        break;
                    }
                }
                else
                {
                    if (IsBreedingEventCompatible(previousEventCurrentParity.Kind, previousEventCurrentParity.Nature, previousEventCurrentParity.IsReal, breedingEvent.Kind, breedingEvent.Nature) == false)
                    {
                        if (breedingEvent.Kind == Breeding.BreedingEventKind.Covering || breedingEvent.Kind == Breeding.BreedingEventKind.Farrowing)
                        {
                            if (previousNonPostWeaningEventCurrentParity != null)
                            {
                                businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.EventNotCompatibleWithPreviousEventNewParity", Lanlavik.Data.EnumHelper.GetResourceString(breedingEvent.Kind), Lanlavik.Data.EnumHelper.GetResourceString(previousEventCurrentParity.Kind));
                                break;
                            }
                        }

                        businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.EventNotCompatibleWithPreviousEvent", GetEventLabelWhenNotCompatible(breedingEvent.Kind, breedingEvent.Nature), GetEventLabelWhenNotCompatible(previousEventCurrentParity.Kind, previousEventCurrentParity.Nature));
                        break;
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning && breedingEvent.Nature == Breeding.BreedingEventNature.AdoptiveNursing
                    && previousNonPostWeaningEventCurrentParity != null && !Lanlavik.GuidHelper.IsEqual(previousNonPostWeaningEventCurrentParity.ProductionUnitId, breedingEvent.ProductionUnitId))
                {
                    businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.AdoptiveWeaningAfterTransfer");
                }

                if (
                    previousEventCurrentParity == null && parityMinStartDate.HasValue && Lanlavik.DateHelper.IsLessThan(breedingEvent.EventDate, parityMinStartDate) == true)
                {
                    businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.ParityStartDateInvalid", parityMinStartDate.Value);
                    break;
                }

                if (previousEventCurrentParity == null && previousEventParityFarrowingOrAbortion != null && Lanlavik.DateHelper.IsLessThan(breedingEvent.EventDate, previousEventParityFarrowingOrAbortion.EventDate) == true)
                {
                    businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.CoveringBeforeFarrowingInvalid", previousEventParityFarrowingOrAbortion.EventDate.Value);
                    break;
                }

                if (previousEventParityLastPostWeaning != null && (breedingEvent.Kind == Breeding.BreedingEventKind.Abortion || breedingEvent.Kind == Breeding.BreedingEventKind.Farrowing)
                    && Lanlavik.DateHelper.IsLessThanOrEqualTo(breedingEvent.EventDate, previousEventParityLastPostWeaning.EventDate.Value) == true)
                {
                    businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.FarrowingBeforeWeaningInvalid", previousEventParityLastPostWeaning.EventDate.Value);
                    break;
                }

                if (nextEventParity != null && (breedingEvent.Kind == Breeding.BreedingEventKind.Abortion || breedingEvent.Kind == Breeding.BreedingEventKind.Farrowing)
                    && Lanlavik.DateHelper.IsGreaterThan(breedingEvent.EventDate, nextEventParity.EventDate.Value) == true)
                {
                    businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.EventNotCompatible");
                    break;
                }

                if (previousEventCurrentParity != null
                    && previousEventCurrentParity.Kind == breedingEvent.Kind
                    && Lanlavik.DateHelper.IsEqualTo(previousEventCurrentParity.EventDate, breedingEvent.EventDate) == true)
                {
                    businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoEventSameKindAndDateError", Lanlavik.Data.EnumHelper.GetResourceString(breedingEvent.Kind));
                    break;
                }

                if (previousEventCurrentParity == null && previousEventParity != null)
                {
                    int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousEventParity.EventDate.Value).Days;
                    if (eventDateDifference > preferenceLimit.EventCoveringIntervalMax)
                    {
                        businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringPreviousEventMaxInvalid", preferenceLimit.EventCoveringIntervalMax);
                        break;
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Heat && previousEventCurrentParity != null)
                {
                    int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousEventCurrentParity.EventDate.Value).Days;
                    if (eventDateDifference > preferenceLimit.EventCoveringIntervalMax)
                    {
                        businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringPreviousEventMaxInvalid", preferenceLimit.EventCoveringIntervalMax);
                        break;
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Covering)
                {
                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference < preferenceLimit.BetweenTwoCoveringsIntervalMin)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringCoveringMinInvalid", preferenceLimit.BetweenTwoCoveringsIntervalMin);
                            break;
                        }
                    }

                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference > preferenceLimit.BetweenTwoCoveringsIntervalMax)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringCoveringMaxInvalid", preferenceLimit.BetweenTwoCoveringsIntervalMax);
                            break;
                        }
                    }

                    if (previousEventCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousEventCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference > preferenceLimit.EventCoveringIntervalMax)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringPreviousEventMaxInvalid", preferenceLimit.EventCoveringIntervalMax);
                            break;
                        }
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Ultrasonography)
                {
                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference < preferenceLimit.CoveringUltrasonIntervalMin)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringUltrasonographyMinInvalid", preferenceLimit.CoveringUltrasonIntervalMin);
                            break;
                        }
                    }

                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference > preferenceLimit.CoveringUltrasonIntervalMax)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringUltrasonographyMaxInvalid", preferenceLimit.CoveringUltrasonIntervalMax);
                            break;
                        }
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Farrowing)
                {
                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference < preferenceLimit.CoveringFarrowingIntervalMin)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringFarrowingMinInvalid", preferenceLimit.CoveringFarrowingIntervalMin);
                            break;
                        }
                    }

                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference > preferenceLimit.CoveringFarrowingIntervalMax)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringFarrowingMaxInvalid", preferenceLimit.CoveringFarrowingIntervalMax);
                            break;
                        }
                    }

                    if (previousEventParityFarrowing != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousEventParityFarrowing.EventDate.Value).Days;
                        if (eventDateDifference < (preferenceLimit.BetweenTwoFarrowingsIntervalMin ?? 0))
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingFarrowingMinInvalid", preferenceLimit.BetweenTwoFarrowingsIntervalMin);
                            break;
                        }
                    }

                    if (nextEventParityFarrowing != null)
                    {
                        int eventDateDifference = nextEventParityFarrowing.EventDate.Value.Subtract(breedingEvent.EventDate.Value).Days;
                        if (eventDateDifference < (preferenceLimit.BetweenTwoFarrowingsIntervalMin ?? 0))
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingFarrowingMinInvalid", preferenceLimit.BetweenTwoFarrowingsIntervalMin);
                            break;
                        }
                    }

                    Breeding.SowSheets.SowSheetBreedingFarrowing farrowingEvent = breedingEvent as Breeding.SowSheets.SowSheetBreedingFarrowing;
                    if (!preferenceInputs[farrowingEvent.ProductionUnitId].IsTattooingWithoutCrossBreed
                        && farrowingEvent.FemalesTattooingNumber + farrowingEvent.MalesTattooingNumber + farrowingEvent.StillbornsTattooingNumber > 0)
                    {
                        Breeding.SowSheets.SowSheetBreedingCovering currentCovering = sowSheet.BreedingEvents.Where(item => item.Kind == Breeding.BreedingEventKind.Covering && item.Parity == parity)
                            .OrderByDescending(item => item.EventDate).FirstOrDefault() as Breeding.SowSheets.SowSheetBreedingCovering;
                        System.Collections.Generic.List<Porc.Core.Breeding.Boars.BoarLookup> currentCoveringBoars = new System.Collections.Generic.List<Porc.Core.Breeding.Boars.BoarLookup>();
                        if (boars.ContainsKey(currentCovering.ProductionUnitId))
                        {
                            currentCoveringBoars = boars[currentCovering.ProductionUnitId];
                        }

                        var actualBoarBreedIdResult = GetBoarBreed(currentCovering, currentCoveringBoars);
                        System.Nullable<System.Guid> actualBoarBreedId = actualBoarBreedIdResult.Value;
                        System.Nullable<System.Guid> currentBoarBreedId = actualBoarBreedIdResult.Value;
                        Breeding.SowSheets.SowSheetBreedingCovering calculatedCovering = previousCoveringCurrentParity;
                        System.Collections.Generic.List<Porc.Core.Breeding.Boars.BoarLookup> calculatedCoveringBoars = new System.Collections.Generic.List<Porc.Core.Breeding.Boars.BoarLookup>();
                        if (boars.ContainsKey(calculatedCovering.ProductionUnitId))
                        {
                            calculatedCoveringBoars = boars[calculatedCovering.ProductionUnitId];
                        }

                        var currentBoarBreedIdResult = GetBoarBreed(calculatedCovering, calculatedCoveringBoars);
                        businessResult.Merge(currentBoarBreedIdResult);
                        if (businessResult.IsSuccess)
                        {
                            currentBoarBreedId = currentBoarBreedIdResult.Value;
                            if (Lanlavik.GuidHelper.IsNullOrEmpty(currentBoarBreedId))
                            {
                                businessResult.AddError(() => calculatedCovering.BoarId1, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedMandatory");                                
                            }
                            else if (!Lanlavik.GuidHelper.IsNullOrEmpty(actualBoarBreedId)
                                && !Lanlavik.GuidHelper.IsEqual(actualBoarBreedId, currentBoarBreedId))
                            {
                                var actualCurrentBoarBreed = breeds.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, actualBoarBreedId));
                                businessResult.AddError(() => calculatedCovering.BoarId1, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedChange", actualCurrentBoarBreed == null ? string.Empty : actualCurrentBoarBreed.Code);
                                
                            }
                        }

                        if (businessResult.IsSuccess)
                        {
                            Porc.Core.Genetic.Lists.CrossBreed selectedCrossBreed = crossBreeds[calculatedCovering.ProductionUnitId].FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.FatherBreedId, currentBoarBreedId)
                                && Lanlavik.GuidHelper.IsEqual(item.MotherBreedId, sowSheet.FarmIdentity.BreedId)
                                && Lanlavik.GuidHelper.IsEqual(item.ChildBreedId, farrowingEvent.ChildBreedId));
                            Porc.Core.Genetic.Lists.CoveringCondition? coveringCondition = null;
                            if (selectedCrossBreed != null)
                            {
                                coveringCondition = selectedCrossBreed.CoveringCondition;
                            }
                            else
                            {
                                coveringCondition = GetCoveringCondition(currentCovering);
                            }

                            if (coveringCondition != null)
                            {
                                businessResult.Merge(CheckCoveringCondition(calculatedCovering, coveringCondition.Value, calculatedCoveringBoars));
                            }
                        }
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning)
                {
                    if (previousFarrowingCurrentParity != null && (breedingEvent.Nature == Breeding.BreedingEventNature.DeathWeaning || breedingEvent.Nature == Breeding.BreedingEventNature.WeaningKillDeath))
                    {

                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousFarrowingCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference > preferenceLimit.WeaningPigletsAgeMax)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingWeaningMaxInvalid", preferenceLimit.WeaningPigletsAgeMax);
                            break;
                        }
                    }

                    if (previousFarrowingCurrentParity != null && (breedingEvent.Nature == Breeding.BreedingEventNature.WeaningKillDeath || breedingEvent.Nature == Breeding.BreedingEventNature.DeathWeaning))
                    {
                        var eventWeaning = breedingEvent as Breeding.SowSheets.SowSheetBreedingWeaning;
                        if (eventWeaning != null && eventWeaning.WeanedByNumber > 0)
                        {
                            int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousFarrowingCurrentParity.EventDate.Value).Days;
                            if (eventDateDifference < 1)
                            {
                                businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingWeaningMinInvalid");
                                break;
                            }
                        }
                    }

                    if (breedingEvent.Nature == Breeding.BreedingEventNature.AdoptiveNursing)
                    {
                        Breeding.SowSheets.SowSheetBreedingAdoptiveWeaning eventAdoptiveWeaning = breedingEvent as Breeding.SowSheets.SowSheetBreedingAdoptiveWeaning;
                        if (eventAdoptiveWeaning.WeanedByNumber > 0 && previousEventCurrentParity != null)
                        {
                            int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousEventCurrentParity.EventDate.Value).Days;
                            if (eventDateDifference > (eventAdoptiveWeaning.WeanedAverageAge ?? 0))
                            {
                                businessResult.AddError(() => eventAdoptiveWeaning.WeanedAverageAge, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.WeanedAverageAgeInvalid, "Core.Breeding.SowSheets.Errors.AdoptiveWeanedAverageAgeInvalid", breedingEvent.EventDate.Value.Subtract(previousEventCurrentParity.EventDate.Value).Days);
                            }
                        }
                    }

                    if (previousNonPostWeaningEventCurrentParity != null && breedingEvent.Nature == Breeding.BreedingEventNature.AdoptiveNursing)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousNonPostWeaningEventCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference > preferenceLimit.LactationDurationMax)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.LactationDurationMaxInvalid", preferenceLimit.LactationDurationMax);
                            break;
                        }
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.Abortion)
                {
                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference < preferenceLimit.CoveringAbortionIntervalMin)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringAbortionMinInvalid", preferenceLimit.CoveringAbortionIntervalMin);
                            break;
                        }
                    }

                    if (previousCoveringCurrentParity != null)
                    {
                        int eventDateDifference = breedingEvent.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days;
                        if (eventDateDifference > preferenceLimit.CoveringAbortionIntervalMax)
                        {
                            businessResult.AddError(() => breedingEvent.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringAbortionMaxInvalid", preferenceLimit.CoveringAbortionIntervalMax);
                            break;
                        }
                    }
                }

                if (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning
                    && breedingEvent.Nature == Breeding.BreedingEventNature.AdoptiveNursing)
                {
                    Breeding.SowSheets.SowSheetBreedingAdoptiveWeaning eventAdoptiveWeaning = breedingEvent as Breeding.SowSheets.SowSheetBreedingAdoptiveWeaning;
                    foreach (Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue item in eventAdoptiveWeaning.PigletMortalityValues)
                    {
                        businessResult.Merge(Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueRule.CheckPigletMortalityDateAtAdoptedWeaning(item, previousEventCurrentParity.EventDate.Value, previousEventCurrentParity.Kind, previousEventCurrentParity.Nature, eventAdoptiveWeaning.EventDate));
                    }
                }

                previousEventCurrentParity = breedingEvent;
                if (breedingEvent.Kind == BreedingEventKind.Covering)
                {
                    previousCoveringCurrentParity = breedingEvent as Breeding.SowSheets.SowSheetBreedingCovering;
                }
                else if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                {
                    previousFarrowingCurrentParity = breedingEvent as Breeding.SowSheets.SowSheetBreedingFarrowing;
                    previousNonPostWeaningEventCurrentParity = breedingEvent;
                }
                else if (breedingEvent.Kind == BreedingEventKind.Abortion)
                {
                    previousNonPostWeaningEventCurrentParity = breedingEvent;
                }
                else if (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning
                    && breedingEvent.Nature == Breeding.BreedingEventNature.DeathWeaning)
                {
                    weaningCurrentParity = breedingEvent as Breeding.SowSheets.SowSheetBreedingWeaning;
                }
                else if (breedingEvent.Kind == Breeding.BreedingEventKind.PostWeaning
                    && breedingEvent.Nature == Breeding.BreedingEventNature.WeaningKillDeath)
                {
                    postWeaningCurrentParity = breedingEvent as Breeding.SowSheets.SowSheetBreedingWeaning;
                }
            }

            // Vérification du placement de la prochaine IA
            if (businessResult.IsSuccess && previousEventCurrentParity != null && nextEventParity != null)
            {
                int eventDateDifference = nextEventParity.EventDate.Value.Subtract(previousEventCurrentParity.EventDate.Value).Days;
                if (eventDateDifference > preferenceLimit.EventCoveringIntervalMax)
                {
                    businessResult.AddError(() => previousEventCurrentParity.EventDate, Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringPreviousEventMaxInvalid", preferenceLimit.EventCoveringIntervalMax);
                }
            }

            if (businessResult.IsSuccess && previousEventCurrentParity != null && nextEventParity != null)
            {
                if (!(previousEventCurrentParity.Kind == BreedingEventKind.PostWeaning && (previousEventCurrentParity.Nature == BreedingEventNature.WeaningKillDeath || previousEventCurrentParity.Nature == BreedingEventNature.AdoptiveNursing))
                    && !(previousEventCurrentParity.Kind == BreedingEventKind.Abortion && previousCoveringCurrentParity != null && previousEventCurrentParity.EventDate.Value.Subtract(previousCoveringCurrentParity.EventDate.Value).Days >= (preferenceLimit.CoveringAbortionNewParityIntervalMin ?? int.MaxValue)))
                {
                    businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.SowSheets.Errors.ParityNotComplete");
                }            
            }

            if (businessResult.IsSuccess)
            {
                if (productionUnitIdentitySelected.Output != null && productionUnitIdentitySelected.Output.EventDate.HasValue || productionUnitIdentitySelected.TransferOutput != null && productionUnitIdentitySelected.TransferOutput.EventDate.HasValue)
                {
                    Breeding.SowSheets.SowSheetBreedingEvent outputToPerform = null;
                    if (productionUnitIdentitySelected.TransferOutput != null && productionUnitIdentitySelected.TransferOutput.EventDate.HasValue)
                    {
                        outputToPerform = productionUnitIdentitySelected.TransferOutput;
                    }
                    else
                    {
                        outputToPerform = productionUnitIdentitySelected.Output;
                    }

                    if (previousEventCurrentParity != null
                        && Lanlavik.GuidHelper.IsEqual(previousEventCurrentParity.ProductionUnitId, outputToPerform.ProductionUnitId))
                    {
                        if (previousEventCurrentParity.Kind == BreedingEventKind.Farrowing || (previousEventCurrentParity.Kind == BreedingEventKind.PostWeaning && previousEventCurrentParity.Nature == BreedingEventNature.DeathWeaning))
                        {
                            businessResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.SowSheet.EventNotCompatible, "Core.Breeding.Inputs.Outputs.Errors.WeaningInformationMandatory");
                        }
                    }    
                }
            }

            if (businessResult.IsSuccess && previousFarrowingCurrentParity != null)
            {
                businessResult.Merge(CheckPigletsBalanceNormalParity(previousFarrowingCurrentParity, weaningCurrentParity, postWeaningCurrentParity, preferenceInputs[previousFarrowingCurrentParity.ProductionUnitId]));
            }

            if (previousFarrowingCurrentParity != null && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(previousFarrowingCurrentParity.PigletMortalityValues))
            {
                businessResult.Merge(CheckPigletMortalityValuesNormalParity(previousFarrowingCurrentParity.PigletMortalityValues, previousFarrowingCurrentParity,
                    weaningCurrentParity, postWeaningCurrentParity, preferenceLimit, preferenceInputs[previousFarrowingCurrentParity.ProductionUnitId]));
            }

            if (businessResult.IsSuccess && batchBreedingEventParams.Any(item => Lanlavik.GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId)))
            {
                Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> resultBatch = Lanlavik.Porc.Core.Breeding.Batches.BatchRule.CheckBatches(
                    batchBreedingEventParams.Where(item => Lanlavik.GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId)).ToList(), batchSchedules[productionUnitId]);
                if (resultBatch.IsSuccess == false)
                {
                    if (resultBatch.Value != null && resultBatch.Value.Any())
                    {
                        foreach (System.Guid breedingEventId in resultBatch.Value)
                        {
                            Breeding.SowSheets.SowSheetBreedingEvent eventWithError = updatedParityBreedingEvents.First(item => Lanlavik.GuidHelper.IsEqual(item.Id, breedingEventId));
                            if (eventWithError != null)
                            {
                                if (eventWithError.Kind == Breeding.BreedingEventKind.Covering)
                                {
                                    businessResult.AddError(() => eventWithError.BatchId, Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchInvalid, "Core.Breeding.SowSheets.Errors.CoveringBatchInvalid");
                                }
                                else if (eventWithError.Kind == Breeding.BreedingEventKind.Farrowing)
                                {
                                    businessResult.AddError(() => eventWithError.BatchId, Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchInvalid, "Core.Breeding.SowSheets.Errors.FarrowingBatchInvalid");
                                }
                                else if (eventWithError.Kind == Breeding.BreedingEventKind.PostWeaning)
                                {
                                    businessResult.AddError(() => eventWithError.BatchId, Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchInvalid, "Core.Breeding.SowSheets.Errors.WeaningBatchInvalid");
                                }
                            }
                            else
                            {
                                throw new System.Collections.Generic.KeyNotFoundException("Impossible de trouver l'événement");
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    UpdateBatchSequences(dictionaryEventBatchBreedingEventParams, productionUnitIdentitySelected.Entry);
                }
            }

            if (businessResult.IsSuccess && detectionHeatOrCoveringOrAdoptionWeaning != null && centerPostWeaningProductionUnitId.HasValue)
            {
                System.Guid? batchIdForTransfer = null;
                if (Lanlavik.GuidHelper.IsEqual(firstInducedCodingAfterTransfer.ProductionUnitId, originPostWeaningProductionUnitId))
                {
                    if (firstInducedCodingAfterTransfer.Kind == BreedingEventKind.Covering
                        || (firstInducedCodingAfterTransfer.Kind == BreedingEventKind.Ultrasonography && firstInducedCodingAfterTransfer.Nature != BreedingEventNature.NegativeUltrasonography))
                    {
                        Lanlavik.Data.BusinessResult<System.Guid?> resultDefaultBatch = Lanlavik.Porc.Core.Breeding.Batches.BatchRule.GetDefaultBatch(detectionHeatOrCoveringOrAdoptionWeaning, batchSchedules[centerPostWeaningProductionUnitId.Value]);
                        if (resultDefaultBatch.IsSuccess && resultDefaultBatch.Value.HasValue)
                        {
                            batchIdForTransfer = resultDefaultBatch.Value;
                        }
                    }
                }
                else
                {
                    batchIdForTransfer = firstInducedCodingAfterTransfer.BatchId;
                }

                foreach (Breeding.SowSheets.SowSheetBreedingEvent breedingEvent in updatedParityBreedingEvents)
                {
                    if (Lanlavik.GuidHelper.IsEqual(breedingEvent.ProductionUnitId, originPostWeaningProductionUnitId)
                         && dictionaryEventBatchBreedingEventParams.ContainsKey(breedingEvent)
                         && dictionaryEventBatchBreedingEventParams[breedingEvent] == detectionHeatOrCoveringOrAdoptionWeaning)
                    {
                        breedingEvent.TransferBatchId = batchIdForTransfer;
                    }
                }
            }

            if (businessResult.IsSuccess)
            {
                businessResult.Value = updatedParityBreedingEvents;
            }

            return businessResult;
        }
    }
}
