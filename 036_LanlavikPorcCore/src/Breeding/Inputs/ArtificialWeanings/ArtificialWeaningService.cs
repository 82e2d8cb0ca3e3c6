/*
 * Handles artificial weaning records for a production unit: loading, adding, updating and deleting
 * them, plus each user's stored default for the weaned average weight. Add and Update run the same
 * chain of steps. They load the robot's existing weanings and read three preference sets. Then
 * they confirm the nursing robot exists, check the batch through CheckBatch, apply
 * ArtificialWeaningRule and finally write the record. Every step runs only while the shared result
 * is still successful, so the first error skips everything after it, including completing the
 * data-access session. The default weight is stored as an invariant-culture string under the key
 * "WeanedAverageWeight" and parsed back with the same culture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Every data-access call here takes the domain from ServiceContext.Current.DomainId, so
    /// results are scoped to the caller's domain rather than to any parameter.
    /// </summary>
    public class ArtificialWeaningService : ServiceBase, IArtificialWeaningService
    {
        #region  Public methods

        /// <summary>
        /// Passes the caller's filter straight to the DAL, with no checks of its own.
        /// </summary>
        public BusinessResult<List<ArtificialWeaning>> LoadArtificialWeanings(
            Guid productionUnitId, FilterPeriodArtificialWeaning filter)
        {
            return ArtificialWeaningDal.LoadArtificialWeanings(
                ServiceContext.Current.DomainId, productionUnitId, filter);
        }

        /// <summary>
        /// Returns the Guid list produced by the DAL for this unit in the current domain.
        /// </summary>
        public BusinessResult<List<Guid>> LoadArtificialWeaningBatches(Guid productionUnitId)
        {
            return ArtificialWeaningDal.LoadArtificialWeaningBatches(ServiceContext.Current.DomainId, productionUnitId);
        }

        /// <summary>
        /// Needs a non-null artificialWeaning, since its NursingRobotId is read before any check.
        /// CheckBatch may also set its BatchId to null before the insert.
        /// </summary>
        public BusinessResult AddArtificialWeaning(
            int specificationId, Guid farmId, Guid productionUnitId, ArtificialWeaning artificialWeaning)
        {
            var result = new BusinessResult();
            BusinessResult<PreferenceLimit> resultPreferenceLimit = null;
            BusinessResult<PreferenceInputProductionUnit> resultPreference = null;
            var batchesManagementMode = BatchesManagementMode.Free;
            var preferenceService = new PreferenceService();

            // The session is built on the same result that every step merges into. Complete is
            // reached only if no step failed, so any error leaves the session uncompleted.
            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // The filter sets only NursingRobotIds, so this loads every existing weaning of
                // the same robot. That list is the comparison set for the business rule further
                // down.
                var resultWeanings = LoadArtificialWeanings(
                    productionUnitId, new FilterPeriodArtificialWeaning { NursingRobotIds = new List<Guid> { artificialWeaning.NursingRobotId } });
                result.Merge(resultWeanings);

                if (result.IsSuccess)
                {
                    // Lit les préférences des seuils alertes de bande
                    resultPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    result.Merge(resultPreferenceLimit);
                }

                if (result.IsSuccess)
                {
                    // Lit les préférences pour les bandes de la saisie
                    resultPreference = preferenceService.LoadPreferenceInputProductionUnit(
                        specificationId, farmId, productionUnitId);
                    result.Merge(resultPreference);
                }

                if (result.IsSuccess)
                {
                    // Lit le mode de gestion des bandes
                    var resultBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                    result.Merge(resultBatchesManagement);
                    // If this load failed, result is already failed and later steps are skipped.
                    // The Free fallback only avoids reading Value from a failed result.
                    batchesManagementMode = resultBatchesManagement.IsSuccess
                        ? resultBatchesManagement.Value.BatchesManagementMode
                        : BatchesManagementMode.Free;
                }
                
                if (result.IsSuccess)
                {
                    // A successful lookup that returns null means the robot is unknown for this
                    // unit. That case is reported as an error on the NursingRobotId field.
                    var resultNursingRobot = NursingRobotDal.LoadNursingRobot(
                        ServiceContext.Current.DomainId, productionUnitId, artificialWeaning.NursingRobotId);
                    result.Merge(resultNursingRobot);
                    if (result.IsSuccess && resultNursingRobot.Value == null)
                    {
                        result.AddError(
                            () => artificialWeaning.NursingRobotId, BusinessErrorKindsCore.ArtificialWeaning.NursingRobotInvalid,
                            "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.NursingRobotInvalid");
                    }
                }

                if (result.IsSuccess)
                {
                    // Contrôle de la bande
                    result.Merge(CheckBatch(specificationId, productionUnitId, artificialWeaning, batchesManagementMode));
                }

                if(result.IsSuccess)
                {
                    // Contrôle de métier des sevrages
                    result.Merge(ArtificialWeaningRule.CheckArtificialWeaning(
                        artificialWeaning, resultWeanings.Value, resultPreferenceLimit.Value,
                        resultPreference.Value, false));
                }

                if (result.IsSuccess)
                {
                    // Insère le sevrage
                    result.Merge(ArtificialWeaningDal.AddArtificialWeaning(
                        ServiceContext.Current.DomainId, productionUnitId, artificialWeaning));
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same step order as AddArtificialWeaning. The robot's loaded weanings can
        /// include the stored copy of the record being updated.
        /// </summary>
        public BusinessResult UpdateArtificialWeaning(
            int specificationId, Guid farmId, Guid productionUnitId, ArtificialWeaning artificialWeaning)
        {
            var result = new BusinessResult();
            BusinessResult<PreferenceLimit> resultPreferenceLimit = null;
            BusinessResult<PreferenceInputProductionUnit> resultPreference = null;
            var batchesManagementMode = BatchesManagementMode.Free;
            var preferenceService = new PreferenceService();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                var resultWeanings = LoadArtificialWeanings(
                    productionUnitId, new FilterPeriodArtificialWeaning { NursingRobotIds = new List<Guid> { artificialWeaning.NursingRobotId} });
                result.Merge(resultWeanings);

                if (result.IsSuccess)
                {
                    // Lit les préférences des seuils alertes de bande
                    resultPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    result.Merge(resultPreferenceLimit);
                }

                if (result.IsSuccess)
                {
                    // Lit les préférences pour les bandes de la saisie
                    resultPreference = preferenceService.LoadPreferenceInputProductionUnit(
                        specificationId, farmId, productionUnitId);
                    result.Merge(resultPreference);
                }

                if (result.IsSuccess)
                {
                    // Lit le mode de gestion des bandes
                    var resultBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                    result.Merge(resultBatchesManagement);
                    batchesManagementMode = resultBatchesManagement.IsSuccess
                        ? resultBatchesManagement.Value.BatchesManagementMode
                        : BatchesManagementMode.Free;
                }

                if (result.IsSuccess)
                {
                    var resultNursingRobot = NursingRobotDal.LoadNursingRobot(
                        ServiceContext.Current.DomainId, productionUnitId, artificialWeaning.NursingRobotId);
                    result.Merge(resultNursingRobot);
                    if (result.IsSuccess && resultNursingRobot.Value == null)
                    {
                        result.AddError(
                            () => artificialWeaning.NursingRobotId, BusinessErrorKindsCore.ArtificialWeaning.NursingRobotInvalid,
                            "Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaningForm.NursingRobotInvalid");
                    }
                }

                if (result.IsSuccess)
                {
                    // Contrôle de la bande
                    result.Merge(CheckBatch(specificationId, productionUnitId, artificialWeaning, batchesManagementMode));
                }

                if (result.IsSuccess)
                {
                    // Contrôle de métier des sevrages
                    result.Merge(ArtificialWeaningRule.CheckArtificialWeaning(
                        artificialWeaning, resultWeanings.Value, resultPreferenceLimit.Value,
                        resultPreference.Value, false));
                }

                if (result.IsSuccess)
                {
                    // The DAL updates a list, so the single weaning is wrapped in a one-element
                    // list.
                    result.Merge(ArtificialWeaningDal.UpdateArtificialWeanings(
                    ServiceContext.Current.DomainId, productionUnitId, new List<ArtificialWeaning> { artificialWeaning }));
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Validates the weaning's batch against the schedule when batch management is active. In
        /// Free mode it instead clears the batch, changing the caller's object. For example, with
        /// an active mode and a BatchId missing from the schedule, BatchUnknown is added and no
        /// parameters are built.
        /// </summary>
        private static BusinessResult CheckBatch(
            int specificationId, Guid productionUnitId, ArtificialWeaning artificialWeaning, BatchesManagementMode batchesManagementMode)
        {
            var result = new BusinessResult();

            // Si MCG active
            if (batchesManagementMode != BatchesManagementMode.Free)
            {
                var batchService = new BatchService();
                // Loads the schedule for the ArtificialWeaning batch part only, so batches planned
                // for other parts do not count as known.
                var resultSchedules = batchService.LoadBatchSchedule(specificationId, productionUnitId, BatchPart.ArtificialWeaning);
                var breedingParams = new List<BatchBreedingEventParams>();
                result.Merge(resultSchedules);

                // Contrôle que la bande existe et est bien dans le planning
                if (result.IsSuccess)
                {
                    // On doit pouvoir accéder à la bande du sevrage dans le planning
                    if (resultSchedules.Value.Batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, artificialWeaning.BatchId)) == null)
                    {
                        // Reuses the error kinds and message key of ordinary weanings.
                        result.AddError(() => artificialWeaning.BatchId, BusinessErrorKindsCore.Weaning.BatchUnknown,
                            "Core.Breeding.Inputs.Weanings.Errors.BatchUnknown");
                    }
                    else
                    {
                        // Prépare les comparaisons à faire sur le sevrage
                        var param = new BatchBreedingEventParams
                        {
                            Id = artificialWeaning.Id,
                            Kind = BreedingEventKind.Weaning,
                            Nature = BreedingEventNature.ArtificialWeaning,
                            WeaningDate = artificialWeaning.WeaningDate,
                            BatchId = artificialWeaning.BatchId
                        };
                        breedingParams.Add(param);
                    }

                    // Contrôle de la bande attachée a l'événement
                    var resultCheckBatch = BatchRule.CheckBatches(breedingParams, resultSchedules.Value);
                    result.Merge(resultCheckBatch);
                    // Any item returned by BatchRule.CheckBatches counts as a conflict for this
                    // weaning's date and batch, reported as one BatchInvalid error.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultCheckBatch.Value))
                    {
                        result.AddError(() => artificialWeaning.BatchId, BusinessErrorKindsCore.Weaning.BatchInvalid,
                            "Core.Breeding.Inputs.Weanings.Errors.BatchInvalid");
                    }
                }
            }
            else
            {
                // Without batch management no batch is kept, so the saved record carries a null
                // BatchId whatever the caller sent.
                artificialWeaning.BatchId = null;
            }
            return result;
        }

        /// <summary>
        /// Deletes by id within the current domain, with no rule check or session here.
        /// </summary>
        public BusinessResult DeleteArtificialWeanings(List<Guid> artificialWeaningIds)
        {
            return ArtificialWeaningDal.DeleteArtificialWeanings(ServiceContext.Current.DomainId, artificialWeaningIds);
        }

        /// <summary>
        /// Value is set to an empty object first, so a failed load still returns a non-null Value
        /// whose weight is unset.
        /// </summary>
        public BusinessResult<DefaultValueArtificialWeaning> LoadDefaultValues(
            Guid farmId, Guid productionUnitId, Guid userId)
        {
            var result = new BusinessResult<DefaultValueArtificialWeaning>();
            result.Value = new DefaultValueArtificialWeaning();
            // Reads the per-user, per-unit values of the form key IAAANW. The two null arguments
            // and DefaultValueConceptKind.None match the ones passed by SaveDefaultValue.
            var resultDefaultValues = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null,
                productionUnitId, DefaultValueConceptKind.None, EnumHelper.GetDataValue(DefaultValueForm.IAAANW));
            result.Merge(resultDefaultValues);

            if (result.IsSuccess)
            {
                var defaultValueArtificialWeaning = new DefaultValueArtificialWeaning();
                // A missing key leaves WeanedAverageWeight unset rather than zero.
                if (resultDefaultValues.Value.ContainsKey("WeanedAverageWeight"))
                {
                    // Invariant culture matches SaveDefaultValue, so a stored "12.5" reads back as
                    // 12.5m whatever the current culture. A malformed string makes decimal.Parse
                    // throw instead of adding an error to the result.
                    defaultValueArtificialWeaning.WeanedAverageWeight = decimal.Parse(
                        resultDefaultValues.Value["WeanedAverageWeight"],
                        CultureInfo.InvariantCulture);
                }
                result.Value = defaultValueArtificialWeaning;
            }

            return result;
        }

        public BusinessResult SaveDefaultValue(
            Guid productionUnitId, Guid userId, DefaultValueArtificialWeaning defaultValue)
        {

            // A null argument throws instead of returning a failed result.
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            var defaultValuesFieldsAndValues = new Dictionary<string, string>();
            // With no weight, an empty dictionary is passed to the DAL.
            if (defaultValue.WeanedAverageWeight.HasValue)
            {
                // Formatting with the invariant culture writes 12.5 as "12.5" even under a
                // comma-decimal culture, which is the form LoadDefaultValues parses.
                defaultValuesFieldsAndValues.Add("WeanedAverageWeight",
                    defaultValue.WeanedAverageWeight.Value.ToString(CultureInfo.InvariantCulture));
            }
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null,
                productionUnitId, DefaultValueConceptKind.None,
                EnumHelper.GetDataValue(DefaultValueForm.IAAANW), defaultValuesFieldsAndValues);
        }

        #endregion
    }
}
