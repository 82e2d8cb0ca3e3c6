namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
    using Lanlavik.Porc.Core.Health.Inputs.PreloadedHealthTreatments;
    using Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments;
    using Lanlavik.Porc.Core.Health.Lists;
    using Lanlavik.Porc.Core.Thirds;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Règles métier des traitements sanitaires des reproducteurs.
    /// </summary>
    public static class BreederHealthTreatmentRule
    {
        #region Méthodes de règle statiques

        /// <summary>
        /// Vérifie si le traitement sanitaire prérempli est valide.
        /// </summary>
        /// <param name="preloadedHealthTreatment">Traitement sanitaire prérempli.</param>
        /// <param name="breederRangePresence">Présence du reproducteur dans un effectif.</param>
        /// <param name="veterinaryProducts">Produits vétérinaires de la site</param>
        /// <param name="therapeuticClasses">Classes thérapeutiques de la site</param>
        /// <param name="healthReasons">Motifs d'état sanitaire du site</param>
        /// <param name="thirds">Tiers du site</param>
        /// <param name="healthUnits">Unités médicamenteuses du site</param>
        /// <returns>Résultat métier de la vérification.</returns>
        public static BusinessResult CheckPreloadedHealthTreatment(PreloadedHealthTreatment preloadedHealthTreatment, BreederRangePresence breederRangePresence, List<VeterinaryProduct> veterinaryProducts, List<TherapeuticClass> therapeuticClasses, List<HealthReason> healthReasons, List<Third> thirds, List<HealthUnit> healthUnits)
        {
            if (preloadedHealthTreatment == null)
            {
                throw new ArgumentNullException("preloadedHealthTreatment");
            }
            if (veterinaryProducts == null)
            {
                throw new ArgumentNullException("veterinaryProducts");
            }
            if (healthReasons == null)
            {
                throw new ArgumentNullException("healthReasons");
            }
            if (thirds == null)
            {
                throw new ArgumentNullException("thirds");
            }
            if (healthUnits == null)
            {
                throw new ArgumentNullException("healthUnits");
            }

            // Résultat métier
            BusinessResult result = new BusinessResult();

            // Presence is checked first and its errors are merged with the general treatment
            // checks. All violations are gathered in one result instead of stopping at the first
            // one.
            BusinessResult checkBreederPresence = CheckBreederRangePresence(preloadedHealthTreatment, breederRangePresence);
            result.Merge(checkBreederPresence);

            BusinessResult checkHealthTreatment = HealthTreatmentRule.CheckHealthTreatment(preloadedHealthTreatment, veterinaryProducts, therapeuticClasses, healthReasons, thirds, healthUnits);
            result.Merge(checkHealthTreatment);

            return result;
        }

        /// <summary>
        /// Vérifie si le traitement sanitaire de reproducteur est valide.
        /// </summary>
        /// <param name="breederHealthTreatment">Traitement sanitaire d'un reproducteur</param>
        /// <param name="breederRangePresence">Présence du reproducteur dans un effectif.</param>
        /// <param name="veterinaryProducts">Produits vétérinaires de la site</param>
        /// <param name="therapeuticClasses">Classes thérapeutiques de la site</param>
        /// <param name="healthReasons">Motifs d'état sanitaire du site</param>
        /// <param name="thirds">Tiers du site</param>
        /// <param name="healthUnits">Unités médicamenteuses du site</param>
        /// <returns>Résultat métier de la vérification.</returns>
        public static BusinessResult CheckBreederHealthTreatment(BreederHealthTreatment breederHealthTreatment, BreederRangePresence breederRangePresence, List<VeterinaryProduct> veterinaryProducts, List<TherapeuticClass> therapeuticClasses, List<HealthReason> healthReasons, List<Third> thirds, List<HealthUnit> healthUnits)
        {
            if (breederHealthTreatment == null)
            {
                throw new ArgumentNullException("breederHealthTreatment");
            }
            if (veterinaryProducts == null)
            {
                throw new ArgumentNullException("veterinaryProducts");
            }
            if (healthReasons == null)
            {
                throw new ArgumentNullException("healthReasons");
            }
            if (thirds == null)
            {
                throw new ArgumentNullException("thirds");
            }
            if (healthUnits == null)
            {
                throw new ArgumentNullException("healthUnits");
            }

            // Résultat métier
            BusinessResult result = new BusinessResult();

            // This is the same presence and date check that preloaded entries go through, so both
            // paths reject the same dates.
            BusinessResult checkBreederPresence = CheckBreederRangePresence(breederHealthTreatment, breederRangePresence);
            result.Merge(checkBreederPresence);

            // The shared treatment rules (product, reason, third parties, units) are checked after
            // presence. Their errors are added to the same result.
            BusinessResult checkBaseHealthTreatment = HealthTreatmentRule.CheckHealthTreatment(breederHealthTreatment, veterinaryProducts, therapeuticClasses, healthReasons, thirds, healthUnits);
            result.Merge(checkBaseHealthTreatment);

            // The nature check applies only to breeder treatments. A preloaded treatment has no
            // nature until GetBreederHealthTreatment assigns one, so CheckPreloadedHealthTreatment
            // leaves it out.
            BusinessResult checkNature = CheckTreatmentNature(breederHealthTreatment.Nature);
            // The nature error is attached to the Nature property so it is shown on that field.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breederHealthTreatment.Nature, checkNature));

            return result;
        }

        /// <summary>
        /// Vérifie si le reproducteur est présent dans l'effectif à la date de traitement.
        /// </summary>
        /// <param name="breederHealthTreatment">Traitement sanitaire d'un reproducteur</param>
        /// <param name="breederRangePresence">Présence du reproducteur dans un effectif.</param>
        /// <returns>Résultat métier de la vérification.</returns>
        public static BusinessResult CheckBreederRangePresence(HealthTreatment breederHealthTreatment, BreederRangePresence breederRangePresence)
        {
            // Résultat métier
            BusinessResult result = new BusinessResult();

            // Présence du reproducteur dans l'effectif à la date
            if (breederRangePresence == null)
            {
                if (breederHealthTreatment.BreederId.HasValue)
                {
                    result.AddError(() => breederHealthTreatment.BreederId, BusinessErrorKindsCore.Health.BreederHealthTreatmentBreederNotFound, 
                        "Core.Health.Inputs.Errors.BreederHealthTreatmentBreederNotFound");
                }
                else
                {
                    result.AddError(() => breederHealthTreatment.BreederId, BusinessErrorKindsCore.Health.BreederHealthTreatmentBreederEmpty,
                        "Core.Health.Inputs.Errors.BreederHealthTreatmentBreederEmpty");
                }
            }
            else
            {
                // Contrôle de la date de traitement du reproducteur
                BusinessResult checkTreatmentDate = CheckTreatmentDate(breederHealthTreatment.TreatmentDate, breederRangePresence.EntryDate, breederRangePresence.OutputDate, breederRangePresence.OutputNature);
                // Date violations are moved onto TreatmentDate so they show next to the date field
                // rather than as general errors.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breederHealthTreatment.TreatmentDate, checkTreatmentDate));
            }

            return result;
        }

        /// <summary>
        /// Vérifie si la date de traitement d'un reproducteur est valide.
        /// </summary>
        /// <param name="treatmentDate">Date de traitement.</param>
        /// <param name="entryDate">Date d'entrée de l'individu dans l'effectif</param>
        /// <param name="outputDate">Date de sortie de l'individu de l'effectif.</param>
        /// <param name="outputNature">Nature de la sortie</param>
        /// <returns>Résultat métier de la vérification.</returns>
        public static BusinessResult CheckTreatmentDate(DateTime? treatmentDate, DateTime entryDate, DateTime? outputDate, BreedingEventNature? outputNature)
        {
            // Résultat métier
            BusinessResult result = new BusinessResult();

            // Vérification des dates
            if (treatmentDate.HasValue)
            {
                // Only the calendar day is compared, not the time. A treatment at 06:00 on the day
                // of entry is still accepted when the entry was recorded at 08:00 that day. Only
                // an earlier day is rejected.
                if (DateHelper.IsLessThan(treatmentDate, entryDate, DateComparisonType.DateOnly))
                {
                    result.AddError(BusinessErrorKindsCore.Health.BreederHealthTreatmentDateSmallerThanEntryDate, 
                        "Core.Health.Inputs.Errors.BreederHealthTreatmentDateSmallerThanEntryDate", entryDate);
                }
                else if (outputDate.HasValue && DateHelper.IsGreaterThan(treatmentDate, outputDate.Value, DateComparisonType.DateOnly))
                {
                    // The exit nature only picks which message the user sees. A return to breeding
                    // reports a transfer date, and every other exit, including a missing nature,
                    // reports a culling date. Both cases reject the same dates.
                    if (outputNature.HasValue && outputNature.Value == BreedingEventNature.OutputTransfer)
                    {
                        result.AddError(BusinessErrorKindsCore.Health.BreederHealthTreatmentDateHigherThanTransfertDate,
                            "Core.Health.Inputs.Errors.BreederHealthTreatmentDateHigherThanTransfertDate", outputDate.Value);
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsCore.Health.BreederHealthTreatmentDateHigherThanCullingDate,
                            "Core.Health.Inputs.Errors.BreederHealthTreatmentDateHigherThanCullingDate", outputDate.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie si la nature du traitement est valide.
        /// </summary>
        /// <param name="treatmentNature">Nature du traitement sanitaire.</param>
        /// <returns>Résultat métier de la vérification.</returns>
        private static BusinessResult CheckTreatmentNature(TreatmentNature treatmentNature)
        {
            // Résultat métier
            BusinessResult result = new BusinessResult();

            // Contrôle de la nature de traitement non empty
            if (treatmentNature == TreatmentNature.None)
            {
                result.AddError(BusinessErrorKindsCore.Health.BreederHealthTreatmentNatureEmpty, 
                    "Core.Health.Inputs.Errors.BreederHealthTreatmentNatureEmpty");
            }

            return result;
        }

        /// <summary>
        /// Retourne un traitement sanitaire de reproducteur avec les données du traitement prérempli.
        /// </summary>
        /// <param name="preloadedHealthTreatment">Traitement sanitaire prérempli.</param>
        /// <param name="treatmentNature">Nature de traitement sanitaire</param>
        /// <returns>Traitement sanitaire de reproducteur.</returns>
        public static BreederHealthTreatment GetBreederHealthTreatment(PreloadedHealthTreatment preloadedHealthTreatment, TreatmentNature treatmentNature)
        {
            if (preloadedHealthTreatment == null)
            {
                throw new ArgumentNullException("preloadedHealthTreatment");
            }

            // The Id of the preloaded entry is kept, so the breeder treatment stays the same
            // record rather than a new one. Sex is not copied and keeps its default.
            BreederHealthTreatment breederHealthTreatment = new BreederHealthTreatment()
            {
                Nature = treatmentNature,

                Id = preloadedHealthTreatment.Id,
                Kind = preloadedHealthTreatment.Kind,
                BreederId = preloadedHealthTreatment.BreederId,
                VeterinaryProductId = preloadedHealthTreatment.VeterinaryProductId,
                TreatmentDate = preloadedHealthTreatment.TreatmentDate,
                DoseLevel = preloadedHealthTreatment.DoseLevel,
                HealthUnitId = preloadedHealthTreatment.HealthUnitId,
                UnitFactorId = preloadedHealthTreatment.UnitFactorId,
                Duration = preloadedHealthTreatment.Duration,
                MedicationInterval = preloadedHealthTreatment.MedicationInterval,
                AdministrationRouteId = preloadedHealthTreatment.AdministrationRouteId,
                WithdrawalPeriod = preloadedHealthTreatment.WithdrawalPeriod,
                ChineWithdrawalPeriod = preloadedHealthTreatment.ChineWithdrawalPeriod,
                HealthReasonId = preloadedHealthTreatment.HealthReasonId,
                OperatorThirdId = preloadedHealthTreatment.OperatorThirdId,
                PrescriberThirdId = preloadedHealthTreatment.PrescriberThirdId,
                PrescriptionNo = preloadedHealthTreatment.PrescriptionNo,
                Comment = preloadedHealthTreatment.Comment,
                BatchId = preloadedHealthTreatment.BatchId
            };

            return breederHealthTreatment;
        }

        /// <summary>
        /// Retourne un traitement sanitaire de reproducteur préremplie pour une bande truie.
        /// </summary>
        /// <param name="livestockInventoryBreeder">Ligne de reproducteur d'inventaire cheptel</param>
        /// <param name="productionUnitId">UP origine du reproducteur</param>
        /// <param name="treatmentDate">Date de traitement</param>
        /// <returns>Traitement sanitaire de reproducteur préremplie.</returns>
        public static HealthTreatmentBreeder GetPreloadedHealthTreatmentBreeder(AnimalLivestockInventory livestockInventoryBreeder, Guid productionUnitId, DateTime treatmentDate)
        {
            if (livestockInventoryBreeder == null)
            {
                throw new ArgumentNullException("livestockInventoryBreeder");
            }

            HealthTreatmentBreeder healthTreatmentBreeder = new HealthTreatmentBreeder()
            {
                Id = livestockInventoryBreeder.BreederId,
                AdditionalNo = livestockInventoryBreeder.AdditionalNo,
                RegisterNo = livestockInventoryBreeder.RegisterNo,
                EarTagNo = livestockInventoryBreeder.EarTagNo,
                Sex = livestockInventoryBreeder.Sex,
                EntryDate = livestockInventoryBreeder.EntryDate.GetValueOrDefault(),
                EntryParity = livestockInventoryBreeder.EntryParity,

                LastEventLastParityKind = livestockInventoryBreeder.EventKind,
                LastEventLastParityNature = livestockInventoryBreeder.EventNature,
                LastEventLastParityDate = livestockInventoryBreeder.EventDate,
                LastEventLastParityParity = livestockInventoryBreeder.EventParity,

                GiltStatus = livestockInventoryBreeder.GiltStatus,
                LastEventLastParityBatchId = livestockInventoryBreeder.BatchId,
                LocalizationId = livestockInventoryBreeder.LocalizationId,
                ToCull = livestockInventoryBreeder.ToCull
            };

            // The exit is copied onto the breeder only when it happened on or before the treatment
            // day, compared by calendar day. A later exit is not yet relevant at that date and
            // stays hidden on the breeder.
            if (livestockInventoryBreeder.OutputDate.HasValue && DateHelper.IsLessThanOrEqualTo(livestockInventoryBreeder.OutputDate, treatmentDate, DateComparisonType.DateOnly))
            {
                healthTreatmentBreeder.OutputDate = livestockInventoryBreeder.OutputDate;
                healthTreatmentBreeder.OutputNature = livestockInventoryBreeder.OutputNature; 
            }
            // A missing covering flag is read as no covering.
            healthTreatmentBreeder.HasCovering = livestockInventoryBreeder.ExistCovering ?? false;

            // Présence dans l'effectif à la date
            healthTreatmentBreeder.BreederRangePresence.ProductionUnitId = productionUnitId;
            // A missing entry date becomes DateTime.MinValue and a missing entry parity becomes 0.
            // As a result the entry-date check never fails for such a line.
            healthTreatmentBreeder.BreederRangePresence.EntryDate = livestockInventoryBreeder.EntryDate.GetValueOrDefault();
            healthTreatmentBreeder.BreederRangePresence.EntryParity = livestockInventoryBreeder.EntryParity.GetValueOrDefault();
            // Unlike the breeder fields above, the presence always receives the exit date and
            // nature whatever the treatment date. CheckTreatmentDate can then still reject a date
            // placed after the exit if the treatment date is changed later.
            healthTreatmentBreeder.BreederRangePresence.OutputDate = livestockInventoryBreeder.OutputDate;
            healthTreatmentBreeder.BreederRangePresence.OutputNature = livestockInventoryBreeder.OutputNature;
      
            return healthTreatmentBreeder;
        }

        /// <summary>
        /// Retourne un traitement sanitaire de reproducteur avec les données du planning des traitements.
        /// </summary>
        /// <param name="scheduledHealthTreatment">Traitement programmé</param>
        /// <param name="breeder">Reproducteur</param>
        /// <returns>Traitement sanitaire de reproducteur.</returns>
        public static BreederHealthTreatment GetBreederScheduledHealthTreatment(ScheduledHealthTreatment scheduledHealthTreatment, HealthTreatmentBreeder breeder)
        {
            if (scheduledHealthTreatment == null)
            {
                throw new ArgumentNullException("scheduledHealthTreatment");
            }

            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }

            BreederHealthTreatment breederHealthTreatment = new BreederHealthTreatment()
            {
                Id = Guid.NewGuid(),
                Nature = TreatmentNature.ScheduledHealthTreatment,
                Kind = scheduledHealthTreatment.Kind,
                BreederId = breeder.Id,
                Sex = breeder.Sex,
                VeterinaryProductId = scheduledHealthTreatment.VeterinaryProductId,
                TreatmentDate = scheduledHealthTreatment.ScheduledDate,
                DoseLevel = scheduledHealthTreatment.DoseLevel,
                HealthUnitId = scheduledHealthTreatment.HealthUnitId,
                UnitFactorId = scheduledHealthTreatment.UnitFactorId,
                Duration = scheduledHealthTreatment.Duration,
                MedicationInterval = scheduledHealthTreatment.MedicationInterval,
                AdministrationRouteId = scheduledHealthTreatment.AdministrationRouteId,
                WithdrawalPeriod = scheduledHealthTreatment.WithdrawalPeriod,
                ChineWithdrawalPeriod = scheduledHealthTreatment.ChineWithdrawalPeriod,
                HealthReasonId = scheduledHealthTreatment.HealthReasonId,
                OperatorThirdId = scheduledHealthTreatment.OperatorThirdId,
                PrescriberThirdId = scheduledHealthTreatment.PrescriberThirdId,
                PrescriptionNo = scheduledHealthTreatment.PrescriptionNo,
                Comment = scheduledHealthTreatment.Comment,
                BatchId = scheduledHealthTreatment.BatchId
            };

            return breederHealthTreatment;
        }
        #endregion
    }
}
