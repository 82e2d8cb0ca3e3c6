using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Classe de règle de gestion sur la saisie des carrières.
    /// </summary>
    public static class AnimalCareerInitRule
    {
        #region Methods

        /// <summary>
        /// Regroupe les verifications sur l'objet de la saisie des carrières.
        /// </summary>
        /// <param name="animalCareerInit">Saisie des carrières.</param>
        /// <param name="preferenceLimit">Préférence limit.</param>
        /// <param name="preferenceAverageValue">Préférence averageValue.</param>
        /// <param name="preferenceTargetAlert">Préférence targetAlert.</param>
        /// <param name="preferenceFarm">Préférence.</param>
        /// <param name="inputDefaultValue">gestion des valeurs par défaut en saisie.</param>
        /// <param name="birthSiteNumber">Numero du site qui porte le lieu de naissance.</param>
        /// <param name="birthThirdCountry">Code pays d'édition du élément tatoué de la chaîne naissance.</param>
        /// <param name="authorizedCountries">Liste code pays ISO autorisés.</param>
        /// <param name="boarOrigin">Origine des verrats.</param>
        /// <param name="boar">Verrat.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult Check(AnimalCareerInit animalCareerInit, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, PreferenceTargetAlert preferenceTargetAlert, PreferenceInputFarm preferenceFarm, DefaultValueAnimalCareerInit inputDefaultValue, string birthSiteNumber, string birthThirdCountry, List<Country> authorizedCountries, CoveringTypeBoarOrigin? boarOrigin, BoarLookup boar, DateTime today)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            if (preferenceAverageValue == null)
            {
                throw new ArgumentNullException("preferenceAverageValue");
            }

            if (preferenceTargetAlert == null)
            {
                throw new ArgumentNullException("preferenceTargetAlert");
            }

            if (preferenceFarm == null)
            {
                throw new ArgumentNullException("preferenceFarm");
            }

            if (inputDefaultValue == null)
            {
                throw new ArgumentNullException("inputDefaultValue");
            }

            var results = new BusinessResult();
            // All later checks run only when the mandatory fields are present. Several of them
            // read dates and counts on the assumption that the required ones exist.
            results.Merge(CheckMandatoryValues(animalCareerInit, preferenceFarm, inputDefaultValue, today));

            if (results.IsSuccess)
            {
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.BirthDate, CheckBirthDate(animalCareerInit.BirthDate, preferenceLimit.BreederEntryAgeMin.GetValueOrDefault(), today)));
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.EntryDate, CheckEntryDate(animalCareerInit.BirthDate, animalCareerInit.EntryDate, animalCareerInit.Sex, preferenceLimit, today)));
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.RegisterNo, CheckRegisterNo(animalCareerInit.RegisterNo)));
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.AdditionalNo, BreederRule.CheckAdditionalNo(animalCareerInit.AdditionalNo, preferenceFarm.IdentificationKind, authorizedCountries, today, preferenceFarm.IsInputAdditionalNo, animalCareerInit.BirthDate, animalCareerInit.BirthThirdId, birthSiteNumber, birthThirdCountry, false)));
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.CoveringDate, CheckCoveringDate(animalCareerInit.BirthDate, animalCareerInit.EntryDate, animalCareerInit.CoveringDate, preferenceLimit, true, today)));
                // The boar is checked only when a boar id was entered.
                if (!animalCareerInit.BoarId.IsNullOrEmpty())
                {
                    results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.BoarId, BreedingCoveringRule.CheckBoar(animalCareerInit.CoveringDate, boarOrigin, boar, preferenceLimit)));
                }

                if (animalCareerInit.FarrowingDate != null)
                {
                    results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.FarrowingDate, CheckFarrowingDateGeneralValidation(animalCareerInit, preferenceLimit, today)));
                }

                results.Merge(CheckLivebornAdoptedRemovedNumbers(animalCareerInit.LivebornNumber, animalCareerInit.AdoptedNumber, animalCareerInit.RemovedNumber));
                results.Merge(CheckLivebornAdoptedRemovedWeanedNumber(animalCareerInit.FarrowingDate, animalCareerInit.WeaningDate, inputDefaultValue.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.FarrowingWeaning, animalCareerInit.LivebornNumber, animalCareerInit.AdoptedNumber, animalCareerInit.RemovedNumber, animalCareerInit.WeanedNumber));
                // A missing limit becomes int.MaxValue, which means no limit, so no error can be
                // raised.
                results.Merge(CheckCalculatedAdoptedNumber(animalCareerInit.FarrowingDate, animalCareerInit.WeaningDate, inputDefaultValue.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.FarrowingWeaningDead, animalCareerInit.LivebornNumber, animalCareerInit.DeadNumber, animalCareerInit.WeanedNumber, preferenceLimit.AdoptedOrRemovedNumberMax.GetValueOrDefault(int.MaxValue)));
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.WeaningDate, CheckWeaningDateGeneralValidation(animalCareerInit, preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(int.MaxValue), today)));

                var lastParityResults = CheckLastParity(animalCareerInit.LastParity, animalCareerInit.BirthDate, animalCareerInit.EntryDate, animalCareerInit.CoveringDate, preferenceAverageValue, preferenceLimit, preferenceTargetAlert);
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.LastParity, lastParityResults));
                // The entry parity is derived only from a last parity that passed its check.
                // Otherwise it is left untouched.
                if (lastParityResults.IsSuccess)
                {
                    // Calcul de la parité d'entrée.
                    results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.EntryDate, SetAndCheckParities(animalCareerInit, preferenceLimit, preferenceAverageValue, preferenceTargetAlert)));
                }

                // This passes true, so the total-born checks always run from Check.
                results.Merge(CheckFarrowingNumbers(animalCareerInit, preferenceLimit, inputDefaultValue, true, today));
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.WeanedNumber, CheckWeanedByNumber(animalCareerInit.WeanedNumber, preferenceLimit)));
            }

            return results;
        }

        /// <summary>
        /// Valorise la parité d'entrée et la dernière parité en fonction des informations renseignées dans les verrats et de la naissance.
        /// </summary>
        /// <param name="animalCareerInit">objet de saise .</param>
        /// <param name="preferenceLimit">Préférence limit.</param>
        /// <param name="preferenceAverageValue">Préférence averageValue.</param>
        /// <param name="preferenceTargetAlert">Préférence targetAlert.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        private static BusinessResult SetAndCheckParities(AnimalCareerInit animalCareerInit, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, PreferenceTargetAlert preferenceTargetAlert)
        {
            var results = new BusinessResult();
            // Only gilts with both birth and entry dates get parities. Every other case clears
            // them in the else branch below.
            if (animalCareerInit.Sex == Sex.Female && animalCareerInit.BirthDate != null && animalCareerInit.EntryDate != null)
            {
                if (animalCareerInit.LastParity == null)
                {
                    // GetLastParity returns three values. Index 1 is the value stored when no last
                    // parity was entered; CheckLastParity uses indexes 0 and 2 as the lower and
                    // upper bounds.
                    animalCareerInit.LastParity = BreederRule.GetLastParity(animalCareerInit.BirthDate.Value, animalCareerInit.EntryDate.Value, animalCareerInit.CoveringDate, preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault(), preferenceLimit.GiltFirstCoveringAgeMin ?? 0, preferenceLimit.CoveringFarrowingIntervalMin ?? 0, preferenceLimit.CoveringFarrowingIntervalMax ?? int.MaxValue, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceLimit.WeaningPigletsAgeMax ?? int.MaxValue, preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), preferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert.GetValueOrDefault(), BreederRule.WeaningFertCoveringIntervalExcept(preferenceTargetAlert), preferenceTargetAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault(), BreederRule.CoveringAbortionIntervalCurrentParityMax(preferenceLimit, preferenceTargetAlert), preferenceLimit.CyclesMaxNumber ?? int.MaxValue)[1];
                }

                // The last parity is checked again, because it may have just been derived rather
                // than entered.
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.LastParity, CheckLastParity(animalCareerInit.LastParity, animalCareerInit.BirthDate, animalCareerInit.EntryDate, animalCareerInit.CoveringDate, preferenceAverageValue, preferenceLimit, preferenceTargetAlert)));
                if (results.IsSuccess)
                {
                    // On calcule la parité d'entrée à partir de la parité si elle est valide.
                    animalCareerInit.EntryParity = GetEntryParity(animalCareerInit.BirthDate.Value, animalCareerInit.EntryDate.Value, animalCareerInit.CoveringDate, animalCareerInit.LastParity.Value, preferenceLimit.GiltFirstCoveringAgeMin ?? 0, preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault(), preferenceLimit.CoveringFarrowingIntervalMin ?? 0, preferenceLimit.CoveringFarrowingIntervalMax ?? int.MaxValue, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceTargetAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), preferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert.GetValueOrDefault(), preferenceLimit.WeaningPigletsAgeMax ?? int.MaxValue, preferenceLimit.CyclesMaxNumber ?? 0, BreederRule.CoveringAbortionIntervalCurrentParityMax(preferenceLimit, preferenceTargetAlert), BreederRule.WeaningFertCoveringIntervalExcept(preferenceTargetAlert));
                }

                // EntryParity.Value is used here. GetEntryParity returns the last parity unchanged
                // when there is no covering, so a null there would throw.
                if (results.IsSuccess && animalCareerInit.Sex == Sex.Female && animalCareerInit.BirthDate != null && animalCareerInit.EntryDate != null && results.IsSuccess)
                {
                    results.Merge(BreederRule.CheckAgeAtEvent(animalCareerInit.BirthDate.Value, animalCareerInit.Sex, animalCareerInit.EntryParity.Value, animalCareerInit.EntryDate.Value, BreedingEventKind.AnimalEntry, preferenceLimit));
                }
            }
            else
            {
                // Values typed in for a non-gilt, or for an animal missing a birth or entry date,
                // are dropped here, not reported.
                animalCareerInit.LastParity = null;
                animalCareerInit.EntryParity = null;
            }

            return results;
        }

        #region Mandatory values

        /// <summary>
        /// Vérifie les champs obligatoires.
        /// </summary>
        /// <param name="animalCareerInit">Carrière à saisir.</param>
        /// <param name="preferenceFarm">Préférences de l'exploitation.</param>
        /// <param name="inputDefaultValue">gestion des valeurs par défaut en saisie.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Autorisé pour les tests")]
        public static BusinessResult CheckMandatoryValues(AnimalCareerInit animalCareerInit, PreferenceInputFarm preferenceFarm, DefaultValueAnimalCareerInit inputDefaultValue, DateTime today)
        {
            if (animalCareerInit == null)
            {
                throw new ArgumentNullException("animalCareerInit");
            }

            if (preferenceFarm == null)
            {
                throw new ArgumentNullException("preferenceFarm");
            }

            if (inputDefaultValue == null)
            {
                throw new ArgumentNullException("inputDefaultValue");
            }

            var results = new BusinessResult();
            if (String.IsNullOrEmpty(animalCareerInit.RegisterNo))
            {
                results.AddError(() => animalCareerInit.RegisterNo, BusinessErrorKindsCore.RegisterNoEmpty, "Core.Breeding.Inputs.CareerInit.Errors.RegisterNoMandatory");
            }

            // The condition is true only when both entry and birth dates are missing. One of the
            // two is enough to continue.
            if (animalCareerInit.EntryDate == null && (animalCareerInit.BirthDate == null && animalCareerInit.EntryDate == null))
            {
                results.AddError(() => animalCareerInit.EntryDate, BusinessErrorKindsCore.EntryDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.EntryDateMandatory");
                results.AddError(() => animalCareerInit.BirthDate, BusinessErrorKindsCore.BirthDateMandatory, "Core.Breeding.Inputs.CareerInit.Errors.BirthDateMandatory");
            }

            if (animalCareerInit.FarrowingDate != null && animalCareerInit.CoveringDate == null)
            {
                results.AddError(() => animalCareerInit.CoveringDate, BusinessErrorKindsCore.CoveringDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.FarrowingDateCoveringDateMandatory");
            }

            if (animalCareerInit.WeaningDate != null && animalCareerInit.FarrowingDate == null)
            {
                results.AddError(() => animalCareerInit.FarrowingDate, BusinessErrorKindsCore.FarrowingDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.WeaningDateFarrowingDateMandatory");
            }

            // Litter counts are only required once the farrowing is on or before today. A future
            // farrowing needs no counts.
            if (animalCareerInit.FarrowingDate.HasValue && DateHelper.IsLessThanOrEqualTo(animalCareerInit.FarrowingDate, today))
            {
                if (animalCareerInit.LivebornNumber == null)
                {
                    results.AddError(() => animalCareerInit.LivebornNumber, BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.LivebornNumberMandatory");
                }
            }

            if (animalCareerInit.FarrowingDate.HasValue && DateHelper.IsLessThanOrEqualTo(animalCareerInit.FarrowingDate, today) && inputDefaultValue.IsInputStillbornNumber)
            {
                if (animalCareerInit.StillbornNumber == null)
                {
                    results.AddError(() => animalCareerInit.StillbornNumber, BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.StillbornNumberMandatory");
                }
            }

            // Adopted and removed counts are required only in the FarrowingWeaning mode. In
            // FarrowingWeaningDead mode, the dead count at weaning is required instead, further
            // down.
            if (animalCareerInit.FarrowingDate.HasValue && DateHelper.IsLessThanOrEqualTo(animalCareerInit.FarrowingDate, today) && inputDefaultValue.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.FarrowingWeaning)
            {
                if (animalCareerInit.AdoptedNumber == null)
                {
                    results.AddError(() => animalCareerInit.AdoptedNumber, BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.AdoptedNumberMandatory");
                }
            }

            if (animalCareerInit.FarrowingDate.HasValue && DateHelper.IsLessThanOrEqualTo(animalCareerInit.FarrowingDate, today) && inputDefaultValue.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.FarrowingWeaning)
            {
                if (animalCareerInit.RemovedNumber == null)
                {
                    results.AddError(() => animalCareerInit.RemovedNumber, BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.RemovedNumberMandatory");
                }
            }

            // The weaned count is required only for a weaning on or before today.
            if (animalCareerInit.WeaningDate.HasValue && animalCareerInit.WeanedNumber == null)
            {
                if (DateHelper.IsLessThanOrEqualTo(animalCareerInit.WeaningDate.Value, today))
                {
                    results.AddError(() => animalCareerInit.WeanedNumber, BusinessErrorKindsCore.WeaningEventInvalidNumbers, "Core.Breeding.Inputs.CareerInit.Errors.WeanedNumberMandatory");
                }
            }

            if (animalCareerInit.WeaningDate.HasValue && animalCareerInit.DeadNumber == null)
            {
                if (DateHelper.IsLessThanOrEqualTo(animalCareerInit.WeaningDate.Value, today) && inputDefaultValue.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.FarrowingWeaningDead)
                {
                    results.AddError(() => animalCareerInit.DeadNumber, BusinessErrorKindsCore.WeaningEventInvalidNumbers, "Core.Breeding.Inputs.CareerInit.Errors.DeadNumberMandatory");
                }
            }

            return results;
        }

        #endregion

        /// <summary>
        /// Vérifie la date de naissance.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="breederEntryAgeMin">Age d'entrée minimal de la truie en jour.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckBirthDate(DateTime? birthDate, int breederEntryAgeMin, DateTime today)
        {
            var results = new BusinessResult();
            if (birthDate != null)
            {
                if (DateHelper.IsGreaterThan(birthDate.Value, today))
                {
                    results.AddError(() => birthDate, BusinessErrorKindsCore.BirthDateBeforeToday, "Core.Breeding.Inputs.CareerInit.Errors.BirthDateBeforeToday");
                }
                else if (DateHelper.IsGreaterThan(birthDate.Value.AddDays(breederEntryAgeMin), today))
                {
                    // The sow must already be old enough to have entered. Example: born 100 days
                    // ago with a minimum entry age of 150 fails, and the message gives birth + 150
                    // as the earliest entry date.
                    results.AddError(BusinessErrorKindsCore.BirthDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.CalculatedEntryDateFromBirthDateLowerThanToday", birthDate.Value.AddDays(breederEntryAgeMin), breederEntryAgeMin);
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la date d'insémination.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="preferenceLimit">Préference.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckCoveringDate(DateTime? birthDate, DateTime? entryDate, DateTime? coveringDate, PreferenceLimit preferenceLimit, DateTime today)
        {
            return CheckCoveringDate(birthDate, entryDate, coveringDate, preferenceLimit, false, today);
        }

        /// <summary>
        /// Vérifie la date d'insémination.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="preferenceLimit">Préference.</param>
        /// <param name="isGlobalValidation">Validation globale.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckCoveringDate(DateTime? birthDate, DateTime? entryDate, DateTime? coveringDate, PreferenceLimit preferenceLimit, bool isGlobalValidation, DateTime today)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var results = new BusinessResult();
            if (coveringDate == null)
            {
                return results;
            }

            // Covering dates cannot be in the future here; projected dates are refused and the
            // message says so.
            if (DateHelper.IsGreaterThan(coveringDate.Value, today))
            {
                string message = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.CareerInit.Errors.CoveringDateLowerThanToday") + " " + ApplicationResources.Instance.GetString("Core.Breeding.Inputs.CareerInit.Errors.NoProjectedDate");
                results.AddError(BusinessErrorKindsCore.CoveringDateInvalid, message);
            }
            else
            {
                // If covering plus the maximum gestation is still before entry, the farrowing
                // would have happened before the sow arrived.
                if (entryDate != null && preferenceLimit.CoveringFarrowingIntervalMax.HasValue && DateHelper.IsLessThan(coveringDate.Value.AddDays(preferenceLimit.CoveringFarrowingIntervalMax.Value), entryDate.Value))
                {
                    results.AddError(BusinessErrorKindsCore.CoveringDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.FarrowingDateAfterEntryDate");
                }
                else
                {
                    // The age-at-covering check only runs for the global validation from Check,
                    // and only when a birth date is known.
                    if (isGlobalValidation)
                    {
                        if (birthDate != null)
                        {
                            results.Merge(SowRule.CheckAgeAtEvent(birthDate.Value, null, coveringDate.Value, BreedingEventKind.Covering, preferenceLimit));
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la date d'entrée.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="sex">Sex.</param>
        /// <param name="preferenceLimit">Préference.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckEntryDate(DateTime? birthDate, DateTime? entryDate, Sex sex, PreferenceLimit preferenceLimit, DateTime today)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var results = new BusinessResult();
            results.Merge(CheckEntryDateLowerThanToday(entryDate, today));
            // Age at entry is checked here only for Sex.Male. For gilts it is checked in
            // SetAndCheckParities, once the entry parity is known.
            if (results.IsSuccess && birthDate != null && entryDate != null && sex == Sex.Male)
            {
                results.Merge(BreederRule.CheckAgeAtEvent(birthDate.Value, sex, null, entryDate.Value, BreedingEventKind.AnimalEntry, preferenceLimit));
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence de la dernière parité.
        /// </summary>
        /// <param name="lastParity">Dernière parité.</param>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="preferenceAverageValue">Préférence averageValue.</param>
        /// <param name="preferenceLimit">Préférence limite.</param>
        /// <param name="preferenceTargetAlert">Préférence targetAlert.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckLastParity(int? lastParity, DateTime? birthDate, DateTime? entryDate, DateTime? coveringDate, PreferenceAverageValue preferenceAverageValue, PreferenceLimit preferenceLimit, PreferenceTargetAlert preferenceTargetAlert)
        {
            if (preferenceAverageValue == null)
            {
                throw new ArgumentNullException("preferenceAverageValue");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            if (preferenceTargetAlert == null)
            {
                throw new ArgumentNullException("preferenceTargetAlert");
            }

            var results = new BusinessResult();
            if (lastParity != null)
            {
                // A missing CyclesMaxNumber means no upper limit.
                if (lastParity > (preferenceLimit.CyclesMaxNumber ?? int.MaxValue))
                {
                    results.AddError(BusinessErrorKindsCore.LastParityInvalid, "Core.Breeding.Inputs.CareerInit.Errors.LastParityMaxError", preferenceLimit.CyclesMaxNumber ?? int.MaxValue);
                }

                if (birthDate != null && entryDate != null)
                {
                    int[] lastParityRange = BreederRule.GetLastParity(birthDate.Value, entryDate.Value, coveringDate, preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault(), preferenceLimit.GiltFirstCoveringAgeMin ?? 0, preferenceLimit.CoveringFarrowingIntervalMin ?? 0, preferenceLimit.CoveringFarrowingIntervalMax ?? int.MaxValue, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceLimit.WeaningPigletsAgeMax ?? int.MaxValue, preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), preferenceTargetAlert.CareerWeaningFertCoveringIntervalAlert.GetValueOrDefault(), BreederRule.WeaningFertCoveringIntervalExcept(preferenceTargetAlert), preferenceTargetAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault(), BreederRule.CoveringAbortionIntervalCurrentParityMax(preferenceLimit, preferenceTargetAlert), preferenceLimit.CyclesMaxNumber ?? int.MaxValue);

                    if (lastParity < lastParityRange[0] || lastParity > lastParityRange[2])
                    {
                        results.AddError(BusinessErrorKindsCore.LastParityInvalid, "Core.Breeding.Inputs.CareerInit.Errors.LitterParityBetweenMinMax", lastParityRange[0], lastParityRange[2], lastParityRange[1]);
                    }
                }
                else if (coveringDate != null)
                {
                    // Without both birth and entry dates, a parity cannot be derived. A covering
                    // still proves at least one litter started, so 0 is refused and the range
                    // shown is 1..1.
                    if (lastParity == 0)
                    {
                        int[] lastParityRange = { 1, 1, 1 };

                        results.AddError(BusinessErrorKindsCore.LastParityInvalid, "Core.Breeding.Inputs.CareerInit.Errors.LitterParityBetweenMinMax", lastParityRange[0], lastParityRange[2], lastParityRange[1]);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Calcule la date de naissance.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date de l'entrée.</param>
        /// <param name="preferenceAverageValue">Préférence averageValue.</param>
        /// <returns>Date de naissance.</returns>
        public static DateTime? GetBirthDate(DateTime? birthDate, DateTime? entryDate, PreferenceAverageValue preferenceAverageValue)
        {
            if (preferenceAverageValue == null)
            {
                throw new ArgumentNullException("preferenceAverageValue");
            }

            DateTime? birthDateRule = birthDate;
            if (birthDate == null && entryDate != null && preferenceAverageValue != null)
            {
                var entryDateRule = entryDate.Value;
                // AverageAgeInTheEntry.Value throws when that preference is null. GetEntryDate
                // treats a null as 0 days instead.
                birthDateRule = entryDateRule.AddDays(-preferenceAverageValue.AverageAgeInTheEntry.Value);
            }

            return birthDateRule;
        }

        /// <summary>
        /// Calcule la date d'entrée.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="preferenceAverageValue">Préférence averageValue.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Date d'entrée.</returns>
        public static DateTime? GetEntryDate(DateTime? birthDate, PreferenceAverageValue preferenceAverageValue, DateTime today)
        {
            if (preferenceAverageValue == null)
            {
                throw new ArgumentNullException("preferenceAverageValue");
            }

            DateTime? entryDate = null;
            if (birthDate != null && preferenceAverageValue != null)
            {
                DateTime entryDateTemp;
                entryDateTemp = birthDate.Value.AddDays(preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault());
                // A derived entry date never lies after today; when birth plus the average age is
                // in the future, today is used.
                entryDate = DateHelper.IsGreaterThan(entryDateTemp, today) ? today : entryDateTemp;
            }

            return entryDate;
        }

        /// <summary>
        /// Calcule la date de naissance à partir de la parité.
        /// </summary>
        /// <param name="lastParity">Parité.</param>
        /// <param name="eventDate">Date d'un évèneiment.</param>
        /// <param name="kind">Evenement de type fin de carrière.</param>
        /// <param name="preferenceAverageValue">Prérérence averageValue.</param>
        /// <returns>Date de naissance.</returns>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "lastParity-1", Justification = "lastParity est toujours positif")]
        public static DateTime? GetBirthDateFromLastParity(int lastParity, DateTime eventDate, BreedingEventKind kind, PreferenceAverageValue preferenceAverageValue)
        {
            if (preferenceAverageValue == null)
            {
                throw new ArgumentNullException("preferenceAverageValue");
            }

            DateTime? birthDate = null;
            DateTime? coveringDate = null;
            DateTime? entryDate = null;

            // Other event kinds leave the covering date null, and the method then returns null.
            switch (kind)
            {
                case BreedingEventKind.Covering:
                    coveringDate = eventDate;
                    break;
                case BreedingEventKind.Farrowing:
                    coveringDate = eventDate.AddDays(-preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                    break;
                case BreedingEventKind.Weaning:
                    // For a weaning, first go back over the suckling period and then the gestation
                    // to reach that cycle's covering.
                    coveringDate = eventDate.AddDays(-preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault() - preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                    break;
            }

            if (coveringDate.HasValue)
            {
                int days;
                // This moves back (lastParity - 1) full cycles from the latest covering, rounding
                // up. Example: 115 + 28 + 5 = 148, and with parity 3 that is 296 days before the
                // covering.
                days = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault() + preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault() + preferenceAverageValue.WeaningFertCoveringIntervalAverageValue.GetValueOrDefault()) * (lastParity - 1), 0);
                coveringDate = coveringDate.Value.AddDays(-days);
            }

            if (coveringDate.HasValue)
            {
                entryDate = coveringDate.Value.AddDays(-preferenceAverageValue.EntryCoveringIntervalAverageValue.GetValueOrDefault());
            }

            if (entryDate.HasValue)
            {
                // The average entry age is capped at
                // Constants.CarrerInitAverageAgeInTheEntryMaxValue, so a large preference does not
                // push the birth date further back than that cap allows.
                int days = preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault() <= Constants.CarrerInitAverageAgeInTheEntryMaxValue ? preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault() : Constants.CarrerInitAverageAgeInTheEntryMaxValue;

                birthDate = entryDate.Value.AddDays(-days);
            }

            return birthDate;
        }

        /// <summary>
        /// Calcule la parité d'entrée à partir de l'age d'entrée ou de la date de naissance.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="lastParity">Dernière parité.</param>
        /// <param name="giltFirstCoveringAgeMin">Age minimal de première saillie.</param>
        /// <param name="averageAgeInTheEntry">Age d'entrée moyen en jour.</param>
        /// <param name="coveringFarrowingIntervalMin">Intervalle saillie/mise bas minimal en jour.</param>
        /// <param name="coveringFarrowingIntervalMax">Intervalle saillie/mise bas maximal en jour.</param>
        /// <param name="coveringFarrowingAverageValue">Intervalle moyen truie Saillie-Mise bas.</param>
        /// <param name="weaningFertCoveringIntervalTarget">Intervalle IF TF cible.</param>
        /// <param name="averageAgeInTheWeaning">Age moyen en sevrage en jour.</param>
        /// <param name="weaningFertCoveringIntervalAlert">Intervalle IF TF alerte.</param>
        /// <param name="weaningPigletsAgeMax">Age des porcelets sevrés maximal.</param>
        /// <param name="noCyclesMax">Nombre de cycle maximum.</param>
        /// <param name="coveringAbortionIntervalCurrentParityMax">Intervalle saillie avortement positif maximal de la parité courante.</param>
        /// <param name="weaningFertCoveringIntervalExcept">Intervalle IF TF exception.</param>
        /// <returns>Parité d'entrée.</returns>
        public static int? GetEntryParity(DateTime birthDate, DateTime entryDate, DateTime? coveringDate, int? lastParity, int giltFirstCoveringAgeMin, int averageAgeInTheEntry, int coveringFarrowingIntervalMin, int coveringFarrowingIntervalMax, int coveringFarrowingAverageValue, decimal weaningFertCoveringIntervalTarget, int averageAgeInTheWeaning, decimal weaningFertCoveringIntervalAlert, int weaningPigletsAgeMax, int noCyclesMax, decimal coveringAbortionIntervalCurrentParityMax, decimal weaningFertCoveringIntervalExcept)
        {
            int parityEntry = 0;
            // With no covering, or a covering before entry, nothing happened on the farm after
            // entry, so the entry parity equals the last parity, null included.
            if (coveringDate == null || DateHelper.IsLessThan(coveringDate, entryDate))
            {
                return lastParity;
            }

            // A sow whose last parity is 1 entered before her first litter, and so did one who
            // entered younger than the minimum first covering age. Both have entry parity 0.
            if (lastParity == 1 || (entryDate.Subtract(birthDate).Days < giltFirstCoveringAgeMin))
            {
                return parityEntry;
            }

            int parity = lastParity.Value;
            var lastCoveringDate = coveringDate.Value;
            // This walks back one cycle at a time from the entered covering date, lowering the
            // parity each step. It stops once a step would put the covering before the gilt's
            // minimum first covering age, or once it passes the entry date. Example: a target
            // interval of 5.7 is rounded down to 5, weaning age is 28 and covering to farrowing is
            // 115, so each step moves 148 days back.
            while (IsValidPreviousCoveringDate(birthDate, lastCoveringDate, parity, giltFirstCoveringAgeMin, weaningFertCoveringIntervalTarget, coveringFarrowingAverageValue, averageAgeInTheWeaning))
            {
                parity--;
                // Use the same cycle length as IsValidPreviousCoveringDate. If the two differ, the
                // loop condition and the date it moves to no longer describe the same earlier
                // covering.
                lastCoveringDate = lastCoveringDate.AddDays(-((int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, weaningFertCoveringIntervalTarget, 0) + averageAgeInTheWeaning + coveringFarrowingAverageValue));
                if (DateHelper.IsLessThan(lastCoveringDate, entryDate))
                {
                    break;
                }
            }

            // If the walk reached a covering before entry, the sow entered during that cycle, so
            // the parity reached becomes the entry parity. Otherwise the entry parity is one less
            // than the parity reached.
            if (DateHelper.IsLessThan(lastCoveringDate, entryDate))
            {
                parityEntry = parity;
            }
            else
            {
                if (parityEntry == 1)
                {
                    parityEntry = 0;
                }
                else
                {
                    parityEntry = parity - 1;
                }
            }

            // The computed entry parity is clamped to the range GetLastParity gives when there is
            // no covering date. Below index 0 it becomes index 0; above index 2 it becomes index
            // 2.
            int[] lastParityRange = BreederRule.GetLastParity(birthDate, entryDate, null, averageAgeInTheEntry, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingAverageValue, weaningPigletsAgeMax, averageAgeInTheWeaning, weaningFertCoveringIntervalAlert, weaningFertCoveringIntervalExcept, weaningFertCoveringIntervalTarget, coveringAbortionIntervalCurrentParityMax, noCyclesMax);
            if (parityEntry >= lastParityRange[0] && parityEntry <= lastParityRange[2])
            {
                return parityEntry;
            }
            else if (parityEntry > lastParityRange[2])
            {
                return lastParityRange[2];
            }

            return lastParityRange[0];
        }
        /// <summary>
        /// Returns true only when the parity is still positive and the covering one cycle earlier
        /// falls on or after birth plus the minimum first covering age. The cycle length is the
        /// rounded-down interval plus weaning age plus covering-to-farrowing interval.
        /// </summary>
        private static bool IsValidPreviousCoveringDate(DateTime birthDate, DateTime coveringDate, int lastParity, int giltFirstCoveringAgeMin, decimal weaningFertCoveringInterval, int coveringFarrowingIntervalMoy, int averageAgeInTheWeaning)
        {
            bool firstCondition = lastParity > 0;
            if (firstCondition)
            {
                var calculatedCoveringDate = coveringDate.AddDays(-((int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, weaningFertCoveringInterval, 0) + averageAgeInTheWeaning + coveringFarrowingIntervalMoy));
                if (firstCondition)
                {
                    return calculatedCoveringDate.Subtract(birthDate).Days >= giltFirstCoveringAgeMin;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Verifie la cohérence de la saisie de la mise bas.
        /// </summary>
        /// <param name="farrowingDate">Date de mise bas, peut être nulle si son calcul à échoué.</param>
        /// <param name="parity">Parité de la truie, peut être nulle si son calcul à échoué.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="preferenceLimit">Préférence limit.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckFarrowingDate(DateTime? farrowingDate, int? parity, DateTime? entryDate, DateTime? birthDate, DateTime? coveringDate, PreferenceLimit preferenceLimit, DateTime today)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var results = new BusinessResult();
            if (farrowingDate != null && entryDate != null)
            {
                // Entry order is checked first. The calculated-covering check then runs only if it
                // passed, while the age and interval checks always run.
                results.Merge(CheckFarrowingDateUpperThanEntryDate(entryDate.Value, farrowingDate.Value));
            }

            if (results.IsSuccess)
            {
                results.Merge(CheckCalculatedCoveringDateFromFarrowingDate(birthDate, coveringDate, farrowingDate, preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(), preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(), preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(int.MaxValue), today));
            }

            if (birthDate != null && farrowingDate != null)
            {
                results.Merge(SowRule.CheckAgeAtEvent(birthDate.Value, parity, farrowingDate.Value, BreedingEventKind.Farrowing, preferenceLimit));
            }

            if (coveringDate != null && farrowingDate != null)
            {
                results.Merge(CheckIntervalCoveringFarrowing(coveringDate.Value, farrowingDate.Value, preferenceLimit));
            }

            return results;
        }

        private static BusinessResult CheckCalculatedCoveringDateFromFarrowingDate(DateTime? birthDate, DateTime? coveringDate, DateTime? farrowingDate, int giltFirstCoveringAgeMin, int coveringFarrowingIntervalMin, int coveringFarrowingIntervalMax, DateTime today)
        {
            var results = new BusinessResult();
            if (coveringDate == null && farrowingDate != null)
            {
                // With no covering date, the covering is estimated as farrowing minus the maximum
                // gestation. That estimate, the earliest possible, must not be after today.
                if (coveringFarrowingIntervalMax != int.MaxValue && DateHelper.IsGreaterThan(farrowingDate.Value.AddDays(-coveringFarrowingIntervalMax), today))
                {
                    results.AddError(BusinessErrorKindsCore.FarrowingDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.CalculatedCoveringDateLowerThanToday");
                }
                else
                {
                    if (birthDate != null)
                    {
                        // The latest possible covering is farrowing minus the minimum gestation,
                        // and it must be no earlier than birth plus the minimum first covering
                        // age.
                        if (DateHelper.IsLessThan(farrowingDate.Value.AddDays(-coveringFarrowingIntervalMin), birthDate.Value.AddDays(giltFirstCoveringAgeMin)))
                        {
                            results.AddError(BusinessErrorKindsCore.FarrowingDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.CalculatedCoveringDateUpperThanCoveringAgeMin", birthDate.Value.AddDays(giltFirstCoveringAgeMin));
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence des informations requise pour la mise bas.
        /// </summary>
        /// <param name="animalCareerInit">Carrière à saisir.</param>
        /// <param name="preferenceLimit">Préférence de limit.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle pour la saisie de la mise bas.</returns>
        public static BusinessResult CheckFarrowingDateGeneralValidation(AnimalCareerInit animalCareerInit, PreferenceLimit preferenceLimit, DateTime today)
        {
            if (animalCareerInit == null)
            {
                throw new ArgumentNullException("animalCareerInit");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var results = new BusinessResult();

            // A farrowing dated after today gets none of these checks.
            if (animalCareerInit.FarrowingDate != null && DateHelper.IsLessThanOrEqualTo(animalCareerInit.FarrowingDate.Value, today))
            {
                if (results.IsSuccess)
                {
                    // Each check runs only if the previous ones passed, so at most one of these
                    // errors is reported.
                    results.Merge(CheckFarrowingDateUpperThanEntryDate(animalCareerInit.EntryDate, animalCareerInit.FarrowingDate.Value));
                }

                if (results.IsSuccess)
                {
                    results.Merge(CheckFarrowingAgeLowerThanFirstFarrowingAge(animalCareerInit.BirthDate, animalCareerInit.FarrowingDate.Value, preferenceLimit.FirstFarrowingAgeMin.GetValueOrDefault()));
                }

                if (results.IsSuccess)
                {
                    if (animalCareerInit.CoveringDate != null)
                    {
                        results.Merge(CheckIntervalCoveringFarrowing(animalCareerInit.CoveringDate.Value, animalCareerInit.FarrowingDate.Value, preferenceLimit));
                    }
                }
            }

            return results;
        }

        private static BusinessResult CheckFarrowingAgeLowerThanFirstFarrowingAge(DateTime? birthDate, DateTime farrowingDate, int firstFarrowingAgeMin)
        {
            var results = new BusinessResult();
            if (birthDate == null)
            {
                return results;
            }

            // TimeSpan.Days counts whole days. Example: with a minimum of 330 and farrowing 329
            // days after birth, the error gives birth + 330 as the earliest date.
            if (farrowingDate.Subtract(birthDate.Value).Days < firstFarrowingAgeMin)
            {
                results.AddError(BusinessErrorKindsCore.FarrowingDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.FarrowingAgeLowerThanFirstFarrowingAge", firstFarrowingAgeMin, birthDate.Value.AddDays(firstFarrowingAgeMin));
            }

            return results;
        }

        private static BusinessResult CheckFarrowingDateUpperThanEntryDate(DateTime? entryDate, DateTime farrowingDate)
        {
            var results = new BusinessResult();
            if (entryDate == null)
            {
                return results;
            }

            if (DateHelper.IsLessThan(farrowingDate, entryDate))
            {
                results.AddError(BusinessErrorKindsCore.FarrowingDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.FarrowingDateUpperThanEntryDate");
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence de l'intervalle saillie mise bas.
        /// </summary>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="farrowingDate">Date de mise bas.</param>
        /// <param name="preferenceLimit">Préférence de limit.</param>
        /// <returns>BusinessResult avec information sur le contrôle pour la saisie de la carrière.</returns>
        public static BusinessResult CheckIntervalCoveringFarrowing(DateTime coveringDate, DateTime farrowingDate, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var results = new BusinessResult();
            // This counts whole days. Each bound is checked only when that preference is set, and
            // both errors can be raised together.
            int nbDays = farrowingDate.Subtract(coveringDate).Days;
            if (preferenceLimit.CoveringFarrowingIntervalMin.HasValue)
            {
                if (nbDays < preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault())
                {
                    results.AddError(BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMin, "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMin", preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault());
                }
            }

            if (preferenceLimit.CoveringFarrowingIntervalMax.HasValue)
            {
                if (nbDays > preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault())
                {
                    results.AddError(BusinessErrorKindsCore.Farrowing.IntervalCoveringFarrowingMax, "Core.Breeding.Inputs.Farrowings.Errors.IntervalCoveringFarrowingMax", preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault());
                }
            }

            return results;
        }

        /// <summary>
        /// Vérification de la cohérence des nombres de naissances.
        /// </summary>
        /// <param name="animalCareerInit">animalCareerInit.</param>
        /// <param name="preferenceLimit">Préférences limit.</param>
        /// <param name="defaultValue">Paramétrage des valeurs par défaut.</param>
        /// <param name="lGlobalValidation">Vérification des controles globaux.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        private static BusinessResult CheckFarrowingNumbers(AnimalCareerInit animalCareerInit, PreferenceLimit preferenceLimit, DefaultValueAnimalCareerInit defaultValue, bool lGlobalValidation, DateTime today)
        {
            if (animalCareerInit == null)
            {
                throw new ArgumentNullException("animalCareerInit");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            var results = new BusinessResult();

            bool isErrorTotalNumberBorn = false;
            if (lGlobalValidation)
            {
                if (animalCareerInit.CoveringDate.HasValue && DateHelper.IsLessThanOrEqualTo(animalCareerInit.CoveringDate, today))
                {
                    if (animalCareerInit.FarrowingDate.HasValue && DateHelper.IsLessThanOrEqualTo(animalCareerInit.FarrowingDate, today))
                    {
                        // A farrowing that has already happened must have at least one piglet born
                        // alive or stillborn. Null counts count as 0.
                        if ((animalCareerInit.LivebornNumber.GetValueOrDefault() + animalCareerInit.StillbornNumber.GetValueOrDefault()) == 0)
                        {
                            isErrorTotalNumberBorn = true;
                            results.AddError(BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.TotalBornedNotNull");
                        }
                    }
                }

                // The maximum-total check is skipped when the zero-total error was already raised,
                // so only one total error is reported.
                if (!isErrorTotalNumberBorn)
                {
                    // Live born plus stillborn is compared against the total-born-and-mummified
                    // maximum. A missing limit means no maximum.
                    if ((animalCareerInit.LivebornNumber.GetValueOrDefault() + animalCareerInit.StillbornNumber.GetValueOrDefault()) > preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue))
                    {
                        isErrorTotalNumberBorn = true;
                        results.AddError(BusinessErrorKindsCore.Farrowing.LivebornNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.TotalBornedPigletsLowerThanMaxValue", preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault(int.MaxValue));
                    }
                }
            }

            if (animalCareerInit.DeadNumber.HasValue)
            {
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.DeadNumber, CheckDeadNumber(animalCareerInit.DeadNumber.Value, preferenceLimit)));
            }

            if (animalCareerInit.AdoptedNumber.HasValue)
            {
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.AdoptedNumber, BreedingFarrowingRule.CheckAdoptedNumber(animalCareerInit.AdoptedNumber.Value, preferenceLimit)));
            }

            if (animalCareerInit.RemovedNumber.HasValue)
            {
                results.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => animalCareerInit.RemovedNumber, BreedingFarrowingRule.CheckRemovedNumber(animalCareerInit.RemovedNumber.Value, preferenceLimit)));
            }

            return results;
        }

        /// <summary>
        /// Vérification de la cohérence du nombre d'adaptés.
        /// </summary>
        /// <param name="adoptedNumber">Nombre de porcelets adaptés.</param>
        /// <param name="adoptedOrRemovedNumberMax">Nombre maximal d'adaptés ou de ratés.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckAdoptedNumber(int? adoptedNumber, int adoptedOrRemovedNumberMax)
        {
            var results = new BusinessResult();
            if (adoptedNumber.GetValueOrDefault() > adoptedOrRemovedNumberMax)
            {
                // The message argument is one more than the maximum, so it shows the first count
                // that is refused.
                results.AddError(BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.AdoptedNumberLowerThanMaxValue", adoptedOrRemovedNumberMax + 1);
            }

            return results;
        }

        /// <summary>
        /// Vérification de la cohérence des morts nées.
        /// </summary>
        /// <param name="deadNumber">Nombre de mort nés.</param>
        /// <param name="preferenceLimit">Préférence Limite.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckDeadNumber(int deadNumber, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var results = new BusinessResult();
            if (preferenceLimit.TotalBornAndMummifiedNumberMax.HasValue)
            {
                // The dead count is compared against the total-born maximum, not against any
                // dead-specific limit. With no such limit, nothing is checked.
                if (deadNumber > preferenceLimit.TotalBornAndMummifiedNumberMax.Value)
                {
                    results.AddError(BusinessErrorKindsCore.Farrowing.DeadNumberTotalBornAndMummifiedMax, "Core.Breeding.Inputs.Farrowings.Errors.DeadNumberTotalBornAndMummifiedMax", preferenceLimit.TotalBornAndMummifiedNumberMax.Value);
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence du nombre sevré par
        /// </summary>
        /// <param name="weanedByNumber">Nombre de sevrés par.</param>
        /// <param name="preferenceLimit">Préférence de limite.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckWeanedByNumber(int? weanedByNumber, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var results = new BusinessResult();
            if (weanedByNumber.HasValue)
            {
                if (preferenceLimit.WeanedByMaxNumber.HasValue)
                {
                    // With no WeanedByMaxNumber limit set, any count passes.
                    if (weanedByNumber > preferenceLimit.WeanedByMaxNumber.Value)
                    {
                        results.AddError(BusinessErrorKindsCore.Weaning.WeanedByNumberMax, "Core.Breeding.Inputs.Weanings.Errors.WeanedByNumberMax", preferenceLimit.WeanedByMaxNumber.Value);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence entre la date de la saisie du sevrage avec les autres événéments.
        /// </summary>
        /// <param name="animalCareerInit">Carrière à sauvegarder.</param>
        /// <param name="weaningPigletsAgeMax">Age des porcelets sevrés maximal.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle pour la saisie de la carrière.</returns>
        public static BusinessResult CheckWeaningDateGeneralValidation(AnimalCareerInit animalCareerInit, int weaningPigletsAgeMax, DateTime today)
        {
            if (animalCareerInit == null)
            {
                throw new ArgumentNullException("animalCareerInit");
            }

            var results = new BusinessResult();
            results.Merge(CheckWeaningdDateUpperThanOthersEvents(animalCareerInit.EntryDate, animalCareerInit.CoveringDate, animalCareerInit.FarrowingDate, animalCareerInit.WeaningDate));

            if (animalCareerInit.WeaningDate != null)
            {
                if (DateHelper.IsLessThanOrEqualTo(animalCareerInit.WeaningDate.Value, today))
                {
                    if (animalCareerInit.FarrowingDate != null)
                    {
                        if (animalCareerInit.WeaningDate.Value.Subtract(animalCareerInit.FarrowingDate.Value).Days > weaningPigletsAgeMax)
                        {
                            // Weaning on the farrowing day is left out of the maximum-age check.
                            // The same-day case gets its own error below, but only when piglets
                            // were weaned.
                            if (!DateHelper.IsEqualTo(animalCareerInit.WeaningDate.Value, animalCareerInit.FarrowingDate.Value))
                            {
                                // The message arguments are the actual interval, the lowest
                                // allowed age of 1 day, and the maximum.
                                results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.BadIntervalWeaningDateFarrowingDate", animalCareerInit.WeaningDate.Value.Subtract(animalCareerInit.FarrowingDate.Value).Days, 1, weaningPigletsAgeMax);
                            }
                        }

                        // The weaned-on-farrowing-day check runs only if no earlier error was
                        // raised, so at most one date error is reported for weaning.
                        if (results.IsSuccess)
                        {
                            if (animalCareerInit.WeanedNumber != null)
                            {
                                if (animalCareerInit.WeanedNumber.Value > 0)
                                {
                                    if (DateHelper.IsEqualTo(animalCareerInit.FarrowingDate.Value, animalCareerInit.WeaningDate.Value))
                                    {
                                        results.AddError(BusinessErrorKindsCore.Weaning.WeaningPigletsAgeMin, "Core.Breeding.Inputs.Weanings.Errors.WeaningPigletsAgeMin");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la date de sevrage.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="farrowingDate">Date de mise bas.</param>
        /// <param name="weaningDate">Date de sevrage.</param>
        /// <param name="giltFirstCoveringAgeMin">Age minimal de première saillie.</param>
        /// <param name="coveringFarrowingIntervalMin">Intervalle saillie/mise bas minimal en jour.</param>
        /// <param name="coveringFarrowingIntervalMax">Intervalle saillie/mise bas maximal en jour.</param>
        /// <param name="coveringFarrowingIntervalMoy">Intervalle moyen truie Saillie-Mise bas.</param>
        /// <param name="weaningPigletsAgeMax">Age des porcelets sevrés maximal.</param>
        /// <param name="averageAgeInTheWeaning">Age moyen en sevrage en jour.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckWeaningDate(DateTime birthDate, DateTime entryDate, DateTime? coveringDate, DateTime? farrowingDate, DateTime? weaningDate, int giltFirstCoveringAgeMin, int coveringFarrowingIntervalMin, int coveringFarrowingIntervalMax, int coveringFarrowingIntervalMoy, int weaningPigletsAgeMax, int averageAgeInTheWeaning, DateTime? today)
        {
            var results = new BusinessResult();
            if (weaningDate == null)
            {
                return results;
            }

            if (results.IsSuccess)
            {
                if (coveringDate == null && farrowingDate == null)
                {
                    // today.Value throws when today is null. It is only read on this branch, where
                    // neither covering nor farrowing is given.
                    results.Merge(CheckCalculatedCoveringDateFromWeaningDate(weaningDate.Value, weaningPigletsAgeMax, coveringFarrowingIntervalMax, today.Value));

                    if (results.IsSuccess)
                    {
                        results.Merge(CheckCalculatedFarrowingDateFromWeaningDateUpperThanEntryDate(entryDate, weaningDate.Value));
                    }

                    if (results.IsSuccess)
                    {
                        results.Merge(CheckCalculatedFarrowingDateFromWeaningDate(birthDate, weaningDate.Value, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin));
                    }

                    if (results.IsSuccess)
                    {
                        results.Merge(CheckCalculatedMaxCoveringDateFromWeaningDate(birthDate, weaningDate.Value, giltFirstCoveringAgeMin, coveringFarrowingIntervalMoy, averageAgeInTheWeaning, today.Value));
                    }
                }
                else
                {
                    // Reached only when covering is set, because the case with neither date is
                    // handled above. A given farrowing date gets no further check here.
                    if (farrowingDate == null)
                    {
                        results.Merge(CheckWeaningDateCoveringDateIntervalMin(coveringDate.Value, weaningDate.Value, coveringFarrowingIntervalMin));
                        if (results.IsSuccess)
                        {
                            results.Merge(CheckWeaningDateCoveringDateIntervalMax(coveringDate.Value, weaningDate.Value, coveringFarrowingIntervalMax, weaningPigletsAgeMax));
                        }

                        if (results.IsSuccess)
                        {
                            // The calculated date itself is not copied anywhere. Only its errors
                            // are merged into the result.
                            BusinessResult<DateTime?> getFarrowingDateResults = GetFarrowingDate(entryDate, coveringDate.Value, weaningDate.Value, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingIntervalMoy, weaningPigletsAgeMax, averageAgeInTheWeaning);
                            results.Merge(getFarrowingDateResults);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Calcule la date de mise bas à partir de la date de sevrage, de la date de saillie et de l'intervalle saillie/mise bas moyen.
        /// </summary>
        /// <param name="entryDate">Date d'entrée de la truie.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="weaningDate">Date de sevrage.</param>
        /// <param name="coveringFarrowingIntervalMoy">Intervalle moyen truie Saillie-Mise bas.</param>
        /// <returns>Date de mise bas calculée.</returns>
        public static DateTime GetFarrowingDateFromWeaningDate(DateTime entryDate, DateTime? coveringDate, DateTime weaningDate, int coveringFarrowingIntervalMoy)
        {
            DateTime? dateMiseBasTemp = null;
            if (coveringDate.HasValue)
            {
                dateMiseBasTemp = coveringDate.Value.AddDays(coveringFarrowingIntervalMoy);
            }

            // A farrowing derived from weaning is at latest one day before weaning. If covering
            // plus the average interval falls later than that, the day before weaning is used
            // instead.
            DateTime weaningDateMinus1day = weaningDate.AddDays(-1);
            var calculatedFarrowingDate = weaningDateMinus1day;
            if (dateMiseBasTemp.HasValue)
            {
                calculatedFarrowingDate = System.DateTime.Compare(dateMiseBasTemp.Value, weaningDateMinus1day) > 0 ? weaningDateMinus1day : dateMiseBasTemp.Value;
            }

            // A result on or before entry is replaced by the entry date itself.
            if (System.DateTime.Compare(calculatedFarrowingDate, entryDate) <= 0)
            {
                return entryDate;
            }

            return calculatedFarrowingDate;
        }

        /// <summary>
        /// Calcule la date de mise bas à partir de la date de sevrage, des intervalles saillie/mise bas (min, max et moyen) et de l'age des porcelets est le suivante.
        /// </summary>
        /// <param name="entryDate">Date d'entrée de la truie.</param>
        /// <param name="coveringDate">Date de la saillie.</param>
        /// <param name="weaningDate">Date de sevrage.</param>
        /// <param name="coveringFarrowingIntervalMin">Intervalle saillie/mise bas minimal en jour.</param>
        /// <param name="coveringFarrowingIntervalMax">Intervalle saillie/mise bas maximal en jour.</param>
        /// <param name="coveringFarrowingIntervalMoy">Intervalle moyen truie Saillie-Mise bas.</param>
        /// <param name="weaningPigletsAgeMax">Age des porcelets sevrés maximal.</param>
        /// <param name="averageAgeInTheWeaning">Age moyen en sevrage en jour.</param>
        /// <returns>Date de mise bas calculée.</returns>
        public static BusinessResult<DateTime?> GetFarrowingDate(DateTime entryDate, DateTime coveringDate, DateTime weaningDate, int coveringFarrowingIntervalMin, int coveringFarrowingIntervalMax, int coveringFarrowingIntervalMoy, int weaningPigletsAgeMax, int averageAgeInTheWeaning)
        {
            // The candidates are tried in a fixed order and the first acceptable one is returned.
            // The first three are covering plus the average, minimum and maximum intervals; each
            // is accepted when weaning falls 1 to weaningPigletsAgeMax days after it. The next
            // three are weaning minus the average age, weaning minus one day, and weaning minus
            // the maximum age; each is accepted when it falls inside the min..max covering
            // interval. Every candidate is first raised to the entry date. If none fits, the error
            // is added and Value is null.
            BusinessResult<DateTime?> results = new BusinessResult<DateTime?>();
            DateTime? dateTemp = null;
            // An unset maximum comes as int.MaxValue. No span tried below is longer than the days
            // between these three dates, so the maxima are capped there to keep AddDays in range.
            int longestSpan = Math.Abs(weaningDate.Subtract(coveringDate).Days) + Math.Abs(weaningDate.Subtract(entryDate).Days) + 1;
            coveringFarrowingIntervalMax = Math.Min(coveringFarrowingIntervalMax, longestSpan);
            weaningPigletsAgeMax = Math.Min(weaningPigletsAgeMax, longestSpan);
            DateTime dateMiseBasTemp = coveringDate.AddDays(coveringFarrowingIntervalMoy);
            // A calculated farrowing date is never earlier than entry, because the sow's events
            // before entry are not on this farm. Example: covering on day 0 plus 115, with entry
            // on day 120, gives day 120.
            dateMiseBasTemp = System.DateTime.Compare(dateMiseBasTemp, entryDate) > 0 ? dateMiseBasTemp : entryDate;
            // TimeSpan.Days counts whole days, so weaning on the farrowing day itself gives 0 and
            // is rejected.
            if (weaningDate.Subtract(dateMiseBasTemp).Days >= 1)
            {
                if (weaningDate.Subtract(dateMiseBasTemp).Days <= weaningPigletsAgeMax)
                {
                    results.Value = dateMiseBasTemp;
                    return results;
                }
            }

            dateMiseBasTemp = coveringDate.AddDays(coveringFarrowingIntervalMin);
            dateMiseBasTemp = System.DateTime.Compare(dateMiseBasTemp, entryDate) > 0 ? dateMiseBasTemp : entryDate;
            if (weaningDate.Subtract(dateMiseBasTemp).Days >= 1)
            {
                if (weaningDate.Subtract(dateMiseBasTemp).Days <= weaningPigletsAgeMax)
                {
                    results.Value = dateMiseBasTemp;
                    return results;
                }
            }

            dateMiseBasTemp = coveringDate.AddDays(coveringFarrowingIntervalMax);
            dateMiseBasTemp = System.DateTime.Compare(dateMiseBasTemp, entryDate) > 0 ? dateMiseBasTemp : entryDate;
            if (weaningDate.Subtract(dateMiseBasTemp).Days >= 1)
            {
                if (weaningDate.Subtract(dateMiseBasTemp).Days <= weaningPigletsAgeMax)
                {
                    results.Value = dateMiseBasTemp;
                    return results;
                }
            }

            dateMiseBasTemp = weaningDate.AddDays(-averageAgeInTheWeaning);
            dateMiseBasTemp = System.DateTime.Compare(dateMiseBasTemp, entryDate) > 0 ? dateMiseBasTemp : entryDate;
            if (dateMiseBasTemp.Subtract(coveringDate).Days >= coveringFarrowingIntervalMin)
            {
                if (dateMiseBasTemp.Subtract(coveringDate).Days <= coveringFarrowingIntervalMax)
                {
                    results.Value = dateMiseBasTemp;
                    return results;
                }
            }

            dateMiseBasTemp = weaningDate.AddDays(-1);
            dateMiseBasTemp = System.DateTime.Compare(dateMiseBasTemp, entryDate) > 0 ? dateMiseBasTemp : entryDate;
            if (dateMiseBasTemp.Subtract(coveringDate).Days >= coveringFarrowingIntervalMin)
            {
                if (dateMiseBasTemp.Subtract(coveringDate).Days <= coveringFarrowingIntervalMax)
                {
                    results.Value = dateMiseBasTemp;
                    return results;
                }
            }

            dateMiseBasTemp = weaningDate.AddDays(-weaningPigletsAgeMax);
            dateMiseBasTemp = System.DateTime.Compare(dateMiseBasTemp, entryDate) > 0 ? dateMiseBasTemp : entryDate;
            if (dateMiseBasTemp.Subtract(coveringDate).Days >= coveringFarrowingIntervalMin)
            {
                if (dateMiseBasTemp.Subtract(coveringDate).Days <= coveringFarrowingIntervalMax)
                {
                    results.Value = dateMiseBasTemp;
                    return results;
                }
            }

            results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.FarrowingDateImpossibleCalculation");
            results.Value = dateTemp;
            return results;
        }

        private static BusinessResult CheckWeaningDateCoveringDateIntervalMax(DateTime coveringDate, DateTime weaningDate, int coveringFarrowingIntervalMax, int weaningPigletsAgeMax)
        {
            var results = new BusinessResult();
            // The latest possible weaning is the maximum gestation plus the maximum weaning age
            // after covering. Example: 120 + 35 gives 155 days.
            if (weaningDate.Subtract(coveringDate).Days > (coveringFarrowingIntervalMax + weaningPigletsAgeMax))
            {
                results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.WeaningDateCoveringDateIntervalMax", weaningDate.Subtract(coveringDate).Days, (coveringFarrowingIntervalMax + weaningPigletsAgeMax));
            }

            return results;
        }

        private static BusinessResult CheckCalculatedMaxCoveringDateFromWeaningDate(DateTime birthDate, DateTime weaningDate, int giltFirstCoveringAgeMin, int coveringFarrowingIntervalMoy, int averageAgeInTheWeaning, DateTime today)
        {
            var results = new BusinessResult();
            // Despite its name, this is an estimated covering date: weaning minus the average
            // weaning age minus the average gestation. It is raised to birth plus the minimum
            // first covering age before being compared with today.
            DateTime calculatedFarrowingDate = weaningDate.AddDays(-(averageAgeInTheWeaning + coveringFarrowingIntervalMoy));
            DateTime calculatedFarrowingDateCompareTobirthDate = birthDate.AddDays(giltFirstCoveringAgeMin);
            var compareDateResult = DateTime.Compare(calculatedFarrowingDate, calculatedFarrowingDateCompareTobirthDate);

            DateTime? calculatedFarrowingDateCompareTobirthDateOrCalculatedFarrowingDate = compareDateResult > 0 ? calculatedFarrowingDate : calculatedFarrowingDateCompareTobirthDate;
            if (DateHelper.IsGreaterThan(calculatedFarrowingDateCompareTobirthDateOrCalculatedFarrowingDate, today))
            {
                results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.CalculatedCoveringDateLowerThanToday");
            }

            return results;
        }

        private static BusinessResult CheckWeaningdDateUpperThanOthersEvents(DateTime? entryDate, DateTime? coveringDate, DateTime? farrowingDate, DateTime? weaningDate)
        {
            var results = new BusinessResult();
            if (weaningDate != null)
            {
                // This compares against the latest of entry, covering and farrowing, so weaning
                // must not precede any of them.
                if (DateHelper.IsLessThan(weaningDate.Value, DateMax(new DateTime?[] { entryDate, coveringDate, farrowingDate })))
                {
                    results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.WeaningDateUpperThanOthersEvents");
                }
            }

            return results;
        }

        private static BusinessResult CheckCalculatedCoveringDateFromWeaningDate(DateTime weaningDate, int weaningPigletsAgeMax, int coveringFarrowingIntervalMax, DateTime today)
        {
            var results = new BusinessResult();
            // The earliest covering consistent with this weaning is weaning minus the maximum
            // weaning age and maximum gestation. If even that is after today, the weaning cannot
            // be accepted.
            if (DateHelper.IsGreaterThan(weaningDate.AddDays(-(weaningPigletsAgeMax + coveringFarrowingIntervalMax)), today))
            {
                results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.CalculatedCoveringDateLowerThanToday");
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence du nombre de porcelets nés et du nombre d'adaptés, ratés et sevrés à la mise bas.
        /// </summary>
        /// <param name="farrowingDate">Date de mise bas.</param>
        /// <param name="weaningDate">Date de sevrage.</param>
        /// <param name="isInputAdoptedRemovedInTheFarrowingNumber">Option de saisie des adaptés et ratés.</param>
        /// <param name="liveBornNumber">Nombre de porcelets nés vivants.</param>
        /// <param name="adoptedNumber">Nombre de porcelets adaptés.</param>
        /// <param name="removedNumber">Nombre de porcelets ratés.</param>
        /// <param name="weanedNumber">Nombre de porcelets sevrés.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckLivebornAdoptedRemovedWeanedNumber(DateTime? farrowingDate, DateTime? weaningDate, bool isInputAdoptedRemovedInTheFarrowingNumber, int? liveBornNumber, int? adoptedNumber, int? removedNumber, int? weanedNumber)
        {
            var results = new BusinessResult();
            if (isInputAdoptedRemovedInTheFarrowingNumber && farrowingDate != null && weaningDate != null)
            {
                // Example: 10 born alive + 2 adopted - 1 removed - 12 weaned = -1, which is
                // reported with -1 as the message argument. Null counts count as 0.
                if (liveBornNumber.GetValueOrDefault() + adoptedNumber.GetValueOrDefault() - removedNumber.GetValueOrDefault() - weanedNumber.GetValueOrDefault() < 0)
                {
                    results.AddError(BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.TotalLivebornAdoptedRemovedWeanedNumbersNegatif", liveBornNumber.GetValueOrDefault() + adoptedNumber.GetValueOrDefault() - removedNumber.GetValueOrDefault() - weanedNumber.GetValueOrDefault());
                }
            }

            return results;
        }

        private static BusinessResult CheckCalculatedFarrowingDateFromWeaningDateUpperThanEntryDate(DateTime entryDate, DateTime weaningDate)
        {
            var results = new BusinessResult();
            // The farrowing derived from weaning alone is the day before weaning, and it must not
            // fall before entry.
            if (DateHelper.IsLessThan(weaningDate.AddDays(-1), entryDate))
            {
                results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.CalculatedFarrowingDateUpperThanEntryDate", weaningDate.AddDays(-1));
            }

            return results;
        }

        private static BusinessResult CheckCalculatedFarrowingDateFromWeaningDate(DateTime birthDate, DateTime weaningDate, int giltFirstCoveringAgeMin, int coveringFarrowingIntervalMin)
        {
            var results = new BusinessResult();
            // The derived farrowing, the day before weaning, must be no earlier than birth plus
            // the minimum first covering age plus the minimum gestation.
            if (DateHelper.IsLessThan(weaningDate.AddDays(-1), birthDate.AddDays(giltFirstCoveringAgeMin + coveringFarrowingIntervalMin)))
            {
                string errorMessage = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.CareerInit.Errors.CalculatedFarrowingDateFromWeaningDateUpperThanAgeMin", weaningDate.AddDays(-1), birthDate.AddDays(giltFirstCoveringAgeMin + coveringFarrowingIntervalMin));
                errorMessage += " " + ApplicationResources.Instance.GetString("Core.Breeding.Inputs.CareerInit.Errors.FirstCoveringAgeMin", giltFirstCoveringAgeMin);
                results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, errorMessage);
            }

            return results;
        }

        private static BusinessResult CheckWeaningDateCoveringDateIntervalMin(DateTime coveringDate, DateTime weaningDate, int coveringFarrowingIntervalMin)
        {
            var results = new BusinessResult();
            // Weaning must be at least one day after the earliest possible farrowing, which is
            // covering plus the minimum interval, hence the + 1. Example: a minimum of 110
            // requires 111 days.
            if (weaningDate.Subtract(coveringDate).Days < (coveringFarrowingIntervalMin + 1))
            {
                results.AddError(BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.WeaningDateCoveringDateIntervalMin", weaningDate.Subtract(coveringDate).Days, coveringFarrowingIntervalMin + 1);
            }

            return results;
        }

        /// <summary>
        /// Vérifier que la date d'entrée est inférieure à la date du jour.
        /// </summary>
        /// <param name="entryDate">Date d'entrée de la truie.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckEntryDateLowerThanToday(DateTime? entryDate, DateTime today)
        {
            var results = new BusinessResult();
            if (entryDate != null)
            {
                if (DateHelper.IsGreaterThan(entryDate, today))
                {
                    results.AddError(BusinessErrorKindsCore.EntryDateInvalid, "Core.Breeding.Inputs.CareerInit.Errors.EntryDateLowerThanToday");
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifier le nombre d'adaptés calculé est coherent avec la fiche carrière.
        /// </summary>
        /// <param name="farrowingDate">Date de mise bas.</param>
        /// <param name="weaningDate">Date de sevrage.</param>
        /// <param name="isInputDeadInTheWeaningNumber">Option de saisie des morts au sevrage.</param>
        /// <param name="liveBornNumber">Nombre de porcelets nés vivants.</param>
        /// <param name="deadNumber">Nombre de porcelets morts.</param>
        /// <param name="weanedNumber">Nombre de porcelets sevrés.</param>
        /// <param name="adoptedOrRemovedNumberMax">Nombre maximal d'adaptés ou de ratés.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckCalculatedAdoptedNumber(DateTime? farrowingDate, DateTime? weaningDate, bool isInputDeadInTheWeaningNumber, int? liveBornNumber, int? deadNumber, int? weanedNumber, int adoptedOrRemovedNumberMax)
        {
            var results = new BusinessResult();
            if (isInputDeadInTheWeaningNumber && farrowingDate != null && weaningDate != null)
            {
                // The implied adoption count is weaned plus dead minus born alive. Example: 12 + 2
                // - 11 = 3 is compared with the limit. A negative result never raises an error.
                if ((weanedNumber.GetValueOrDefault() + deadNumber.GetValueOrDefault()) - liveBornNumber.GetValueOrDefault() > adoptedOrRemovedNumberMax)
                {
                    results.AddError(BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.AdoptedNumberCalculatedLowerThanMaxValue", adoptedOrRemovedNumberMax);
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence du nombre de porcelets nés et du nombre d'adaptés et ratés à la mise bas.
        /// </summary>
        /// <param name="liveBornNumber">Nombre de porcelet nés vivants.</param>
        /// <param name="adoptedNumber">Nombre de porcelets adaptés.</param>
        /// <param name="removedNumber">Nombre de porcelets ratés.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckLivebornAdoptedRemovedNumbers(int? liveBornNumber, int? adoptedNumber, int? removedNumber)
        {
            var results = new BusinessResult();
            // This runs whatever the input mode is, with nulls counted as 0. Example: 0 born alive
            // and 3 removed gives -3.
            if (liveBornNumber.GetValueOrDefault() + adoptedNumber.GetValueOrDefault() - removedNumber.GetValueOrDefault() < 0)
            {
                results.AddError(BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.PigletsNumberNegatif", liveBornNumber.GetValueOrDefault() + adoptedNumber.GetValueOrDefault() - removedNumber.GetValueOrDefault());
            }

            return results;
        }

        /// <summary>
        /// Vérifier le numéro d'identification.
        /// </summary>
        /// <param name="registerNo">Numéro de la truie.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckRegisterNo(string registerNo)
        {
            var results = new BusinessResult();
            if (!string.IsNullOrEmpty(registerNo))
            {
                results.Merge(BreederRule.CheckRegisterNo(registerNo));
            }

            return results;
        }

        /// <summary>
        /// Verifier si le numéro d'identification est utilisé pour une truie.
        /// </summary>
        /// <param name="registerNo">Numéro d'identification à vérifier.</param>
        /// <param name="animalCareerInits">Liste des saisies des carrières à analyser.</param>
        /// <returns>Booléen.</returns>
        public static bool IsUsedRegisterNo(string registerNo, List<AnimalCareerInit> animalCareerInits)
        {
            AnimalCareerInit animalCareerInit = null;
            if (!registerNo.IsNullOrEmpty())
            {
                // This finds an exact, case-sensitive match in the list. Null or empty numbers are
                // never reported as used.
                animalCareerInit = animalCareerInits.Where(item => item.RegisterNo == registerNo).FirstOrDefault();
            }

            return animalCareerInit != null;
        }

        /// <summary>
        /// Verifier si le numéro d'identification est utilisé pour une truie.
        /// </summary>
        /// <param name="additionalNo">Numéro d'identification à vérifier.</param>
        /// <param name="animalCareerInits">Liste des saisies des carrières à analyser.</param>
        /// <param name="preferenceFarm">Preférence de l'exploitation.</param>
        /// <returns>Booléen.</returns>
        public static bool IsUsedAdditionalNo(string additionalNo, List<AnimalCareerInit> animalCareerInits, PreferenceInputFarm preferenceFarm)
        {
            if (preferenceFarm == null)
            {
                throw new ArgumentNullException("preferenceFarm");
            }

            AnimalCareerInit animalCareerInit = null;
            // Additional numbers are only considered when the farm enters them. Otherwise this
            // always returns false.
            if (preferenceFarm.IsInputAdditionalNo && !additionalNo.IsNullOrEmpty())
            {
                animalCareerInit = animalCareerInits.Where(item => item.AdditionalNo == additionalNo).FirstOrDefault();
            }

            return animalCareerInit != null;
        }

        /// <summary>
        /// Vérifier le sexe.
        /// </summary>
        /// <param name="sex">Sexe.</param>
        /// <param name="coveringDate">Saillie.</param>
        /// <param name="farrowingDate">Mise bas.</param>
        /// <param name="weaningDate">Sevrage.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckSex(Sex sex, DateTime? coveringDate, DateTime? farrowingDate, DateTime? weaningDate)
        {
            var results = new BusinessResult();
            // A verrat has no covering, farrowing or weaning, so any of these dates is an error.
            if (sex == Sex.Male)
            {
                if (coveringDate != null || farrowingDate != null || weaningDate != null)
                {
                    results.AddError(BusinessErrorKindsCore.SexInvalid, "Core.Breeding.Inputs.CareerInit.Errors.SexInvalid");
                }
            }

            return results;
        }

        /// <summary>
        /// Vérifie la cohérence du nombre de porcelets sevrés à la mise bas.
        /// </summary>
        /// <param name="weanedNumber">Nombre de porcelets sevrés.</param>
        /// <param name="weanedByMaxNumber">Nombre de porcelets sevrés maximum par truie.</param>
        /// <returns>BusinessResult avec information sur le contrôle ou non des valeurs.</returns>
        public static BusinessResult CheckWeanedNumberMaxValue(int? weanedNumber, int weanedByMaxNumber)
        {
            var results = new BusinessResult();
            // A null count is read as 0 and so never exceeds a non-negative maximum.
            if (weanedNumber.GetValueOrDefault() > weanedByMaxNumber)
            {
                results.AddError(BusinessErrorKindsCore.PigletsNumberInvalid, "Core.Breeding.Inputs.CareerInit.Errors.WeanedNumberLowerThanMaxValue", weanedByMaxNumber);
            }

            return results;
        }

        /// <summary>
        /// Calcule la date de saillie à partir de la date de mise bas et de l'intervalle saillie/mise bas moyen.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="farrowingDate">Date de mise bas.</param>
        /// <param name="coveringFarrowingIntervalMoy">Intervalle moyen truie saillie mise bas.</param>
        /// <param name="giltFirstCoveringAgeMin">Age minimal de première saillie.</param>
        /// <returns>Date de saillie calculée.</returns>
        public static DateTime GetCoveringDateFromFarrowingDate(DateTime birthDate, DateTime farrowingDate, int coveringFarrowingIntervalMoy, int giltFirstCoveringAgeMin)
        {
            DateTime dateSailTemp = farrowingDate.AddDays(-coveringFarrowingIntervalMoy);
            DateTime birthDatePlusAgeOfFirstSowCover = birthDate.AddDays(giltFirstCoveringAgeMin);
            var calculatedCoveringDate = dateSailTemp;
            // The estimated covering is never earlier than birth plus the minimum first covering
            // age. On an exact tie, that same date is kept.
            if (DateTime.Compare(dateSailTemp, birthDatePlusAgeOfFirstSowCover) <= 0)
            {
                calculatedCoveringDate = birthDatePlusAgeOfFirstSowCover;
            }

            return calculatedCoveringDate;
        }

        /// <summary>
        /// Calcule la date de saillie à partir de la date de sevrage, de la date d'entrée et de l'intervalle saillie/mise bas moyen.
        /// </summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée de la truie.</param>
        /// <param name="weaningDate">Date de sevrage.</param>
        /// <param name="giltFirstCoveringAgeMin">Age minimal de première saillie.</param>
        /// <param name="coveringFarrowingIntervalMoy">Intervalle moyen truie Saillie-Mise bas.</param>
        /// <param name="averageAgeInTheWeaning">Age moyen en sevrage en jour.</param>
        /// <returns>Date de saillie.</returns>
        public static DateTime GetCoveringDateFromWeaningDate(DateTime birthDate, DateTime entryDate, DateTime weaningDate, int giltFirstCoveringAgeMin, int coveringFarrowingIntervalMoy, int averageAgeInTheWeaning)
        {
            // The farrowing estimate, weaning minus the average weaning age, is first raised to
            // the entry date. The covering is that date minus the average gestation, raised to
            // birth plus the minimum first covering age.
            var date = DateTime.Compare(weaningDate.AddDays(-averageAgeInTheWeaning), entryDate) > 0 ? weaningDate.AddDays(-averageAgeInTheWeaning) : entryDate;
            DateTime calculatedFarrowingDate = date.AddDays(-coveringFarrowingIntervalMoy);

            DateTime calculatedFarrowingDateCompareTobirthDate = birthDate.AddDays(giltFirstCoveringAgeMin);
            var calculatedCoveringDate = calculatedFarrowingDate;
            if (DateTime.Compare(calculatedFarrowingDate, calculatedFarrowingDateCompareTobirthDate) <= 0)
            {
                calculatedCoveringDate = calculatedFarrowingDateCompareTobirthDate;
            }

            return calculatedCoveringDate;
        }

        /// <summary>
        /// Calcule le nombre d'adaptés à la mise bas à partir du nombre de porcelets bnés vivant, du nombre de porcelets sevrés et du nombre de porcelets mort nés.
        /// </summary>
        /// <param name="liveBornNumber">Nombre de porcelets nés vivants.</param>
        /// <param name="weanedNumber">Nombre de porcelets sevrés.</param>
        /// <param name="deadNumber">Nombre de porcelets mort nés.</param>
        /// <returns>Nombre d'adaptés à la mise bas.</returns>
        public static int? GetAdoptedNumber(int? liveBornNumber, int? weanedNumber, int? deadNumber)
        {
            // Only one of GetAdoptedNumber and GetRemovedNumber is non-null. A negative balance
            // means piglets were adopted. Example: 10 born alive, 11 weaned and 1 dead gives -2,
            // so 2 adopted.
            var calculatedAdoptedNumber = liveBornNumber.GetValueOrDefault() - weanedNumber.GetValueOrDefault() - deadNumber.GetValueOrDefault();
            int? adoptedNumber = null;
            if (calculatedAdoptedNumber < 0)
            {
                adoptedNumber = weanedNumber.GetValueOrDefault() + deadNumber.GetValueOrDefault() - liveBornNumber.GetValueOrDefault();
            }

            return adoptedNumber;
        }

        /// <summary>
        /// Calcule le nombre de ratés à la mise bas à partir du nombre de porcelets bnés vivant, du nombre de porcelets sevrés et du nombre de porcelets mort nés.
        /// </summary>
        /// <param name="liveBornNumber">Nombre de porcelets nés vivants.</param>
        /// <param name="weanedNumber">Nombre de porcelets sevrés.</param>
        /// <param name="deadNumber">Nombre de porcelets mort nés.</param>
        /// <returns>Nombre de ratés à la mise bas.</returns>
        public static int? GetRemovedNumber(int? liveBornNumber, int? weanedNumber, int? deadNumber)
        {
            var calculatedRemovedNumber = liveBornNumber.GetValueOrDefault() - weanedNumber.GetValueOrDefault() - deadNumber.GetValueOrDefault();
            int? removedNumber = null;
            // A balance of zero or more is recorded as removed. Example: 12 born alive, 9 weaned
            // and 1 dead gives 2 removed, and zero gives 0 rather than null.
            if (calculatedRemovedNumber >= 0)
            {
                removedNumber = liveBornNumber.GetValueOrDefault() - weanedNumber.GetValueOrDefault() - deadNumber.GetValueOrDefault();
            }

            return removedNumber;
        }

        /// <summary>
        /// Calcule le nombre de morts à la mise bas à partir du nombre de porcelets bnés vivant, du nombre de porcelets sevrés et du nombre de porcelets mort nés.
        /// </summary>
        /// <param name="liveBornNumber">Nombre de porcelets nés vivants.</param>
        /// <param name="adoptedNumber">Nombre d'adaptés.</param>
        /// <param name="removedNumber">Nombre de ratés.</param>
        /// <param name="weanedNumber">Nombre de porcelets sevrés.</param>
        /// <returns>Nombre de morts à la mise bas.</returns>
        public static int? GetDeadNumber(int? liveBornNumber, int? adoptedNumber, int? removedNumber, int? weanedNumber)
        {
            // Null counts are treated as 0. The result can be negative, and no check is made on it
            // here.
            return liveBornNumber.GetValueOrDefault() + adoptedNumber.GetValueOrDefault() - removedNumber.GetValueOrDefault() - weanedNumber.GetValueOrDefault();
        }

        /// <summary>
        /// Retourne la date minimum.
        /// </summary>
        /// <param name="dateTimes">Date.</param>
        /// <returns>Retourne la plus petite date.</returns>
        public static DateTime? DateMin(DateTime?[] dateTimes)
        {
            if (dateTimes == null)
            {
                throw new ArgumentNullException("dateTimes");
            }

            DateTime? dateMin = null;
            // An empty array gives null rather than an exception, unlike DateMax.
            if (dateTimes.Length == 0)
            {
                return dateMin;
            }

            // This sorts the caller's array in place. With the default Nullable comparer, nulls
            // sort first, so the first non-null is the minimum.
            Array.Sort(dateTimes);
            for (int i = 0; i < dateTimes.Length; i++)
            {
                if (dateTimes[i] != null && dateMin == null)
                {
                    dateMin = dateTimes[i];
                    break;
                }
            }

            return dateMin;
        }

        /// <summary>
        /// Retourne la date maximum.
        /// </summary>
        /// <param name="dateTimes">Date.</param>
        /// <returns>Retourne la plus grande date.</returns>
        public static DateTime? DateMax(DateTime?[] dateTimes)
        {
            if (dateTimes == null)
            {
                throw new ArgumentNullException("dateTimes");
            }

            // This sorts the caller's array in place with nulls first, so the last element is the
            // latest date. It is null only when every entry is null. An empty array throws
            // IndexOutOfRangeException.
            Array.Sort(dateTimes);
            return dateTimes[dateTimes.Length - 1];
        }
        #endregion
    }
}
