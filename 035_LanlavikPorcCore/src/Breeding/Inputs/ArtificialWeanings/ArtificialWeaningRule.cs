/*
 * Validates an artificial weaning record before it is saved, and gathers every violation into one
 * BusinessResult instead of stopping at the first one. CheckArtificialWeaning first checks that
 * the robot, the weaning date and the average age are present. Only when those pass does it run
 * the value checks: the counts, the adopted/removed/dead/weaned balance, the age and weight limits
 * from the preference settings, the adoption-to-weaning dates, and overlap with other records on
 * the same NursingRobotId. The balance check may write a derived DeadNumber back onto the entity,
 * so validation can change the record it is given. CheckPigletsAgeMax is also public; it reports
 * errors without a property, and CheckArtificialWeaning attaches them to the age field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Règle métier associées aux sevrages artificiels
    /// </summary>
    public static class ArtificialWeaningRule
    {
        #region Méthodes

        /// <summary>
        /// Contrôle des propriétés obligatoires de l'entité
        /// </summary>
        /// <param name="artificialWeaning">sevrage artificiel</param>
        /// <param name="artificialWeanings">la liste des sevrages artificiels</param>
        /// <param name="preferenceLimit">paramétrage des limites</param>
        /// <param name="preferenceInput">paramétrage des saisies</param>
        /// <param name="checkWarning">vérification des alertes</param>
        /// <returns>Un résultat de validation</returns>
        public static BusinessResult CheckArtificialWeaning(
            ArtificialWeaning artificialWeaning,
            List<ArtificialWeaning> artificialWeanings,
            PreferenceLimit preferenceLimit,
            PreferenceInputProductionUnit preferenceInput,
            bool checkWarning = true)
        {
            BusinessResult result = new BusinessResult();

            // The three mandatory checks run unconditionally, so all missing fields are reported
            // together.
            if (artificialWeaning.NursingRobotId.IsNullOrEmpty())
            {
                result.AddError(() => artificialWeaning.NursingRobotId,
                    BusinessErrorKindsCore.ArtificialWeaning.NursingRobotMandatory,
                    "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.NursingRobotMandatory");
            }

            if (artificialWeaning.WeaningDate == null)
            {
                result.AddError(() => artificialWeaning.WeaningDate,
                    BusinessErrorKindsCore.ArtificialWeaning.WeaningDateMandatory,
                    "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateMandatory");
            }

            if (artificialWeaning.WeanedAverageAge == null)
            {
                result.AddError(() => artificialWeaning.WeanedAverageAge,
                    BusinessErrorKindsCore.Weaning.PigletsAgeMandatory,
                    "Core.Breeding.Inputs.Weanings.Errors.PigletsAgeMandatory");
            }
            
            // The checks below dereference WeaningDate and WeanedAverageAge with .Value, so they
            // run only while the result still reports success, meaning none of the mandatory
            // errors above was added.
            if (result.IsSuccess)
            {
                // An average age below 1 is rejected here only when at least one piglet was
                // weaned. With zero weaned, the CheckPigletsAgeMax call below still rejects an age
                // under 1.
                if (artificialWeaning.WeanedByNumber > 0)
                {
                    if (artificialWeaning.WeanedAverageAge < 1)
                    {
                        result.AddError(() => artificialWeaning.WeanedAverageAge,
                            BusinessErrorKindsCore.ArtificialWeaning.WeanedAverageAgeMandatory,
                            "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeanedAverageAgeMandatory");
                    }
                }

                // A record with no adopted piglets is rejected outright.
                if (artificialWeaning.AdoptedNumber == 0)
                {
                    result.AddError(() => artificialWeaning.AdoptedNumber,
                        BusinessErrorKindsCore.Weaning.AdoptedNumberInvalid,
                        "Core.Breeding.Inputs.Weanings.Errors.AdoptedNumberInvalid");
                }
                
                // This runs before the weight and date checks and may overwrite
                // artificialWeaning.DeadNumber (see CheckBalanceArtificialWeaning), so anything
                // that reads the entity afterwards sees the derived dead count.
                result.Merge(CheckBalanceArtificialWeaning(artificialWeaning, preferenceInput));

                // CheckPigletsAgeMax adds its errors without a property, so
                // MergeViolationsOnProperty merges them onto WeanedAverageAge.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => artificialWeaning.WeanedAverageAge,
                    ArtificialWeaningRule.CheckPigletsAgeMax(artificialWeaning.WeanedAverageAge, preferenceLimit)));

                if (artificialWeaning.WeanedByNumber > 0)
                {
                    if (artificialWeaning.WeanedTotalWeight != null)
                    {
                        // The limit applies to the average weight per weaned piglet, not to the
                        // total. For example, a total of 150 for 20 piglets passes 7.5 to
                        // CheckWeanedWeight. The WeanedByNumber > 0 guard above prevents division
                        // by zero, and checkWarning is forwarded unchanged.
                        result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => artificialWeaning.WeanedTotalWeight,
                            BreedingWeaningRule.CheckWeanedWeight(artificialWeaning.WeanedTotalWeight.HasValue ? (decimal?)artificialWeaning.WeanedTotalWeight.Value / (decimal)artificialWeaning.WeanedByNumber : null, preferenceLimit, checkWarning)));
                    }
                }
                else
                {
                    // When no piglets were weaned, a total weight is accepted only if it is absent
                    // or zero.
                    if (artificialWeaning.WeanedTotalWeight != null && artificialWeaning.WeanedTotalWeight != 0)
                    {
                        result.AddError(() => artificialWeaning.WeanedTotalWeight,
                            BusinessErrorKindsCore.Weaning.WeanedTotalWeightInvalid,
                            "Core.Breeding.Inputs.Weanings.Errors.WeanedTotalWeightInvalid");
                    }
                }

                // Dates are compared on the day only. Adopting on the weaning day itself is
                // allowed; adopting on any later day is an error, reported on WeaningDate.
                if (artificialWeaning.AdoptionDate != null
                    && DateHelper.IsGreaterThan(artificialWeaning.AdoptionDate, artificialWeaning.WeaningDate, DateComparisonType.DateOnly))
                {
                    result.AddError(() => artificialWeaning.WeaningDate,
                        BusinessErrorKindsCore.ArtificialWeaning.WeaningDateInvalid,
                        "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateInvalid");
                }

                // Gives the piglets' age on the adoption day: the average age at weaning minus the
                // whole days between adoption and weaning. For example, an average age of 28 with
                // adoption 19 days before weaning gives 9. When AdoptionDate is null the default
                // date makes this value meaningless, so it is used only behind the null checks
                // below.
                Int32 age = artificialWeaning.WeanedAverageAge.GetValueOrDefault() - (artificialWeaning.WeaningDate.GetValueOrDefault().Subtract(artificialWeaning.AdoptionDate.GetValueOrDefault()).Days);

                if (artificialWeaning.WeanedByNumber > 0)
                {
                    // Piglets must be between 0 and 30 days old when adopted. The two message
                    // arguments give the matching adoption window. The earliest date is
                    // WeaningDate minus the average age (age 0). The latest is that date plus 30
                    // days, but never later than the weaning date. Example: weaning on day D with
                    // an average age of 28 gives D-28 to min(D, D+2) = D.
                    if (artificialWeaning.AdoptionDate != null
                        && artificialWeaning.WeaningDate != null
                        && (age < 0 || age > 30))
                    {
                        result.AddError(() => artificialWeaning.AdoptionDate,
                            BusinessErrorKindsCore.ArtificialWeaning.AdoptionDateInvalid,
                            "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.AdoptionDateInvalid",
                            artificialWeaning.WeaningDate.Value.AddDays(-artificialWeaning.WeanedAverageAge.Value),
                            PODateHelper.Min(artificialWeaning.WeaningDate.GetValueOrDefault(),
                                artificialWeaning.WeaningDate.Value.AddDays(-artificialWeaning.WeanedAverageAge.Value + 30)));
                    } 
                }
                
                // The list starts empty, so the loop below is skipped when no records are given.
                // The Where is lazy, is evaluated again on each enumeration, and keeps only
                // records on the same nursing robot.
                IEnumerable<ArtificialWeaning> artificialWeaningsByDate = new List<ArtificialWeaning>();
                if (!artificialWeanings.IsNullOrEmpty())
                {
                    artificialWeaningsByDate = artificialWeanings.Where(item => GuidHelper.IsEqual(item.NursingRobotId, artificialWeaning.NursingRobotId));
                }

                if (!artificialWeaningsByDate.IsNullOrEmpty())
                {
                    foreach (ArtificialWeaning item in artificialWeaningsByDate)
                    {
                        // Skips the record under validation when it is already in the list, so
                        // editing a saved record does not clash with its stored copy.
                        if (!GuidHelper.IsEqual(item.Id, artificialWeaning.Id))
                        {
                            // Each record covers the days from AdoptionDate (when set) to
                            // WeaningDate. When neither side has an adoption date, two records
                            // clash only if they wean on the same day. Every branch stops at the
                            // first clashing record, so at most one overlap error is added,
                            // carrying that record's weaning date.
                            if (item.AdoptionDate == null &&
                                artificialWeaning.AdoptionDate == null)
                            {
                                if (DateHelper.IsEqualTo(artificialWeaning.WeaningDate, item.WeaningDate, DateComparisonType.DateOnly))
                                {
                                    result.AddError(() => artificialWeaning.WeaningDate,
                                        BusinessErrorKindsCore.ArtificialWeaning.WeaningDateOverlap,
                                        "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateOverlap",
                                        item.WeaningDate);
                                    break;
                                }
                            }
                            else if (item.AdoptionDate == null && artificialWeaning.AdoptionDate != null)
                            {
                                if (DateHelper.IsLessThan(
                                    artificialWeaning.AdoptionDate, item.WeaningDate, DateComparisonType.DateOnly)
                                        && DateHelper.IsLessThanOrEqualTo(
                                    item.WeaningDate, artificialWeaning.WeaningDate, DateComparisonType.DateOnly))
                                {
                                    result.AddError(() => artificialWeaning.AdoptionDate,
                                        BusinessErrorKindsCore.ArtificialWeaning.WeaningDateOverlap,
                                        "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateOverlap",
                                        item.WeaningDate);
                                    break;
                                }
                            }
                            else if (item.AdoptionDate != null)
                            {
                                // The new adoption day falls inside the existing period, from its
                                // adoption day up to but not including its weaning day; the error
                                // is reported on AdoptionDate.
                                if (artificialWeaning.AdoptionDate != null
                                    && DateHelper.IsLessThanOrEqualTo(
                                    item.AdoptionDate, artificialWeaning.AdoptionDate, DateComparisonType.DateOnly)
                                        && DateHelper.IsLessThan(artificialWeaning.AdoptionDate, item.WeaningDate, DateComparisonType.DateOnly))
                                {
                                    result.AddError(() => artificialWeaning.AdoptionDate,
                                        BusinessErrorKindsCore.ArtificialWeaning.WeaningDateOverlap,
                                        "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateOverlap",
                                        item.WeaningDate);
                                    break;
                                }
                                else if (DateHelper.IsLessThan(item.AdoptionDate, artificialWeaning.WeaningDate, DateComparisonType.DateOnly)
                                        && DateHelper.IsLessThanOrEqualTo(artificialWeaning.WeaningDate, item.WeaningDate, DateComparisonType.DateOnly))
                                {
                                    // Reached when the new weaning day falls after the existing
                                    // adoption day and no later than its weaning day.
                                    result.AddError(() => artificialWeaning.WeaningDate,
                                        BusinessErrorKindsCore.ArtificialWeaning.WeaningDateOverlap,
                                        "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateOverlap",
                                        item.WeaningDate);
                                    break;
                                }
                                else if (artificialWeaning.AdoptionDate != null
                                    && DateHelper.IsLessThan(artificialWeaning.AdoptionDate, item.AdoptionDate, DateComparisonType.DateOnly)
                                        && DateHelper.IsLessThanOrEqualTo(item.WeaningDate, artificialWeaning.WeaningDate, DateComparisonType.DateOnly))
                                {
                                    // Reached when the new period starts before the existing one
                                    // and ends on or after its weaning day, so it fully encloses
                                    // it.
                                    result.AddError(() => artificialWeaning.WeaningDate,
                                        BusinessErrorKindsCore.ArtificialWeaning.WeaningDateOverlap,
                                        "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.WeaningDateOverlap",
                                        item.WeaningDate);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle l'équilibre entre truies adoptées, truies éliminées et sevrées
        /// </summary>
        /// <param name="weaning">Sevrage</param>
        /// <param name="preferenceInput">Paramétrage de la saisie</param>
        /// <returns>
        /// Erreur si l'équilibre entre truies adoptées, truies éliminées et sevrées n'est pas respecté
        /// </returns>
        private static BusinessResult CheckBalanceArtificialWeaning(
            ArtificialWeaning weaning,
            PreferenceInputProductionUnit preferenceInput)
        {
            // The balance rule is adopted = removed + dead + weaned.
            BusinessResult result = new BusinessResult();

            if (weaning == null)
            {
                throw new ArgumentNullException("weaning");
            }

            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }

            // result_ is the number of adopted piglets not accounted for. For example, adopted 12,
            // removed 1, dead 0 and weaned 9 gives 2.
            int result_ = weaning.AdoptedNumber 
                - weaning.RemovedNumber
                - weaning.DeadNumber
                - weaning.WeanedByNumber;
            if (result_ != 0)
            {
                // In the InputAdoptedRemoved input mode the dead count is derived rather than
                // checked. When weaned plus removed leave some adopted piglets unaccounted for,
                // DeadNumber is overwritten with the remainder (2 in the example above) and no
                // error is added, even if a different dead count was entered. When weaned plus
                // removed already reach or exceed the adopted count, the error below is added
                // instead.
                if ((preferenceInput.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.InputAdoptedRemoved)
                    && ((weaning.WeanedByNumber + weaning.RemovedNumber) < weaning.AdoptedNumber))
                {
                    weaning.DeadNumber = weaning.AdoptedNumber - weaning.RemovedNumber - weaning.WeanedByNumber;
                }
                else
                {
                    // The last argument, result_ + WeanedByNumber, equals adopted minus removed
                    // minus dead: the weaned count the balance would require.
                    result.AddError(
                        BusinessErrorKindsCore.Weaning.IncorrectBalanceAdoptiveWeaning,
                        "Core.Breeding.Inputs.Weanings.Errors.IncorrectBalanceAdoptiveWeaning",
                        weaning.WeanedByNumber,
                        weaning.AdoptedNumber,
                        weaning.RemovedNumber,
                        weaning.DeadNumber,
                        result_ + weaning.WeanedByNumber);
                }
            }
            return result;
        }

        /// <summary>
        /// Contrôle de l'age des porcellets
        /// </summary>
        /// <param name="pigletsAge">age à contrôler</param>
        /// <param name="preferenceLimit">paramétrage des limites</param>
        /// <returns>Un resultat de validation</returns>
        public static BusinessResult CheckPigletsAgeMax(
            Int32? pigletsAge, PreferenceLimit preferenceLimit)
        {
            // A missing limit setting throws instead of adding an error, and
            // CheckArtificialWeaning passes its preferenceLimit through without checking it.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            BusinessResult businessResult = new BusinessResult();
            // The three checks are exclusive: a missing age, an age below 1, or an age above the
            // configured maximum each add a single error, and none of these errors names a
            // property.
            if (pigletsAge == null)
            {
                businessResult.AddError(
                    BusinessErrorKindsCore.Weaning.PigletsAgeMandatory,
                    "Core.Breeding.Inputs.Weanings.Errors.PigletsAgeMandatory");
            }
            else if (pigletsAge < 1)
            {
                businessResult.AddError(
                    BusinessErrorKindsCore.Weaning.WeaningPigletsAgeMin,
                    "Core.Breeding.Inputs.Weanings.Errors.WeaningPigletsAgeMin");
            }
            else if (pigletsAge > preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(
                Int32.MaxValue))
            {
                // A null WeaningPigletsAgeMax defaults to Int32.MaxValue, which no age can exceed,
                // so this upper bound applies only when a maximum is configured. The configured
                // maximum is passed as the message argument.
                businessResult.AddError(
                    BusinessErrorKindsCore.Weaning.WeaningDateRGREPSV010,
                    "Core.Breeding.Inputs.Weanings.Errors.WeaningDate_RGREPSV010",
                    preferenceLimit.WeaningPigletsAgeMax);
            }
            return businessResult;
        }

        #endregion
    }
}
