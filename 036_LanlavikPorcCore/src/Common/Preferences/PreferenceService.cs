using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Preferences;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Preferences
{
    /// <summary>
    /// Exposes the pig-breeding preferences, loading and saving them at four levels: specification,
    /// domain, farm and production unit, plus per-user farm and farm-group settings. Every call is
    /// scoped to the domain of the current service context, except the specification load, which
    /// passes no domain. Update methods that write more than one record do so inside one data
    /// access session, which is completed only when every step succeeded.
    /// </summary>
    public class PreferenceService : Lanlavik.ServiceModel.ServiceBase, IPreferenceService
    {
        #region General

        /// <summary>
        /// Loads the preference definitions.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        public BusinessResult<List<PreferenceDefinition>> LoadPreferenceDefinitions(int specificationId)
        {
            return PreferenceDal.LoadPreferenceDefinitions(specificationId);
        }

        #endregion

        #region Limit

        /// <summary>
        /// Loads the breeding preference limit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <returns>
        /// PreferenceBreedingLimit
        /// </returns>
        public BusinessResult<PreferenceLimit> LoadPreferenceBreedingLimit(int specificationId)
        {
            // Limits are stored once per domain, so no entity id is passed.
            return PreferenceDal.LoadPreferenceEntity<PreferenceLimit>(specificationId, ServiceContext.Current.DomainId, SaveLevel.Domain, null, PreferenceCategory.Limit);
        }

        /// <summary>
        /// Updates the preference breeding limit.
        /// </summary>
        /// <param name="breedingLimit">The breeding limit.</param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        public BusinessResult UpdatePreferenceBreedingLimit(PreferenceLimit breedingLimit)
        {
            return PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.Domain, null, breedingLimit);
        }

        #endregion

        #region Target alert

        /// <summary>
        /// Loads the breeding target alert.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit identifier.</param>
        /// <returns>
        /// PreferenceBreedingTargetAlert
        /// </returns>
        public BusinessResult<PreferenceTargetAlert> LoadPreferenceBreedingTargetAlert(int specificationId, System.Guid productionUnitId)
        {
            // 0 - Load the target alert
            var breedingTargetAlertResult = PreferenceDal.LoadPreferenceEntity<PreferenceTargetAlert>(specificationId, ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, PreferenceCategory.TargetAlert);

            // The order of the derived values matters. Each total born number is set before the
            // rates that divide by it. Batch liveborn, total born and weaned numbers are set
            // before the batch rates that use them. Every derived field is overwritten on each
            // load, so values stored for these fields are never returned.
            if (breedingTargetAlertResult.IsSuccess)
            {
                // 1 - Calculated values - Careers - total born number by litter - target
                breedingTargetAlertResult.Value.CareerTotalBornNumberByLitterTarget = breedingTargetAlertResult.Value.CareerLivebornNumberByLitterTarget + breedingTargetAlertResult.Value.CareerStillbornNumberByLitterTarget;

                // 1 - Calculated values - Careers - total born number by litter - alert
                breedingTargetAlertResult.Value.CareerTotalBornNumberByLitterAlert = breedingTargetAlertResult.Value.CareerLivebornNumberByLitterAlert + breedingTargetAlertResult.Value.CareerStillbornNumberByLitterAlert;

                // 1 - Calculated values - Careers - stillborn rate on total born - target
                breedingTargetAlertResult.Value.CareerStillbornRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornTarget(breedingTargetAlertResult.Value.CareerTotalBornNumberByLitterTarget, breedingTargetAlertResult.Value.CareerLivebornNumberByLitterTarget);

                // 1 - Calculated values - Careers - stillborn rate on total born - alert
                breedingTargetAlertResult.Value.CareerStillbornRateOnTotalBornAlert = PreferenceTargetAlertRule.ComputeCareerStillbornRateOnTotalBornAlert(breedingTargetAlertResult.Value.CareerTotalBornNumberByLitterAlert, breedingTargetAlertResult.Value.CareerLivebornNumberByLitterAlert);

                // 1 - Calculated values - Careers - mortality rate on liveborn - target
                breedingTargetAlertResult.Value.CareerMortalityRateOnLivebornTarget = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornTarget(breedingTargetAlertResult.Value.CareerLivebornNumberByLitterTarget, breedingTargetAlertResult.Value.CareerWeanedPigletsNumberByLitterTarget);

                // 1 - Calculated values - Careers - mortality rate on liveborn - alert
                breedingTargetAlertResult.Value.CareerMortalityRateOnLivebornAlert = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnLivebornAlert(breedingTargetAlertResult.Value.CareerLivebornNumberByLitterAlert, breedingTargetAlertResult.Value.CareerWeanedPigletsNumberByLitterAlert);

                // 1 - Calculated values - Careers - mortality rate on total born - target
                breedingTargetAlertResult.Value.CareerMortalityRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornTarget(breedingTargetAlertResult.Value.CareerTotalBornNumberByLitterTarget, breedingTargetAlertResult.Value.CareerWeanedPigletsNumberByLitterTarget);

                // 1 - Calculated values - Careers - mortality rate on total born - alert
                breedingTargetAlertResult.Value.CareerMortalityRateOnTotalBornAlert = PreferenceTargetAlertRule.ComputeCareerMortalityRateOnTotalBornAlert(breedingTargetAlertResult.Value.CareerTotalBornNumberByLitterAlert, breedingTargetAlertResult.Value.CareerWeanedPigletsNumberByLitterAlert);

                // 1 - Calculated values - Careers - weaned by sow per year - target
                breedingTargetAlertResult.Value.CareerWeanedNumberBySowByYearTarget = PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearTarget(breedingTargetAlertResult.Value.CareerWeanedPigletsNumberByLitterTarget, breedingTargetAlertResult.Value.CareerBetweenTwoFarrowingsIntervalTarget);

                // 1 - Calculated values - Careers - weaned by sow per year - alert
                breedingTargetAlertResult.Value.CareerWeanedNumberBySowByYearAlert = PreferenceTargetAlertRule.ComputeCareerWeanedNumberBySowByYearAlert(breedingTargetAlertResult.Value.CareerWeanedPigletsNumberByLitterAlert, breedingTargetAlertResult.Value.CareerBetweenTwoFarrowingsIntervalAlert);

                // 1 - Calculated values - Batches - covered sows number - target
                breedingTargetAlertResult.Value.BatchCoveredSowsNumberTarget = PreferenceTargetAlertRule.ComputeBatchCoveredSowsNumberTarget(breedingTargetAlertResult.Value.BatchCoveringNumberTarget, breedingTargetAlertResult.Value.BatchCoveredGiltsNumberTarget);

                // 1 - Calculated values - Batches - fertility rate - target
                breedingTargetAlertResult.Value.BatchFertilityRateTarget = PreferenceTargetAlertRule.ComputeBatchFertilityRateTarget(breedingTargetAlertResult.Value.BatchInPigSowsNumberTarget, breedingTargetAlertResult.Value.BatchCoveringNumberTarget);

                // 1 - Calculated values - Batches - returns to heat rate - target
                breedingTargetAlertResult.Value.BatchReturnsToHeatRateTarget = PreferenceTargetAlertRule.ComputeBatchReturnsToHeatRateTarget(breedingTargetAlertResult.Value.BatchReturnsToHeatNumberTarget, breedingTargetAlertResult.Value.BatchCoveringNumberTarget);

                // 1 - Calculated values - Batches - farrowing rate - target
                breedingTargetAlertResult.Value.BatchFarrowingRateTarget = PreferenceTargetAlertRule.ComputeBatchFarrowingRateTarget(breedingTargetAlertResult.Value.BatchFarrowingNumberTarget, breedingTargetAlertResult.Value.BatchCoveringNumberTarget);

                // 1 - Calculated values - Batches - liveborn number - target
                breedingTargetAlertResult.Value.BatchLivebornNumberTarget = PreferenceTargetAlertRule.ComputeBatchLivebornNumberTarget(breedingTargetAlertResult.Value.CareerLivebornNumberByLitterTarget, breedingTargetAlertResult.Value.BatchFarrowingNumberTarget);

                // 1 - Calculated values - Batches - total born number - target
                breedingTargetAlertResult.Value.BatchTotalBornNumberTarget = PreferenceTargetAlertRule.ComputeBatchTotalBornNumberTarget(breedingTargetAlertResult.Value.CareerLivebornNumberByLitterTarget, breedingTargetAlertResult.Value.CareerStillbornNumberByLitterTarget, breedingTargetAlertResult.Value.BatchFarrowingNumberTarget);

                // 1 - Calculated values - Batches - stillborn rate on total born - target
                breedingTargetAlertResult.Value.BatchStillbornRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeBatchStillbornRateOnTotalBornTarget(breedingTargetAlertResult.Value.BatchTotalBornNumberTarget, breedingTargetAlertResult.Value.BatchLivebornNumberTarget);

                // 1 - Calculated values - Batches - weaned piglets number - target
                breedingTargetAlertResult.Value.BatchWeanedPigletsNumberTarget = PreferenceTargetAlertRule.ComputeBatchWeanedPigletsNumberTarget(breedingTargetAlertResult.Value.CareerWeanedPigletsNumberByLitterTarget, breedingTargetAlertResult.Value.BatchFarrowingNumberTarget);

                // 1 - Calculated values - Batches - mortality rate on liveborn - target
                breedingTargetAlertResult.Value.BatchMortalityRateOnLivebornTarget = PreferenceTargetAlertRule.ComputeBatchMortalityRateOnLivebornTarget(breedingTargetAlertResult.Value.BatchLivebornNumberTarget, breedingTargetAlertResult.Value.BatchWeanedPigletsNumberTarget);

                // 1 - Calculated values - Batches - mortality rate on total born - target
                breedingTargetAlertResult.Value.BatchMortalityRateOnTotalBornTarget = PreferenceTargetAlertRule.ComputeBatchMortalityRateOnTotalBornTarget(breedingTargetAlertResult.Value.BatchTotalBornNumberTarget, breedingTargetAlertResult.Value.BatchWeanedPigletsNumberTarget);
            }

            // 2 - Calculated values - farm
            if (breedingTargetAlertResult.IsSuccess)
            {
                // 2.1 - Calculated values - farm - batches - covering group number by year - target
                var batchesManagementPreference = LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                int? period = null;
                // Outside Single mode the period comes from the batch schedule. If the schedule
                // fails to load or is null, the period stays null and the yearly figures below
                // receive null.
                if (batchesManagementPreference.Value.BatchesManagementMode != BatchesManagementMode.Single)
                {
                    var breedingBatchService = new BatchService();
                    var batchScheduleResult = breedingBatchService.LoadBatchSchedule(specificationId, productionUnitId, BatchPart.None);
                    if (batchScheduleResult.IsSuccess && batchScheduleResult.Value != null)
                    {
                        var batchSchedule = batchScheduleResult.Value;
                        if (batchSchedule.IrregularInterval == null)
                        {
                            period = batchSchedule.RegularInterval;
                        }
                        else
                        {
                            // The average interval spreads one irregular interval over the whole
                            // cycle. With RegularInterval 21, GroupNumber 7 and IrregularInterval
                            // 28, the period is (21 * 6 + 28) / 7 = 154 / 7 = 22. This is integer
                            // arithmetic on nullable ints, so any fraction is truncated, and a
                            // null operand makes the period null.
                            period = (batchSchedule.RegularInterval * (batchSchedule.GroupNumber - 1) + batchSchedule.IrregularInterval) / batchSchedule.GroupNumber;
                        }
                    }
                }
                else
                {
                    // In Single mode there is no schedule, so the period entered in the target
                    // alert itself is used.
                    period = breedingTargetAlertResult.Value.BatchPeriod;
                }

                // The covering group count per year must be computed before the two yearly totals
                // below, because both of them read it.
                breedingTargetAlertResult.Value.BatchCoveringGroupNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchCoveringGroupNumberByYear(period);

                // 2.1 - Calculated values - farm - batches - weaned number by year - target
                breedingTargetAlertResult.Value.BatchWeanedNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchWeanedNumberByYearTarget(breedingTargetAlertResult.Value.BatchWeanedPigletsNumberTarget, breedingTargetAlertResult.Value.BatchCoveringGroupNumberByYearTarget);

                // 2.2 - Calculated values - farm - batches - weaned sow number by year - target
                breedingTargetAlertResult.Value.BatchWeanedSowNumberByYearTarget = PreferenceTargetAlertRule.ComputeBatchWeanedSowNumberByYearTarget(breedingTargetAlertResult.Value.BatchFarrowingNumberTarget, breedingTargetAlertResult.Value.BatchCoveringGroupNumberByYearTarget);
            }

            return breedingTargetAlertResult;
        }

        /// <summary>
        /// Saves the preference breeding target alert.
        /// </summary>
        /// <param name="productionUnitId">The production unit identifier.</param>
        /// <param name="breedingTargetAlert">The breeding target alert.</param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        public BusinessResult SavePreferenceBreedingTargetAlert(System.Guid productionUnitId, PreferenceTargetAlert breedingTargetAlert)
        {
            return PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, breedingTargetAlert);
        }

        #endregion

        #region Input

        /// <summary>
        /// Loads the user preference farm.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <returns>
        /// UserPreferenceFarm
        /// </returns>
        public BusinessResult<UserPreferenceFarm> LoadUserPreferenceFarm(int specificationId, System.Guid userId, System.Guid farmId)
        {
            // User input preferences are kept per user and per farm.
            var userPreferenceFarmResult = PreferenceDal.LoadUserPreferenceEntity<UserPreferenceFarm>(specificationId, ServiceContext.Current.DomainId, userId, SaveLevel.Farm, farmId, PreferenceCategory.UserInput);
            
            // A null value means no stored entity for this user and farm; it is returned as is,
            // without a default.
            if (userPreferenceFarmResult.IsSuccess && userPreferenceFarmResult.Value!=null)
            {
                if (userPreferenceFarmResult.Value.IsCockpitAutomaticallyLaunched == null)
                {
                    // Cockpit automatic display - licence
                    var isCokpitAutomaticallyLicensed = ServiceContext.Current.InstalledLicence.Modules.Any(module => module.Code.GetValueOfEnum<LicenseModule>() == LicenseModule.Cockpit);
                    // This applies only when the user never set the flag; a stored value always
                    // wins. The default is the inverse of the licence: with the Cockpit module
                    // licensed it is false, without it true.
                    userPreferenceFarmResult.Value.IsCockpitAutomaticallyLaunched = !isCokpitAutomaticallyLicensed;
                }
            }

            return userPreferenceFarmResult;
        }

        /// <summary>
        /// Loads the user preference farm group.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <returns>
        /// UserPreferenceFarmGroup
        /// </returns>
        public BusinessResult<UserPreferenceFarmGroup> LoadUserPreferenceFarmGroup(int specificationId, System.Guid userId, System.Guid farmGroupId)
        {
            // Farm group preferences get no default, unlike the farm load.
            var userPreferenceFarmGroupResult = PreferenceDal.LoadUserPreferenceEntity<UserPreferenceFarmGroup>(specificationId, ServiceContext.Current.DomainId, userId, SaveLevel.Group, farmGroupId, PreferenceCategory.UserInput);

            return userPreferenceFarmGroupResult;
        }
        
        /// <summary>
        /// Saves the user preference farm.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="preference">The preference.</param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        public BusinessResult SaveUserPreferenceFarm(System.Guid userId, System.Guid farmId, UserPreferenceFarm preference)
        {
            // 1 - Save preference
            return PreferenceDal.SaveUserPreferenceEntity(ServiceContext.Current.DomainId, userId, SaveLevel.Farm, farmId, preference);
        }

        /// <summary>
        /// Saves the user preference farm group.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="preference">The preference.</param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        public BusinessResult SaveUserPreferenceFarmGroup(System.Guid userId, System.Guid farmGroupId, UserPreferenceFarmGroup preference)
        {
            // 1 - Save preference
            return PreferenceDal.SaveUserPreferenceEntity(ServiceContext.Current.DomainId, userId, SaveLevel.Group, farmGroupId, preference);
        }

        #endregion

        #region Batch

        /// <summary>
        /// Loads the preference average values.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit identifier.</param>
        /// <returns>PreferenceAverageValue</returns>
        public BusinessResult<PreferenceAverageValue> LoadPreferenceAverageValue(int specificationId, System.Guid productionUnitId)
        {
            return PreferenceDal.LoadPreferenceEntity<PreferenceAverageValue>(specificationId, ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, PreferenceCategory.BatchAverageValue);
        }

        /// <summary>
        /// Updates the preference average value.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="preferenceAverageValue">The preference average value.</param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        public BusinessResult UpdatePreferenceAverageValue(int specificationId, System.Guid productionUnitId, PreferenceAverageValue preferenceAverageValue)
        {
            // A null value would fail the comparison in step 3, so it is rejected before the
            // session opens.
            if (preferenceAverageValue == null)
            {
                throw new System.ArgumentNullException("preferenceAverageValue");
            }

            // 1 - Result
            var result = new BusinessResult();

            // The batch update and the preference save share this session, and the session is
            // completed only if both succeeded.
            using (var session = new PODataAccessSession(result))
            {
                // 2 - Load preference
                var previousPreferenceAverageValueResult = this.LoadPreferenceAverageValue(specificationId, productionUnitId);
                // The previous values must be read before the save in step 4, otherwise the
                // comparison below would see the new values.
                result.Merge(previousPreferenceAverageValueResult);

                if (result.IsSuccess)
                {
                    // 3 - Update batches if weaning age value change
                    if (previousPreferenceAverageValueResult.Value.CoveringFarrowingAverageValue != preferenceAverageValue.CoveringFarrowingAverageValue || previousPreferenceAverageValueResult.Value.AverageAgeInTheWeaning != preferenceAverageValue.AverageAgeInTheWeaning)
                    {
                        // Batches are adjusted by the difference between the previous and the new
                        // covering-farrowing value, with null counted as 0. For example, a
                        // previous value of 115 and a new value of 114 give 1. The new weaning age
                        // is passed as is, with null becoming 0. This runs only when one of the
                        // two values changed.
                        result.Merge(Lanlavik.Porc.Core.Breeding.Batches.BatchDal.UpdateWeaningAgeRegular(ServiceContext.Current.DomainId, productionUnitId, previousPreferenceAverageValueResult.Value.CoveringFarrowingAverageValue.GetValueOrDefault() - preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault()));
                    }

                    // 4 - Save preference
                    result.Merge(PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, preferenceAverageValue));
                }

                // 5 - Validate change cannot be cancelled
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Input module

        /// <summary>
        /// Loads the preference farm.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <returns>BusinessResult&lt;PreferenceInputFarm&gt;</returns>
        public BusinessResult<PreferenceInputFarm> LoadPreferenceInputFarm(int specificationId, System.Guid farmId)
        {
            // 1 - Load preference
            var preferenceInputFarmResult = PreferenceDal.LoadPreferenceEntity<PreferenceInputFarm>(specificationId, ServiceContext.Current.DomainId, SaveLevel.Farm, farmId, PreferenceCategory.InputFarm);

            // 2 - Additional inputs if necessary
            if (preferenceInputFarmResult.IsSuccess && LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.Technique))
            {
                // With the Technique module licensed this flag is forced to true whatever value is
                // stored, so saving false has no effect on later loads.
                preferenceInputFarmResult.Value.IsInputAdditionalNo = true;
            }

            return preferenceInputFarmResult;
        }

        /// <summary>
        /// Loads the preference input production unit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <returns>BusinessResult&lt;PreferenceInputProductionUnit&gt;</returns>
        public BusinessResult<PreferenceInputProductionUnit> LoadPreferenceInputProductionUnit(int specificationId, System.Guid farmId, System.Guid productionUnitId)
        {
            // 1 - Load input production unit preference
            var preferenceInputProductionUnitResult = PreferenceDal.LoadPreferenceEntity<PreferenceInputProductionUnit>(specificationId, ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, PreferenceCategory.InputProductionUnit);

            if (preferenceInputProductionUnitResult.IsSuccess)
            {
                // 2 - Load input farm preference
                var preferenceInputFarmResult = this.LoadPreferenceInputFarm(specificationId, farmId);
                // The farm preference is loaded for the tattooing check below. If it fails, the
                // whole result fails.
                preferenceInputProductionUnitResult.Merge(preferenceInputFarmResult);

                // 3 - Some input production unit preferences override some input farm preferences
                if (preferenceInputProductionUnitResult.IsSuccess && preferenceInputFarmResult.Value.IdentificationKind == IdentificationKind.Tattooing)
                {
                    // Tattooing at farm level always forces birth date input at production unit
                    // level, overriding the stored value.
                    preferenceInputProductionUnitResult.Value.IsInputBirthDate = true;
                }

                // 4 - Input module additional inputs
                if (preferenceInputProductionUnitResult.IsSuccess && LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.Technique))
                {
                    // 4.1 - Input breed preference
                    if (!preferenceInputProductionUnitResult.Value.IsTattooingWithoutCrossBreed)
                    {
                        // Breed input is forced on unless tattooing without cross breed is set.
                        preferenceInputProductionUnitResult.Value.IsInputBreed = true;
                    }

                    // 4.2 - Load specification preference multiple preference definition
                    var preferenceDefinitionsResult = this.LoadPreferenceDefinitions(specificationId);
                    preferenceInputProductionUnitResult.Merge(preferenceDefinitionsResult);

                    if (preferenceInputProductionUnitResult.IsSuccess)
                    {
                        var preferenceDefinition = preferenceDefinitionsResult.Value.FirstOrDefault(item => item.PreferenceId == Preference.InputGenealogy);

                        // 4.3 - Read only genealogy preference
                        if (preferenceDefinition!=null && preferenceDefinition.ReadOnly)
                        {
                            preferenceInputProductionUnitResult.Value.IsInputGenealogy = true;
                        }
                        else
                        {
                            // 4.4 - Load input genealogy default value
                            var defaultValueResult = Porc.Common.DefaultValues.DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, null, productionUnitId, Porc.Common.DefaultValues.DefaultValueConceptKind.UpdateDefaultValue, "UpdateDefaultValue");

                            preferenceInputProductionUnitResult.Merge(defaultValueResult);

                            if (preferenceInputProductionUnitResult.IsSuccess)
                            {
                                // 4.5 - Genealogy preference was not set -> save it and prompt it on the interface
                                if (defaultValueResult.Value.IsNullOrEmpty() || !defaultValueResult.Value.ContainsKey("InputGenealogy") || !defaultValueResult.Value["InputGenealogy"].Equals(Boolean.TrueString, System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    preferenceInputProductionUnitResult.Value.IsInputGenealogy = true;

                                    // Save preference
                                    preferenceInputProductionUnitResult.Merge(PreferenceDal.SavePreferenceValue<bool>(ServiceContext.Current.DomainId, Preference.InputGenealogy, null, SaveLevel.ProductionUnit2, productionUnitId, true));

                                    // Update default value
                                    if (preferenceInputProductionUnitResult.IsSuccess)
                                    {
                                        // The marker is written only after the preference save
                                        // succeeded, so a failed save is retried on the next load.
                                        preferenceInputProductionUnitResult.Merge(Porc.Common.DefaultValues.DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, productionUnitId, Porc.Common.DefaultValues.DefaultValueConceptKind.UpdateDefaultValue, "UpdateDefaultValue", new Dictionary<string, string> { { "InputGenealogy", Boolean.TrueString } }));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return preferenceInputProductionUnitResult;
        }

        /// <summary>
        /// Updates the input preferences.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="preferenceInputFarm">The preference input farm.</param>
        /// <param name="preferenceInputProductionUnit">The preference input production unit.</param>
        /// <param name="preferenceBatchesManagement">The preference batches management.</param>
        /// <param name="preferenceTargetAlert">The preference target alert.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdatePreferenceInput(int specificationId, System.Guid farmId, System.Guid productionUnitId, PreferenceInputFarm preferenceInputFarm, PreferenceInputProductionUnit preferenceInputProductionUnit, PreferenceBatchesManagement preferenceBatchesManagement, PreferenceTargetAlert preferenceTargetAlert)
        {
            // Only the batches management is checked here; the other entities are passed straight
            // to the save calls.
            if (preferenceBatchesManagement == null)
            {
                throw new System.ArgumentNullException("preferenceBatchesManagement");
            }

            // 1 - Result
            var result = new BusinessResult();

            // All farm, tattooing, production unit and batch changes commit together, or none of
            // them do if the session is not completed.
            using (var session = new PODataAccessSession(result))
            {
                // 2 - Load previous preference
                var previousPreferenceInputFarmValue = this.LoadPreferenceInputFarm(specificationId, farmId);
                result.Merge(previousPreferenceInputFarmValue);

                // 3 - Save input farm preference after get previous value
                if (result.IsSuccess)
                {
                    // The farm preference is saved only after the previous one was read, because
                    // step 4 compares against the old identification kind. That previous value
                    // comes from LoadPreferenceInputFarm, so it already includes the licence
                    // override.
                    result.Merge(PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.Farm, farmId, preferenceInputFarm));
                }

                // 4 - If identification kind change to tattooing
                // -> remove all filiation tattooing on sows
                // -> remove all tattooing not from breeding
                if (result.IsSuccess && previousPreferenceInputFarmValue.Value.IdentificationKind != preferenceInputFarm.IdentificationKind && preferenceInputFarm.IdentificationKind == IdentificationKind.Tattooing)
                {
                    // This runs only when the kind changes to Tattooing, not when it stays
                    // Tattooing or changes away from it. Tattooings are deleted only if the cross
                    // breed update succeeded.
                    result.Merge(Genetic.Lists.CrossBreedDal.UpdateCrossBreedsFR(ServiceContext.Current.DomainId, farmId));
                    if (result.IsSuccess)
                    {
                        result.Merge(Genetic.Inputs.Tattooings.TattooingDal.DeleteTattooingsNotFR(ServiceContext.Current.DomainId, farmId));
                    }
                }

                // 5 - Save input production unit preference
                if (result.IsSuccess)
                {
                    result.Merge(PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, preferenceInputProductionUnit));
                }

                // 6 - Batch management mode change -> delete batch schedule if necessary
                // Use of single batch mode -> ask to do manual "à la main"
                if (result.IsSuccess)
                {
                    // The previous mode is read before step 6.4 overwrites it.
                    var previousBatchManagementValue = LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                    // The schedule delete, the manual load flag and the target alert save all
                    // happen only when the mode changes. An unchanged mode saves only the batches
                    // management.
                    if (previousBatchManagementValue.Value.BatchesManagementMode != preferenceBatchesManagement.BatchesManagementMode)
                    {
                        // 6.1 - Remove batch schedule
                        result.Merge(Lanlavik.Porc.Core.Breeding.Batches.BatchDal.DeleteBatchSchedule(ServiceContext.Current.DomainId, productionUnitId));

                        // 6.2 - Save input production unit management preference -> ask to do loading if single
                        if (preferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Single)
                        {
                            // Switching to Single sets the manual batch load flag to 1; any other
                            // mode clears it to null.
                            result.Merge(PreferenceDal.SavePreferenceValue<int>(ServiceContext.Current.DomainId, Preference.IsManualBatchLoadRequired, null, SaveLevel.ProductionUnit2, productionUnitId, 1));
                        }
                        else
                        {
                            result.Merge(PreferenceDal.SavePreferenceValue(ServiceContext.Current.DomainId, Preference.IsManualBatchLoadRequired, null, SaveLevel.ProductionUnit2, productionUnitId, (int?)null));
                        }

                        // 6.3 - Save target alert preference
                        if (result.IsSuccess)
                        {
                            // The target alert is saved only on a mode change, so alert edits sent
                            // with an unchanged mode are not stored.
                            result.Merge(PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, preferenceTargetAlert));
                        }
                    }

                    // 6.4 - Save batches management
                    if (result.IsSuccess)
                    {
                        result.Merge(PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, preferenceBatchesManagement));
                    }
                }

                // 7 - Validate change cannot be cancelled
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the preference batches management.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <returns>BusinessResult&lt;PreferenceBatchesManagement&gt;</returns>
        public BusinessResult<PreferenceBatchesManagement> LoadPreferenceBatchesManagement(int specificationId, System.Guid productionUnitId)
        {
            return PreferenceDal.LoadPreferenceEntity<PreferenceBatchesManagement>(specificationId, ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, PreferenceCategory.BatchesManagement);
        }

        /// <summary>
        /// Loads the default identification kind.
        /// </summary>
        /// <param name="specificationId">The specification identifier.</param>
        /// <param name="preference">The preference.</param>
        /// <returns>
        /// BusinessResult&lt;IdentificationKind&gt;
        /// </returns>
        public BusinessResult<IdentificationKind>  LoadDefaultIdentificationKind(int specificationId, Preference preference)
        {
            var result = new BusinessResult<IdentificationKind>();
            // Birthdate is the result when no value is stored. If the load fails, the value stays
            // Birthdate but the result carries the failure.
            result.Value = IdentificationKind.Birthdate;

            // 1 - Load preference value
            var preferenceResult = PreferenceDal.LoadPreferenceValue<int>(specificationId, ServiceContext.Current.DomainId, preference, null, SaveLevel.Specification, null);
            result.Merge(preferenceResult);

            if(preferenceResult != null)
            {
                if(preferenceResult.Value.HasValue)
                {
                    // The stored int is converted to the enum. The value is read at specification
                    // level, without a domain.
                    result.Value = EnumHelper.GetValueOfEnum<IdentificationKind>(preferenceResult.Value.Value);
                }
            }
            return result;
        }
        #endregion

        #region Farm

        /// <summary>
        /// Loads the preference breeding.
        /// </summary>
        /// <param name="specificationId">The specification identifier.</param>
        /// <param name="farmId">The farm identifier.</param>
        /// <returns>The preference.</returns>
        public BusinessResult<BreedingPreference> LoadBreedingPreference(int specificationId, System.Guid farmId)
        {
            // 1 - Loads preferences
            var result = new BusinessResult<BreedingPreference>();
            result.Value = new BreedingPreference();

            var preferenceLimitResult = new BusinessResult<PreferenceLimit>();
            var inputFarmResult = new BusinessResult<PreferenceInputFarm>();
            var targetAlertsValue = new Dictionary<Guid, PreferenceTargetAlert>();
            var inputProductionUnitsValue = new Dictionary<Guid, PreferenceInputProductionUnit>();
            var averageValuesValue = new Dictionary<Guid, PreferenceAverageValue>();
            var batchesManagementsValue = new Dictionary<Guid, PreferenceBatchesManagement>();

            // 2 - Loads limit preference
            preferenceLimitResult = this.LoadPreferenceBreedingLimit(specificationId);
            result.Merge(preferenceLimitResult);

            if (result.IsSuccess)
            {
                // 2 - Loads preference farm and production units
                inputFarmResult = this.LoadPreferenceInputFarm(specificationId, farmId);
                result.Merge(inputFarmResult);

                var productionUnitsResult = Lanlavik.Porc.Core.Company.ProductionUnitDal.LoadProductionUnits(ServiceContext.Current.DomainId, new List<Guid> { farmId }, ProductionUnitPart.None);
                result.Merge(productionUnitsResult);

                if (result.IsSuccess && productionUnitsResult.Value.ContainsKey(farmId))
                {
                    // Only production units with the Breeding activity are included. A farm that
                    // is missing from the result leaves every dictionary empty.
                    foreach (var productionUnit in productionUnitsResult.Value[farmId].FindAll(item => item.Activities.Contains(ProductionUnitActivity.Breeding)))
                    {
                        var inputProductionUnitResult = new BusinessResult<PreferenceInputProductionUnit>();
                        var averageValueResult = new BusinessResult<PreferenceAverageValue>();
                        var targetAlertResult = new BusinessResult<PreferenceTargetAlert>();
                        var batchesManagementResult = new BusinessResult<PreferenceBatchesManagement>();

                        // 2.1 - Loads production unit preference
                        inputProductionUnitResult = this.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnit.Id);
                        result.Merge(inputProductionUnitResult);

                        // 2.2 - Loads batch average value preference 
                        if (result.IsSuccess)
                        {
                            averageValueResult = this.LoadPreferenceAverageValue(specificationId, productionUnit.Id);
                            result.Merge(averageValueResult);
                        }

                        // 2.3 - Loads target alert preference
                        if (result.IsSuccess)
                        {
                            targetAlertResult = this.LoadPreferenceBreedingTargetAlert(specificationId, productionUnit.Id);
                            result.Merge(targetAlertResult);
                        }

                        // 2.4 - Loads preference batch management
                        if (result.IsSuccess)
                        {
                            batchesManagementResult = this.LoadPreferenceBatchesManagement(specificationId, productionUnit.Id);
                            result.Merge(batchesManagementResult);
                        }

                        // 2.5 - Saves all preference to avoid multiple load
                        if (result.IsSuccess && inputProductionUnitResult.Value != null && averageValueResult.Value!=null && targetAlertResult.Value != null && batchesManagementResult.Value != null)
                        {
                            inputProductionUnitsValue.Add(productionUnit.Id, inputProductionUnitResult.Value);
                            averageValuesValue.Add(productionUnit.Id, averageValueResult.Value);
                            targetAlertsValue.Add(productionUnit.Id, targetAlertResult.Value);
                            batchesManagementsValue.Add(productionUnit.Id, batchesManagementResult.Value);
                        }
                        if (!result.IsSuccess)
                        {
                            // The first failing unit stops the loop, and the value is set to null
                            // below.
                            break;
                        }
                    }
                }
            }

            // 3 - Fill all preferences in the container
            if (result.IsSuccess)
            {
                result.Value.PreferenceAverageValues = averageValuesValue;
                result.Value.PreferenceLimit = preferenceLimitResult.Value;
                result.Value.PreferenceInputFarm = inputFarmResult.Value;
                result.Value.PreferenceInputProductionUnits = inputProductionUnitsValue;
                result.Value.PreferenceTargetAlerts = targetAlertsValue;
                result.Value.PreferenceBatchesManagements = batchesManagementsValue;
            }
            else
            {
                // On failure the caller gets no partial container, only the errors.
                result.Value = null;
            }

            return result;
        }
        #endregion

        #region Specification

        /// <summary>
        /// Loads the preference specification.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <returns>BusinessResult&lt;PreferenceSpecification&gt;</returns>
        public BusinessResult<PreferenceSpecification> LoadPreferenceSpecification(int specificationId)
        {
            // Specification-level preferences pass no domain and no entity id.
            return PreferenceDal.LoadPreferenceEntity<PreferenceSpecification>(specificationId, null, SaveLevel.Specification, null, PreferenceCategory.PreferenceSpecification);
        }

        #endregion

        #region Health

        /// <summary>
        /// Loads the preference health production unit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <returns>BusinessResult&lt;PreferenceHealthProductionUnit&gt;</returns>
        public BusinessResult<PreferenceHealthProductionUnit> LoadPreferenceHealthProductionUnit(int specificationId, System.Guid productionUnitId)
        {
            return PreferenceDal.LoadPreferenceEntity<PreferenceHealthProductionUnit>(specificationId, ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, PreferenceCategory.HealthProductionUnit);
        }

        /// <summary>
        /// Loads the preference health.
        /// </summary>
        /// <param name="specificationId">The specification identifier.</param>
        /// <param name="farmId">The farm identifier.</param>
        /// <returns>The preference.</returns>
        public BusinessResult<PreferenceHealth> LoadPreferenceHealth(int specificationId, System.Guid farmId)
        {
            // 1 - Loads preferences
            var result = new BusinessResult<PreferenceHealth>();
            result.Value = new PreferenceHealth();

            // 2 - Loads preference farm and production units
            var productionUnitsResult = Lanlavik.Porc.Core.Company.ProductionUnitDal.LoadProductionUnits(ServiceContext.Current.DomainId, new List<Guid> { farmId }, ProductionUnitPart.None);
            result.Merge(productionUnitsResult);

            if (result.IsSuccess && productionUnitsResult.Value.ContainsKey(farmId))
            {
                // Unlike the breeding load, this includes every production unit of the farm, not
                // only breeding ones. The loop goes on after a failure, but nothing more is added,
                // and the value is nulled at the end.
                foreach (var productionUnit in productionUnitsResult.Value[farmId])
                {
                    var productHealthUnitResult = LoadPreferenceHealthProductionUnit(specificationId, productionUnit.Id);
                    result.Merge(productHealthUnitResult);

                    if (result.IsSuccess)
                    {
                        result.Value.PreferenceProductionUnits.Add(productionUnit.Id, productHealthUnitResult.Value);
                    }
                }
            }

            if (!result.IsSuccess)
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Updates the preference health production unit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="preferenceHealthProductionUnit">The preference health production unit.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdatePreferenceHealthProductionUnit(int specificationId, System.Guid productionUnitId, PreferenceHealthProductionUnit preferenceHealthProductionUnit)
        {
            // 1 - Result
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // 2 - Save preference
                result.Merge(PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, preferenceHealthProductionUnit));

                // 3 - Validate change cannot be cancelled
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Genetic

        /// <summary>
        /// Loads the preference genetic production unit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <returns>BusinessResult&lt;PreferenceGeneticProductionUnit&gt;</returns>
        public BusinessResult<PreferenceGeneticProductionUnit> LoadPreferenceGeneticProductionUnit(int specificationId, System.Guid productionUnitId)
        {
            return PreferenceDal.LoadPreferenceEntity<PreferenceGeneticProductionUnit>(specificationId, ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, PreferenceCategory.GeneticProductionUnit);
        }

        /// <summary>
        /// Loads the preference genetic.
        /// </summary>
        /// <param name="specificationId">The specification identifier.</param>
        /// <param name="farmId">The farm identifier.</param>
        /// <returns>The preference.</returns>
        public BusinessResult<PreferenceGenetic> LoadPreferenceGenetic(int specificationId, System.Guid farmId)
        {
            // 1 - Loads preferences
            var result = new BusinessResult<PreferenceGenetic>();
            result.Value = new PreferenceGenetic();

            // 2 - Loads preference farm and production units
            var productionUnitsResult = Lanlavik.Porc.Core.Company.ProductionUnitDal.LoadProductionUnits(ServiceContext.Current.DomainId, new List<Guid> { farmId }, ProductionUnitPart.None);
            result.Merge(productionUnitsResult);

            if (result.IsSuccess && productionUnitsResult.Value.ContainsKey(farmId))
            {
                // Every production unit of the farm is included. After a failure, later units are
                // still loaded, but none are added.
                foreach (var productionUnit in productionUnitsResult.Value[farmId])
                {
                    var productGeneticUnitResult = LoadPreferenceGeneticProductionUnit(specificationId, productionUnit.Id);
                    result.Merge(productGeneticUnitResult);

                    if (result.IsSuccess)
                    {
                        result.Value.PreferenceProductionUnits.Add(productionUnit.Id, productGeneticUnitResult.Value);
                    }
                }
            }

            if (!result.IsSuccess)
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Updates the preference genetic production unit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="preferenceGeneticProductionUnit">The preference genetic production unit.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdatePreferenceGeneticProductionUnit(int specificationId, System.Guid productionUnitId, PreferenceGeneticProductionUnit preferenceGeneticProductionUnit)
        {
            // 1 - Result
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // 2 - Save preferene
                result.Merge(PreferenceDal.SavePreferenceEntity(ServiceContext.Current.DomainId, SaveLevel.ProductionUnit2, productionUnitId, preferenceGeneticProductionUnit));

                // 3 - Validate change cannot be cancelled
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion
    }
}
