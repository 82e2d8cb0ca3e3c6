using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars.Imports;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Imports;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Règles liées aux verrats IA.
    /// </summary>
    public static class BoarAIRule
    {
        #region Méthodes publiques

            #region Vérification

        /// <summary>
        /// Effectue les vérifications sur un verrat IA.
        /// </summary>
        /// <param name="boar">Verrat IA.</param>
        /// <param name="preferenceInputFarm">Préférences des saisies d'élevages.</param>
        /// <param name="boarFirstCoveringAgeMin">Age minimum à la première saillie (en jours ou en périodes).</param>
        /// <param name="countries">Tous les pays présents en base.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Résultat d'exécution du processus.</returns>
        /// <exception cref="ArgumentNullException">boar est null</exception>
        /// <exception cref="ArgumentNullException">preferenceInputFarm est null</exception>
        public static BusinessResult CheckBoarAI(BoarAI boar, PreferenceInputFarm preferenceInputFarm, int? boarFirstCoveringAgeMin, List<Country> countries, DateTime today)
        {
            // Both arguments are dereferenced without a null check further down, so they are
            // rejected here. Countries may still be null here because it is only passed on to
            // BreederRule.
            if (boar == null)
                throw new ArgumentNullException("boar");
            if (preferenceInputFarm == null)
                throw new ArgumentNullException("preferenceInputFarm");

            // Vérification des valeurs obligatoires
            BusinessResult result = CheckMandatoryValues(boar);

            // Vérification du no additionnel
            if (!string.IsNullOrEmpty(boar.AdditionalNo) && preferenceInputFarm.IsInputAdditionalNo)
            {
                // The additional number is checked only when it is filled in and the farm
                // preferences ask for it to be entered. An empty number is left to the
                // mandatory-value check, which reports it whatever the preference. Violations
                // returned by BreederRule are attached to the AdditionalNo property so that they
                // show on that field.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => boar.AdditionalNo,
                    BreederRule.CheckAdditionalNo(boar.AdditionalNo, preferenceInputFarm.IdentificationKind,
                        countries, today, preferenceInputFarm.IsInputAdditionalNo, boar.BirthDate)));
            }

            // Vérification des dates d'utilisation
            if (boar.StartProductionDate.HasValue)
            {
                // Without a birth date there is no floor, so the start date is accepted as given.
                // The missing birth date is already reported by the mandatory-value check.
                if (boar.BirthDate.HasValue)
                {
                    // Le premier jour d'utilisation doit être supérieur à la date de naissance 
                    // + l'âge minimum à la première saille
                    DateTime minAge = boar.BirthDate.Value.AddDays(boarFirstCoveringAgeMin.GetValueOrDefault(0));
                    // Start date is checked against birth date plus the minimum first-covering
                    // age, counted in days. When boarFirstCoveringAgeMin is null it counts as 0,
                    // so the start date only has to be no earlier than the birth date. Example:
                    // born on 1 March with a minimum of 240 gives a floor of 240 days later, and a
                    // start date one day before that floor is rejected. The floor date is passed
                    // to the message so it can be shown to the user.
                    if (DateHelper.IsLessThan(boar.StartProductionDate.Value, minAge))
                        result.AddError(() => boar.StartProductionDate, BusinessErrorKindsCore.BoarAI.StartProductionDateInvalid,
                            "Core.Breeding.Boars.Errors.StartProductionDateInvalid", minAge);
                }
            }
            // The two end-date checks are independent and can both add an error on
            // EndProductionDate. The message key tells the user which bound was broken.
            if (boar.EndProductionDate.HasValue)
            {
                // Le dernier jour d'utilisation doit être supérieur à la date de naissance
                if (boar.BirthDate.HasValue)
                {
                    if (DateHelper.IsLessThan(boar.EndProductionDate.Value, boar.BirthDate.Value))
                        result.AddError(() => boar.EndProductionDate, BusinessErrorKindsCore.BoarAI.EndProductionDateInvalid,
                            "Core.Breeding.Boars.Errors.EndProductionDateInvalidWithBirthDate");
                }

                // Le dernier jour d'utilisation doit être supérieur au premier jour d'utilisation
                if (boar.StartProductionDate.HasValue)
                {
                    // The bounds are compared through DateHelper.IsLessThan, so an end date equal
                    // to the start date passes.
                    if (DateHelper.IsLessThan(boar.EndProductionDate.Value, boar.StartProductionDate.Value))
                        result.AddError(() => boar.EndProductionDate, BusinessErrorKindsCore.BoarAI.EndProductionDateInvalid,
                            "Core.Breeding.Boars.Errors.EndProductionDateInvalidWithStartProductionDate");
                }
            }

            return result;
        }

        /// <summary>
        /// Vérification des produits avant tatouage
        /// </summary>
        /// <param name="tattooing">Verrat </param>
        /// <returns>Résultat d'exécution du processus</returns>
        public static BusinessResult CheckTattooing(BoarSearch tattooing)
        {
            // The checks form an else-if chain, so at most one error is reported per animal. The
            // order sets which one wins: sex, then death, then castration. A dead female is
            // reported only as female.
            var result = new BusinessResult();

            // Contrôle du sexe
            if (tattooing.Sex == Sex.Female)
                result.AddError(BusinessErrorKindsCore.BoarAI.TattooAndFemale, "Core.Breeding.Boars.Errors.TattooAndFemale", tattooing.AdditionalNo);

            // Contrôle du flag mort
            else if (tattooing.IsDead)
                result.AddError(BusinessErrorKindsCore.BoarAI.TattooAndDead, "Core.Breeding.Boars.Errors.TattooAndDead", tattooing.AdditionalNo);
            
            // Contrôle flag castration
            else if (tattooing.IsCastrated)
                result.AddError(BusinessErrorKindsCore.BoarAI.TattooAndCastrated, "Core.Breeding.Boars.Errors.TattooAndCastrated", tattooing.AdditionalNo);

            return result;
        }

        /// <summary>
        /// Vérification des valeurs obligatoires.
        /// </summary>
        /// <param name="boar">Verrat IA.</param>
        /// <returns>Résultat d'exécution du processus.</returns>
        private static BusinessResult CheckMandatoryValues(BoarAI boar)
        {
            // Both checks always run, so a record missing both values gets two errors.
            BusinessResult result = new BusinessResult();

            // No additionnel
            if (string.IsNullOrEmpty(boar.AdditionalNo))
                result.AddError(() => boar.AdditionalNo, BusinessErrorKindsCore.BoarAI.AdditionalNoMandatory, "Core.Breeding.Boars.Errors.AdditionalNoMandatory");

            // Date de naissance
            if (!boar.BirthDate.HasValue)
                result.AddError(() => boar.BirthDate, BusinessErrorKindsCore.BoarAI.BirthDateMandatory, "Core.Breeding.Boars.Errors.BirthDateMandatory");

            return result;
        }

        /// <summary>
        /// Effectue les vérifications sur un verrat IA.
        /// </summary>
        /// <param name="boar">Verrat IA.</param>
        /// <returns>Résultat d'exécution du processus.</returns>
        /// <exception cref="ArgumentNullException">boar est null</exception>
        public static BusinessResult CheckImportBoarAI(ImportBoarAIData boar)
        {
            if (boar == null)
                throw new ArgumentNullException("boar");

            // Vérification des valeurs obligatoires
            BusinessResult result = new BusinessResult();
            // The mandatory-value check returns a new result, which is merged into an empty one.
            // Further import checks can be merged into the same result.
            result.Merge(CheckImportBoarAIMandatoryValues(boar));

            return result;
        }

        /// <summary>
        /// Vérifie les valeurs obligatoires d'un verrat IA importé.
        /// </summary>
        /// <param name="boar">Verrat IA importé.</param>
        /// <returns>Résultat d'exécution du processus.</returns>
        /// <exception cref="ArgumentNullException">boar est null</exception>
        private static BusinessResult CheckImportBoarAIMandatoryValues(ImportBoarAIData boar)
        {
            if (boar == null)
                throw new ArgumentNullException("boar");

            BusinessResult result = new BusinessResult();

            // No additionnel
            if (string.IsNullOrWhiteSpace(boar.AdditionalNo))
                result.AddError(() => boar.AdditionalNo, BusinessErrorKindsCore.BoarAI.AdditionalNoMandatory, "Core.Breeding.Boars.Errors.AdditionalNoMandatory");

            // Date de naissance
            if (!boar.BirthDate.HasValue || DateHelper.IsEqualTo(boar.BirthDate, DateTime.MinValue))
                result.AddError(() => boar.BirthDate, BusinessErrorKindsCore.BoarAI.BirthDateMandatory, "Core.Breeding.Boars.Errors.BirthDateMandatory");

            return result;
        }

        #endregion

            #region Convertion

        /// <summary>
        /// Convertit un verrat IA en objet verrat léger.
        /// </summary>
        /// <param name="boarAI">Verrat IA.</param>
        /// <returns>Verrat léger.</returns>
        /// <exception cref="ArgumentNullException">boarAI est null</exception>
        public static BoarLookup ConvertTo(BoarAI boarAI)
        {
            if (boarAI == null)
                throw new ArgumentNullException("boarAI");

            // Only identity and production dates are copied. IsUse, CenterAIThirdId and FarmAIId
            // stay at their defaults, unlike ConvertBoarAILookupToBoarLookup. IsBoarAI is set so
            // that callers can tell this lookup apart from a farm boar.
            return new BoarLookup
                       {
                           Id = boarAI.Id,
                           IsBoarAI = true,
                           AdditionalNo = boarAI.AdditionalNo,
                           Name = boarAI.Name,
                           BirthDate = boarAI.BirthDate,
                           BreedId = boarAI.BreedId,
                           StartProductionDate = boarAI.StartProductionDate,
                           EndProductionDate = boarAI.EndProductionDate
                       };
        }

        /// <summary>
        /// Convertit un BoarAI en BoarAILookup.
        /// </summary>
        /// <param name="boarAI">BoarAI</param>
        /// <returns>BoarAILookup</returns>
        /// <exception cref="ArgumentNullException">boarAI est null</exception>
        public static BoarAILookup ConvertToBoarAILookup(BoarAI boarAI)
        {
            if (boarAI == null)
                throw new ArgumentNullException("boarAI");

            return new BoarAILookup
            {
                Id = boarAI.Id,
                AdditionalNo = boarAI.AdditionalNo,
                Name = boarAI.Name,
                BirthDate = boarAI.BirthDate,
                BreedId = boarAI.BreedId,
                StartProductionDate = boarAI.StartProductionDate,
                EndProductionDate = boarAI.EndProductionDate,
                CenterAIThirdId = boarAI.CenterAIThirdId,
                FarmAIId = boarAI.FarmAIId,
                IsUse = boarAI.IsUse
            };
        }

        /// <summary>
        /// Convertit un BoarFarmLookup en BoarLookup.
        /// </summary>
        /// <param name="boarFarm">BoarFarmLookup</param>
        /// <returns>BoarLookup</returns>
        /// <exception cref="ArgumentNullException">boarFarm est null</exception>
        public static BoarLookup ConvertBoarFarmLookupToBoarLookup(BoarFarmLookup boarFarm)
        {
            if (boarFarm == null)
                throw new ArgumentNullException("boarFarm");

            // A farm boar carries entry and output dates and a register number instead of
            // production dates. IsBoarAI is left false.
            return new BoarLookup
            {
                Id = boarFarm.Id,
                AdditionalNo = boarFarm.AdditionalNo,
                Name = boarFarm.Name,
                BirthDate = boarFarm.BirthDate,
                BreedId = boarFarm.BreedId,
                EntryDate = boarFarm.EntryDate,
                OutputDate = boarFarm.OutputDate,
                RegisterNo = boarFarm.RegisterNo,
                IsUse = boarFarm.IsUse
            };
        }

        /// <summary>
        /// Convertit un BoarAILookup en BoarLookup.
        /// </summary>
        /// <param name="boarAI">BoarAILookup</param>
        /// <returns>BoarLookup</returns>
        /// <exception cref="ArgumentNullException">boarAI est null</exception>
        public static BoarLookup ConvertBoarAILookupToBoarLookup(BoarAILookup boarAI)
        {
            if (boarAI == null)
                throw new ArgumentNullException("boarAI");

            return new BoarLookup
            {
                Id = boarAI.Id,
                AdditionalNo = boarAI.AdditionalNo,
                Name = boarAI.Name,
                BirthDate = boarAI.BirthDate,
                BreedId = boarAI.BreedId,
                StartProductionDate = boarAI.StartProductionDate,
                EndProductionDate = boarAI.EndProductionDate,
                CenterAIThirdId = boarAI.CenterAIThirdId,
                FarmAIId = boarAI.FarmAIId,
                IsUse = boarAI.IsUse,
                IsBoarAI = true
            };
        }

        /// <summary>
        /// Compléter un BoarLookup avec les données d'un BoarAILookup donné.
        /// </summary>
        /// <param name="boar">BoarLookup</param>
        /// <param name="boarAI">BoarAILookup</param>
        /// <exception cref="ArgumentNullException">boar or boarAI est null</exception>
        public static void CompleteBoarLookup(BoarLookup boar, BoarAILookup boarAI)
        {
            if (boar == null)
                throw new ArgumentNullException("boar");
            if (boarAI == null)
                throw new ArgumentNullException("boarAI");

            boar.StartProductionDate = boarAI.StartProductionDate;
            boar.EndProductionDate = boarAI.EndProductionDate;
            boar.CenterAIThirdId = boarAI.CenterAIThirdId;
            boar.FarmAIId = boarAI.FarmAIId;
            // IsUse is OR-ed so that a boar already flagged as in use by its farm record stays in
            // use. Identity fields of the lookup are kept as they are. Only the AI-specific fields
            // are overwritten, and the lookup is marked as an AI boar.
            boar.IsUse = boar.IsUse || boarAI.IsUse;
            boar.IsBoarAI = true;
        }

        /// <summary>
        /// Convertit un verrat léger en verrat IA.
        /// </summary>
        /// <param name="boarLookup">Verrat léger.</param>
        /// <returns>Verrat IA.</returns>
        /// <exception cref="ArgumentNullException">boarLookup est null</exception>
        public static BoarAI ConvertTo(BoarLookup boarLookup)
        {
            if (boarLookup == null)
                throw new ArgumentNullException("boarLookup");

            // Only the fields held by a lookup are carried over. Other BoarAI members, such as the
            // centre, farm and source flags, stay at their defaults, so this object is not a full
            // round trip of ConvertTo(BoarAI).
            return new BoarAI
                       {
                           Id = boarLookup.Id,
                           AdditionalNo = boarLookup.AdditionalNo,
                           Name = boarLookup.Name,
                           BirthDate = boarLookup.BirthDate,
                           BreedId = boarLookup.BreedId,
                           StartProductionDate = boarLookup.StartProductionDate,
                           EndProductionDate = boarLookup.EndProductionDate,
                           IsUse = boarLookup.IsUse
                       };
        }

            #endregion

            #region Normalisation

        /// <summary>
        /// Normalise les données d'un verrat IA à importer.
        /// </summary>
        /// <param name="boar">Verrat IA à importer.</param>
        /// <param name="country">Pays par défaut.</param>
        /// <param name="identificationKind">Mode d'identification des animaux (additionnel).</param>
        /// <exception cref="ArgumentNullException">boar est null</exception>
        public static void Normalize(ImportBoarAIData boar, CountryCode country, IdentificationKind identificationKind)
        {
            // Each field is normalised in place before the import checks run. The boar's own
            // additional number and those of its father and mother go through the same
            // identification-kind rule so that parents can be matched against existing animals.
            // Breed codes and the production site number use the default country.
            if (boar == null)
                throw new ArgumentNullException("boar");

            // No additionnel
            boar.AdditionalNo = ImportRule.NormalizeAdditionalNo(boar.AdditionalNo, identificationKind);
            // Code race
            boar.BreedCode = ImportRule.NormalizeCode(boar.BreedCode, country);
            // No d'origine
            boar.OriginNo = ImportRule.Normalize(boar.OriginNo, Constants.OriginNoMaxLength, true);
            // No spécifique
            boar.SpecificNo = ImportRule.Normalize(boar.SpecificNo, Constants.SpecificNoMaxLength, true);

            // No additionnel du père
            boar.FatherAdditionalNo = ImportRule.NormalizeAdditionalNo(boar.FatherAdditionalNo, identificationKind);
            // Code race du père
            boar.FatherBreedCode = ImportRule.NormalizeCode(boar.FatherBreedCode, country);

            // No additionnel de la mère
            boar.MotherAdditionalNo = ImportRule.NormalizeAdditionalNo(boar.MotherAdditionalNo, identificationKind);
            // Code race de la mère
            boar.MotherBreedCode = ImportRule.NormalizeCode(boar.MotherBreedCode, country);

            // Nom
            boar.Name = ImportRule.Normalize(boar.Name, Constants.NameMaxLength, false);

            // Code centre IA
            boar.CenterAICode = ImportRule.NormalizeCenterAINumber(boar.CenterAICode);
            // No élevage de production
            boar.FarmAINumber = ImportRule.NormalizeSiteNumber(boar.FarmAINumber, country);
        }

            #endregion

            #region Source

        /// <summary>
        /// Indiquer si le verrat est tatoué.
        /// </summary>
        /// <param name="source">BoarAIDataSource</param>
        /// <returns>Tatoué</returns>
        public static bool IsTattooed(BoarAIDataSource source)
        {
            // Both source values that include tattooing count as tattooed, so ImportedAndTattooed
            // makes IsTattooed and IsImported both true.
            return source == BoarAIDataSource.Tattooed || source == BoarAIDataSource.ImportedAndTattooed;
        }

        /// <summary>
        /// Indiquer si le verrat est importé.
        /// </summary>
        /// <param name="source">BoarAIDataSource</param>
        /// <returns>Importé</returns>
        public static bool IsImported(BoarAIDataSource source)
        {
            return source == BoarAIDataSource.Imported || source == BoarAIDataSource.ImportedAndTattooed;
        }

        /// <summary>
        /// Déterminer à quel source appartient un verrat.
        /// </summary>
        /// <param name="boar">BoarAI</param>
        /// <returns>BoarAIDataSource</returns>
        public static BoarAIDataSource GetBoarAIDataSource(BoarAI boar)
        {
            // Order is the fallback when neither flag is set. The combined case must be tested
            // first, otherwise a boar that is both tattooed and imported would be classed as only
            // tattooed. The boar is not null-checked, unlike the other public methods.
            var result = BoarAIDataSource.Order;

            if (boar.IsTattooed && boar.IsImported)
                result = BoarAIDataSource.ImportedAndTattooed;
            else if (boar.IsTattooed)
                result = BoarAIDataSource.Tattooed;
            else if (boar.IsImported)
                result = BoarAIDataSource.Imported;

            return result;
        }

        #endregion

        #endregion
    }
}
