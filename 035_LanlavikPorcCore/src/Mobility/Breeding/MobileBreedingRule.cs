/*
 * Validates breeding events received from a mobile device against rule objects and reference
 * lists, and repairs the incoming data in place. Each Check method returns a BusinessResult
 * holding warnings or errors, and several of them also change their arguments: they clear unknown
 * ids, drop or renumber boar rows, raise the farrowing dead count, and rewrite the piglet
 * mortality list in the shared MobileProductionUnitData. Most checks run only when the matching
 * message id on the rule is not MobileMessage.None, so a rule with no message configured turns
 * that check off. CheckWeaning and CheckAdoptiveWeaning both pass mortality rows through the
 * private CheckPigletMortalityValues, and put the filtered rows back into mobileData only when the
 * merged result succeeds. GetMobileBreedingEventRule selects, for a production unit and event
 * kind, the rule object that the Check methods take as their rule argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Common;
using MobileBreedingEvent = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingEvent;
using MobileBreedingCovering = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingCovering;
using MobileBreedingCoveringBoar = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingCoveringBoar;
using MobileBreedingFarrowing = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingFarrowing;
using MobileBreedingWeaning = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingWeaning;
using MobileBreedingOutput = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingOutput;
using MobileBreedingAdoptiveWeaning = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingAdoptiveWeaning;
using MobileBreedingEventPigletMortalityValue = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingEventPigletMortalityValue;
using MobileBreedingEventRemarkValue = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding.MobileBreedingEventRemarkValue;
using MobileLivestock = Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileLivestock;
using MobileProductionUnit = Lanlavik.Porc.Core.Mobility.SendToMobile.MobileProductionUnit;
using MobileProductionUnitData = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.MobileProductionUnitData;

namespace Lanlavik.Porc.Core.Mobility.Breeding
{
    /// <summary>
    /// Holds no state of its own: everything arrives through arguments, and callers see the changes
    /// made to the lists and objects they pass in.
    /// </summary>
    public static class MobileBreedingRule
    {
        /// <summary>
        /// Checks the covering type, the boars and the boar breed of one covering event. It only
        /// adds warnings and never errors, and it repairs the data so that it can still be saved:
        /// an unknown covering type id or breed id is cleared, and rejected boars are removed from
        /// coveringBoars.
        /// </summary>
        public static BusinessResult CheckCovering(MobileBreedingEvent breedingEvent, MobileBreedingCovering covering, List<MobileBreedingCoveringBoar> coveringBoars, List<MobileBoar> boars, List<MobileBoarProductionRange> boarProductionRanges, List<MobileCoveringType> coveringTypes, List<MobileBreed> breeds, MobileCoveringRule coveringRule)
        {
            if (breedingEvent == null)
            {
                throw new ArgumentNullException("breedingEvent");
            }
            if (covering == null)
            {
                throw new ArgumentNullException("covering");
            }
            if (coveringBoars == null)
            {
                throw new ArgumentNullException("coveringBoars");
            }
            if (boars == null)
            {
                throw new ArgumentNullException("boars");
            }
            if (boarProductionRanges == null)
            {
                throw new ArgumentNullException("boarProductionRanges");
            }
            if (coveringTypes == null)
            {
                throw new ArgumentNullException("coveringTypes");
            }
            if (breeds == null)
            {
                throw new ArgumentNullException("breeds");
            }
            if (coveringRule == null)
            {
                throw new ArgumentNullException("coveringRule");
            }
            BusinessResult br = new BusinessResult();
            // Stays null when no type was sent or when the sent id is unknown. In the boar range
            // lookup below, null means any boar origin is accepted, and for AI-center boars the
            // freezing end date applies.
            MobileCoveringType coveringType = null;
            if (!GuidHelper.IsNullOrEmpty(covering.CoveringTypeId))
            {
                coveringType = coveringTypes.FirstOrDefault(delegate(MobileCoveringType item) { return GuidHelper.IsEqual(item.Id, covering.CoveringTypeId); });
                if (coveringType == null)
                {
                    br.AddWarning(ErrorMobility.CoveringTypeInvalid, "Core.Mobility.Errors.CoveringTypeInvalid");
                    // The invalid id is cleared so it is not saved. Because coveringType is still
                    // null, the boar checks below treat the type as unspecified instead of
                    // rejecting every boar.
                    covering.CoveringTypeId = null;
                }
            }
            // A separate list that holds the same row objects as coveringBoars for this event
            // only, so setting OrderNo on these rows also changes the caller's list.
            List<MobileBreedingCoveringBoar> boarCovering = coveringBoars.Where(delegate(MobileBreedingCoveringBoar item) { return GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id); }).ToList();
            if (!EnumerableHelper.IsNullOrEmpty(boarCovering))
            {
                // Rejected boar ids are collected and removed after the loop, because removing
                // items from boarCovering while the foreach enumerates it would throw.
                List<Guid> boarIdsToDelete = new List<Guid>();
                foreach (MobileBreedingCoveringBoar coveringBoar in boarCovering)
                {
                    MobileBoar boar = boars.FirstOrDefault(delegate(MobileBoar item) { return GuidHelper.IsEqual(item.Id, coveringBoar.BoarId); });
                    if (boar == null)
                    {
                        br.AddWarning(ErrorMobility.BoarUnknown, "Core.Mobility.Errors.BoarUnknown", coveringBoar.BoarId);
                        boarIdsToDelete.Add(coveringBoar.BoarId);
                        continue;
                    }
                    // A range matches when it belongs to this boar, starts on or before the event
                    // date, has not ended by that date, and its origin is allowed by the covering
                    // type. Only the first match is used, and only whether one exists matters.
                    MobileBoarProductionRange boarProductionRange = boarProductionRanges.FirstOrDefault(delegate(MobileBoarProductionRange item)
                    {
                        if (GuidHelper.IsEqual(item.BoarId, coveringBoar.BoarId)
                            && DateHelper.IsLessThanOrEqualTo(item.ProductionStartDate, breedingEvent.EventDate, DateComparisonType.DateOnly))
                        {
                            // For an AI-center range with frozen semen or no known type, the
                            // freezing end date applies; otherwise the production end date
                            // applies. A null end date becomes DateTime.MaxValue, so the range is
                            // open-ended. Example: an AI-center boar, no type, freezing end on 10
                            // May, event on 10 May gives a date-only comparison of 10 May >= 10
                            // May, which matches.
                            if (DateHelper.IsGreaterThanOrEqualTo((item.AiCenter && (coveringType == null || coveringType.FrozenSemen) ? item.FreezingEndDate : item.ProductionEndDate) ?? DateTime.MaxValue, breedingEvent.EventDate, DateComparisonType.DateOnly))
                            {
                                // AI-center ranges need a type that allows AI-center origin, and
                                // on-farm ranges need a type that allows production-unit origin. A
                                // null type accepts both.
                                return (item.AiCenter && (coveringType == null || coveringType.AiCenterOrigin)) || (!item.AiCenter && (coveringType == null || coveringType.ProductionUnitOrigin));
                            }
                        }
                        return false;
                    });
                    // A boar with no valid range is dropped only when the covering rule has a
                    // message configured. With MobileMessage.None the boar is kept even without a
                    // matching range.
                    if (boarProductionRange == null && coveringRule.CoveringDateBoarErrorId != MobileMessage.None)
                    {
                        // The warning names the boar by its name, or by AdditionalNo when the name
                        // is blank, and includes the event date.
                        br.AddWarning(ErrorMobility.CoveringDateBoarError, "Core.Mobility.MobileMessage.CoveringDateBoarErrorId", string.IsNullOrWhiteSpace(boar.Name) ? boar.AdditionalNo : boar.Name, breedingEvent.EventDate);
                        boarIdsToDelete.Add(coveringBoar.BoarId);
                        continue;
                    }
                }
                if (!EnumerableHelper.IsNullOrEmpty(boarIdsToDelete))
                {
                    // Removal from the caller's list is limited to this event's id, so the same
                    // boar covering other events in the batch is left alone.
                    coveringBoars.RemoveAll(delegate(MobileBreedingCoveringBoar item) { return GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id) && boarIdsToDelete.Contains(item.BoarId); });
                    boarCovering.RemoveAll(delegate(MobileBreedingCoveringBoar item) { return boarIdsToDelete.Contains(item.BoarId); });
                    // The remaining boars are numbered 1..n again in their previous order.
                    // Example: OrderNo 1, 2, 3 with the second boar removed becomes 1, 2. This
                    // runs only when at least one boar was removed.
                    int orderNo = 1;
                    foreach (MobileBreedingCoveringBoar coveringBoar in boarCovering.OrderBy(delegate(MobileBreedingCoveringBoar item) { return item.OrderNo; }))
                    {
                        coveringBoar.OrderNo = orderNo;
                        orderNo++;
                    }
                }
            }
            // The breed is cleared whenever at least one boar is kept. A BreedInvalid warning is
            // raised only when a sent boar breed is not found in the breed list.
            if (!EnumerableHelper.IsNullOrEmpty(boarCovering))
            {
                if (!GuidHelper.IsNullOrEmpty(covering.BoarBreedId) && breeds.FirstOrDefault(delegate(MobileBreed item) { return GuidHelper.IsEqual(item.Id, covering.BoarBreedId); }) == null)
                {
                    br.AddWarning(ErrorMobility.BreedInvalid, "Core.Mobility.Errors.BreedInvalid");
                }
                covering.BoarBreedId = null;
            }
            else if (!GuidHelper.IsNullOrEmpty(covering.BoarBreedId))
            {
                // With no boar left, a breed that is found in the breed list is kept on the
                // covering, and an unknown one is cleared along with the warning.
                if (breeds.FirstOrDefault(delegate(MobileBreed item) { return GuidHelper.IsEqual(item.Id, covering.BoarBreedId); }) == null)
                {
                    br.AddWarning(ErrorMobility.BreedInvalid, "Core.Mobility.Errors.BreedInvalid");
                    covering.BoarBreedId = null;
                }
            }
            return br;
        }

        /// <summary>
        /// Checks only the minimum interval since the sow's previous farrowing. It adds an error,
        /// and it does nothing when the rule's message is None or when no previous farrowing date
        /// is known.
        /// </summary>
        public static BusinessResult CheckFarrowing(MobileBreedingEvent mobileBreedingEvent, MobileBreedingFarrowing mobileFarrowing, MobileLivestock pcLivestock, MobileFarrowingRule mobileFarrowingRule)
        {
            if (mobileBreedingEvent == null)
            {
                throw new ArgumentNullException("mobileBreedingEvent");
            }
            if (mobileFarrowing == null)
            {
                throw new ArgumentNullException("mobileFarrowing");
            }
            if (pcLivestock == null)
            {
                throw new ArgumentNullException("pcLivestock");
            }
            if (mobileFarrowingRule == null)
            {
                throw new ArgumentNullException("mobileFarrowingRule");
            }

            BusinessResult br = new BusinessResult();
            if (mobileFarrowingRule.PreviousFarrowingErrorId != MobileMessage.None)
            {
                if (pcLivestock.LastFarrowingDate != null)
                {
                    DateTime farrowingDate = mobileBreedingEvent.EventDate;
                    // TimeSpan.Days counts whole days and drops the remainder, so the time of day
                    // can lower the count by one. Example: previous farrowing 1 Jan, event 1 Apr
                    // gives 90 days, and a minimum of 100 triggers the error. An event dated
                    // before the previous farrowing gives a negative count and always fails.
                    if (farrowingDate.Subtract(pcLivestock.LastFarrowingDate.Value).Days < mobileFarrowingRule.IntervalPreviousFarrowingMin)
                    {
                        // The error is attached to EventDate through the expression. Its text
                        // comes from the rule's message id, with the minimum interval as the
                        // argument.
                        br.AddError(() => mobileBreedingEvent.EventDate, ErrorMobility.EventDateInvalid, EnumHelper.GetResourceString(mobileFarrowingRule.PreviousFarrowingErrorId), mobileFarrowingRule.IntervalPreviousFarrowingMin);
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// The farrowing event, the farrowing and the weaning rule default to null, but they are
        /// rejected below when null, so callers must pass them. Only partialWeaningDate and
        /// partialWeaningWeanedBy are truly optional.
        /// </summary>
        public static BusinessResult CheckWeaning(MobileBreedingEvent mobileBreedingEventWeaning, MobileBreedingWeaning mobileWeaning, MobileProductionUnitData mobileData,
            MobileBreedingEvent mobileBreedingEventFarrowing = null, MobileBreedingFarrowing mobileFarrowing = null, DateTime? partialWeaningDate = null, int? partialWeaningWeanedBy = null,
            MobileWeaningRule weaningRule = null
            )
        {
            if (mobileBreedingEventWeaning == null)
            {
                throw new ArgumentNullException("mobileBreedingEventWeaning");
            }
            if (mobileWeaning == null)
            {
                throw new ArgumentNullException("mobileWeaning");
            }
            if (mobileData == null)
            {
                throw new ArgumentNullException("mobileData");
            }
            if (mobileBreedingEventFarrowing == null)
            {
                throw new ArgumentNullException("mobileBreedingEventFarrowing");
            }
            if (mobileFarrowing == null)
            {
                throw new ArgumentNullException("mobileFarrowing");
            }
            if (weaningRule == null)
            {
                throw new ArgumentNullException("weaningRule");
            }

            BusinessResult br = new BusinessResult();
            if (weaningRule.NoWeanedByErrorId != MobileMessage.None)
            {
                // A weaning on the same calendar day as the farrowing may not report weaned
                // piglets. Any nonzero WeanedBy on that day is an error on the weaning date.
                if (DateHelper.IsEqualTo(mobileBreedingEventFarrowing.EventDate, mobileBreedingEventWeaning.EventDate, DateComparisonType.DateOnly) && mobileWeaning.WeanedBy != 0)
                {
                    br.AddError(() => mobileBreedingEventWeaning.EventDate, ErrorMobility.EventDateInvalid, EnumHelper.GetResourceString(weaningRule.NoWeanedByErrorId));
                }
            }
            if (weaningRule.PigletsBalanceErrorId != MobileMessage.None)
            {
                // A missing partial weaning counts as 0. A positive balance means piglets are not
                // accounted for, and they are added to the farrowing's Dead count. A negative
                // balance means more piglets left than were available, and that is an error
                // carrying the balance.
                int numberBalance = BreedingWeaningRule.CalculateBalanceStandardWeaning(mobileFarrowing.Liveborn, mobileFarrowing.Dead, mobileFarrowing.Adopted, mobileFarrowing.Removed, mobileWeaning.WeanedBy, partialWeaningWeanedBy ?? 0);
                if (numberBalance > 0)
                {
                    // Changes the caller's farrowing. The raised Dead value is the cap used for
                    // the mortality total check further down, so this step has to run before that
                    // check.
                    mobileFarrowing.Dead += numberBalance;
                }
                if (numberBalance < 0)
                {
                    br.AddError(ErrorMobility.PigletsBalanceInvalid, EnumHelper.GetResourceString(weaningRule.PigletsBalanceErrorId), numberBalance);
                }
            }
            if (weaningRule.DetailMortalityDateErrorId != MobileMessage.None)
            {
                // The starting count of piglets on the sow. Dead piglets are not subtracted here;
                // instead each dated mortality row is deducted as the loop walks the rows in date
                // order.
                int remainingPigletsNumber = mobileFarrowing.Liveborn + mobileFarrowing.Adopted - mobileFarrowing.Removed;
                // Only rows of the farrowing event that have both a date and a number are walked.
                // OrderBy buffers the filtered rows when the loop starts, so removing rows from
                // the underlying list inside the loop does not disturb the enumeration.
                foreach (MobileBreedingEventPigletMortalityValue item in
                    mobileData.BreedingEventPigletMortalityValues.Where(item => GuidHelper.IsEqual(item.ProductionUnitId, mobileBreedingEventFarrowing.ProductionUnitId)
                            && GuidHelper.IsEqual(item.BreedingEventId, mobileBreedingEventFarrowing.Id) && item.Date != null && item.Number != null).OrderBy(item => item.Date))
                {
                    // A partial weaning is deducted once, at the first mortality row dated on or
                    // after it, and is then set to null. Example: 12 piglets, rows on 5 Mar (2)
                    // and 12 Mar (4), partial weaning of 3 on 10 Mar: 12-2=10, then 10-3=7, then
                    // 7-4=3.
                    if (partialWeaningWeanedBy != null && partialWeaningDate != null && DateHelper.IsLessThanOrEqualTo(partialWeaningDate.Value, item.Date, DateComparisonType.DateOnly))
                    {
                        remainingPigletsNumber = remainingPigletsNumber - partialWeaningWeanedBy ?? 0;
                        partialWeaningWeanedBy = null;
                    }

                    // A row asking for more deaths than piglets remain gets a warning and is not
                    // deducted. A row that already has a PigletMortalityId keeps its place but
                    // loses its date; a new row is removed from mobileData.
                    if (remainingPigletsNumber < item.Number)
                    {
                        br.AddWarning(ErrorMobility.PigletMortalityDateInvalid, "Core.Mobility.Errors.RemainingPigletsInvalid", remainingPigletsNumber, item.Date);
                        if (item.PigletMortalityId != null)
                        {
                            item.Date = null;
                        }
                        else
                        {
                            mobileData.BreedingEventPigletMortalityValues.Remove(item);
                        }
                    }
                    else
                    {
                        remainingPigletsNumber = remainingPigletsNumber - item.Number.Value;
                    }
                }
            }
            // Collects the rows tied to the weaning record's unit and breeding event. It checks
            // that they fall between the farrowing and weaning dates and that their total does not
            // exceed the possibly raised Dead count.
            BusinessResult<List<MobileBreedingEventPigletMortalityValue>> checkResult = CheckPigletMortalityValues(mobileData.BreedingEventPigletMortalityValues.Where(item
                => GuidHelper.IsEqual(item.ProductionUnitId, mobileWeaning.ProductionUnitId) && GuidHelper.IsEqual(item.BreedingEventId, mobileWeaning.BreedingEventId)).ToList(),
                mobileBreedingEventFarrowing.EventDate, mobileBreedingEventWeaning.EventDate, mobileFarrowing.Dead, weaningRule.DetailMortalityDateErrorId, weaningRule.DetailMortalityNumberErrorId);
             br.Merge(checkResult);
            // The filtered rows replace that event's rows in mobileData only when the merged
            // result succeeds. Otherwise mobileData keeps the state left by the loop above,
            // including its removals and cleared dates.
            if (br.IsSuccess)
            {
                mobileData.BreedingEventPigletMortalityValues.RemoveAll(item => GuidHelper.IsEqual(item.ProductionUnitId, mobileWeaning.ProductionUnitId) && GuidHelper.IsEqual(item.BreedingEventId, mobileWeaning.BreedingEventId));
                mobileData.BreedingEventPigletMortalityValues.AddRange(checkResult.Value);
            }
            return br;
        }

        /// <summary>
        /// Returns the rows that may be kept, and works on a copy of the input list. The row
        /// objects are shared with the caller, so a cleared Date is visible outside this method,
        /// while a removal only affects the returned list.
        /// </summary>
        private static BusinessResult<List<MobileBreedingEventPigletMortalityValue>> CheckPigletMortalityValues(List<MobileBreedingEventPigletMortalityValue> pigletMortalityValues, DateTime minDate, DateTime maxDate, int maxMortalityNumber, MobileMessage dateErrorId, MobileMessage numberErrorId)
        {
            BusinessResult<List<MobileBreedingEventPigletMortalityValue>> br = new BusinessResult<List<MobileBreedingEventPigletMortalityValue>>();
            // The copy lets rows be removed from Value while the loop enumerates the original
            // list.
            br.Value = new List<MobileBreedingEventPigletMortalityValue>(pigletMortalityValues);
            if (dateErrorId != MobileMessage.None)
            {
                foreach (MobileBreedingEventPigletMortalityValue item in pigletMortalityValues)
                {
                    // The window runs from minDate to maxDate and includes both days. Only the
                    // calendar date is compared.
                    if (DateHelper.IsLessThan(item.Date, minDate, DateComparisonType.DateOnly) || DateHelper.IsGreaterThan(item.Date, maxDate, DateComparisonType.DateOnly))
                    {
                        br.AddWarning(ErrorMobility.PigletMortalityDateInvalid, EnumHelper.GetResourceString(dateErrorId), minDate, maxDate);
                        // A row that already exists keeps its place with no date, and a new row is
                        // dropped, which is the same treatment as in the remaining-piglets loop of
                        // CheckWeaning.
                        if (item.PigletMortalityId != null)
                        {
                            item.Date = null;
                        }
                        else
                        {
                            br.Value.Remove(item);
                        }
                    }
                }
            }
            if (numberErrorId != MobileMessage.None)
            {
                // A null Number counts as 0. Rows whose date was just cleared are still part of
                // Value, so they count toward the total.
                if (br.Value.Sum(item => item.Number ?? 0) > maxMortalityNumber)
                {
                    br.AddWarning(ErrorMobility.PigletMortalityTotalNumberInvalid, EnumHelper.GetResourceString(numberErrorId), maxMortalityNumber);
                    // Exceeding the cap drops all the rows, not only the excess. Example: cap 3
                    // with rows of 2 and 2 gives a total of 4, so the list becomes empty.
                    br.Value.Clear();
                }
            }
            return br;
        }

        /// <summary>
        /// Checks a sow output (culling): the culling cause must exist and be marked for sows, and
        /// the output may not be dated before the last sanitary treatment. Both failures are
        /// errors, not warnings.
        /// </summary>
        public static BusinessResult CheckOutput(MobileBreedingEvent breedingEvent, MobileBreedingOutput output, MobileLivestock pcLivestock, List<MobileCullingCause> cullingCauses, MobileOutputRule outputRule)
        {
            if (breedingEvent == null)
            {
                throw new ArgumentNullException("breedingEvent");
            }
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }
            if (pcLivestock == null)
            {
                throw new ArgumentNullException("pcLivestock");
            }
            if (cullingCauses == null)
            {
                throw new ArgumentNullException("cullingCauses");
            }
            if (outputRule == null)
            {
                throw new ArgumentNullException("outputRule");
            }

            BusinessResult br = new BusinessResult();
            MobileCullingCause cullingCause = cullingCauses.FirstOrDefault(delegate(MobileCullingCause item) { return GuidHelper.IsEqual(item.Id, output.CullingCauseId); });
            // A cause that is missing from the list and a cause not used for sows get the same
            // error, which is attached to CullingCauseId.
            if (cullingCause == null || !cullingCause.IsUsedForSow)
            {
                br.AddError(() => output.CullingCauseId, ErrorMobility.CullingCauseInvalid, "Core.Mobility.Errors.CullingCauseInvalid");
            }
            if (outputRule.SanitoryTreatmentErrorId != MobileMessage.None)
            {
                if (pcLivestock.LastSanitoryTreatmentDate != null)
                {
                    // The comparison is by date only, so an output on the same day as the last
                    // treatment passes.
                    if (DateHelper.IsLessThan(breedingEvent.EventDate, pcLivestock.LastSanitoryTreatmentDate.Value, DateComparisonType.DateOnly))
                    {
                        br.AddError(() => breedingEvent.EventDate, ErrorMobility.EventDateInvalid, EnumHelper.GetResourceString(outputRule.SanitoryTreatmentErrorId), pcLivestock.LastSanitoryTreatmentDate.Value);
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Checks the weaned-by age of an adoptive weaning and then filters its piglet mortality
        /// rows through the same shared check used by CheckWeaning.
        /// </summary>
        public static BusinessResult CheckAdoptiveWeaning(MobileBreedingEvent mobileBreedingEvent, MobileBreedingAdoptiveWeaning mobileAdoptiveWeaning, MobileLivestock pcLivestock, MobileProductionUnitData mobileData,
                                             MobileAdoptiveWeaningRule adoptiveWeaningRule, MobileProductionUnit productionUnitRule)
        {
            if (mobileBreedingEvent == null)
            {
                throw new ArgumentNullException("mobileBreedingEvent");
            }
            if (mobileAdoptiveWeaning == null)
            {
                throw new ArgumentNullException("mobileAdoptiveWeaning");
            }
            if (mobileData == null)
            {
                throw new ArgumentNullException("mobileData");
            }
            if (pcLivestock == null)
            {
                throw new ArgumentNullException("pcLivestock");
            }
            if (productionUnitRule == null)
            {
                throw new ArgumentNullException("productionUnitRule");
            }
            if (adoptiveWeaningRule == null)
            {
                throw new ArgumentNullException("adoptiveWeaningRule");
            }

            BusinessResult br = new BusinessResult();
            // The age check runs only when piglets were weaned and an average age was sent.
            if (adoptiveWeaningRule.WeanedByAgeErrorId != MobileMessage.None && mobileAdoptiveWeaning.WeanedBy > 0)
            {
                if (mobileAdoptiveWeaning.WeanedAverageAge != null)
                {                    
                    // The lowest allowed age is the larger of the days since the sow's last event
                    // and the unit minimum. Example: last event 25 days ago with a unit minimum of
                    // 21 gives 25, so an age of 23 is an error; with a unit maximum of 35, an age
                    // of 36 is an error too.
                    int min = Math.Max(mobileBreedingEvent.EventDate.Subtract(pcLivestock.LastEventDate).Days, productionUnitRule.WeanedByAgeMin);
                    if (mobileAdoptiveWeaning.WeanedAverageAge.Value < min || mobileAdoptiveWeaning.WeanedAverageAge.Value > productionUnitRule.WeanedByAgeMax)
                    {
                        br.AddError(() => mobileAdoptiveWeaning.WeanedAverageAge, ErrorMobility.WeanedByAgeInvalid, EnumHelper.GetResourceString(adoptiveWeaningRule.WeanedByAgeErrorId), min, productionUnitRule.WeanedByAgeMax);
                    }
                }
            }
            // Mortality rows must fall between the sow's last event date and this event's date,
            // and their total may not exceed the Dead count of the adoptive weaning.
            BusinessResult<List<MobileBreedingEventPigletMortalityValue>> checkResult = CheckPigletMortalityValues(mobileData.BreedingEventPigletMortalityValues.Where(item => GuidHelper.IsEqual(item.ProductionUnitId, mobileAdoptiveWeaning.ProductionUnitId) && GuidHelper.IsEqual(item.BreedingEventId, mobileAdoptiveWeaning.BreedingEventId)).ToList(), pcLivestock.LastEventDate, mobileBreedingEvent.EventDate, mobileAdoptiveWeaning.Dead, adoptiveWeaningRule.DetailMortalityDateErrorId, adoptiveWeaningRule.DetailMortalityNumberErrorId);
            br.Merge(checkResult);
            // As in CheckWeaning, the event's rows in mobileData are replaced only when the merged
            // result succeeds.
            if (br.IsSuccess)
            {
                mobileData.BreedingEventPigletMortalityValues.RemoveAll(item => GuidHelper.IsEqual(item.ProductionUnitId, mobileAdoptiveWeaning.ProductionUnitId) && GuidHelper.IsEqual(item.BreedingEventId, mobileAdoptiveWeaning.BreedingEventId));
                mobileData.BreedingEventPigletMortalityValues.AddRange(checkResult.Value);
            }
            return br;
        }

        /// <summary>
        /// Resolves the batch of an event in one of three ways. When the rule requires batch input,
        /// the sent batch must exist for the unit and the event date must fit that batch's window
        /// for the event kind. When the rule refers to the covering batch, the last covering batch
        /// is copied. Otherwise the batch is cleared.
        /// </summary>
        public static BusinessResult CheckBatch(MobileBreedingEvent breedingEvent, List<MobileBatch> batches, IMobileBreedingRule breedingRule, MobileProductionUnit productionUnit, Guid? lastCoveringBatchId)
        {
            if (breedingEvent == null)
            {
                throw new ArgumentNullException("breedingEvent");
            }
            if (batches == null)
            {
                throw new ArgumentNullException("batches");
            }
            if (breedingRule == null)
            {
                throw new ArgumentNullException("breedingRule");
            }
            if (productionUnit == null)
            {
                throw new ArgumentNullException("productionUnit");
            }

            BusinessResult br = new BusinessResult();
            if (breedingRule.InputBatch != MobileInputKind.None)
            {
                if (GuidHelper.IsNullOrEmpty(breedingEvent.BatchId))
                {
                    br.AddWarning(() => breedingEvent.BatchId, ErrorMobility.BatchInvalid, EnumHelper.GetResourceId(productionUnit.BatchListEmptyErrorId));
                }
                // The method returns as soon as the result holds a violation, so the batch lookup
                // and the pcBatch date checks below never run on a missing id or a missing batch.
                if (br.HasViolations())
                {
                    return br;
                }

                // A batch must match both the event's production unit and the sent id.
                MobileBatch pcBatch = batches.FirstOrDefault(delegate(MobileBatch item) { return GuidHelper.IsEqual(item.ProductionUnitId, breedingEvent.ProductionUnitId) && GuidHelper.IsEqual(item.Id, breedingEvent.BatchId); });
                if (pcBatch == null)
                {
                    // An unknown batch id is cleared before the warning is added, so it is not
                    // saved.
                    breedingEvent.BatchId = null;
                    br.AddWarning(() => breedingEvent.BatchId, ErrorMobility.BatchInvalid, EnumHelper.GetResourceId(productionUnit.BatchListEmptyErrorId));
                }
                if (br.HasViolations())
                {
                    return br;
                }

                // EventKind is turned into text with the invariant culture and mapped to
                // BreedingEventKind by EnumHelper. Only covering, farrowing and weaning have batch
                // date windows.
                switch (EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingEvent.EventKind.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                {
                    case BreedingEventKind.Covering:
                        // Both window bounds are included and compared by date only. Example: with
                        // a window from 1 to 7 Mar, an event on 7 Mar passes and one on 8 Mar gets
                        // the warning with the batch name.
                        if (DateHelper.IsLessThan(breedingEvent.EventDate, pcBatch.CoveringAllowedDateMin, DateComparisonType.DateOnly) ||
                            DateHelper.IsGreaterThan(breedingEvent.EventDate, pcBatch.CoveringAllowedDateMax, DateComparisonType.DateOnly))
                        {
                            br.AddWarning(() => breedingEvent.BatchId, ErrorMobility.BatchInvalid, EnumHelper.GetResourceId(productionUnit.AllowedBatchErrorId), pcBatch.Name);
                        }
                        break;
                    case BreedingEventKind.Farrowing:
                        if (DateHelper.IsLessThan(breedingEvent.EventDate, pcBatch.FarrowingAllowedDateMin, DateComparisonType.DateOnly) ||
                            DateHelper.IsGreaterThan(breedingEvent.EventDate, pcBatch.FarrowingAllowedDateMax, DateComparisonType.DateOnly))
                        {
                            br.AddWarning(() => breedingEvent.BatchId, ErrorMobility.BatchInvalid, EnumHelper.GetResourceId(productionUnit.AllowedBatchErrorId), pcBatch.Name);
                        }
                        break;
                    case BreedingEventKind.Weaning:
                        if (DateHelper.IsLessThan(breedingEvent.EventDate, pcBatch.WeaningAllowedDateMin, DateComparisonType.DateOnly) ||
                            DateHelper.IsGreaterThan(breedingEvent.EventDate, pcBatch.WeaningAllowedDateMax, DateComparisonType.DateOnly))
                        {
                            br.AddWarning(() => breedingEvent.BatchId, ErrorMobility.BatchInvalid, EnumHelper.GetResourceId(productionUnit.AllowedBatchErrorId), pcBatch.Name);
                        }
                        break;
                    default:
                        // When a batch is required, any other event kind always gets the warning,
                        // because no window exists for it.
                        br.AddWarning(() => breedingEvent.BatchId, ErrorMobility.BatchInvalid, EnumHelper.GetResourceId(productionUnit.AllowedBatchErrorId), pcBatch.Name);
                        break;
                }
            }
            else if (!String.IsNullOrWhiteSpace(breedingRule.ReferenceBatchKind.ToString()) &&
                EnumHelper.GetValueOfEnum<BreedingEventKind>(breedingRule.ReferenceBatchKind.ToString(System.Globalization.CultureInfo.InvariantCulture)) == BreedingEventKind.Covering)
            {
                // With no last covering batch, a warning is added and the sent BatchId is left
                // unchanged; otherwise the event inherits the covering batch.
                if (lastCoveringBatchId == null)
                {
                    br.AddWarning(() => breedingEvent.BatchId, ErrorMobility.BatchInvalid, EnumHelper.GetResourceId(productionUnit.BatchListEmptyErrorId));
                }
                else
                {
                    breedingEvent.BatchId = lastCoveringBatchId;
                }
            }
            else
            {
                // With no batch input and no covering reference, any batch sent from the device is
                // discarded.
                breedingEvent.BatchId = null;
            }
            return br;
        }

        /// <summary>
        /// Selects the piglet mortality rows that may be saved and returns them in a new list; the
        /// input list is not changed. Rows whose event is not being saved, or whose farrowing
        /// update does not include mortality, are skipped without a warning.
        /// </summary>
        public static BusinessResult<List<MobileBreedingEventPigletMortalityValue>> CheckPigletMortalities(List<MobileBreedingEventPigletMortalityValue> eventPigletMortalityValues, List<MobilePigletMortality> pigletMortalities, List<MobileBreedingEvent> mobileBreedingEvent, IEnumerable<Guid> breedingEventIdsToSave, IEnumerable<Guid> farrowingIdsToUpdate)
        {
            if (eventPigletMortalityValues == null)
            {
                throw new ArgumentNullException("eventPigletMortalityValues");
            }
            if (pigletMortalities == null)
            {
                throw new ArgumentNullException("pigletMortalities");
            }

            BusinessResult<List<MobileBreedingEventPigletMortalityValue>> br = new BusinessResult<List<MobileBreedingEventPigletMortalityValue>>();
            br.Value = new List<MobileBreedingEventPigletMortalityValue>();
            foreach (MobileBreedingEventPigletMortalityValue pigletMortalityValue in eventPigletMortalityValues)
            {
                // Farrowing updates take precedence: an id that is in both lists still needs
                // PigletMortalityUpdate on its event, and a row whose event is missing from
                // mobileBreedingEvent is skipped.
                if (farrowingIdsToUpdate.Contains(pigletMortalityValue.BreedingEventId))
                {
                    MobileBreedingEvent bEvent = mobileBreedingEvent.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, pigletMortalityValue.BreedingEventId));
                    if (bEvent == null || !bEvent.PigletMortalityUpdate)
                    {
                        continue;
                    }
                }
                else if (!breedingEventIdsToSave.Contains(pigletMortalityValue.BreedingEventId))
                {
                    continue;
                }
                // A row that refers to an existing mortality must find it in pigletMortalities, or
                // it is dropped with a warning. Rows without a PigletMortalityId skip this lookup.
                if (pigletMortalityValue.PigletMortalityId != null && pigletMortalities.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, pigletMortalityValue.PigletMortalityId.Value)) == null)
                {
                    br.AddWarning(() => pigletMortalityValue.PigletMortalityId, ErrorMobility.PigletMortalityIdInvalid, "Core.Mobility.Errors.PigletMortalityIdUnknow");
                    continue;
                }
                br.Value.Add(pigletMortalityValue);
            }
            return br;
        }

        /// <summary>
        /// Selects the remark values that may be saved and returns them in a new list. It never
        /// adds a warning: rows with an unknown remark, an event that is not being saved, or an
        /// empty or invalid value are skipped silently.
        /// </summary>
        public static BusinessResult<List<MobileBreedingEventRemarkValue>> CheckBreedingEventRemarkValues(List<MobileBreedingEventRemarkValue> eventRemarkValues, List<MobileRemark> remarks, List<MobileRemarkListValue> remarkListValues, List<MobileBreedingEvent> mobileBreedingEvent, IEnumerable<Guid> breedingEventIdsToSave, IEnumerable<Guid> farrowingIdsToUpdate)
        {
            if (eventRemarkValues == null)
            {
                throw new ArgumentNullException("eventRemarkValues");
            }
            if (remarks == null)
            {
                throw new ArgumentNullException("remarks");
            }
            if (remarkListValues == null)
            {
                throw new ArgumentNullException("remarkListValues");
            }

            BusinessResult<List<MobileBreedingEventRemarkValue>> br = new BusinessResult<List<MobileBreedingEventRemarkValue>>();
            br.Value = new List<MobileBreedingEventRemarkValue>();
            foreach (MobileBreedingEventRemarkValue remarkValue in eventRemarkValues)
            {
                MobileRemark remark = remarks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, remarkValue.RemarkId));
                if (remark != null)
                {
                    // Because && binds tighter than ||, a missing event is always skipped.
                    // Otherwise breeding remarks need EventRemarkUpdate and piglet remarks need
                    // PigletRemarkUpdate; remarks of any other concept kind pass.
                    if (farrowingIdsToUpdate.Contains(remarkValue.BreedingEventId))
                    {
                        MobileBreedingEvent bEvent = mobileBreedingEvent.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, remarkValue.BreedingEventId));
                        if (bEvent == null || !bEvent.EventRemarkUpdate && EnumHelper.GetValueOfEnum<RemarkConceptKind>(remark.ConceptKind) == RemarkConceptKind.Breeding)
                        {
                            continue;
                        }
                        else if (!bEvent.PigletRemarkUpdate && EnumHelper.GetValueOfEnum<RemarkConceptKind>(remark.ConceptKind) == RemarkConceptKind.Piglet)
                        {
                            continue;
                        }
                    }
                    else if (!breedingEventIdsToSave.Contains(remarkValue.BreedingEventId))
                    {
                        continue;
                    }
                    // Inside this switch, break leaves the switch and reaches the Add below, while
                    // continue moves the foreach to the next row and skips the Add.
                    switch (EnumHelper.GetValueOfEnum<RemarkKind>(remark.Kind.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                    {
                        case RemarkKind.Numeric:
                            // The formatted value is written back onto the caller's row. A value
                            // that is null after formatting drops the row.
                            remarkValue.NumericValue = FormatTextHelper.UpdateValueWithFormatText(remarkValue.NumericValue, remark.FormatText);
                            if (remarkValue.NumericValue != null)
                            {
                                break;
                            }
                            continue;
                        case RemarkKind.Select:
                            if (GuidHelper.IsNullOrEmpty(remarkValue.RemarkListValueId))
                            {
                                continue;
                            }
                            // The chosen list value must belong to this same remark; an id taken
                            // from another remark's list is rejected.
                            if (remarkListValues.Any(item => GuidHelper.IsEqual(item.RemarkId, remarkValue.RemarkId) && GuidHelper.IsEqual(item.Id, remarkValue.RemarkListValueId.Value)))
                            {
                                break;
                            }
                            continue;
                        case RemarkKind.Date:
                            if (remarkValue.DateValue != null)
                            {
                                break;
                            }
                            continue;
                        case RemarkKind.Time:
                            if (!String.IsNullOrWhiteSpace(remarkValue.TimeValue))
                            {
                                break;
                            }
                            continue;
                        case RemarkKind.Text:
                            if (!String.IsNullOrWhiteSpace(remarkValue.TextValue))
                            {
                                break;
                            }
                            continue;
                        case RemarkKind.Boolean:
                            if (remarkValue.BoolValue != null)
                            {
                                break;
                            }
                            continue;
                        // A remark of kind None is kept without any value check.
                        case RemarkKind.None:
                            break;
                        // Any remark kind not handled above is dropped.
                        default:
                            continue;
                    }
                    br.Value.Add(remarkValue);
                }
            }
            return br;
        }

        /// <summary>
        /// Maps an event kind, and for weaning the event nature, to a concrete rule type, then
        /// returns the first rule of the given production unit with exactly that type. It returns
        /// null for kinds not listed and when the unit has no such rule, so callers must handle
        /// null.
        /// </summary>
        public static IMobileBreedingRule GetMobileBreedingEventRule(Guid productionUnitId, BreedingEventKind eventKind, BreedingEventNature eventNature, List<IMobileBreedingRule> breedingRules)
        {
            if (breedingRules == null)
            {
                throw new ArgumentNullException("breedingRules");
            }
            Type ruleType = null;
            switch (eventKind)
            {
                case BreedingEventKind.Ultrasonography:
                    ruleType = typeof(MobileUltrasonographyRule);
                    break;
                case BreedingEventKind.Abortion:
                    ruleType = typeof(MobileAbortionRule);
                    break;
                case BreedingEventKind.Heat:
                    ruleType = typeof(MobileHeatRule);
                    break;
                case BreedingEventKind.Farrowing:
                    ruleType = typeof(MobileFarrowingRule);
                    break;
                case BreedingEventKind.Weaning:
                    // Weaning is the only kind whose rule depends on the event nature; every
                    // nature other than adoptive weaning uses the standard weaning rule.
                    if (eventNature == BreedingEventNature.AdoptiveWeaning)
                    {
                        ruleType = typeof(MobileAdoptiveWeaningRule);
                    }
                    else
                    {
                        ruleType = typeof(MobileWeaningRule);
                    }
                    break;
                case BreedingEventKind.Covering:
                    ruleType = typeof(MobileCoveringRule);
                    break;
                case BreedingEventKind.Output:
                    ruleType = typeof(MobileOutputRule);
                    break;
            }
            if (ruleType != null)
            {
                // GetType is compared for equality, so an instance of a subclass of the rule type
                // does not match.
                return breedingRules.FirstOrDefault(delegate(IMobileBreedingRule item) { return GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId) && item.GetType() == ruleType; });
            }
            return null;
        }    
    }
}
