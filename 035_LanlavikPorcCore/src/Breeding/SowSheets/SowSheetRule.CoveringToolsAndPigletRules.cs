/*
 * Validates and completes the breeding events on a sow sheet. It classifies a covering by which
 * boar slots are filled, checks those boars against that condition and their breeds, reconciles
 * piglet counts between farrowing and weaning, passes piglet mortality checks on to
 * PigletMortalityValueRule, checks an event date against the sow's stay on a production unit, and
 * copies batch ids onto queued events. Checks collect errors in a BusinessResult instead of
 * throwing, except where a required argument is null. The balance check and the batch update
 * change the objects passed in.
 */
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic.Lists;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public static partial class SowSheetRule
    {
        #region Covering
        /// <summary>
        /// Derives the condition only from which boar slots hold a value. With no BoarId1 it stays
        /// Group even when BoarId2 to BoarId4 are set. BoarId1 alone gives Mixed, and BoarId1 plus
        /// any other slot gives Choice.
        /// </summary>
        private static CoveringCondition GetCoveringCondition(SowSheetBreedingCovering covering)
        {

            var coveringCondition = CoveringCondition.Group;

            if (covering.BoarId1.HasValue)
            {
                coveringCondition = CoveringCondition.Mixed;
            }
            // This test runs after the Mixed test and overrides it, so their order decides the
            // result. For example, BoarId1 and BoarId3 both set gives Choice.
            if (covering.BoarId1.HasValue && (covering.BoarId2.HasValue || covering.BoarId3.HasValue || covering.BoarId4.HasValue))
            {
                coveringCondition = CoveringCondition.Choice;
            }

            return coveringCondition;
        }
        #endregion

        #region tools
        /// <summary>
        /// Récupère la race du verrat
        /// </summary>
        /// <param name="covering"></param>
        /// <param name="boars"></param>
        /// <returns></returns>
        private static BusinessResult<Guid?> GetBoarBreed(SowSheetBreedingCovering covering, List<BoarLookup> boars)
        {
            // Looks up each filled slot from BoarId1 to BoarId4 in the boars list. An id with no
            // matching boar is skipped without an error. A boar with an empty breed adds an error
            // on its own slot and is left out of the comparison. Several errors can build up, one
            // per slot.
            BusinessResult<Guid?> result = new BusinessResult<Guid?>();

            List<BoarLookup> boarSelectedList = new List<BoarLookup>();

            if (covering.BoarId1.HasValue)
            {
                var boarSelected = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId1.Value));

                if (boarSelected != null)
                {
                    if (GuidHelper.IsNullOrEmpty(boarSelected.BreedId))
                    {
                        result.AddError(() => covering.BoarId1, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedEmpty");
                    }
                    else
                    {
                        boarSelectedList.Add(boarSelected);
                    }
                }
            }

            if (covering.BoarId2.HasValue)
            {
                var boarSelected = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId2.Value));

                if (boarSelected != null)
                {
                    if (GuidHelper.IsNullOrEmpty(boarSelected.BreedId))
                    {
                        result.AddError(() => covering.BoarId2, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedEmpty");
                    }
                    else
                    {
                        boarSelectedList.Add(boarSelected);
                    }
                }
            }

            if (covering.BoarId3.HasValue)
            {
                var boarSelected = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId3.Value));

                if (boarSelected != null)
                {
                    if (GuidHelper.IsNullOrEmpty(boarSelected.BreedId))
                    {
                        result.AddError(() => covering.BoarId3, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedEmpty");
                    }
                    else
                    {
                        boarSelectedList.Add(boarSelected);
                    }
                }
            }

            if (covering.BoarId4.HasValue)
            {
                var boarSelected = boars.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, covering.BoarId4.Value));

                if (boarSelected != null)
                {
                    if (GuidHelper.IsNullOrEmpty(boarSelected.BreedId))
                    {
                        result.AddError(() => covering.BoarId4, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedEmpty");
                    }
                    else
                    {
                        boarSelectedList.Add(boarSelected);
                    }
                }
            }

            // Breeds are compared only when every found boar has a breed. The first kept boar, in
            // slot order, sets the reference breed. For example, breeds X and X give X, while X
            // and Y give one error on BoarId1 and a null value.
            if (result.IsSuccess)
            {
                if (boarSelectedList.Count > 0)
                {
                    result.Value = boarSelectedList[0].BreedId;

                    for (int index = 1; index < boarSelectedList.Count; index++)
                    {
                        if (!GuidHelper.IsEqual(result.Value, boarSelectedList[index].BreedId))
                        {
                            result.AddError(() => covering.BoarId1, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedNotEqual");
                            result.Value = null;
                            // Stops at the first mismatch, so a third different breed adds no
                            // second error.
                            break;
                        }
                    }
                }
                else
                {
                    // Runs when no slot matched a boar, either because all slots are empty or
                    // because every id is unknown. The covering's own BoarBreedId is returned, and
                    // it may be null.
                    result.Value = covering.BoarBreedId;
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie la mochée
        /// </summary>
        /// <param name="covering"></param>
        /// <param name="coveringCondition"></param>
        /// <param name="boars"></param>
        /// <returns></returns>
        private static BusinessResult CheckCoveringCondition(SowSheetBreedingCovering covering, CoveringCondition coveringCondition, List<BoarLookup> boars)
        {
            var result = new BusinessResult();

            // The condition comes from the caller and is not recomputed here, so the checks below
            // test the slots directly. Any condition other than these three adds nothing.
            switch (coveringCondition)
            {
                case CoveringCondition.Mixed:
                    // Mixed needs at least one boar. It is rejected when both BoarId1 and BoarId2
                    // are filled. BoarId3 or BoarId4 next to BoarId1 is not tested in this branch.
                    if (GuidHelper.IsNullOrEmpty(covering.BoarId1) && GuidHelper.IsNullOrEmpty(covering.BoarId2) && GuidHelper.IsNullOrEmpty(covering.BoarId3) && GuidHelper.IsNullOrEmpty(covering.BoarId4))
                    {
                        result.AddError(() => covering.BoarId1, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarMandatory");
                    }
                    else if (!GuidHelper.IsNullOrEmpty(covering.BoarId1) && !GuidHelper.IsNullOrEmpty(covering.BoarId2))
                    {
                        result.AddError(() => covering.BoarId1, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarOnlyOne");
                    }
                    break;
                case CoveringCondition.Choice:
                    if (GuidHelper.IsNullOrEmpty(covering.BoarId1) && GuidHelper.IsNullOrEmpty(covering.BoarId2) && GuidHelper.IsNullOrEmpty(covering.BoarId3) && GuidHelper.IsNullOrEmpty(covering.BoarId4))
                    {
                        result.AddError(() => covering.BoarId1, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarMandatory");
                    }
                    else
                    {

                        // Choice checks breed consistency through GetBoarBreed. Its violations are
                        // merged against BoarId1, and the breed value it returns is dropped here.
                        result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => covering.BoarId1, GetBoarBreed(covering, boars)));
                    }
                    break;
                case CoveringCondition.Group:
                    // Group accepts either a boar breed or any boar id. It fails only when all
                    // five are empty.
                    if (GuidHelper.IsNullOrEmpty(covering.BoarBreedId) && GuidHelper.IsNullOrEmpty(covering.BoarId1) && GuidHelper.IsNullOrEmpty(covering.BoarId2) && GuidHelper.IsNullOrEmpty(covering.BoarId3) && GuidHelper.IsNullOrEmpty(covering.BoarId4))
                    {
                        result.AddError(() => covering.BoarId1, BusinessErrorKindsCore.SowSheet.BoarInvalid, "Core.Breeding.SowSheets.Errors.CoveringBoarBreedMandatory");
                    }
                    break;
                default:
                    break;
            }


            return result;
        }


        /// <summary>
        /// Retourne le libellé d'un évènement en cas d'incompatibilité
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="nature"></param>
        /// <returns></returns>
        private static string GetEventLabelWhenNotCompatible(BreedingEventKind kind, BreedingEventNature nature)
        {
            // A weaning with a nature other than the three weaning natures returns this empty
            // label.
            string label = string.Empty;
            // For a weaning, the label depends on which of the three weaning natures is given.
            if (kind == BreedingEventKind.Weaning)
            {
                switch (nature)
                {
                    case BreedingEventNature.WeaningPartial:
                        label = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.NotCompatiblePartialWeaning");
                        break;
                    case BreedingEventNature.WeaningNormal:
                        label = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.NotCompatibleNormalWeaning");
                        break;
                    case BreedingEventNature.WeaningAdoptive:
                        label = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.NotCompatibleAdoptiveWeaning");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Any kind other than weaning uses its enum resource text, and the nature is
                // ignored.
                label = EnumHelper.GetResourceString(kind);
            }

            return label;
        }

        /// <summary>
        /// Calcule la date minimale de début d'une parité
        /// </summary>
        /// <param name="entryDate"></param>
        /// <param name="parityNumber"></param>
        /// <param name="preferenceLimit"></param>
        /// <returns></returns>
        private static DateTime CalculateMinParityStartDate(DateTime entryDate, int parityNumber, PreferenceLimit preferenceLimit)
        {
            // Takes the larger of the two minimum intervals, with a missing limit counted as 0. It
            // then adds that many days to the entry date once per parity. For example, intervals
            // 20 and 30 at parity 3 give the entry date plus 90 days. Parity 0, or both limits
            // missing, returns the entry date itself.
            int intervalMin = Lanlavik.Math.Max(new int[] { preferenceLimit.CoveringAbortionIntervalMin.GetValueOrDefault(), preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault() });
            return entryDate.AddDays(parityNumber * intervalMin);
        }
        #endregion

        #region Rules


        /// <summary>
        /// Vérifie le nombre de sevrés est superieur à la somme du nombre nés vivants et du nombre adopté moins le nombre retiré
        /// </summary>
        /// <param name="farrowing"></param>
        /// <param name="partialWeaning"></param>
        /// <param name="weaning"></param>
        /// <returns></returns>
        public static BusinessResult CheckPigletsBalanceNormalParity(SowSheetBreedingFarrowing farrowing, SowSheetBreedingWeaning partialWeaning, SowSheetBreedingWeaning weaning, PreferenceInputProductionUnit preferenceInput)
        {
            if (farrowing == null)
            {
                throw new ArgumentNullException("farrowing");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }

            var result = new BusinessResult();

            // A missing final or partial weaning counts as 0 weaned. The sign of the result
            // decides each branch below. The error arguments later use balance plus the weaned
            // number.
            var balance = BreedingWeaningRule.CalculateBalanceStandardWeaning(farrowing.LivebornNumber, farrowing.DeadNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, weaning == null ? 0 : weaning.WeanedByNumber, partialWeaning == null ? 0 : partialWeaning.WeanedByNumber);

            // Before the final weaning, only a negative balance is acted on, and a zero or
            // positive balance passes unchanged.
            if (weaning == null)
            {
                if (balance < 0)
                {
                    // Hide mode absorbs the shortfall into AdoptedNumber on the farrowing passed
                    // in. For example, balance -2 with 1 adopted leaves 3 adopted.
                    if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Hide)
                    {
                        farrowing.AdoptedNumber += System.Math.Abs(balance);
                    }
                    else if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.ImpactDead && farrowing.DeadNumber >= System.Math.Abs(balance))
                    {
                        farrowing.DeadNumber -= System.Math.Abs(balance);
                    }
                    else if (partialWeaning == null)
                    {
                        // The two error variants differ only in whether the partial weaning's
                        // weaned count is one of the message arguments.
                        result.AddError(BusinessErrorKindsCore.Farrowing.IncorrectBalanceWithoutPartialWeaning, "Core.Breeding.Inputs.Farrowings.Errors.IncorrectBalanceWithoutPartialWeaning", farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, farrowing.DeadNumber, balance);
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsCore.Farrowing.IncorrectBalanceWithPartialWeaning, "Core.Breeding.Inputs.Farrowings.Errors.IncorrectBalanceWithPartialWeaning", farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, partialWeaning.WeanedByNumber, farrowing.DeadNumber, balance);
                    }
                }
            }
            else if (balance != 0)
            {
                // Once a final weaning exists, any non-zero balance is settled or reported
                // according to the input mode.
                switch (preferenceInput.AdoptedRemovedDeadInputMode)
                {
                    case AdoptedRemovedDeadInputMode.ImpactDead:
                        // A positive balance is added to DeadNumber. A negative one is subtracted
                        // when DeadNumber covers it. For example, 3 dead with balance -2 leaves 1,
                        // and 1 dead with balance -2 gives an error.
                        if (balance > 0 || farrowing.DeadNumber >= -balance)
                        {
                            farrowing.DeadNumber += balance;
                }
                else
                {
                            if (partialWeaning == null)
                            {
                                // The last argument is balance plus the final weaned number, as
                                // shown in the message.
                                result.AddError(BusinessErrorKindsCore.SowSheet.IncorrectBalanceWeaning, "Core.Breeding.SowSheets.Errors.BalanceWithoutPartialWeaningInvalid", weaning.WeanedByNumber, farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, farrowing.DeadNumber, balance + weaning.WeanedByNumber);
                }
                else
                {
                                result.AddError(BusinessErrorKindsCore.SowSheet.IncorrectBalanceWeaning, "Core.Breeding.SowSheets.Errors.BalanceWithPartialWeaningInvalid", weaning.WeanedByNumber, partialWeaning.WeanedByNumber, farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, farrowing.DeadNumber, balance + weaning.WeanedByNumber);
                            }
                        }
                        break;
                    // Hide mode never reports an error. A surplus goes to RemovedNumber, and a
                    // shortfall goes to AdoptedNumber.
                    case AdoptedRemovedDeadInputMode.Hide:
                        if (balance > 0)
                        {
                            farrowing.RemovedNumber += balance;
                        }
                        else
                        {
                            farrowing.AdoptedNumber += System.Math.Abs(balance);
                        }
                        break;
                    // Any other input mode reports a non-zero balance as an error, whatever its
                    // sign, and changes no counts.
                    default:
                        if (partialWeaning == null)
                        {
                            result.AddError(BusinessErrorKindsCore.SowSheet.IncorrectBalanceWeaning, "Core.Breeding.SowSheets.Errors.BalanceWithoutPartialWeaningInvalid", weaning.WeanedByNumber, farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, farrowing.DeadNumber, balance + weaning.WeanedByNumber);
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.SowSheet.IncorrectBalanceWeaning, "Core.Breeding.SowSheets.Errors.BalanceWithPartialWeaningInvalid", weaning.WeanedByNumber, partialWeaning.WeanedByNumber, farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, farrowing.DeadNumber, balance + weaning.WeanedByNumber);
                }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifier l'existence des valeurs de mortalité de porcelet
        /// </summary>
        /// <param name="pigletMortalityValues"></param>
        /// <param name="farrowing"></param>
        /// <param name="partialWeaning"></param>
        /// <param name="weaning"></param>
        /// <param name="preferenceLimit"></param>
        /// <returns></returns>
        public static BusinessResult CheckPigletMortalityValuesNormalParity(List<PigletMortalityValue> pigletMortalityValues, SowSheetBreedingFarrowing farrowing, SowSheetBreedingWeaning partialWeaning, SowSheetBreedingEvent weaning, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInput)
        {
            var result = new BusinessResult();

            // Nothing is checked, and preferenceInput is not required, when there is no farrowing
            // or no mortality values.
            if (farrowing != null && !EnumerableHelper.IsNullOrEmpty(pigletMortalityValues))
            {
                if (preferenceInput == null)
                {
                    throw new ArgumentNullException("preferenceInput");
                }

                // Without a final weaning, the counts are checked at farrowing. Otherwise they are
                // checked at the weaning date. The farrowing date, and the weaning date in the
                // weaning case, must hold values because .Value is read.
                if (weaning == null)
                {
                    // The partial weaning's date and weaned count are passed as null when there is
                    // no partial weaning.
                    result.Merge(PigletMortalityValueRule.CheckPigletMortalityValuesAtFarrowing(pigletMortalityValues, preferenceLimit, preferenceInput.AdoptedRemovedDeadInputMode, farrowing.EventDate.Value, farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, partialWeaning == null ? null : (DateTime?)partialWeaning.EventDate, partialWeaning == null ? null : (int?)partialWeaning.WeanedByNumber));
                }
                else
                {
                    result.Merge(PigletMortalityValueRule.CheckPigletMortalityValuesAtWeaning(pigletMortalityValues, preferenceLimit, preferenceInput.AdoptedRemovedDeadInputMode, farrowing.EventDate.Value, farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, partialWeaning == null ? null : (DateTime?)partialWeaning.EventDate, partialWeaning == null ? null : (int?)partialWeaning.WeanedByNumber, weaning.EventDate.Value));
                }
            }

            return result;
        }
     

        /// <summary>
        /// Vérifie l'expression UN01 - Zootechnie - Saisie des évènements de reproduction
        /// </summary>
        /// <param name="eventKind"></param>
        /// <param name="eventNature"></param>
        /// <param name="eventDate"></param>
        /// <param name="productionUnitIdentity"></param>
        /// <returns></returns>
        public static BusinessResult CheckPresent(BreedingEventKind eventKind, BreedingEventNature eventNature, DateTime eventDate, SowSheetProductionUnitIdentity productionUnitIdentity)
        {
            if (productionUnitIdentity == null)
            {
                throw new ArgumentNullException("productionUnitIdentity");
            }

            var result = new BusinessResult();

            // Every event except a covering before entry must fall between the entry date and any
            // exit or transfer-out date on the unit. A missing entry is reported as not present.
            if (eventKind != BreedingEventKind.CullingAccident || eventNature != BreedingEventNature.CullingSoldToMarket)
            {
                // This test covers every pair except CullingAccident with CullingSoldToMarket. It
                // adds an error when the entry is missing, when the date falls before the entry
                // day, or when it falls after an exit or transfer-out day. Dates are compared by
                // day only, so an event on the entry or exit day passes.
                if (productionUnitIdentity == null ||
                    productionUnitIdentity.Entry == null ||
                    eventDate.IsLessThan(productionUnitIdentity.Entry.EventDate, DateComparisonType.DateOnly) ||
                    (productionUnitIdentity.Output != null && eventDate.IsGreaterThan(productionUnitIdentity.Output.EventDate, DateComparisonType.DateOnly)) ||
                    (productionUnitIdentity.TransferOutput != null && eventDate.IsGreaterThan(productionUnitIdentity.TransferOutput.EventDate, DateComparisonType.DateOnly)))
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.SowNotPresent", eventDate);
                }
            }

            // A covering before entry is reported when its date is on or after the entry date. This
            // branch reads Entry.EventDate to build the message.
            if (eventKind == BreedingEventKind.CullingAccident && eventNature == BreedingEventNature.CullingSoldToMarket)
            {
                // For CullingAccident with CullingSoldToMarket, the rule is reversed: only a date
                // strictly before the entry day passes. A date on the entry day itself is
                // reported.
                if (productionUnitIdentity == null ||
                    productionUnitIdentity.Entry == null ||
                    eventDate.IsGreaterThanOrEqualTo(productionUnitIdentity.Entry.EventDate, DateComparisonType.DateOnly))
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CoveringBeforeEntryDateInvalid", productionUnitIdentity.Entry.EventDate.Value);
                }
            }

            return result;
        }
        #endregion

        #region tools

        /// <summary>
        /// Mise à jour des évènements en liste d'attente
        /// </summary>
        /// <param name="breedingEventsSequences"></param>
        /// <param name="productionUnitEntry"></param>
        private static void UpdateBatchSequences(Dictionary<SowSheetBreedingEvent, BatchBreedingEventParams> breedingEventsSequences, SowSheetBreedingEvent productionUnitEntry)
        {
            // Only the keys' properties are set, and the dictionary is never changed, so
            // enumerating its keys while assigning stays valid.
            foreach (var breedingEvent in breedingEventsSequences.Keys)
            {
                var batchParams = breedingEventsSequences[breedingEvent];
                // Events whose batch parameters target another production unit than the entry's
                // are left untouched.
                if (GuidHelper.IsEqual(batchParams.ProductionUnitId, productionUnitEntry.ProductionUnitId))
                {
                    // An event on the entry's own unit receives the batch as BatchId. An event on
                    // another unit dated before the entry day receives it as TransferBatchId. Any
                    // later event from another unit keeps its current values.
                    if (GuidHelper.IsEqual(breedingEvent.ProductionUnitId, batchParams.ProductionUnitId))
                    {
                        breedingEvent.BatchId = batchParams.BatchId;
                    }
                    else if (breedingEvent.EventDate.IsLessThan(productionUnitEntry.EventDate, DateComparisonType.DateOnly))
                    {
                        breedingEvent.TransferBatchId = batchParams.BatchId;
                    }
                }
            }
        }
        #endregion
    }
}
