/*
 * Validates the adoptive weaning and farrowing events recorded on a sow sheet, and resets
 * farrowing counts before input. Each public check first runs a private mandatory-value check
 * covering the event date, a batch where batch management is on and, for weanings, the average
 * age. Only when that passes does it compare counts and weights with the production unit's limit
 * preferences. Errors build up in one BusinessResult that is returned to the caller. Where the
 * balance of piglet counts is off and the input-mode preference allows it, the check corrects the
 * dead or adopted count on the event itself instead of reporting an error, so callers should
 * expect their object to change.
 */
using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
	/// <summary>
	/// Règles métier associées à une fiche truie.
	/// </summary>
	public static partial class SowSheetRule
	{
        #region Adoptive weaning

        #region Private methods

        /// <summary>
        /// Returns the violations that must be cleared before the limit checks in
        /// CheckBreedingAdoptiveWeaning make sense. The batch lookup runs only when the date and
        /// average age produced no error, and only then is preferenceBatchManagement read.
        /// </summary>
        private static BusinessResult CheckBreedingAdoptiveWeaningMandatoryValues(SowSheetBreedingAdoptiveWeaning adoptiveWeaning, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule)
        {
            if (adoptiveWeaning == null)
                throw new ArgumentNullException("adoptiveWeaning");

            BusinessResult result = new BusinessResult();

            // Violations returned by the shared event-date check are re-targeted onto EventDate,
            // so they appear against that field.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => adoptiveWeaning.EventDate, CheckBreedingEventDate(adoptiveWeaning.EventDate)));

            if (adoptiveWeaning.WeanedAverageAge == null)
                result.AddError(() => adoptiveWeaning.WeanedAverageAge, BusinessErrorKindsCore.SowSheet.WeanedAverageAgeInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageAgeMandatory");

            if (result.IsSuccess)
            {
                var preferenceBatchesManagementMode = preferenceBatchManagement.BatchesManagementMode;
                // A missing batch is an error only when batch management is enabled and
                // GetDefaultBatch does not flag the batch as optional. The weaning date is passed
                // so the default batch is looked up from the batch schedule by that date.
                if (preferenceBatchesManagementMode != BatchesManagementMode.None && adoptiveWeaning.BatchId.IsNullOrEmpty())
                {
                    var batchParams = new BatchBreedingEventParams
                    {
                        ProductionUnitId = adoptiveWeaning.ProductionUnitId,
                        Id = adoptiveWeaning.Id,
                        BatchId = null,
                        WeaningDate = adoptiveWeaning.EventDate,
                        Kind = adoptiveWeaning.Kind,
                        Nature = adoptiveWeaning.Nature,
                        PreviousBatchId = null
                    };
                    var getDefaultResult = BatchRule.GetDefaultBatch(batchParams, batchSchedule);
                    // The default-batch result is used only to decide whether the batch may be
                    // left out; its batch is not copied onto the weaning.
                    if (!getDefaultResult.HasViolations(BusinessErrorKindsCore.OptionalBatch))
                        result.AddError(() => adoptiveWeaning.BatchId, BusinessErrorKindsCore.BatchMandatory, "Core.Breeding.Errors.BatchMandatory");
                }
            }
            
            return result;
        }

        #endregion Private methods

        /// <summary>
        /// Contrôle les valeurs pour un sevrage adoptif.
        /// </summary>
        /// <param name="adoptiveWeaning">sevrage à contrôler</param>
        /// <param name="preferenceLimit">préférence limite</param>
        /// <param name="preferenceInput">préférence <see cref="PreferenceInputProductionUnit"/></param>
        /// <param name="preferenceBatchManagement">gestion des lots</param>
        /// <param name="batchSchedule">Planning de conduite</param>
        public static BusinessResult CheckBreedingAdoptiveWeaning(SowSheetBreedingAdoptiveWeaning adoptiveWeaning, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInput, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule)
		{
            if(adoptiveWeaning == null)
                throw new ArgumentNullException("adoptiveWeaning");
            if(preferenceLimit == null)
                throw new ArgumentNullException("preferenceLimit");
            if(preferenceInput == null)
                throw new ArgumentNullException("preferenceInput");

			BusinessResult result = new BusinessResult();

            // The limit and balance checks below read values the mandatory check requires, such as
            // WeanedAverageAge, so they are skipped while that check reports any error.
            result.Merge(CheckBreedingAdoptiveWeaningMandatoryValues(adoptiveWeaning, preferenceBatchManagement, batchSchedule));
		    if (result.IsSuccess)
		    {
                // A limit left empty in the preferences becomes int.MaxValue, so that comparison
                // can never fail. The same fallback is used for every maximum below.
                if (adoptiveWeaning.WeanedAverageAge.GetValueOrDefault() > preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(int.MaxValue))
                    result.AddError(() => adoptiveWeaning.WeanedAverageAge, BusinessErrorKindsCore.SowSheet.WeanedAverageAgeInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageAgeMaxInvalid", preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(int.MaxValue));
                // AdoptedNumber must be strictly positive here; RemovedNumber and WeanedByNumber
                // are checked only against their maximums.
                if (adoptiveWeaning.AdoptedNumber <= 0)
                    result.AddError(() => adoptiveWeaning.AdoptedNumber, BusinessErrorKindsCore.SowSheet.AdoptedNumberInvalid, "Core.Breeding.SowSheets.Errors.AdoptedNumberInvalid");
                if (adoptiveWeaning.AdoptedNumber > preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue))
                    result.AddError(() => adoptiveWeaning.AdoptedNumber, BusinessErrorKindsCore.SowSheet.AdoptedNumberInvalid, "Core.Breeding.SowSheets.Errors.AdoptedNumberMaxInvalid", preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));
                if (adoptiveWeaning.RemovedNumber > preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue))
                    result.AddError(() => adoptiveWeaning.RemovedNumber, BusinessErrorKindsCore.SowSheet.RemovedNumberInvalid, "Core.Breeding.SowSheets.Errors.RemovedNumberMaxInvalid", preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));
                if (adoptiveWeaning.WeanedByNumber > preferenceLimit.WeanedByMaxNumber.GetValueOrDefault(int.MaxValue))
                    result.AddError(() => adoptiveWeaning.WeanedByNumber, BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.WeanedByNumberMaxInvalid", preferenceLimit.WeanedByMaxNumber.GetValueOrDefault(int.MaxValue));

                 //mode partiel : sevrés = issus - adoptés - retirés - morts
                int balance = BreedingWeaningRule.CalculateBalanceAdoptiveWeaning(adoptiveWeaning.DeadNumber, adoptiveWeaning.AdoptedNumber, adoptiveWeaning.RemovedNumber, adoptiveWeaning.WeanedByNumber);
                // A positive balance means fewer piglets were accounted for than expected. In
                // partial mode the gap is added to DeadNumber; for example, dead 1 with balance 2
                // becomes dead 3. In every other mode an error is raised, quoting balance +
                // WeanedByNumber as the reference figure.
                if (balance > 0)
                {
                    if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Partial)
                    {
                        // This changes the caller's weaning. The mortality checks further down see
                        // the adjusted DeadNumber.
                        adoptiveWeaning.DeadNumber += balance;
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsCore.SowSheet.IncorrectBalanceAdoptiveWeaning, "Core.Breeding.SowSheets.Errors.IncorrectBalanceAdoptiveWeaning", adoptiveWeaning.WeanedByNumber, adoptiveWeaning.AdoptedNumber, adoptiveWeaning.RemovedNumber, adoptiveWeaning.DeadNumber, balance + adoptiveWeaning.WeanedByNumber);
                    }
                }
                else if (balance < 0)
                {
                    // A negative balance is absorbed only in partial mode and only if DeadNumber
                    // can go down by that much without falling below zero. For example, dead 3
                    // with balance -2 becomes dead 1, while dead 1 with balance -2 gives an error.
                    if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Partial && adoptiveWeaning.DeadNumber >= -balance)
                    {
                        adoptiveWeaning.DeadNumber += balance;
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsCore.SowSheet.IncorrectBalanceAdoptiveWeaning, "Core.Breeding.SowSheets.Errors.IncorrectBalanceAdoptiveWeaning", adoptiveWeaning.WeanedByNumber, adoptiveWeaning.AdoptedNumber, adoptiveWeaning.RemovedNumber, adoptiveWeaning.DeadNumber, balance + adoptiveWeaning.WeanedByNumber);
                    }
                }

                if (adoptiveWeaning.WeanedTotalWeight != null)
                {
                    // Average weight is total weight divided by weaned piglets, for example 60 /
                    // 10 = 6, compared with WeanedWeightMax. With no weaned piglets the average is
                    // taken as 0 so the division cannot fail, and the next check instead requires
                    // the total weight to be 0.
                    var avWeight = adoptiveWeaning.WeanedByNumber == 0 ? 0 : adoptiveWeaning.WeanedTotalWeight.Value / adoptiveWeaning.WeanedByNumber;
                    if (avWeight > preferenceLimit.WeanedWeightMax.GetValueOrDefault(decimal.MaxValue))
                        result.AddError(() => adoptiveWeaning.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageWeightMaxInvalid", preferenceLimit.WeanedWeightMax.GetValueOrDefault(decimal.MaxValue));

                    if (adoptiveWeaning.WeanedByNumber == 0)
                        if (adoptiveWeaning.WeanedTotalWeight.Value != 0)
                            result.AddError(() => adoptiveWeaning.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedTotalWeightInvalid");
                }

                // controle des valeurs de mortalité en mode simple
                result.Merge(PigletMortalityValueRule.CheckPigletMortalityValues(adoptiveWeaning.PigletMortalityValues, preferenceLimit, preferenceInput.AdoptedRemovedDeadInputMode, 0, adoptiveWeaning.AdoptedNumber, adoptiveWeaning.RemovedNumber));
                // Runs after the balance step, so the per-cause mortality values are matched
                // against the DeadNumber as it may have been adjusted above, and any violation is
                // shown on DeadNumber.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(
                    () => adoptiveWeaning.DeadNumber,
                    PigletMortalityValueRule.CheckPigletMortalityValuesTotalDeadNumber(adoptiveWeaning.PigletMortalityValues, adoptiveWeaning.DeadNumber)));
		    }

            return result;		
        }

        #endregion Adoptive weaning

        #region Farrowing

        /// <summary>
        /// Initialise les effectifs en fonction des préférences.
        /// </summary>
        /// <param name="farrowing">mise bas</param>
        /// <param name="preferenceInput">préférence <see cref="PreferenceInputProductionUnit"/></param>
        public static void InitializeFarrowingNumbers(SowSheetBreedingFarrowing farrowing, PreferenceInputProductionUnit preferenceInput)
        {
            if(farrowing == null)
                throw new ArgumentNullException("farrowing");
            if(preferenceInput == null)
                throw new ArgumentNullException("preferenceInput");

            // The six core counts are always reset to 0, whatever the preferences say.
            farrowing.TotalBornNumber = 0;
            farrowing.LivebornNumber = 0;
            farrowing.StillbornNumber = 0;
            farrowing.AdoptedNumber = 0;
            farrowing.RemovedNumber = 0;
            farrowing.DeadNumber = 0;

            // Optional counts are reset only when the preferences enable their input; otherwise
            // they keep their current value, which may be null.
            if (preferenceInput.IsInputMummified)
                farrowing.MummifiedNumber = 0;
            if (preferenceInput.IsInputKept)
                farrowing.KeptNumber = 0;
            // Male and female liveborn counts are reset together if either one is enabled, so both
            // are non-null whenever at least one is entered.
            if (preferenceInput.IsInputMaleLiveborn || preferenceInput.IsInputFemaleLiveborn)
            {
                farrowing.MaleLivebornNumber = 0;
                farrowing.FemaleLivebornNumber = 0;
            }            
        }

        #region Private methods

        /// <summary>
        /// Same shape as the adoptive weaning mandatory check, except that no count is required
        /// here and the default batch is looked up by farrowing date.
        /// </summary>
        private static BusinessResult CheckBreedingFarrowingMandatoryValues(SowSheetBreedingFarrowing farrowing, PreferenceInputProductionUnit preferenceInput, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule)
        {
            if(farrowing == null)
                throw new ArgumentNullException("farrowing");
            if(preferenceInput == null)
                throw new ArgumentNullException("preferenceInput");

            BusinessResult result = new BusinessResult();

            // The batch lookup below runs only when this date check adds no violation.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<DateTime?>(() => farrowing.EventDate, CheckBreedingEventDate(farrowing.EventDate)));

            if (result.IsSuccess)
            {
                var preferenceBatchesManagementMode = preferenceBatchManagement.BatchesManagementMode;
                if (preferenceBatchesManagementMode != BatchesManagementMode.None && farrowing.BatchId.IsNullOrEmpty())
                {
                    var batchParams = new BatchBreedingEventParams
                    {
                        ProductionUnitId = farrowing.ProductionUnitId,
                        Id = farrowing.Id,
                        BatchId = null,
                        FarrowingDate = farrowing.EventDate,
                        Kind = farrowing.Kind,
                        Nature = farrowing.Nature,
                        PreviousBatchId = null
                    };
                    var getDefaultResult = BatchRule.GetDefaultBatch(batchParams, batchSchedule);
                    if (!getDefaultResult.HasViolations(BusinessErrorKindsCore.OptionalBatch))
                        result.AddError(() => farrowing.BatchId, BusinessErrorKindsCore.BatchMandatory, "Core.Breeding.Errors.BatchMandatory");
                }
            }

            return result;
        }


        #endregion Private methods

        /// <summary>
        /// Contrôle les valeurs pour une mise bas.
        /// </summary>
        /// <param name="farrowing">mise bas</param>
        /// <param name="preferenceLimit">préférence limite</param>
        /// <param name="preferenceInput">préférence <see cref="PreferenceInputProductionUnit"/></param>
        /// <param name="preferenceBatchManagement">gestion des lots</param>
        /// <param name="batchSchedule">Planning de conduite</param>
        /// <param name="checkBalance">true si l'on souhaite contrôler la balance, false sinon.</param>
        public static BusinessResult CheckBreedingFarrowing(SowSheetBreedingFarrowing farrowing, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInput, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule, bool checkBalance)
        {
            if (farrowing == null)
                throw new ArgumentNullException("farrowing");
            if (preferenceLimit == null)
                throw new ArgumentNullException("preferenceLimit");
            if (preferenceInput == null)
                throw new ArgumentNullException("preferenceInput");

            BusinessResult result = new BusinessResult();
            // Set by the first failing count check so that later checks, which assume earlier
            // counts are consistent, are skipped. Only the first broken rule in the chain is
            // reported, and the user is not flooded with errors that follow from it.
            bool checkStop = false;

            result.Merge(CheckBreedingFarrowingMandatoryValues(farrowing, preferenceInput, preferenceBatchManagement, batchSchedule));
            if (result.IsSuccess)
            {
                // controle de la date de mise bas < à la la date minimale des marquages et mortalités
                if (farrowing.EventDate.HasValue)
                {
                    if (farrowing.TattooingsMortalityMinDate.HasValue)
                    {
                        // The farrowing must not come after the earliest tattooing or mortality
                        // already recorded for this litter.
                        if (farrowing.EventDate.Value.IsGreaterThan(farrowing.TattooingsMortalityMinDate))
                            result.AddError(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.FarrowingDateBeforeTattoingMortalityMinDate", farrowing.TattooingsMortalityMinDate.Value);
                    }
                }
            }
            // Checked again so that a date error also stops every count check.
            if (result.IsSuccess)
            {
                //controle nés totaux ou la somme nés totaux + momifiés = 0
                if ((farrowing.TotalBornNumber + farrowing.MummifiedNumber.GetValueOrDefault() <= 0))
                {
                    checkStop = true;
                    if (preferenceInput.IsInputTotalBorn)
                        result.AddError(() => farrowing.TotalBornNumber, BusinessErrorKindsCore.SowSheet.TotalBornNumberInvalid, "Core.Breeding.SowSheets.Errors.TotalBornAndMummifiedMinInvalid");
                    else
                        result.AddError(() => farrowing.LivebornNumber, BusinessErrorKindsCore.SowSheet.LivebornNumberInvalid, "Core.Breeding.SowSheets.Errors.LivebornAndStillbornAndMummifiedMinInvalid");
                }

                //controle nés totaux ou la somme nés totaux + momifiés > à la valeur max autorisée
                if (!checkStop)
                {
                    // Same sum against TotalBornAndMummifiedNumberMax. For example, with a limit
                    // of 30, total born 28 plus mummified 3 gives 31 and fails. The message parts
                    // differ by input mode so the user sees the figures they typed.
                    if ((farrowing.TotalBornNumber + farrowing.MummifiedNumber.GetValueOrDefault()) > preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue))
                    {
                        checkStop = true;
                        if (preferenceInput.IsInputTotalBorn)
                            result.AddError(BusinessErrorKindsCore.SowSheet.TotalBornNumberInvalid, "Core.Breeding.SowSheets.Errors.TotalBornAndMummifiedMaxInvalid", preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue), farrowing.TotalBornNumber, farrowing.MummifiedNumber, farrowing.TotalBornNumber + farrowing.MummifiedNumber.GetValueOrDefault());
                        else
                            result.AddError(BusinessErrorKindsCore.SowSheet.TotalBornNumberInvalid, "Core.Breeding.SowSheets.Errors.LivebornAndStillbornAndMummifiedMaxInvalid", preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue), farrowing.LivebornNumber, farrowing.StillbornNumber, farrowing.MummifiedNumber, farrowing.LivebornNumber + farrowing.StillbornNumber + farrowing.MummifiedNumber.GetValueOrDefault());
                    }
                }

                //controle nés vivants > nés totaux
                if (!checkStop)
                {
                    // Liveborn above total born is checked only when total born is entered
                    // directly.
                    if (preferenceInput.IsInputTotalBorn && farrowing.LivebornNumber > farrowing.TotalBornNumber)
                    {
                        checkStop = true;
                        result.AddError(() => farrowing.TotalBornNumber, BusinessErrorKindsCore.SowSheet.TotalBornNumberInvalid, "Core.Breeding.SowSheets.Errors.LivebornUpperThanTotalBornInvalid");
                    }

                    //controle nés vif male > nés vifs
                    if (preferenceInput.IsInputMaleLiveborn && farrowing.MaleLivebornNumber > farrowing.LivebornNumber)
                    {
                        checkStop = true;
                        result.AddError(() => farrowing.MaleLivebornNumber, BusinessErrorKindsCore.SowSheet.MaleLivebornNumberInvalid, "Core.Breeding.SowSheets.Errors.MaleLivebornUpperThanLivebornInvalid");
                    }
                    //controle nés vif femelle > nés vifs
                    if (preferenceInput.IsInputFemaleLiveborn && farrowing.FemaleLivebornNumber > farrowing.LivebornNumber)
                    {
                        checkStop = true;
                        result.AddError(() => farrowing.FemaleLivebornNumber, BusinessErrorKindsCore.SowSheet.FemaleLivebornNumberInvalid, "Core.Breeding.SowSheets.Errors.FemaleLivebornUpperThanLivebornInvalid");
                    }
                }

                //controle des nés vifs < marquages
                if (!checkStop && farrowing.LivebornNumber < farrowing.MalesTattooingNumber + farrowing.FemalesTattooingNumber)
                {
                    checkStop = true;
                    result.AddError(() => farrowing.LivebornNumber, BusinessErrorKindsCore.SowSheet.LivebornNumberInvalid, "Core.Breeding.SowSheets.Errors.LivebornNumberLowerThanTattooingNumber");
                }
                if (!checkStop)
                {
                    // Per-sex checks run only when the sex count has a value, since these counts
                    // are nullable and may not be entered.
                    if (farrowing.MaleLivebornNumber != null && farrowing.MaleLivebornNumber.Value < farrowing.MalesTattooingNumber)
                    {
                        checkStop = true;
                        result.AddError(() => farrowing.MaleLivebornNumber, BusinessErrorKindsCore.SowSheet.MaleLivebornNumberInvalid, "Core.Breeding.SowSheets.Errors.MaleLivebornNumberLowerThanMaleTattooingNumber");
                    }
                    if (farrowing.FemaleLivebornNumber != null && farrowing.FemaleLivebornNumber.Value < farrowing.FemalesTattooingNumber)
                    {
                        checkStop = true;
                        result.AddError(() => farrowing.FemaleLivebornNumber, BusinessErrorKindsCore.SowSheet.FemaleLivebornNumberInvalid, "Core.Breeding.SowSheets.Errors.FemaleLivebornNumberLowerThanFemaleTattooingNumber");
                    }
                }

                //controle de la balance
                if (!checkStop && checkBalance)
                {
                    // The last argument to CalculateBalance is fixed at 0 here. Only a negative
                    // balance is acted upon; a positive one passes without change or error.
                    int balance = BreedingFarrowingRule.CalculateBalance(farrowing.LivebornNumber, farrowing.DeadNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, 0);

	                if (balance < 0)
	                {
                        if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.OnlyAdopted)
                        {
                            // In adopted-only mode the adopted count is recomputed from the other
                            // counts. For example, removed 2 + dead 12 - liveborn 10 sets adopted
                            // to 4. This changes the caller's farrowing.
                            farrowing.AdoptedNumber = farrowing.RemovedNumber + farrowing.DeadNumber - farrowing.LivebornNumber;
                        }
                        else if (preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.Partial && farrowing.DeadNumber >= Math.Abs(balance))
                        {
                            // In partial mode the dead count is recomputed when it is at least the
                            // size of the shortfall. For example, liveborn 10 + adopted 1 -
                            // removed 2 sets dead to 9.
                            farrowing.DeadNumber = farrowing.LivebornNumber + farrowing.AdoptedNumber - farrowing.RemovedNumber;
                        }
                        else
                        {
                            checkStop = true;
                            result.AddError(BusinessErrorKindsCore.Farrowing.IncorrectBalanceWithoutPartialWeaning, "Core.Breeding.Inputs.Farrowings.Errors.IncorrectBalanceWithoutPartialWeaning", farrowing.LivebornNumber, farrowing.AdoptedNumber, farrowing.RemovedNumber, farrowing.DeadNumber, balance);
                        }
                    }
                }

                //controle conservés
                if (farrowing.KeptNumber != null)
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty<int?>(() => farrowing.KeptNumber, BreedingFarrowingRule.CheckKeptNumber(farrowing.KeptNumber.Value, farrowing.LivebornNumber, farrowing.AdoptedNumber, preferenceLimit)));

                //controles des valeurs maximales
                if (farrowing.DeadNumber > preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue))
                    result.AddError(() => farrowing.DeadNumber, BusinessErrorKindsCore.SowSheet.DeadNumberInvalid, "Core.Breeding.SowSheets.Errors.DeadNumberMaxInvalid", preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue));
                if (farrowing.AdoptedNumber > preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue))
                    result.AddError(() => farrowing.AdoptedNumber, BusinessErrorKindsCore.SowSheet.AdoptedNumberInvalid, "Core.Breeding.SowSheets.Errors.AdoptedNumberMaxInvalid", preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));
                if (farrowing.RemovedNumber > preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue))
                    result.AddError(() => farrowing.RemovedNumber, BusinessErrorKindsCore.SowSheet.RemovedNumberInvalid, "Core.Breeding.SowSheets.Errors.RemovedNumberMaxInvalid", preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue));

                if (farrowing.LivebornTotalWeight != null)
                {
                    // Average liveborn weight follows the same rule as weaned weight: total weight
                    // divided by liveborn, taken as 0 when there are no liveborn, and then the
                    // total weight must itself be 0.
                    var avWeight = farrowing.LivebornNumber == 0 ? 0 : farrowing.LivebornTotalWeight.Value / farrowing.LivebornNumber;
                    if (avWeight > preferenceLimit.LivebornWeightMax.GetValueOrDefault(decimal.MaxValue))
                        result.AddError(() => farrowing.LivebornTotalWeight, BusinessErrorKindsCore.SowSheet.LivebornTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.LivebornAverageWeightMaxInvalid", preferenceLimit.LivebornWeightMax.GetValueOrDefault(decimal.MaxValue));
                    if (farrowing.LivebornNumber == 0)
                        if (farrowing.LivebornTotalWeight.Value != 0)
                            result.AddError(() => farrowing.LivebornTotalWeight, BusinessErrorKindsCore.SowSheet.LivebornTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.LivebornTotalWeightIsNotZeroInvalid");
                }

                //Controle des nés morts tatoués
                if ( farrowing.StillbornNumber < farrowing.StillbornsTattooingNumber )
                {
                    result.AddError( () => farrowing.StillbornNumber, BusinessErrorKindsCore.SowSheet.StillbornNumberInvalid,"Core.Breeding.SowSheets.Errors.StillbornNumberLowerThanStillbornTattooingNumber");
                }

                // controle des valeurs de mortalité en mode simple
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(
                    () => farrowing.DeadNumber,
                    PigletMortalityValueRule.CheckPigletMortalityValuesTotalDeadNumber(
                        farrowing.PigletMortalityValues, farrowing.DeadNumber)));
            }

            return result;
        }


        #endregion Farrowing
    }
}
