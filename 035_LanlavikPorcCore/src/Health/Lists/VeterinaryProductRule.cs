/*
 * Validates veterinary product data and builds a product from a repository entry, using static
 * methods that share no state. CheckVeterinaryProduct is the entry point. It checks mandatory
 * fields first, and only when those pass does it require a therapeutic class. It then runs the
 * interval and duration rule and the use-date rule, and attaches each result to the product
 * property the user should correct. CheckMedicationInterval and CheckUseDate are public and can
 * also be called on raw values. The conversion method copies a repository product into a new
 * VeterinaryProduct and links it back to its source key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Health;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Règle des produits vétérinaires.
    /// </summary>
    public static class VeterinaryProductRule
    {
        /// <summary>
        /// Vérifie la conformité d'un produit vétérinaire.
        /// </summary>
        /// <param name="veterinaryProduct">Produit vétérinaire à vérifier.</param>
        /// <param name="therapeuticClass">Classe thérapeutique.</param>
        /// <param name="healthUnit">Unité sanitaire.</param>
        public static BusinessResult CheckVeterinaryProduct(VeterinaryProduct veterinaryProduct, TherapeuticClass therapeuticClass, HealthUnit healthUnit)
        {
            // Mandatory-field errors accumulate here. If any are found, the interval and date
            // checks below are skipped, so the caller only sees the missing fields.
            BusinessResult businessResult = CheckVeterinaryProductMandatory(veterinaryProduct, healthUnit);
            // The null therapeutic class only throws once mandatory fields pass, so an incomplete
            // product returns its errors instead of an exception.
            if (businessResult.IsSuccess && therapeuticClass == null)
            {
                throw new ArgumentNullException("therapeuticClass");
            }
            if (businessResult.IsSuccess)
            {
                // Whether the product is a vaccine comes from the therapeutic class, not from the
                // product itself.
                BusinessResult medicationIntervalResult = CheckMedicationInterval(therapeuticClass.IsVaccine, veterinaryProduct.MedicationInterval, veterinaryProduct.Duration);
                // CheckMedicationInterval adds at most one error per call. The whole result
                // therefore lands on one property: on Duration when the duration must change, and
                // otherwise on MedicationInterval, which includes the vaccine and empty-interval
                // cases.
                if (medicationIntervalResult.HasViolations(BusinessErrorKindsCore.Health.VeterinaryProductDurationWrong))
                {
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.Duration, medicationIntervalResult));
                }
                else
                {
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.MedicationInterval, medicationIntervalResult));
                }

                // A start date later than the end date is reported against StartUseDate.
                businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.StartUseDate, CheckUseDate(veterinaryProduct.StartUseDate, veterinaryProduct.EndUseDate)));

            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie les champs obligatoires d'un produit vétérinaire.
        /// </summary>
        /// <param name="veterinaryProduct">Produit vétérinaire à vérifier.</param>
        /// <param name="healthUnit">Unité sanitaire.</param>
        private static BusinessResult CheckVeterinaryProductMandatory(VeterinaryProduct veterinaryProduct, HealthUnit healthUnit)
        {
            // Each check runs independently, so every missing field is reported in a single pass.
            BusinessResult businessResult = new BusinessResult();
            if (string.IsNullOrEmpty(veterinaryProduct.Name))
            {
                businessResult.AddError(() => veterinaryProduct.Name, BusinessErrorKindsCore.Health.VeterinaryProductNameMandatory, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductNameMandatory");
            }
            if (veterinaryProduct.TherapeuticClassId.IsNullOrEmpty())
            {
                businessResult.AddError(() => veterinaryProduct.TherapeuticClassId, BusinessErrorKindsCore.Health.VeterinaryProductTherapeuticClassMandatory, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductTherapeuticClassMandatory");
            }
            if (!veterinaryProduct.HealthUnitId.HasValue)
            {
                businessResult.AddError(() => veterinaryProduct.HealthUnitId, BusinessErrorKindsCore.Health.VeterinaryProductHealthUnitMandatory, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductHealthUnitMandatory");
            }
            if (!veterinaryProduct.WithdrawalPeriod.HasValue)
            {
                businessResult.AddError(() => veterinaryProduct.WithdrawalPeriod, BusinessErrorKindsCore.Health.VeterinaryProductWithDrawalPeriodMandatory, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductWithDrawalPeriodMandatory");
            }
            // With a null healthUnit the unit factor is never required. Otherwise it is required
            // only when the unit's InputUnitFactor is List.
            if (healthUnit != null)
            {
                if (!veterinaryProduct.UnitFactorId.HasValue && healthUnit.InputUnitFactor == HealthInputKind.List)
                {
                    businessResult.AddError(() => veterinaryProduct.UnitFactorId, BusinessErrorKindsCore.Health.VeterinaryProductUnitFactorIdMandatory, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductUnitFactorIdMandatory");
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Vérifie la validité du couple d'informations (délai de mise en oeuvre, durée préconisée).
        /// </summary>
        /// <param name="isVaccin">Vrai si l'intervention est une vaccination..</param>
        /// <param name="medicationInterval">Délai de mise en oeuvre de l'intervention.</param>
        /// <param name="duration">Durée préconisée de l'intervention.</param>
        public static BusinessResult CheckMedicationInterval(bool isVaccin, int? medicationInterval, int? duration)
        {
            BusinessResult businessResult = new BusinessResult();

            // The arithmetic below treats the interval as hours and the duration as days at 24
            // hours each.
            if (medicationInterval.HasValue)
            {
                // A vaccine must not have an interval. A vaccine with no interval falls through to
                // the final else-if, which skips vaccines, so it gets no error.
                if (isVaccin)
                {
                    businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductMedicationIntervalNotEmpty, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalNotEmpty");

                }
                else
                {
                    // A null duration with an interval set produces no error.
                    if (duration.HasValue && duration.Value > 0)
                    {
                        if (duration.Value == 1)
                        {
                            // For a one-day treatment the interval must be one of these values,
                            // and 0 is allowed. The list is passed to the message joined as "0, 1,
                            // 2, 3, 4, 6, 8, 12".
                            List<int> listIntervalRight = new List<int> { 0, 1, 2, 3, 4, 6, 8, 12 };
                            if (listIntervalRight.Contains(medicationInterval.Value) == false)
                            {
                                businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductMedicationIntervalWrong, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalWrong1", string.Join(", ", listIntervalRight));
                            }
                        }
                        else
                        {
                            // For a multi-day treatment 0 is absent from the list. An interval of
                            // 0 is therefore rejected in the under-24 branch and never reaches the
                            // modulo operations below.
                            List<int> listIntervalWrong = new List<int> { 1, 2, 3, 4, 6, 8, 12 };

                            // An interval under 24 that is in the list is accepted without any
                            // check that it fits the duration.
                            if (medicationInterval.Value < 24)
                            {
                                if (listIntervalWrong.Contains(medicationInterval.Value) == false)
                                {
                                    businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductMedicationIntervalWrong, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalWrong2", string.Join(", ", listIntervalWrong));
                                }
                            }
                            else if (medicationInterval.Value > 999)
                            {
                                // The 999 ceiling is tested before the multiple-of-24 rule, so an
                                // interval of 1000 gets this message rather than the list message.
                                businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductMedicationIntervalWrong, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalWrong3", 999);
                            }
                            else if (medicationInterval.Value % 24 > 0)
                            {
                                // Example: an interval of 30 gives 30 % 24 = 6, which is rejected
                                // with the same list message as the small values.
                                businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductMedicationIntervalWrong, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalWrong2", string.Join(", ", listIntervalWrong));
                            }
                            else if ((duration.Value - 1) * 24 % medicationInterval.Value > 0)
                            {
                                // The suggested duration rounds the span to a whole number of
                                // intervals, converts it back to days and adds the first day. For
                                // duration 4 and interval 48, 72 / 48 = 1.5 intervals, giving 48 /
                                // 24 + 1 = 3 or 96 / 24 + 1 = 5 depending on the rounding.
                                int minValue = (int)Math.Round(default(Math.RoundKind), (duration.Value - 1) * 24m / medicationInterval.Value, 0) * medicationInterval.Value / 24 + 1;
                                // The interval is a multiple of 24 here, so the integer division
                                // is exact and the rounding changes nothing. For 48 this gives 3,
                                // one interval plus the first day.
                                int roundValue = (int)Math.Round(default(Math.RoundKind), (decimal)(medicationInterval.Value / 24 + 1), 0);

                                // The kind DurationWrong makes CheckVeterinaryProduct attach this
                                // error to Duration. The two candidates pass through Math.Max to
                                // form the suggested value.
                                businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductDurationWrong, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalWrong4", Math.Max(minValue, roundValue));
                            }
                        }
                    }
                    else if (duration == 0)
                    {
                        // A zero duration with an interval set is reported as a duration error.
                        businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductDurationWrong, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalWrong5");
                    }
                }
            }
            else if (isVaccin == false && duration.HasValue)
            {
                // A non-vaccine product with a duration but no interval is rejected. If both are
                // empty, there is no error.
                businessResult.AddError(BusinessErrorKindsCore.Health.HealthTreatmentMedicationIntervalEmpty, "Core.Health.Inputs.Errors.HealthTreatmentMedicationIntervalEmpty");
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifie la validité de la date de début et la date de fin d'utilisation d'un produit vétérinaire.
        /// </summary>
        /// <param name="startUseDate">Date de début d'utilisation du produit vétérinaire.</param>
        /// <param name="endUseDate">Date de fin d'utilisation du produit vétérinaire.</param>
        public static BusinessResult CheckUseDate(DateTime? startUseDate, DateTime? endUseDate)
        {
            BusinessResult businessResult = new BusinessResult();
            // The check runs only when both dates are set, and they are compared with
            // DateComparisonType.DateOnly.
            if (startUseDate.HasValue && endUseDate.HasValue && startUseDate.IsGreaterThan(endUseDate, DateComparisonType.DateOnly))
            {
                businessResult.AddError(BusinessErrorKindsCore.Health.VeterinaryProductUseDateError, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductUseDateError");
            }

            return businessResult;
        }

        #region Repository
        /// <summary>
        /// Convertit une RepositoryVeterinaryProduct en VeterinaryProduct.
        /// </summary>
        /// <param name="repositoryProduct">Produit du référentiel</param>
        /// <param name="veterinaryProductId">id du nouveau VeterinaryProduct.</param>
        public static VeterinaryProduct ConvertRepositoryVeterinaryProductToVeterinaryProduct(RepositoryVeterinaryProduct repositoryProduct, Guid veterinaryProductId, bool isLinkLocked)
        {
            if (repositoryProduct == null)
            {
                // A null source throws rather than producing an empty product.
                throw new ArgumentNullException("repositoryProduct");
            }

            // The caller supplies the new Id. The repository's Project* identifiers fill the local
            // HealthUnitId, UnitFactorId, AdministrationRouteId and TherapeuticClassId, and
            // HealthReasonId starts empty.
            VeterinaryProduct veterinaryProduct = new VeterinaryProduct()
            {
                Id = veterinaryProductId,
                HealthReasonId = null,
                Name = repositoryProduct.Name,
                ShortName = repositoryProduct.ShortName,
                StartUseDate = repositoryProduct.StartUseDate,
                EndUseDate = repositoryProduct.EndUseDate,
                WithdrawalPeriod = repositoryProduct.WithdrawalPeriod,
                ChineWithdrawalPeriod = repositoryProduct.ChineWithdrawalPeriod,
                MarketingAuthorizationNo = repositoryProduct.MarketingAuthorizationNo,
                Comment = repositoryProduct.Comment,
                DoseLevel = repositoryProduct.DoseLevel,
                HealthUnitId = repositoryProduct.ProjectHealthUnitId,
                UnitFactorId = repositoryProduct.ProjectUnitFactorId,
                AdministrationRouteId = repositoryProduct.ProjectAdministrationRouteId,
                Duration = repositoryProduct.Duration,
                MedicationInterval = repositoryProduct.MedicationInterval,
                TherapeuticClassId = repositoryProduct.ProjectTherapeuticClassId,
                RepositoryConceptLinks = new RepositoryConceptLinks()
            };

            // The link records which repository entry the product came from. repositoryProduct.Key
            // must be non-null because its RepositoryId is read here, and isLinkLocked is copied
            // onto the link as given.
            veterinaryProduct.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink()
            {
                Key = repositoryProduct.Key,
                RepositoryId = repositoryProduct.Key.RepositoryId,
                IsLocked = isLinkLocked
            });
            // Every converted product starts out visible.
            veterinaryProduct.Visible = true;

            return veterinaryProduct;
        }

        #endregion Repository
    }
}
