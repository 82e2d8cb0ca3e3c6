/*
 * Loads collective period results for production units and stores each user's filter defaults for
 * them. The units a user may see are resolved from the user, the profile and an optional farm
 * group. A page of those units is taken from the filter's observation dates and narrowed by sow
 * breed. Events and preferences are then loaded, and G3T semi-elaborated criteria are computed for
 * the period and, when an N-1 start is given, for the span just before it. Each step merges its
 * BusinessResult into the caller's result, and the next step runs only while IsSuccess holds.
 * Filter defaults are saved and read back as string key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System.Globalization;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{  
    /// <summary>
    /// Service managing collective Period results
    /// </summary>
    public class CollectivePeriodResultService : ServiceBase, ICollectivePeriodResultService
    {
        /// <summary>
        /// Load Production Unit with one or more breeds linked with repository breeds
        /// </summary>
        /// <param name="repositoryBreedIds">Repository Breed Ids</param>
        /// <returns></returns>
        public BusinessResult<List<Guid>> LoadProductionUnitWithBreedLinkedWithRepositoryBreeds(List<RepositoryConceptEntityKey> repositoryBreedIds)
        {
            // Initialize Business Result
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
            // Value is set before any load, so callers get an empty list rather than no list when
            // no breed is linked or a load fails.
            businessResult.Value = new List<Guid>();

            // Load Breed Ids linked with Repository Breeds
            BusinessResult<List<Guid>> brLoadBreedIds = RepositoryDal.LoadLinkedConceptIds(ServiceContext.Current.DomainId, repositoryBreedIds);
            // After the merge, IsSuccess on the returned result reflects this load, so a failure
            // here stops the production-unit load below.
            businessResult.Merge(brLoadBreedIds);

            // Both guards matter: if the load fails or no local breed is linked to the repository
            // breeds, the unit load is skipped and the empty list is returned.
            if (businessResult.IsSuccess && !brLoadBreedIds.Value.IsNullOrEmpty())
            {
                // Load Production Units of Breeds
                BusinessResult<Dictionary<Guid, List<Guid>>> brLoadProductionUnits = BreedDal.LoadBreedProductionUnits(ServiceContext.Current.DomainId, brLoadBreedIds.Value);
                businessResult.Merge(brLoadProductionUnits);

                // The dictionary is keyed by production unit id, with that unit's breed ids as
                // values. Its Keys are therefore the units, and being dictionary keys they hold no
                // duplicates.
                if (businessResult.IsSuccess && !brLoadProductionUnits.Value.IsNullOrEmpty())
                {
                    // Add Production Unit Ids
                    businessResult.Value.AddRange(brLoadProductionUnits.Value.Keys);
                }
            }

            return businessResult;
        }

        #region Sow Filter

        /// <summary>
        /// Load Sow filter result
        /// </summary>
        /// <param name="sowFilter">Sow Filter</param>
        /// <param name="productionUnitIds">Production Unit Ids</param>
        /// <returns></returns>
        private BusinessResult<SowFilterResult> LoadSowFilterResult(SowFilterCollectivePeriodResult sowFilter, List<Guid> productionUnitIds)
        {
            // Initialize Business Result
            BusinessResult<SowFilterResult> businessResult = new BusinessResult<SowFilterResult>();
            // ProductionUnitIds holds the caller's list object, not a copy, so the RemoveAll
            // further down also trims the list the caller passed in. With no repository breeds in
            // the filter, the breed block is skipped: BreedIds stays empty and every unit passed
            // in is kept.
            businessResult.Value = new SowFilterResult() { ProductionUnitIds = productionUnitIds };

            // Set Default Values
            businessResult.Value.BreedIds = new List<Guid>();

            // Do we filter the Breeds
            if (!sowFilter.RepositoryBreedIds.IsNullOrEmpty())
            {
                // Load Breed Ids linked with Repository Breeds
                BusinessResult<List<Guid>> brLoadBreedIds = RepositoryDal.LoadLinkedConceptIds(ServiceContext.Current.DomainId, sowFilter.RepositoryBreedIds);
                businessResult.Merge(brLoadBreedIds);

                if (businessResult.IsSuccess && !brLoadBreedIds.Value.IsNullOrEmpty())
                {
                    // Load Production Units of Breeds
                    BusinessResult<Dictionary<Guid, List<Guid>>> brLoadProductionUnits = BreedDal.LoadBreedProductionUnits(ServiceContext.Current.DomainId, brLoadBreedIds.Value);
                    businessResult.Merge(brLoadProductionUnits);

                    // Example: the units passed in are P1, P2 and P3, and the load returns {P1:
                    // [B1, B2], P4: [B2]}. P4 is not among the units, so its breeds are ignored,
                    // and BreedIds becomes B1, B2. RemoveAll then keeps only P1, because P2 and P3
                    // are not keys.
                    if (businessResult.IsSuccess && !brLoadProductionUnits.Value.IsNullOrEmpty())
                    {
                        // Filter Breed Id if linked with Production Unit
                        foreach (KeyValuePair<Guid, List<Guid>> brLoadProductionUnit in brLoadProductionUnits.Value)
                        {
                            // Is Breed linked With Production Units
                            if (productionUnitIds.Contains(brLoadProductionUnit.Key))
                            {
                                // Add only new breeds
                                foreach (Guid breedId in brLoadProductionUnit.Value)
                                {
                                    // Add new breed
                                    if (!businessResult.Value.BreedIds.Contains(breedId))
                                    {
                                        // The Contains check keeps BreedIds free of duplicates
                                        // when several units share a breed. It is a linear scan
                                        // for each breed.
                                        businessResult.Value.BreedIds.Add(breedId);
                                    }
                                }
                            }
                        }

                        // Remove Production Unit with this no Breed linked
                        businessResult.Value.ProductionUnitIds.RemoveAll(id => !brLoadProductionUnits.Value.ContainsKey(id));
                    }
                }

                // Named breeds that match no production unit leave no unit to report
                if (businessResult.IsSuccess && businessResult.Value.BreedIds.Count == 0)
                {
                    // This covers a filter whose breeds resolve to no local breed id, where
                    // RemoveAll never ran. It also covers breeds found only on units outside the
                    // given list. The new empty list is not the caller's list, which keeps
                    // whatever RemoveAll left in it.
                    businessResult.Value.ProductionUnitIds = new List<Guid>();
                }
            }

            return businessResult;
        }

        #endregion
        
        #region Period Result - Semi Elaborated

        /// <summary>
        /// Load Collective Period Results
        /// </summary>
        /// <param name="specificationId">Specification Id</param>
        /// <param name="filter">Filter</param>
        /// <param name="calculationKind">Breeding Calulation kind</param>
        /// <param name="nbRecord">Number of record</param>
        /// <param name="firstProductionUnitId">first Production unit previous load (used for pagination)</param>
        /// <param name="today">Today date</param>
        /// <returns></returns>
        public PaginatedBusinessResult<Guid?, LoadedCollectivePeriodResult> LoadCollectivePeriodResults(int specificationId, FilterCollectivePeriodResult filter, BreedingCalculationKind calculationKind, int nbRecord, Guid? firstProductionUnitId, DateTime today)
        {
            if (filter == null)
            {
                // The filter is rejected up front because its ObservationDates, dates, N-1 start
                // and SowFilter are all read below.
                throw new ArgumentNullException("filter");
            }

            // Initialize Paginated Business Result
            PaginatedBusinessResult<Guid?, LoadedCollectivePeriodResult> businessResult = new PaginatedBusinessResult<Guid?, LoadedCollectivePeriodResult>() { Value = new LoadedCollectivePeriodResult() };

            // init
            List<Guid> LoadProductionUnitIds = new List<Guid>();

            // retrieve the production unit ids
            int nbElementLoaded = 0;
            // Units are taken in the enumeration order of the ObservationDates dictionary. Units
            // before firstProductionUnitId are skipped, then up to nbRecord units are collected,
            // and the first unit beyond that becomes NextKey. Example with keys A, B, C, D,
            // nbRecord 2 and firstProductionUnitId B: A is skipped, B and C are loaded, and D
            // becomes NextKey. An id that is not among the keys loads nothing. An nbRecord of 0
            // loads nothing and makes the first key NextKey.
            foreach (Guid productionUnitId in filter.ObservationDates.Keys)
            {
                // we are betond the limit
                if (nbElementLoaded == nbRecord)
                {
                    // set last elemlent God or Group
                    businessResult.NextKey = productionUnitId;
                    // NextKey stays unset when the keys run out before the limit is reached.
                    break;
                }

                // Load elements after last proces guid compoonent
                if (!firstProductionUnitId.HasValue || productionUnitId.Equals(firstProductionUnitId) || nbElementLoaded > 0)
                {
                    // The nbElementLoaded > 0 clause keeps the loop collecting each key after the
                    // starting unit, even though those keys do not equal the starting id.
                    LoadProductionUnitIds.Add(productionUnitId);

                    // anotehr elemlent is loaded
                    nbElementLoaded++;
                }
            }

            // Period filter Column
            FilterPeriodResultColumn filterColumn = new FilterPeriodResultColumn() { ColumnNo = 1, Kind = PeriodResultKind.Period };
            // This column spans the filter's own start and end dates, which make up the current
            // period. The N-1 start is passed on separately and applied inside
            // LoadG3TPeriodResultSemiElaborated.
            filterColumn.DateFrom = filter.StartDate;
            filterColumn.DateTo = filter.EndDate;

            // Load Production Unit Ids
            BusinessResult<SowFilterResult> brLoadSowFilterResul = this.LoadSowFilterResult(filter.SowFilter, LoadProductionUnitIds);
            // LoadSowFilterResult may trim LoadProductionUnitIds in place. It returns the final
            // unit list in ProductionUnitIds, and the criteria calculation works only on that
            // list.
            businessResult.Merge(brLoadSowFilterResul);
            if (businessResult.IsSuccess)
            {
                filterColumn.SowFilterResult = brLoadSowFilterResul.Value;

                // When the breed filter leaves no unit, Details is not assigned, and the page
                // result carries only NextKey and the merged messages.
                if (!filterColumn.SowFilterResult.ProductionUnitIds.IsNullOrEmpty())
                {
                    // Load Report Semi Elaborated G3T
                    BusinessResult<Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>>> brLoadCritterion = LoadG3TPeriodResultSemiElaborated(specificationId, filterColumn, filter.ObservationDates, calculationKind, filter.StartDateN1, today);
                    businessResult.Merge(brLoadCritterion);
                    // Details is assigned even when the merge reports a failure. An early failure
                    // in the G3T load returns an empty dictionary, so Details is then empty.
                    businessResult.Value.Details = brLoadCritterion.Value;
                }
            }

            // Return Result
            return businessResult;
        }

        /// <summary>
        /// Load Period Result Semi-elaborated for G3T
        /// </summary>
        /// <param name="specificationId">Specification Id</param>
        /// <param name="filterColumn">Filter Column</param> 
        /// <param name="observationDates">Observations Dates</param>
        /// <param name="calculationKind">Breeding Calculation Kind</param>
        /// <param name="startDateN1">N-1 Start date</param>
        /// <param name="today">Today date</param>
        /// <returns></returns>
        private static BusinessResult<Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>>> LoadG3TPeriodResultSemiElaborated(int specificationId, FilterPeriodResultColumn filterColumn, Dictionary<Guid, DateTime?> observationDates, BreedingCalculationKind calculationKind, DateTime? startDateN1, DateTime today)
        {
            if (filterColumn == null)
            {
                throw new ArgumentNullException("filterColumn");
            }

            #region Initialize Data

            // Initialize Business Result
            BusinessResult<Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>>> businessResult = new BusinessResult<Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>>>() { Value = new Dictionary<DateTime, List<PeriodResultSemiElaboratedCriterion>>() };

            // Preference service
            PreferenceService preferenceService = new PreferenceService();

            // Preference Limit
            BusinessResult<PreferenceLimit> brLoadPreferenceLimit = new BusinessResult<PreferenceLimit>();

            // Preference Average Value
            BusinessResult<PreferenceAverageValue> brLoadPreferenceAverageValue = new BusinessResult<PreferenceAverageValue>();

            // Preference Batches Management
            BusinessResult<PreferenceBatchesManagement> brLoadPreferenceBatchesManagement = new BusinessResult<PreferenceBatchesManagement>();

            // Load PregnancyDurationForEstimatedWFSICalculation, estimated farrowing interval
            Dictionary<Guid, int> pregnancyDurationForEstimatedWFSICalculation = new Dictionary<Guid, int>();

            // Load Batches Management Mode by Production Unit
            Dictionary<Guid, BatchesManagementMode> batchesManagementModes = new Dictionary<Guid, BatchesManagementMode>();
            #endregion

            #region load events / matings / preferences

            // Load Events by ProductionUnitIds
            FilterPeriodResultColumn clonedFilterColumn = CloneableManager.DeepCopy(filterColumn);
            // The event load works on a deep copy whose DateFrom is moved back to startDateN1, so
            // one call fetches events for both the N-1 span and the current period. Meanwhile
            // filterColumn keeps the current DateFrom, which the first calculation below uses.
            clonedFilterColumn.DateFrom = startDateN1 != null ? startDateN1 : clonedFilterColumn.DateFrom;

            // Both calculations below receive this same event list, each together with its own
            // start and end dates.
            BusinessResult<List<SowCareerResultBreedingEvent>> brLoadBreedingEvents = PeriodResultDal.LoadG3TPeriodEvents(ServiceContext.Current.DomainId, clonedFilterColumn, true);
            businessResult.Merge(brLoadBreedingEvents);

            if (businessResult.IsSuccess)
            {
                // Limits depend only on the specification, so they are loaded once. Each limit is
                // read below through GetValueOrDefault, which turns an unset limit into 0.
                brLoadPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                businessResult.Merge(brLoadPreferenceLimit);
            }

            // Per-unit preferences are loaded only for the units left after the breed filter, not
            // for every unit of the page.
            if (businessResult.IsSuccess)
            {
                // Load PreferenceAverageValue by productionUnit
                foreach (Guid productionUnitId in filterColumn.SowFilterResult.ProductionUnitIds)
                {
                    // Load Preference Average
                    brLoadPreferenceAverageValue = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
                    businessResult.Merge(brLoadPreferenceAverageValue);

                    // The loop does not stop on a failure. Later units are still queried, but
                    // nothing more is added once IsSuccess is false, and the method returns before
                    // any calculation.
                    if (businessResult.IsSuccess)
                    {
                        // An unset pregnancy duration is stored as 0. Dictionary.Add throws
                        // ArgumentException if the same unit id appears twice in
                        // ProductionUnitIds.
                        pregnancyDurationForEstimatedWFSICalculation.Add(productionUnitId, brLoadPreferenceAverageValue.Value.PregnancyDurationForEstimatedWFSICalculation.GetValueOrDefault());
                    }

                    // Load Preference Batches Management
                    brLoadPreferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                    businessResult.Merge(brLoadPreferenceBatchesManagement);

                    if (businessResult.IsSuccess)
                    {
                        // Both per-unit dictionaries are passed whole to each of the two
                        // calculations below.
                        batchesManagementModes.Add(productionUnitId, brLoadPreferenceBatchesManagement.Value.BatchesManagementMode);
                    }
                }
            }
            #endregion

            // Past this check, every load has succeeded, so the .Value reads below work on loaded
            // data. The current period's criteria are stored under filterColumn.DateFrom. DateFrom
            // and DateTo must both be set, because Nullable.Value throws on a missing value.
            if (!businessResult.IsSuccess)
            {
                // No criteria entry is added on this path, so the caller receives an empty
                // dictionary along with the merged errors.
                return businessResult;
            }

            #region semi critteria

            // Semi-elaborated Critterion
            businessResult.Value.Add(filterColumn.DateFrom.Value,
                                     PeriodResultCriterionRule
                                     .CalculationOfSemiElaboratedG3TCriteria
                                        (observationDates,
                                         brLoadBreedingEvents.Value,
                                         today,
                                         filterColumn.DateFrom.Value,
                                         filterColumn.DateTo.Value,
                                         calculationKind,
                                         null,
                                         brLoadPreferenceLimit.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                                         brLoadPreferenceLimit.Value.BreederEntryAgeMin.GetValueOrDefault(),
                                         brLoadPreferenceLimit.Value.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                                         brLoadPreferenceLimit.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                                         pregnancyDurationForEstimatedWFSICalculation,
                                         batchesManagementModes)
                                         );
            #endregion

            #region semi elaborated period result same period previous year

            // The N-1 span runs from startDateN1 to the day before DateFrom: if DateFrom is day D,
            // the span ends at D minus one day, so it does not overlap the current period. The
            // entry is keyed by startDateN1. If that equals DateFrom, Dictionary.Add throws,
            // because the current period already holds that key.
            if (startDateN1.HasValue)
            {
                businessResult.Value.Add(
                    startDateN1.Value,
                    PeriodResultCriterionRule
                    .CalculationOfSemiElaboratedG3TCriteria(
                            observationDates,
                            brLoadBreedingEvents.Value,
                            today,
                            startDateN1.Value,
                            filterColumn.DateFrom.Value.AddDays(-1),
                            calculationKind,
                            null,
                            brLoadPreferenceLimit.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                            brLoadPreferenceLimit.Value.BreederEntryAgeMin.GetValueOrDefault(),
                            brLoadPreferenceLimit.Value.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                            brLoadPreferenceLimit.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                            pregnancyDurationForEstimatedWFSICalculation,
                            batchesManagementModes)
                    );
            }

            #endregion

            return businessResult;
        }

        #endregion

        #region Users / ProductionUnits

        /// <summary>
        /// Resolves the units the user may see through LoadPeriodResultProductionUnits, then loads
        /// observation dates for those units. When units are found and the lookup succeeded, the
        /// result is replaced by the object returned from the date load. Otherwise the merged
        /// result of the unit lookup is returned, and its Value is not assigned here.
        /// </summary>
        public BusinessResult<Dictionary<Guid, DateTimeInterval>> LoadObservationDates(Guid? farmGroupId, Guid userId, Guid profileId)
        {
            // initialize result
            BusinessResult<Dictionary<Guid, DateTimeInterval>> businessResult = new BusinessResult<Dictionary<Guid, DateTimeInterval>>();

            // Load PeriodResult Port Folio
            BusinessResult<List<Guid>> brLoadUnitIds = LoadPeriodResultProductionUnits(farmGroupId, userId, profileId);
            businessResult.Merge(brLoadUnitIds);

            // Load ProductionUnits observation dates
            if (businessResult.IsSuccess && !brLoadUnitIds.Value.IsNullOrEmpty())
            {
                businessResult = CollectivePeriodResultsDal.LoadObservationDates(ServiceContext.Current.DomainId, brLoadUnitIds.Value);
            }

            return businessResult;
        }

        /// <summary>
        /// Builds the list of production unit ids for a user and profile, optionally limited to a
        /// farm group. Administrators, and profiles flagged AccessAllProductionUnit, get every
        /// available unit; other profiles get the units stored for that user and profile. All
        /// lookups run inside one PODataAccessSession created with the result. Value is replaced by
        /// the collected ids only if every step succeeded, so a failure leaves the initial empty
        /// list.
        /// </summary>
        private static BusinessResult<List<Guid>> LoadPeriodResultProductionUnits(Guid? farmGroupId, Guid userId, Guid profileId)
        {
            // initialize result
            BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            // Client Port Folio
            List<Guid> currentUserProductionUnits = new List<Guid>();
            // Load current user profile
            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // Initalize Data
                BusinessResult<POUser> brLoadUser = POUserDal.LoadUser(ServiceContext.Current.DomainId, userId, POUserPart.None);
                // A user that is not found is not treated as an error. Nothing is added, and the
                // empty list is returned as a success.
                businessResult.Merge(brLoadUser);

                // Check Port Folio depending on administrator or not
                if (businessResult.IsSuccess && brLoadUser.Value != null)
                {
                    if (brLoadUser.Value.IsAdmin)
                    {
                        // All Client Units
                        BusinessResult<List<Guid>> brLoadUnits = CollectivePeriodResultsDal.LoadAllAvailableProductionUnitIds(ServiceContext.Current.DomainId, farmGroupId);
                        businessResult.Merge(brLoadUnits);

                        if (businessResult.IsSuccess)
                        {
                            currentUserProductionUnits.AddRange(brLoadUnits.Value);
                        }
                    }
                    else
                    {
                        // Load all User Profiles
                        BusinessResult<List<POUserProfile>> brLoadUserProfiles = POProfileDal.LoadUserProfiles(ServiceContext.Current.DomainId, userId);
                        businessResult.Merge(brLoadUserProfiles);

                        if (businessResult.IsSuccess && brLoadUserProfiles.Value != null)
                        {
                            // The profile is searched for only among this user's own profiles. A
                            // profileId not assigned to the user therefore leads to the
                            // PortFolioUnknown error below.
                            POUserProfile currentUserProfile = brLoadUserProfiles.Value.FirstOrDefault((POUserProfile item) => item.ProfileId.IsEqual(profileId));
                            if (currentUserProfile != null)
                            {
                                // get profile port folio depending on checkbox "access to all production units"
                                if (currentUserProfile.AccessAllProductionUnit)
                                {
                                    // All Client Units
                                    BusinessResult<List<Guid>> brLoadUnits = CollectivePeriodResultsDal.LoadAllAvailableProductionUnitIds(ServiceContext.Current.DomainId, farmGroupId);
                                    businessResult.Merge(brLoadUnits);

                                    if (businessResult.IsSuccess)
                                    {
                                        currentUserProductionUnits.AddRange(brLoadUnits.Value);
                                    }
                                }
                                else
                                {
                                    // Port Folio non filled
                                    BusinessResult<List<Guid>> brLoadUnitIds = CollectivePeriodResultsDal.LoadProductionUnitsPortFolio(ServiceContext.Current.DomainId, userId, profileId, farmGroupId);
                                    businessResult.Merge(brLoadUnitIds);

                                    if (businessResult.IsSuccess)
                                    {
                                        currentUserProductionUnits.AddRange(brLoadUnitIds.Value);
                                    }
                                }
                            }
                            else
                            {
                                businessResult.AddError(BusinessErrorKindsCore.PortFolioUnknown, "//Core.Administration.Errors.UserProfileUnknown");
                            }
                        }
                    }
                }

                // Mark as complete
                session.Complete();
            }

            // prepare only the businel result if we success in previous loadings
            if (businessResult.IsSuccess)
            {
                businessResult.Value = currentUserProductionUnits;
            }

            // return result
            return businessResult;
        }

        /// <summary>
        /// Wraps each portfolio unit id in a CollectivePeriodResultProductionUnit. One DAL call
        /// covering all units then supplies each unit's last weaning date and maximum observation
        /// date. Units missing from that call's dictionary, or with null dates in it, keep the
        /// object's defaults for those properties.
        /// </summary>
        public BusinessResult<List<CollectivePeriodResultProductionUnit>> LoadCollectivePeriodResultProductionUnits(Guid? farmGroupId, Guid userId, Guid profileId)
        {
            // initialize result
            BusinessResult<List<CollectivePeriodResultProductionUnit>> businessResult = new BusinessResult<List<CollectivePeriodResultProductionUnit>>() { Value = new List<CollectivePeriodResultProductionUnit>() };
            
            // Client Port Folio
            List<CollectivePeriodResultProductionUnit> collectivePeriodResultProductionUnits = new List<CollectivePeriodResultProductionUnit>();

            // Load PeriodResult Port Folio
            BusinessResult<List<Guid>> brLoadUnitIds = LoadPeriodResultProductionUnits(farmGroupId, userId, profileId);
            businessResult.Merge(brLoadUnitIds);
            // load available configs to display
            if (businessResult.IsSuccess)
            {
                // process data to display 
                foreach (Guid productionUnitId in brLoadUnitIds.Value)
                {
                    collectivePeriodResultProductionUnits.Add(new CollectivePeriodResultProductionUnit() { ProductionInitId = productionUnitId });
                }
            }

            // Load ProductionUnits last weaning date
            if (brLoadUnitIds.IsSuccess && brLoadUnitIds.Value.Any())
            {
                // This guard reads the portfolio load itself rather than the merged result. At
                // this point only that load has been merged, so the two agree. An empty portfolio
                // skips the date lookup.
                BusinessResult<Dictionary<Guid, CollectivePeriodResultLastEvents>> brLoadProductionUnitLastWeaningDate = CollectivePeriodResultsDal.LoadPeriodResultProductionUnitLastWeaningDate(ServiceContext.Current.DomainId, brLoadUnitIds.Value);
                businessResult.Merge(brLoadProductionUnitLastWeaningDate);
                // The loop fills the same objects that are already in
                // collectivePeriodResultProductionUnits, so no new list is built here.
                if (brLoadProductionUnitLastWeaningDate.IsSuccess && brLoadProductionUnitLastWeaningDate.Value != null)
                {
                    foreach (CollectivePeriodResultProductionUnit collectivePeriodResultProductionUnit in collectivePeriodResultProductionUnits)
                    {
                        if (brLoadProductionUnitLastWeaningDate.Value.ContainsKey(collectivePeriodResultProductionUnit.ProductionInitId))
                        {
                            if (brLoadProductionUnitLastWeaningDate.Value[collectivePeriodResultProductionUnit.ProductionInitId].LastWeaningDate != null)
                            {
                                collectivePeriodResultProductionUnit.LastWeaningDate = brLoadProductionUnitLastWeaningDate.Value[collectivePeriodResultProductionUnit.ProductionInitId].LastWeaningDate;
                            }
                        }

                        if (brLoadProductionUnitLastWeaningDate.Value.ContainsKey(collectivePeriodResultProductionUnit.ProductionInitId))
                        {
                            if (brLoadProductionUnitLastWeaningDate.Value[collectivePeriodResultProductionUnit.ProductionInitId].ObservationDateMax != null)
                            {
                                collectivePeriodResultProductionUnit.ObservationDateMax = brLoadProductionUnitLastWeaningDate.Value[collectivePeriodResultProductionUnit.ProductionInitId].ObservationDateMax.Value;
                            }
                        }
                    }
                }
            }

            // prepare result until all previous steeps are ok
            if (businessResult.IsSuccess)
            {
                // On failure, the initial empty list is returned rather than the partly filled
                // one.
                businessResult.Value = collectivePeriodResultProductionUnits;
            }

            return businessResult;
        }

        /// <summary>
        /// Passes the user ids straight to the DAL with the current domain. No filtering or merging
        /// is done here.
        /// </summary>
        public BusinessResult<List<Guid>> LoadUserPortFolios(List<Guid> userIds)
        {
            return CollectivePeriodResultsDal.LoadUserPortFolios(ServiceContext.Current.DomainId, userIds);
        }

        #endregion

        #region Default Value

        /// <summary>
        /// Reads the user's saved PeriodResult filter settings, stored as string pairs, and
        /// rebuilds a typed filter from them. Absent keys leave the matching property at its
        /// default. The exception is IsSelectPeriod, which then comes out true only when a farm
        /// group id is given.
        /// </summary>
        public BusinessResult<FilterCollectivePeriodResultDefaultValue> LoadDefaultValue(Guid userId, Guid? farmGroupId)
        {
            // Initialize
            BusinessResult<FilterCollectivePeriodResultDefaultValue> businessResult = new BusinessResult<FilterCollectivePeriodResultDefaultValue>();
            // If the load fails, this empty filter is returned with the errors. The filled filter
            // replaces it only on success.
            businessResult.Value = new FilterCollectivePeriodResultDefaultValue();

            // load periodresult default value
            BusinessResult<Dictionary<string, string>> brLoadDefaultValue = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.User, EnumHelper.GetDataValue(DefaultValueForm.PeriodResult));
            businessResult.Merge(brLoadDefaultValue);

            // process filter default value
            if (businessResult.IsSuccess)
            {
                FilterCollectivePeriodResultDefaultValue filter = new FilterCollectivePeriodResultDefaultValue();

                if (brLoadDefaultValue.Value.ContainsKey("IsSelectPeriod"))
                {
                    // Any stored value other than "1" reads as false.
                    filter.IsSelectPeriod = ((brLoadDefaultValue.Value["IsSelectPeriod"]) == "1" ? true : false);
                }
                else
                {
                    filter.IsSelectPeriod = farmGroupId.HasValue;
                }

                if (brLoadDefaultValue.Value.ContainsKey("Kind"))
                {
                    filter.Kind = EnumHelper.GetValueOfEnum<CollectivePeriodResultKind>(brLoadDefaultValue.Value["Kind"]);
                }

                if (brLoadDefaultValue.Value.ContainsKey("DateFrom"))
                {
                    // Dates are parsed with the invariant culture, matching how SaveDefaultValue
                    // writes them. A stored string in another format makes DateTime.Parse throw
                    // FormatException instead of returning an error result.
                    filter.DateFrom = DateTime.Parse(brLoadDefaultValue.Value["DateFrom"], CultureInfo.InvariantCulture);
                }

                if (brLoadDefaultValue.Value.ContainsKey("DateTo"))
                {
                    filter.DateTo = DateTime.Parse(brLoadDefaultValue.Value["DateTo"], CultureInfo.InvariantCulture);
                }

                // return result
                businessResult.Value = filter;
            }

            // return 
            return businessResult;
        }

        /// <summary>
        /// Writes the filter as string pairs for the user's PeriodResult defaults, in the keys that
        /// LoadDefaultValue reads back. IsSelectPeriod is always written, as "1" or "0". Kind and
        /// the two dates are written only when set.
        /// </summary>
        public BusinessResult SaveDefaultValue(FilterCollectivePeriodResultDefaultValue filter, Guid userId)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            Dictionary<string, string> defaultValues = new Dictionary<string, string>();

            defaultValues.Add("IsSelectPeriod", filter.IsSelectPeriod ? "1" : "0");

            if (filter.Kind != null)
            {
                defaultValues.Add("Kind", EnumHelper.GetDataValue(filter.Kind.Value));
            }

            if (filter.DateFrom != null)
            {
                // The invariant culture's general date format keeps whole seconds only, so any
                // fraction of a second is lost when the value is read back.
                defaultValues.Add("DateFrom", filter.DateFrom.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (filter.DateTo != null)
            {
                defaultValues.Add("DateTo", filter.DateTo.Value.ToString(CultureInfo.InvariantCulture));
            }

            return DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.User, EnumHelper.GetDataValue(DefaultValueForm.PeriodResult), defaultValues);
        }
        #endregion
    }
}
