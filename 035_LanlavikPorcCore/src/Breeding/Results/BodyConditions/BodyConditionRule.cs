/*
 * Validates the body-condition result filter and builds a body-condition analysis from sow career
 * events. CalculationBodyConditionAnalysisCriteriaCounters walks each breeder's career and keeps
 * farrowing, conception, sale and deletion events. Through BodyConditionValuesUpdate it turns the
 * remark values recorded on those events into one BodyConditionValue per parity, measure kind and
 * body-condition event, each flagged as included or not by the filter.
 * CalculateBodyConditionAnalysis takes these values grouped into details and passes each included
 * value of the right parity to a series of counter methods. Averaging and rate passes then run
 * over the finished counts, and distribution rates are divided by a per-key '99' total bucket.
 * CheckFilter validates the same filter that these calculations read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public static partial class BodyConditionRule
    {
        #region Constants

        /// <summary>
        /// number de class
        /// </summary>
        private const int MaxClassNumber = 9;

        /// <summary>
        /// Clé du group de moyenne
        /// </summary>
        private const string AverageIndex = "99";

        #endregion Constants

        #region Filter

        /// <summary>
        /// Permet de vérifier les données du filtre
        /// </summary>
        /// <param name="filter">Le filtre</param>
        /// <returns>À TERME : Les erreurs</returns>
        public static BusinessResult CheckFilter(BodyConditionFilter filter)
        {
            #region Declarations
            // Errors accumulate in one result, so the caller receives every problem in the filter
            // at once instead of only the first.
            BusinessResult businessResult = new BusinessResult();

            #endregion // Declarations

            #region Controls

            // At least one production unit id is required whatever the selection mode.
            if (EnumerableHelper.IsEmpty<Guid>(filter.ProductionUnitIds))
            {
                businessResult.AddError(() => filter.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitIdNeeded, "Core.Common.Errors.ProductionUnitIdNeeded");
            }

            // Exactly one of period, batch or group must be selected. Selecting none, two or three
            // raises the same error, which is attached to the period flag.
            if (((filter.IsPeriodSelected ? 1 : 0) + (filter.IsBatchSelected ? 1 : 0) + (filter.IsGroupSelected ? 1 : 0)) != 1)
            {
                businessResult.AddError(() => filter.IsPeriodSelected, BusinessErrorKindsCore.ReturnAnalysis.RadioButtonMandatory, "Core.Breeding.Results.FertilityAnalyses.FilterSowFertilityAnalysisControl.RadioButtonMandatory");
            }

            // The branches below form one else-if chain. When several modes are set, only the
            // first selected one (period, then batch, then group) gets its own checks.
            if (filter.IsPeriodSelected)
            {
                // A date that is null or equal to default(DateTime) counts as missing. The period
                // error fires only when both ends are missing, so an open-ended period with a
                // single date passes.
                if ((!filter.FirstDate.HasValue || filter.FirstDate.Value == default(DateTime)) && (!filter.LastDate.HasValue || filter.LastDate.Value == default(DateTime)))
                {
                    businessResult.AddError(() => filter.FirstDate, BusinessErrorKindsCore.ReturnAnalysis.PeriodMandatory, "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.PeriodMandatory");
                }
                else if (filter.FirstDate.HasValue &&
                    filter.FirstDate.Value != default(DateTime) &&
                    filter.LastDate.HasValue &&
                    filter.LastDate.Value != default(DateTime) &&
                    DateHelper.IsGreaterThan(filter.FirstDate, filter.LastDate))
                {
                    // The order check runs only when both dates are real. For example, a first
                    // date later than the last date puts this error on LastDate.
                    businessResult.AddError(() => filter.LastDate, BusinessErrorKindsCore.FilterPeriodDateInvalid, "Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
                }
            }
            else if (filter.IsBatchSelected && EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
            {
                // In batch mode a null or empty batch list is rejected.
                businessResult.AddError(() => filter.BatchIds, BusinessErrorKindsCore.BodyCondition.FilterBatchIdsMandatory, "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.FilterBatchIdsMandatory");
            }
            else if (filter.IsGroupSelected)
            {
                // In group mode a missing group number and a group number of zero are both
                // rejected.
                if (filter.GroupNumber.GetValueOrDefault(0) == 0)
                {
                    businessResult.AddError(() => filter.GroupNumber, BusinessErrorKindsCore.BodyCondition.GroupNumberMandatory, "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.GroupNumberMandatory");
                }

                // Group kind is checked independently of the number, so both group errors can be
                // reported together.
                if (filter.GroupKind == null)
                {
                    businessResult.AddError(() => filter.GroupKind, BusinessErrorKindsCore.BodyCondition.GroupKindMandatory, "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.GroupKindMandatory");
                }
            }

            // Parity checks apply only when an operator other than None is chosen. A null operator
            // means no parity condition at all.
            if (filter.ParityOperator != null &&
                filter.ParityOperator != CompareOperator.None)
            {
                if (filter.Parity == null)
                {
                    // Every operator needs the lower parity value.
                    businessResult.AddError(() => filter.Parity, BusinessErrorKindsCore.BodyCondition.ParityMandatory, "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ParityMandatory");
                }
                else if (filter.ParityOperator.Value == CompareOperator.Between &&
                         filter.ParityMax == null)
                {
                    // Between also needs an upper bound. This error reuses the ParityMandatory
                    // kind but is attached to ParityMax.
                    businessResult.AddError(() => filter.ParityMax, BusinessErrorKindsCore.BodyCondition.ParityMandatory, "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ParityMandatory");
                }
                else if (filter.ParityOperator.Value == CompareOperator.Between &&
                         filter.ParityMax < filter.Parity)
                {
                    // An upper bound below the lower one is invalid, while equal bounds pass; for
                    // example, between 3 and 3 is accepted.
                    businessResult.AddError(() => filter.ParityMax, BusinessErrorKindsCore.BodyCondition.ParityMaxInvalid, "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ParityMaxInvalid");
                }
            }

            #endregion // Controls

            #region Result

            // An empty result means the filter passed every check.
            return businessResult;

            #endregion // Result
        }
        #endregion // Filter

        #region Analysis

        /// <summary>
        /// Compte des conditions corporelles par critères pour l'analyse de reproduction
        /// </summary>
        /// <param name="filter">Le filtre</param>
        /// <param name="careers">Les carrières à analyser</param>
        /// <param name="remarkValues">Les valeurs des remarques avant l'application des conditions sur les événements</param>
        /// <returns>Les conditions corporelles</returns>
        public static Dictionary<Guid, List<BodyConditionValue>> CalculationBodyConditionAnalysisCriteriaCounters(
            BodyConditionFilter filter,
            Dictionary<Guid, List<SowCareerResultBreedingEvent>> careers,
            Dictionary<BodyConditionValueKey, decimal> remarkValues)
        {
            #region Declarations

            // Only filter is guarded. When careers is null or empty, an empty dictionary is
            // returned.
            Requires.NotNull(filter, "filter");

            Dictionary<Guid, List<BodyConditionValue>> bodyConditionValues = new Dictionary<Guid, List<BodyConditionValue>>();

            #endregion // Declarations

            #region Process

            if (careers.IsNotNullOrEmpty())
            {
                // Every breeder key gets an entry, even when none of its events yields a value, so
                // the result keys match the input keys.
                foreach (Guid breederId in careers.Keys)
                {
                    // CPORC-695 : Suppression de la contrainte sur les événements dans la période du filtre avant le calcul des valeurs des conditions corporelles pour que Porc à avoir un résultat identique au Hors-porc
                    bodyConditionValues.Add(breederId, new List<BodyConditionValue>());
                    // Events are handled in career list order. Because BodyConditionValuesUpdate
                    // overwrites the entry for an existing parity, kind and event, the last
                    // qualifying event of a parity wins.
                    foreach (SowCareerResultBreedingEvent breedingEvent in careers[breederId])
                    {
                        // These five kinds are the ones GetBodyConditionEvent maps to a
                        // body-condition event; all other kinds are ignored.
                        if (breedingEvent.Kind == BreedingEventKind.StartAnimalFarrowing ||
                            breedingEvent.Kind == BreedingEventKind.StartSowFarrowing ||
                            breedingEvent.Kind == BreedingEventKind.Conception ||
                            breedingEvent.Kind == BreedingEventKind.Sale ||
                            breedingEvent.Kind == BreedingEventKind.Deletion)
                        {
                            // An event outside the production unit is kept only when its batch is
                            // one of the filtered batches; with no batch list it is skipped.
                            if (!breedingEvent.EventInUP)
                            {
                                // An outside event without a batch id has nothing to match against
                                // the batch filter.
                                if (breedingEvent.BatchId.IsNullOrEmpty())
                                {
                                    continue;
                                }

                                if (filter.BatchIds == null || !filter.BatchIds.Contains(breedingEvent.BatchId.Value))
                                {
                                    continue;
                                }
                            }
                            // Events are not dropped for falling outside the filter period.
                            // Inclusion is decided per value through IsInclude, so every event
                            // still refreshes its entry.
                            BodyConditionValuesUpdate(filter, breedingEvent, remarkValues, bodyConditionValues[breederId]);
                        }
                    }
                }
            }
            #endregion // Process

            #region Result

            // Each list holds at most one value per parity, kind and body-condition event
            // combination.
            return bodyConditionValues;

            #endregion // Result
        }

        #region Body Condition

        /// <summary>
        /// Calcul les compteurs de condition corporelles
        /// </summary>
        /// <param name="filter">Le filtre pour le résultat</param>
        /// <param name="breedingEvent">L'évenement</param>
        /// <param name="remarkValues">Les valeurs des remarques</param>
        /// <param name="bodyConditionValues">Les valeurs des condition corporelles (en sortie)</param>
        /// <returns><c>true</c> si on a des valeurs de park sur un évenement</returns>
        private static bool BodyConditionValuesUpdate(
            BodyConditionFilter filter,
            SowCareerResultBreedingEvent breedingEvent,
            Dictionary<BodyConditionValueKey, decimal> remarkValues,
            List<BodyConditionValue> bodyConditionValues)
        {
            #region Declarations

            // Stays false unless at least one of the four kinds, or an expected farrowing date on
            // a conception, has a remark value.
            bool hasValue = false;

            #endregion // Declarations

            #region Process

            // Each event is probed for all four measure kinds. A kind with no remark value for
            // this event leaves the list unchanged.
            foreach (BodyConditionKind bodyConditionKind in new List<BodyConditionKind> { BodyConditionKind.BCS, BodyConditionKind.BCV, BodyConditionKind.Weight, BodyConditionKind.Height })
            {
                // Maps the breeding event kind to the body-condition event used both in the remark
                // key and in the list lookup.
                BodyConditionEvent bodyConditionEvent = GetBodyConditionEvent(breedingEvent.Kind);

                // The remark key ties the value to this breeder, this exact event, the kind and
                // the mapped event. BreederId comes from the event itself, not from the careers
                // dictionary key.
                BodyConditionValueKey key = new BodyConditionValueKey
                {
                    BreederId = breedingEvent.BreederId,
                    BreedingEventId = breedingEvent.Id,
                    BodyConditionKind = bodyConditionKind,
                    BodyConditionEvent = bodyConditionEvent
                };

                if (remarkValues.ContainsKey(key))
                {
                    // The list is matched on parity, kind and event, not on event id. Two events
                    // of the same kind within one parity therefore share a single entry.
                    BodyConditionValue bodyConditionValue = bodyConditionValues.FirstOrDefault(item =>
                        item.Parity == breedingEvent.Parity &&
                        item.BodyConditionKey.BodyConditionKind == bodyConditionKind &&
                        item.BodyConditionKey.BodyConditionEvent == bodyConditionEvent);

                    // This is the first value for this combination, so the entry is created from
                    // the event.
                    if (bodyConditionValue == null)
                    {
                        bodyConditionValue = new BodyConditionValue
                        {
                            BatchId = breedingEvent.BatchId,
                            BodyConditionKey = new BodyConditionKey
                            {
                                BodyConditionKind = bodyConditionKind,
                                BodyConditionEvent = bodyConditionEvent
                            },
                            EventDate = breedingEvent.EventDate,
                            Parity = breedingEvent.Parity,
                            Value = remarkValues[key]
                        };
                        bodyConditionValues.Add(bodyConditionValue);
                    }
                    else
                    {

                        // A later event of the same parity, kind and event replaces date, batch
                        // and value, and earlier data is not kept. For example, a second
                        // conception in parity 2 overwrites the first one's values.
                        bodyConditionValue.EventDate = breedingEvent.EventDate;
                        bodyConditionValue.BatchId = breedingEvent.BatchId;
                        bodyConditionValue.Value = remarkValues[key];
                    }

                    // IsInclude is recomputed after every create or update, so it always reflects
                    // the event that last wrote the entry.
                    if (filter.IsPeriodSelected)
                    {
                        // A missing first date becomes DateTime.MinValue and a missing last date
                        // becomes DateTime.MaxValue, which leaves the period open on that side.
                        bodyConditionValue.IsInclude = DateHelper.IsBetween(bodyConditionValue.EventDate, filter.FirstDate.GetValueOrDefault(DateTime.MinValue), filter.LastDate.GetValueOrDefault(DateTime.MaxValue));
                    }
                    else
                    {
                        // Outside period mode, a value is included when no batch list is given, or
                        // when its batch is one of the filtered batches. Once a batch list exists,
                        // a value without a batch is excluded.
                        bodyConditionValue.IsInclude = filter.BatchIds.IsNullOrEmpty() ||
                                                       (!bodyConditionValue.BatchId.IsNullOrEmpty() &&
                                                        filter.BatchIds.Contains(bodyConditionValue.BatchId.Value));
                    }
                    hasValue = true;
                }

                // A conception can also carry an expected farrowing date remark. It is stored as a
                // separate entry under the same kind with ExpectedFarrowingDate as its event, but
                // it is still dated by the conception.
                if (breedingEvent.Kind == BreedingEventKind.Conception)
                {
                    bodyConditionEvent = BodyConditionEvent.ExpectedFarrowingDate;

                    // Uses the same breeder and event id as the conception; only the
                    // body-condition event differs.
                    key = new BodyConditionValueKey
                    {
                        BreederId = breedingEvent.BreederId,
                        BreedingEventId = breedingEvent.Id,
                        BodyConditionKind = bodyConditionKind,
                        BodyConditionEvent = bodyConditionEvent
                    };

                    if (remarkValues.ContainsKey(key))
                    {
                        BodyConditionValue bodyConditionValue = bodyConditionValues.FirstOrDefault(item =>
                            item.Parity == breedingEvent.Parity &&
                            item.BodyConditionKey.BodyConditionKind == bodyConditionKind &&
                            item.BodyConditionKey.BodyConditionEvent == bodyConditionEvent);

                        if (bodyConditionValue == null)
                        {
                            bodyConditionValue = new BodyConditionValue
                            {
                                BatchId = breedingEvent.BatchId,
                                BodyConditionKey = new BodyConditionKey
                                {
                                    BodyConditionKind = bodyConditionKind,
                                    BodyConditionEvent = bodyConditionEvent
                                },
                                EventDate = breedingEvent.EventDate,
                                IsInclude = true,
                                Parity = breedingEvent.Parity,
                                Value = remarkValues[key]
                            };
                            bodyConditionValues.Add(bodyConditionValue);
                        }
                        else
                        {

                            // The same overwrite rule applies as above: the last conception of a
                            // parity supplies the expected farrowing date value.
                            bodyConditionValue.EventDate = breedingEvent.EventDate;
                            bodyConditionValue.BatchId = breedingEvent.BatchId;
                            bodyConditionValue.Value = remarkValues[key];
                        }

                        // Inclusion for the expected farrowing date entry uses the conception's
                        // date and batch.
                        if (filter.IsPeriodSelected)
                        {
                            bodyConditionValue.IsInclude = DateHelper.IsBetween(bodyConditionValue.EventDate, filter.FirstDate.GetValueOrDefault(DateTime.MinValue), filter.LastDate.GetValueOrDefault(DateTime.MaxValue));
                        }
                        else
                        {
                            bodyConditionValue.IsInclude = filter.BatchIds.IsNullOrEmpty() ||
                                                           (!bodyConditionValue.BatchId.IsNullOrEmpty() &&
                                                            filter.BatchIds.Contains(bodyConditionValue.BatchId.Value));
                        }
                        hasValue = true;
                    }
                }
            }
            #endregion // Process

            #region Result

            // True when at least one entry was created or updated for this event.
            return hasValue;

            #endregion // Result
        }

        /// <summary>
        /// Obtient la valeur de conditionEvent à partir de BreedingEventKind
        /// </summary>
        /// <param name="eventKind">Le type d'événement</param>
        /// <returns>BodyConditionEvent par rapport à eventKind</returns>
        private static BodyConditionEvent GetBodyConditionEvent(Lanlavik.Porc.Core.Breeding.BreedingEventKind eventKind)
        {
            // Kinds outside the five handled cases fall back to StartAnimalFarrowing. The caller
            // in this file passes only those five.
            BodyConditionEvent bodyConditionEvent = BodyConditionEvent.StartAnimalFarrowing;
            switch (eventKind)
            {
                case Lanlavik.Porc.Core.Breeding.BreedingEventKind.StartAnimalFarrowing:
                    bodyConditionEvent = BodyConditionEvent.StartAnimalFarrowing;
                    break;
                case Lanlavik.Porc.Core.Breeding.BreedingEventKind.StartSowFarrowing:
                    bodyConditionEvent = BodyConditionEvent.StartSowFarrowing;
                    break;
                case Lanlavik.Porc.Core.Breeding.BreedingEventKind.Conception:
                    bodyConditionEvent = BodyConditionEvent.Conception;
                    break;
                case Lanlavik.Porc.Core.Breeding.BreedingEventKind.Sale:
                    bodyConditionEvent = BodyConditionEvent.Sale;
                    break;
                case Lanlavik.Porc.Core.Breeding.BreedingEventKind.Deletion:
                    bodyConditionEvent = BodyConditionEvent.Deletion;
                    break;
            }
            return bodyConditionEvent;
        }

        #endregion // Body Condition

        #region Create Body Condition Analysis

        /// <summary>
        /// Calculer les compteurs de condition corporelles
        /// </summary>
        /// <param name="details">Le detail de criteres de condition corporelles</param>
        /// <param name="classes">Les préférences pour les classes (filtre de vitesses)</param>
        /// <param name="preferenceRemarks">Les remarques utilisées</param>
        /// <param name="remarks">Les remarques du Core</param>
        /// <param name="filter">Le filtre pour le résultat</param>
        /// <param name="batches">Les bandes</param>
        public static BodyConditionAnalysis CalculateBodyConditionAnalysis(
            Dictionary <BodyConditionDetailKey, BodyConditionDetail> details,
            List<PreferenceBodyConditionClass> classes,
            List<PreferenceBodyConditionRemark> preferenceRemarks,
            List<Remark> remarks,
            BodyConditionFilter filter,
            List<Batch> batches)
        {
            #region Declarations

            // details and filter are required. preferenceRemarks is iterated directly by
            // InitGraphClass, so a null list there would throw.
            Requires.NotNull(details, nameof(details));
            Requires.NotNull(filter, "filter");

            BodyConditionAnalysis bodyConditionAnalysis = new BodyConditionAnalysis();
            // classRates and proportionRates are filled during the counting loop and consumed
            // afterwards by CalculateGridClassAverageAndRates and
            // CalculateGraphPerformanceAverage.
            Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> classRates = new Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>>();
            Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> proportionRates = new Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>>();

            #endregion // Declaration

            #region Process

            // Distribution buckets are built before counting because CalculateGraphClassCounters
            // only increments class buckets that already exist; it adds the '99' total bucket
            // itself.
            bodyConditionAnalysis.DistributionGraphs = InitGraphClass(classes, preferenceRemarks, remarks);

            foreach (var bodyConditionsDetail in details.Values)
            {
                foreach (var bodyConditionValue in bodyConditionsDetail.Values)
                {
                    // Values outside the filter's period or batches were flagged earlier by
                    // BodyConditionValuesUpdate and are dropped here.
                    if (!bodyConditionValue.IsInclude)
                    {
                        continue;
                    }

                    // A detail counts only the values of its own parity.
                    if (bodyConditionValue.Parity != bodyConditionsDetail.BodyConditionDetailKey.Parity)
                    {
                        continue;
                    }

                    // Both evolution counters run before the output check. Sows with an output
                    // date therefore still feed evolution results, while the class, distribution,
                    // parity and performance results drop them when ExcludedToOutput is set.
                    CalculateGridEvolutionCounters(bodyConditionValue, bodyConditionAnalysis.EvolutionSummary, filter.IsPeriodSelected);
                    CalculateGraphEvolutionCounters(bodyConditionValue, bodyConditionAnalysis.EvolutionGraphs, filter.IsPeriodSelected, batches);

                    // ExcludedToOutput has no effect on a detail that has no output date.
                    if (filter.ExcludedToOutput && bodyConditionsDetail.OutputDate.HasValue)
                    {
                        continue;
                    }

                    CalculateGridClassCounters(bodyConditionsDetail, bodyConditionValue, classes, bodyConditionAnalysis.ClassesSummary, classRates);
                    CalculateGraphClassCounters(bodyConditionValue, classes, bodyConditionAnalysis.DistributionGraphs);
                    CalculateGraphParityCounters(bodyConditionValue, bodyConditionAnalysis.ByParityGraphs);
                    CalculateGraphPerformanceCounters(bodyConditionsDetail, bodyConditionValue, bodyConditionAnalysis.PerformanceGraphs, proportionRates);
                }
            }

            // Averages and rates run only after the loop, since they divide by totals that the
            // loop builds up; inside the loop they would see partial totals.
            CalculateGridClassAverageAndRates(bodyConditionAnalysis.ClassesSummary, classRates);
            CalculateGridEvolutionAverage(bodyConditionAnalysis.EvolutionSummary);

            // Each distribution bucket's rate is its count relative to the '99' total of the same
            // key.
            CalculateGraphClassRates(bodyConditionAnalysis.DistributionGraphs);
            CalculateGraphParityAverageAndRates(bodyConditionAnalysis.ByParityGraphs);
            CalculateGraphEvolutionAverages(bodyConditionAnalysis.EvolutionGraphs);
            CalculateGraphPerformanceAverage(bodyConditionAnalysis.PerformanceGraphs, proportionRates);

            // Once the by-parity graphs are final, their XId is renumbered from 1 within each
            // BodyConditionKey, in Id order, as a two-digit string.
            Dictionary<BodyConditionKey, int> bodyConditionGraphIdLastIndex = new Dictionary<BodyConditionKey, int>();

            foreach (BodyConditionGraph bodyConditionGraph in bodyConditionAnalysis.ByParityGraphs.OrderBy(item => item.Id))
            {
                if (!bodyConditionGraphIdLastIndex.ContainsKey(bodyConditionGraph.BodyConditionKey))
                {
                    bodyConditionGraphIdLastIndex.Add(bodyConditionGraph.BodyConditionKey, 0);
                }
                bodyConditionGraphIdLastIndex[bodyConditionGraph.BodyConditionKey]++;
                // For example, three graphs of one key get XIds "01", "02" and "03", while the
                // first graph of another key starts again at "01".
                bodyConditionGraph.XId = bodyConditionGraphIdLastIndex[bodyConditionGraph.BodyConditionKey].ToString("00", System.Globalization.CultureInfo.InvariantCulture);
            }

            #endregion // Process

            return bodyConditionAnalysis;
        }

        /// <summary>
        /// Obtient l'index dans lequel se trouve la valeur
        /// </summary>
        /// <param name="value">valeur à trouver</param>
        /// <param name="bodyConditionClass">La classe où trouver l'index</param>
        /// <returns>L'index de la valeur</returns>
        private static int GetIndexOfClass(decimal value, PreferenceBodyConditionClass bodyConditionClass)
        {
            // Bounds are tested from MaxGroup1 upward, and the first bound the value does not
            // exceed gives the class, so the result ranges from 1 to 10.
            if (value <= bodyConditionClass.MaxGroup1)
            {
                return 1;
            }
            // An unset bound becomes decimal.MaxValue, which every value satisfies, so the first
            // unset bound closes the scale. Example: with MaxGroup1 = 2, MaxGroup2 = 3.5 and the
            // rest unset, 1.5 gives 1, 3 gives 2 and 4 gives 3.
            if (value <= bodyConditionClass.MaxGroup2.GetValueOrDefault(decimal.MaxValue))
            {
                return 2;
            }
            if (value <= bodyConditionClass.MaxGroup3.GetValueOrDefault(decimal.MaxValue))
            {
                return 3;
            }
            if (value <= bodyConditionClass.MaxGroup4.GetValueOrDefault(decimal.MaxValue))
            {
                return 4;
            }
            if (value <= bodyConditionClass.MaxGroup5.GetValueOrDefault(decimal.MaxValue))
            {
                return 5;
            }
            if (value <= bodyConditionClass.MaxGroup6.GetValueOrDefault(decimal.MaxValue))
            {
                return 6;
            }
            if (value <= bodyConditionClass.MaxGroup7.GetValueOrDefault(decimal.MaxValue))
            {
                return 7;
            }
            if (value <= bodyConditionClass.MaxGroup8.GetValueOrDefault(decimal.MaxValue))
            {
                return 8;
            }
            if (value <= bodyConditionClass.MaxGroup9.GetValueOrDefault(decimal.MaxValue))
            {
                return 9;
            }
            // Reached only when MaxGroup9 is set and the value exceeds it.
            return 10;
        }

        #region Init Graph Class

        /// <summary>
        /// Obtient les échelles pour graphe distribution
        /// </summary>
        /// <param name="preferenceClasses">Les valeurs des classes pour le filtre</param>
        /// <param name="preferenceRemarks">Les remarques utilisées</param>
        /// <param name="remarks">Les remarques du Core</param>
        /// <returns>Les échelles pour le graphe distribution</returns>
        private static List<BodyConditionGraph> InitGraphClass(List<PreferenceBodyConditionClass> preferenceClasses,
                                                               List<PreferenceBodyConditionRemark> preferenceRemarks,
                                                               List<Remark> remarks)
        {
            #region Declaration

            List<BodyConditionGraph> graphs = new List<BodyConditionGraph>();

            #endregion // Declaration
            #region Process

            // One set of buckets is built per preference remark, that is, per listed kind and
            // event pair. A remark whose kind has no class preference gets no buckets, and its
            // values then reach only the '99' total.
            foreach (PreferenceBodyConditionRemark preferenceRemark in preferenceRemarks)
            {
                // The decimal count is passed on so that the bucket labels can show the bounds.
                int? decimalNumber = GetValueDecimal(preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, preferenceRemarks, remarks);

                // The first class preference of the same kind is used, so its bounds are shared by
                // every event of that kind.
                PreferenceBodyConditionClass currentClass = preferenceClasses.FirstOrDefault(item => item.BodyConditionKind == preferenceRemark.BodyConditionKind);

                if (currentClass != null)
                {
                    // Buckets 01 and 02 always exist because GetIndexOfClass returns 1 or 2 even
                    // when only MaxGroup1 is set.
                    graphs.Add(CreateGraphClass("01", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    graphs.Add(CreateGraphClass("02", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));

                    // Bucket n+1 is added only when MaxGroup n is set, matching GetIndexOfClass,
                    // which returns n+1 only for a value above a set MaxGroup n. Example: with
                    // MaxGroup1 to MaxGroup3 set, buckets 01 to 04 are created.
                    if (currentClass.MaxGroup2 != null)
                    {
                        graphs.Add(CreateGraphClass("03", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }

                    if (currentClass.MaxGroup3 != null)
                    {
                        graphs.Add(CreateGraphClass("04", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }

                    if (currentClass.MaxGroup4 != null)
                    {
                        graphs.Add(CreateGraphClass("05", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }

                    if (currentClass.MaxGroup5 != null)
                    {
                        graphs.Add(CreateGraphClass("06", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }

                    if (currentClass.MaxGroup6 != null)
                    {
                        graphs.Add(CreateGraphClass("07", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }

                    if (currentClass.MaxGroup7 != null)
                    {
                        graphs.Add(CreateGraphClass("08", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }

                    if (currentClass.MaxGroup8 != null)
                    {
                        graphs.Add(CreateGraphClass("09", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }

                    // With all nine bounds set there are ten class buckets, the last one holding
                    // values above MaxGroup9.
                    if (currentClass.MaxGroup9 != null)
                    {
                        graphs.Add(CreateGraphClass("10", preferenceRemark.BodyConditionKind, preferenceRemark.BodyConditionEvent, currentClass, decimalNumber));
                    }
                }
            }
            #endregion // Process

            #region Result

            // The '99' total bucket is not created here; it is added on the first counted value of
            // a key.
            return graphs;

            #endregion // Result
        }

        /// <summary>
        /// Créer une échelle pour l'index pour le graphe distribution
        /// </summary>
        /// <param name="index">L'index</param>
        /// <param name="bodyConditionKind">Le type de condition corporelle</param>
        /// <param name="bodyConditionEvent">Le type d'évènement de la condition corporelle</param>
        /// <param name="currentClass">La classe sources</param>
        /// <param name="decimalNumber">Le nombre de décimale</param>
        /// <returns>Une échelle pour axe horizontal des le graphe distribution</returns>
        private static BodyConditionGraph CreateGraphClass(string index, BodyConditionKind bodyConditionKind, BodyConditionEvent bodyConditionEvent, PreferenceBodyConditionClass currentClass, int? decimalNumber)
        {
            // Id and XId both start as the class index, and XIdName is the axis label built from
            // the index, the class bounds and the decimal count. Counters start at zero, so a
            // class that receives no values shows a zero count and rate.
            BodyConditionGraph graph = new BodyConditionGraph
            {
                BodyConditionKey = new BodyConditionKey
                {
                    BodyConditionKind = bodyConditionKind,
                    BodyConditionEvent = bodyConditionEvent
                },
                Id = index,
                XId = index,
                XIdName = GetLabelAbscisseClass(index, currentClass, decimalNumber),
                Number = 0,
                Rate = 0,
                Average = 0
            };

            return graph;
        }

        #endregion // Init Graph Class

        #region Calculate Graph Class

        /// <summary>
        /// Permet de calculer les compteurs par class pour une valeur de condition corporelle (mise à jour classSummaries)
        /// </summary>
        /// <param name="bodyConditionValue">La valeur de condition corporelle</param>
        /// <param name="preferenceClasses">Les valeurs des classes pour le filtre</param>
        /// <param name="classSummaries">Le resultat des classes</param>
        private static void CalculateGraphClassCounters(
            BodyConditionValue bodyConditionValue,
            List<PreferenceBodyConditionClass> preferenceClasses,
            List<BodyConditionGraph> classSummaries)
        {
            #region Declarations

            // Without a class preference for the value's kind, the value counts only toward the
            // average bucket.
            PreferenceBodyConditionClass preferenceClass = preferenceClasses.FirstOrDefault(item => item.BodyConditionKind == bodyConditionValue.BodyConditionKey.BodyConditionKind);

            BodyConditionGraph currentClassClassSummary;
            BodyConditionGraph averageClassClassSummary;

            #endregion // Declarations

            #region Process

            // Classe courant
            int classIndex = preferenceClass != null ? GetIndexOfClass(bodyConditionValue.Value, preferenceClass) : 0;
            // The index is formatted as two digits ('01' to '10') to match bucket Ids. With no
            // class preference it becomes '00', which no bucket has, so no class is incremented.
            string classIndexStr = classIndex.ToString("00", System.Globalization.CultureInfo.InvariantCulture);

            // A bucket matches when it has the same BodyConditionKey and its Id equals the index,
            // compared case-insensitively.
            currentClassClassSummary = classSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionValue.BodyConditionKey && item.Id.Equals(classIndexStr, StringComparison.OrdinalIgnoreCase));

            if (currentClassClassSummary != null)
            {
                currentClassClassSummary.Number = currentClassClassSummary.Number + 1;
            }

            // Moyenne
            averageClassClassSummary = classSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionValue.BodyConditionKey && item.Id.Equals(AverageIndex, StringComparison.OrdinalIgnoreCase));

            // The total bucket is created lazily on the first value of a key, so a key with no
            // included values never has one.
            if (averageClassClassSummary == null)
            {
                averageClassClassSummary = new BodyConditionGraph
                {
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Id = AverageIndex,
                    XId = AverageIndex,
                    Number = 0,
                    Rate = 0,
                    Average = 0
                };
                classSummaries.Add(averageClassClassSummary);
            }
            // Every counted value raises the total, whether or not it found a class bucket. The
            // total can therefore exceed the sum of the class buckets.
            averageClassClassSummary.Number = averageClassClassSummary.Number + 1;

            #endregion // Process
        }

        #region Calculate Graph Class Rates

        /// <summary>
        /// Permet de calculer les taux de class pour une condition corporelle (mise à jour conditionSummaries)
        /// </summary>
        /// <param name="conditionSummaries">Les résultats des classes</param>
        private static void CalculateGraphClassRates(IEnumerable<BodyConditionGraph> conditionSummaries)
        {
            #region Process

            // Runs over every bucket, including each '99' bucket itself, whose rate thus becomes
            // 100.
            foreach (var bodyConditionSummary in conditionSummaries)
            {
                // Each bucket looks up the total of its own key. A key without a total bucket
                // keeps a rate of 0.
                var averageClassClassSummary = conditionSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionSummary.BodyConditionKey && item.Id.Equals(AverageIndex, StringComparison.OrdinalIgnoreCase));
                if (averageClassClassSummary != null)
                {
                    // A zero or missing total is skipped, which avoids dividing by zero and leaves
                    // the rate at 0.
                    if (averageClassClassSummary.Number.GetValueOrDefault() > 0)
                    {
                        // The rate is the bucket count as a percentage of its key's total, rounded
                        // with the Near kind to one decimal place.
                        bodyConditionSummary.Rate = Math.Round(Math.RoundKind.Near, bodyConditionSummary.Number.Value / averageClassClassSummary.Number.Value * 100, 1);
                    }
                }
            }

            #endregion // Process
        }

        #endregion // Calculate Graph Class Rates

        #endregion // Calculate Graph Class

        #endregion // Create Body Condition Analysis
        #endregion // Analysis
    }
}
