/*
 * Builds chart series for body-condition readings in three forms: by parity, over time (by month
 * or by batch), and against buckets of reproductive performance. Each counter method runs once per
 * reading. It finds or creates a BodyConditionGraph in a list the caller owns, matching on the
 * body-condition key and a string Id, and raises its counts. The performance path also files the
 * sow's semi-elaborated criterion in a shared dictionary keyed by kind, criterion and Id. The
 * matching average methods must run only after every reading has been counted, because they divide
 * the totals built up across all the calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public static partial class BodyConditionRule
    {
        /// <summary>
        /// Calcul des compteurs par parité pour le graph.
        /// </summary>
        /// <param name="bodyConditionValue">
        /// valeur d'état à ajouter
        /// </param>
        /// <param name="parities">
        /// Graphiques calculés
        /// </param>
        private static void CalculateGraphParityCounters(
            BodyConditionValue bodyConditionValue,
            List<BodyConditionGraph> parities)
        {
            // Parity entries are matched on the key plus the parity padded to two digits, so
            // parity 1 is looked up as Id "01" and parity 12 as "12".
            BodyConditionGraph bodyCondition = parities.FirstOrDefault(item =>
                item.BodyConditionKey == bodyConditionValue.BodyConditionKey
                && item.Id.Equals(
                    bodyConditionValue.Parity.ToString("00", CultureInfo.InvariantCulture),
                    StringComparison.OrdinalIgnoreCase));

            // No entry yet means this is the first reading for this key and parity.
            if (bodyCondition == null)
            {
                // The new entry starts at zero; Id and XId hold the padded parity, while XIdName
                // holds the plain parity in the current culture ("1") for display.
                bodyCondition = new BodyConditionGraph
                {
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Id = bodyConditionValue.Parity.ToString("00", CultureInfo.InvariantCulture),
                    XId = bodyConditionValue.Parity.ToString("00", CultureInfo.InvariantCulture),
                    XIdName = bodyConditionValue.Parity.ToString(CultureInfo.CurrentCulture),
                    Number = default(decimal),
                    Rate = default(decimal),
                    Average = default(decimal),
                    Total = default(decimal)
                };
                // Adding the entry to the caller's list lets the next readings and
                // CalculateGraphParityAverageAndRates find it again.
                parities.Add(bodyCondition);
            }

            // Number counts readings and Total sums their values; the mean is only taken later, so
            // every reading must pass through here before averages are computed.
            bodyCondition.Number++;
            bodyCondition.Total += bodyConditionValue.Value;

            // Each key also has one summary entry whose Id is AverageIndex, looked up the same way
            // as the parity entries but independent of parity.
            BodyConditionGraph average = parities.FirstOrDefault(item =>
                item.BodyConditionKey == bodyConditionValue.BodyConditionKey
                && item.Id.Equals(BodyConditionRule.AverageIndex, StringComparison.OrdinalIgnoreCase));

            // The summary entry is created the first time any reading of this key arrives.
            if (average == null)
            {
                // Unlike parity entries, the summary entry gets no XIdName.
                average = new BodyConditionGraph
                {
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Id = BodyConditionRule.AverageIndex,
                    XId = BodyConditionRule.AverageIndex,
                    Number = default(decimal),
                    Rate = default(decimal),
                    Average = default(decimal),
                    Total = default(decimal)
                };
                parities.Add(average);
            }

            // The AverageIndex entry counts and totals every reading of the key, so its Average is
            // the mean over all parities, and its Rate works out to 100 once the rates are
            // calculated.
            average.Number++;
            average.Total += bodyConditionValue.Value;
        }

        /// <summary>
        /// Calcul des moyennes et taux par parité pour le graph.
        /// </summary>
        /// <param name="parities">
        /// Graphiques calculés
        /// </param>
        private static void CalculateGraphParityAverageAndRates(
            IEnumerable<BodyConditionGraph> parities)
        {
            // Expects every reading to have been counted already; the AverageIndex entries are in
            // the same sequence and get an Average and Rate like the rest.
            foreach (BodyConditionGraph bodyCondition in parities)
            {
                // The summary entry of the same key supplies the denominator for Rate.
                BodyConditionGraph average = parities.FirstOrDefault(item =>
                    item.BodyConditionKey == bodyCondition.BodyConditionKey
                    && item.Id.Equals(BodyConditionRule.AverageIndex, StringComparison.OrdinalIgnoreCase));

                // The number of decimals for the mean depends only on the body-condition kind.
                int decimalRound = BodyConditionRule.GetAverageDecimalNumber(bodyCondition.BodyConditionKey.BodyConditionKind);

                // An entry whose count is zero, or null, keeps its Average, so there is no
                // division by zero.
                if (bodyCondition.Number > default(decimal))
                {
                    // Mean of the readings, for example readings 3, 3.5 and 4 give Total 10.5 over
                    // Number 3, a mean of 3.5, then rounded up to the kind's decimals.
                    bodyCondition.Average = Lanlavik.Math.Round(
                        Lanlavik.Math.RoundKind.Up,
                        bodyCondition.Total.Value / bodyCondition.Number.Value,
                        decimalRound);
                }

                // Without a summary entry for this key, Rate is left as it was.
                if (average != null)
                {
                    if (average.Number > default(decimal))
                    {
                        // Rate is this entry's share of all readings of its key, in percent to one
                        // decimal: 3 readings at parity 1 out of 4 for the key give 75.0, and the
                        // other parity 25.0.
                        bodyCondition.Rate = Lanlavik.Math.Round(
                            Lanlavik.Math.RoundKind.Up,
                            (bodyCondition.Number.Value / average.Number.Value) * 100,
                            1);
                    }
                }
            }
        }

        /// <summary>
        /// Calcul des compteurs par évolution pour le graph.
        /// </summary>
        /// <param name="bodyConditionValue">
        /// valeur d'état
        /// </param>
        /// <param name="evolutions">
        /// Graphiques calculés
        /// </param>
        /// <param name="isPeriod">
        /// true information en mois, false information par batches
        /// </param>
        /// <param name="batches">
        /// Batches concernés
        /// </param>
        private static void CalculateGraphEvolutionCounters(
            BodyConditionValue bodyConditionValue,
            List<BodyConditionGraph> evolutions,
            bool isPeriod,
            List<Core.Breeding.Batches.Batch> batches)
        {
            // index becomes the entry Id, whose string order CalculateGraphEvolutionAverages later
            // turns into X positions; indexName is the label.
            string index = string.Empty;
            string indexName = string.Empty;
            // Monthly mode takes precedence; the batches list is not consulted when isPeriod is
            // true.
            if (isPeriod)
            {
                // Two-digit year then month, so all readings of one month share an entry and Ids
                // sort in time order within a century.
                index = bodyConditionValue.EventDate.ToString("yyMM", CultureInfo.InvariantCulture);
                // The label uses the current culture's abbreviated month name and two-digit year.
                indexName = bodyConditionValue.EventDate.ToString("MMM yy", CultureInfo.CurrentCulture);
            }
            else if (batches != null)
            {
                // Batch mode: the reading's BatchId selects its batch, compared through
                // GuidHelper.IsEqual.
                Core.Breeding.Batches.Batch batch = batches.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, bodyConditionValue.BatchId));
                if (batch != null)
                {
                    // The Id is the batch's event date as year, month and day, so batches sort by
                    // date; two batches with the same event date share one entry, labelled with
                    // the name of whichever batch created it.
                    index = batch.EventDate.ToString("yyMMdd", CultureInfo.InvariantCulture);
                    indexName = batch.Name;
                }
                else
                {
                    // A reading whose batch is not in the list is left out of the evolution chart.
                    return;
                }
            }
            else
            {
                // With no batches and monthly mode off there is nowhere to place the reading, so
                // it is skipped.
                return;
            }

            // This lookup compares keys through Equals, then the Id ignoring case.
            BodyConditionGraph bodyCondition = evolutions.FirstOrDefault(item =>
                item.BodyConditionKey.Equals(bodyConditionValue.BodyConditionKey)
                && item.Id.Equals(index, StringComparison.OrdinalIgnoreCase));

            if (bodyCondition == null)
            {
                // A new time bucket starts at zero; XId is set to the Id here and replaced by a
                // rank in CalculateGraphEvolutionAverages.
                bodyCondition = new BodyConditionGraph
                {
                    Id = index,
                    XId = index,
                    XIdName = indexName,
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Number = default(decimal),
                    Average = default(decimal),
                    Total = default(decimal),
                    Rate = default(decimal)
                };
                // The entry joins the caller's list so later readings of the same bucket add to
                // it.
                evolutions.Add(bodyCondition);
            }

            // Count and sum only; the mean is computed after all readings are in.
            bodyCondition.Number++;
            bodyCondition.Total += bodyConditionValue.Value;
        }

        /// <summary>
        /// Calcul des moyennes pour le graph des évolutions.
        /// </summary>
        /// <param name="evolutions">
        /// Graphiques calculés
        /// </param>
        private static void CalculateGraphEvolutionAverages(
            IEnumerable<BodyConditionGraph> evolutions)
        {
            // xIdIndex is the running X position and previousIdIndex the last Id met; starting
            // empty means the first entry moves the position to 1.
            int xIdIndex = 0;
            string previousIdIndex = string.Empty;

            // Sorting by Id puts entries of different keys with the same Id side by side, so they
            // share an X position: sorted Ids a, a, b give XIds "001", "001", "002".
            foreach (var bodyCondition in evolutions.OrderBy(item => item.Id))
            {
                // Only a change of Id advances the position, so gaps between months or batches
                // disappear and positions stay consecutive.
                if (!previousIdIndex.Equals(bodyCondition.Id, StringComparison.OrdinalIgnoreCase))
                {
                    xIdIndex++;
                    previousIdIndex = bodyCondition.Id;
                }

                // The three-digit rank overwrites the date-based XId set by the counter method.
                bodyCondition.XId = xIdIndex.ToString("000", CultureInfo.InvariantCulture);

                // Decimals for the mean again come from the kind.
                int decimalRound = BodyConditionRule.GetAverageDecimalNumber(bodyCondition.BodyConditionKey.BodyConditionKind);

                // Entries with a zero or null count keep their Average.
                if (bodyCondition.Number > default(decimal))
                {
                    bodyCondition.Average = Lanlavik.Math.Round(
                        Lanlavik.Math.RoundKind.Up,
                        bodyCondition.Total.Value / bodyCondition.Number.Value,
                        decimalRound);
                }
            }
        }

        /// <summary>
        /// Calcul des compteurs par performance pour le graph.
        /// </summary>
        /// <param name="bodyConditionDetail">état détaillé</param>
        /// <param name="bodyConditionValue">
        /// valeur d'état
        /// </param>
        /// <param name="performanceGraphs">
        /// Graphiques calculés
        /// </param>
        /// <param name="bodyConditionSemiElaboratedCriteria">
        /// critère semi-élaboré
        /// </param>
        private static void CalculateGraphPerformanceCounters(
            BodyConditionDetail bodyConditionDetail,
            BodyConditionValue bodyConditionValue,
            List<BodyConditionGraph> performanceGraphs,
            Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> bodyConditionSemiElaboratedCriteria)
        {
            // Only mating, weaning and farrowing readings feed performance graphs; any other event
            // leaves both the graphs and the dictionary unchanged.
            if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.ConfirmedMating
                || bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Weaning
                || bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Farrowing)
            {
                string index = string.Empty;
                string indexName = string.Empty;
                // The reading is turned into a bucket Id: sow weights in steps of ten, other kinds
                // by whole units, padded to three digits so Ids sort numerically.
                if (bodyConditionValue.BodyConditionKey.BodyConditionKind == BodyConditionKind.SowWeight)
                {
                    // For example a weight of 185 gives 18.5, rounded up to 19, Id "019" and label
                    // "190"; a weight of 180 gives Id "018" and label "180".
                    decimal indexDecimal = Lanlavik.Math.Round(
                        Lanlavik.Math.RoundKind.Up,
                        bodyConditionValue.Value / 10,
                        0);

                    index = indexDecimal.ToString("000", CultureInfo.InvariantCulture);
                    indexName = (indexDecimal * 10).ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    // For other kinds, for example a value of 3.5 rounds up to 4, Id "004" and
                    // label "4".
                    decimal indexDecimal = Lanlavik.Math.Round(
                        Lanlavik.Math.RoundKind.Up,
                        bodyConditionValue.Value,
                        0);

                    index = indexDecimal.ToString("000", CultureInfo.InvariantCulture);
                    indexName = indexDecimal.ToString(CultureInfo.CurrentCulture);
                }

                // A confirmed mating adds one count to the RepartitionTypeFarrowing graph,
                // recording the current parity's criterion.
                if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.ConfirmedMating)
                {
                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.RepartitionTypeFarrowing
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    return;
                }
                else if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Weaning)
                {
                    // A weaning reading counts once in each of six criterion graphs under the same
                    // bucket, and each receives the same current-parity criterion;
                    // CalculateGraphPerformanceAverage later takes a different field from it for
                    // each graph.
                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.LivebornByParity
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.StillBornByParity
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.WeanedByByParity
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.WeanedByWeightAverageValue
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.LossRateOnLiveBorn
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.LossRateOnTotalBorn
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    return;
                }
                else if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Farrowing)
                {
                    // A farrowing reading always adds a BreedingDuration count with the current
                    // parity's criterion.
                    BodyConditionRule.CreateOrUpdateGraphPerf(
                        bodyConditionDetail.ParitySemiElaboratedCriterion,
                        performanceGraphs,
                        new BodyConditionKey
                        {
                            BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                            BodyConditionCriterion = BodyConditionCriterion.BreedingDuration
                        },
                        index,
                        indexName,
                        bodyConditionSemiElaboratedCriteria);

                    // Rebreeding is counted only when a next-parity criterion exists with at least
                    // one qualified covering, and that next-parity criterion is the one recorded.
                    if (bodyConditionDetail.NextParitySemiElaboratedCriterion != null
                        && bodyConditionDetail.NextParitySemiElaboratedCriterion.QualifiedCoveringNumber > 0)
                    {
                        BodyConditionRule.CreateOrUpdateGraphPerf(
                            bodyConditionDetail.NextParitySemiElaboratedCriterion,
                            performanceGraphs,
                            new BodyConditionKey
                            {
                                BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                BodyConditionCriterion = BodyConditionCriterion.RebreedingCoveringNumber
                            },
                            index,
                            indexName,
                            bodyConditionSemiElaboratedCriteria);
                    }

                    // Looks for a reading with this same key at the previous parity; if there is
                    // none, the IntakeWeaningValue and WeaningInterchangeCharge graphs get nothing
                    // from this reading.
                    BodyConditionValue currentWean = bodyConditionDetail.Values.FirstOrDefault(item =>
                        item.BodyConditionKey == bodyConditionValue.BodyConditionKey
                        && item.Parity == bodyConditionValue.Parity - 1);

                    if (currentWean != null)
                    {
                        string indexWeanDetail = string.Empty;
                        string indexWeanNameDetail = string.Empty;

                        // The previous-parity value is bucketed the same way as the current one,
                        // so IntakeWeaningValue is charted by that earlier value rather than by
                        // this reading.
                        if (bodyConditionValue.BodyConditionKey.BodyConditionKind == BodyConditionKind.SowWeight)
                        {
                            decimal indexDecimal = Lanlavik.Math.Round(
                                Lanlavik.Math.RoundKind.Up,
                                currentWean.Value / 10,
                                0);

                            indexWeanDetail = indexDecimal.ToString("000", CultureInfo.InvariantCulture);
                            indexWeanNameDetail = (indexDecimal * 10).ToString(CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            decimal indexDecimal = Lanlavik.Math.Round(
                                Lanlavik.Math.RoundKind.Up,
                                currentWean.Value,
                                0);

                            indexWeanDetail = indexDecimal.ToString("000", CultureInfo.InvariantCulture);
                            indexWeanNameDetail = indexDecimal.ToString(CultureInfo.CurrentCulture);
                        }

                        // The current parity's criterion is recorded under the bucket of the
                        // previous-parity value.
                        BodyConditionRule.CreateOrUpdateGraphPerf(
                            bodyConditionDetail.ParitySemiElaboratedCriterion,
                            performanceGraphs,
                            new BodyConditionKey
                            {
                                BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                BodyConditionCriterion = BodyConditionCriterion.IntakeWeaningValue
                            },
                            indexWeanDetail,
                            indexWeanNameDetail,
                            bodyConditionSemiElaboratedCriteria);

                        // The key built here sets only the kind and the Weaning event, and the
                        // reading must also belong to the previous parity.
                        BodyConditionValue farrowingDuringCurrentLactation = bodyConditionDetail.Values.FirstOrDefault(item =>
                            item.BodyConditionKey == new BodyConditionKey
                            {
                                BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                BodyConditionEvent = BodyConditionEvent.Weaning
                            }
                            && item.Parity == bodyConditionValue.Parity - 1);

                        if (farrowingDuringCurrentLactation != null)
                        {
                            // diffGain is that weaning value minus the previous-parity value found
                            // above; it is negative when the weaning value is the lower one.
                            decimal diffGain = (farrowingDuringCurrentLactation.Value - currentWean.Value);

                            if (bodyConditionValue.BodyConditionKey.BodyConditionKind == BodyConditionKind.SowWeight)
                            {
                                // Weight differences are bucketed in steps of ten, like the
                                // readings above.
                                decimal indexDecimal = Lanlavik.Math.Round(
                                    Lanlavik.Math.RoundKind.Up,
                                    diffGain / 10,
                                    0);

                                // Adding 500 keeps negative differences as three-digit Ids that
                                // still sort in order: a weight difference of -30 gives bucket -3,
                                // Id "497" and label "-30"; +20 gives Id "502" and label "20".
                                indexWeanDetail = (indexDecimal + 500).ToString("000", CultureInfo.InvariantCulture);
                                indexWeanNameDetail = (indexDecimal * 10).ToString(CultureInfo.CurrentCulture);
                            }
                            else
                            {
                                decimal indexDecimal = Lanlavik.Math.Round(
                                    Lanlavik.Math.RoundKind.Up,
                                    diffGain,
                                    0);

                                // Same offset for other kinds: a difference of -2 gives Id "498"
                                // and label "-2".
                                indexWeanDetail = (indexDecimal + 500).ToString("000", CultureInfo.InvariantCulture);
                                indexWeanNameDetail = indexDecimal.ToString(CultureInfo.CurrentCulture);
                            }

                            // The current parity's criterion is recorded under the bucket of the
                            // difference.
                            BodyConditionRule.CreateOrUpdateGraphPerf(
                                bodyConditionDetail.ParitySemiElaboratedCriterion,
                                performanceGraphs,
                                new BodyConditionKey
                                {
                                    BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                    BodyConditionCriterion = BodyConditionCriterion.WeaningInterchangeCharge
                                },
                                indexWeanDetail,
                                indexWeanNameDetail,
                                bodyConditionSemiElaboratedCriteria);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calcul des moyennes pour le graph des évolutions de performances.
        /// </summary>
        /// <param name="performanceGraphs">
        /// Graphiques de performances calculés
        /// </param>
        /// <param name="graphPerformanceSemiElaboratedCriteria">
        /// critère semi-élaboré par performance
        /// </param>
        private static void CalculateGraphPerformanceAverage(
            List<BodyConditionGraph> performanceGraphs,
            Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> graphPerformanceSemiElaboratedCriteria)
        {
            // Expects all performance counters to have run. BodyConditionCriterion.Value throws
            // InvalidOperationException for a graph with no criterion, so this list should only
            // hold graphs built by CreateOrUpdateGraphPerf.
            foreach (BodyConditionGraph bodyCondition in performanceGraphs)
            {
                // The key is rebuilt from kind, criterion and Id in the same way
                // CreateOrUpdateGraphPerf built it, which is how each graph finds the criteria
                // recorded for it.
                string key = BodyConditionRule.GetBodyConditionCriterionKey(
                    bodyCondition.BodyConditionKey.BodyConditionKind,
                    bodyCondition.BodyConditionKey.BodyConditionCriterion.Value,
                    bodyCondition.Id);

                // A graph with no recorded criteria keeps its Average.
                if (graphPerformanceSemiElaboratedCriteria.ContainsKey(key))
                {
                    // Combines every criterion recorded for this bucket into one averaged career
                    // criterion.
                    SowCareerResultCriterion criterions = Lanlavik.Porc.Core.Breeding.Results.SowCareerCriterionRule.CalculationAverageCareerCriterion(
                        graphPerformanceSemiElaboratedCriteria[key]);

                    // Each case copies one field of the averaged criteria into Average; a
                    // criterion with no case here leaves Average unchanged.
                    switch (bodyCondition.BodyConditionKey.BodyConditionCriterion.Value)
                    {
                        case BodyConditionCriterion.LivebornByParity:
                            bodyCondition.Average = criterions.LivebornByParity;
                            break;
                        case BodyConditionCriterion.StillBornByParity:
                            bodyCondition.Average = criterions.StillBornByParity;
                            break;
                        case BodyConditionCriterion.WeanedByByParity:
                            bodyCondition.Average = criterions.WeanedByByParity;
                            break;
                        case BodyConditionCriterion.WeanedByWeightAverageValue:
                            bodyCondition.Average = criterions.WeanedByWeightAverageValue;
                            break;
                        case BodyConditionCriterion.LossRateOnTotalBorn:
                            bodyCondition.Average = criterions.LossRateOnTotalBorn;
                            break;
                        case BodyConditionCriterion.LossRateOnLiveBorn:
                            bodyCondition.Average = criterions.LossRateOnLiveBorn;
                            break;
                        case BodyConditionCriterion.BreedingDuration:
                            bodyCondition.Average = criterions.WeanedByByParity;
                            break;
                        case BodyConditionCriterion.RebreedingCoveringNumber:
                            bodyCondition.Average = criterions.FertilityRate;
                            break;
                        case BodyConditionCriterion.IntakeWeaningValue:
                            bodyCondition.Average = criterions.WeanedByByParity;
                            break;
                        case BodyConditionCriterion.WeaningInterchangeCharge:
                            bodyCondition.Average = criterions.WeanedByByParity;
                            break;
                        case BodyConditionCriterion.RepartitionTypeFarrowing:
                            bodyCondition.Average = criterions.FertilityRate;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Création ou alimentation d'un graph de performance.
        /// </summary>
        /// <param name="semiElaboratedCriteria">
        /// Critère semi élaboré source
        /// </param>
        /// <param name="performanceGraphs">
        /// Graphiques calculés
        /// </param>
        /// <param name="bodyConditionKey">
        /// clé d'état source
        /// </param>
        /// <param name="index">
        /// Id court non sémantiquement signifiant
        /// </param>
        /// <param name="indexName">
        /// Déscription du graph
        /// </param>
        /// <param name="bodyConditionSemiElaboratedCriteria">
        /// critère semi-élaboré par performance
        /// </param>
        private static void CreateOrUpdateGraphPerf(
            SowCareerResultSemiElaboratedCriterion semiElaboratedCriteria,
            List<BodyConditionGraph> performanceGraphs,
            BodyConditionKey bodyConditionKey,
            string index,
            string indexName,
            Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> bodyConditionSemiElaboratedCriteria)
        {
            // The dictionary key combines kind, criterion and bucket Id, so the same bucket under
            // different criteria keeps separate lists of criteria.
            string key = BodyConditionRule.GetBodyConditionCriterionKey(
                    bodyConditionKey.BodyConditionKind,
                    bodyConditionKey.BodyConditionCriterion.Value,
                    index);

            // Ajoute single Keys
            BodyConditionGraph bodyCondition = performanceGraphs.FirstOrDefault(item =>
                item.BodyConditionKey == bodyConditionKey
                && item.Id.Equals(index, StringComparison.OrdinalIgnoreCase));

            // A first count for this criterion and bucket starts a graph at zero, with Id and XId
            // set to the bucket and XIdName to its label.
            if (bodyCondition == null)
            {
                bodyCondition = new BodyConditionGraph
                {
                    BodyConditionKey = bodyConditionKey,
                    Id = index,
                    XId = index,
                    XIdName = indexName,
                    Number = default(decimal),
                    Rate = default(decimal),
                    Average = default(decimal),
                    Total = default(decimal)
                };

                // Added to the caller's list so later calls with the same key and bucket find it
                // again.
                performanceGraphs.Add(bodyCondition);
            }

            // Only Number grows here; Total stays at zero because the performance Average comes
            // from the recorded criteria, not from summed readings.
            bodyCondition.Number++;

            // The list for a key is created the first time that key is used.
            if (!bodyConditionSemiElaboratedCriteria.ContainsKey(key))
            {
                bodyConditionSemiElaboratedCriteria.Add(key, new List<SowCareerResultSemiElaboratedCriterion>());
            }

            // One criterion is appended per call, so a key's list holds as many entries as there
            // were calls for it, including repeats of the same criterion.
            bodyConditionSemiElaboratedCriteria[key].Add(semiElaboratedCriteria);
        }
    }
}
