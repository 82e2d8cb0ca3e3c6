using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary>
    /// Classe comportant les règles de vérification pour le traitement sanitaire
    /// </summary>
    public static class HealthTreatmentRule
    {
        #region Méthodes publiques

        /// <summary>
        /// Vérifie si l'animal peut etre traité ou non
        /// </summary>
        /// <param name="livestockInventoryBreeder">Animal à vérifier</param>
        /// <param name="filter">Filtre</param>
        /// <returns>True si valide, False sinon</returns>
        public static bool IsBreederAllowed(AnimalLivestockInventory livestockInventoryBreeder, HealthTreatmentBreederParams filter)
        {
            if (livestockInventoryBreeder == null)
            {
                throw new ArgumentNullException("livestockInventoryBreeder");
            }
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // si l'animal n'est pas une femelle on ne retient pas
            if (livestockInventoryBreeder.Sex != Sex.Female)
            {
                return false;
            }

            // si l'animal est une cochette non cyclée, et que le flag de filtre correspondant est désactivé, on ne retient pas
            if (filter.IncludeNotCycledGilts == false &&
                livestockInventoryBreeder.GiltStatus != null &&
                livestockInventoryBreeder.GiltStatus == GiltStatus.Gilt)
            {
                return false;
            }

            // si l'animal est une cochette cyclée, et que le flag de filtre correspondant est désactivé, on ne retient pas
            if (filter.IncludeCycledGilts == false &&
                livestockInventoryBreeder.GiltStatus != null &&
                livestockInventoryBreeder.GiltStatus == GiltStatus.CycledGilt)
            {
                return false;
            }

            // si l'animal est une cochette, et que le flag de filtre correspondant est désactivé, on ne retient pas
            if (filter.IncludeGilts == false &&
                livestockInventoryBreeder.GiltStatus != null &&
                livestockInventoryBreeder.GiltStatus != GiltStatus.NotDefined)
            {
                return false;
            }

            // si l'animal est une truie, et que le flag de filtre correspondant est désactivé, on ne retient pas
            if (filter.IncludeSows == false &&
                livestockInventoryBreeder.GiltStatus != null &&
                livestockInventoryBreeder.GiltStatus == GiltStatus.NotDefined)
            {
                return false;
            }

            // si on veut filtrer sur un type de mvt dans la carrière, et que le mvt de l'animal ne correspond pas, on ne retient pas
            if (filter.LastEventKind != BreedingEventKind.None &&
                livestockInventoryBreeder.EventKind != filter.LastEventKind)
            {
                return false;
            }

            // si on filtre sur les sorties, et que la nature du mvt de l'animal ne correspond pas à la nature recherchée, on ne retient pas
            if (filter.LastEventKind == BreedingEventKind.Output && // si on est en sortie
                livestockInventoryBreeder.EventNature != filter.LastEventNature) // ET que la nature de la sortie de l'animal n'est pas la nature renseignée => on ne retient pas
            {
                return false;
            }

            // si la date du mvt de l'animal est inférieure à la date min, on ne retient pas
            if (filter.LastEventMin != null && DateHelper.IsLessThan(livestockInventoryBreeder.EventDate, filter.LastEventMin, DateComparisonType.DateOnly))
            {
                return false;
            }

            // si la date du mvt de animal est supérieure à la date max, on ne retient pas                                   
            if (filter.LastEventMax != null && DateHelper.IsGreaterThan(livestockInventoryBreeder.EventDate, filter.LastEventMax, DateComparisonType.DateOnly))
            {
                return false;
            }

            // Si les jours depuis le dernier mouvement ont été saisis ET que la carrière de l'animal, décalée de ces jours, est postérieure à la date d'application du traitement, alors on ne retient pas l'animal.                                    
            if (filter.LastEventDays != null && DateHelper.IsGreaterThan(livestockInventoryBreeder.EventDate.Value.AddDays(filter.LastEventDays.Value), filter.TreatmentDate, DateComparisonType.DateOnly))
            {
                return false;
            }

            // si on veut filtrer sur la parité, on regarde si la parité de l'animal respecte cette valeur
            if (filter.Parity != null && filter.OperatorParity != null)
            {
                bool validParity = false;

                // An animal without a recorded parity is compared as parity 0. With Equal 0 or
                // LessThan 1, such an animal is kept.
                int eventParityBreeder = livestockInventoryBreeder.EventParity ?? 0;

                switch (filter.OperatorParity.Value)
                {
                    case CompareOperator.Equal:
                        validParity = eventParityBreeder == filter.Parity;
                        break;

                    case CompareOperator.Different:
                        validParity = eventParityBreeder != filter.Parity;
                        break;

                    case CompareOperator.GreaterThan:
                        validParity = eventParityBreeder > filter.Parity;
                        break;

                    case CompareOperator.GreaterThanEqual:
                        validParity = eventParityBreeder >= filter.Parity;
                        break;

                    case CompareOperator.LessThan:
                        validParity = eventParityBreeder < filter.Parity;
                        break;

                    case CompareOperator.LessThanEqual:
                        validParity = eventParityBreeder <= filter.Parity;
                        break;

                    case CompareOperator.Between:
                        // Between is inclusive at both ends. For example, parity 3 with bounds
                        // 2..4 is kept. Without ParityMax, Between rejects every animal.
                        validParity = (filter.ParityMax != null && eventParityBreeder >= filter.Parity && eventParityBreeder <= filter.ParityMax);
                        break;
                }

                // An operator value not listed in the switch leaves validParity false, so the
                // animal is rejected.
                if (!validParity)
                {
                    return false;
                }
            }

            // si on veut exclure les animaux à reformer, on regarde si l'animal a été défini à reformer
            if (filter.ExcludeSowsToCull && livestockInventoryBreeder.ToCull)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check Business rules
        /// </summary>
        /// <param name="healthTreatment">item</param>
        /// <param name="veterinaryProducts">Veterinary Products</param>
        /// <param name="therapeuticClasses">Therapeutic classes</param>
        /// <param name="healthReasons">Health Reasons</param>
        /// <param name="thirds">link to the leaf records</param>
        /// <param name="healthUnits">link to the leaf records</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult CheckHealthTreatment(HealthTreatment healthTreatment, List<VeterinaryProduct> veterinaryProducts, List<TherapeuticClass> therapeuticClasses, List<HealthReason> healthReasons, List<Third> thirds, List<HealthUnit> healthUnits)
        {
            if (healthTreatment == null)
            {
                throw new ArgumentNullException("healthTreatment");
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

            // Every check adds its violations to this one result, each tied to its own property,
            // so the caller gets all errors at once instead of only the first.
            BusinessResult brCheck = new BusinessResult();

            BusinessResult brCheckTreatmentDate = CheckTreatmentDate(healthTreatment.TreatmentDate);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.TreatmentDate, brCheckTreatmentDate));

            BusinessResult<VeterinaryProduct> brCheckVeterinaryProduct = CheckVeterinaryProductId(healthTreatment.VeterinaryProductId, veterinaryProducts);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.VeterinaryProductId, brCheckVeterinaryProduct));

            // The kind check runs only when the date and product checks both succeeded. At that
            // point brCheckVeterinaryProduct.Value is a product found in the list, so its
            // TherapeuticClassId can be read.
            if (brCheck.IsSuccess)
            {
                BusinessResult brCheckTreatmentKind = CheckTreatmentKind(healthTreatment.Kind, brCheckVeterinaryProduct.Value, therapeuticClasses.FirstOrDefault(item => item.Id == brCheckVeterinaryProduct.Value.TherapeuticClassId));
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.Kind, brCheckTreatmentKind));
            }

            BusinessResult brCheckDoseLevel = CheckDoseLevel(healthTreatment.DoseLevel);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.DoseLevel, brCheckDoseLevel));

            BusinessResult<HealthUnit> brCheckHealthUnitId = CheckHealthUnit(healthTreatment.HealthUnitId, healthUnits);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.HealthUnitId, brCheckHealthUnitId));

            // This gate looks at everything gathered so far, not just the unit check. A date,
            // product, kind or dose error therefore also skips the unit factor check. When it does
            // run, the unit lookup has succeeded, so Value is set.
            if (brCheck.IsSuccess)
            {
                BusinessResult brCheckUnitFactor = CheckUnitFactor(healthTreatment.UnitFactorId, brCheckHealthUnitId.Value.InputUnitFactor);
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.UnitFactorId, brCheckUnitFactor));
            }

            BusinessResult brCheckAdministrationRouteId = CheckAdministrationRoute(healthTreatment.AdministrationRouteId);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.AdministrationRouteId, brCheckAdministrationRouteId));

            // On utilise les règles de validation liées au médicament en passant les valeurs de dose interval ou duration
            BusinessResult brCheckMedicationInterval = VeterinaryProductRule.CheckMedicationInterval(healthTreatment.Kind == TreatmentKind.Vaccine, healthTreatment.MedicationInterval, healthTreatment.Duration);
            if (brCheckMedicationInterval.HasViolations(BusinessErrorKindsCore.Health.VeterinaryProductDurationWrong))
            {
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.Duration, brCheckMedicationInterval));
            }
            else
            {
                brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.MedicationInterval, brCheckMedicationInterval));
            }

            // Duration is checked here as well, so a vaccine duration problem may be reported both
            // by the product rule above and by this check.
            BusinessResult brCheckDuration = CheckDuration(healthTreatment.Duration, healthTreatment.Kind);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.Duration, brCheckDuration));

            BusinessResult brCheckWithdrawalPeriod = CheckWithdrawalPeriod(healthTreatment.WithdrawalPeriod);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.WithdrawalPeriod, brCheckWithdrawalPeriod));

            BusinessResult brCheckHealthReasonId = CheckHealthReasonId(healthTreatment.HealthReasonId, healthReasons);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.HealthReasonId, brCheckHealthReasonId));

            BusinessResult brCheckOperatorThirdId = CheckOperatorThirdId(healthTreatment.OperatorThirdId, thirds);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.OperatorThirdId, brCheckOperatorThirdId));

            BusinessResult brCheckPrescriberThirdId = CheckPrescriberThirdId(healthTreatment.PrescriberThirdId, thirds);
            brCheck.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthTreatment.PrescriberThirdId, brCheckPrescriberThirdId));

            return brCheck;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Vérifie la date de traitement
        /// </summary>
        /// <param name="treatmentDate">date de traitement</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckTreatmentDate(DateTime? treatmentDate)
        {
            // A missing date is the only error here. Dates in the past or the future are accepted.
            BusinessResult brCheck = new BusinessResult();

            if (treatmentDate == null)
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentDateEmpty, "Core.Health.Inputs.Errors.HealthTreatmentDateEmpty");
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie le produit vétérinaire
        /// </summary>
        /// <param name="veterinaryProductId">Produit vétérinaire</param>
        /// <param name="veterinaryProducts">list of veterinary products</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult<VeterinaryProduct> CheckVeterinaryProductId(Guid? veterinaryProductId, List<VeterinaryProduct> veterinaryProducts)
        {
            if (veterinaryProducts == null)
            {
                throw new ArgumentNullException("veterinaryProducts");
            }

            BusinessResult<VeterinaryProduct> brCheck = new BusinessResult<VeterinaryProduct>();

            // A null id and an empty id are both treated as "no product". Only a non-empty id is
            // looked up in the supplied list.
            if (GuidHelper.IsNullOrEmpty(veterinaryProductId))
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentVeterinaryProductEmpty, "Core.Health.Inputs.Errors.HealthTreatmentVeterinaryProductEmpty");
            }
            else
            {
                brCheck.Value = veterinaryProducts.FirstOrDefault(p => GuidHelper.IsEqual(p.Id, (Guid)veterinaryProductId));

                if (brCheck.Value == null)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentVeterinaryProductUnknown, "Core.Health.Inputs.Errors.HealthTreatmentVeterinaryProductUnknown");
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie la kind d'une saisie de soin selon le produit
        /// </summary>
        /// <param name="treatmentKind">Kind de la saisie</param>
        /// <param name="veterinaryProduct">Produit vétérinaire</param>
        /// <param name="therapeuticClass">Classe thérapeutique liée au produit vétérinaire</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckTreatmentKind(TreatmentKind treatmentKind, VeterinaryProduct veterinaryProduct, TherapeuticClass therapeuticClass)
        {
            BusinessResult brCheck = new BusinessResult();

            if (treatmentKind == TreatmentKind.NotDefined)
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentKindEmpty, "Core.Health.Inputs.Errors.HealthTreatmentKindEmpty");
            }
            else
            {
                if (veterinaryProduct != null)
                {
                    // The entry kind must agree with the product's class. Vaccine entries need a
                    // vaccine class, and vaccine classes allow only vaccine entries. Among
                    // non-vaccine kinds, any mix is allowed.
                    if ((therapeuticClass.IsVaccine && treatmentKind != TreatmentKind.Vaccine) ||
                        (!therapeuticClass.IsVaccine && treatmentKind == TreatmentKind.Vaccine))
                    {
                        brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentKindMustMatchProductTherapeuticClass, "Core.Health.Inputs.Errors.HealthTreatmentKindMustMatchProductTherapeuticClass");
                    }
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie la dose
        /// </summary>
        /// <param name="doseLevel">
        /// Dose theorique
        /// </param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        private static BusinessResult CheckDoseLevel(decimal? doseLevel)
        {
            BusinessResult brCheck = new BusinessResult();

            if (doseLevel == null)
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentDoseLevelEmpty, "Core.Health.Inputs.Errors.HealthTreatmentDoseLevelEmpty");
            }
            else
            {
                // The dose must be strictly positive. A dose of 0 gets its own error, separate
                // from an empty dose.
                if ((decimal)doseLevel <= 0)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentDoseLevelGreaterThanZero, "Core.Health.Inputs.Errors.HealthTreatmentDoseLevelGreaterThanZero");
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie l'unité de mesure
        /// </summary>
        /// <param name="healthUnitId">Unité de mesure</param>
        /// <param name="healhUnits">List of heath units</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult<HealthUnit> CheckHealthUnit(int? healthUnitId, List<HealthUnit> healhUnits)
        {
            BusinessResult<HealthUnit> brCheck = new BusinessResult<HealthUnit>();

            // A unit id of 0 counts as empty, the same as null, so 0 is never looked up in the
            // list.
            if (healthUnitId == null || healthUnitId == 0)
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentUnitEmpty, "Core.Health.Inputs.Errors.HealthTreatmentUnitEmpty");
            }
            else
            {
                brCheck.Value = healhUnits.FirstOrDefault(t => t.Id == healthUnitId);
                if (brCheck.Value == null)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentUnitUnknown, "Core.Health.Inputs.Errors.HealthTreatmentUnitUnknown");
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie la règle de facteur
        /// </summary>
        /// <param name="unitFactorId">FActeur</param>
        /// <param name="inputKind">Type de l'unité de mesure</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckUnitFactor(int? unitFactorId, HealthInputKind inputKind)
        {
            BusinessResult brCheck = new BusinessResult();

            // Dosage units require a non-zero factor. Package units forbid a positive factor, so
            // null, 0 or a negative value passes. Other input kinds have no factor rule.
            if (inputKind == HealthInputKind.Dosage)
            {
                if (unitFactorId == null || unitFactorId == 0)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentUnitFactorMandatory, "Core.Health.Inputs.Errors.HealthTreatmentUnitFactorMandatory");
                }
            }
            else if (inputKind == HealthInputKind.Package && (unitFactorId.GetValueOrDefault() > 0))
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentUnitFactorNotEmpty, "Core.Health.Inputs.Errors.HealthTreatmentUnitFactorNotEmpty");
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie le circuit d'admin
        /// </summary>
        /// <param name="administrationRoute">Circuit</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckAdministrationRoute(string administrationRoute)
        {
            BusinessResult brCheck = new BusinessResult();

            // Only null or "" fail. A route made of spaces is accepted.
            if (string.IsNullOrEmpty(administrationRoute))
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentAdministrationRouteEmpty, "Core.Health.Inputs.Errors.HealthTreatmentAdministrationRouteEmpty");
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie la raison de l'intervention
        /// </summary>
        /// <param name="healthReasonId">Raison de l'intervention</param>
        /// <param name="healthReasons">liste des raisons sanitaires</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckHealthReasonId(Guid? healthReasonId, List<HealthReason> healthReasons)
        {
            BusinessResult brCheck = new BusinessResult();

            // The reason is optional. An empty or null id raises no error. Only a given id that is
            // not found in the list is reported.
            if (GuidHelper.IsNullOrEmpty(healthReasonId) == false)
            {
                if (healthReasons.Any(r => GuidHelper.IsEqual(r.Id, (Guid)healthReasonId)) == false)
                {
                    if (healthReasons == null)
                    {
                        throw new ArgumentNullException("healthReasons");
                    }
                    
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentReasonUnknown, "Core.Health.Inputs.Errors.HealthTreatmentReasonUnknown");
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie la durée saisie, qui doit valoir 1 en vaccin
        /// </summary>
        /// <param name="duration">Durée</param>
        /// <param name="treatmentKind">Type de saisie</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckDuration(int? duration, TreatmentKind treatmentKind)
        {
            BusinessResult brCheck = new BusinessResult();

            if (duration == null)
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentDurationEmpty, "Core.Health.Inputs.Errors.HealthTreatmentDurationEmpty");
            }
            else
            {
                // Vaccines must last exactly one. For other kinds, any duration is accepted,
                // including 0 or negative values.
                if (treatmentKind == TreatmentKind.Vaccine && duration != 1)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentDurationWrong, "Core.Health.Inputs.Errors.HealthTreatmentDurationWrong");
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie le delai d'attente saisi
        /// </summary>
        /// <param name="withdrawalPeriod">délai d'attente</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckWithdrawalPeriod(int? withdrawalPeriod)
        {
            BusinessResult brCheck = new BusinessResult();

            // Only presence is required. A withdrawal period of 0 is valid.
            if (withdrawalPeriod == null)
            {
                brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentWithdrawalPeriodEmpty, "Core.Health.Inputs.Errors.HealthTreatmentWithdrawalPeriodEmpty");
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie l'opérateur saisi
        /// </summary>
        /// <param name="operatorThirdId">Operator third ID</param>
        /// <param name="thirds">list of thirds</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckOperatorThirdId(Guid? operatorThirdId, List<Third> thirds)
        {
            BusinessResult brCheck = new BusinessResult();

            // The operator is optional. When given, it must exist in the list and be either an
            // Operator or a Contact.
            if (GuidHelper.IsNullOrEmpty(operatorThirdId) == false)
            {
                if (thirds == null)
                {
                    throw new ArgumentNullException("thirds");
                }

                Third operatorThird = thirds.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, (Guid)operatorThirdId));
                if (operatorThird == null)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentOperatorUnknown, "Core.Health.Inputs.Errors.HealthTreatmentOperatorUnknown");
                }
                else if (operatorThird.ThirdType != ThirdType.Operator && operatorThird.ThirdType != ThirdType.Contact)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentOperatorNotAllowed, "Core.Health.Inputs.Errors.HealthTreatmentOperatorNotAllowed");
                }
            }

            return brCheck;
        }

        /// <summary>
        /// Vérifie le prescripteur saisi
        /// </summary>
        /// <param name="prescriberThirdId">Veterinarian third ID</param>
        /// <param name="thirds">list of thirds</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckPrescriberThirdId(Guid? prescriberThirdId, List<Third> thirds)
        {
            BusinessResult brCheck = new BusinessResult();

            // The prescriber is optional. When given, it must be a Contact that also has the
            // Veterinarian function. An Operator third is never accepted as prescriber.
            if (GuidHelper.IsNullOrEmpty(prescriberThirdId) == false)
            {
                if (thirds == null)
                {
                    throw new ArgumentNullException("thirds");
                }

                Third prescriberThird = thirds.FirstOrDefault(t => GuidHelper.IsEqual(t.Id, (Guid)prescriberThirdId));
                if (prescriberThird == null)
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentPrescriberUnknown, "Core.Health.Inputs.Errors.HealthTreatmentPrescriberUnknown");
                }
                else if (prescriberThird.ThirdType != ThirdType.Contact || !prescriberThird.ThirdFunctions.Contains(ThirdFunction.Veterinarian))
                {
                    brCheck.AddError(BusinessErrorKindsCore.Health.HealthTreatmentPrescriberNotAllowed, "Core.Health.Inputs.Errors.HealthTreatmentPrescriberNotAllowed");
                }
            }

            return brCheck;
        }

        #endregion
    }
}
