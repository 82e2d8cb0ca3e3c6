/*
 * Validates and builds piglet health treatments against a breeder's lactation periods.
 * GetLactationPeriod is the shared step: it finds the lactation that covers a treatment date, and
 * every other method here calls it. CheckPigletHealthTreatment runs the general treatment checks,
 * then ties the treatment to a breeding event of that lactation, possibly rewriting the
 * treatment's BreedingEventId, and caps the piglet count by the balance HealthRule computes.
 * CheckPigletNumber repeats only that cap. The two Get methods create a new all-piglets treatment
 * from a preloaded or scheduled one and fill its event, batch and localization from the same
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments;

namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    /// <summary>
    /// Holds no state: each method works only on its arguments, though CheckPigletHealthTreatment
    /// may write the BreedingEventId of the treatment passed in.
    /// </summary>
    public static class PigletHealthTreatmentRule
    {
        #region Public

        /// <summary>
        /// Check every rule on the <see cref="PigletHealthTreatment"/>.
        /// </summary>
        /// <param name="pigletHealthTreatment">Piglet health treatment to check</param>
        /// <param name="lactations">Lactations of the breeder</param>
        /// <param name="pigletMortalityValues">Piglet mortality values of the breeder</param>
        /// <param name="veterinaryProducts">Veterinary products</param>
        /// <param name="therapeuticClasses">Therapeutic classes</param>
        /// <param name="healthReasons">Health reasons</param>
        /// <param name="veterinaryThirds">Veterinary thirds</param>
        /// <param name="healthUnits">Health units</param>
        /// <param name="weaningPigletsAgeMax">Weaning piglets age max</param>
        /// <returns>Business result containing the consistency of the piglet health treatment</returns>
        public static BusinessResult CheckPigletHealthTreatment(
            PigletHealthTreatment pigletHealthTreatment,
            List<LactationPeriod> lactations,
            Dictionary<Guid, List<PigletMortalityValue>> pigletMortalityValues,
            List<VeterinaryProduct> veterinaryProducts,
            List<TherapeuticClass> therapeuticClasses,
            List<HealthReason> healthReasons,
            List<Third> veterinaryThirds,
            List<HealthUnit> healthUnits,
            int weaningPigletsAgeMax)
        {
            // Only the mortality dictionary is null-checked, because TryGetValue is called on it
            // later; the lists are used without a check.
            if (pigletMortalityValues == null)
            {
                throw new ArgumentNullException("pigletMortalityValues");
            }

            // Errors build up in this one result, and each later block runs only while IsSuccess
            // is still true, so a failing base check skips every lactation and count check.
            BusinessResult businessResult = new BusinessResult();

            // check inherited values
            businessResult.Merge(HealthTreatmentRule.CheckHealthTreatment(pigletHealthTreatment, veterinaryProducts, therapeuticClasses, healthReasons, veterinaryThirds, healthUnits));

            // check piglet number
            if (businessResult.IsSuccess && !pigletHealthTreatment.AllPiglets)
            {
                // A count is mandatory only when AllPiglets is false; with AllPiglets true a count
                // that is present is still range-checked further down.
                if (!pigletHealthTreatment.PigletNumber.HasValue)
                {
                    businessResult.AddError<int?>(() => pigletHealthTreatment.PigletNumber, BusinessErrorKindsCore.Health.PigletHealthTreatmentPigletNumberMandatory, @"Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentPigletNumberMandatory");
                }
            }

            // This block reads TreatmentDate.Value, which throws InvalidOperationException if the
            // date is null at this point.
            if (businessResult.IsSuccess)
            {
                // search for the lactation period corresponding to treatment date
                BusinessResult<LactationPeriod> businessResultLactationPeriod = GetLactationPeriod(pigletHealthTreatment.TreatmentDate.Value, lactations, weaningPigletsAgeMax);

                // The lookup's errors are not bound to any property, so they are re-attached to
                // TreatmentDate here before being merged.
                if (!businessResultLactationPeriod.IsSuccess)
                {
                    // lactation period not found => add treatment date violation
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => pigletHealthTreatment.TreatmentDate, businessResultLactationPeriod));
                }
                else
                {
                    // The period found by date supplies the default counts for the balance; it is
                    // replaced only when the treatment's own breeding event is accepted below.
                    LactationPeriod lactationPeriodAtTreatmentDate = businessResultLactationPeriod.Value;
                    LactationPeriod lactationPeriodCorrectBreedingEvent = lactationPeriodAtTreatmentDate;

                    // check breeding event
                    Guid? breedingEventId = lactationPeriodAtTreatmentDate.StartEventKind == BreedingEventKind.Weaning ?
                        lactationPeriodAtTreatmentDate.StartEventId :
                        lactationPeriodAtTreatmentDate.EndEventId;

                    // The expected event is StartEventId when the period starts with a Weaning
                    // event, otherwise EndEventId. If that id is null, a not-nursing error is
                    // added, but the count checks below still run with the period found by date.
                    if (!breedingEventId.HasValue)
                    {
                        // breeding event not found  => add treatment date violation
                        businessResult.AddError<DateTime?>(() => pigletHealthTreatment.TreatmentDate, BusinessErrorKindsCore.Health.PigletHealthTreatmentNotNursingSow, @"Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentNotNursingSow");
                    }
                    else if (!GuidHelper.IsEqual(breedingEventId, pigletHealthTreatment.BreedingEventId))
                    {
                        // change breeding event
                        LactationPeriod lactationPeriod = lactations.FirstOrDefault(item => GuidHelper.IsEqual(item.StartEventId, pigletHealthTreatment.BreedingEventId));

                        // check if its new breeding event is in right lactation period
                        if (lactationPeriod == null || DateHelper.IsLessThan(pigletHealthTreatment.TreatmentDate, lactationPeriod.StartDate) || DateHelper.IsGreaterThan(pigletHealthTreatment.TreatmentDate, lactationPeriod.EndDate))
                        {
                            // breeding event or its lactation period not found OR not in right lactation period
                            // change breeding event id
                            pigletHealthTreatment.BreedingEventId = breedingEventId;
                        }
                        else
                        {
                            // Reached only when the treatment's own BreedingEventId starts a
                            // lactation whose start and end dates enclose the treatment date, so
                            // that event is kept and its lactation's counts are used. In every
                            // other case the treatment's BreedingEventId has just been overwritten
                            // with the expected event.
                            lactationPeriodCorrectBreedingEvent = lactationPeriod;
                        }
                    }

                    // check piglets number
                    if (pigletHealthTreatment.PigletNumber.HasValue)
                    {
                        // Mortality values are keyed by breeding event, so without an event id
                        // neither count error can be raised.
                        if (pigletHealthTreatment.BreedingEventId.HasValue)
                        {
                            List<PigletMortalityValue> pigletHealthMortalityValues;
                            // An event with no entry in the dictionary gets an empty list, so its
                            // balance rests only on the liveborn, adopted and partial-weaning
                            // figures.
                            if (!pigletMortalityValues.TryGetValue(pigletHealthTreatment.BreedingEventId.Value, out pigletHealthMortalityValues))
                            {
                                pigletHealthMortalityValues = new List<PigletMortalityValue>();
                            }

                            // Zero or a negative count is rejected, but checking goes on, so the
                            // upper bound below is still evaluated in the same call.
                            if (pigletHealthTreatment.PigletNumber < 1)
                            {
                                businessResult.AddError<int?>(() => pigletHealthTreatment.PigletNumber, BusinessErrorKindsCore.Health.PigletHealthTreatmentPigletNumberError, @"Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentPigletNumberError1");
                            }

                            // The upper bound is the piglet balance at the treatment date, derived
                            // by HealthRule from the selected lactation's liveborn, adopted and
                            // partial-weaning figures and the event's mortality values.
                            int pigletsNumberMax = HealthRule.GetPigletBalanceAtTreatmentDate(
                                pigletHealthTreatment.TreatmentDate.Value,
                                pigletHealthMortalityValues,
                                lactationPeriodCorrectBreedingEvent.LivebornNumber,
                                lactationPeriodCorrectBreedingEvent.AdoptedNumber,
                                lactationPeriodCorrectBreedingEvent.PartialWeaningDate,
                                lactationPeriodCorrectBreedingEvent.PartialWeanedByNumber);

                            // For example, with a balance of 11, a count of 12 adds an error that
                            // carries 11 as its message argument, while 11 passes.
                            if (pigletHealthTreatment.PigletNumber > pigletsNumberMax)
                            {
                                businessResult.AddError<int?>(() => pigletHealthTreatment.PigletNumber, BusinessErrorKindsCore.Health.PigletHealthTreatmentPigletNumberError, @"Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentPigletNumberError", pigletsNumberMax);
                            }
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Checks only the upper bound of a piglet count. It skips the base checks, the
        /// mandatory-count rule, the below-1 rule and the breeding event reconciliation done by
        /// CheckPigletHealthTreatment. A null treatmentDate throws on .Value before any check runs.
        /// </summary>
        public static BusinessResult CheckPigletNumber(
            Guid? breedingEventId,
            DateTime? treatmentDate,
            int? pigletNumber,
            List<LactationPeriod> lactations,
            Dictionary<Guid, List<PigletMortalityValue>> pigletMortalityValues,
            int weaningPigletsAgeMax)
        {
            if (pigletMortalityValues == null)
            {
                throw new ArgumentNullException("pigletMortalityValues");
            }

            BusinessResult businessResult = new BusinessResult();

            // search for the lactation period corresponding to treatment date
            BusinessResult<LactationPeriod> businessResultLactationPeriod = GetLactationPeriod(treatmentDate.Value, lactations, weaningPigletsAgeMax);
            // Unlike CheckPigletHealthTreatment, the lookup errors are merged as they are, bound
            // to no property.
            businessResult.Merge(businessResultLactationPeriod);

            // check piglets number
            if (businessResultLactationPeriod.IsSuccess && businessResultLactationPeriod.Value != null && pigletNumber.HasValue && breedingEventId.HasValue)
            {
                // Counts come from the period found by date, while mortality values are looked up
                // by the given breedingEventId. Nothing here checks that this event belongs to
                // that period.
                LactationPeriod lactationPeriodCorrectBreedingEvent = businessResultLactationPeriod.Value;

                List<PigletMortalityValue> pigletHealthMortalityValues;
                if (!pigletMortalityValues.TryGetValue(breedingEventId.Value, out pigletHealthMortalityValues))
                {
                    pigletHealthMortalityValues = new List<PigletMortalityValue>();
                }

                int pigletsNumberMax = HealthRule.GetPigletBalanceAtTreatmentDate(
                    treatmentDate.Value,
                    pigletHealthMortalityValues,
                    lactationPeriodCorrectBreedingEvent.LivebornNumber,
                    lactationPeriodCorrectBreedingEvent.AdoptedNumber,
                    lactationPeriodCorrectBreedingEvent.PartialWeaningDate,
                    lactationPeriodCorrectBreedingEvent.PartialWeanedByNumber);

                if (pigletNumber > pigletsNumberMax)
                {
                    // The error is not bound to a property and carries the computed maximum as its
                    // message argument.
                    businessResult.AddError(BusinessErrorKindsCore.Health.PigletHealthTreatmentPigletNumberError, @"Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentPigletNumberError", pigletsNumberMax);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Builds a new treatment with a fresh Id and AllPiglets set to true, copying the product,
        /// dose, route, withdrawal, reason, third and comment fields from the preloaded one. Both
        /// arguments must be non-null, and the preloaded TreatmentDate must have a value for the
        /// lookup.
        /// </summary>
        public static PigletHealthTreatment GetPigletHealthTreatment(HealthTreatment preloadedHealthTreatment, HealthTreatmentBreeder breeder, int weaningPigletsAgeMax)
        {
            if (preloadedHealthTreatment == null)
            {
                throw new ArgumentNullException("preloadedHealthTreatment");
            }

            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }

            PigletHealthTreatment pigletHealthTreatment = new PigletHealthTreatment();
            pigletHealthTreatment.Id = Guid.NewGuid();
            pigletHealthTreatment.Kind = preloadedHealthTreatment.Kind;
            pigletHealthTreatment.BreederId = breeder.Id;
            pigletHealthTreatment.AllPiglets = true;
            pigletHealthTreatment.VeterinaryProductId = preloadedHealthTreatment.VeterinaryProductId;
            pigletHealthTreatment.TreatmentDate = preloadedHealthTreatment.TreatmentDate;
            pigletHealthTreatment.DoseLevel = preloadedHealthTreatment.DoseLevel;
            pigletHealthTreatment.HealthUnitId = preloadedHealthTreatment.HealthUnitId;
            pigletHealthTreatment.UnitFactorId = preloadedHealthTreatment.UnitFactorId;
            pigletHealthTreatment.Duration = preloadedHealthTreatment.Duration;
            pigletHealthTreatment.MedicationInterval = preloadedHealthTreatment.MedicationInterval;
            pigletHealthTreatment.AdministrationRouteId = preloadedHealthTreatment.AdministrationRouteId;
            pigletHealthTreatment.WithdrawalPeriod = preloadedHealthTreatment.WithdrawalPeriod;
            pigletHealthTreatment.ChineWithdrawalPeriod = preloadedHealthTreatment.ChineWithdrawalPeriod;
            pigletHealthTreatment.HealthReasonId = preloadedHealthTreatment.HealthReasonId;
            pigletHealthTreatment.OperatorThirdId = preloadedHealthTreatment.OperatorThirdId;
            pigletHealthTreatment.PrescriberThirdId = preloadedHealthTreatment.PrescriberThirdId;
            pigletHealthTreatment.PrescriptionNo = preloadedHealthTreatment.PrescriptionNo;
            pigletHealthTreatment.Comment = preloadedHealthTreatment.Comment;

            // search for the lactation period corresponding to treatment date
            BusinessResult<LactationPeriod> businessResultLactationPeriod = GetLactationPeriod(preloadedHealthTreatment.TreatmentDate.Value, breeder.LactationPeriods, weaningPigletsAgeMax);

            // When no lactation covers the date, the lookup's errors are discarded, and
            // BreedingEventId, BatchId and LocalizationId keep their defaults. The caller then
            // sees no error from this method.
            if (businessResultLactationPeriod.IsSuccess && businessResultLactationPeriod.Value != null)
            {
                LactationPeriod lactationPeriodAtTreatmentDate = businessResultLactationPeriod.Value;

                // The same Weaning rule as in CheckPigletHealthTreatment picks the event. Batch
                // and localization are taken from that same side of the period, so all three refer
                // to one event.
                if (lactationPeriodAtTreatmentDate.StartEventKind == BreedingEventKind.Weaning)
                {
                    pigletHealthTreatment.BreedingEventId = lactationPeriodAtTreatmentDate.StartEventId;
                    pigletHealthTreatment.BatchId = lactationPeriodAtTreatmentDate.StartBatchId;
                    pigletHealthTreatment.LocalizationId = lactationPeriodAtTreatmentDate.StartLocalizationId;
                }
                else
                {
                    pigletHealthTreatment.BreedingEventId = lactationPeriodAtTreatmentDate.EndEventId;
                    pigletHealthTreatment.BatchId = lactationPeriodAtTreatmentDate.EndBatchId;
                    pigletHealthTreatment.LocalizationId = lactationPeriodAtTreatmentDate.EndLocalizationId;
                }
            }

            return pigletHealthTreatment;
        }

        /// <summary>
        /// The lookup picks the lactation whose start and end enclose the date. A lactation with no
        /// EndDate is treated as ending weaningPigletsAgeMax days after its start. On failure Value
        /// stays null and one not-nursing error is added.
        /// </summary>
        public static BusinessResult<LactationPeriod> GetLactationPeriod(DateTime TreatmentDate, List<LactationPeriod> lactations, int weaningPigletsAgeMax)
        {
            BusinessResult<LactationPeriod> businessResult = new BusinessResult<LactationPeriod>();

            // Candidates are ordered by latest StartDate, so when periods overlap the most
            // recently started one wins. Both bounds are inclusive. For example, an open lactation
            // started on 1 March with weaningPigletsAgeMax 28 covers dates from 1 March to 29
            // March.
            businessResult.Value = lactations.OrderByDescending(item => item.StartDate).FirstOrDefault(item =>
                DateHelper.IsGreaterThanOrEqualTo(TreatmentDate, item.StartDate) &&
                DateHelper.IsLessThanOrEqualTo(TreatmentDate, item.EndDate ?? item.StartDate.AddDays(weaningPigletsAgeMax)));

            if (businessResult.Value == null)
            {
                // The fallback looks for an open lactation started on or before the date. It can
                // match only when the date falls after that lactation's theoretical end, for
                // example 5 April against a start of 1 March with 28 days.
                LactationPeriod openedLactationOfTreatment = lactations.OrderByDescending(item => item.StartDate).FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(TreatmentDate, item.StartDate) && !item.EndDate.HasValue);
                if (openedLactationOfTreatment == null)
                {
                    // breeding event not found  => add treatment date violation
                    businessResult.AddError(BusinessErrorKindsCore.Health.PigletHealthTreatmentNotNursingSow, @"Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentNotNursingSow");
                }
                else
                {
                    // lactation not closed for the moment use theorical wenaning date as end date
                    businessResult.AddError(BusinessErrorKindsCore.Health.PigletHealthTreatmentNotNursingSow, @"Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentNotNursingSowWeaningAgeMax", openedLactationOfTreatment.StartDate.AddDays(weaningPigletsAgeMax));
                }

            }

            // Callers must test IsSuccess or a null Value before using the period; both Get
            // methods test both.
            return businessResult;
        }

        #endregion

        /// <summary>
        /// Works like GetPigletHealthTreatment, except that ScheduledDate becomes the treatment
        /// date and BatchId is first taken from the scheduled treatment.
        /// </summary>
        public static PigletHealthTreatment GetPigletScheduledHealthTreatment(ScheduledHealthTreatment scheduledHealthTreatment,
            HealthTreatmentBreeder breeder, int weaningPigletsAgeMax)
        {
            if (scheduledHealthTreatment == null)
            {
                throw new ArgumentNullException("scheduledHealthTreatment");
            }

            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }

            PigletHealthTreatment pigletHealthTreatment = new PigletHealthTreatment();
            pigletHealthTreatment.Id = Guid.NewGuid();
            pigletHealthTreatment.Kind = scheduledHealthTreatment.Kind;
            pigletHealthTreatment.BreederId = breeder.Id;
            pigletHealthTreatment.AllPiglets = true;
            pigletHealthTreatment.VeterinaryProductId = scheduledHealthTreatment.VeterinaryProductId;
            pigletHealthTreatment.TreatmentDate = scheduledHealthTreatment.ScheduledDate;
            pigletHealthTreatment.DoseLevel = scheduledHealthTreatment.DoseLevel;
            pigletHealthTreatment.HealthUnitId = scheduledHealthTreatment.HealthUnitId;
            pigletHealthTreatment.UnitFactorId = scheduledHealthTreatment.UnitFactorId;
            pigletHealthTreatment.Duration = scheduledHealthTreatment.Duration;
            pigletHealthTreatment.MedicationInterval = scheduledHealthTreatment.MedicationInterval;
            pigletHealthTreatment.AdministrationRouteId = scheduledHealthTreatment.AdministrationRouteId;
            pigletHealthTreatment.WithdrawalPeriod = scheduledHealthTreatment.WithdrawalPeriod;
            pigletHealthTreatment.ChineWithdrawalPeriod = scheduledHealthTreatment.ChineWithdrawalPeriod;
            pigletHealthTreatment.HealthReasonId = scheduledHealthTreatment.HealthReasonId;
            pigletHealthTreatment.OperatorThirdId = scheduledHealthTreatment.OperatorThirdId;
            pigletHealthTreatment.PrescriberThirdId = scheduledHealthTreatment.PrescriberThirdId;
            pigletHealthTreatment.PrescriptionNo = scheduledHealthTreatment.PrescriptionNo;
            pigletHealthTreatment.Comment = scheduledHealthTreatment.Comment;
            // This batch from the schedule is kept only when no lactation is found. Otherwise the
            // lactation's start or end batch replaces it below.
            pigletHealthTreatment.BatchId = scheduledHealthTreatment.BatchId;

            // search for the lactation period corresponding to treatment date
            var businessResultLactationPeriod = GetLactationPeriod(scheduledHealthTreatment.ScheduledDate, breeder.LactationPeriods, weaningPigletsAgeMax);

            // As in GetPigletHealthTreatment, a failed lookup is silent here. The treatment is
            // returned without a breeding event or localization.
            if (businessResultLactationPeriod.IsSuccess && businessResultLactationPeriod.Value != null)
            {
                var lactationPeriodAtTreatmentDate = businessResultLactationPeriod.Value;

                // A lactation that starts with a Weaning event supplies its start event, batch and
                // localization. Any other lactation supplies its end event, batch and
                // localization.
                if (lactationPeriodAtTreatmentDate.StartEventKind == BreedingEventKind.Weaning)
                {
                    pigletHealthTreatment.BreedingEventId = lactationPeriodAtTreatmentDate.StartEventId;
                    pigletHealthTreatment.BatchId = lactationPeriodAtTreatmentDate.StartBatchId;
                    pigletHealthTreatment.LocalizationId = lactationPeriodAtTreatmentDate.StartLocalizationId;
                }
                else
                {
                    pigletHealthTreatment.BreedingEventId = lactationPeriodAtTreatmentDate.EndEventId;
                    pigletHealthTreatment.BatchId = lactationPeriodAtTreatmentDate.EndBatchId;
                    pigletHealthTreatment.LocalizationId = lactationPeriodAtTreatmentDate.EndLocalizationId;
                }
            }

            return pigletHealthTreatment;
        }
    }
}
