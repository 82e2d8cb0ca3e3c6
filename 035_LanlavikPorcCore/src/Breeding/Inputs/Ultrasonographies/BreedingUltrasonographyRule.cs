/*
 * Validates a breeding ultrasonography entry for a sow, and projects the date when the next
 * ultrasonography is due. CheckBreedingUltrasonography checks the entry's own values and its dates
 * against the sow's covering and latest events. CheckBreedingUltrasonographyResources checks what
 * the entry refers to: the sow, the operator, the sow groups and the location. Each private check
 * returns its own BusinessResult, and the caller merges it onto one entity property through
 * MergeViolationsOnProperty, so each message is tied to a field. The class holds no state, so all
 * context arrives through parameters. The date checks run only after the mandatory checks succeed,
 * because they read the ultrasonography date and the covering date through .Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
    /// <summary>
    /// Stateless rule set. Each check starts an empty BusinessResult and adds errors to it; only
    /// CheckIsUltrasonographyAllreadyInput adds a warning instead.
    /// </summary>
    public static class BreedingUltrasonographyRule
    {
        /// <summary>
        /// Validates the entry itself. The min and max arguments are day counts from the last
        /// covering, and either one may be null to turn that bound off. isAdded tells a new entry
        /// from an edit, and only CheckLastEvent uses it.
        /// </summary>
        public static BusinessResult CheckBreedingUltrasonography(BreedingUltrasonography breedingUltrasonography, UltrasonographySow ultrasonographySow,
               Nullable<int> coveringUltrasonIntervalMin, Nullable<int> coveringUltrasonIntervalMax, bool isAdded)
        {
            if (breedingUltrasonography == null)
            {
                throw new ArgumentNullException("breedingUltrasonography");
            }

            BusinessResult result = new BusinessResult();
            BusinessResult resultTmp = new BusinessResult();

            // Vérification valeurs obligatoires
            resultTmp = CheckMandatoryValues(breedingUltrasonography);

            // Chronology is checked only if this merged result is still a success, so a missing
            // breeder, date or result stops every later check.
            result.Merge(resultTmp);

            // A null sow is not an error here, because CheckBreedingUltrasonographyResources
            // reports unknown sows; only the mandatory values are checked then.
            if (result.IsSuccess && ultrasonographySow != null)
            {
                // Without a covering, none of the interval or number checks can be computed, so
                // this error is added on BreederId and the block below is skipped.
                if (!ultrasonographySow.LastCoveringDate.HasValue)
                {
                    result.AddError<Guid>(() => breedingUltrasonography.BreederId, BusinessErrorKindsCore.UltrasonographyWithoutCovering,
                                          "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonographyWithoutCovering");
                }

                // Reached only when the date and the covering date are both present, which makes
                // the .Value reads below safe.
                if (result.IsSuccess)
                {
                    // controle N° chaleut max
                    resultTmp = CheckUltrasonographyNumber(breedingUltrasonography.Id, ultrasonographySow.UltrasonographyNumber,
                                                           ultrasonographySow.LastEventLastParityId, ultrasonographySow.LastCoveringDate.Value);
                    // The number rule returns an error with no property, so it is re-keyed onto
                    // BreederId here.
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid>(() => breedingUltrasonography.BreederId, resultTmp));

                    // intervalle min max pour la date d'échographie
                    resultTmp = CheckCoveringUltrasonographyInterval(breedingUltrasonography.UltrasonographyDate, ultrasonographySow.LastCoveringDate.Value,
                        coveringUltrasonIntervalMin, coveringUltrasonIntervalMax);
                    // Runs even when the number check failed, so one call can report several
                    // errors. Both the interval errors and the chronology errors attach to
                    // UltrasonographyDate.
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Nullable<DateTime>>(() => breedingUltrasonography.UltrasonographyDate, resultTmp));

                    // le plus récent
                    resultTmp = CheckLastEvent(breedingUltrasonography, ultrasonographySow, isAdded);
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Nullable<DateTime>>(() => breedingUltrasonography.UltrasonographyDate, resultTmp));
                }
            }

            return result;
        }

        /// <summary>
        /// Validates the records the entry refers to. The caller preloads them: the operator, the
        /// ids of existing sow groups, the known localizations, and a map from each
        /// single-occupancy place to the breeders in it.
        /// </summary>
        public static BusinessResult CheckBreedingUltrasonographyResources(BreedingUltrasonography entity, UltrasonographySow ultrasonographySow,
                                                                               Third operatorThird,
                                                                               List<Guid> sowsGroupIds, List<Localization> localizations,
                                                                               Dictionary<Guid, List<ProductionUnitBreeder>> uniquePlaceOccupied)
        {
            if (entity == null) { throw new ArgumentNullException("entity"); }

            BusinessResult result = new BusinessResult();
            BusinessResult resultTmp = new BusinessResult();

            // controle truie existe
            resultTmp = CheckSow(ultrasonographySow, entity.UltrasonographyDate);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid>(() => entity.BreederId, resultTmp));

            // Every later check reads fields of ultrasonographySow, so the method returns as soon
            // as the sow is unknown.
            if (!result.IsSuccess) { return result; } // on sort car suite sur ultrasonographySow

            if (ultrasonographySow == null) { throw new ArgumentNullException("ultrasonographySow"); }

            // controle dernier evt
            resultTmp = CheckLastEventLastParity(ultrasonographySow.LastEventLastParityKind);
            // The remaining checks run even if this one fails, so their errors add up in one
            // result.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Guid>(() => entity.BreederId, resultTmp));

            // validation que l'operator third existe et de type correct
            resultTmp = CheckOperatorThird(entity, ultrasonographySow.RegisterNo, operatorThird);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Nullable<Guid>>(() => entity.OperatorThirdId, resultTmp));

            resultTmp = CheckSowsGroup(entity.SowsGroupIds, sowsGroupIds, ultrasonographySow.RegisterNo);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<List<Guid>>(() => entity.SowsGroupIds, resultTmp));

            resultTmp = CheckLocalization(entity.LocalizationId, localizations, uniquePlaceOccupied, ultrasonographySow);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Nullable<Guid>>(() => entity.LocalizationId, resultTmp));

            return result;
        }

        /// <summary>
        /// Reports every missing value at once instead of stopping at the first: the breeder id
        /// (null or empty), the date, and the result.
        /// </summary>
        private static BusinessResult CheckMandatoryValues(BreedingUltrasonography breedingUltrasonography)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult resultTmp = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(breedingUltrasonography.BreederId))
            {
                result.AddError<Guid>(() => breedingUltrasonography.BreederId, BusinessErrorKindsCore.BreederMandatory,
                                      "Core.Breeding.Inputs.Ultrasonographies.Errors.BreederMandatory");
            }

            resultTmp = CheckUltrasonographyDate(breedingUltrasonography.UltrasonographyDate);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<Nullable<DateTime>>(() => breedingUltrasonography.UltrasonographyDate, resultTmp));

            // Zero is the enum's default value and is treated as "no result chosen".
            if (breedingUltrasonography.UltrasonographyResult == 0)
            {
                result.AddError<BreedingEventNature>(() => breedingUltrasonography.UltrasonographyResult, BusinessErrorKindsCore.UltrasonographyResultMandatory,
                                      "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonographyResultMandatory");
            }

            return result;
        }

        /// <summary>
        /// Rejects a new ultrasonography once the sow's count has reached
        /// Constants.UltrasonographyCoveringNumberMax. If either the count or the last event id is
        /// null, nothing is checked.
        /// </summary>
        public static BusinessResult CheckUltrasonographyNumber(Guid entityId, Nullable<int> ultrasonographyNumber, Nullable<Guid> lastEventLastParityId, DateTime lastCoveringDate)
        {
            BusinessResult result = new BusinessResult();

            if (ultrasonographyNumber.HasValue && lastEventLastParityId.HasValue)
            {
                // Example: if the maximum is 2 and the sow already has 2, a new entry fails, and
                // the message shows lastCoveringDate. A count above the maximum does not match
                // this equality.
                if (ultrasonographyNumber == Constants.UltrasonographyCoveringNumberMax)
                {
                    // Editing the entry that is itself the last event of the parity is still
                    // allowed at the maximum.
                    if (!GuidHelper.IsEqual(entityId, lastEventLastParityId))
                    {
                        result.AddError(BusinessErrorKindsCore.InvalidUltrasonographyNumber, "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonogaphyNumberMaxi", lastCoveringDate);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Warns, without blocking, when the last event of the parity is a different
        /// ultrasonography. Only positive or uncertain ones trigger the warning.
        /// </summary>
        public static BusinessResult CheckIsUltrasonographyAllreadyInput(Guid entityId, Nullable<Guid> lastEventLastParityId
                                                                            , Nullable<BreedingEventKind> lastEventLastParityKind, Nullable<BreedingEventNature> lastEventLastParityNature)
        {
            BusinessResult result = new BusinessResult();
            //échographie déjà saisie
            if (lastEventLastParityId.HasValue && !GuidHelper.IsEqual(entityId, lastEventLastParityId) &&
                lastEventLastParityKind.HasValue && lastEventLastParityKind.Value == BreedingEventKind.Ultrasonography)
            {
                // The warning text includes the localized name of the earlier result.
                if (lastEventLastParityNature.Value == BreedingEventNature.PositiveUltrasonography || lastEventLastParityNature.Value == BreedingEventNature.UncertainUltrasonography)
                {
                    result.AddWarning(BusinessErrorKindsCore.UltrasonographyInputWarning, "Core.Breeding.Inputs.Ultrasonographies.Errors.IsUltrasonographyAllreadyInput", EnumHelper.GetResourceString<BreedingEventNature>(lastEventLastParityNature.Value));
                }
            }
            return result;
        }

        /// <summary>
        /// Checks how many whole days after the covering the ultrasonography falls. A missing date
        /// passes, because CheckUltrasonographyDate reports it.
        /// </summary>
        public static BusinessResult CheckCoveringUltrasonographyInterval(Nullable<DateTime> ultrasonographyDate, DateTime coveringDate,
                                                                              Nullable<int> coveringUltrasonIntervalMin,
                                                                              Nullable<int> coveringUltrasonIntervalMax)
        {
            BusinessResult result = new BusinessResult();

            if (!ultrasonographyDate.HasValue) { return result; }

            // TimeSpan.Days takes the whole-day part only: a gap of 27 days and 23 hours counts as
            // 27.
            int ultrasonographyRealValue = ultrasonographyDate.Value.Subtract(coveringDate).Days;

            // Example: with a minimum of 28 and an ultrasonography 25 days after covering, 25 < 28
            // adds the min error. The two bounds are tested on their own, so a min greater than
            // max could yield both errors.
            if (coveringUltrasonIntervalMin.HasValue)
            {
                if (ultrasonographyRealValue < coveringUltrasonIntervalMin)
                {
                    result.AddError(BusinessErrorKindsCore.CoveringUltrasonographyInterval, "Core.Breeding.Inputs.Ultrasonographies.Errors.CoveringUltrasonIntervallMin", coveringUltrasonIntervalMin);
                }
            }

            if (coveringUltrasonIntervalMax.HasValue)
            {
                if (ultrasonographyRealValue > coveringUltrasonIntervalMax)
                {
                    result.AddError(BusinessErrorKindsCore.CoveringUltrasonographyInterval, "Core.Breeding.Inputs.Ultrasonographies.Errors.CoveringUltrasonIntervallMax", coveringUltrasonIntervalMax);
                }
            }

            return result;
        }

        /// <summary>
        /// The sow counts as unknown if it is null or has an empty id. The message includes the
        /// ultrasonography date when there is one, and uses a separate text otherwise.
        /// </summary>
        private static BusinessResult CheckSow(UltrasonographySow ultrasonographySow, Nullable<DateTime> ultrasonographyDate)
        {
            BusinessResult result = new BusinessResult();

            if (ultrasonographySow == null || GuidHelper.IsNullOrEmpty(ultrasonographySow.Id))
            {
                if (ultrasonographyDate.HasValue)
                {
                    result.AddError(BusinessErrorKindsCore.BreederUnknown, "Core.Breeding.Inputs.Ultrasonographies.Errors.BreederUnknown", ultrasonographyDate);
                }
                else
                {
                    result.AddError(BusinessErrorKindsCore.BreederUnknown, "Core.Breeding.Inputs.Ultrasonographies.Errors.BreederIdNull");
                }
            }
            return result;
        }

        /// <summary>
        /// Checks that the entry fits between the sow's neighbouring events. Its precondition is
        /// that UltrasonographyDate has a value, which CheckBreedingUltrasonography ensures before
        /// calling it.
        /// </summary>
        private static BusinessResult CheckLastEvent(BreedingUltrasonography entity, UltrasonographySow ultrasonographySow, bool isAdded)
        {
            BusinessResult result = new BusinessResult();

            // comparaison avec l'évévenement Palpation ou Saillie
            LastBreedingEvent lastBreedingEvent = GetLastEvent(ultrasonographySow);

            // When the entry is itself the sow's last event, it is not compared with itself.
            if (!GuidHelper.IsEqual(entity.Id, lastBreedingEvent.LastEventId))
            {
                // A same-day tie is settled by the enum's numeric order: a last event numbered at
                // or above Ultrasonography counts as coming after this entry.
                if (DateHelper.IsLessThan(entity.UltrasonographyDate.Value, lastBreedingEvent.LastEventDate) ||
                    (DateHelper.IsEqualTo(entity.UltrasonographyDate.Value, lastBreedingEvent.LastEventDate) && (int)lastBreedingEvent.LastEventKind >= (int)BreedingEventKind.Ultrasonography))
                {
                    // Same-day ultrasonography means a duplicate. The same-day Covering branch
                    // just below is reachable only if Covering's value is not below
                    // Ultrasonography's. Any other case reports the later event by its localized
                    // kind name.
                    if (DateHelper.IsEqualTo(entity.UltrasonographyDate.Value, lastBreedingEvent.LastEventDate) && lastBreedingEvent.LastEventKind == BreedingEventKind.Ultrasonography)
                    {
                        result.AddError(BusinessErrorKindsCore.UltrasonographyAllreadyExists, "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonographyAllreadyExists");
                    }
                    else if (DateHelper.IsEqualTo(entity.UltrasonographyDate.Value, lastBreedingEvent.LastEventDate) && lastBreedingEvent.LastEventKind == BreedingEventKind.Covering)
                    {
                        result.AddError(BusinessErrorKindsCore.UltrasonographyAfterCovering, "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonographyAfterCovering");
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsCore.ExistsAfterEvent, "Core.Breeding.Inputs.Ultrasonographies.Errors.EventDateAfterUltrasonographyDate",
                                        EnumHelper.GetResourceString<BreedingEventKind>(lastBreedingEvent.LastEventKind));
                    }
                }
                else if (DateHelper.IsGreaterThan(entity.UltrasonographyDate.Value, lastBreedingEvent.LastEventDate)
                        || (DateHelper.IsEqualTo(entity.UltrasonographyDate.Value, lastBreedingEvent.LastEventDate)
                        && (int)lastBreedingEvent.LastEventKind < (int)BreedingEventKind.Ultrasonography))
                {
                    // The entry falls after the last event. Beyond an output it is refused, and
                    // the message shows the output date.
                    if (lastBreedingEvent.LastEventKind == BreedingEventKind.PigOutput)
                    {
                        result.AddError(BusinessErrorKindsCore.OutputEventAllreadyExists, "Core.Breeding.Inputs.Ultrasonographies.Errors.OutputDateBeforeUltrasonographyDate", lastBreedingEvent.LastEventDate);
                    }
                    else if (!isAdded)
                    {
                        // When an existing entry is edited so that it lands after the sow's last
                        // event, it is rejected; new entries (isAdded) pass.
                        result.AddError(BusinessErrorKindsCore.ExistsAfterEvent, "Core.Breeding.Inputs.Ultrasonographies.Errors.EventDateAfterUltrasonographyDate",
                                       EnumHelper.GetResourceString<BreedingEventKind>(lastBreedingEvent.LastEventKind));
                    }
                }
            }

            // PreviousEventDate and PreviousEventKind describe the event just before this entry.
            // The entry must not fall before that event, or on the same day as one numbered at or
            // above Ultrasonography.
            if (entity.PreviousEventDate.HasValue)
            {
                if (DateHelper.IsLessThan(entity.UltrasonographyDate, entity.PreviousEventDate) ||
                    (DateHelper.IsEqualTo(entity.UltrasonographyDate.Value, entity.PreviousEventDate.Value) && (int)entity.PreviousEventKind.Value >= (int)BreedingEventKind.Ultrasonography))
                {
                    // No error is added here when the previous event has the same date and kind as
                    // the last event, which the block above already compared against.
                    if (!DateHelper.IsEqualTo(entity.PreviousEventDate.Value, lastBreedingEvent.LastEventDate) || entity.PreviousEventKind.Value != lastBreedingEvent.LastEventKind)
                    {
                        // A same-day clash reports a duplicate; an earlier date reports
                        // ExistsBeforeEvent with the previous event's kind name.
                        if (DateHelper.IsEqualTo(entity.UltrasonographyDate.Value, entity.PreviousEventDate.Value) && (int)entity.PreviousEventKind.Value >= (int)BreedingEventKind.Ultrasonography)
                        {
                            result.AddError(BusinessErrorKindsCore.UltrasonographyAllreadyExists, "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonographyAllreadyExists");
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.ExistsBeforeEvent, "Core.Breeding.Inputs.Ultrasonographies.Errors.EventDateAfterUltrasonographyDate",
                           EnumHelper.GetResourceString<BreedingEventKind>(entity.PreviousEventKind.GetValueOrDefault()));
                        }

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The sow's last event in the current parity must exist and be either an ultrasonography
        /// or a covering, or no ultrasonography can be entered.
        /// </summary>
        public static BusinessResult CheckLastEventLastParity(Nullable<BreedingEventKind> lastEventLastParityKind)
        {
            BusinessResult result = new BusinessResult();
            if (!lastEventLastParityKind.HasValue)
            {
                result.AddError(BusinessErrorKindsCore.InvalidUltrasonographyInput, "Core.Breeding.Inputs.Ultrasonographies.Errors.NoBreedingEvent");
            }
            else
            {
                if (lastEventLastParityKind != BreedingEventKind.Ultrasonography && lastEventLastParityKind != BreedingEventKind.Covering)
                {
                    result.AddError(BusinessErrorKindsCore.InvalidUltrasonographyInput, "Core.Breeding.Inputs.Ultrasonographies.Errors.InvalidUltrasonographyInput", EnumHelper.GetResourceString(lastEventLastParityKind));
                }
            }
            return result;
        }

        /// <summary>
        /// The operator is optional: an empty OperatorThirdId passes. Otherwise the loaded third
        /// must exist and be a person or a legal entity. Messages carry the sow's register number.
        /// </summary>
        private static BusinessResult CheckOperatorThird(BreedingUltrasonography entity, string registerNo, Third operatorThird)
        {
            BusinessResult result = new BusinessResult();
            if (GuidHelper.IsNullOrEmpty(entity.OperatorThirdId))
            {
                return result;
            }

            if (operatorThird == null || GuidHelper.IsNullOrEmpty(operatorThird.Id))
            {
                result.AddError(BusinessErrorKindsCore.ThirdIdNotFound, "Core.Breeding.Inputs.Ultrasonographies.Errors.ThirdUnknown", registerNo);
            }
            else
            {
                if (operatorThird.ThirdType != ThirdType.IsPerson && operatorThird.ThirdType != ThirdType.IsLegalEntity)
                {
                    result.AddError(BusinessErrorKindsCore.ThirdTypeInvalid, "Core.Breeding.Inputs.Ultrasonographies.Errors.ThirdOperatorTypeNeeded", registerNo);
                }
            }
            return result;
        }

        /// <summary>
        /// Each sow group on the entry must appear among the known group ids. An empty list passes.
        /// </summary>
        private static BusinessResult CheckSowsGroup(List<Guid> ultrasonogaphiesSowsGroupids, List<Guid> existSowsGroupIds, string registerNo)
        {
            BusinessResult result = new BusinessResult();
            if (!ultrasonogaphiesSowsGroupids.Any())
            {
                return result;
            }
            bool invalidSowGroupIds = false;
            foreach (Guid sowGroupId in ultrasonogaphiesSowsGroupids)
            {
                // The loop stops at the first unknown id, so a single error is added however many
                // ids are unknown.
                invalidSowGroupIds = !existSowsGroupIds.Contains(sowGroupId);
                if (invalidSowGroupIds)
                {
                    break;
                }
            }

            if (invalidSowGroupIds)
            {
                result.AddError(BusinessErrorKindsCore.SowGroupUnknown, "Core.Breeding.Inputs.Ultrasonographies.Errors.SowsGroupUnknown", registerNo);
            }

            return result;
        }

        /// <summary>
        /// An unset location passes. Otherwise the location must exist, and the two errors below
        /// are added independently.
        /// </summary>
        private static BusinessResult CheckLocalization(Nullable<Guid> ultrasonogaphiesLocalizationId, List<Localization> localizations,
                                                  Dictionary<Guid, List<ProductionUnitBreeder>> uniquePlaceOccupied, UltrasonographySow sow)
        {
            BusinessResult result = new BusinessResult();

            if (!GuidHelper.IsNullOrEmpty(ultrasonogaphiesLocalizationId))
            {
                if (!localizations.Exists(item => GuidHelper.IsEqual(item.Id, ultrasonogaphiesLocalizationId.Value)))
                {
                    result.AddError(BusinessErrorKindsCore.Localization.CodeUnknown,
                    "Core.Common.Localizations.Messages.LocalizationUnknown");
                }

                // Only places listed in uniquePlaceOccupied hold one animal. The place counts as
                // taken if anyone else is in it, or if more than one entry is listed, even when
                // all of them are this sow.
                if (uniquePlaceOccupied.Any() && uniquePlaceOccupied.ContainsKey(ultrasonogaphiesLocalizationId.Value))
                {
                    // Example: occupants [this sow] pass; [another sow] fail; [this sow, this sow]
                    // fail because the count is 2. The message names the first occupant's register
                    // number.
                    if (uniquePlaceOccupied[ultrasonogaphiesLocalizationId.Value].Exists(item => !GuidHelper.IsEqual(item.Id, sow.Id))
                        || uniquePlaceOccupied[ultrasonogaphiesLocalizationId.Value].Count > 1)
                    {
                        result.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied,
                        "Core.Common.Localizations.Messages.LocalizationOccupied", uniquePlaceOccupied[ultrasonogaphiesLocalizationId.Value][0].RegisterNo);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shared by CheckMandatoryValues; a null date is the only failure.
        /// </summary>
        public static BusinessResult CheckUltrasonographyDate(Nullable<DateTime> ultrasonographyDate)
        {
            BusinessResult result = new BusinessResult();
            if (!ultrasonographyDate.HasValue)
            {
                result.AddError(BusinessErrorKindsCore.UltrasonographyDateMandatory, "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonographyDateMandatory");
            }
            return result;
        }

        /// <summary>
        /// Propose la date de l'échographie à réaliser
        /// </summary>
        public static Nullable<DateTime> GetProjectedUltrasonographyDate(DateTime entryDate, BreedingEventNature entryNature, DateTime lastCoveringDate,
                                                                            BreedingEventKind lastEventKind, int coveringUltrasonIntervalAverageValue)
        {
            // Returns null when the last event is already an ultrasonography, since none is then
            // projected. Otherwise the date is the last covering plus the average interval.
            Nullable<DateTime> date = null;

            if (lastEventKind != BreedingEventKind.Ultrasonography)
            {
                date = lastCoveringDate.AddDays(coveringUltrasonIntervalAverageValue);
            }

            // Example: covering date plus an average of 28 days gives D. For a sow entered by
            // transfer, D is combined with the entry date through PODateHelper.Max; other entry
            // natures keep D.
            if (entryNature == BreedingEventNature.PigTransfer && date.HasValue)
            {
                date = PODateHelper.Max(date.Value, entryDate);
            }

            return date;
        }

        /// <summary>
        /// True when the sow came in by transfer and no parity event has been recorded since:
        /// either the parity has no event yet, or the entry date is later than that event.
        /// </summary>
        public static bool IsLastEventTransfer(UltrasonographySow sow)
        {
            if (sow == null) { throw new ArgumentNullException("sow"); }

            bool result = false;

            if (sow.EntryNature == BreedingEventNature.PigTransfer)
            {
                if (!sow.LastEventLastParityDate.HasValue)
                {
                    result = true;
                }
                else if (DateHelper.IsGreaterThan(sow.EntryDate, sow.LastEventLastParityDate))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the latest known event from three sources in order: the entry (as BirthEntry),
        /// the recorded last event, then the output. A later source replaces an earlier one when
        /// its date is on or after the entry date.
        /// </summary>
        private static LastBreedingEvent GetLastEvent(UltrasonographySow sow)
        {
            LastBreedingEvent lastBreedingEvent = new LastBreedingEvent();
            // An empty id marks a synthetic event (entry or output), so it never matches a saved
            // entry's id in CheckLastEvent.
            lastBreedingEvent.LastEventId = Guid.Empty;
            lastBreedingEvent.LastEventDate = sow.EntryDate;
            lastBreedingEvent.LastEventKind = BreedingEventKind.BirthEntry;

            DateTime lastDate = sow.EntryDate;

            // The .Value read of LastEventId assumes that a sow with a LastEventDate also has a
            // LastEventId.
            if (sow.LastEventDate.HasValue)
            {
                if (DateHelper.IsGreaterThanOrEqualTo(sow.LastEventDate.Value, lastDate))
                {
                    lastBreedingEvent.LastEventId = sow.LastEventId.Value;
                    lastBreedingEvent.LastEventDate = sow.LastEventDate.Value;
                    lastBreedingEvent.LastEventKind = sow.LastEventKind;
                }
            }

            if (sow.OutputDate.HasValue)
            {
                // lastDate stays at the entry date, so an output on or after entry replaces the
                // recorded event even when the output's date is earlier than that event.
                if (DateHelper.IsGreaterThanOrEqualTo(sow.OutputDate.Value, lastDate))
                {
                    lastBreedingEvent.LastEventId = Guid.Empty;
                    lastBreedingEvent.LastEventDate = sow.OutputDate.Value;
                    lastBreedingEvent.LastEventKind = BreedingEventKind.PigOutput;
                }
            }

            return lastBreedingEvent;
        }

        /// <summary>
        /// Holds what GetLastEvent returns: the id, kind and date of the latest event, which
        /// CheckLastEvent compares the entry against.
        /// </summary>
        private class LastBreedingEvent
        {
            public Guid LastEventId { get; set; }
            public BreedingEventKind LastEventKind { get; set; }
            public DateTime LastEventDate { get; set; }
        }
    }
}
