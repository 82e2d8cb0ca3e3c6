/*
 * Rules for a sow's breeding sheet: which events may be added to a parity, whether a parity may be
 * added or deleted, and validation of covering and abortion entries. All members are static and
 * keep no state; every input comes in as a parameter. LoadPossibleEvents and CanAddParity decide
 * from counts, kinds, dates and production units of the existing events, and CanAddParity calls
 * GetFertilizedCovering to judge a parity that ended in abortion. Each public check runs its
 * private mandatory-value check first and does the detailed checks only when that passed, so date
 * errors hide the later errors.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Provides methods for manage business rules over sow sheet.
    /// </summary>
    public static partial class SowSheetRule
    {
        /// <summary>
        /// Builds the menu of event kinds the user may add to the current parity from counts in the
        /// events list and the preferences. Each block below adds at most one SowSheetNewEvent, in
        /// a fixed order: heat, covering, ultrasonography, farrowing, abortion, then the three
        /// castration natures. The result never carries violations, and its Value may be an empty
        /// list.
        /// </summary>
        public static BusinessResult<List<SowSheetNewEvent>> LoadPossibleEvents(List<SowSheetBreedingEvent> events, Guid productionUnitId, PreferenceInputProductionUnit preferenceInput, PreferenceLimit preferenceLimit)
        {
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }

            BusinessResult<List<SowSheetNewEvent>> result = new BusinessResult<List<SowSheetNewEvent>>() 
            { 
                Value = new List<SowSheetNewEvent>() 
            };
            // Gérer les chaleurs.
             if (preferenceInput.IsInputHeatManaging && events.Count(item => item.Kind == BreedingEventKind.Heat) < Constants.HeatParityNumberMax)
                 {
                     // Heat is offered only when heat input is managed and the parity still has
                     // fewer heats than Constants.HeatParityNumberMax.
                     result.Value.Add(new SowSheetNewEvent()
                     {
                         Kind = BreedingEventKind.Heat,
                         Nature = BreedingEventNature.None
                     });
                 }
             // Gérer les saillies
             if (preferenceInput.IsInputCoveringEvent && events.Count(item => item.Kind == BreedingEventKind.Covering) < preferenceLimit.CoveringsByParityMaxNumber)
                 {
                     // The count includes every covering, real or not. With
                     // CoveringsByParityMaxNumber at 3, a third covering removes this entry from
                     // the menu.
                     result.Value.Add(new SowSheetNewEvent()
                     {
                         Kind = BreedingEventKind.Covering,
                         Nature = BreedingEventNature.TrueCovering
                     });
                 }
            // Constating Covering.
            if (preferenceInput.IsInputCoveringEvent && events.Count(item => item.Kind == BreedingEventKind.Ultrasonography) < Constants.UltrasonographyCoveringNumberMax * events.Count(item => item.Kind == BreedingEventKind.Covering && item.IsReal))
                 {
                     // The ultrasonography cap grows with the number of real coverings (IsReal),
                     // so with no real covering the product is zero and no check can be offered.
                     // This entry depends on the covering-input flag, not on a separate
                     // ultrasonography setting.
                     result.Value.Add(new SowSheetNewEvent()
                     {
                         Kind = BreedingEventKind.Ultrasonography,
                         Nature = BreedingEventNature.CoveringCaliberCheck
                     });
                 }
            // Gérer les mises bas.
            if (!events.Exists(item => item.Kind == BreedingEventKind.Farrowing) && (!preferenceInput.IsInputCoveringEvent || events.Count(item => item.Kind == BreedingEventKind.Abortion) < events.Count(item => item.Kind == BreedingEventKind.Covering)))
            {
                // Offered once per parity. When covering input is on, every covering must not
                // already be matched by an abortion: with 1 covering and 0 abortions it is
                // offered, but after 1 abortion 1 < 1 fails until a new covering is added.
                result.Value.Add(new SowSheetNewEvent()
                {
                    Kind = BreedingEventKind.Farrowing,
                    Nature = BreedingEventNature.None
                });
            }
            // Gérer les avortements
            if (!preferenceInput.IsInputCoveringEvent || events.Count(item => item.Kind == BreedingEventKind.Abortion || item.Kind == BreedingEventKind.Farrowing) < events.Count(item => item.Kind == BreedingEventKind.Covering))
            {
                // Abortions and farrowings share one budget against the coverings. With 2
                // coverings, 1 abortion and no farrowing, 1 < 2 so abortion is offered; adding a
                // farrowing makes 2 < 2 false. Without covering input it is always offered.
                result.Value.Add(new SowSheetNewEvent()
                {
                    Kind = BreedingEventKind.Abortion,
                    Nature = BreedingEventNature.None
                });
            }            
            // Castration entries need a farrowing recorded in this production unit. A farrowing
            // made in another unit does not count. The NaturalCastration nature is then offered
            // only if none exists yet.
            if (events.Exists(item => item.Kind == BreedingEventKind.Farrowing && GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId)))
            {
                if (!events.Exists(item => item.Kind == BreedingEventKind.NaturalCastration && item.Nature == BreedingEventNature.NaturalCastration))
                {
                    result.Value.Add(new SowSheetNewEvent()
                    {
                        Kind = BreedingEventKind.NaturalCastration,
                        Nature = BreedingEventNature.NaturalCastration
                    });
                }
            }
            // MainCastration
            if (events.Exists(item => item.Kind == BreedingEventKind.Farrowing && GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId)))
            {
                // Same gate as above: MainCastration is offered at most once, after a farrowing in
                // this unit.
                if (!events.Exists(item => item.Kind == BreedingEventKind.NaturalCastration && item.Nature == BreedingEventNature.MainCastration))
                {
                    result.Value.Add(new SowSheetNewEvent()
                    {
                        Kind = BreedingEventKind.NaturalCastration,
                        Nature = BreedingEventNature.MainCastration
                    });
                }
            }
            
            // GenerationalCastration needs one of two paths. Either a farrowing here plus an
            // existing MainCastration, or no farrowing anywhere plus an abortion recorded in this
            // unit. Either way, the number already entered must stay below
            // Constants.AdoptiveWeaningParityNumberMax.
            if ((events.Exists(item => item.Kind == BreedingEventKind.Farrowing && GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId)) && events.Exists(item => item.Kind == BreedingEventKind.NaturalCastration && item.Nature == BreedingEventNature.MainCastration))
                || (!events.Exists(item => item.Kind == BreedingEventKind.Farrowing) && events.Exists(item => item.Kind == BreedingEventKind.Abortion && GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId))))
            {
                if (events.Count(item => item.Kind == BreedingEventKind.NaturalCastration && item.Nature == BreedingEventNature.GenerationalCastration) < Constants.AdoptiveWeaningParityNumberMax)
                {
                    result.Value.Add(new SowSheetNewEvent()
                    {
                        Kind = BreedingEventKind.NaturalCastration,
                        Nature = BreedingEventNature.GenerationalCastration,
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Decides whether a new parity may start after the given entry. It finds the sow's latest
        /// event, picks a reference event to test against, then requires every condition in the
        /// final expression. The only accepted closing events are main or generational castration,
        /// or an abortion far enough after its fertilizing covering. An empty history also passes
        /// that last test.
        /// </summary>
        public static bool CanAddParity(Guid productionUnitId, SowSheetBreedingEvent entry, SowSheetBreedingEvent output, List<SowSheetBreedingEvent> breedingEvents, PreferenceLimit preferenceLimit)
        {
            if(entry == null)
            {
                throw new ArgumentNullException("entry");
            }
            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            bool result = true;
            bool isAbortionNewParityValid = false;
            // Highest parity first, then latest date, then higher Kind value to break same-day
            // ties. A null Parity sorts as the smallest value, so those events come last. The
            // first item is the event that closes the sow's history.
            List<SowSheetBreedingEvent> eventByParityDescending = breedingEvents.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).ThenByDescending(item => item.Kind).ToList();
            SowSheetBreedingEvent lastEvent = eventByParityDescending.FirstOrDefault();

            SowSheetBreedingEvent lastEventWithoutGestating = eventByParityDescending.FirstOrDefault();
            // The entry becomes the reference when there are no events, or when the latest event
            // falls on an earlier calendar day than the entry. Time of day is ignored, so a
            // same-day latest event stays the reference.
            if (lastEventWithoutGestating == null || DateHelper.IsLessThan(lastEventWithoutGestating.EventDate, entry.EventDate, DateComparisonType.DateOnly))
            {
                lastEventWithoutGestating = entry;
            }
            if (lastEventWithoutGestating != null)
            {
                // A parity ending in abortion counts as closed only when the abortion came long
                // enough after the covering that GetFertilizedCovering finds for that parity and
                // date. If no covering is found, the flag stays false.
                if (lastEvent != null && lastEvent.Kind == BreedingEventKind.Abortion)
                {
                    var abortionCoveringEvent = GetFertilizedCovering(lastEvent.Parity.Value, lastEvent.EventDate, breedingEvents);
                    if (abortionCoveringEvent != null)
                    {
                        // Whole days from covering to abortion are compared with the minimum
                        // interval. For example, a covering on day 0, an abortion 40 days later
                        // and a minimum of 35 give true. An unset minimum becomes Int32.MaxValue,
                        // which no day count reaches.
                        isAbortionNewParityValid = (lastEvent.EventDate.Value.Subtract(abortionCoveringEvent.EventDate.Value).Days >= preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(Int32.MaxValue));
                    }
                }
                // The reference must not be an Entry of nature FailureTown, and its parity (null
                // read as 0) must be below CyclesMaxNumber. An unset maximum imposes no limit;
                // with a maximum of 10, a reference at parity 10 fails. The reference must also
                // belong to this production unit, and an output, if given, must not be a
                // TechnicalDeparture.
                result = (!(lastEventWithoutGestating.Kind == BreedingEventKind.Entry && lastEventWithoutGestating.Nature == BreedingEventNature.FailureTown) && (lastEventWithoutGestating.Parity.GetValueOrDefault() < preferenceLimit.CyclesMaxNumber.GetValueOrDefault(Int32.MaxValue) && GuidHelper.IsEqual(lastEventWithoutGestating.ProductionUnitId, productionUnitId) && (output == null || output.Nature != BreedingEventNature.TechnicalDeparture) && (lastEvent == null || (lastEvent.Kind == BreedingEventKind.NaturalCastration && lastEvent.Nature == BreedingEventNature.MainCastration) || (lastEvent.Kind == BreedingEventKind.NaturalCastration && lastEvent.Nature == BreedingEventNature.GenerationalCastration) || (lastEvent.Kind == BreedingEventKind.Abortion && isAbortionNewParityValid))));                
            }
            else 
            { 
                result = false; 
            }
            return result;
        }

        /// <summary>
        /// Indicates whether the parity can be deleted.
        /// </summary>
        /// <param name="productionUnitId">Production unit identifier.</param>
        /// <param name="breedingEvents">Breeding events.</param>
        /// <param name="parity">Parity.</param>
        /// <returns>true if the parity can be deleted otherwise false.</returns>
        public static bool CanDeleteParity(Guid productionUnitId, List<SowSheetBreedingEvent> breedingEvents, Int32 parity)
        {
            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }

            Boolean result = false;

            // The nullable Max skips null parities and yields null for an empty list or all-null
            // parities, which leaves the result false. Only the highest parity can pass, so
            // parities are deleted from the top down.
            int? lastParity = breedingEvents.Max(item => item.Parity);
            if (lastParity.HasValue && lastParity == parity)
            {
                // Every event of that parity must belong to the given production unit. A single
                // event from another unit blocks the deletion.
                result = !breedingEvents.Any(item => item.Parity == parity && !GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId));

                if (result)
                {
                    // Only the first farrowing of the parity is examined. If it is not a
                    // SowSheetBreedingFarrowing, the cast yields null and the unit check alone
                    // decides.
                    SowSheetBreedingFarrowing farrowing = breedingEvents.FirstOrDefault(item => item.Parity == parity && item.Kind == BreedingEventKind.Farrowing) as SowSheetBreedingFarrowing;

                    if (farrowing != null)
                    {
                        // A farrowing that already has children or breeder tattooing recorded
                        // blocks deletion of the parity.
                        result = (!farrowing.ExistChild && !farrowing.ExistBreederTattooing);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets first covering that occurs between the last mating and the parity start date.
        /// </summary>
        /// <param name="parity">Parity.</param>
        /// <param name="eventDate">Event date.</param>
        /// <param name="breedingEvents">Breeding event.</param>
        /// <returns>First covering that occurs between the last mating and the parity start date.</returns>
        public static SowSheetBreedingEvent GetFertilizedCovering(Int32 parity, DateTime? eventDate, List<SowSheetBreedingEvent> breedingEvents)
        {
            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }

            SowSheetBreedingEvent result = null;

            PhysiologicalHerdResult physiologicalHerd = null;
            // With a date, only events of the parity on an earlier calendar day feed the herd
            // state, so the state is the one just before that date. Without a date, the whole
            // parity is used.
            if (eventDate.HasValue)
            {
                physiologicalHerd = SowRule.GetPhysiologicalHerd(breedingEvents.Where(item => item.Parity == parity && DateHelper.IsLessThan(item.EventDate, eventDate, DateComparisonType.DateOnly)).Select(item => ConvertSowSheetBreedingEventToBreedingEvent(item)).ToList());
            }
            else
            {
                physiologicalHerd = SowRule.GetPhysiologicalHerd(breedingEvents.Where(item => item.Parity == parity).Select(item => ConvertSowSheetBreedingEventToBreedingEvent(item)).ToList());
            }

            // When the sow is gestating, the reference event is taken as the fertilizing covering
            // and fetched back from the original list by Id. First throws if no event carries that
            // Id.
            if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Gestating && physiologicalHerd.ReferenceEvent != null)
            {
                result = breedingEvents.First(item => GuidHelper.IsEqual(item.Id, physiologicalHerd.ReferenceEvent.Id));
            }
            else if (physiologicalHerd.PhysiologicalHerd == PhysiologicalHerd.Empty && 
                     physiologicalHerd.ReferenceEvent != null && 
                     physiologicalHerd.ReferenceEvent.Kind == BreedingEventKind.Ultrasonography && 
                     physiologicalHerd.ReferenceEvent.Nature == BreedingEventNature.PregnancyAbnormality)
            {
                // After an ultrasonography that found a pregnancy abnormality, the answer is the
                // latest covering dated strictly before that ultrasonography, searched across the
                // whole list and not only this parity. Any other herd state returns null.
                result = breedingEvents.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Covering && DateHelper.IsLessThan(item.EventDate, physiologicalHerd.ReferenceEvent.EventDate, DateComparisonType.DateOnly));
            }
            return result;
        }
        /// <summary>
        /// Controls the mandatories values beared by BreedingCovering.
        /// </summary>
        /// <param name="covering">Event covering.</param>
        /// <param name="preferenceBatchManagement">PreferenceBatchManagement.</param>
        /// <param name="batchSchedule">BatchSchedule.</param>
        /// <returns>Fonctionnal errors.</returns>
        private static BusinessResult CheckBreedingCoveringMandatoryValues(SowSheetBreedingCovering covering, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule)
        {
            if (covering == null)            
            {
                throw new ArgumentNullException("covering");
            }

            BusinessResult result = new BusinessResult();
            // Date violations are attached to the EventDate property so they show up on that
            // field.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => covering.EventDate, CheckBreedingEventDate(covering.EventDate)));

            // The batch check runs only when the date passed, batches are managed in some mode,
            // and the covering has no batch yet.
            if (result.IsSuccess && preferenceBatchManagement.BatchesManagementMode != BatchesManagementMode.NoMode && GuidHelper.IsNullOrEmpty(covering.BatchId))
            {
                // BatchId and PreviousBatchId are null because the query asks which default batch
                // the covering date would fall into.
                BatchBreedingEventParams param = new BatchBreedingEventParams()
                {
                    ProductionUnitId = covering.ProductionUnitId,
                    Id = covering.Id,
                    BatchId = null,
                    CoveringDate = covering.EventDate,
                    Kind = covering.Kind,
                    Nature = covering.Nature,
                    PreviousBatchId = null
                };
                // A missing batch is accepted only when the default-batch rule reports the batch
                // as optional. Any other outcome, including a clean result, adds BatchMandatory on
                // BatchId.
                if (!BatchRule.GetDefaultBatch(param, batchSchedule).HasViolations(BusinessErrorKindsCore.OptionalBatch))
                {
                    result.AddError<Guid?>(() => covering.BatchId, BusinessErrorKindsCore.BatchMandatory, "Core.Breeding.Errors.BatchMandatory");
                }
            }
            return result;
        }

        /// <summary>
        /// Checks whether the breeding covering is valid.
        /// </summary>
        /// <param name="covering">Covering.</param>
        /// <param name="coveringType">Covering Type.</param>
        /// <param name="boars">Boar list.</param>
        /// <param name="preferenceLimit">State Preference.</param>
        /// <param name="preferenceBatchManagement">Preference Batch Management.</param>
        /// <param name="batchSchedule">Batch Schedule.</param>
        /// <returns>Business result if the covering is valid otherwise error(s).</returns>
        public static BusinessResult CheckBreedingCovering(SowSheetBreedingCovering covering, CoveringType coveringType, List<BoarLookup> boars, PreferenceLimit preferenceLimit, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule)
        {
            if (covering == null)
            {
                throw new ArgumentNullException("covering");
            }
            if (boars == null)
            {
                throw new ArgumentNullException("boars");
            }
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            BusinessResult result = new BusinessResult();

            result.Merge(CheckBreedingCoveringMandatoryValues(covering, preferenceBatchManagement, batchSchedule));

            // Boar checks are skipped when the mandatory date or batch checks failed, so the user
            // sees those errors first.
            if (result.IsSuccess)
            {
                // Without a covering type, the boar origin passed to CheckCoveringBoar is null.
                CoveringTypeBoarOrigin? coveringTypeBoarOrigin = coveringType != null ? coveringType.BoarOrigin : (CoveringTypeBoarOrigin?)null;
                // Each of the four boar slots is checked on its own, with its violations attached
                // to that slot's property. A boar id missing from the boars list passes null as
                // the boar to CheckCoveringBoar.
                if (covering.BoarId1.HasValue)
                {
                    //On a biensûr déjà fait un test sur le fait que le tatouage existe
                    BoarLookup boarOrigin = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId1));
                    BusinessResult boarOriginOriginResult = BreedingCoveringRule.CheckCoveringBoar(covering.EventDate, coveringTypeBoarOrigin, boarOrigin, preferenceLimit);
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid?>(() => covering.BoarId1, boarOriginOriginResult));
                }
                if (covering.BoarId2.HasValue)
                {
                    //On a biensûr déjà fait un test sur le fait que le tatouage existe
                    BoarLookup boarOrigin = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId2));
                    BusinessResult boarOriginOriginResult = BreedingCoveringRule.CheckCoveringBoar(covering.EventDate, coveringTypeBoarOrigin, boarOrigin, preferenceLimit);
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid?>(() => covering.BoarId2, boarOriginOriginResult));
                }
                if (covering.BoarId3.HasValue)
                {
                    //On a biensûr déjà fait un test sur le fait que le tatouage existe
                    BoarLookup boarOrigin = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId3));
                    BusinessResult boarOriginOriginResult = BreedingCoveringRule.CheckCoveringBoar(covering.EventDate, coveringTypeBoarOrigin, boarOrigin, preferenceLimit);
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid?>(() => covering.BoarId3, boarOriginOriginResult));
                }
                if (covering.BoarId4.HasValue)
                {
                    //On a biensûr déjà fait un test sur le fait que le tatouage existe
                    BoarLookup boarOrigin = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId4));
                    BusinessResult boarOriginOriginResult = BreedingCoveringRule.CheckCoveringBoar(covering.EventDate, coveringTypeBoarOrigin, boarOrigin, preferenceLimit);
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid?>(() => covering.BoarId4, boarOriginOriginResult));
                }
            }
            // Side effect on the caller's object: when validation succeeds and at least one boar
            // is set, the covering's BoarBreedId is cleared. A failed validation leaves it
            // untouched.
            if (result.IsSuccess && (covering.BoarId1.HasValue || covering.BoarId2.HasValue || covering.BoarId3.HasValue || covering.BoarId4.HasValue))
            {
                covering.BoarBreedId = null;
            }
            return result;
        }

        /// <summary>
        /// Controls the mandatories values beared by BreedingAbortion.
        /// </summary>
        /// <param name="abortion">Event abortion.</param>
        /// <returns>Fonctionnal errors.</returns>
        private static BusinessResult CheckBreedingAbortionMandatoryValues(SowSheetBreedingAbortion abortion)
        {
            if (abortion == null)
            {
                throw new ArgumentNullException("abortion");
            }

            BusinessResult result = new BusinessResult();
            // The abortion date is the only mandatory value, and its violations are attached to
            // EventDate.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => abortion.EventDate, CheckBreedingEventDate(abortion.EventDate)));
            return result;
        }

        
        /// <summary>
        /// Checks whether BreedingAbortion is valid.
        /// </summary>
        /// <param name="abortion">Event abortion</param>
        /// <param name="preferenceLimit">State Preference</param>
        /// <returns>Business result if the abortion is valid otherwise error(s).</returns>
        public static BusinessResult CheckBreedingAbortion(SowSheetBreedingAbortion abortion, PreferenceLimit preferenceLimit)
        {
            if (abortion == null)
            {
                throw new ArgumentNullException("abortion");
            }
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            BusinessResult result = new BusinessResult();
            result.Merge(CheckBreedingAbortionMandatoryValues(abortion));
            if (result.IsSuccess)
            {
                // Runt must not exceed the preference limit. For example, a limit of 25 and a Runt
                // of 26 add RuntInvalid, with the limit passed as the message argument. An unset
                // limit becomes Int32.MaxValue, which no Runt can exceed, and a null Runt is not
                // checked.
                if (abortion.Runt.HasValue && abortion.Runt > preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(Int32.MaxValue))
                {
                    result.AddError<Int32?>(() => abortion.Runt, BusinessErrorKindsCore.SowSheet.RuntInvalid, "Core.Breeding.SowSheets.Errors.RuntMaxInvalid", preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(Int32.MaxValue));
                }
            }

            return result;
        }
    }
}
