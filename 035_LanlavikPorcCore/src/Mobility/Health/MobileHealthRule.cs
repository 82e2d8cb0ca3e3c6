#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using MobileBreedingHealthTreatment = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health.MobileBreedingHealthTreatment;
using PigletMortalityValues = Lanlavik.Porc.Core.Breeding.PigletMortalityValues;

#endregion

namespace Lanlavik.Porc.Core.Mobility.Health
{
    /// <summary>
    /// Règles utilisées uniquement par le module mobilité.
    /// </summary>
    public static class MobileHealthRule
    {
        /// <summary>
        /// Types de traitement utilisé pour les traitements des porcelets.
        /// </summary>
        public static readonly string MobilePigletTreatmentNature = "P";

        #region Méthodes publiques

        /// <summary>
        /// Retourne une valeur qui indique si les données est correcte pour un traitement individuel
        /// </summary>
        /// <param name="healthTreatment">Le traitement à contrôler</param>
        /// <param name="healthRule">Les paramètres santé qui vont servir au contrôle</param>
        /// <param name="registerNo">Le N° registre sur lequel le traitement a été réalisé</param>
        /// <param name="reportComment">Le résumé des contrôles qui ont échoués</param>
        /// <param name="today">Date du jour</param>
        /// <returns>la validité des données de traitement</returns>
        public static BusinessResult<bool> CheckBreederHealthTreatment(MobileBreedingHealthTreatment healthTreatment, SendToMobile.Health.MobileHealthRule healthRule, string registerNo,
            DateTime? entryDate, DateTime? outputDate, List<MobileVeterinaryThird> veterinaryThirds, List<MobileVeterinaryProduct> veterinaryProducts, List<MobileHealthReason> healthReasons, StringBuilder reportComment, DateTime today)
        {
            if (healthTreatment == null)
            {
                throw new ArgumentNullException("healthTreatment");
            }

            if (healthRule == null)
            {
                throw new ArgumentNullException("healthRule");
            }

            if (reportComment == null)
            {
                throw new ArgumentNullException("reportComment");
            }

            var result = new BusinessResult<bool> { Value = true };

            // Vérifie que tous les paramètres obligatoires ont bien été saisi
            BusinessResult<bool> isValid = CheckBreedingHealthTreatmentMandatory(healthTreatment, healthRule, registerNo, reportComment);
            // The result is never null here, so both guards always pass; a failed sub-result is
            // merged in and its Value is only taken while the overall result still succeeds and is
            // still true.
            if (result != null)
            {
                result.Merge(isValid);
            }

            if (result != null && result.IsSuccess)
            {
                // A false value is kept once set, so a later passing check cannot turn the
                // treatment back into valid.
                result.Value = !result.Value ? result.Value : isValid.Value;
            }

            // Vérifie que les ressources utilisées (produits vétérinaires, tiers vétérinaire ou motif d'entrée en traitement) existe bien
            isValid = CheckBreedingHealthTreatmentResources(healthTreatment, registerNo, veterinaryThirds, veterinaryProducts, healthReasons, reportComment);
            if (result != null)
            {
                result.Merge(isValid);
            }

            if (result != null && result.IsSuccess)
            {
                result.Value = !result.Value ? result.Value : isValid.Value;
            }

            // Vérifie que la date de traitement soit supérieur à la date limite de saisie
            if (DateHelper.IsGreaterThan(healthTreatment.TreatmentDate, today.AddDays(healthRule.DDayControl), DateComparisonType.DateOnly) &&
                healthRule.DDayControlErrorId != MobileMessage.NoError)
            {
                // The deadline is today shifted by DDayControl days; with today on the 10th and
                // DDayControl set to 2, a treatment dated the 13th is rejected and one dated the
                // 12th is accepted.
                reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentDDayControl", registerNo,
                    healthTreatment.TreatmentDate, today.AddDays(healthRule.DDayControl)));
                result.Value = false;
            }

