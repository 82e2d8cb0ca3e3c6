/*
 * Builds the sow body-condition analysis and the date range shown before it is created, and stores
 * the two farm preferences the analysis needs. Grading classes are kept per farm group as one JSON
 * string under classLabel. Remark mappings are kept per farm as a dictionary whose key is a
 * body-condition kind's data value followed by an event's data value, and whose value is a remark
 * id. The analysis loads the classes and the farm's remark mappings first. It then loads the
 * details: per-unit remark mappings, breeders, their measured values and their completed career
 * events, all handed to BodyConditionRule. Each step merges its BusinessResult into the caller's
 * result, and most later steps run only while result.IsSuccess still holds.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Web;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// BodyConditionService
    /// </summary>
    public class BodyConditionService : ServiceBase, IBodyConditionService
    {
        #region Constants

        /// <summary>
        /// The body condition preference class label
        /// </summary>
        private const string classLabel = "BodyConditionClass";

        /// <summary>
        /// The body condition preference remark label
        /// </summary>
        private const string remarkLabel = "BodyConditionRemark";

        #endregion Constants

        #region IBodyConditionService Members

        /// <summary>
        /// Loads the last information for body condition creation.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnitIds">The production unit ids.</param>
        /// <param name="today">The today.</param>
        /// <returns>
        /// The result of this action containing a time period that starts at the last information date - 3 months until 
        /// the last information date. In case of there is no last information date, today is used.
        /// </returns>
        public BusinessResult<DateTimeInterval> LoadLastInformation(int specificationId, List<Guid> productionUnitIds, DateTime today)
        {
            // The interval starts empty, so EndDate holds default(DateTime); the rest of the
            // method uses that default to mean no date was found yet.
            BusinessResult<DateTimeInterval> result = new BusinessResult<DateTimeInterval>() { Value = new DateTimeInterval() };
            // Created up front so the variable is never null, even when no production unit is
            // given and neither branch below runs.
            BusinessResult<List<BreedingLastInformation>> breedingLastInformationLoaded = new BusinessResult<List<BreedingLastInformation>>();

            // A null or empty unit list skips both branches, so EndDate keeps its default and
            // later falls back to today.
            if (!EnumerableHelper.IsNullOrEmpty(productionUnitIds))
            {
                // Pour charger la dernière saisie sur la gestion de la reproduction
                if (productionUnitIds.Count == 1)
                {
                    // With exactly one production unit, its last breeding information is loaded
                    // once and its latest relevant event date becomes the end date.
                    breedingLastInformationLoaded = new BreedingResultService().LoadBreedingLastInformation(specificationId, productionUnitIds[0]);
                    // Errors from the load are merged into the result, but the method still goes
                    // on and always returns a filled interval.
                    result.Merge(breedingLastInformationLoaded);

                    // Only the listed event kinds count; others are ignored even when more recent.
                    // DefaultIfEmpty makes Max return default(DateTime) instead of throwing when
                    // no item matches. For example, a Farrowing on day 10 and a Weaning on day 20
                    // give day 20, and no matching kind gives the default, which then falls back
                    // to today.
                    if (breedingLastInformationLoaded.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(breedingLastInformationLoaded.Value))
                        result.Value.EndDate = (from item in breedingLastInformationLoaded.Value
                                                 where item.EventKind == LastEventKind.IntraUterineInsemination ||
                                                       item.EventKind == LastEventKind.NaturalCovering ||
                                                       item.EventKind == LastEventKind.MixedCovering ||
                                                       item.EventKind == LastEventKind.Abortion ||
                                                       item.EventKind == LastEventKind.Farrowing ||
                                                       item.EventKind == LastEventKind.AdoptiveFarrowing ||
                                                       item.EventKind == LastEventKind.AdoptiveWeaning ||
                                                       item.EventKind == LastEventKind.Weaning ||
                                                       item.EventKind == LastEventKind.Biological ||
                                                       item.EventKind == LastEventKind.Output ||
                                                       item.EventKind == LastEventKind.Cycle
                                                 select item.EventDate).DefaultIfEmpty().Max();
                }
                // Pour chaque dernière saisie sur la gestion de la reproduction
                else if (productionUnitIds.Count > 1)
                {
                    // Holds the latest relevant event date of the unit being examined; it is
                    // overwritten for each unit.
                    DateTime breedingLastInformationDate = new DateTime();
                    // Every unit is loaded. A unit whose load fails or returns nothing is merged
                    // and skipped, so the other units can still set the end date.
                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        breedingLastInformationLoaded = new BreedingResultService().LoadBreedingLastInformation(specificationId, productionUnitId);
                        result.Merge(breedingLastInformationLoaded);

                        if (breedingLastInformationLoaded.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(breedingLastInformationLoaded.Value))
                        {
                            // Same event-kind filter as the single-unit branch. A unit with none
                            // of these kinds yields default(DateTime).
                            breedingLastInformationDate = (from item in breedingLastInformationLoaded.Value
                                                           where item.EventKind == LastEventKind.IntraUterineInsemination ||
                                                                  item.EventKind == LastEventKind.NaturalCovering ||
                                                                  item.EventKind == LastEventKind.MixedCovering ||
                                                                  item.EventKind == LastEventKind.Abortion ||
                                                                  item.EventKind == LastEventKind.Farrowing ||
                                                                  item.EventKind == LastEventKind.AdoptiveFarrowing ||
                                                                  item.EventKind == LastEventKind.AdoptiveWeaning ||
                                                                  item.EventKind == LastEventKind.Weaning ||
                                                                  item.EventKind == LastEventKind.Biological ||
                                                                  item.EventKind == LastEventKind.Output ||
                                                                  item.EventKind == LastEventKind.Cycle
                                                           select item.EventDate).DefaultIfEmpty().Max();

                            // The first unit that has data sets EndDate directly. If its date is
                            // the default, EndDate stays at the default and the next unit gets the
                            // same treatment.
                            if (result.Value.EndDate == new DateTime())
                                result.Value.EndDate = breedingLastInformationDate;
                            else
                            {
                                // EndDate keeps the latest date over all units, compared on date
                                // and time. For example, unit A with day 5 and unit B with day 12
                                // leave day 12.
                                if (DateHelper.IsLessThan(result.Value.EndDate, breedingLastInformationDate, DateComparisonType.DateAndTime))
                                    result.Value.EndDate = breedingLastInformationDate;
                            }
                        }
                    }
                }
            }
            // Si aucune date retournée, on prend la date du jour
            if (result.Value.EndDate == new DateTime())
                result.Value.EndDate = today;

            // The window covers three months ending on EndDate, both ends included. An end on day
            // 15 gives a start on day 16 three months earlier. AddMonths clamps to the last day of
            // a shorter month, so an end on day 31 can land on that month's last day, and adding
            // one day then moves the start to day 1 of the next month.
            result.Value.StartDate = result.Value.EndDate.AddMonths(-3).AddDays(1);

            // The interval is always filled, even when a merged load reported errors, so callers
            // must check IsSuccess separately.
            return result;
        }

        /// <summary>
        /// Loads the body condition analysis.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="today">The today.</param>
        /// <returns>
        /// Result with the body condition analysis
        /// </returns>
        public BusinessResult<BodyConditionLoaded> LoadBodyConditionAnalysis(int specificationId, Guid? farmGroupId, Guid? farmId, BodyConditionFilter filter, DateTime today)
        {
            // A null filter throws before anything is loaded.
            Requires.NotNull(filter, "filter");

            // The analysis object is created up front, so a caller gets a non-null, empty analysis
            // on the early return below or when the filter check fails.
            BusinessResult<BodyConditionLoaded> result = new BusinessResult<BodyConditionLoaded>() { Value = new BodyConditionLoaded() { BodyConditionAnalysis = new BodyConditionAnalysis() } };

            // Chargement des classes de conduite
            BusinessResult<List<PreferenceBodyConditionClass>> preferenceBodyConditionClassesLoaded = LoadBodyConditionClasses(farmGroupId);
            // Class errors are merged but do not stop the method. The four preference properties
            // stay unset and the remark loading still runs.
            result.Merge(preferenceBodyConditionClassesLoaded);
            // The class load can return a null Value after a JSON failure, so the list is tested
            // before it is searched.
            if (preferenceBodyConditionClassesLoaded.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(preferenceBodyConditionClassesLoaded.Value))
            {
                // FirstOrDefault takes the first class of each kind; a kind missing from the
                // stored list leaves its property null.
                result.Value.PreferenceBackfatThickness = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.BackfatThickness);
                result.Value.PreferenceMuscleThickness = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.MuscleThickness);
                result.Value.PreferenceWeight = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.Weight);
                result.Value.PreferenceNote = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.Note);
            }

            // Chargement des remarques
            BusinessResult<List<PreferenceBodyConditionRemark>> preferenceBodyConditionRemarksLoaded = new BusinessResult<List<PreferenceBodyConditionRemark>>();
            // farmId is unwrapped with GetValueOrDefault because the remark overload used here
            // takes a non-nullable Guid.
            preferenceBodyConditionRemarksLoaded = LoadBodyConditionRemarks(farmId.GetValueOrDefault());
            // Remark errors are merged here, before the early return, so the caller can see them
            // in the result.
            result.Merge(preferenceBodyConditionRemarksLoaded);
            // With no valid remark mapping there is nothing to analyse, so the method returns with
            // the class preferences filled and an empty analysis.
            if (!preferenceBodyConditionRemarksLoaded.IsSuccess || preferenceBodyConditionRemarksLoaded.Value == null || EnumerableHelper.IsNullOrEmpty(preferenceBodyConditionRemarksLoaded.Value))
                return result;

            result.Value.PreferenceBodyConditionRemarks.AddRange(preferenceBodyConditionRemarksLoaded.Value);
            result.Value.PreferenceBodyConditionRemarks = preferenceBodyConditionRemarksLoaded.Value;

            // The analysis needs all earlier merges to have succeeded and the filter to pass
            // CheckFilter. The check's result is not merged, so a rejected filter returns success
            // with an empty analysis.
            if (result.IsSuccess && BodyConditionRule.CheckFilter(filter).IsSuccess)
            {
                // Chargement des évènements de la carrière
                PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> methodResult = new PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>>();
                if (result.IsSuccess)
                {
                    // No starting breeder and no maximum are passed, and calledFromAnalysis is
                    // true, which is forwarded to BodyConditionDal.LoadBreeders. The call may
                    // change filter in place, turning a group selection into a batch selection
                    // with concrete BatchIds.
                    methodResult = LoadBodyConditionDetails(specificationId, filter, today, null, null, true);
                    result.Merge(methodResult);
                }

                // Chargement des bandes
                BusinessResult<List<Batch>> batchesLoaded = new BusinessResult<List<Batch>>();
                // This is read after the details load on purpose. A group selection has been
                // turned into IsBatchSelected with the batch ids GetBatches chose, so those
                // batches are loaded here too.
                if (filter.IsBatchSelected)
                {
                    // Without a batch selection, batchesLoaded stays the newly constructed result,
                    // and its Value is what CalculateBodyConditionAnalysis receives.
                    batchesLoaded = BatchDal.LoadBatches(ServiceContext.Current.DomainId, filter.BatchIds);
                    result.Merge(batchesLoaded);
                }

                // Chargement des remarques des truies
                BusinessResult<List<Remark>> remarksLoaded = new BusinessResult<List<Remark>>();
                if (result.IsSuccess)
                {
                    // Only mappings that carry a RemarkId are used; their ids are turned into one
                    // list so the matching remark concepts are loaded in a single call.
                    remarksLoaded = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, preferenceBodyConditionRemarksLoaded.Value.Where(item => item.RemarkId.HasValue).Select(item => item.RemarkId.Value).ToList());
                    result.Merge(remarksLoaded);
                }

                // Calcul de l'analyse
                if (result.IsSuccess)
                    result.Value.BodyConditionAnalysis = BodyConditionRule.CalculateBodyConditionAnalysis(methodResult.Value, preferenceBodyConditionClassesLoaded.Value, preferenceBodyConditionRemarksLoaded.Value, remarksLoaded.Value, filter, batchesLoaded.Value);
            }

            return result;
        }

        /// <summary>
        /// Loads the body condition details.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="today">The today.</param>
        /// <param name="firstBreederId">The first breeder id.</param>
        /// <param name="nbMax">The nb max.</param>
        /// <param name="calledFromAnalysis">if set to <c>true</c> [called from analysis].</param>
        /// <returns>
        /// Result with the cycles asked by the filter
        /// </returns>
        /// <exception cref="System.ArgumentNullException">filter</exception>
        public PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> LoadBodyConditionDetails(int specificationId, BodyConditionFilter filter, DateTime today, Guid? firstBreederId, int? nbMax, bool calledFromAnalysis)
        {
            // A null filter throws ArgumentNullException before any work is done.
            Requires.NotNull(filter, "filter");

            PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> result = new PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>>();
            // Value starts as an empty dictionary. Unless the final creation step runs, callers
            // get empty details, not null.
            result.Value = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();

            // Vars
            Dictionary<string, BodyConditionBreeder> breedersLoaded = new Dictionary<string, BodyConditionBreeder>();
            Dictionary<Guid, List<PreferenceBodyConditionRemark>> bodyConditionRemarksLoaded = new Dictionary<Guid, List<PreferenceBodyConditionRemark>>();
            Dictionary<Guid, List<SowCareerResultBreedingEvent>> careerBreedingEventsLoaded = new Dictionary<Guid, List<SowCareerResultBreedingEvent>>();
            Dictionary<BodyConditionValueKey, decimal> bodyConditionValuesLoaded = new Dictionary<BodyConditionValueKey, decimal>();
            Dictionary<Guid, List<BodyConditionValue>> bodyConditionCalculatedValues = new Dictionary<Guid, List<BodyConditionValue>>();
            Dictionary<Guid, List<SowCareerResultSemiElaboratedCriterion>> semiElaboratedCriteria = new Dictionary<Guid, List<SowCareerResultSemiElaboratedCriterion>>();

            // Stays null unless the limit load succeeds. It is read only in the career-criteria
            // step, which also requires result.IsSuccess.
            PreferenceLimit preferenceBreedingLimit = null;

            // Filled only when the filter names origin thirds; otherwise it stays empty and is not
            // consulted.
            HashSet<Guid> breedersOriginFilter = new HashSet<Guid>();
            // Breeders kept for the career-event load. A HashSet lists a breeder once even when it
            // has several measured values.
            HashSet<Guid> breederIdsUsed = new HashSet<Guid>();
            // The domain id is read once from the service context and reused by the loads below.
            int domainId = ServiceContext.Current.DomainId;

            // S'il s'agit d'un groupe, on transforme le groupe en lot
            if (filter.IsGroupSelected)
            {
                BusinessResult<List<Batch>> batchesLoaded = new BusinessResult<List<Batch>>();
                // A group selection uses only the first production unit and loads the sow batches
                // of that unit, so ProductionUnitIds must hold at least one id.
                batchesLoaded = BatchDal.LoadBatches(ServiceContext.Current.DomainId, filter.ProductionUnitIds[0], BatchPart.Sow);
                result.Merge(batchesLoaded);
                if (result.IsSuccess)
                {
                    // GetBatches picks the most recent batches of the requested kind, up to
                    // GroupNumber.
                    BusinessResult<List<Guid>> batches = GetBatches(filter, batchesLoaded.Value);
                    result.Merge(batches);
                    if (result.IsSuccess)
                    {
                        // The caller's filter object is changed in place, from a group selection
                        // to a batch selection. LoadBodyConditionAnalysis relies on this when it
                        // later tests IsBatchSelected. If a load fails, the filter stays
                        // group-selected.
                        filter.IsGroupSelected = false;
                        filter.IsBatchSelected = true;
                        filter.BatchIds = batches.Value;
                    }
                }
            }

            // Chargement des limites de conduite de la préférence élevage
            BusinessResult<PreferenceLimit> preferenceBreedingLimitLoaded = new PreferenceService().LoadPreferenceBreedingLimit(specificationId);
            // The breeding limits are needed later to compute each breeder's career criteria.
            result.Merge(preferenceBreedingLimitLoaded);
            if (result.IsSuccess)
                preferenceBreedingLimit = preferenceBreedingLimitLoaded.Value;

            // Chargement des remarques de la préférence élevage
            if (result.IsSuccess)
            {
                // Remark mappings are loaded per production unit and already validated against
                // their remark concepts. Units with no valid mapping are dropped from the
                // dictionary.
                BusinessResult<Dictionary<Guid, List<PreferenceBodyConditionRemark>>> preferenceBodyConditionRemarksLoaded = LoadBodyConditionRemarks(domainId, filter.ProductionUnitIds);
                result.Merge(preferenceBodyConditionRemarksLoaded);
                if (result.IsSuccess)
                    bodyConditionRemarksLoaded = preferenceBodyConditionRemarksLoaded.Value;
            }

            // Si filtre origine, on charge les truies de ces origines
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(filter.OriginThirdIds))
            {
                // on récupère les truies
                BusinessResult<HashSet<Guid>> breedersOrigin = BodyConditionDal.LoadBreedersFromOriginThirds(domainId, filter.OriginThirdIds, firstBreederId);
                // firstBreederId is passed on, so the origin load gets the same starting breeder
                // as the breeder load.
                result.Merge(breedersOrigin);

                if (result.IsSuccess)
                    breedersOriginFilter = breedersOrigin.Value;

            }
            // Chargement des truies concernées par l'analyse de l'état corporel
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(bodyConditionRemarksLoaded))
            {
                // Breeders are loaded only when at least one unit has a valid remark mapping. With
                // none, breeders and values stay empty and the method returns empty details.
                BusinessResult<Dictionary<string, BodyConditionBreeder>> breedersLoadedResult = BodyConditionDal.LoadBreeders(domainId, filter, calledFromAnalysis, firstBreederId);
                result.Merge(breedersLoadedResult);
                if (result.IsSuccess)
                    breedersLoaded = breedersLoadedResult.Value;
            }
            // Chargement des valeurs des conditions corporelles qui ont servi pour l'analyse d'état corporel
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(bodyConditionRemarksLoaded))
            {
                // Measured values are looked up for the loaded breeders only, using each unit's
                // remark mappings. Each value is keyed by a BodyConditionValueKey that includes
                // the breeder id.
                BusinessResult<Dictionary<BodyConditionValueKey, decimal>> bodyConditionValuesLoadedResult = BodyConditionDal.LoadBodyConditionValues(domainId, breedersLoaded.Values, bodyConditionRemarksLoaded);
                result.Merge(bodyConditionValuesLoadedResult);
                if (result.IsSuccess)
                    bodyConditionValuesLoaded = bodyConditionValuesLoadedResult.Value;
            }

            // Parcours des valeurs des conditions corporelles calculées pour ne tenir compte que des truies ayant l'origine souhaitée
            if (result.IsSuccess)
            {
                // With no origin filter every breeder that has a value is kept; otherwise only
                // breeders in the origin set are. For example, values for breeders A, B and C and
                // an origin set {A, C} keep A and C.
                foreach (BodyConditionValueKey bodyConditionValueKey in bodyConditionValuesLoaded.Keys)
                {
                    if (EnumerableHelper.IsNullOrEmpty(filter.OriginThirdIds) || breedersOriginFilter.Contains(bodyConditionValueKey.BreederId))
                        breederIdsUsed.Add(bodyConditionValueKey.BreederId);
                }
            }

            // Chargement des événements de la carrière d'une truie
            if (result.IsSuccess)
            {
                // Career events are loaded only for the breeders kept above. Each event's
                // EventInUP flag is set against the filter's production units.
                BusinessResult<Dictionary<Guid, List<SowCareerResultBreedingEvent>>> breedingEventsLoaded = LoadCareerBreedingEvents(domainId, breederIdsUsed, filter.ProductionUnitIds);
                result.Merge(breedingEventsLoaded);

                if (result.IsSuccess)
                    careerBreedingEventsLoaded = breedingEventsLoaded.Value;
            }

            // First the rule links measured values to career events and groups them by breeder.
            // Then career criteria are computed per breeder. Details are built last, from both
            // results.
            if (result.IsSuccess)
            {
                // Calcul des valeurs notables de l'état corporel
                // Associe des valeurs aux remarques sélectionnées
                bodyConditionCalculatedValues = BodyConditionRule.CalculationBodyConditionAnalysisCriteriaCounters(filter, careerBreedingEventsLoaded, bodyConditionValuesLoaded);

                // Chargement des données manquantes de la carrière, notamment les truies qui tétent
                foreach (Guid breederId in careerBreedingEventsLoaded.Keys)
                {
                    // Missing breeding limits become zero through GetValueOrDefault. Each breeder
                    // id occurs once as a dictionary key, so Add cannot meet a duplicate here.
                    semiElaboratedCriteria.Add(breederId, SowCareerCriterionRule.CalculationCareerCriteriaCounters(careerBreedingEventsLoaded[breederId], today, preferenceBreedingLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(), preferenceBreedingLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(), preferenceBreedingLimit.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(), true));
                }

                // Création des détails
                if (!EnumerableHelper.IsNullOrEmpty(bodyConditionCalculatedValues))
                {
                    // When the rule produced no values, this step is skipped and the empty
                    // dictionary with no NextKey stays as the result.
                    PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> bodyConditionDetail = BodyConditionRule.CreateBodyConditionDetails(bodyConditionCalculatedValues, breedersLoaded, careerBreedingEventsLoaded, semiElaboratedCriteria, filter, nbMax);
                    result.Merge(bodyConditionDetail);

                    if (result.IsSuccess)
                    {
                        result.Value = bodyConditionDetail.Value;
                        // NextKey has the same Guid? type as the firstBreederId parameter, and is
                        // copied so that paging state reaches the caller.
                        result.NextKey = bodyConditionDetail.NextKey;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the batches.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="batches">The batches.</param>
        /// <returns>
        /// Selected batches
        /// </returns>
        private static BusinessResult<List<Guid>> GetBatches(BodyConditionFilter filter, IEnumerable<Batch> batches)
        {
            // An empty list is returned whenever no group or no group number is set, or the group
            // kind matches neither case.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            // Called only after a group selection; the check keeps the method from returning
            // batches for other selections.
            if (filter.IsGroupSelected)
            {
                if (filter.GroupNumber.HasValue)
                {
                    switch (filter.GroupKind)
                    {
                        case BodyConditionBatchKind.Covering:
                            // Keeps batches with at least one covered sow, newest EventDate first,
                            // and takes GroupNumber of them. For example, covered counts 0, 3 and
                            // 5 on days 1, 5 and 9 with GroupNumber 1 give only the day-9 batch.
                            // Take returns fewer when fewer batches qualify.
                            result.Value = batches.Where(item => item.CoveredSow > 0).OrderByDescending(item => item.EventDate).Take(filter.GroupNumber.Value).Select(item => item.Id).ToList();
                            break;
                        case BodyConditionBatchKind.Weaning:
                            // Same selection as the covering case, but a batch qualifies by having
                            // at least one weaned sow.
                            result.Value = batches.Where(item => item.WeanedSow > 0).OrderByDescending(item => item.EventDate).Take(filter.GroupNumber.Value).Select(item => item.Id).ToList();
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the career breeding events.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="breederIds">The breeder ids.</param>
        /// <param name="productionUnitIds">The production unit ids.</param>
        /// <returns>
        /// Result with the career breeding events
        /// </returns>
        private static BusinessResult<Dictionary<Guid, List<SowCareerResultBreedingEvent>>> LoadCareerBreedingEvents(int domainId, IEnumerable<Guid> breederIds, IEnumerable<Guid> productionUnitIds)
        {
            BusinessResult<Dictionary<Guid, List<SowCareerResultBreedingEvent>>> result = new BusinessResult<Dictionary<Guid, List<SowCareerResultBreedingEvent>>>();
            // This initial value is replaced by the DAL result inside the session.
            result.Value = new Dictionary<Guid, List<SowCareerResultBreedingEvent>>();

            // Variables
            Dictionary<Guid, SowCareerResultBreedingEvent> farrowingEvents = new Dictionary<Guid, SowCareerResultBreedingEvent>();
            Dictionary<Guid, SowCareerResultBreedingEvent> weaningEvents = new Dictionary<Guid, SowCareerResultBreedingEvent>();
            Dictionary<Guid, SowCareerResultBreedingEvent> adoptedAdoptiveWeaningEvents = new Dictionary<Guid, SowCareerResultBreedingEvent>();
            Dictionary<Guid, SowCareerResultBreedingEvent> outputEvents = new Dictionary<Guid, SowCareerResultBreedingEvent>();

            // All the loads run inside one PODataAccessSession, and Complete is called only when
            // the block finishes without an exception.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Chargement des évènements de la carrière
                result = BodyConditionDal.LoadCareerBreedingEvents(domainId, breederIds);

                // Chargement des évènements de la carrière
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
                {
                    // Walks every breeder's event list. Event ids must be unique across all
                    // breeders, because Dictionary.Add throws on a duplicate key.
                    foreach (List<SowCareerResultBreedingEvent> breedingEvents in result.Value.Values)
                    {
                        foreach (SowCareerResultBreedingEvent currentBreedingEvent in breedingEvents)
                        {
                            // Stockage des parités
                            if (currentBreedingEvent.Kind == BreedingEventKind.Farrowing)
                            {
                                // Farrowing events are kept for CompleteFarrowings.
                                farrowingEvents.Add(currentBreedingEvent.Id, currentBreedingEvent);
                            }
                            // Stockage des sevrages et sevrages adoptifs
                            else if (currentBreedingEvent.Kind == BreedingEventKind.Weaning)
                            {
                                // Weanings are split by nature: adoptive weanings get their own
                                // completion call and all other weanings share one.
                                if (currentBreedingEvent.Nature == BreedingEventNature.AdoptiveWeaning)
                                    adoptedAdoptiveWeaningEvents.Add(currentBreedingEvent.Id, currentBreedingEvent);
                                else
                                    weaningEvents.Add(currentBreedingEvent.Id, currentBreedingEvent);
                            }
                            // Stockage des sorties
                            else if (currentBreedingEvent.Kind == BreedingEventKind.Output)
                            {
                                // Output events are kept for CompleteOutputs.
                                outputEvents.Add(currentBreedingEvent.Id, currentBreedingEvent);
                            }

                            // Set for every event whatever its kind. It is true when the event's
                            // production unit is one of the units in the filter.
                            currentBreedingEvent.EventInUP = productionUnitIds.Contains(currentBreedingEvent.ProductionUnitEventId);
                        }
                    }
                }

                // Chargement des informations des mises bas
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(farrowingEvents))
                {
                    // Each completion call runs only when events of its kind exist and every
                    // earlier step succeeded.
                    result.Merge(BodyConditionDal.CompleteFarrowings(domainId, farrowingEvents));
                }

                // Chargement des informations des sevrages
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(weaningEvents))
                {
                    // Weaning completion is skipped when an earlier completion failed or no
                    // ordinary weaning was found.
                    result.Merge(BodyConditionDal.CompleteWeanings(domainId, weaningEvents));
                }

                // Chargement des informations des sevrages adoptés
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(adoptedAdoptiveWeaningEvents))
                {
                    // Adoptive weanings are completed apart from ordinary weanings, through their
                    // own DAL call.
                    result.Merge(BodyConditionDal.CompleteAdoptiveWeanings(domainId, adoptedAdoptiveWeaningEvents));
                }

                // Chargement des informations des sorties
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(outputEvents))
                {
                    // Outputs are completed last; like the others, this runs only while
                    // result.IsSuccess holds.
                    result.Merge(BodyConditionDal.CompleteOutputs(domainId, outputEvents));
                }

                // Marks the session as complete once every load has run.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads the preference body condition.
        /// </summary>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <returns>
        /// The result of this action containing the preference.
        /// </returns>
        public BusinessResult<PreferenceBodyCondition> LoadPreferenceBodyCondition(Guid? farmGroupId, Guid? farmId)
        {
            // The preference object is created up front so callers get a non-null value even when
            // both loads fail.
            BusinessResult<PreferenceBodyCondition> result = new BusinessResult<PreferenceBodyCondition>() { Value = new PreferenceBodyCondition() };

            // Chargement des classes de conduite
            BusinessResult<List<PreferenceBodyConditionClass>> preferenceBodyConditionClassesLoaded = LoadBodyConditionClasses(farmGroupId);
            // Class errors are merged, but the remark load below still runs.
            result.Merge(preferenceBodyConditionClassesLoaded);
            if (preferenceBodyConditionClassesLoaded.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(preferenceBodyConditionClassesLoaded.Value))
            {
                // Same lookup as in the analysis: the first class of each kind, or null when the
                // stored list has none.
                result.Value.PreferenceBackfatThickness = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.BackfatThickness);
                result.Value.PreferenceMuscleThickness = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.MuscleThickness);
                result.Value.PreferenceWeight = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.Weight);
                result.Value.PreferenceNote = preferenceBodyConditionClassesLoaded.Value.FirstOrDefault(item => item.BodyConditionKind == BodyConditionKind.Note);
            }

            // Chargement des remarques
            BusinessResult<List<PreferenceBodyConditionRemark>> preferenceBodyConditionRemarksLoaded = LoadBodyConditionRemarks(farmId.GetValueOrDefault());
            // farmId is unwrapped with GetValueOrDefault before the farm-level remark load.
            result.Merge(preferenceBodyConditionRemarksLoaded);
            // Assigned whether or not the load succeeded; after a failure this list can be partial
            // or empty.
            result.Value.PreferenceBodyConditionRemarks = preferenceBodyConditionRemarksLoaded.Value;

            return result;
        }

        /// <summary>
        /// Loads the body condition remarks.
        /// </summary>
        /// <param name="farmId">The farm id.</param>
        /// <returns>
        /// Result with the remarks of the body condition analysis for the farm
        /// </returns>
        public BusinessResult<List<PreferenceBodyConditionRemark>> LoadBodyConditionRemarks(Guid farmId)
        {
            // An empty list is returned when the farm has no stored mapping or when no mapped
            // remark concept survives validation.
            BusinessResult<List<PreferenceBodyConditionRemark>> result = new BusinessResult<List<PreferenceBodyConditionRemark>>() { Value = new List<PreferenceBodyConditionRemark>() };
            PreferenceBodyConditionRemark bcRemark = new PreferenceBodyConditionRemark();

            BusinessResult<Dictionary<string, string>> preferenceBodyConditionRemarksLoaded = null;
            // Loads the farm's default values stored under remarkLabel. Each key is a kind's data
            // value followed by an event's data value, with no separator; each value is a remark
            // id as a string.
            preferenceBodyConditionRemarksLoaded = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.Farm, remarkLabel);
            result.Merge(preferenceBodyConditionRemarksLoaded);

            // Without stored values, no mapping is built, and the validation below is skipped
            // because the list is empty.
            if (result.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(preferenceBodyConditionRemarksLoaded.Value))
            {
                string remarkKey = string.Empty;

                // Remarque sur l'âge de la truie
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.BackfatThickness) + EnumHelper.GetDataValue(BodyConditionEvent.SowAge);
                // The blocks below try all 24 pairs of the four kinds and six events, always in
                // the same order. Keys outside these pairs are ignored, and a pair with no stored
                // key adds nothing.
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.BackfatThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.SowAge;
                    // Guid.Parse throws a FormatException when the stored string is not a valid
                    // Guid, so a bad stored value stops the whole load.
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la taille de la portée
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.BackfatThickness) + EnumHelper.GetDataValue(BodyConditionEvent.LitterSize);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.BackfatThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.LitterSize;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis la mise bas
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.BackfatThickness) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceFarrowing);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.BackfatThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceFarrowing;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis le sevrage
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.BackfatThickness) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceWeaning);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.BackfatThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceWeaning;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la parité
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.BackfatThickness) + EnumHelper.GetDataValue(BodyConditionEvent.Parity);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.BackfatThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.Parity;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le code production 3
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.BackfatThickness) + EnumHelper.GetDataValue(BodyConditionEvent.ProductionCode3);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.BackfatThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.ProductionCode3;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur l'âge de la truie
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.MuscleThickness) + EnumHelper.GetDataValue(BodyConditionEvent.SowAge);
                // Same six events, checked for the muscle-thickness kind; the key is built the
                // same way as in the backfat blocks.
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.MuscleThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.SowAge;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la taille de la portée
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.MuscleThickness) + EnumHelper.GetDataValue(BodyConditionEvent.LitterSize);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.MuscleThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.LitterSize;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis la mise bas
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.MuscleThickness) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceFarrowing);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.MuscleThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceFarrowing;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis le sevrage
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.MuscleThickness) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceWeaning);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.MuscleThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceWeaning;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la parité
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.MuscleThickness) + EnumHelper.GetDataValue(BodyConditionEvent.Parity);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.MuscleThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.Parity;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le code production 3
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.MuscleThickness) + EnumHelper.GetDataValue(BodyConditionEvent.ProductionCode3);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.MuscleThickness;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.ProductionCode3;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur l'âge de la truie
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Weight) + EnumHelper.GetDataValue(BodyConditionEvent.SowAge);
                // Same six events, checked for the weight kind.
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Weight;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.SowAge;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la taille de la portée
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Weight) + EnumHelper.GetDataValue(BodyConditionEvent.LitterSize);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Weight;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.LitterSize;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis la mise bas
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Weight) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceFarrowing);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Weight;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceFarrowing;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis le sevrage
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Weight) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceWeaning);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Weight;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceWeaning;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la parité
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Weight) + EnumHelper.GetDataValue(BodyConditionEvent.Parity);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Weight;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.Parity;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le code production 3
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Weight) + EnumHelper.GetDataValue(BodyConditionEvent.ProductionCode3);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Weight;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.ProductionCode3;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur l'âge de la truie
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Note) + EnumHelper.GetDataValue(BodyConditionEvent.SowAge);
                // Same six events, checked for the note kind; this is the last group of pairs
                // tried.
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Note;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.SowAge;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la taille de la portée
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Note) + EnumHelper.GetDataValue(BodyConditionEvent.LitterSize);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Note;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.LitterSize;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis la mise bas
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Note) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceFarrowing);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Note;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceFarrowing;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le nombre de jour depuis le sevrage
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Note) + EnumHelper.GetDataValue(BodyConditionEvent.NbDaysSinceWeaning);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Note;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.NbDaysSinceWeaning;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur la parité
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Note) + EnumHelper.GetDataValue(BodyConditionEvent.Parity);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Note;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.Parity;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }

                // Remarque sur le code production 3
                remarkKey = EnumHelper.GetDataValue(BodyConditionKind.Note) + EnumHelper.GetDataValue(BodyConditionEvent.ProductionCode3);
                bcRemark = new PreferenceBodyConditionRemark();
                if (preferenceBodyConditionRemarksLoaded.Value.ContainsKey(remarkKey))
                {
                    bcRemark.BodyConditionKind = BodyConditionKind.Note;
                    bcRemark.BodyConditionEvent = BodyConditionEvent.ProductionCode3;
                    bcRemark.RemarkId = Guid.Parse(preferenceBodyConditionRemarksLoaded.Value[remarkKey]);
                    result.Value.Add(bcRemark);
                }
            }

            // Chargement des remarques
            if (EnumerableHelper.IsNotNullOrEmpty(result.Value))
            {
                // All remark concepts of the farm are loaded once and then matched to each mapping
                // by id.
                BusinessResult<List<Remark>> remarksLoaded = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, farmId);
                result.Merge(remarksLoaded);

                Remark remark = new Remark();
                // When the farm has no remark concept, or the load fails, every mapping is dropped
                // by the Clear in the else branch.
                if (remarksLoaded.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(remarksLoaded.Value))
                {
                    foreach (PreferenceBodyConditionRemark bCRemark in result.Value)
                    {
                        // On cherche le premier concept ayant pour ID la remarque enregistrée dans l'état corporel
                        remark = remarksLoaded.Value.FirstOrDefault(item => item.Id.IsEqual(bCRemark.RemarkId));

                        // S'il n'y a pas de concept ou bien le concept n'est pas de type "remarque état corporel" on supprime l'affectation du concept à l'état corporel
                        if (remark == null || remark.Kind != RemarkKind.BodyCondition)
                            bCRemark.RemarkId = null;
                        // S'il s'agit d'un concept remarque état corporel, on vérifie que le sous concept correspond à l'event. Si non on supprime l'affectation du concept au levier
                        else
                        {
                            // A kept id must also match the event's sub-concept. Farrowing and
                            // weaning day counts both accept the Weaning sub-concept. For example,
                            // a LitterSize mapping that points to a Parity sub-concept loses its
                            // id and is then filtered out.
                            switch (bCRemark.BodyConditionEvent)
                            {
                                // Remarque sur l'âge de la truie
                                case BodyConditionEvent.SowAge:
                                    bCRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.SowAge ? (Guid?)bCRemark.RemarkId : null);
                                    break;
                                // Remarque sur la taille de la portée
                                case BodyConditionEvent.LitterSize:
                                    bCRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.LitterSize ? (Guid?)bCRemark.RemarkId : null);
                                    break;
                                // Remarque sur le nombre de jour depuis la mise bas et depuis le sevrage
                                case BodyConditionEvent.NbDaysSinceFarrowing:
                                case BodyConditionEvent.NbDaysSinceWeaning:
                                    bCRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.Weaning ? (Guid?)bCRemark.RemarkId : null);
                                    break;
                                // Remarque sur la parité
                                case BodyConditionEvent.Parity:
                                    bCRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.Parity ? (Guid?)bCRemark.RemarkId : null);
                                    break;
                                // Remarque sur le code production 3
                                case BodyConditionEvent.ProductionCode3:
                                    bCRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.ProductionCode3 ? (Guid?)bCRemark.RemarkId : null);
                                    break;
                            }
                        }
                    }
                    
                    // Suppression des ids null, les ids null = sous concepts non conformes
                    result.Value = result.Value.Where(item => item.RemarkId.HasValue).ToList();
                }
                else
                {
                    // No usable concept was loaded, so no mapping can be confirmed and the list is
                    // emptied.
                    result.Value.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the body condition remarks.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="productionUnitIds">The production unit id.</param>
        /// <returns>
        /// Result with the remarks of the body condition analysis for the farm
        /// </returns>
        private static BusinessResult<Dictionary<Guid, List<PreferenceBodyConditionRemark>>> LoadBodyConditionRemarks(int domainId, IEnumerable<Guid> productionUnitIds)
        {
            // The preset value is replaced at once by the DAL result.
            BusinessResult<Dictionary<Guid, List<PreferenceBodyConditionRemark>>> result = new BusinessResult<Dictionary<Guid, List<PreferenceBodyConditionRemark>>>() { Value = new Dictionary<Guid, List<PreferenceBodyConditionRemark>>() };

            // Returns the remark mappings per production unit, keyed by unit id.
            result = BodyConditionDal.LoadBodyConditionRemarks(domainId, productionUnitIds);

            // A HashSet so that a remark id used by several units or events is loaded only once.
            HashSet<Guid> remarkIds = new HashSet<Guid>();
            List<Remark> remarks = new List<Remark>();
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                // On charge les filtres sur remarque
                foreach (Guid productionUnitId in result.Value.Keys)
                {
                    foreach (PreferenceBodyConditionRemark bcRemark in result.Value[productionUnitId])
                    {
                        // Null or empty ids are not collected. Mappings without an id find no
                        // concept below and are removed.
                        if (!GuidHelper.IsNullOrEmpty(bcRemark.RemarkId))
                            remarkIds.Add(bcRemark.RemarkId.Value);
                    }
                }

                if (!EnumerableHelper.IsNullOrEmpty(remarkIds))
                {
                    // On charge les remarques pour avoir leur type
                    BusinessResult<List<Remark>> remarksLoaded = RemarkDal.LoadRemarks(ServiceContext.Current.DomainId, remarkIds);
                    result.Merge(remarksLoaded);
                    // When the load fails, remarks stays empty and the validation is skipped,
                    // because it needs result.IsSuccess.
                    if (result.IsSuccess)
                        remarks = remarksLoaded.Value;
                }
            }

            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                // Walks the requested unit ids; only units that have an entry in the dictionary
                // are validated.
                foreach (Guid productionUnitId in productionUnitIds)
                {
                    // On vérifie que le leviers sont des leviers "remarque état corporel"
                    if (result.Value.ContainsKey(productionUnitId))
                    {
                        // The unit's list is replaced by its mappings that still have an id. A
                        // unit left with none is removed, so an empty dictionary means no unit has
                        // a valid mapping.
                        List<PreferenceBodyConditionRemark> bcRemarks = result.Value[productionUnitId];
                        foreach (PreferenceBodyConditionRemark prefRemark in bcRemarks)
                        {
                            // On cherche le premier concept ayant pour ID la remarque enregistrée dans l'état corporel
                            Remark remark = remarks.FirstOrDefault(item => item.Id.IsEqual(prefRemark.RemarkId));

                            // S'il n'y a pas de concept ou bien le concept n'est pas de type "remarque état corporel" on supprime l'affectation du concept à l'état corporel
                            if (remark == null || remark.Kind != RemarkKind.BodyCondition)
                                prefRemark.RemarkId = null;
                            // S'il s'agit d'un concept remarque état corporel, on vérifie que le sous concept correspond à l'evènement. Si non on supprime l'affectation du concept au levier
                            else
                            {
                                // The sub-concept must match the event; farrowing and weaning day
                                // counts share the Weaning sub-concept, and a mismatch clears the
                                // id.
                                switch (prefRemark.BodyConditionEvent)
                                {
                                    // Remarque sur l'âge de la truie
                                    case BodyConditionEvent.SowAge:
                                        prefRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.SowAge ? (Guid?)prefRemark.RemarkId : null);
                                        break;
                                    // Remarque sur la taille de la portée
                                    case BodyConditionEvent.LitterSize:
                                        prefRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.LitterSize ? (Guid?)prefRemark.RemarkId : null);
                                        break;
                                    // Remarque sur les nombres de jours depuis la mise bas et depuis le sevrage
                                    case BodyConditionEvent.NbDaysSinceFarrowing:
                                    case BodyConditionEvent.NbDaysSinceWeaning:
                                        prefRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.Weaning ? (Guid?)prefRemark.RemarkId : null);
                                        break;
                                    // Remarque sur la parité
                                    case BodyConditionEvent.Parity:
                                        prefRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.Parity ? (Guid?)prefRemark.RemarkId : null);
                                        break;
                                    // Remarque sur le code production 3
                                    case BodyConditionEvent.ProductionCode3:
                                        prefRemark.RemarkId = (remark.SubConceptKind == RemarkSubConceptKind.ProductionCode3 ? (Guid?)prefRemark.RemarkId : null);
                                        break;
                                }
                            }
                        }

                        // Suppression des ids null, les ids null = sous concepts non conformes
                        result.Value[productionUnitId] = bcRemarks.Where(item => !GuidHelper.IsNullOrEmpty(item.RemarkId)).ToList();

                        // Suppression de la clé si pas de valeurs
                        if (result.Value[productionUnitId].Count == 0)
                            result.Value.Remove(productionUnitId);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the body condition remarks.
        /// </summary>
        /// <param name="farmId">The farm id.</param>
        /// <param name="remarks">The remarks.</param>
        /// <returns>
        /// Result of the save body condition remark
        /// </returns>
        public BusinessResult SaveBodyConditionRemarks(Guid farmId, List<PreferenceBodyConditionRemark> remarks)
        {
            // Built with the same key format that LoadBodyConditionRemarks reads: kind data value
            // followed by event data value, with the remark id as a string.
            Dictionary<string, string> remarksToKeep = new Dictionary<string, string>();
            string key = string.Empty;

            // A null or empty list saves an empty dictionary under remarkLabel.
            if (EnumerableHelper.IsNotNullOrEmpty(remarks))
            {
                // Mappings without an id are left out. Two mappings with the same kind and event
                // make Add throw.
                foreach (PreferenceBodyConditionRemark remark in remarks.Where(item => !GuidHelper.IsNullOrEmpty(item.RemarkId)))
                {
                    key = EnumHelper.GetDataValue(remark.BodyConditionKind) + EnumHelper.GetDataValue(remark.BodyConditionEvent);
                    remarksToKeep.Add(key, remark.RemarkId.ToString());
                }
            }

            // Saved at farm scope under remarkLabel, the same scope and label the farm remark load
            // reads.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.Farm, remarkLabel, remarksToKeep);
        }

        /// <summary>
        /// Loads the body condition classes.
        /// </summary>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <returns>
        /// Classes of conduites for the body condition analysis of a farm group
        /// </returns>
        public BusinessResult<List<PreferenceBodyConditionClass>> LoadBodyConditionClasses(Guid? farmGroupId)
        {
            // These fixed thresholds are used only when no stored class preference can be read;
            // they fill the default classes below.
            int differenceClasse3Classe4ForBackfatThickness = 14;
            int differenceClasse3Classe4ForMuscleThickness = 16;
            int differenceClasse3Classe4ForWeight = 18;
            int differenceClasse3Classe4ForNote = 20;
            int differenceClasse3Classe4ForLitter = 22;
            int differenceClasse3Classe4ForParity = 24;

            int differenceClasse3Classe4ForBackfatThickness2 = 55;
            int differenceClasse3Classe4ForMuscleThickness2 = 60;
            int differenceClasse3Classe4ForWeight2 = 2;
            int differenceClasse3Classe4ForNote2 = 3;
            int differenceClasse3Classe4ForLitter2 = 4;
            int differenceClasse3Classe4ForParity2 = 150;

            int differenceClasse3Classe4ForBackfatThickness3 = 160;
            int differenceClasse3Classe4ForMuscleThickness3 = 170;
            int differenceClasse3Classe4ForWeight3 = 180;

            // The list starts empty and is replaced by the stored classes or filled with the
            // defaults.
            BusinessResult<List<PreferenceBodyConditionClass>> result = new BusinessResult<List<PreferenceBodyConditionClass>>() { Value = new List<PreferenceBodyConditionClass>() };
            BusinessResult<Dictionary<string, string>> preferenceBodyConditionClassesLoaded = null;
            // A farm group id selects the group's stored classes; without one, the load runs with
            // no group scope.
            if (!GuidHelper.IsNullOrEmpty(farmGroupId))
            {
                preferenceBodyConditionClassesLoaded = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.Farm, classLabel);
            }
            else
            {
                preferenceBodyConditionClassesLoaded = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, null, null, DefaultValueConceptKind.Farm, classLabel);
            }

            result.Merge(preferenceBodyConditionClassesLoaded);
            // Stored classes are used only when the load succeeded and the classLabel key is
            // present. In every other case, including a failed load, the defaults are built, and
            // any merged error stays on the result.
            if (result.IsSuccess && EnumerableHelper.IsNotNullOrEmpty(preferenceBodyConditionClassesLoaded.Value) && preferenceBodyConditionClassesLoaded.Value.ContainsKey(classLabel))
            {
                bool isDeserialized = true;
                string message = string.Empty;
                // The stored value is a JSON array of classes; isDeserialized reports whether it
                // could be read.
                result.Value = JsonHelper.Deserialize<List<PreferenceBodyConditionClass>>(preferenceBodyConditionClassesLoaded.Value[classLabel], out isDeserialized, out message);
                if (!isDeserialized)
                {
                    // When deserialization fails, the error is added and Value becomes null.
                    // Callers test the list for null or empty before they search it.
                    result.AddError(BusinessErrorKindsCore.BodyCondition.SerializationError, "Problème de sérialization de la préférence état corporel");
                    result.Value = null;
                }
            }
            else
            {
                // Four default classes are added: backfat with seven ascending thresholds, muscle
                // with three, note with four and weight with five. The unused groups are left
                // null.
                result.Value.Add(new PreferenceBodyConditionClass()
                {
                    BodyConditionKind = BodyConditionKind.BackfatThickness,
                    MaxGroup1 = 12,
                    MaxGroup2 = differenceClasse3Classe4ForBackfatThickness,
                    MaxGroup3 = differenceClasse3Classe4ForMuscleThickness,
                    MaxGroup4 = differenceClasse3Classe4ForWeight,
                    MaxGroup5 = differenceClasse3Classe4ForNote,
                    MaxGroup6 = differenceClasse3Classe4ForLitter,
                    MaxGroup7 = differenceClasse3Classe4ForParity,
                    MaxGroup8 = null,
                    MaxGroup9 = null
                });
                result.Value.Add(new PreferenceBodyConditionClass()
                {
                    BodyConditionKind = BodyConditionKind.MuscleThickness,
                    MaxGroup1 = 50,
                    MaxGroup2 = differenceClasse3Classe4ForBackfatThickness2,
                    MaxGroup3 = differenceClasse3Classe4ForMuscleThickness2,
                    MaxGroup4 = null,
                    MaxGroup5 = null,
                    MaxGroup6 = null,
                    MaxGroup7 = null,
                    MaxGroup8 = null,
                    MaxGroup9 = null
                });
                result.Value.Add(new PreferenceBodyConditionClass()
                {
                    BodyConditionKind = BodyConditionKind.Note,
                    MaxGroup1 = 1,
                    MaxGroup2 = differenceClasse3Classe4ForWeight2,
                    MaxGroup3 = differenceClasse3Classe4ForNote2,
                    MaxGroup4 = differenceClasse3Classe4ForLitter2,
                    MaxGroup5 = null,
                    MaxGroup6 = null,
                    MaxGroup7 = null,
                    MaxGroup8 = null,
                    MaxGroup9 = null
                });
                result.Value.Add(new PreferenceBodyConditionClass()
                {
                    BodyConditionKind = BodyConditionKind.Weight,
                    MaxGroup1 = 135,
                    MaxGroup2 = differenceClasse3Classe4ForParity2,
                    MaxGroup3 = differenceClasse3Classe4ForBackfatThickness3,
                    MaxGroup4 = differenceClasse3Classe4ForMuscleThickness3,
                    MaxGroup5 = differenceClasse3Classe4ForWeight3,
                    MaxGroup6 = null,
                    MaxGroup7 = null,
                    MaxGroup8 = null,
                    MaxGroup9 = null
                });
            }

            return result;
        }

        /// <summary>
        /// Saves the body condition classes.
        /// </summary>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="classes">The classes.</param>
        /// <returns>
        /// Result of the save body condition classes
        /// </returns>
        /// <exception cref="System.ArgumentNullException">classes</exception>
        public BusinessResult SaveBodyConditionClasses(Guid? farmGroupId, List<PreferenceBodyConditionClass> classes)
        {
            // A null list, and also an empty one, throws ArgumentNullException, so classes can
            // never be saved as an empty preference.
            if (EnumerableHelper.IsNullOrEmpty(classes))
                throw new ArgumentNullException("classes");

            Dictionary<string, string> classesToKeep = new Dictionary<string, string>();
            // The classes are serialized to a stream and read back into a string. Disposing the
            // reader also disposes the stream.
            Stream s = JsonHelper.Serialize(classes);
            string classesString = string.Empty;
            using (StreamReader reader = new StreamReader(s))
            {
                classesString = reader.ReadToEnd();
            }

            // The JSON goes under the classLabel key, which LoadBodyConditionClasses looks for
            // before it deserializes.
            classesToKeep.Add(classLabel, classesString);
            // The farm-group scope follows the same rule as the load, so a save without a group
            // writes where a load without a group reads.
            if (!GuidHelper.IsNullOrEmpty(farmGroupId))
            {
                return DefaultValueDal.Save(ServiceContext.Current.DomainId, null, farmGroupId, null, null, DefaultValueConceptKind.Farm, classLabel, classesToKeep);
            }
            else
            {
                return DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, null, DefaultValueConceptKind.Farm, classLabel, classesToKeep);
            }
        }

        #endregion IBodyConditionService Members
    }
}
