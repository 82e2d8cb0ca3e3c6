/*
 * Builds the dashboard data for one production unit. It first reads the date of the unit's last
 * breeding event, derives a reporting period from it, then loads that period's breeding events and
 * a series of preferences. Most loads only run while the shared BusinessResult still reports
 * success. From those inputs it fills five period charts and their summary criteria. It also
 * builds a five-week work plan, last-input dates, a parity chart, a culling-cause chart, activity
 * and batch follow-up charts and a piglet mortality pie. Two private helpers build the follow-up
 * chart groups, and a third maps graph points to chart values. Every sub-result is merged into the
 * one returned result, so a failure is reported to the caller while whatever was already filled
 * stays in the cockpit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Mobility;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Stateless service: apart from three constants it holds no fields, and every call reads the
    /// ambient ServiceContext.Current for the domain, licence and country. LoadCockpit is the only
    /// public entry point, and it drives the three private static helpers further down.
    /// </summary>
    public class CockpitService : ServiceBase, ICockpitService
    {
        #region Attributes

        /// <summary>
        /// Length of the planning window in weeks. The window runs from the first day of the
        /// current week through workWeekNumber * 7 - 1 days later, so 5 gives 35 days ending on day
        /// 34. The same constant bounds both loops that create one work bar per week.
        /// </summary>
        private const Int32 workWeekNumber = 5;
        /// <summary>
        /// Maximum number of slices in the culling-cause pie. With more causes than this, the first
        /// cullingCauseNumber - 1 causes by count are shown individually and all the others are
        /// summed into one cumulated slice. For example, 13 causes give 9 single slices plus one
        /// slice for causes 10 to 13.
        /// </summary>
        private const Int32 cullingCauseNumber = 10;
        /// <summary>
        /// Highest parity given its own bar in the livestock chart. Parities 0 to 9 each get a
        /// bucket, and every parity of 10 or more is added into the bucket labelled "10+", so the
        /// chart always has 11 bars.
        /// </summary>
        private const Int32 livestockParityMax = 10;

        #endregion

        #region Public Methods

        /// <summary>
        /// Charge les broche et graphe pour le cockpit
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="context">Le contexte de la production</param>
        /// <param name="period">La période</param>
        /// <param name="calculationKind">La méthode de calcul</param>
        /// <param name="today">La date du jour</param>
        /// <returns></returns>
        public BusinessResult<Cockpit> LoadCockpit(Int32 specificationId, POContext context, CockpitPeriod period, BreedingCalculationKind calculationKind, DateTime today)
        {
            // Only the context itself is checked here. ProductionUnitId, FarmId and FarmGroupId
            // are read with .Value further down, so the caller must set all three; reading .Value
            // on an empty Nullable throws InvalidOperationException.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // The cockpit is created before any load so that Value is never null on return. A
            // caller still gets an empty or partly filled Cockpit when a later step fails and only
            // the merged status says so.
            BusinessResult<Cockpit> result = new BusinessResult<Cockpit>();
            result.Value = new Cockpit();

            // This local is used only for the last-event-date query; every later data access reads
            // ServiceContext.Current.DomainId again, and both refer to the same domain.
            Int32 domainId = ServiceContext.Current.DomainId;

            // Chargement de la date du dernier évènement de la production
            BusinessResult<DateTime?> breedingEventDate = BreedingResultDal.GetLastEventDate(domainId, context.ProductionUnitId.Value);
            // The whole computation below sits inside the IsSuccess test that follows, so if this
            // first query fails, the method returns the empty cockpit with the merged failure.
            result.Merge(breedingEventDate);

            // La première information des commentaires dépend de la présence des évènements.
            if (result.IsSuccess)
            {
                // A missing last event date falls back to today. The next statement also maps
                // DateTime.MinValue to today, so a unit with no recorded events still gets a
                // usable anchor for the period.
                result.Value.LastBreedingEventDate = breedingEventDate.Value ?? today;
                result.Value.LastBreedingEventDate =
                    result.Value.LastBreedingEventDate.IsEqualTo(DateTime.MinValue) ?
                    today : result.Value.LastBreedingEventDate;

                // The period end is derived from the last event date rather than from today. The
                // cockpit therefore shows the last period that actually has data even when input
                // has stopped for a while. The licence country is passed because week boundaries
                // here are country-dependent, as with the other week helpers in this method.
                DateTime periodDateEnd = CockpitRule.GetPeriodDateEnd(period, result.Value.LastBreedingEventDate.Value,
                    ServiceContext.Current.InstalledLicence.Country);
                // The start is computed from the already derived end, so the two bounds always
                // describe one period of the requested kind ending at periodDateEnd.
                DateTime periodDateStart = CockpitRule.GetPeriodDateStart(period, periodDateEnd);
                // The event filter is restricted to the single production unit in the context and
                // takes sows whatever their presence status (SowFilterPresence.All). The loaded
                // list therefore also covers animals that may no longer be present.
                FilterPeriodResultColumn filterPeriodResultColumn = new FilterPeriodResultColumn()
                {
                    DateFrom = periodDateStart,
                    DateTo = periodDateEnd,
                    SowFilterResult = new SowFilterResult()
                    {
                        ProductionUnitIds = new List<Guid>() { context.ProductionUnitId.Value },
                        Presence = SowFilterPresence.All
                    }
                };
                // This event list is the shared input for nearly every calculation below: batch
                // counters, sub-period results, last covering dates, activity counters and the
                // piglet mortality error query all read sowCareerResultBreedingEvents.Value.
                BusinessResult<List<SowCareerResultBreedingEvent>> sowCareerResultBreedingEvents =
                    PeriodResultDal.LoadG3TPeriodEvents(ServiceContext.Current.DomainId, filterPeriodResultColumn, true);
                result.Merge(sowCareerResultBreedingEvents);

                //Chargement de la préférence Seuil de mouvenet de l'élevage
                BusinessResult<PreferenceLimit> breedingLimitPreference = null;
                // Each preference load below runs only while every earlier step succeeded. After
                // the first failure the remaining variables stay null, and the "Calcul du cockpit"
                // block, which dereferences them, is skipped by its own IsSuccess test.
                if (result.IsSuccess)
                {
                    // A new PreferenceService is created for each preference; none of the
                    // instances is kept or shared between the loads.
                    breedingLimitPreference = new PreferenceService().LoadPreferenceBreedingLimit(specificationId);
                    result.Merge(breedingLimitPreference);
                }

                //Chargement de la préférence Saisie de la production
                BusinessResult<PreferenceInputProductionUnit> productionUnitInputProgrammingPreference = null;
                if (result.IsSuccess)
                {
                    // This preference depends on the farm as well as the production unit, so
                    // context.FarmId must be set. Its IsInputCoveringEvent flag later decides
                    // which expected window is used to select the planned covering batches.
                    productionUnitInputProgrammingPreference = new PreferenceService().LoadPreferenceInputProductionUnit(
                        specificationId, context.FarmId.Value, context.ProductionUnitId.Value);
                    result.Merge(productionUnitInputProgrammingPreference);
                }

                //Chargement de la préférence Taux moyens des valeurs par défaut utilisées en saisie de la production
                BusinessResult<PreferenceAverageValue> preferenceAverageValue = null;
                if (result.IsSuccess)
                {
                    // The average-value preference supplies the covering-to-farrowing duration,
                    // the weaning age and the covering-to-ultrasound interval used to project
                    // batch dates. It also supplies the pregnancy duration put into the ratio
                    // dictionary in the sub-period branch.
                    preferenceAverageValue = new PreferenceService().LoadPreferenceAverageValue(specificationId, context.ProductionUnitId.Value);
                    result.Merge(preferenceAverageValue);
                }

                //Chargement de la préférence Gestion des lots
                BusinessResult<PreferenceBatchesManagement> batchesManagementPreference = null;
                if (result.IsSuccess)
                {
                    // The batches-management preference decides batch mode: it is active only when
                    // this preference has a value whose mode is not BatchesManagementMode.None.
                    batchesManagementPreference = new PreferenceService().LoadPreferenceBatchesManagement(specificationId, context.ProductionUnitId.Value);
                    result.Merge(batchesManagementPreference);
                }

                //Chargement de la préférence Seuil d’alert
                BusinessResult<PreferenceTargetAlert> preferenceTargetAlert = null;
                if (result.IsSuccess)
                {
                    // The target-alert preference provides BatchPeriod, BatchFarrowingNumberTarget
                    // and BatchWeanedPigletsNumberTarget, which feed the covering groups, the
                    // activity targets and the target lines of the batch follow-up charts.
                    preferenceTargetAlert = new PreferenceService().LoadPreferenceBreedingTargetAlert(specificationId, context.ProductionUnitId.Value);
                    result.Merge(preferenceTargetAlert);
                }

                // Chargement des valeurs par défaut des délais de saisie
                BusinessResult<DefaultValueSowInputDelay> defaultValueSowInputDelay = null;
                if (result.IsSuccess)
                {
                    // These default input delays are passed only to the final counter calculation,
                    // which reports the covering, farrowing and weaning input-delay figures.
                    defaultValueSowInputDelay = new BreedingResultService().LoadSowInputDelaysDefaultValues(specificationId, context.ProductionUnitId.Value);
                    result.Merge(defaultValueSowInputDelay);
                }

                // Chargement de la préférence d'analyse des mortalités porcelets
                BusinessResult<PreferencePigletMortality> preferencePigletMortality = null;
                if (result.IsSuccess)
                {
                    // This preference is keyed by the farm group instead of the production unit,
                    // so context.FarmGroupId must be set. It is used only for the piglet mortality
                    // diagnostic at the end.
                    preferencePigletMortality = PigletMortalityAnalysisService.LoadPreferencePigletMortality(context.FarmGroupId.Value);
                    result.Merge(preferencePigletMortality);
                }

                // The conditions short-circuit in this order because, after a failed load,
                // batchesManagementPreference can be null; testing result.IsSuccess first keeps
                // its Value from being read then.
                Boolean isBatchMode = result.IsSuccess
                    && batchesManagementPreference.Value != null
                    && batchesManagementPreference.Value.BatchesManagementMode != BatchesManagementMode.None;

                // Chargement de la programmation du rythme des lots.
                BusinessResult<BatchSchedule> batchSchedules = null;
                // The batch schedule is loaded only in batch mode, so batchSchedules stays null
                // otherwise. Every later read of batchSchedules.Value is behind an isBatchMode
                // test.
                if (result.IsSuccess && isBatchMode)
                {
                    batchSchedules = new BatchService().LoadBatchSchedule(
                        specificationId, context.ProductionUnitId.Value, BatchPart.Current);
                    result.Merge(batchSchedules);
                }

                // Chargement des critères de résultats
                BusinessResult<List<ResultCriterion>> criteria = null;
                if (result.IsSuccess)
                {
                    // The full result-criteria catalogue is loaded once and reused: the five
                    // period criteria below and both helper methods look criteria up in it by
                    // Result id.
                    criteria = ResultCriterionDal.LoadResultCriterions();
                    result.Merge(criteria);
                }

                // Calcul du cockpit
                if (result.IsSuccess)
                {
                    // Each criterion is found with FirstOrDefault by id. Their Nature and
                    // StandardDeviationDirection are read when the chart axes are bounded, so the
                    // catalogue must contain all five ids.
                    ResultCriterion weanedByParityCriterion = criteria.Value.FirstOrDefault(rc => rc.Id == Result.TauxSevrageParVerracheParAnParPortee);
                    ResultCriterion fertilizingCoveringRateCriterion = criteria.Value.FirstOrDefault(rc => rc.Id == Result.TauxFecondationParPortee);
                    ResultCriterion livebornByParityCriterion = criteria.Value.FirstOrDefault(rc => rc.Id == Result.TauxNesVivantParPortee);
                    ResultCriterion lossRateOnLivebornCriterion = criteria.Value.FirstOrDefault(rc => rc.Id == Result.TauxPerteSurNesVivant);
                    ResultCriterion totalWeanedByParityCriterion = criteria.Value.FirstOrDefault(rc => rc.Id == Result.EffectifSevreTgeParPortee);

                    // All five period charts share one X-axis title, chosen from the period kind
                    // and whether the points will be batches or sub-periods.
                    String axisXTitle = CockpitRule.GetChartAxisXTitle(period, isBatchMode);

                    // Graphiques
                    CockpitChart cockpitChart1 = new CockpitChart()
                    {
                        Id = 101,
                        Theme = CockpitChartTheme.Period,
                        OrderInTheme = 1,
                        Title = ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.PeriodNumberWeanedByPerProductiveSowPerYearChartTitle"),
                        AxisXTitle = axisXTitle,
                        AxisYTitle = null
                    };
                    // The five period charts get fixed Ids 101 to 105 and orders 1 to 5 in the
                    // Period theme. Their series are filled later by one of two branches, and each
                    // summary criterion points back to its chart through CockpitChartId, so these
                    // Ids must stay unique within the cockpit.
                    result.Value.CockpitCharts.Add(cockpitChart1);

                    CockpitChart cockpitChart2 = new CockpitChart()
                    {
                        Id = 102,
                        Theme = CockpitChartTheme.Period,
                        OrderInTheme = 2,
                        Title = ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.PeriodFertilizingCoveringRateChartTitle"),
                        AxisXTitle = axisXTitle,
                        AxisYTitle = null
                    };
                    result.Value.CockpitCharts.Add(cockpitChart2);

                    CockpitChart cockpitChart3 = new CockpitChart()
                    {
                        Id = 103,
                        Theme = CockpitChartTheme.Period,
                        OrderInTheme = 3,
                        Title = ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.PeriodNumberLiveBornPerFarrowingChartTitle"),
                        AxisXTitle = axisXTitle,
                        AxisYTitle = null
                    };
                    result.Value.CockpitCharts.Add(cockpitChart3);

                    CockpitChart cockpitChart4 = new CockpitChart()
                    {
                        Id = 104,
                        Theme = CockpitChartTheme.Period,
                        OrderInTheme = 4,
                        Title = ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.PeriodLossPercentageOnLiveBornChartTitle"),
                        AxisXTitle = axisXTitle,
                        AxisYTitle = null
                    };
                    result.Value.CockpitCharts.Add(cockpitChart4);

                    CockpitChart cockpitChart5 = new CockpitChart()
                    {
                        Id = 105,
                        Theme = CockpitChartTheme.Period,
                        OrderInTheme = 5,
                        Title = ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.PeriodNumberTotalWeanedByPerWeaningChartTitle"),
                        AxisXTitle = axisXTitle,
                        AxisYTitle = null
                    };
                    result.Value.CockpitCharts.Add(cockpitChart5);

                    // The trend window ends at the same date as the current period; only its start
                    // differs. A sub-period or batch counts toward the trend figures when it falls
                    // at or after trendPeriodDateStart.
                    DateTime trendPeriodDateEnd = periodDateEnd;
                    DateTime trendPeriodDateStart = CockpitRule.GetTrendPeriodDateStart(trendPeriodDateEnd, period);

                    // Chargement des lots sevrés sur la période si le mode lot est actif
                    List<Batch> weanedBatches = null;
                    // Only batches that actually weaned sows (WeanedSow > 0) with a weaning date
                    // inside the period, bounds included, are kept. In non-batch mode
                    // weanedBatches stays null, and it is read only inside batch-mode code.
                    if (isBatchMode)
                    {
                        weanedBatches = batchSchedules.Value.Batches.Where(batch => batch.WeanedSow > 0
                            && batch.WeaningDate.IsGreaterThanOrEqualTo(periodDateStart)
                            && batch.WeaningDate.IsLessThanOrEqualTo(periodDateEnd)).ToList();
                    }

                    // Dictionnaire contenant la date de début de sous période et la date de fin de sous période base sur les
                    // périodes définies sur les préférences.
                    Dictionary<DateTime?, DateTime?> periodBasedSubPeriods = null;

                    // The batch-based computation is used only when batch mode meets a weekly or
                    // monthly period. Batch mode with any other period falls through to the
                    // sub-period computation below, exactly like non-batch mode. In this branch
                    // periodBasedSubPeriods is still null when the batch counters are computed,
                    // and it remains null when it is passed again to the final counter call.
                    if (isBatchMode && (period == CockpitPeriod.Weekly || period == CockpitPeriod.Monthly))
                    {
                        // Résultats périodiques
                        BatchResultSemiElaboratedCriteria batchResultBasedSubPeriodCounters = BatchesFollowUpRule.CalculationBatchCriteriaCounters(
                            today, isBatchMode, sowCareerResultBreedingEvents.Value, weanedBatches, periodBasedSubPeriods, false,
                            breedingLimitPreference.Value, preferenceAverageValue.Value);
                        // The counters computed just above turn into one BatchResultCriterion per
                        // batch; the charts are filled from these.
                        BatchResultCriteria periodBatchResultCriteria = BatchesFollowUpRule.CalculationBatchResults(today, batchResultBasedSubPeriodCounters.BatchSemiElaboratedCriteria, false);

                        // When no batch result exists, the five period charts are left without
                        // points, but the summary criteria below are still added from empty
                        // criteria.
                        if (periodBatchResultCriteria != null && !EnumerableHelper.IsNullOrEmpty(periodBatchResultCriteria.BatchCriteria))
                        {
                            // Batches are walked in BatchEventDate order so the X axis runs
                            // chronologically, and each batch's GroupName is its axis label.
                            foreach (BatchResultCriterion batchResultCriterion in periodBatchResultCriteria.BatchCriteria.OrderBy(bc => bc.BatchEventDate))
                            {
                                String axisXLabel = batchResultCriterion.GroupName;

                                // Each batch adds exactly one point with the same label to every
                                // one of the five charts, which keeps the five series aligned
                                // point for point.
                                cockpitChart1.Serie1.Add(
                                    new CockpitChartValue() { AxisXLabel = axisXLabel, YValue = batchResultCriterion.WeanedByByYear });
                                cockpitChart2.Serie1.Add(
                                    new CockpitChartValue() { AxisXLabel = axisXLabel, YValue = batchResultCriterion.FertilizingCoveringRate });
                                cockpitChart3.Serie1.Add(
                                    new CockpitChartValue() { AxisXLabel = axisXLabel, YValue = batchResultCriterion.LivebornByParity });
                                cockpitChart4.Serie1.Add(
                                    new CockpitChartValue() { AxisXLabel = axisXLabel, YValue = batchResultCriterion.LossRateOnLiveborn });
                                cockpitChart5.Serie1.Add(
                                    new CockpitChartValue() { AxisXLabel = axisXLabel, YValue = batchResultCriterion.TotalWeanedByByParity });
                            }
                        }

                        // Tendance - La période de tendance s'élabore à partir de la date de fin de la période courante.
                        BatchResultCriteria totalPeriodBatchResultCriteria = BatchesFollowUpRule.ComputeTotalAverageBatchesFollowUp(
                            today, batchResultBasedSubPeriodCounters.BatchSemiElaboratedCriteria);
                        // The period value is the overall aggregate of all batch counters. When
                        // the aggregate yields no criterion, a new empty BatchResultCriterion
                        // stands in, so the property reads below do not hit a null reference.
                        BatchResultCriterion periodCriterion = totalPeriodBatchResultCriteria.BatchCriteria.IsNullOrEmpty() ?
                            new BatchResultCriterion() :
                            totalPeriodBatchResultCriteria.BatchCriteria.FirstOrDefault();

                        // Ids des lots ayant été sevré pendant la période de tendance
                        List<Guid> trendBatchIds = weanedBatches.Where(batch =>
                            batch.WeaningDate.IsGreaterThanOrEqualTo(trendPeriodDateStart) &&
                            batch.WeaningDate.IsLessThanOrEqualTo(trendPeriodDateEnd)).Select(batch => batch.Id).ToList();

                        // Résultats périodiques sur les lots sevré pendant la période tendance.
                        BatchResultCriteria totalTrendBatchResultCriteria = BatchesFollowUpRule.ComputeTotalAverageBatchesFollowUp
                            (today, batchResultBasedSubPeriodCounters.BatchSemiElaboratedCriteria.Where(bsec =>
                                bsec.BatchId.HasValue && trendBatchIds.Contains(bsec.BatchId.Value)).ToList());
                        // The trend aggregate reuses the same counters but keeps only those whose
                        // BatchId is among the batches weaned inside the trend window; counters
                        // without a BatchId are left out. Since trendBatchIds is taken from
                        // weanedBatches, which is already limited to the period, a batch must be
                        // weaned in both windows to count.
                        BatchResultCriterion trendCriterion = totalTrendBatchResultCriteria.BatchCriteria.IsNullOrEmpty() ?
                            new BatchResultCriterion() :
                            totalTrendBatchResultCriteria.BatchCriteria.FirstOrDefault();

                        // Ajout des statistiques.
                        result.Value.CockpitCriterias.Add(
                            new CockpitCriterion()
                            {
                                Criterion = weanedByParityCriterion,
                                PeriodAverageValue = periodCriterion.WeanedByByYear,
                                LastSequenceValue = trendCriterion.WeanedByByYear,
                                CockpitChartId = cockpitChart1.Id
                            });
                        // One CockpitCriterion is added per chart, in the same order as the
                        // charts. PeriodAverageValue comes from the whole period and
                        // LastSequenceValue from the trend subset, and the chart Id links each
                        // figure to its graph.
                        result.Value.CockpitCriterias.Add(
                            new CockpitCriterion()
                            {
                                Criterion = fertilizingCoveringRateCriterion,
                                PeriodAverageValue = periodCriterion.FertilizingCoveringRate,
                                LastSequenceValue = trendCriterion.FertilizingCoveringRate,
                                CockpitChartId = cockpitChart2.Id
                            });
                        result.Value.CockpitCriterias.Add(
                            new CockpitCriterion()
                            {
                                Criterion = livebornByParityCriterion,
                                PeriodAverageValue = periodCriterion.LivebornByParity,
                                LastSequenceValue = trendCriterion.LivebornByParity,
                                CockpitChartId = cockpitChart3.Id
                            });
                        result.Value.CockpitCriterias.Add(
                            new CockpitCriterion()
                            {
                                Criterion = lossRateOnLivebornCriterion,
                                PeriodAverageValue = periodCriterion.LossRateOnLiveborn,
                                LastSequenceValue = trendCriterion.LossRateOnLiveborn,
                                CockpitChartId = cockpitChart4.Id
                            });
                        result.Value.CockpitCriterias.Add(
                            new CockpitCriterion()
                            {
                                Criterion = totalWeanedByParityCriterion,
                                PeriodAverageValue = periodCriterion.TotalWeanedByByParity,
                                LastSequenceValue = trendCriterion.TotalWeanedByByParity,
                                CockpitChartId = cockpitChart5.Id
                            });
                    }
                    else
                    {
                        // Define subperiod based on configuration.
                        periodBasedSubPeriods = CockpitRule.GetSubPeriods(periodDateStart, periodDateEnd, period);

                        //Chargement de la spécification afin de retourner tous les critères de résultat et le ration de saillie
                        Dictionary<Guid, Int32> farmYearSowSaillieRatios = new Dictionary<Guid, Int32>()
                        {
                            {
                                context.ProductionUnitId.Value,
                                preferenceAverageValue.Value.PregnancyDurationForEstimatedWFSICalculation.GetValueOrDefault()
                            }
                        };
                        // Both dictionaries hold one entry keyed by the current production unit.
                        // The ratio entry falls back to 0 when the pregnancy duration preference
                        // is empty. The mode entry falls back to BatchesManagementMode.None when
                        // there is no batches-management preference.
                        Dictionary<Guid, BatchesManagementMode> batchesManagementModes = new Dictionary<Guid, BatchesManagementMode>()
                        {
                            {
                                context.ProductionUnitId.Value,
                                batchesManagementPreference.Value == null ? BatchesManagementMode.None : batchesManagementPreference.Value.BatchesManagementMode
                            }
                        };
                        // Two accumulators collect the semi-elaborated criteria. The first holds
                        // only sub-periods that start at or after the trend start, giving the
                        // trend value; the second, declared next, holds every sub-period, giving
                        // the period value.
                        List<PeriodResultSemiElaboratedCriterion> g3tGraphAndTrendPeriodResultSemiElaboratedCriteria =
                            new List<PeriodResultSemiElaboratedCriterion>();
                        List<PeriodResultSemiElaboratedCriterion> g3tSumPeriodResultSemiElaboratedCriteria =
                            new List<PeriodResultSemiElaboratedCriterion>();
                        // Only the value of this specification load is used; it is not merged into
                        // result. When it fails or has no value, the loop and the summary criteria
                        // are skipped, so the five charts stay empty without any error being
                        // recorded.
                        BusinessResult<Specification> specification = new SpecificationService().LoadSpecification(specificationId);
                        if (specification.IsSuccess && specification.Value != null)
                        {
                            // Each entry is one sub-period: Key is its start and Value its end.
                            // Both are read with .Value, so the rule that builds the sub-periods
                            // must not leave either bound null.
                            foreach (KeyValuePair<DateTime?, DateTime?> item in periodBasedSubPeriods)
                            {
                                // Calculate data semi base period results.
                                Dictionary<Guid, DateTime?> lastBreedingEventDates = new Dictionary<Guid, DateTime?>
                                {
                                    { context.ProductionUnitId.Value, result.Value.LastBreedingEventDate.Value }
                                };
                                // Each sub-period is computed separately against the same event
                                // list and last-event date. Preference limits that are not set
                                // enter the calculation as 0 through GetValueOrDefault.
                                List<PeriodResultSemiElaboratedCriterion> periodResultSemiElaboratedCriteria =
                                    PeriodResultCriterionRule.CalculationOfSemiElaboratedG3TCriteria(
                                    lastBreedingEventDates, sowCareerResultBreedingEvents.Value, today,
                                    item.Key.Value, item.Value.Value, calculationKind,
                                    null,
                                    breedingLimitPreference.Value.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(),
                                    breedingLimitPreference.Value.BreederEntryAgeMin.GetValueOrDefault(),
                                    breedingLimitPreference.Value.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                                    breedingLimitPreference.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                                    farmYearSowSaillieRatios,
                                    batchesManagementModes);
                                // Every sub-period is added to the period sum, whatever its
                                // position in the period.
                                g3tSumPeriodResultSemiElaboratedCriteria.AddRange(periodResultSemiElaboratedCriteria);
                                // The trend selection is made on the sub-period start only. For
                                // example, with four monthly sub-periods and a trend start equal
                                // to the start of the third one, only the third and fourth go into
                                // the trend sum.
                                if (item.Key.IsGreaterThanOrEqualTo(trendPeriodDateStart))
                                {
                                    g3tGraphAndTrendPeriodResultSemiElaboratedCriteria.AddRange(periodResultSemiElaboratedCriteria);
                                }

                                // Calculate period results.
                                List<PeriodResultCriterion> periodResultCriteria = PeriodResultCriterionRule.CalculationG3TPeriodResults(
                                    periodResultSemiElaboratedCriteria, specification.Value);
                                // When a sub-period produces results, the last
                                // PeriodResultCriterion is the one plotted. When it produces none,
                                // an empty criterion is plotted, which still keeps a point with
                                // this label in every series.
                                PeriodResultCriterion subPeriodResultCriterion = periodResultCriteria.IsNullOrEmpty() ?
                                    new PeriodResultCriterion() : periodResultCriteria.Last();

                                // The point label is built from the sub-period start, the period
                                // kind and the licence country.
                                String axisXLabel = CockpitRule.GetChartAxisXLabel(item.Key.Value, period,
                                    ServiceContext.Current.InstalledLicence.Country);

                                // One point per sub-period is appended to each of the five charts
                                // in the same order, so the five series share the same labels in
                                // the same positions.
                                cockpitChart1.Serie1.Add(
                                    new CockpitChartValue()
                                    {
                                        AxisXLabel = axisXLabel,
                                        YValue = subPeriodResultCriterion.NumberWeanedByPerProductiveSowPerYear
                                    });
                                cockpitChart2.Serie1.Add(
                                    new CockpitChartValue()
                                    {
                                        AxisXLabel = axisXLabel,
                                        YValue = subPeriodResultCriterion.FertilizingCoveringRate
                                    });
                                cockpitChart3.Serie1.Add(
                                    new CockpitChartValue()
                                    {
                                        AxisXLabel = axisXLabel,
                                        YValue = subPeriodResultCriterion.NumberLiveBornPerFarrowing
                                    });
                                cockpitChart4.Serie1.Add(
                                    new CockpitChartValue()
                                    {
                                        AxisXLabel = axisXLabel,
                                        YValue = subPeriodResultCriterion.LossPercentageOnLiveBorn
                                    });
                                cockpitChart5.Serie1.Add(
                                    new CockpitChartValue()
                                    {
                                        AxisXLabel = axisXLabel,
                                        YValue = subPeriodResultCriterion.NumberTotalWeanedByPerWeaning
                                    });
                            }

                            // Calculation of consolidated period.
                            PeriodResultCriterion periodResultCriterion = PeriodResultCriterionRule.CalculationG3TPeriodResults(
                                PeriodResultCriterionRule.CalculationOfSumSemiElaboratedG3TCriteria(g3tSumPeriodResultSemiElaboratedCriteria),
                                specification.Value).FirstOrDefault();
                            // The consolidated result sums all sub-period counters first and then
                            // computes one result from the sum. Ratios over the period are
                            // therefore not averages of per-sub-period ratios. A missing result is
                            // replaced by an empty criterion.
                            if (periodResultCriterion == null)
                            {
                                periodResultCriterion = new PeriodResultCriterion();
                            }
                            // The trend result repeats the same sum-then-compute step on the trend
                            // subset only, and is replaced by an empty criterion when it is
                            // missing.
                            PeriodResultCriterion periodTrendResultCriterion = PeriodResultCriterionRule.CalculationG3TPeriodResults(
                                PeriodResultCriterionRule.CalculationOfSumSemiElaboratedG3TCriteria(g3tGraphAndTrendPeriodResultSemiElaboratedCriteria),
                                specification.Value).FirstOrDefault();
                            if (periodTrendResultCriterion == null)
                            {
                                periodTrendResultCriterion = new PeriodResultCriterion();
                            }

                            // The summary criteria mirror the batch branch: the period value from
                            // the full sum and the last-sequence value from the trend sum, each
                            // tied to its chart by Id.
                            result.Value.CockpitCriterias.Add(
                                new CockpitCriterion()
                                {
                                    Criterion = weanedByParityCriterion,
                                    PeriodAverageValue = periodResultCriterion.NumberWeanedByPerProductiveSowPerYear,
                                    LastSequenceValue = periodTrendResultCriterion.NumberWeanedByPerProductiveSowPerYear,
                                    CockpitChartId = cockpitChart1.Id
                                });
                            result.Value.CockpitCriterias.Add(
                                new CockpitCriterion()
                                {
                                    Criterion = fertilizingCoveringRateCriterion,
                                    PeriodAverageValue = periodResultCriterion.FertilizingCoveringRate,
                                    LastSequenceValue = periodTrendResultCriterion.FertilizingCoveringRate,
                                    CockpitChartId = cockpitChart2.Id
                                });
                            result.Value.CockpitCriterias.Add(
                                new CockpitCriterion()
                                {
                                    Criterion = livebornByParityCriterion,
                                    PeriodAverageValue = periodResultCriterion.NumberLiveBornPerFarrowing,
                                    LastSequenceValue = periodTrendResultCriterion.NumberLiveBornPerFarrowing,
                                    CockpitChartId = cockpitChart3.Id
                                });
                            result.Value.CockpitCriterias.Add(
                                new CockpitCriterion()
                                {
                                    Criterion = lossRateOnLivebornCriterion,
                                    PeriodAverageValue = periodResultCriterion.LossPercentageOnLiveBorn,
                                    LastSequenceValue = periodTrendResultCriterion.LossPercentageOnLiveBorn,
                                    CockpitChartId = cockpitChart4.Id
                                });
                            result.Value.CockpitCriterias.Add(
                                new CockpitCriterion()
                                {
                                    Criterion = totalWeanedByParityCriterion,
                                    PeriodAverageValue = periodResultCriterion.NumberTotalWeanedByPerWeaning,
                                    LastSequenceValue = periodTrendResultCriterion.NumberTotalWeanedByPerWeaning,
                                    CockpitChartId = cockpitChart5.Id
                                });
                        }
                    }

                    // Ajuste les bornes des graphiques en fonction des critères de résultat
                    Int32? axisYMinimum = CockpitRule.GetChartAxisYMinimum(
                        cockpitChart1.Serie1, weanedByParityCriterion.Nature, weanedByParityCriterion.StandardDeviationDirection < 0 && weanedByParityCriterion.StandardDeviationDirection.HasValue);
                    // The bounds come from the chart's points, the criterion's Nature, and a flag
                    // that is true only when StandardDeviationDirection has a value below zero.
                    Int32? axisYMaximum = CockpitRule.GetChartAxisYMaximum(
                        cockpitChart1.Serie1, weanedByParityCriterion.Nature, weanedByParityCriterion.StandardDeviationDirection < 0 && weanedByParityCriterion.StandardDeviationDirection.HasValue);
                    // Each bound is applied only when the other is absent or the maximum is
                    // strictly greater than the minimum. A flat series, for example minimum 10 and
                    // maximum 10, sets neither bound and leaves the chart to scale itself. The
                    // same test is repeated for the other four charts below.
                    if (axisYMinimum.HasValue && (!axisYMaximum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart1.AxisYMinimum = axisYMinimum.Value;
                    }
                    if (axisYMaximum.HasValue && (!axisYMinimum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart1.AxisYMaximum = axisYMaximum.Value;
                    }
                    // Charts 2 to 5 go through the same bound rule, each with its own criterion's
                    // Nature and direction flag; the two locals are simply reused.
                    axisYMinimum = CockpitRule.GetChartAxisYMinimum(
                        cockpitChart2.Serie1, fertilizingCoveringRateCriterion.Nature, fertilizingCoveringRateCriterion.StandardDeviationDirection < 0 && fertilizingCoveringRateCriterion.StandardDeviationDirection.HasValue);
                    axisYMaximum = CockpitRule.GetChartAxisYMaximum(
                        cockpitChart2.Serie1, fertilizingCoveringRateCriterion.Nature, fertilizingCoveringRateCriterion.StandardDeviationDirection < 0 && fertilizingCoveringRateCriterion.StandardDeviationDirection.HasValue);
                    if (axisYMinimum.HasValue && (!axisYMaximum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart2.AxisYMinimum = axisYMinimum.Value;
                    }
                    if (axisYMaximum.HasValue && (!axisYMinimum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart2.AxisYMaximum = axisYMaximum.Value;
                    }
                    axisYMinimum = CockpitRule.GetChartAxisYMinimum(
                        cockpitChart3.Serie1, livebornByParityCriterion.Nature, livebornByParityCriterion.StandardDeviationDirection < 0 && livebornByParityCriterion.StandardDeviationDirection.HasValue);
                    axisYMaximum = CockpitRule.GetChartAxisYMaximum(
                        cockpitChart3.Serie1, livebornByParityCriterion.Nature, livebornByParityCriterion.StandardDeviationDirection < 0 && livebornByParityCriterion.StandardDeviationDirection.HasValue);
                    if (axisYMinimum.HasValue && (!axisYMaximum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart3.AxisYMinimum = axisYMinimum.Value;
                    }
                    if (axisYMaximum.HasValue && (!axisYMinimum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart3.AxisYMaximum = axisYMaximum.Value;
                    }
                    axisYMinimum = CockpitRule.GetChartAxisYMinimum(
                        cockpitChart4.Serie1, lossRateOnLivebornCriterion.Nature, lossRateOnLivebornCriterion.StandardDeviationDirection < 0 && lossRateOnLivebornCriterion.StandardDeviationDirection.HasValue);
                    axisYMaximum = CockpitRule.GetChartAxisYMaximum(
                        cockpitChart4.Serie1, lossRateOnLivebornCriterion.Nature, lossRateOnLivebornCriterion.StandardDeviationDirection < 0 && lossRateOnLivebornCriterion.StandardDeviationDirection.HasValue);
                    if (axisYMinimum.HasValue && (!axisYMaximum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart4.AxisYMinimum = axisYMinimum.Value;
                    }
                    if (axisYMaximum.HasValue && (!axisYMinimum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart4.AxisYMaximum = axisYMaximum.Value;
                    }
                    axisYMinimum = CockpitRule.GetChartAxisYMinimum(
                        cockpitChart5.Serie1, totalWeanedByParityCriterion.Nature, totalWeanedByParityCriterion.StandardDeviationDirection < 0 && totalWeanedByParityCriterion.StandardDeviationDirection.HasValue);
                    axisYMaximum = CockpitRule.GetChartAxisYMaximum(
                        cockpitChart5.Serie1, totalWeanedByParityCriterion.Nature, totalWeanedByParityCriterion.StandardDeviationDirection < 0 && totalWeanedByParityCriterion.StandardDeviationDirection.HasValue);
                    if (axisYMinimum.HasValue && (!axisYMaximum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart5.AxisYMinimum = axisYMinimum.Value;
                    }
                    if (axisYMaximum.HasValue && (!axisYMinimum.HasValue || axisYMaximum.Value > axisYMinimum.Value))
                    {
                        cockpitChart5.AxisYMaximum = axisYMaximum.Value;
                    }

                    //Chargement
                    DateTime planningEventDateStart = PODateHelper.GetFirstDayOfWeek(today,
                        ServiceContext.Current.InstalledLicence.Country);
                    // The planning window starts on the first day of the current week, taken from
                    // today and not from the period, and ends workWeekNumber * 7 - 1 days later.
                    // With 5 weeks that is start plus 34 days.
                    DateTime planningEventDateEnd = planningEventDateStart.AddDays(workWeekNumber * 7 - 1);
                    // Entries are keyed by week index 0 to 4; the dictionary is filled only in
                    // standard mode.
                    Dictionary<Int32, CockpitSowsToPeriod> farmYearSowsToPeriodDictionary = new Dictionary<Int32, CockpitSowsToPeriod>();
                    // Entries are keyed by batch id text plus event kind; the dictionary is filled
                    // only in batch mode.
                    Dictionary<String, CockpitSowsToBatch> batchSowsCockpits = new Dictionary<String, CockpitSowsToBatch>();
                    // The list is filled only in batch mode. In standard mode it is passed to the
                    // counter calculation still empty.
                    List<CoveringBatch> coveringBatches = new List<CoveringBatch>();
                    // In batch mode this becomes the list of batches that covered or weaned in the
                    // period. In standard mode it stays null when it is passed to the counter
                    // calculation.
                    List<Batch> coveredBatches = null;

                    // En mode lot
                    if (isBatchMode)
                    {
                        // Lot courant
                        batchSowsCockpits = new Dictionary<String, CockpitSowsToBatch>();

                        // Chargement des lots ayant une date de semaine de lançon ou semaine de mise bas ou semaine de sevrage
                        // comprise entre la date de début des évènements de planifications et la date de fin
                        // des évènements de planifications.
                        List<Batch> batches = batchSchedules.Value.Batches.Where(batch =>
                        {
                            // A batch is kept when its span from earliest expected covering to
                            // latest expected weaning overlaps the planning window. The test is
                            // weaning max at or after the window start and covering min at or
                            // before the window end.
                            return batch.WeaningExpectedDateMax.IsGreaterThanOrEqualTo(planningEventDateStart) &&
                                    batch.CoveringExpectedDateMin.IsLessThanOrEqualTo(planningEventDateEnd);
                        }).ToList();
                        // For every week and every kept batch, the four projected event dates are
                        // computed. Each date that falls inside the week registers an entry with a
                        // count of 0, which the counter calculation receives.
                        for (Int32 index = 0; index < workWeekNumber; index++)
                        {
                            // Consecutive weeks start seven days apart and end six days after
                            // their start, so they never overlap. A projected date therefore
                            // matches at most one week, which keeps each batch-and-kind key
                            // unique; Dictionary.Add throws on a duplicate key.
                            DateTime startDate = planningEventDateStart.AddDays(index * 7);
                            DateTime endDate = startDate.AddDays(6);

                            foreach (Batch batch in batches)
                            {
                                // Calcul des dates de planification les dates de lançon, déclenchement et mise bas, sevrage.
                                BreedingEventKind batchesManagementMode = BatchRule.ConvertBatchesManagementMode(batchesManagementPreference.Value.BatchesManagementMode);

                                // Date de lançon
                                DateTime coveringDate = BatchRule.GetCoveringDate(batchesManagementMode, preferenceAverageValue.Value.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                    preferenceAverageValue.Value.AverageAgeInTheWeaning.GetValueOrDefault(), batch.EventDate);

                                // Il s'agit d'un lançon prévisionnel
                                if (coveringDate.IsGreaterThanOrEqualTo(startDate) &&
                                    coveringDate.IsLessThanOrEqualTo(endDate))
                                {
                                    // Ajout dans les trues à lançonner.
                                    batchSowsCockpits.Add(batch.Id.ToString() + BreedingEventKind.Covering, new CockpitSowsToBatch()
                                    {
                                        BatchId = batch.Id,
                                        EventKind = BreedingEventKind.Covering,
                                        StartDate = startDate,
                                        SowsToNumber = 0
                                    });
                                }

                                //Date d'utrasonographie
                                DateTime ultrasoundDate = coveringDate.AddDays(preferenceAverageValue.Value.CoveringUltrasonIntervalAverageValue.GetValueOrDefault());
                                // The ultrasound date is the projected covering date plus the
                                // average covering-to-ultrasound interval, taken as 0 days when
                                // that preference is empty.
                                if (ultrasoundDate.IsGreaterThanOrEqualTo(startDate) &&
                                    ultrasoundDate.IsLessThanOrEqualTo(endDate))
                                {
                                    // Ajout dans les trues à utrasonographier.
                                    batchSowsCockpits.Add(batch.Id.ToString() + BreedingEventKind.Ultrasonography, new CockpitSowsToBatch()
                                    {
                                        BatchId = batch.Id,
                                        EventKind = BreedingEventKind.Ultrasonography,
                                        StartDate = startDate,
                                        SowsToNumber = 0
                                    });
                                }

                                // Date de mise bas
                                BreedingEventKind preferencesBatchesManagementMode = BatchRule.ConvertBatchesManagementMode(batchesManagementPreference.Value.BatchesManagementMode);
                                // The farrowing date is projected from the batch EventDate and the
                                // management mode, using the same average covering-to-farrowing
                                // and weaning-age values as the covering date.
                                DateTime farrowingDate = BatchRule.GetFarrowingDate(preferencesBatchesManagementMode, preferenceAverageValue.Value.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                    preferenceAverageValue.Value.AverageAgeInTheWeaning.GetValueOrDefault(), batch.EventDate);
                                if (farrowingDate.IsGreaterThanOrEqualTo(startDate) &&
                                    farrowingDate.IsLessThanOrEqualTo(endDate))
                                {
                                    // Ajout dans les trues à mettre bas.
                                    batchSowsCockpits.Add(batch.Id.ToString() + BreedingEventKind.Farrowing, new CockpitSowsToBatch()
                                    {
                                        BatchId = batch.Id,
                                        EventKind = BreedingEventKind.Farrowing,
                                        StartDate = startDate,
                                        SowsToNumber = 0
                                    });
                                }

                                // Date de sevrage
                                BreedingEventKind plannigBatchesManagementMode = BatchRule.ConvertBatchesManagementMode(batchesManagementPreference.Value.BatchesManagementMode);
                                // The weaning date is projected the same way. All four projections
                                // start from batch.EventDate, so they move together when that date
                                // changes.
                                DateTime weaningDate = BatchRule.GetWeaningDate(plannigBatchesManagementMode, preferenceAverageValue.Value.CoveringFarrowingAverageValue.GetValueOrDefault(),
                                    preferenceAverageValue.Value.AverageAgeInTheWeaning.GetValueOrDefault(), batch.EventDate);
                                if (weaningDate.IsGreaterThanOrEqualTo(startDate) &&
                                    weaningDate.IsLessThanOrEqualTo(endDate))
                                {
                                    // Ajout dans les trues à sevrer.
                                    batchSowsCockpits.Add(batch.Id.ToString() + BreedingEventKind.Weaning, new CockpitSowsToBatch()
                                    {
                                        BatchId = batch.Id,
                                        EventKind = BreedingEventKind.Weaning,
                                        StartDate = startDate,
                                        SowsToNumber = 0
                                    });
                                }
                            }
                        }

                        // Chargement des lots ayant une date de semaine de lançon comprise entre la date de début des évènements
                        // de planifications et la date de fin des évènements de planifications.
                        // Selon l'option "2.2 Saisir le saillie en planification de saillie", on ne chargeant les lots en fonction du mode de calcul du rythme en grille.
                        List<Batch> plannedCoveringBatches = null;
                        // The input preference decides how planned covering batches are selected.
                        // With covering input enabled, a batch must overlap the window through its
                        // expected covering range; otherwise it must overlap it through its
                        // expected farrowing range.
                        if (productionUnitInputProgrammingPreference.Value.IsInputCoveringEvent)
                        {
                            plannedCoveringBatches = batchSchedules.Value.Batches.Where(batch =>
                            {
                                return batch.CoveringExpectedDateMax.IsGreaterThanOrEqualTo(planningEventDateStart)
                                    && batch.CoveringExpectedDateMin.IsLessThanOrEqualTo(planningEventDateEnd);
                            }).ToList();
                        }
                        else
                        {
                            plannedCoveringBatches = batchSchedules.Value.Batches.Where(batch =>
                            {
                                return batch.FarrowingExpectedDateMax.IsGreaterThanOrEqualTo(planningEventDateStart)
                                    && batch.FarrowingExpectedDateMin.IsLessThanOrEqualTo(planningEventDateEnd);
                            }).ToList();
                        }
                        // Each selected batch becomes a CoveringBatch carrying its expected
                        // covering range. Both bounds are read with .Value, so every selected
                        // batch must have them set.
                        coveringBatches.AddRange(plannedCoveringBatches.Select(batch =>
                            new CoveringBatch()
                            {
                                BatchId = batch.Id,
                                CoveringExpectedDateMin = batch.CoveringExpectedDateMin.Value,
                                CoveringExpectedDateMax = batch.CoveringExpectedDateMax.Value
                            }));

                        // Lots lancés sur la période
                        coveredBatches = batchSchedules.Value.Batches.Where(batch =>
                        {
                            // Batches that covered in the period are those with at least one
                            // covered sow whose expected covering range overlaps the period
                            // bounds, both bounds included.
                            return batch.CoveredSow > 0
                                && batch.CoveringExpectedDateMax.IsGreaterThanOrEqualTo(periodDateStart)
                                && batch.CoveringExpectedDateMin.IsLessThanOrEqualTo(periodDateEnd);
                        }).ToList();

                        // Ajout des lots déjà sevrés
                        foreach (Batch weanedBatch in weanedBatches)
                        {
                            // Batches weaned in the period are added unless a batch with the same
                            // Id is already in the list, so a batch that both covered and weaned
                            // in the period is counted once.
                            if (!coveredBatches.Exists(b => GuidHelper.IsEqual(b.Id, weanedBatch.Id)))
                            {
                                coveredBatches.Add(weanedBatch);
                            }
                        }
                    }
                    // En mode standard on charge les périodes dans les critères métiers.
                    else
                    {
                        // Liste les semaines de planification
                        farmYearSowsToPeriodDictionary = new Dictionary<Int32, CockpitSowsToPeriod>();
                        // Standard mode has no batches, so the planning weeks are five period
                        // slots keyed 0 to 4, each starting seven days after the previous one from
                        // the current week's first day.
                        for (Int32 index = 0; index < workWeekNumber; index++)
                        {
                            farmYearSowsToPeriodDictionary.Add(index, new CockpitSowsToPeriod()
                            {
                                StartDate = planningEventDateStart.AddDays(index * 7)
                            });
                        }

                        // Date du dernière déclenchement et date du dernier lançon.
                        List<DateTime> lastCoveringDates = BatchesFollowUpRule.GetLastCoveringDates(sowCareerResultBreedingEvents.Value, context.ProductionUnitId.Value, periodDateEnd);
                        // The rule must return at least two dates. Index 0 is used as the last
                        // covered sow date and index 1 as the last covering date; both are
                        // computed from events up to the period end.
                        DateTime lastCoveredSowDate = lastCoveringDates[0];
                        DateTime lastCoveringDate = lastCoveringDates[1];

                        // Rechargement des rythme de sous période en fonction des dates maximum de fin de période.
                        periodBasedSubPeriods.Clear();
                        // The sub-periods used for the counters are rebuilt as covering groups.
                        // BatchPeriod defaults to 1 when the preference is empty. The groups
                        // ending at the last covered sow date come first, then those ending at the
                        // last covering date are added.
                        periodBasedSubPeriods = CockpitRule.GetCoveringGroupsPeriods(period, preferenceTargetAlert.Value.BatchPeriod ?? 1,
                            lastCoveredSowDate, ServiceContext.Current.InstalledLicence.Country);
                        Dictionary<DateTime?, DateTime?> coveringTargetAmplitude = CockpitRule.GetCoveringGroupsPeriods(period, preferenceTargetAlert.Value.BatchPeriod ?? 1,
                            lastCoveringDate, ServiceContext.Current.InstalledLicence.Country);
                        foreach (KeyValuePair<DateTime?, DateTime?> item in coveringTargetAmplitude)
                        {
                            // The key check keeps one entry per start date: a group already
                            // produced from the last covered sow date is not overwritten, and
                            // Dictionary.Add would throw on the duplicate key.
                            if (!periodBasedSubPeriods.ContainsKey(item.Key))
                            {
                                periodBasedSubPeriods.Add(item.Key, item.Value);
                            }
                        }
                    }

                    // Dictionnaire contenant les dates maximums par type d'évènements de reproduction.
                    Dictionary<BreedingEventKind, CockpitDateBatchMax> dateBatchMax = new Dictionary<BreedingEventKind, CockpitDateBatchMax>();
                    // Every tracked event kind starts with DateTime.MinValue as its maximum. Any
                    // kind still holding MinValue after the counters are computed is shown as
                    // having no input date.
                    dateBatchMax.Add(BreedingEventKind.Entry, new CockpitDateBatchMax() { EventDateMax = DateTime.MinValue });
                    dateBatchMax.Add(BreedingEventKind.Covering, new CockpitDateBatchMax() { EventDateMax = DateTime.MinValue });
                    dateBatchMax.Add(BreedingEventKind.Farrowing, new CockpitDateBatchMax() { EventDateMax = DateTime.MinValue });
                    dateBatchMax.Add(BreedingEventKind.Weaning, new CockpitDateBatchMax() { EventDateMax = DateTime.MinValue });
                    dateBatchMax.Add(BreedingEventKind.Output, new CockpitDateBatchMax() { EventDateMax = DateTime.MinValue });

                    // Récupère les résultats agrégés par sous période.
                    BatchResultSemiElaboratedCriteria batchResultSemiElaboratedCriteria =
                        BatchesFollowUpRule.CalculationBatchCriteriaCounters(today, isBatchMode, sowCareerResultBreedingEvents.Value,
                        coveredBatches, periodBasedSubPeriods, false, breedingLimitPreference.Value, preferenceAverageValue.Value,
                        productionUnitInputProgrammingPreference.Value, true, farmYearSowsToPeriodDictionary,
                        coveringBatches, batchSowsCockpits, dateBatchMax,
                        periodDateStart, periodDateEnd, defaultValueSowInputDelay.Value);
                    // The final counter call takes whatever periodBasedSubPeriods holds at this
                    // point. That is null for batch mode with weekly or monthly periods, the
                    // configured sub-periods for other batch-mode periods, and the covering groups
                    // in standard mode.
                    BatchResultCriteria batchResultCriteria = BatchesFollowUpRule.CalculationBatchResults(today,
                        batchResultSemiElaboratedCriteria.BatchSemiElaboratedCriteria, false);

                    // Affecte la valeur du nombre de jour d'écart entre le jour de l'évènement prévu et le jour de l'évènement réelle pour un lançon.
                    result.Value.InputDelayCoveringNumber = batchResultSemiElaboratedCriteria.InputDelaysCoveringNumber.GetValueOrDefault();

                    // Affecte la valeur du nombre de jour d'écart entre le jour de l'évènement prévu et le jour de l'évènement réelle pour une mise bas (naissance).
                    result.Value.InputDelayFarrowingNumber = batchResultSemiElaboratedCriteria.InputDelaysFarrowingNumber.GetValueOrDefault();

                    // Affecte la valeur du nombre de jour d'écart entre le jour de l'évènement prévu et le jour de l'évènement réelle pour un sevrage.
                    result.Value.InputDelayWeaningNumber = batchResultSemiElaboratedCriteria.InputDelaysWeaningNumber.GetValueOrDefault();

                    // Récupère la date de dernière saisie d'un type d'évènement pour une entrée.
                    if (batchResultSemiElaboratedCriteria.DateBatchMax.ContainsKey(BreedingEventKind.Entry))
                    {
                        // A maximum still equal to DateTime.MinValue means no entry was recorded,
                        // so Date is set to null instead of that sentinel; the batch of the latest
                        // entry is kept alongside it. Covering, farrowing and weaning below follow
                        // the same rule.
                        result.Value.LastBreedingEntry = new CockpitLastInput()
                        {
                            Kind = CockpitLastInputKind.Entry,
                            Date = !batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Entry].EventDateMax.IsEqualTo(DateTime.MinValue) ?
                                (DateTime?)batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Entry].EventDateMax : null,
                            BatchId = batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Entry].BatchId
                        };
                    }
                    // Récupère la date de dernière saisie d'un type d'évènement pour un déclenchement.
                    if (batchResultSemiElaboratedCriteria.DateBatchMax.ContainsKey(BreedingEventKind.Covering))
                    {
                        result.Value.LastBreedingCovering = new CockpitLastInput()
                        {
                            Kind = CockpitLastInputKind.Covering,
                            Date = !batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Covering].EventDateMax.IsEqualTo(DateTime.MinValue) ?
                                (DateTime?)batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Covering].EventDateMax : null,
                            BatchId = batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Covering].BatchId
                        };
                    }
                    // Récupère la date de dernière saisie d'un type d'évènement pour une mise bas.
                    if (batchResultSemiElaboratedCriteria.DateBatchMax.ContainsKey(BreedingEventKind.Farrowing))
                    {
                        result.Value.LastBreedingFarrowing = new CockpitLastInput()
                        {
                            Kind = CockpitLastInputKind.Farrowing,
                            Date = !batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Farrowing].EventDateMax.IsEqualTo(DateTime.MinValue) ?
                                (DateTime?)batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Farrowing].EventDateMax : null,
                            BatchId = batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Farrowing].BatchId
                        };
                    }
                    // Récupère la date de dernière saisie d'un type d'évènement pour un sevrage.
                    if (batchResultSemiElaboratedCriteria.DateBatchMax.ContainsKey(BreedingEventKind.Weaning))
                    {
                        result.Value.LastBreedingWeaning = new CockpitLastInput()
                        {
                            Kind = CockpitLastInputKind.Weaning,
                            Date = !batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Weaning].EventDateMax.IsEqualTo(DateTime.MinValue) ?
                                (DateTime?)batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Weaning].EventDateMax : null,
                            BatchId = batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Weaning].BatchId
                        };
                    }
                    // Récupère la date de dernière saisie d'un type d'évènement pour une sortie.
                    if (batchResultSemiElaboratedCriteria.DateBatchMax.ContainsKey(BreedingEventKind.Output))
                    {
                        // Outputs use the same MinValue-to-null rule but never carry a batch, so
                        // BatchId is always null here.
                        result.Value.LastBreedingOutput = new CockpitLastInput()
                        {
                            Kind = CockpitLastInputKind.Output,
                            Date = !batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Output].EventDateMax.IsEqualTo(DateTime.MinValue) ?
                                (DateTime?)batchResultSemiElaboratedCriteria.DateBatchMax[BreedingEventKind.Output].EventDateMax : null,
                            BatchId = null
                        };
                    }

                    // Récupère la date de début de la dernière synchronisation réalisé sur la production
                    if (ServiceContext.Current.InstalledLicence.Modules.Any(module => module.Code.GetValueOfEnum<LicenseModule>() == LicenseModule.Mobility))
                    {
                        // The synchronisation date is looked up only when the installed licence
                        // includes the Mobility module, compared through the module code converted
                        // to the enum.
                        BusinessResult<DateTime?> dateMobileSync = MobileSyncDal.GetLastSynchronisationDateTime(
                            ServiceContext.Current.DomainId, context.ProductionUnitId.Value);
                        // A failed synchronisation query is merged into result. Because the health
                        // and tattooing sections below test result.IsSuccess, such a failure also
                        // skips them.
                        result.Merge(dateMobileSync);

                        // On failure the tile is still created, with a null date, so the cockpit
                        // shows the tile without a value instead of omitting it.
                        result.Value.LastMobileSync = new CockpitLastInput()
                        {
                            Kind = CockpitLastInputKind.MobileSync,
                            Date = !dateMobileSync.IsSuccess ? null : dateMobileSync.Value
                        };
                    }

                    // Récupère les informations des derniers traitements sanitaires.
                    if (result.IsSuccess && LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.ProductionVerification))
                    {
                        // Dernier traitement élevage.
                        BusinessResult<BreederHealthTreatment> breederHealthTreatment =
                            BreederHealthTreatmentDal.GetLastBreederHealthTreatment(ServiceContext.Current.DomainId, context.ProductionUnitId.Value);
                        // Both treatment queries run once the licence check passes. A failed
                        // breeder query is merged, yet the piglet query below still runs because
                        // there is no new success test between them.
                        result.Merge(breederHealthTreatment);
                        if (breederHealthTreatment.IsSuccess)
                        {
                            // The tile is created only on success; when the query returns no
                            // treatment, both Date and BatchId are null.
                            result.Value.LastBreederHealthTreatment = new CockpitLastInput()
                            {
                                Kind = CockpitLastInputKind.BreederHealthTreatment,
                                Date = !breederHealthTreatment.IsSuccess || breederHealthTreatment.Value == null ? null : breederHealthTreatment.Value.TreatmentDate,
                                BatchId = !breederHealthTreatment.IsSuccess || breederHealthTreatment.Value == null ? null : breederHealthTreatment.Value.BatchId
                            };
                        }

                        // Dernier traitement porcelet.
                        BusinessResult<PigletHealthTreatment> pigletHealthTreatment =
                            PigletHealthTreatmentDal.GetLastPigletHealthTreatment(ServiceContext.Current.DomainId, context.ProductionUnitId.Value);
                        // The piglet treatment follows the breeder pattern: merged, and turned
                        // into a tile only on success, with null fields when no treatment is
                        // found.
                        result.Merge(pigletHealthTreatment);
                        if (pigletHealthTreatment.IsSuccess)
                        {
                            result.Value.LastPigletHealthTreatment = new CockpitLastInput()
                            {
                                Kind = CockpitLastInputKind.PigletHealthTreatment,
                                Date = !pigletHealthTreatment.IsSuccess || pigletHealthTreatment.Value == null ? null : pigletHealthTreatment.Value.TreatmentDate,
                                BatchId = !pigletHealthTreatment.IsSuccess || pigletHealthTreatment.Value == null ? null : pigletHealthTreatment.Value.BatchId
                            };
                        }
                    }

                    // Récupère les informations de dernière saisie associées aux porcelets pour Tatouage.
                    if (result.IsSuccess && LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.TattooingManagement))
                    {
                        BusinessResult<BreedingLastInformation> breedingLastInformation =
                            BreedingResultDal.LoadTattooingLastInformation(ServiceContext.Current.DomainId, context.ProductionUnitId.Value);
                        result.Merge(breedingLastInformation);
                        // The tile is built only when the overall result is still successful after
                        // the merge. A null information value gives a tile with neither date nor
                        // batch.
                        if (result.IsSuccess)
                        {
                            result.Value.LastTattooing = new CockpitLastInput()
                            {
                                Kind = CockpitLastInputKind.Tattooing,
                                Date = breedingLastInformation.Value == null ? null : (DateTime?)breedingLastInformation.Value.EventDate,
                                BatchId = breedingLastInformation.Value == null ? null : (Guid?)breedingLastInformation.Value.BatchId
                            };
                        }
                    }

                    // Chargement des widgets
                    if (isBatchMode)
                    {
                        // En mode lot, on construit les barres en semaine sur les dates de prévisionnels.
                        for (Int32 index = 0; index < workWeekNumber; index++)
                        {
                            // Date de début de la semaine
                            DateTime startDate = planningEventDateStart.AddDays(index * 7);

                            // Numéro de la semaine
                            Int32 weekNo = Convert.ToInt32(PODateHelper.GetWeekNumber(startDate, ServiceContext.Current.InstalledLicence.Country).Substring(4, 2), CultureInfo.InvariantCulture);

                            // Création de la barre semaine
                            CockpitWeekWork cockpitWeekWork = new CockpitWeekWork()
                            {
                                WeekNo = weekNo,
                                StartDate = startDate
                            };
                            // Batch mode always produces exactly workWeekNumber bars, one per
                            // planning week, even when a week has no work. Each bar's week number
                            // is read as the two characters at offset 4 of the country-specific
                            // week string and parsed with the invariant culture.
                            result.Value.CockpitWeeksWorks.Add(cockpitWeekWork);
                        }

                        // Ajoute dans les listes "à faire" les truies en fonction des lots sur lequels
                        // il y à des lançons, des déclanchements, des mise bas et des sevrages sur la semaine
                        foreach (CockpitSowsToBatch cockpitSowsToBatch in batchResultSemiElaboratedCriteria.SowsToBatch.Values.Where(batch => batch.SowsToNumber > 0))
                        {
                            // The entries come from the counter result, keeping only those whose
                            // sow count is above 0. Each entry is matched to a bar by week number
                            // with the same offset-4 parsing used to build the bars.
                            String weekNumber = PODateHelper.GetWeekNumber(cockpitSowsToBatch.StartDate, ServiceContext.Current.InstalledLicence.Country);
                            Int32 weekNo = Convert.ToInt32(weekNumber.Substring(4, 2), CultureInfo.InvariantCulture);
                            // The match uses the week number only. An entry whose week number
                            // falls outside the five bars is dropped, and when two batches share a
                            // week and an event kind, the one enumerated last overwrites the
                            // other's batch and count.
                            CockpitWeekWork cockpitWeekWork = result.Value.CockpitWeeksWorks.FirstOrDefault(ww => ww.WeekNo == weekNo);
                            if (cockpitWeekWork != null)
                            {
                                // Each event kind writes its own pair of fields, batch and sow
                                // count, on the bar, so one bar can show covering, ultrasound,
                                // farrowing and weaning work at once.
                                switch (cockpitSowsToBatch.EventKind)
                                {
                                    // Déclenchement
                                    case BreedingEventKind.Covering:
                                        cockpitWeekWork.BatchIdToCover = cockpitSowsToBatch.BatchId;
                                        cockpitWeekWork.SowsNumberToCover = cockpitSowsToBatch.SowsToNumber;
                                        break;

                                    // Echographie
                                    case BreedingEventKind.Ultrasonography:
                                        cockpitWeekWork.BatchIdWhichNeedUltrasonography = cockpitSowsToBatch.BatchId;
                                        cockpitWeekWork.SowsNumberWhichNeedUltrasonography = cockpitSowsToBatch.SowsToNumber;
                                        break;

                                    // Mise bas
                                    case BreedingEventKind.Farrowing:
                                        cockpitWeekWork.BatchIdToFarrow = cockpitSowsToBatch.BatchId;
                                        cockpitWeekWork.SowsNumberToFarrow = cockpitSowsToBatch.SowsToNumber;
                                        break;

                                    // Sevrage
                                    case BreedingEventKind.Weaning:
                                        cockpitWeekWork.BatchIdToWean = cockpitSowsToBatch.BatchId;
                                        cockpitWeekWork.SowsNumberToWean = cockpitSowsToBatch.SowsToNumber;
                                        break;

                                    // Event kinds other than the four planned ones are ignored.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // En mode standard on construit les barres en semaine sur les dates de prévisionnels.
                        foreach (CockpitSowsToPeriod farmYearSowsToPeriod in batchResultSemiElaboratedCriteria.SowsToPeriod.Values.OrderBy(stp => stp.StartDate))
                        {
                            // Numéro de la semaine
                            String weekNumber = PODateHelper.GetWeekNumber(farmYearSowsToPeriod.StartDate, ServiceContext.Current.InstalledLicence.Country);

                            // Création de la barre semaine
                            CockpitWeekWork cockpitWeekWork = new CockpitWeekWork()
                            {
                                WeekNo = Convert.ToInt32(weekNumber.Substring(4, 2), CultureInfo.InvariantCulture),
                                StartDate = farmYearSowsToPeriod.StartDate,
                                SowsNumberToCover = farmYearSowsToPeriod.SowsToCoverNumber <= 0 ?
                                    null : (Int32?)farmYearSowsToPeriod.SowsToCoverNumber,
                                SowsNumberWhichNeedUltrasonography = farmYearSowsToPeriod.SowsToUltrasonographyNumber <= 0 ?
                                    null : (Int32?)farmYearSowsToPeriod.SowsToUltrasonographyNumber,
                                SowsNumberToFarrow = farmYearSowsToPeriod.SowsToFarrowNumber <= 0 ?
                                    null : (Int32?)farmYearSowsToPeriod.SowsToFarrowNumber,
                                SowsNumberToWean = farmYearSowsToPeriod.SowsToWeanNumber <= 0 ?
                                    null : (Int32?)farmYearSowsToPeriod.SowsToWeanNumber
                            };
                            // In standard mode bars come from the counter result's period slots in
                            // start order. Any count of zero or below is stored as null so the
                            // widget leaves that figure blank.
                            result.Value.CockpitWeeksWorks.Add(cockpitWeekWork);
                        }
                    }

                    // The batch follow-up charts use the batch criteria computed from the final
                    // counters. In standard mode these criteria are built over the rebuilt
                    // covering groups.
                    BusinessResult<List<CockpitChart>> activityFollowUpChart = ComputeBatchesFollowUpInformations(
                        isBatchMode, batchResultCriteria.BatchCriteria, preferenceTargetAlert.Value, criteria.Value,
                        periodDateStart, periodDateEnd);
                    result.Merge(activityFollowUpChart);

                    // The charts are added only when the helper reports success; a failure is
                    // still merged into result.
                    if (activityFollowUpChart.IsSuccess)
                    {
                        result.Value.CockpitCharts.AddRange(activityFollowUpChart.Value);
                    }

                    //Graphiques d'effectif des animaux

                    // Chargement de l'effectif dans les graphiques
                    CockpitChart cockpitLivestockInventoryChart = new CockpitChart()
                    {
                        Id = 1,
                        Theme = CockpitChartTheme.Summary,
                        Serie1Type = CockpitChartType.Column,
                        Serie1LabelEnabled = true,
                        Serie1ShowInLegend = false,
                        OrderInTheme = 1,
                        Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.GraphParitiesTitle"),
                        AxisXTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.GraphParitiesXAxisLegend"),
                        AxisYTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.GraphParitiesYAxisLegend")
                    };
                    // The parity chart has Id 1 and comes first in the Summary theme. It is a
                    // column chart with labels on and no legend.
                    result.Value.CockpitCharts.Add(cockpitLivestockInventoryChart);

                    // Calcul de l'effectif dans les graphiques

                    // Dictionnaire<Parite, Effectif>
                    Dictionary<int, int> livestockParities = new Dictionary<int, int>();
                    // All buckets from 0 to livestockParityMax are created up front with a count
                    // of 0, so every parity bar appears even when no sow has that parity.
                    for (int parity = 0; parity <= livestockParityMax; parity++)
                    {
                        livestockParities.Add(parity, 0);
                    }

                    int livestockTotalNumber = 0;
                    // The total counts all animals before bucketing and is the denominator of the
                    // percentages. For example, counts {2: 5, 10: 1, 12: 3} give a total of 9,
                    // bucket 2 = 5 and bucket 10 = 4.
                    foreach (var item in batchResultSemiElaboratedCriteria.LivestockParity)
                    {
                        livestockTotalNumber += item.Value;

                        // Si la parité est suppérieure ou égale à la parité maximum
                        if (item.Key >= livestockParityMax)
                        {
                            livestockParities[livestockParityMax] +=  item.Value;
                        }
                        // Sinon on ajoute l'effectif à la parité courante
                        else
                        {
                            livestockParities[item.Key] += item.Value;
                        }
                    }

                    // Affectation des valeurs dans le graphique
                    foreach (var item in livestockParities)
                    {
                        // The label is the bucket's share of the total, rounded to one decimal
                        // half-to-even and formatted with the current culture. For example, 4 of 9
                        // gives 44.44, shown as "44.4 %". With a total of 0 every label shows 0.
                        CockpitChartValue livestockParity = new CockpitChartValue()
                        {
                            YValue = item.Value,
                            LabelText = string.Format(CultureInfo.CurrentCulture, 
                            "{0} %", (livestockTotalNumber == 0 ? decimal.Zero : Math.Round(Math.RoundKind.OneHalfToEven, (decimal)item.Value / (decimal)livestockTotalNumber * 100, 1)))
                        };
                        // Only the top bucket gets the "+" suffix, because it also holds every
                        // higher parity.
                        if (item.Key == livestockParityMax)
                        {
                            livestockParity.AxisXLabel = string.Format(CultureInfo.CurrentCulture, "{0}+", livestockParityMax.ToString(CultureInfo.CurrentCulture));
                        }
                        else
                        {
                            livestockParity.AxisXLabel = item.Key.ToString(CultureInfo.CurrentCulture);
                        }
                        cockpitLivestockInventoryChart.Serie1.Add(livestockParity);
                    }

                    // Chargement des motifs de reforme dans les graphiques

                    CockpitChart cockpitCullingCausesChart = new CockpitChart()
                    {
                        Id = 10,
                        Theme = CockpitChartTheme.Culling,
                        Serie1Type = CockpitChartType.Pie,
                        Serie1ColorSet = "Visifire1",
                        Serie1LabelEnabled = true,
                        Serie1ShowInLegend = true,
                        OrderInTheme = 1,
                        Title = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.ChartTitleByCullingCause"),
                        AxisXTitle = null,
                        AxisYTitle = null
                    };
                    // The culling chart has Id 10 and is a pie with legend and labels in the
                    // Culling theme. It is added even when there are no culling causes, in which
                    // case it has no slices.
                    result.Value.CockpitCharts.Add(cockpitCullingCausesChart);

                    if (!EnumerableHelper.IsNullOrEmpty(batchResultSemiElaboratedCriteria.CullingCauses))
                    {
                        // Causes are sorted by count, largest first, so the individual slices
                        // shown are the most frequent causes and only the tail is cumulated.
                        List<KeyValuePair<Guid, int>> cullingCauses = batchResultSemiElaboratedCriteria.CullingCauses.OrderByDescending(pair => pair.Value).ToList();
                        // The names are loaded for every cause id. The dictionary built from them
                        // is read with the indexer, so each cause id in the counters needs a
                        // loaded name.
                        BusinessResult<List<CullingCause>> results = CullingCauseDal.LoadCullingCauses(ServiceContext.Current.DomainId,
                            batchResultSemiElaboratedCriteria.CullingCauses.Keys.ToList(), CullingCausePart.OneOfTwoIfNeeded);
                        result.Merge(results);
                        if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(results.Value))
                        {
                            int totalCullingCauses = 0;
                            Dictionary<Guid, String> dictionary = results.Value.ToDictionary(item => item.Id, item => item.Name);
                            // With more than cullingCauseNumber causes, the first
                            // cullingCauseNumber - 1 get their own slices and the rest are summed
                            // into one labelled slice. For example, 12 causes give 9 single slices
                            // plus one slice for causes 10 to 12. With exactly 10 causes the else
                            // branch shows all 10.
                            if (cullingCauses.Count > cullingCauseNumber)
                            {
                                for (Int32 index = 0; index < cullingCauseNumber - 1; index++)
                                {
                                    totalCullingCauses += cullingCauses[index].Value;
                                    cockpitCullingCausesChart.Serie1.Add(new CockpitChartValue()
                                    {
                                        AxisXLabel = dictionary[cullingCauses[index].Key],
                                        YValue = cullingCauses[index].Value
                                    });
                                }
                                Int32 cumulatedCullingCauses = 0;
                                // The cumulated sum starts at the same index where the individual
                                // loop stopped, so every cause is counted exactly once in
                                // totalCullingCauses.
                                for (int cumulatedIndex = cullingCauseNumber - 1; cumulatedIndex < cullingCauses.Count; cumulatedIndex++)
                                {
                                    cumulatedCullingCauses += cullingCauses[cumulatedIndex].Value;
                                }
                                totalCullingCauses += cumulatedCullingCauses;
                                cockpitCullingCausesChart.Serie1.Add(new CockpitChartValue()
                                {
                                    AxisXLabel = ApplicationResources.Instance.GetString("Core.Common.Cockpits.CockpitForm.CumulatedCullingCausesLabel"),
                                    YValue = cumulatedCullingCauses
                                });
                            }
                            else
                            {
                                for (int cullingCauseIndex = 0; cullingCauseIndex < cullingCauses.Count; cullingCauseIndex++)
                                {
                                    totalCullingCauses += cullingCauses[cullingCauseIndex].Value;
                                    cockpitCullingCausesChart.Serie1.Add(new CockpitChartValue()
                                    {
                                        AxisXLabel = dictionary[cullingCauses[cullingCauseIndex].Key],
                                        YValue = cullingCauses[cullingCauseIndex].Value
                                    });
                                }
                            }

                            // Percent labels are set after all slices exist, because the total is
                            // only known then. Each is the slice's integer value over the total
                            // times 100, rounded to one decimal half-to-even. For example, 3 of 8
                            // gives "37.5 %".
                            foreach (var item in cockpitCullingCausesChart.Serie1)
                            {
                                item.LabelText = string.Format(CultureInfo.CurrentCulture,
                                    "{0} %", totalCullingCauses == 0 ? decimal.Zero : Math.Round(Math.RoundKind.OneHalfToEven, (int)item.YValue / (decimal)totalCullingCauses * 100, 1));
                            }
                        }
                    }

                    // Création des intervalles
                    List<DateTimeInterval> periodIntervals = new List<DateTimeInterval>();
                    // The activity intervals are rebuilt directly from the period with
                    // GetSubPeriods. They do not depend on the covering groups that
                    // periodBasedSubPeriods may now hold.
                    foreach (KeyValuePair<DateTime?, DateTime?> item in CockpitRule.GetSubPeriods(periodDateStart, periodDateEnd, period))
                    {
                        periodIntervals.Add(new DateTimeInterval { StartDate = item.Key.Value, EndDate = item.Value.Value });
                    }

                    // In batch mode this target is the schedule's RegularInterval multiplied by 7,
                    // with 0 when the interval is unset. Otherwise it is the alert preference's
                    // BatchPeriod, with 0 when that is unset.
                    Int32 batchFarrowingNumberTarget = isBatchMode ? batchSchedules.Value.RegularInterval.GetValueOrDefault() * 7 :
                        preferenceTargetAlert.Value.BatchPeriod.GetValueOrDefault(0);

                    // The per-farrowing piglet target is the weaned-piglet target divided by the
                    // farrowing target, computed only when the latter is above 0. For example, 120
                    // weaned over 10 farrowings gives 12. A missing or zero farrowing target gives
                    // 0 instead of dividing by zero.
                    Decimal pigletNumberPerFarrowingTarget = preferenceTargetAlert.Value.BatchFarrowingNumberTarget.HasValue
                        && preferenceTargetAlert.Value.BatchFarrowingNumberTarget.Value > 0 ?
                        preferenceTargetAlert.Value.BatchWeanedPigletsNumberTarget.GetValueOrDefault(0) /
                            (Decimal)preferenceTargetAlert.Value.BatchFarrowingNumberTarget.Value : 0;

                    // The arguments are copied into named locals before the call so that each
                    // positional argument of the long call below can be read by name;
                    // withDiscountableAbortion is fixed to true.
                    Guid productionUnitId = context.ProductionUnitId.Value;
                    var sowCareerResultBreedingEventsList = sowCareerResultBreedingEvents.Value;
                    var dateIntervalList = periodIntervals;
                    DateTime toDay = today;
                    DateTime periodStartDate = periodDateStart;
                    DateTime periodEndDate = periodDateEnd;
                    bool withDiscountableAbortion = true;
                    int coveringFarrowingIntervalMax = breedingLimitPreference.Value.CoveringFarrowingIntervalMax.GetValueOrDefault();
                    int numberOfDaysToSowConsideredPregnantMin = breedingLimitPreference.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault();
                    int farrowingNumberTarget = preferenceTargetAlert.Value.BatchFarrowingNumberTarget.GetValueOrDefault(0);
                    // One semi-elaborated counter set is produced per interval, over the same
                    // events and period bounds as the rest of the cockpit.
                    List<ActivityFollowUpSemiElaboratedCriterion> activityFollowUpSemiElaboratedSaillieCriteria =
                        ActivityFollowUpRule.CalculationActivityFollowUpCriteriaCounters(
                        productionUnitId, sowCareerResultBreedingEventsList,
                        dateIntervalList, toDay, periodStartDate, periodEndDate, withDiscountableAbortion,
                        coveringFarrowingIntervalMax,
                        numberOfDaysToSowConsideredPregnantMin, farrowingNumberTarget, batchFarrowingNumberTarget,
                        pigletNumberPerFarrowingTarget, null);

                    // Récupère les erreurs de données par type d'erreurs pour les mortalités porcelets.
                    BusinessResult<List<ActivityFollowUpPigletMortality>> dataErrorCounters =
                        ActivityFollowUpDal.PigletMortalityEventsSqlMonitoringG3TActivity(ServiceContext.Current.DomainId,
                        periodDateStart, periodDateEnd, sowCareerResultBreedingEvents.Value.Where(item => item.EventInUP &&
                            (item.Kind == BreedingEventKind.Farrowing || (item.Kind == BreedingEventKind.Weaning
                                && item.Nature == BreedingEventNature.AdoptiveWeaning)))
                                .ToList(), false);
                    // The error query gets only events inside the unit (EventInUP) that are
                    // farrowings or adoptive weanings. Its failure is merged, but the activity
                    // results below are still computed without the error counts.
                    result.Merge(dataErrorCounters);
                    // Injection des éventuelles erreurs de données avant le calcul des résultats de G3T.
                    if (dataErrorCounters.IsSuccess && !dataErrorCounters.Value.IsNullOrEmpty())
                    {
                        // The data errors must be injected before the results and the total
                        // average are computed, because both read this same counter list; moving
                        // this call later would leave them out of every activity figure.
                        ActivityFollowUpRule.UpdateCriteriaCountersWithPigletMortality(periodDateStart, periodDateEnd,
                            activityFollowUpSemiElaboratedSaillieCriteria, dataErrorCounters.Value, null);
                    }

                    // Récupère les résultats de G3T.
                    List<ActivityFollowUpCriterion> activityFollowUpCriteria = ActivityFollowUpRule.CalculationActivityFollowUpResults(
                            activityFollowUpSemiElaboratedSaillieCriteria);
                    // The total average is computed from the semi-elaborated counters, not from
                    // the per-interval results above. It is passed separately to the chart helper,
                    // which builds its grid from it.
                    ActivityFollowUpCriterion totalAverageCriterion = ActivityFollowUpRule.CalculationTotalAverageActivityFollowUpCriterion(activityFollowUpSemiElaboratedSaillieCriteria);

                    // Chargement des graphes d'actualités
                    BusinessResult<List<CockpitChart>> g3tActivityChart = ComputeActivityFollowUpInformations(
                        activityFollowUpCriteria, totalAverageCriterion, period, productionUnitInputProgrammingPreference.Value, criteria.Value);
                    // Activity charts are merged and, like the batch follow-up charts, added only
                    // on success.
                    result.Merge(g3tActivityChart);

                    if (g3tActivityChart.IsSuccess)
                    {
                        result.Value.CockpitCharts.AddRange(g3tActivityChart.Value);
                    }

                    // Graphique des diagnostics
                    FilterPigletMortalityAnalysis filterPigletMortalityAnalysis = new FilterPigletMortalityAnalysis()
                    {
                        ProductionUnitId = context.ProductionUnitId.Value,
                        FirstDate = periodDateStart,
                        LastDate = periodDateEnd,
                        IsBatchSelected = false,
                        IsPeriodSelected = true,
                        PeriodEvent = PigletMortalityPeriodEvent.InstantDeath,
                        Increment = null
                    };

                    // The analysis object starts with the filter only. Its distribution lists stay
                    // null unless animals are found, and the pie below then stays empty.
                    PigletMortalityAnalysis pigletMortalityAnalysis = new PigletMortalityAnalysis()
                    {
                        Filter = filterPigletMortalityAnalysis,
                    };

                    // The query uses the farm id together with a filter for the current unit and
                    // period. The filter selects by period, not by batch, and uses the
                    // InstantDeath period event with no increment.
                    BusinessResult<List<PigletMortalityAnalysisAnimal>> pigletMortalityAnimals = PigletMortalityAnalysisDal.LoadPigletMortalityAnalysisAnimals(
                                ServiceContext.Current.DomainId, context.FarmId.Value, filterPigletMortalityAnalysis, null, null);
                    result.Merge(pigletMortalityAnimals);
                    // The animals are put in weaning date order, then farrowing date order, before
                    // the analysis. The sorted list replaces the loaded one inside a new
                    // BusinessResult that carries only the value; the earlier result has already
                    // been merged.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(pigletMortalityAnimals.Value))
                    {
                        pigletMortalityAnimals = new BusinessResult<List<PigletMortalityAnalysisAnimal>>
                        {
                            Value =  pigletMortalityAnimals.Value.OrderBy(item => item.WeaningDate)
                                .ThenBy(item => item.FarrowingDate).ToList()
                        };

                        List<PigletMortalityAnalysisDetail> pigletMortalityDistribution = new List<PigletMortalityAnalysisDetail>();
                        List<PigletMortalityAnalysisDetail> pigletMortalityAgeDistribution = new List<PigletMortalityAnalysisDetail>();
                        List<PigletMortalityAnalysisDetail> pigletMortalityParityDistribution = new List<PigletMortalityAnalysisDetail>();
                        List<PigletMortalityAnalysisDetail> pigletMortalityChange = new List<PigletMortalityAnalysisDetail>();
                        List<PigletMortalityAnalysisDetail> pigletMortalityChangeLiveborn = new List<PigletMortalityAnalysisDetail>();
                        List<PigletMortalityAnalysisResult> pigletMortalityAnalysisResults = new List<PigletMortalityAnalysisResult>();
                        // Six empty lists are handed to the analysis rule together with the sorted
                        // animals and the piglet mortality preference; afterwards they are
                        // attached to the analysis object.
                        PigletMortalityAnalysisRule.ComputePigletMortalityAnalyses(ServiceContext.Current.InstalledLicence.Country,
                            pigletMortalityAnimals.Value, preferencePigletMortality.Value, filterPigletMortalityAnalysis.PeriodEvent,
                            filterPigletMortalityAnalysis.Increment, filterPigletMortalityAnalysis.IsBatchSelected,
                            pigletMortalityAnalysisResults, pigletMortalityDistribution, pigletMortalityChange, pigletMortalityChangeLiveborn,
                            pigletMortalityAgeDistribution, pigletMortalityParityDistribution);

                        pigletMortalityAnalysis.PigletMortalityDistribution = pigletMortalityDistribution;
                        pigletMortalityAnalysis.PigletMortalityChange = pigletMortalityChange;
                        pigletMortalityAnalysis.PigletMortalityChangeLiveborn = pigletMortalityChangeLiveborn;
                        pigletMortalityAnalysis.PigletMortalityAgeDistribution = pigletMortalityAgeDistribution;
                        pigletMortalityAnalysis.PigletMortalityParityDistribution = pigletMortalityParityDistribution;
                        // The analysis results are kept in descending order of Number.
                        pigletMortalityAnalysis.PigletMortalityAnalysisResults = pigletMortalityAnalysisResults.OrderByDescending(item => item.Number).ToList();
                        pigletMortalityAnalysis.PigletGroupAgePreferences = preferencePigletMortality.Value;
                    }

                    // The diagnostic pie has Id 20 in the Diagnostic theme and is always added,
                    // with slices only when a distribution exists.
                    CockpitChart pigletMortalityAnalysisChart = new CockpitChart()
                    {
                        Id = 20,
                        Theme = CockpitChartTheme.Diagnostic,
                        Serie1Type = CockpitChartType.Pie,
                        Serie1ColorSet = "Visifire1",
                        Serie1LabelEnabled = true,
                        Serie1ShowInLegend = true,
                        OrderInTheme = 1,
                        Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.ChartDistributionTitle"),
                        AxisXTitle = null,
                        AxisYTitle = null
                    };
                    result.Value.CockpitCharts.Add(pigletMortalityAnalysisChart);

                    if (!EnumerableHelper.IsNullOrEmpty(pigletMortalityAnalysis.PigletMortalityDistribution))
                    {
                        // Each distribution entry becomes one slice labelled with its cause, and
                        // the total of all entries is accumulated for the percentages.
                        Int32 pigletMortalityTotal = 0;
                        foreach (PigletMortalityAnalysisDetail item in pigletMortalityAnalysis.PigletMortalityDistribution)
                        {
                            pigletMortalityTotal += item.PigletMortalityNumber;
                            pigletMortalityAnalysisChart.Serie1.Add(new CockpitChartValue()
                            {
                                AxisXLabel = item.PigletMortalityCause,
                                YValue = item.PigletMortalityNumber
                            });
                        }

                        // The slice labels use the same percentage rule as the culling chart:
                        // value over total times 100, one decimal, half-to-even, and 0 when the
                        // total is 0.
                        foreach (var item in pigletMortalityAnalysisChart.Serie1)
                        {
                            item.LabelText = string.Format(CultureInfo.CurrentCulture,
                                "{0} %", pigletMortalityTotal == 0 ? decimal.Zero : Math.Round(Math.RoundKind.OneHalfToEven, (int)item.YValue / (decimal)pigletMortalityTotal * 100, 1));
                        }
                    }

                    // The default chart Id points at a chart built by one of the helpers: 51, the
                    // batch birth follow-up chart, in batch mode, and 33, the activity production
                    // chart, otherwise. Changing either helper's Ids requires changing this line.
                    result.Value.DefaultCockpitChatId = isBatchMode ? 51 : 33;
                }
            }

            // The cockpit is returned even after a failure; the caller must check the result
            // status before trusting every section.
            return result;
        }

        /// <summary>
        /// Calcul les informations des graphes des suvi de sites.
        /// </summary>
        /// <param name="isBatchMode">Le mode des lots actif ou non.</param>
        /// <param name="batchResultCriteria">Les résultats des critères lots.</param>
        /// <param name="preferenceTargetAlert">Les préférences d'alertes</param>
        /// <param name="criteria">Les critères.</param>
        /// <param name="periodDateStart">La date de début de période</param>
        /// <param name="periodDateEnd">La date de fin de période</param>
        /// <returns>Les informations des graphes des suvi de sites.</returns>
        private static BusinessResult<List<CockpitChart>> ComputeBatchesFollowUpInformations(Boolean isBatchMode,
            List<BatchResultCriterion> batchResultCriteria, PreferenceTargetAlert preferenceTargetAlert, List<ResultCriterion> criteria,
            DateTime periodDateStart, DateTime periodDateEnd)
        {
            // The result starts with an empty chart list. The helper adds four charts with Ids 50
            // to 53 in the BatchesFollowUp theme, then fills their series from the batch criteria.
            BusinessResult<List<CockpitChart>> result = new BusinessResult<List<CockpitChart>>()
            {
                Value = new List<CockpitChart>()
            };

            // Critères.
            ResultCriterion ratioOfProductivityCriterion = null;
            ResultCriterion totalBornCriterion = null;
            ResultCriterion bornAliveCriterion = null;
            ResultCriterion numberOfPigletWeanedInClosedPopulationCriterion = null;
            // The four criteria are looked up only when the catalogue has entries. The first chart
            // reads the ShortName of all four as resource keys for its legends, so each id must be
            // present in the catalogue.
            if (!criteria.IsNullOrEmpty())
            {
                ratioOfProductivityCriterion = criteria.FirstOrDefault(item => item.Id == Result.TauxProductiviteParMille);
                totalBornCriterion = criteria.FirstOrDefault(item => item.Id == Result.NombreNesTotauxParMille);
                bornAliveCriterion = criteria.FirstOrDefault(item => item.Id == Result.NombreNesVivantsParMille);
                numberOfPigletWeanedInClosedPopulationCriterion = criteria.FirstOrDefault(item => item.Id == Result.NombreDePorceletsSevresDansSonPropreEffectif);
            }

            // Suivi de la fertilité
            CockpitChart productionFollowUpChart = new CockpitChart() 
            {
                Id = 50,
                Theme = CockpitChartTheme.BatchesFollowUp, 
                OrderInTheme = 1, 
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.FertilityFollowUpGraph"), 
                AxisXTitle = isBatchMode ? ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendBatch") : ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendPeriod"),
                AxisYTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesYAxisLegend1"),
                AxisYTitle2 = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesYAxisLegend2"),
                AxisYMinimumSecondary = 0,
                AxisYMaximumSecondary = 100,
                IntervalSecondary = 10,
                Serie1ShowInLegend = true,
                Serie1LegendText = ApplicationResources.Instance.GetString(ratioOfProductivityCriterion.ShortName),
                Serie1Type = CockpitChartType.Column, 
                Serie2ShowInLegend = true,
                Serie2LegendText = ApplicationResources.Instance.GetString(totalBornCriterion.ShortName),
                Serie2Type = CockpitChartType.Column, 
                Serie3ShowInLegend = true, 
                Serie3LegendText = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.TargetFarrowings"), 
                Serie3Type = CockpitChartType.Line,
                Serie4ShowInLegend = true,
                Serie4LegendText = ApplicationResources.Instance.GetString(bornAliveCriterion.ShortName),
                Serie4Type = CockpitChartType.Line,
                Serie4AxisYType = 1,
                Serie5ShowInLegend = true,
                Serie5LegendText = ApplicationResources.Instance.GetString(numberOfPigletWeanedInClosedPopulationCriterion.ShortName),
                Serie5Type = CockpitChartType.Line,
                Serie5AxisYType = 1
            };
            // The fertility chart has two column series for coverings and farrowings and a line
            // for the farrowing target. Its two rate lines use the secondary Y axis (AxisYType 1),
            // fixed from 0 to 100 in steps of 10.
            result.Value.Add(productionFollowUpChart);

            // The same three variables are rebound for the next chart.
            // numberOfPigletWeanedInClosedPopulationCriterion keeps its first value and is used
            // only by the fertility chart.
            if (!criteria.IsNullOrEmpty())
            {
                ratioOfProductivityCriterion = criteria.FirstOrDefault(item => item.Id == Result.TauxDeProductiviteBrut);
                totalBornCriterion = criteria.FirstOrDefault(item => item.Id == Result.MiseBasTotaux);
                bornAliveCriterion = criteria.FirstOrDefault(item => item.Id == Result.MiseBasNesVivants);                
            }
            // Suivi de la natalité
            CockpitChart birthFollowUpChart = new CockpitChart() 
            {
                Id = 51, 
                Theme = CockpitChartTheme.BatchesFollowUp,
                OrderInTheme = 2,
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.LivebornWeanedByLitterGraph"), 
                AxisXTitle = isBatchMode ? ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendBatch") : ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendPeriod"),
                AxisYTitle = null,
                Serie1ShowInLegend = true,
                Serie1LegendText = ApplicationResources.Instance.GetString(ratioOfProductivityCriterion.ShortName),
                Serie1Type = CockpitChartType.Line, 
                Serie2ShowInLegend = true, 
                Serie2LegendText = ApplicationResources.Instance.GetString(totalBornCriterion.ShortName), 
                Serie2Type = CockpitChartType.Line, 
                Serie3ShowInLegend = true, 
                Serie3LegendText = ApplicationResources.Instance.GetString(bornAliveCriterion.ShortName), 
                Serie3Type = CockpitChartType.Line
            };
            // The birth chart plots three lines; in batch mode its Id, 51, is the cockpit's
            // default chart.
            result.Value.Add(birthFollowUpChart);

            // Only the first two variables are rebound for the loss chart. bornAliveCriterion
            // still holds the previous lookup and is not used here.
            if (!criteria.IsNullOrEmpty())
            {
                ratioOfProductivityCriterion = criteria.FirstOrDefault(item => item.Id == Result.TauxDeProductiviteSevrage);
                totalBornCriterion = criteria.FirstOrDefault(item => item.Id == Result.TauxDeSurviePorcelet);
            }
            // Suivi du taux de perte
            CockpitChart lossFollowUpChart = new CockpitChart() 
            {
                Id = 52, 
                Theme = CockpitChartTheme.BatchesFollowUp,
                OrderInTheme = 3,
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.LossRateGraph"), 
                AxisXTitle = isBatchMode ? ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendBatch") : ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendPeriod"), 
                AxisYTitle = null,
                Serie1ShowInLegend = true,
                Serie1LegendText = ApplicationResources.Instance.GetString(ratioOfProductivityCriterion.ShortName),
                Serie1Type = CockpitChartType.Line, 
                Serie2ShowInLegend = true, 
                Serie2LegendText = ApplicationResources.Instance.GetString(totalBornCriterion.ShortName), 
                Serie2Type = CockpitChartType.Line
            };
            result.Value.Add(lossFollowUpChart);

            if (!criteria.IsNullOrEmpty())
            {
                // Only the first variable is rebound. The weaned chart's second legend is a fixed
                // resource for the weaned target line.
                ratioOfProductivityCriterion = criteria.FirstOrDefault(item =>item.Id == Result.EffectifDeSortie);
            }
            // Suivi de l'effectif sevré
            CockpitChart productionChart = new CockpitChart()
            {
                Id = 53,
                Theme = CockpitChartTheme.BatchesFollowUp,
                OrderInTheme = 4,
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.WeanedNumberGraph"), 
                AxisXTitle = isBatchMode ? ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendBatch") : ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.GraphParitiesXAxisLegendPeriod"), 
                AxisYTitle = null,
                Serie1ShowInLegend = true,
                Serie1LegendText = ApplicationResources.Instance.GetString(ratioOfProductivityCriterion.ShortName),
                Serie1Type = CockpitChartType.Column,
                Serie2ShowInLegend = true, 
                Serie2LegendText = ApplicationResources.Instance.GetString("Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.TargetWeaned"), 
                Serie2Type = CockpitChartType.Line 
            };
            result.Value.Add(productionChart);

            // La période correspond à la date de début de lançon d'une période. Pour chaque période on ajoute une barre 
            // dans chaque graphe.
            Int32? maximumCoveringSows = null;
            // Criteria are walked in BatchEventDate order, and each one can add points to the
            // fertility chart, to the other three charts, or to both, depending on the two tests
            // below.
            foreach (BatchResultCriterion batchResultCriterion in batchResultCriteria.OrderBy(brc => brc.BatchEventDate))
            {
                // Fertility points are added only for criteria whose covering date lies inside the
                // period, bounds included. The largest covering count among them is tracked for
                // the axis.
                if (batchResultCriterion.CoveringDate.IsGreaterThanOrEqualTo(periodDateStart)
                    && batchResultCriterion.CoveringDate.IsLessThanOrEqualTo(periodDateEnd))
                {
                    if (!maximumCoveringSows.HasValue || maximumCoveringSows < batchResultCriterion.CoveringNumber)
                    {
                        maximumCoveringSows = batchResultCriterion.CoveringNumber;
                    }

                    // Graphe de la production
                    productionFollowUpChart.Serie1.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.CoveringNumber
                        });
                    // A missing farrowing count is plotted as 0, so the column still appears for a
                    // covered batch that has not farrowed yet.
                    productionFollowUpChart.Serie2.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.FarrowingNumber ?? 0
                        });
                    // The target line repeats the same preference value on every point so it draws
                    // flat across the chart; an unset target plots as 0.
                    productionFollowUpChart.Serie3.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = preferenceTargetAlert.BatchFarrowingNumberTarget.GetValueOrDefault()
                        });
                    productionFollowUpChart.Serie4.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.FertilizingCoveringRate
                        });
                    productionFollowUpChart.Serie5.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.FarrowingRate
                        });
                }

                // The birth, loss and weaned charts only get a point when normal, adoptive and
                // artificial weaning counts, each taken as 0 when null, add up to more than 0. A
                // batch covered in the period but not yet weaned therefore appears only on the
                // fertility chart.
                if (((batchResultCriterion.WeaningWeanedByNumber ?? 0) + (batchResultCriterion.AdoptiveWeaningNumber ?? 0) + (batchResultCriterion.ArtificialWeaningNumber ?? 0)) > 0)
                {
                    // Graphe des naissances
                    birthFollowUpChart.Serie1.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.TotalBornByParity
                        });
                    birthFollowUpChart.Serie2.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.LivebornByParity
                        });
                    birthFollowUpChart.Serie3.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.TotalWeanedByByParity
                        });

                    // Graphe du taux de perte
                    lossFollowUpChart.Serie1.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.LossRateOnLiveborn
                        });
                    lossFollowUpChart.Serie2.Add(
                        new CockpitChartValue()
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.StillbornOnTotalBornRate
                        });

                    // Effectif
                    productionChart.Serie1.Add(
                        new CockpitChartValue() 
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph,
                            YValue = batchResultCriterion.TotalWeanedByNumber
                        });
                    // The weaned target line repeats BatchWeanedPigletsNumberTarget on every
                    // point, with 0 when it is unset.
                    productionChart.Serie2.Add(
                        new CockpitChartValue() 
                        {
                            AxisXLabel = batchResultCriterion.GroupNameGraph, 
                            YValue = preferenceTargetAlert.BatchWeanedPigletsNumberTarget.GetValueOrDefault()
                        });
                }
            }
            // Ajuste la valeur max en fonction du résultats.
            if (maximumCoveringSows.HasValue)
            {
                // The fertility axis maximum is the largest covering count divided by 10, rounded
                // half away from zero, then multiplied by 20. For example, 47 gives 4.7, rounded
                // to 5, so 100; 44 gives 4.4, rounded to 4, so 80.
                productionFollowUpChart.AxisYMaximum = ((Int32)Math.Round(Math.RoundKind.OneHalfAwayFromZero, (Decimal)maximumCoveringSows.Value / 10, 0)) * 20;
            }
            // Ajuste la valeur min et max en fonction de la série la plus petite est la plus grande.
            Int32? minimumCoveringSows = null;
            Int32? minimumFarrowingNumber = null;
            Int32? minimumTotalBorn =null;
            // Each of the three birth series gets its own minimum, computed as an integer with the
            // direction flag off. The smallest available one becomes the shared minimum; for
            // example, series minimums 9, 11 and 8 give 8.
            minimumCoveringSows = CockpitRule.GetChartAxisYMinimum(birthFollowUpChart.Serie1, 
                ResultNature.Integer, false);
            minimumFarrowingNumber = CockpitRule.GetChartAxisYMinimum(birthFollowUpChart.Serie2, 
                ResultNature.Integer, false);
            minimumTotalBorn = CockpitRule.GetChartAxisYMinimum(birthFollowUpChart.Serie3, 
                ResultNature.Integer, false);
            Int32? minimum = minimumCoveringSows;
            if (minimumFarrowingNumber.HasValue)
            {
                if (!minimum.HasValue || minimum.Value > minimumFarrowingNumber.Value)
                { 
                    minimum = minimumFarrowingNumber;
                }
            }
            if (minimumTotalBorn.HasValue)
            { 
                if (!minimum.HasValue || minimum.Value > minimumTotalBorn.Value)
                { 
                    minimum = minimumTotalBorn;
                }
            }
            // The maximums are combined the same way, keeping the largest available value across
            // the three series.
            Int32? maximumCoveringSows1 = null;
            Int32? maximumFarrowingNumber1 = null;
            Int32? maximumTotalBorn1 = null;
            maximumCoveringSows1 = CockpitRule.GetChartAxisYMaximum(birthFollowUpChart.Serie1, 
                ResultNature.Integer, false);
            maximumFarrowingNumber1 = CockpitRule.GetChartAxisYMaximum(birthFollowUpChart.Serie2, 
                ResultNature.Integer, false);
            maximumTotalBorn1 = CockpitRule.GetChartAxisYMaximum(birthFollowUpChart.Serie3, 
                ResultNature.Integer, false);
            Int32? maximum = maximumCoveringSows1;
            if (maximumFarrowingNumber1.HasValue)
            {
                if (!maximum.HasValue || maximum.Value < maximumFarrowingNumber1.Value)
                { 
                    maximum = maximumFarrowingNumber1;
                }
            }
            if (maximumTotalBorn1.HasValue)
            { 
                if (!maximum.HasValue || maximum.Value < maximumTotalBorn1.Value)
                { 
                    maximum = maximumTotalBorn1;
                }
            }
            // The shared bounds are applied only when the minimum is strictly below the maximum or
            // the other bound is absent; equal bounds leave the axis automatic.
            if (minimum.HasValue)
            {
                if (!maximum.HasValue || minimum.Value < maximum.Value)
                {
                    birthFollowUpChart.AxisYMinimum = minimum.Value;
                }
            }
            if (maximum.HasValue)
            {
                if (!minimum.HasValue || minimum.Value < maximum.Value)
                { 
                    birthFollowUpChart.AxisYMaximum = maximum.Value;
                }
            }

            // Ajuste la valeur min et max en fonction de la série la plus petite est la plus grande.
            Int32? minimumLossRateOnLiveborn = null;
            // The loss chart combines its two series the same way, but treats the values as floats
            // and passes true as the direction flag to the axis rule.
            Int32? minimumStillbornOnTotalBornRate = null;
            minimumLossRateOnLiveborn = CockpitRule.GetChartAxisYMinimum(lossFollowUpChart.Serie1, 
                ResultNature.Float, true);
            minimumStillbornOnTotalBornRate = CockpitRule.GetChartAxisYMinimum(lossFollowUpChart.Serie2, 
                ResultNature.Float, true);
            Int32? minimum1 = minimumLossRateOnLiveborn;
            if (minimumStillbornOnTotalBornRate.HasValue)
            {
                if (!minimum1.HasValue || minimum1.Value > minimumStillbornOnTotalBornRate.Value)
                { 
                    minimum1 = minimumStillbornOnTotalBornRate;
                }
            }
            Int32? maximumLossRateOnLiveborn = null;
            Int32? maximumStillbornOnTotalBornRate = null;
            maximumLossRateOnLiveborn = CockpitRule.GetChartAxisYMaximum(lossFollowUpChart.Serie1, 
                ResultNature.Float, true);
            maximumStillbornOnTotalBornRate = CockpitRule.GetChartAxisYMaximum(lossFollowUpChart.Serie2, 
                ResultNature.Float, true);
            Int32? maximum1 = maximumLossRateOnLiveborn;
            if (maximumStillbornOnTotalBornRate.HasValue)
            {
                if (!maximum1.HasValue || maximum1.Value < maximumStillbornOnTotalBornRate.Value)
                { 
                    maximum1 = maximumStillbornOnTotalBornRate;
                }
            }
            if (minimum1.HasValue)
            {
                if (!maximum1.HasValue || minimum1.Value < maximum1.Value)
                {
                    lossFollowUpChart.AxisYMinimum = minimum1.Value;
                }
            }
            if (maximum1.HasValue)
            {
                if (!minimum1.HasValue || minimum1.Value < maximum1.Value)
                {
                    lossFollowUpChart.AxisYMaximum = maximum1.Value;
                }
            }
            // The four charts are returned in Id order; nothing in this helper marks the result as
            // failed.
            return result;
        }

        /// <summary>
        /// Calcul les informations des graphes de tendance reproduction.
        /// </summary>
        /// <param name="activityFollowUpCriteria">Les critères d'activité et leurs résultats.</param>
        /// <param name="totalAverageCriterion">Le critère d'activité concernant le total des moyennes</param>
        /// <param name="period">La période</param>
        /// <param name="preferenceInputProductionUnit">Les informations des préférences de la production.</param>
        /// <param name="criteria">Les critères.</param>
        /// <returns>Les informations des graphes de tendance reproduction.</returns> 
        private static BusinessResult<List<CockpitChart>> ComputeActivityFollowUpInformations(List<ActivityFollowUpCriterion> activityFollowUpCriteria,
            ActivityFollowUpCriterion totalAverageCriterion, CockpitPeriod period, PreferenceInputProductionUnit preferenceInputProductionUnit,
            List<ResultCriterion> criteria)
        {
            // The result starts with an empty chart list. The helper adds four activity charts
            // with Ids 30 to 33, and their series are replaced later from graph data computed by
            // ActivityFollowUpRule.
            BusinessResult<List<CockpitChart>> result = new BusinessResult<List<CockpitChart>>()
            {
                Value = new List<CockpitChart>()
            };

            // Critères
            ResultCriterion firstCriterion = null;
            ResultCriterion secondCriterion = null;
            ResultCriterion thirdCriterion = null;
            // Criteria are looked up only when the catalogue has entries. The chart definitions
            // read Name or ShortName from them as resource keys, so each id must be present.
            if (!criteria.IsNullOrEmpty())
            {
                firstCriterion = criteria.FirstOrDefault(item => item.Id == Result.DureeCycleReproduction);
                secondCriterion = criteria.FirstOrDefault(item => item.Id == Result.TauxPertesElevageChezNullipares);
            }

            // Graphe des positionnements
            CockpitChart coveringFollowUpChart = new CockpitChart() 
            {
                Id = 30, 
                Theme = CockpitChartTheme.ActivityFollowUp, 
                OrderInTheme = 1, 
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.CoveringFollowUpGraph"), 
                AxisXTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.CoveringFollowUpXAxisLegend"), 
                AxisYTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.CoveringFollowUpYAxisLegend"), 
                Serie1ShowInLegend = true, 
                Serie1LegendText = ApplicationResources.Instance.GetString(firstCriterion.ShortName),
                Serie1Type = CockpitChartType.StackedArea,
                Serie2ShowInLegend = true, 
                Serie2LegendText = ApplicationResources.Instance.GetString(secondCriterion.ShortName),
                Serie2Type = CockpitChartType.StackedArea,
                Serie3ShowInLegend = true, 
                Serie3LegendText = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.ActivityFollowUpAverageCovering"),
                Serie3Type = CockpitChartType.Line 
            };
            // The covering chart stacks two areas and overlays the average line, whose values come
            // from the third graph series.
            result.Value.Add(coveringFollowUpChart);

            if (!criteria.IsNullOrEmpty())
            {
                // The birth chart needs three criteria; the third supplies both the secondary axis
                // title and the legend of the line plotted on the secondary axis.
                firstCriterion = criteria.FirstOrDefault(item => item.Id == Result.DureeCyclePourAuditSemaine14);
                secondCriterion = criteria.FirstOrDefault(item => item.Id == Result.TauxEliminationNulliparesSemaine14);
                thirdCriterion = criteria.FirstOrDefault(item => item.Id == Result.ProductionPorceletAnnuelleSemaine14Std52);
            }
            // Graphe de reproduction
            CockpitChart birthFollowUpChart = new CockpitChart() 
            {
                Id = 31,
                Theme = CockpitChartTheme.ActivityFollowUp,
                OrderInTheme = 2,
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.BirthFollowUpGraph"),
                AxisXTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.BirthFollowUpXAxisLegend"), 
                AxisYTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.BirthFollowUpYAxisLegend"),
                AxisYTitle2 = ApplicationResources.Instance.GetString(thirdCriterion.ShortName),
                Serie1ShowInLegend = true,
                Serie1LegendText = ApplicationResources.Instance.GetString(firstCriterion.Name),
                Serie1Type = CockpitChartType.StackedArea, 
                Serie2ShowInLegend = true, 
                Serie2LegendText = ApplicationResources.Instance.GetString(secondCriterion.Name), 
                Serie2Type = CockpitChartType.StackedArea, 
                Serie3ShowInLegend = true, 
                Serie3LegendText = ApplicationResources.Instance.GetString(thirdCriterion.Name), 
                Serie3Type = CockpitChartType.Line, 
                Serie3AxisYType = 1
            };
            // The birth chart uses criterion Name rather than ShortName for its legends; its line
            // series sits on the secondary Y axis (Serie3AxisYType 1).
            result.Value.Add(birthFollowUpChart);

            if (!criteria.IsNullOrEmpty())
            {
                // TauxEliminationNulliparesSemaine14 is reused as the first loss series, so it
                // appears on both the birth chart and the loss chart.
                firstCriterion = criteria.FirstOrDefault(item => item.Id == Result.TauxEliminationNulliparesSemaine14);
                secondCriterion = criteria.FirstOrDefault(item => item.Id == Result.NombreDeTruiesEnSemaine14);
            }
            // Graphe des pertes
            CockpitChart lossFollowUpChart = new CockpitChart() 
            {
                Id = 32,
                Theme = CockpitChartTheme.ActivityFollowUp,
                OrderInTheme = 3,
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.LossFollowUpGraph"),
                AxisXTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.LossFollowUpXAxisLegend"), 
                AxisYTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.LossFollowUpYAxisLegend"),
                Serie1ShowInLegend = true,
                Serie1LegendText = ApplicationResources.Instance.GetString(firstCriterion.Name),
                Serie1Type = CockpitChartType.Column, 
                Serie2ShowInLegend = true, 
                Serie2LegendText = ApplicationResources.Instance.GetString(secondCriterion.Name), 
                Serie2Type = CockpitChartType.Column
            };
            result.Value.Add(lossFollowUpChart);

            if (!criteria.IsNullOrEmpty())
            {
                // In the production chart the second criterion names both the secondary axis and
                // the line drawn on it.
                firstCriterion = criteria.FirstOrDefault(item => item.Id == Result.NombreDeTruiesEnProduction);
                secondCriterion = criteria.FirstOrDefault(item => item.Id == Result.CapaciteddAccueilEffectif);
            }
            // Graphe production
            CockpitChart productionFollowUpChart = new CockpitChart() 
            {
                Id = 33,
                Theme = CockpitChartTheme.ActivityFollowUp,
                OrderInTheme = 4,
                Title = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.ProductionFollowUpGraph"),
                AxisXTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.ProductionFollowUpXAxisLegend"), 
                AxisYTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.ProductionFollowUpYAxisLegend"),
                AxisYTitle2 = ApplicationResources.Instance.GetString(secondCriterion.ShortName),
                Serie1ShowInLegend = true,
                Serie1LegendText = ApplicationResources.Instance.GetString(firstCriterion.ShortName),
                Serie1Type = CockpitChartType.Column,
                Serie2ShowInLegend = true, 
                Serie2LegendText = ApplicationResources.Instance.GetString(secondCriterion.ShortName), 
                Serie2Type = CockpitChartType.Line, 
                Serie2AxisYType = 1
            };
            result.Value.Add(productionFollowUpChart);

            // Calcul des graphes
            ActivityFollowUpPeriodDuration activityFollowUpPeriodDuration;
            Int32 monthNumber;
            // The cockpit period sets the grid length and the granularity of the points: Year
            // gives 24 with monthly points, Semiannual 12 monthly, Quarter 6 monthly, Monthly 12
            // weekly, Weekly 4 weekly, and any other period 7 daily.
            switch (period)
            {
                case CockpitPeriod.Year:
                    monthNumber = 24;
                    activityFollowUpPeriodDuration = ActivityFollowUpPeriodDuration.Month;
                    break;
                case CockpitPeriod.Semiannual:
                    monthNumber = 12;
                    activityFollowUpPeriodDuration = ActivityFollowUpPeriodDuration.Month;
                    break;
                case CockpitPeriod.Quarter:
                    monthNumber = 6;
                    activityFollowUpPeriodDuration = ActivityFollowUpPeriodDuration.Month;
                    break;
                case CockpitPeriod.Monthly:
                    monthNumber = 12;
                    activityFollowUpPeriodDuration = ActivityFollowUpPeriodDuration.Week;
                    break;
                case CockpitPeriod.Weekly:
                    monthNumber = 4;
                    activityFollowUpPeriodDuration = ActivityFollowUpPeriodDuration.Week;
                    break;
                // Every period not listed above, including daily periods if the enum has them,
                // falls back to 7 with daily points.
                default:
                    monthNumber = 7;
                    activityFollowUpPeriodDuration = ActivityFollowUpPeriodDuration.Day;
                    break;
            }
            // The grid is built only to read the Average of its row for
            // IntervalleSevragePositionnementAvecAbortement, which becomes the average line of the
            // covering chart. The row must exist, because its Average is read directly from the
            // FirstOrDefault result.
            Decimal? totalAverageCoveringFarrowingInterval =
                ActivityFollowUpRule.CreateActivityFollowUpGrid(monthNumber,
                    activityFollowUpCriteria, totalAverageCriterion, preferenceInputProductionUnit, false)
                    .FirstOrDefault(item => item.CriterionId == Result.IntervalleSevragePositionnementAvecAbortement).Average;
            List<ActivityFollowUpGraph> coveringGraph = new List<ActivityFollowUpGraph>();
            List<ActivityFollowUpGraph> birthGraph = new List<ActivityFollowUpGraph>();
            List<ActivityFollowUpGraph> birthSecondaryGraph = new List<ActivityFollowUpGraph>();
            List<ActivityFollowUpGraph> lossGraph = new List<ActivityFollowUpGraph>();
            List<ActivityFollowUpGraph> productionGraph = new List<ActivityFollowUpGraph>();
            List<ActivityFollowUpGraph> productionSecondaryGraph = new List<ActivityFollowUpGraph>();
            // The rule receives the criteria, the average and six empty graph lists; the chart
            // series below are then built from those lists.
            ActivityFollowUpRule.ComputeGraphInformations(activityFollowUpCriteria, totalAverageCoveringFarrowingInterval,
                activityFollowUpPeriodDuration, ServiceContext.Current.InstalledLicence.Country, coveringGraph,
                birthGraph, birthSecondaryGraph, lossGraph, productionGraph, productionSecondaryGraph);

            // Graphe des positionnements
            coveringFollowUpChart.Serie1 = ToChartValues(coveringGraph, item => item.Serie1);
            // Series are replaced rather than appended, so any points already present on these
            // charts are discarded.
            coveringFollowUpChart.Serie2 = ToChartValues(coveringGraph, item => item.Serie2);
            coveringFollowUpChart.Serie3 = ToChartValues(coveringGraph, item => item.Serie3);

            // Graphe de reproduction
            birthFollowUpChart.AxisYMaximum = (Int32)(birthGraph.Max(item => item.Serie1.GetValueOrDefault() + item.Serie2.GetValueOrDefault()) * 1.5m);
            // The birth axis maximum is the largest stacked total, Serie1 plus Serie2, times 1.5
            // and truncated, which leaves headroom above the stacked areas. For example, 30 + 10
            // gives 60.
            if (!birthSecondaryGraph.IsNullOrEmpty())
            {
                // The secondary maximum is the largest line value plus 1, truncated after the
                // addition. For example, 23.6 gives 24. It is set only when the secondary graph
                // has points; otherwise the axis maximum is left unset.
                birthFollowUpChart.AxisYMaximumSecondary = (Int32)(birthSecondaryGraph.Max(item => item.Serie1.GetValueOrDefault()) + 1);
            }
            // The secondary interval is fixed at 2 whatever the data range.
            birthFollowUpChart.IntervalSecondary = 2;
            birthFollowUpChart.Serie1 = ToChartValues(birthGraph, item => item.Serie1);
            birthFollowUpChart.Serie2 = ToChartValues(birthGraph, item => item.Serie2);
            // The birth chart's third series takes Serie1 of the secondary graph, which is why it
            // is drawn against the secondary axis.
            birthFollowUpChart.Serie3 = ToChartValues(birthSecondaryGraph, item => item.Serie1);

            // Graphe des pertes
            lossFollowUpChart.Serie1 = ToChartValues(lossGraph, item => item.Serie1);
            // The loss chart has no explicit bounds; both columns keep the chart's automatic
            // scale.
            lossFollowUpChart.Serie2 = ToChartValues(lossGraph, item => item.Serie2);

            // Graphe production
            productionFollowUpChart.AxisYMaximum = (Int32)(productionGraph.Max(item => item.Serie1.GetValueOrDefault()) * 1.5m);
            // The production axis maximum is the largest Serie1 value times 1.5, truncated; for
            // example, 120 gives 180. The secondary maximum is set only when secondary points
            // exist, as the largest value plus 1.
            if (!productionSecondaryGraph.IsNullOrEmpty())
            {
                productionFollowUpChart.AxisYMaximumSecondary = (Int32)(productionSecondaryGraph.Max(item => item.Serie1.GetValueOrDefault()) + 1);
            }
            productionFollowUpChart.IntervalSecondary = 2;
            productionFollowUpChart.Serie1 = ToChartValues(productionGraph, item => item.Serie1);
            // The production line comes from Serie1 of the secondary graph and is drawn on the
            // secondary axis.
            productionFollowUpChart.Serie2 = ToChartValues(productionSecondaryGraph, item => item.Serie1);

            return result;
        }

        /// <summary>
        /// Convertit les points d'un graphe de suivi d'activité en valeurs de série.
        /// </summary>
        /// <param name="graphs">Les points du graphe.</param>
        /// <param name="valueSelector">La valeur à afficher.</param>
        /// <returns>Les valeurs de la série.</returns>
        private static List<CockpitChartValue> ToChartValues(List<ActivityFollowUpGraph> graphs, Func<ActivityFollowUpGraph, Object> valueSelector)
        {
            // Each graph point becomes one chart value in the same order. The interval name is the
            // X label, the point Id is the X value, and the selected field is the Y value. A new
            // list is returned on every call, so charts never share a series list.
            return graphs.Select(item => new CockpitChartValue()
            {
                AxisXLabel = item.IntervalName,
                XValue = item.Id,
                YValue = valueSelector(item)
            }).ToList();
        }
        #endregion
    }
}