            // A missing entry date becomes DateTime.MinValue, which removes the lower bound; a
            // missing output date becomes MaxValue, which removes the upper bound.
            if (DateHelper.IsLessThan(healthTreatment.TreatmentDate, entryDate ?? DateTime.MinValue, DateComparisonType.DateOnly) || DateHelper.IsGreaterThan(healthTreatment.TreatmentDate, outputDate ?? DateTime.MaxValue, DateComparisonType.DateOnly))
            {
                // With no output date only the lower bound can apply, so the message names the
                // entry date alone.
                if (outputDate != null)
                {
                    reportComment.AppendLine(string.Format(CultureInfo.CurrentCulture, ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentBreederInterval"),
                                                           registerNo, healthTreatment.TreatmentDate, entryDate, outputDate));
                }
                else
                {
                    reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentBreederMinDate",
                                                                                     registerNo, healthTreatment.TreatmentDate, entryDate));
                }

                result.Value = false;
            }

            return result;
        }

        /// <summary>
        /// Retourne une valeur qui indique si les données est correcte pour un traitement de porcelets
        /// </summary>
        /// <param name="healthTreatment">Le traitement à contrôler</param>
        /// <param name="healthRule">Les paramètres santé qui vont servir au contrôle</param>
        /// <param name="registerNo">Le N° registre sur lequel le traitement a été réalisé</param>
        /// <param name="lactations">Liste des périodes de lactation du N° registre selectionné</param>
        /// <param name="pigletMortalityValues">Liste des mortalités des porcelets pour les périodes de lactaion selectionnées</param>
        /// <param name="reportComment">Le résumé des contrôles qui ont échoués</param>
        /// <param name="today">Date du jour</param>
        /// <returns>la validité des données de traitement</returns>
        public static BusinessResult<bool> CheckPigletHealthTreatment(MobileBreedingHealthTreatment healthTreatment, SendToMobile.Health.MobileHealthRule healthRule, string registerNo, List<LactationPeriod> lactations,
            Dictionary<Guid, List<PigletMortalityValues.PigletMortalityValue>> pigletMortalityValues, List<MobileVeterinaryThird> veterinaryThirds, List<MobileVeterinaryProduct> veterinaryProducts, List<MobileHealthReason> healthReasons,
            int pigletsAgeMax, StringBuilder reportComment, DateTime today)
        {
            if (healthTreatment == null)
            {
                throw new ArgumentNullException("healthTreatment");
            }

            if (healthRule == null)
            {
                throw new ArgumentNullException("healthRule");
            }

            if (pigletMortalityValues == null)
            {
                throw new ArgumentNullException("pigletMortalityValues");
            }

            if (reportComment == null)
            {
                throw new ArgumentNullException("reportComment");
            }

            var result = new BusinessResult<bool> { Value = true };
            LactationPeriod period = null;

            // Vérifie que tous les paramètres obligatoires ont bien été saisi
            BusinessResult<bool> isValid = CheckBreedingHealthTreatmentMandatory(healthTreatment, healthRule, registerNo, reportComment);
            if (result != null)
            {
                result.Merge(isValid);
            }

            if (result != null && result.IsSuccess)
            {
                result.Value = !result.Value ? result.Value : isValid.Value;
            }

            // Each later piglet check runs only while every earlier one has passed, because the
            // lactation period lookup and the piglet balance need a treatment that is already
            // consistent.
            if (result.Value)
            {
                // Vérifie que les ressources utilisées (produits vétérinaires, tiers vétérinaire ou motif d'entrée en traitement) existe bien
                isValid = CheckBreedingHealthTreatmentResources(healthTreatment, registerNo, veterinaryThirds, veterinaryProducts, healthReasons, reportComment);
                if (result != null)
                {
                    result.Merge(isValid);
                }
                if (result != null && result.IsSuccess)
                {
                    result.Value = !result.Value ? result.Value : isValid.Value;
                }
            }

            // Vérifie que la date de traitement soit supérieur à la date limite de saisie
            if (result.Value && DateHelper.IsGreaterThan(healthTreatment.TreatmentDate, today.AddDays(healthRule.DDayControl), DateComparisonType.DateOnly) &&
                healthRule.DDayControlErrorId != MobileMessage.NoError)
            {
                reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentDDayControl", registerNo,
                    healthTreatment.TreatmentDate, today.AddDays(healthRule.DDayControl)));
                result.Value = false;
            }

            if (result.Value)
            {
                // Recherche la période pour savoir à quelle fin de période ou à quelle évènement de sevrage le traitement va devoir être associé
                BusinessResult<LactationPeriod> period1 = PigletHealthTreatmentRule.GetLactationPeriod(healthTreatment.TreatmentDate, lactations, pigletsAgeMax);

                if (!period1.IsSuccess || period1.Value == null)
                {
                    reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentPigletInterval", registerNo,
                        healthTreatment.TreatmentDate));
                    result.Value = false;
                }
                else
                {
                    period = period1.Value;
                    // A period that starts at a partial weaning is attached to that starting
                    // event; every other period is attached to its ending event. This id also
                    // selects the mortality list below.
                    healthTreatment.PigletBreedingEventId = period.StartEventKind == BreedingEventKind.PartialWeaning ? period.StartEventId : period.EndEventId;
                }
            }

            if (result.Value)
            {
                // A null PigletNumber means all piglets, so there is no count to compare with the
                // balance.
                if (healthTreatment.PigletNumber != null)
                {
                    // Vérifie que le nombre de porcelets pour lequel ce traitement est réalisé est inférieur au solde de la période
                    if (healthTreatment.PigletBreedingEventId != null && period != null)
                    {
                        List<PigletMortalityValues.PigletMortalityValue> mortalites;
                        // An event with no recorded mortality gets an empty list, so the balance
                        // is computed without deaths instead of failing.
                        if (!pigletMortalityValues.TryGetValue(healthTreatment.PigletBreedingEventId.Value, out mortalites))
                        {
                            mortalites = new List<PigletMortalityValues.PigletMortalityValue>();
                        }

                        int balance = HealthRule.GetPigletBalanceAtTreatmentDate(healthTreatment.TreatmentDate, mortalites, period.LivebornNumber, period.AdoptedNumber,
                            period.PartialWeaningDate, period.PartialWeanedByNumber);

                        // An excess count is rejected only when no piglet remains; otherwise the
                        // count is lowered to the balance and the treatment stays valid. For
                        // example, 12 entered against a balance of 9 is saved as 9 with a warning.
                        if (healthTreatment.PigletNumber > balance)
                        {
                            if (balance == 0)
                            {
                                reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentPigletNumberError", registerNo,
                                    healthTreatment.TreatmentDate));
                                result.Value = false;
                            }
                            else
                            {
                                reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentPigletNumberChange", registerNo,
                                    healthTreatment.TreatmentDate, balance));
                                healthTreatment.PigletNumber = balance;
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Méthodes privées/internes

        /// <summary>
        /// Retourne une valeur qui indique si un paramètres considéré comme obligatoire est bien saisi dans le traitement
        /// </summary>
        /// <param name="healthTreatment">Le traitement à contrôler</param>
        /// <param name="healthRule">Les paramètres santé qui vont servir au contrôle</param>
        /// <param name="registerNo">Le N° registre sur lequel le traitement a été réalisé</param>
        /// <param name="reportComment">Le résumé des contrôles qui ont échoués</param>
        /// <returns>Valeur qui indique si un paramètres considéré comme obligatoire est bien saisi dans le traitement</returns>
        private static BusinessResult<bool> CheckBreedingHealthTreatmentMandatory(MobileBreedingHealthTreatment healthTreatment, SendToMobile.Health.MobileHealthRule healthRule, string registerNo,
            StringBuilder reportComment)
        {
            var result = new BusinessResult<bool> { Value = true };

            // Each field is checked only when the health rule marks it Mandatory; every missing
            // field adds its own line to the report.
            if (healthRule.InputChineWithDrawalPeriod == MobileInputKind.Mandatory)
            {
                if (healthTreatment.ChineWithdrawalPeriod == null)
                {
                    reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentChineWithDrawalPeriodMandatory", registerNo,
                        healthTreatment.TreatmentDate));
                    result.Value = false;
                }
            }

            if (healthRule.InputPrescriber == MobileInputKind.Mandatory)
            {
                // A Guid.Empty prescriber is treated as not entered, the same as null.
                if (GuidHelper.IsNullOrEmpty(healthTreatment.PrescriberThirdId))
                {
                    reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentPrescriberMandatory", registerNo,
                        healthTreatment.TreatmentDate));
                    result.Value = false;
                }
            }

            if (healthRule.InputPrescriptionNo == MobileInputKind.Mandatory)
            {
                if (string.IsNullOrEmpty(healthTreatment.PrescriptionNo))
                {
                    reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentPrescriptionNoMandatory", registerNo,
                        healthTreatment.TreatmentDate));
                    result.Value = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Retourne une valeur qui indique si les ressources utilisées pour le traitement sont connues par l'applicatif mobilité
        /// </summary>
        /// <param name="healthTreatment">Le traitement à contrôler</param>
        /// <param name="registerNo">Le N° registre sur lequel le traitement a été réalisé</param>
        /// <param name="reportComment">Le résumé des contrôles qui ont échoués</param>
        /// <param name="healthReasons">Toutes les causes d'entrée en traitement</param>
        /// <param name="veterinaryProducts">Tous les produits vétérinaires</param>
        /// <param name="veterinaryThirds">Tous les produits tiers vétérinaires</param>
        /// <returns>Valeur qui indique si les ressources utilisées pour le traitement sont connues par l'applicatif mobilité</returns>
        private static BusinessResult<bool> CheckBreedingHealthTreatmentResources(MobileBreedingHealthTreatment healthTreatment, string registerNo, List<MobileVeterinaryThird> veterinaryThirds,
            List<MobileVeterinaryProduct> veterinaryProducts, List<MobileHealthReason> healthReasons, StringBuilder reportComment)
        {
            var result = new BusinessResult<bool> { Value = true };

            // Vérifie que le produit saisi existe bien
            if (!veterinaryProducts.Any(item => GuidHelper.IsEqual(item.Id, healthTreatment.VeterinaryProductId)))
            {
                reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.HealthTreatmentProductUnknown", registerNo,
                    healthTreatment.TreatmentDate));
                result.Value = false;
            }

            // Vérifie que le tiers prescripteur saisi existe bien sinon supprime sa valeur
            if (!GuidHelper.IsNullOrEmpty(healthTreatment.PrescriberThirdId) &&
                !veterinaryThirds.Any(item => GuidHelper.IsEqual(item.Id, healthTreatment.PrescriberThirdId.Value)))
            {
                // The prescriber is cleared without a report line, so the treatment is saved
                // without a prescriber instead of being rejected.
                healthTreatment.PrescriberThirdId = null;
            }
            
            // Vérifie que la cause d'entrée en traitement saisie existe bien sinon supprime sa valeur
            if (!GuidHelper.IsNullOrEmpty(healthTreatment.HealthReasonId) && !healthReasons.Any(item => GuidHelper.IsEqual(item.Id, healthTreatment.HealthReasonId.Value)))
            {
                healthTreatment.HealthReasonId = null;
            }
            
            return result;
        }

        /// <summary>
        /// Convertit les données de traitement provenant du mobile en données métier.
        /// </summary>
        /// <param name="healthTreatment">Le traitement à convertir</param>
        /// <returns>Valeur converti en type métier</returns>
        public static BreederHealthTreatment ConvertToBreederHealthTreatment(MobileBreedingHealthTreatment healthTreatment)
        {
            if (healthTreatment == null)
            {
                throw new ArgumentNullException("healthTreatment");
            }

            // The operator is always left empty, because the mobile entry does not carry one.
            var breederHealthTreatment = new BreederHealthTreatment
            {
                Id = healthTreatment.Id,
                Kind = healthTreatment.TreatmentKind.GetValueOfEnum<TreatmentKind>(),
                Nature = healthTreatment.TreatmentNature.GetValueOfEnum<TreatmentNature>(),
                BreederId = healthTreatment.LivestockId,
                TreatmentDate = healthTreatment.TreatmentDate,
                VeterinaryProductId = healthTreatment.VeterinaryProductId,
                AdministrationRouteId = healthTreatment.AdministrationRoute,
                HealthReasonId = healthTreatment.HealthReasonId,
                HealthUnitId = healthTreatment.HealthUnit,
                UnitFactorId = healthTreatment.UnitFactor,
                DoseLevel = healthTreatment.DoseLevel,
                Duration = healthTreatment.Duration,
                MedicationInterval = healthTreatment.MedicationInterval,
                OperatorThirdId = null,
                PrescriberThirdId = healthTreatment.PrescriberThirdId,
                PrescriptionNo = healthTreatment.PrescriptionNo,
                WithdrawalPeriod = healthTreatment.WithdrawalPeriod,
                ChineWithdrawalPeriod = healthTreatment.ChineWithdrawalPeriod,
                Comment = healthTreatment.Comment
            };

            return breederHealthTreatment;
        }

        /// <summary>
        /// Convertit les données de traitement provenant du mobile en données métier.
        /// </summary>
        /// <param name="healthTreatment">Le traitement à convertir</param>
        /// <returns>Valeur converti en type métier</returns>
        public static PigletHealthTreatment ConvertToPigletHealthTreatment(MobileBreedingHealthTreatment healthTreatment)
        {
            if (healthTreatment == null)
            {
                throw new ArgumentNullException("healthTreatment");
            }

            var pigletHealthTreatment =  new PigletHealthTreatment
            {
                Id = healthTreatment.Id,
                Kind = healthTreatment.TreatmentKind.GetValueOfEnum<TreatmentKind>(),
                BreederId = healthTreatment.LivestockId,
                TreatmentDate = healthTreatment.TreatmentDate,
                VeterinaryProductId = healthTreatment.VeterinaryProductId,
                AdministrationRouteId = healthTreatment.AdministrationRoute,
                HealthReasonId = healthTreatment.HealthReasonId,
                HealthUnitId = healthTreatment.HealthUnit,
                UnitFactorId = healthTreatment.UnitFactor,
                DoseLevel = healthTreatment.DoseLevel,
                Duration = healthTreatment.Duration,
                MedicationInterval = healthTreatment.MedicationInterval,
                OperatorThirdId = null,
                PrescriberThirdId = healthTreatment.PrescriberThirdId,
                PrescriptionNo = healthTreatment.PrescriptionNo,
                WithdrawalPeriod = healthTreatment.WithdrawalPeriod,
                ChineWithdrawalPeriod = healthTreatment.ChineWithdrawalPeriod,
                Comment = healthTreatment.Comment,
                AllPiglets = healthTreatment.PigletNumber == null,
                BreedingEventId = healthTreatment.PigletBreedingEventId,
                PigletNumber = healthTreatment.PigletNumber
            };

            return pigletHealthTreatment;
        }

        #endregion
    }
}
