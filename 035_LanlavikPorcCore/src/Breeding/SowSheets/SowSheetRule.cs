/*
 * Holds validation and display rules for a sow record (the sow sheet). One method builds the
 * physiological-herd label, and the rest check the record's parts: farm identity, production-unit
 * identity, breeding entry and transfer entry, plus date windows for transfers into and out of a
 * production unit. Each check returns a BusinessResult. The private checks begin with a
 * mandatory-values check and go on only when it succeeds, and later steps are often gated on
 * IsSuccess so that one error stops further checks. Some checks also change their input: when a
 * preference says a field is not entered, an out-of-range transfer weight or a late delivery date
 * is set to null instead of being reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{

    /// <summary>
    /// Règles relatives à la sous-classe 'Fiche truie' : SowSheet.
    /// </summary>
    public static partial class SowSheetRule
    {
        #region Méthodes publiques
        /// <summary>
        /// Obtient le libellé de troupeau physiologique.
        /// </summary>
        /// <param name="breederId">Identifiant de la truie.</param>
        /// <param name="breedingEvents">Liste des événements reproduction.</param>
        /// <param name="output">Sortie.</param>
        /// <param name="today">Aujourd'hui.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static string GetPhysiologicalHerdLabel(Guid breederId, List<SowSheetBreedingEvent> breedingEvents, SowSheetBreedingEvent output, DateTime today)
        {
            // Only breedingEvents is rejected when null; output may be null, and in that case the
            // label is derived from the events.
            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }

            var result = string.Empty;
            // An output that has a date takes precedence over the breeding history: the events are
            // not examined and the label is a fixed transfer or output text. A
            // SowSheetBreedingTransferOutput gets the transfer text and any other output type gets
            // the output text; an output with no date falls through to the event-based label.
            if (output != null && output.EventDate.HasValue)
            {
                result = (output is SowSheetBreedingTransferOutput)
                        ? ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.TransferLabel")
                        : ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.OutputLabel");
            }
            else
            {
                // Each sheet event is copied into a new BreedingEvent with BreederId taken from
                // the parameter, so SowRule.GetPhysiologicalHerd works on the general
                // breeding-event type. It returns both the herd and the reference event the herd
                // was derived from.
                var physiologicalHerdResult = SowRule.GetPhysiologicalHerd(
                    breedingEvents.Select(
                        item => new BreedingEvent
                        {
                            Id = item.Id,
                            BatchId = item.BatchId,
                            BreederId = breederId,
                            EventDate = item.EventDate,
                            Kind = item.Kind,
                            Nature = item.Nature,
                            IsReal = item.IsReal
                        }).ToList());

                // The herd enum value is turned into its localized text, which is either the whole
                // label or the first argument of the formatted label below.
                var resourceString = EnumHelper.GetResourceString(physiologicalHerdResult.PhysiologicalHerd);

                // With no reference event there is no day count to show, so the label is only the
                // herd text.
                if (physiologicalHerdResult.ReferenceEvent == null)
                {
                    result = resourceString;
                }
                else
                {
                    // The day count is the whole days between today and the reference event's
                    // date, because TimeSpan.Days truncates. For example, a reference event 10
                    // days and 6 hours before today gives 10. The reference event must have a date
                    // at this point.
                    result = ApplicationResources.Instance.GetString(
                        "Core.Breeding.SowSheets.SowSheet.PhysiologicalHerdLabel",
                        resourceString,
                        today.Subtract(physiologicalHerdResult.ReferenceEvent.EventDate.Value).Days);
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie l'identité du Porc Producteur.
        /// </summary>
        /// <param name="productionUnitIdentity">Identité du Porc Producteur.</param>
        /// <returns>Résultat d'opération.</returns>
        private static BusinessResult CheckProdutionUnitIdentityMandatoryValues(SowSheetProductionUnitIdentity productionUnitIdentity)
        {
            // A null identity is a programming error and throws; a blank register number is a
            // business error reported below.
            if (productionUnitIdentity == null)
            {
                throw new ArgumentNullException("productionUnitIdentity");
            }

            var businessResult = new BusinessResult();

            // IsNullOrWhiteSpace treats a register number made only of spaces as missing. The
            // lambda ties the error to the RegisterNo property so it can be shown on that field.
            if (String.IsNullOrWhiteSpace(productionUnitIdentity.RegisterNo))
            {
                businessResult.AddError(() => productionUnitIdentity.RegisterNo, 
                    Core.BusinessErrorKindsCore.RegisterNoEmpty,
                    "Core.Breeding.SowSheets.Errors.RegisterNoMandatory");
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie les Valeurs Obligatoires de l'entrée.
        /// </summary>
        /// <param name="entry">Entrée.</param>
        /// <returns>Résultat d'opération.</returns>
        private static BusinessResult CheckBreedingEntryMandatoryValues(SowSheetBreedingEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            var result = new BusinessResult();
            // The event date is mandatory because every later date comparison in
            // CheckBreedingEntry uses it.
            if (!entry.EventDate.HasValue)
            {
                result.AddError(() => entry.EventDate, Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.EventDateMandatory");
            }

            // The delivery date is required only when a voucher number is given; with an empty or
            // blank voucher, a missing delivery date is accepted.
            if (!string.IsNullOrWhiteSpace(entry.VoucherNumber))
            {
                if (!entry.DeliveryDate.HasValue)
                {
                    result.AddError(() => entry.DeliveryDate, Core.BusinessErrorKindsCore.SowSheet.DeliveryDateInvalid, "Core.Breeding.SowSheets.Errors.DeliveryDateMandatory");
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie les Valeurs Obligatoires de l'entrée.
        /// </summary>
        /// <param name="entry">Entrée.</param>
        /// <returns>Résultat d'opération.</returns>
        private static BusinessResult CheckBreedingTransferEntryMandatoryValues(SowSheetBreedingTransferEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            var result = new BusinessResult();
            // For a transfer entry the event date is the only mandatory value.
            // CheckBreedingTransferEntry reads EventDate.Value only after this check passes.
            if (!entry.EventDate.HasValue)
            {
                result.AddError(() => entry.EventDate, Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.EventDateMandatory");
            }           

            return result;
        }

        /// <summary>
        /// Vérifie les valeurs Obligatoire du Porc Identité Production.
        /// </summary>
        /// <param name="farmIdentity">Identité élevage.</param>
        /// <returns>Résultat d'opération.</returns>
        private static BusinessResult CheckFarmIdentityMandatoryValues(SowSheetFarmIdentity farmIdentity)
        {
            if (farmIdentity == null)
            {
                throw new ArgumentNullException("farmIdentity");
            }

            var result = new BusinessResult();

            // The birth date is mandatory because CheckFarmIdentity reads BirthDate.Value for the
            // year comparison and both age checks. None of those run unless this passes.
            if (!farmIdentity.BirthDate.HasValue)
            {
                result.AddError(() => farmIdentity.BirthDate, Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.EventDateMandatory");
            }

            return result;
        }

        /// <summary>
        /// Vérifie les valeurs du Porc Identité Production.
        /// </summary>
        /// <param name="farmIdentity">Identité élevage.</param>
        /// <param name="sowSheet">Truie.</param>
        /// <param name="preferenceLimit">Préférence : Limite.</param>
        /// <param name="preferenceInputFarm">Préférence : Saisie des Elevages.</param>
        /// <returns>Résultat d'opération.</returns>
        private static BusinessResult CheckFarmIdentity(SowSheetFarmIdentity farmIdentity, SowSheet sowSheet, PreferenceLimit preferenceLimit, PreferenceInputFarm preferenceInputFarm)
        {
            if (farmIdentity == null)
            {
                throw new ArgumentNullException("farmIdentity");
            }

            // All further farm checks depend on the mandatory values passing. If the birth date is
            // missing, that single error is returned.
            BusinessResult result = SowSheetRule.CheckFarmIdentityMandatoryValues(farmIdentity);
            if (result.IsSuccess)
            {
                // Under the French identification scheme the additional number is decoded into
                // three parts. Decoding errors are merged, and they stop the year comparison,
                // since additionalYear would not be meaningful.
                if (preferenceInputFarm.IdentificationKind == IdentificationKind.French)
                {
                    string fce;
                    int additionalYear;
                    string additionalNumber;
                    result.Merge(BreederRule.DecodeFrenchIdentificationAdditionalNo(farmIdentity.AdditionalNo, out fce, out additionalYear, out additionalNumber));

                    if (result.IsSuccess)
                    {
                        // The birth year must match the year encoded in the additional number. For
                        // example, a decoded year Y with a birth date in year Y+1 gives a
                        // BirthDateInvalid error on BirthDate.
                        if (farmIdentity.BirthDate.Value.Year != additionalYear)
                        {
                            result.AddError(() => farmIdentity.BirthDate, Core.BusinessErrorKindsCore.SowSheet.BirthDateInvalid, "Core.Breeding.SowSheets.Errors.BirthDateInvalidWithAdditionalNo");
                        }
                    }
                }

                // The earliest SowSheetEntry event by date is used. The sow's age at that date,
                // with that event's parity, is checked against the limits; with no such event the
                // check is skipped.
                var firstSowSheetEntryEvent = sowSheet.BreedingEvents.Where(item => item.Kind == BreedingEventKind.SowSheetEntry).OrderBy(item => item.EventDate).FirstOrDefault();
                if (firstSowSheetEntryEvent != null)
                {
                    var breederAgeResult = BreederRule.CheckAgeAtEvent(
                        farmIdentity.BirthDate.Value,
                        Sex.Female,
                        firstSowSheetEntryEvent.Parity,
                        firstSowSheetEntryEvent.EventDate.Value,
                        BreedingEventKind.SowSheetEntry,
                        preferenceLimit);

                    // Age violations are attached to BirthDate, because the birth date is the
                    // value the user can correct on this form.
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farmIdentity.BirthDate, breederAgeResult));
                }

                // The same age check is repeated for the earliest FarrowingDuration event. It runs
                // even if the entry age check already failed, so both age errors can be reported
                // together.
                var firstFarrowingEvent = sowSheet.BreedingEvents.Where(item => item.Kind == BreedingEventKind.FarrowingDuration).OrderBy(item => item.EventDate).FirstOrDefault();
                if (firstFarrowingEvent != null)
                {
                    var breederAgeResult = BreederRule.CheckAgeAtEvent(
                        farmIdentity.BirthDate.Value,
                        Sex.Female,
                        firstFarrowingEvent.Parity,
                        firstFarrowingEvent.EventDate.Value,
                        BreedingEventKind.FarrowingDuration,
                        preferenceLimit);

                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farmIdentity.BirthDate, breederAgeResult));
                }

                // The teat count is checked only when every earlier farm check succeeded and a
                // count was entered; a null count is accepted.
                if (result.IsSuccess)
                {
                    if (farmIdentity.TeatsNumber.HasValue)
                    {
                        // CheckTeatsNumber adds errors that are not tied to any property, so they
                        // are attached to TeatsNumber here.
                        result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farmIdentity.TeatsNumber, SowSheetRule.CheckTeatsNumber(farmIdentity.TeatsNumber.Value, preferenceLimit)));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie le nombre de tétines.
        /// </summary>
        /// <param name="teatsNumber">Nombre de tétines.</param>
        /// <param name="preferenceLimit">Préférence : Limite.</param>
        /// <returns>Résultat d'opération.</returns>
        public static BusinessResult CheckTeatsNumber(int teatsNumber, PreferenceLimit preferenceLimit)
        {
            // The bounds are inclusive and the maximum is tested first, so at most one error is
            // returned. For example, with a min of 12 and a max of 18, 19 fails the max, 11 fails
            // the min, and 12 or 18 pass.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var businessResult = new BusinessResult();

            if (teatsNumber > preferenceLimit.TattooingTeatsNumberMax)
            {
                // The error carries no property link. CheckFarmIdentity attaches it to
                // TeatsNumber, and other callers get a result with no property.
                businessResult.AddError(
                    Core.BusinessErrorKindsCore.SowSheet.TeatsNumberInvalid, "Core.Breeding.SowSheets.Errors.TeatsNumberMax", preferenceLimit.TattooingTeatsNumberMax);
            }

            if (businessResult.IsSuccess)
            {
                if (teatsNumber < preferenceLimit.TattooingTeatsNumberMin)
                {
                    businessResult.AddError(
                        Core.BusinessErrorKindsCore.SowSheet.TeatsNumberInvalid, "Core.Breeding.SowSheets.Errors.TeatsNumberMin", preferenceLimit.TattooingTeatsNumberMin);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie l'identité du Porc Producteur.
        /// </summary>
        /// <param name="productionUnitIdentity">Identité du Porc Producteur.</param>
        /// <returns>Résultat d'opération.</returns>
        private static BusinessResult CheckProdutionUnitIdentity(SowSheetProductionUnitIdentity productionUnitIdentity)
        {
            if (productionUnitIdentity == null)
            {
                throw new ArgumentNullException("productionUnitIdentity");
            }

            // For a production unit only the register number is checked, so the result is the same
            // as the mandatory-values check.
            var businessResult = CheckProdutionUnitIdentityMandatoryValues(productionUnitIdentity);
            
            return businessResult;
        }

        /// <summary>
        /// Vérifie l'entrée.
        /// </summary>
        /// <param name="transfer">Transfert</param>
        /// <param name="entryDate">Date d'entrée du Porc Producteur</param>
        /// <param name="outputDate">Date de sortie du Porc Producteur</param>
        /// <param name="breedingEvents">Evénements de reproduction.</param>
        /// <param name="treatments">Evénements de traitement.</param>
        /// <param name="preferenceLimit">Préférence : Limite.</param>
        /// <param name="isInputBreederWeight">Saisie du poids de la truie.</param>
        /// <returns>Résultat d'opération</returns>
        private static BusinessResult CheckBreedingTransferEntry(
            SowSheetBreedingTransferEntry transfer,
            DateTime entryDate,
            DateTime? outputDate,
            List<SowSheetBreedingEvent> breedingEvents,
            List<SowSheetHealthTreatment> treatments,
            PreferenceLimit preferenceLimit,
            bool isInputBreederWeight)
        {
            // The transfer and the limit preferences are required. The event and treatment lists
            // are passed on to CheckTransferEntryDate as they are.
            if (transfer == null)
            {
                throw new ArgumentNullException("transfer");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            // All later steps read transfer.EventDate.Value, so they run only when the mandatory
            // check found a date.
            var businessResult = SowSheetRule.CheckBreedingTransferEntryMandatoryValues(transfer);

            if (businessResult.IsSuccess)
            {

                if (businessResult.IsSuccess)
                {
                    // With a date-only comparison the transfer must fall strictly after the farm
                    // entry date; a transfer on the entry day itself is rejected.
                    if (transfer.EventDate.IsLessThanOrEqualTo(entryDate, DateComparisonType.DateOnly))
                    {
                        businessResult.AddError(
                            () => transfer.EventDate, Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid,
                            "Core.Breeding.SowSheets.Errors.TransferDateBeforeEntryDateFarm",
                            entryDate);
                    }
                }

                if (businessResult.IsSuccess)
                {
                    if (outputDate.HasValue)
                    {
                        // When the sow has an output date, the transfer must fall strictly before
                        // it; the same day is rejected. With no output date there is no upper
                        // bound.
                        if (transfer.EventDate.IsGreaterThanOrEqualTo(outputDate, DateComparisonType.DateOnly))
                        {
                            businessResult.AddError(
                                () => transfer.EventDate, Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid,
                                "Core.Breeding.SowSheets.Errors.TransferDateAfterOutputDate",
                                outputDate);
                        }
                    }
                }

                // The comparison against neighbouring events and treatments runs even when the
                // entry or output date checks above failed, so those errors can be reported
                // together.
                businessResult.Merge(CheckTransferEntryDate(transfer.EventDate.Value, transfer.ProductionUnitId, breedingEvents, treatments));

                if (businessResult.IsSuccess)
                {
                    // The weight range is checked only when every date check passed and a weight
                    // was given. Each bound is skipped when it is null, and the upper bound is
                    // tested only when the lower one passed.
                    if (transfer.Weight != null)
                    {
                        if (preferenceLimit.GiltEntryWeightMin != null &&
                            transfer.Weight < preferenceLimit.GiltEntryWeightMin)
                        {
                            if (isInputBreederWeight)
                            {
                                businessResult.AddError(
                                    Core.BusinessErrorKindsCore.SowSheet.WeightInvalid,
                                    "Core.Breeding.SowSheets.Errors.TransferWeightMinInvalid",
                                    preferenceLimit.GiltEntryWeightMin);
                            }
                            else
                            {
                                // When breeder weight is not entered, a weight below
                                // GiltEntryWeightMin is cleared on the transfer object itself
                                // instead of being reported, so the caller sees the change.
                                transfer.Weight = null;
                            }
                        }
                        else if (preferenceLimit.CullSowWeightMax != null &&
                            transfer.Weight > preferenceLimit.CullSowWeightMax)
                        {
                            if (isInputBreederWeight)
                            {
                                businessResult.AddError(
                                    Core.BusinessErrorKindsCore.SowSheet.WeightInvalid,
                                    "Core.Breeding.SowSheets.Errors.TransferWeightMaxInvalid",
                                    preferenceLimit.CullSowWeightMax);
                            }
                            else
                            {
                                // Same as the lower bound: a weight above CullSowWeightMax is
                                // cleared instead of reported when breeder weight is not entered.
                                transfer.Weight = null;
                            }
                        }
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie la date de sortie.
        /// </summary>
        /// <param name="transferDate">Date Transfert</param>
        /// <param name="productionUnitId">Identifiant du Porc Producteur</param>
        /// <param name="breedingEvents">Evénements de reproduction.</param>
        /// <param name="treatments">Evénements de traitement.</param>
        /// <returns>Résultat d'opération</returns>
        public static BusinessResult CheckTransferOutputDate(
            DateTime transferDate,
            Guid productionUnitId,
            List<SowSheetBreedingEvent> breedingEvents,
            List<SowSheetHealthTreatment> treatments)
        {
            // Only treatments is checked for null here; breedingEvents is read directly below.
            if (treatments == null)
            {
                throw new ArgumentNullException("treatments");
            }

            var businessResult = new BusinessResult();

            // The previous event is the last one, by list position not by date, that belongs to
            // the unit the sow is leaving. The transfer out must not be dated before it, and the
            // same day is allowed.
            var previousEvent = breedingEvents.LastOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId));
            if ((previousEvent != null) && transferDate.IsLessThan(previousEvent.EventDate, DateComparisonType.DateOnly))
            {
                // La date doit être supérieure à la date de l'événement précédent
                businessResult.AddError(
                    Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TransferDateBeforePreviousEventDate",
                    EnumHelper.GetResourceString<BreedingEventKind>(previousEvent.Kind),
                    previousEvent.EventDate);
            }

            if (businessResult.IsSuccess)
            {
                // The next event is the first one, by list position, in any other unit. It is
                // looked up only when the previous-event check passed, and a transfer on that
                // event's date is allowed.
                var nextEvent = breedingEvents.FirstOrDefault(item => !item.ProductionUnitId.IsEqual(productionUnitId));
                if (nextEvent != null && transferDate.IsGreaterThan(nextEvent.EventDate, DateComparisonType.DateOnly))
                {
                    // La date doit être inférieure à la date de l'événement suivant
                    businessResult.AddError(
                        Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TransferDateAfterNextEventDate",
                        EnumHelper.GetResourceString<BreedingEventKind>(nextEvent.Kind),
                        nextEvent.EventDate);
                }
            }

            // Starting maximum at MinValue and minimum at MaxValue means that with no treatments
            // on one side, the matching comparison below can never fail.
            var maximum = DateTime.MinValue;
            var minimum = DateTime.MaxValue;

            // One pass collects two bounds: the latest treatment date in the unit being left, and
            // the earliest treatment date in any other unit. Every treatment must have a
            // TreatmentDate.
            foreach (var treatment in treatments)
            {
                if (treatment.ProductionUnitId.IsEqual(productionUnitId))
                {
                    if (treatment.TreatmentDate.Value.IsGreaterThan(maximum, DateComparisonType.DateOnly))
                    {
                        maximum = treatment.TreatmentDate.Value;
                    }
                }

                if (!treatment.ProductionUnitId.IsEqual(productionUnitId))
                {
                    if (treatment.TreatmentDate.Value.IsLessThan(minimum, DateComparisonType.DateOnly))
                    {
                        minimum = treatment.TreatmentDate.Value;
                    }
                }
            }

            // La date doit être supérieure à la date de l'événement de la date maximum de traitement sanitaire efféctué sur la truie
            if (transferDate.IsLessThan(maximum, DateComparisonType.DateOnly))
            {
                // Equal dates pass. Unlike the event checks above, this check and the next are not
                // gated on IsSuccess, so they can add errors next to an event-date error.
                businessResult.AddError(
                    Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferSanitarySup",
                    maximum);
            }

            // La date doit être inférieure à la date de l'événement de la date minimum de traitement sanitaire efféctué sur la truie
            if (transferDate.IsGreaterThan(minimum, DateComparisonType.DateOnly))
            {
                // With no treatment outside the unit, minimum stays at MaxValue and this never
                // fires. For example, a treatment elsewhere three days before the transfer does
                // trigger it.
                businessResult.AddError(
                    Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferSanitaryInf",
                    minimum);
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie la date d'entrée
        /// </summary>
        /// <param name="transferDate">Date Transfert</param>
        /// <param name="productionUnitId">Identifiant du Porc Producteur</param>
        /// <param name="breedingEvents">Evénements de reproduction.</param>
        /// <param name="treatments">Evénements de traitement.</param>
        /// <returns>Résultat d'opération</returns>
        public static BusinessResult CheckTransferEntryDate(
            DateTime transferDate,
            Guid productionUnitId,
            List<SowSheetBreedingEvent> breedingEvents,
            List<SowSheetHealthTreatment> treatments)
        {
            if (treatments == null)
            {
                throw new ArgumentNullException("treatments");
            }

            var businessResult = new BusinessResult();

            // This mirrors CheckTransferOutputDate with the sides swapped. The previous event is
            // the last one, by list position, outside the unit being entered, and the transfer in
            // must not be dated before it.
            var previousEvent = breedingEvents.LastOrDefault(item => !item.ProductionUnitId.IsEqual(productionUnitId));

            if ((previousEvent != null) && transferDate.IsLessThan(previousEvent.EventDate, DateComparisonType.DateOnly))
            {
                // La date doit être supérieure à la date de l'événement précédent
                businessResult.AddError(
                    Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TransferDateBeforePreviousEventDate",
                    EnumHelper.GetResourceString<BreedingEventKind>(previousEvent.Kind),
                    previousEvent.EventDate);
            }

            if (businessResult.IsSuccess)
            {
                // The next event is the first one, by list position, in the unit being entered;
                // the transfer in must not be dated after it. Equal dates are accepted in both
                // checks.
                var nextEvent = breedingEvents.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId));
                if (nextEvent != null && transferDate.IsGreaterThan(nextEvent.EventDate, DateComparisonType.DateOnly))
                {
                    // La date doit être inférieure à la date de l'événement suivant
                    businessResult.AddError(
                        Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TransferDateAfterNextEventDate",
                        EnumHelper.GetResourceString<BreedingEventKind>(nextEvent.Kind),
                        nextEvent.EventDate);
                }
            }

            // Unlike the output check, the treatment window here is checked only when both event
            // checks passed.
            if (businessResult.IsSuccess)
            {
                // The sentinels work as in CheckTransferOutputDate. Here minimum tracks the
                // earliest treatment in the unit being entered, and maximum tracks the latest
                // treatment in any other unit.
                var minimum = DateTime.MaxValue;
                var maximum = DateTime.MinValue;

                foreach (var treatment in treatments)
                {
                    if (treatment.ProductionUnitId.IsEqual(productionUnitId))
                    {
                        if (treatment.TreatmentDate.Value.IsLessThan(minimum, DateComparisonType.DateOnly))
                        {
                            minimum = treatment.TreatmentDate.Value;
                        }
                    }

                    if (!treatment.ProductionUnitId.IsEqual(productionUnitId))
                    {
                        if (treatment.TreatmentDate.Value.IsGreaterThan(maximum, DateComparisonType.DateOnly))
                        {
                            maximum = treatment.TreatmentDate.Value;
                        }
                    }
                }
                
                // La date doit être inférieure à la date de l'événement de la date minimum de traitement sanitaire efféctué sur la truie
                if (transferDate.IsGreaterThan(minimum, DateComparisonType.DateOnly))
                {
                    // The transfer in must not be later than the first treatment given in the new
                    // unit. With no such treatment, minimum is MaxValue and this cannot fire.
                    businessResult.AddError(
                        Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferSanitarySup",
                        minimum);
                }

                // La date doit être supérieure à la date de l'événement de la date maximum de traitement sanitaire efféctué sur la truie
                if (transferDate.IsLessThan(maximum, DateComparisonType.DateOnly))
                {
                    // The transfer in must not be earlier than the last treatment given outside
                    // the unit. Both treatment errors can be added in the same call.
                    businessResult.AddError(
                        Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferSanitaryInf",
                        maximum);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie l'entrée.
        /// </summary>
        /// <param name="farmIdentity">Identité de l'élevage</param>
        /// <param name="entry">Entrée.</param>
        /// <param name="sowSheet">Truie.</param>
        /// <param name="preferenceLimit">Préférence : Limite.</param>
        /// <param name="preferenceAverageValue">Moyennes.</param>
        /// <param name="preferenceAlert">Alerte objectifs.</param>
        /// <param name="preferenceInputProductionUnit">Saisie du Porc Producteur.</param>
        /// <returns>Résultat d'opération.</returns>
        private static BusinessResult CheckBreedingEntry(
            SowSheetFarmIdentity farmIdentity,
            SowSheetBreedingEntry entry,
            SowSheet sowSheet,
            PreferenceLimit preferenceLimit,
            PreferenceAverageValue preferenceAverageValue,
            PreferenceTargetAlert preferenceAlert,
            PreferenceInputProductionUnit preferenceInputProductionUnit)
        {
            // The entry and the limit preferences are required. sowSheet and
            // preferenceInputProductionUnit are used directly, so callers must supply them.
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            // Every step below reads entry.EventDate, so they run only when the mandatory check
            // passed, including the voucher and delivery-date rule.
            var businessResult = CheckBreedingEntryMandatoryValues(entry);

            if (businessResult.IsSuccess)
            {
                // No non-entry breeding event and no breeder or piglet treatment may be dated
                // strictly before the entry; events on the entry day itself are allowed.
                if (sowSheet.BreedingEvents.Any(item => item.Nature != BreedingEventNature.Entry && item.EventDate.IsLessThan(entry.EventDate, DateComparisonType.DateOnly)) ||
                    sowSheet.BreederHealthTreatments.Any(item => item.TreatmentDate.IsLessThan(entry.EventDate, DateComparisonType.DateOnly)) ||
                    sowSheet.PigletHealthTreatments.Any(item => item.TreatmentDate.IsLessThan(entry.EventDate, DateComparisonType.DateOnly)))
                {
                    // La date d'entrée doit être inférieure à la date des événements de reproduction ou santé.
                    businessResult.AddError(
                        () => entry.EventDate, Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid,
                        "Core.Breeding.SowSheets.Errors.EventBeforeEntryDate");
                }

                if (businessResult.IsSuccess)
                {
                    // The existing entry is the first Entry-nature event by list position. The new
                    // entry must be dated strictly after it, so an entry on the same day is
                    // rejected.
                    var previousEvent = sowSheet.BreedingEvents.FirstOrDefault(item => item.Nature == BreedingEventNature.Entry);
                    if ((previousEvent != null) &&
                        previousEvent.EventDate.IsGreaterThanOrEqualTo(entry.EventDate, DateComparisonType.DateOnly))
                    {
                        // La date d'entrée doit être supérieure à la date de l'entrée existante
                        businessResult.AddError(
                            () => entry.EventDate, Core.BusinessErrorKindsCore.SowSheet.EventDateInvalid,
                            "Core.Breeding.SowSheets.Errors.CoveringAfterEntryDate",
                            previousEvent.EventDate);
                    }
                }

                // The weight check runs even when a date error was already added, and its
                // violations are attached to the Weight property. CheckBreedingEntryWeight
                // receives the weight as it is, which may be null.
                businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Weight, CheckBreedingEntryWeight(entry.Weight, preferenceLimit)));

                // A delivery date later than the entry date is an error when delivery information
                // is entered; otherwise it is set to null on the entry object. A delivery on the
                // entry day, or earlier, is kept.
                if (entry.DeliveryDate.HasValue)
                {
                    if (entry.DeliveryDate.Value.IsGreaterThan(entry.EventDate, DateComparisonType.DateOnly))
                    {
                        if (preferenceInputProductionUnit.IsInputDeliveryInformation)
                        {
                            businessResult.AddError(
                            () => entry.DeliveryDate, Core.BusinessErrorKindsCore.SowSheet.DeliveryDateInvalid, "Core.Breeding.SowSheets.Errors.DeliveryDateUpperThanEntryDate");
                        }
                        else
                        {
                            entry.DeliveryDate = null;
                        }
                    }
                }
            }

            return businessResult;
        }
        #endregion
    }
}
