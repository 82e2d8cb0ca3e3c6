/*
 * Assembles the activity follow-up for one production unit: it settles the last activity date,
 * builds the date intervals for the columns, and loads the period's breeding events over the whole
 * span of those intervals. It then loads limit, target and batch-management preferences, works out
 * a batch interval, and computes the criteria counters through ActivityFollowUpRule. Finally it
 * corrects those counters with piglet mortality from ActivityFollowUpDal. Every step merges its
 * result into one BusinessResult, and each later step runs only while that result is still
 * successful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Common.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    public class ActivityFollowUpService : ServiceBase, IActivityFollowUpService
    {
        #region Load Activity Follow Up

        /// <summary>
        /// Throws ArgumentNullException when filter is null. The returned Filter is the caller's
        /// own object, so LastActivityDate may be set on it. The intervals must include at least
        /// one with a real start date, or the Min and Max over them throw.
        /// </summary>
        public BusinessResult<ActivityFollowUpLoaded> LoadActivityFollowUp(int specificationId,
            FilterActivityFollowUp filter, bool cockpitResults, DateTime today)
        {
            if (filter == null)
                throw new ArgumentNullException("filter");

            BusinessResult<ActivityFollowUpLoaded> br = new BusinessResult<ActivityFollowUpLoaded>
            {
                Value = new ActivityFollowUpLoaded { Filter = filter }
            };

            //Date du jour de la dernière activité saisie
            if (!br.Value.Filter.LastActivityDate.HasValue ||
                DateHelper.IsEqualTo(br.Value.Filter.LastActivityDate, DateTime.MinValue))
            {
                // Last-information data is loaded only when the filter has no usable last activity
                // date, whether it is missing or equals DateTime.MinValue.
                BusinessResult<List<BreedingLastInformation>> brBreedingLastInformation =
                    new BreedingResultService().LoadBreedingLastInformation(specificationId,
                        br.Value.Filter.ProductionUnitId);

                if (brBreedingLastInformation.IsSuccess && brBreedingLastInformation.Value != null && brBreedingLastInformation.Value.Count > 0)
                {
                    br.Value.Filter.LastActivityDate =
                        ActivityFollowUpRule.InitLastActivityDate(
                            brBreedingLastInformation.Value,
                            br.Value.Filter.PeriodDuration,
                            ServiceContext.Current.InstalledLicence.Country, today);
                }
                else
                {
                    // With no last information, or when the load fails, the last activity date
                    // falls back to today.
                    br.Value.Filter.LastActivityDate = today;
                }
            }

            // Intervalles de dates pour les colonnes à envoyer
            var dateTimeIntervals = ActivityFollowUpRule.CreateDateTimeIntervals(br.Value.Filter);

            //Renvoi du SemiElaborated sur la dernère date d'activité pour les N premiers résultats
            var dateTimeInterval = dateTimeIntervals.FirstOrDefault(item =>
                PODateHelper.Between(br.Value.Filter.LastActivityDate.Value, item.StartDate, item.EndDate));
            // The interval that contains the last activity date is cut to end on that date. For
            // example, an interval running from the 1st to the 30th with last activity on the 12th
            // ends on the 12th, and that shorter end then feeds maxDate.
            if (dateTimeInterval != null)
            {
                dateTimeInterval.EndDate = br.Value.Filter.LastActivityDate.Value;
            }

            //Date mini de la première période
            var minDate =
                dateTimeIntervals.Where(item => !DateHelper.IsEqualTo(item.StartDate, DateTime.MinValue))
                    .Select(item => item.StartDate)
                    .Min();

            //Date max sur le dernier intervalle
            var maxDate = dateTimeIntervals.Where(item => !DateHelper.IsEqualTo(item.StartDate, DateTime.MinValue))
                 .Select(item => item.EndDate)
                 .Max();

            //Critere des colonnes calculées (user periode, réel, date du jour)
            FilterPeriodResultColumn criteriaColumn = new FilterPeriodResultColumn
            {
                ColumnNo = 1,
                DateFrom = minDate,
                DateTo = maxDate,
                Kind = PeriodResultKind.MonitoringG3TBreeding,
                SowFilterResult = new SowFilterResult
                {
                    ProductionUnitIds = new List<Guid> { br.Value.Filter.ProductionUnitId },
                    Presence = SowFilterPresence.PresentOrNotAnimalID,
                    ShowProductionUnitSingle = false,
                    ShowProductionUnitExtended = false,
                    ShowRegisterNo = false
                }
            };

            //Chargement des events
            BusinessResult<List<SowCareerResultBreedingEvent>> brBreedingResults =
                PeriodResultDal.LoadG3TPeriodEvents(ServiceContext.Current.DomainId, criteriaColumn, false);

            // The merged result gates every later step; brBreedingResults.Value is used only
            // inside branches that check IsSuccess.
            br.Merge(brBreedingResults);


            // c/a prévision des mises bas intervalle entre mise bas actuelle et prochaine
            if (br.IsSuccess)
            {
                // This stays 0 when a preference or schedule load fails, although the counters are
                // then not computed anyway.
                int batchIntervalInWeek = 0;

                //Préférences de limites
                PreferenceService preferenceService = new PreferenceService();
                // The three preference loads are chained, each running only if the earlier ones
                // succeeded, so the later .Value accesses are reached only when all three have
                // loaded.
                BusinessResult<PreferenceLimit> brPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                br.Merge(brPreferenceLimit);

                //Preference mode de conduite de lot 
                BusinessResult<PreferenceTargetAlert> brPreferenceTargetAlert = null;

                if (br.IsSuccess)
                {
                    //objectifs pour les calculs
                    brPreferenceTargetAlert = preferenceService.LoadPreferenceBreedingTargetAlert(specificationId, filter.ProductionUnitId);
                    br.Merge(brPreferenceTargetAlert);
                }

                //Preference Intervalle entre deux lots (nombre de semaines) 
                BusinessResult<PreferenceBatchesManagement> brPreferenceBatchesManagement = null;

                if (br.IsSuccess)
                {
                    brPreferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, filter.ProductionUnitId);
                    br.Merge(brPreferenceBatchesManagement);
                }

                //Si mode de conduite modulo
                if (br.IsSuccess && brPreferenceBatchesManagement.Value.BatchesManagementMode == BatchesManagementMode.Lengthwise)
                {
                    // In lengthwise mode the batch period is multiplied by 7, so a period of 3
                    // gives 21, and a missing period gives 0.
                    batchIntervalInWeek = brPreferenceTargetAlert.Value.BatchPeriod.GetValueOrDefault(0) * 7; //Pour la ligne de visibilité au milieu du tableau
                }
                else if (br.IsSuccess)
                {
                    byte? regularInterval;

                    //Intervalle entre lot en semaine
                    BusinessResult<BatchSchedule> brBatchSchedule = new BatchService().LoadBatchSchedule(specificationId, filter.ProductionUnitId, BatchPart.Scheduled);

                    br.Merge(brBatchSchedule);
                    // This is null when the schedule load failed or returned no schedule.
                    regularInterval = br.IsSuccess && brBatchSchedule.Value != null ? brBatchSchedule.Value.RegularInterval : null;


                    // A regular interval of 3 gives 21; a null interval gives 0.
                    batchIntervalInWeek = regularInterval.GetValueOrDefault(0) * 7; //Pour la ligne de visibilité au milieu du tableau
                }



                if (br.IsSuccess)
                {
                    // The second-to-last argument is weaned piglets per farrowing target. For
                    // example, a weaned target of 120 and a farrowing target of 10 give 12.0. When
                    // the farrowing target is missing or 0, it is 0, which avoids dividing by
                    // zero.
                    br.Value.ActivityFollowUpSemiElaboratedCriteria =
                        ActivityFollowUpRule.CalculationActivityFollowUpCriteriaCounters(
                            br.Value.Filter.ProductionUnitId,
                            brBreedingResults.Value, dateTimeIntervals, today,
                            minDate,
                            maxDate, cockpitResults,
                            brPreferenceLimit.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                            brPreferenceLimit.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                            brPreferenceTargetAlert.Value.BatchFarrowingNumberTarget.GetValueOrDefault(0),
                            batchIntervalInWeek,
                            brPreferenceTargetAlert.Value.BatchFarrowingNumberTarget.HasValue && brPreferenceTargetAlert.Value.BatchFarrowingNumberTarget.Value > 0
                                ? (decimal)brPreferenceTargetAlert.Value.BatchWeanedPigletsNumberTarget.GetValueOrDefault(0) / brPreferenceTargetAlert.Value.BatchFarrowingNumberTarget.Value
                                : 0,
                            null
                            );
                }
            }

            //Mortalité des porcelets calculées sur les saises données
            if (br.IsSuccess)
            {
                // Only events inside the production unit are passed, and only farrowings or
                // performed weanings of adoptive nature. The DAL keeps just those with deaths.
                // byLocalization is false, so each date gets one total over all localizations,
                // using the same minDate to maxDate range as the event load.
                var brPigletMortality = ActivityFollowUpDal.PigletMortalityEventsSqlMonitoringG3TActivity(
                    ServiceContext.Current.DomainId,
                    minDate, maxDate, brBreedingResults.Value.Where(item =>
                    item.EventInUP &&
                    (item.Kind == BreedingEventKind.Farrowing ||
                    (item.Kind == BreedingEventKind.WeaningPerformed && item.Nature == BreedingEventNature.AdoptiveWeaned))).ToList(), false);

                br.Merge(brPigletMortality);
                // The DAL sets Value to null on failure, so the success check must come first. An
                // empty list leaves the counters unchanged.
                if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(brPigletMortality.Value))
                {
                    ActivityFollowUpRule.UpdateCriteriaCountersWithPigletMortality(minDate, maxDate, br.Value.ActivityFollowUpSemiElaboratedCriteria, brPigletMortality.Value, null);
                }
            }

            // The result is returned even on failure; the Value then holds whatever was filled
            // before the failing step.
            return br;
        }

        #endregion
    }
}
