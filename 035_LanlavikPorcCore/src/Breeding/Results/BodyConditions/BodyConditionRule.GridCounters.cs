/*
 * Builds body condition grids from individual scores. CalculateGridClassCounters places each value
 * in a two-digit class through the preference class for its kind, then counts it in a class row
 * and in an AverageIndex row. For diagnosis, litter and weaning events it also opens performance
 * rows through CreateOrUpdateGridPerf, which files the matching semi-elaborated criterion in a
 * dictionary under a kind+criterion+class string key. CalculateGridClassAverageAndRates then turns
 * counts into rates and totals into averages, and reads performance averages back by rebuilding
 * that same key. CalculateGridEvolutionCounters and CalculateGridEvolutionAverage run the same
 * count-then-average passes per month or per batch. The summary lists and the dictionary are
 * shared state across these calls, so all counter calls for a grid must come before its average
 * call.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public static partial class BodyConditionRule
    {
        /// <summary>
        /// Adds one body condition value to the class grid. Group 1 rows count values per class and
        /// per AverageIndex. Group 2 rows, created by CreateOrUpdateGridPerf, count the
        /// semi-elaborated criteria attached to each class. The event of the value's key decides
        /// which performance criteria are added; a value with any other event gets only its group 1
        /// counts.
        /// </summary>
        private static void CalculateGridClassCounters(BodyConditionDetail bodyConditionDetail,
                                                       BodyConditionValue bodyConditionValue,
                                                       List<PreferenceBodyConditionClass> preferenceClasses,
                                                       List<BodyConditionSummary> classSummaries,
                                                       Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> bodyConditionSemiElaboratedCriteria)
        {
            // classe IC
            var matchingClass = preferenceClasses.FirstOrDefault(item => item.BodyConditionKind == bodyConditionValue.BodyConditionKey.BodyConditionKind);
            // Without a class preference for the value's kind there is no class row to count it
            // in, so the grid leaves it out.
            if (matchingClass == null)
            {
                return;
            }
            // The class number is formatted with at least two digits so row names and dictionary
            // keys stay consistent: class 3 becomes "03" and class 12 stays "12". The previous
            // parity class further down uses the same format, so the two must change together.
            var index = GetIndexOfClass(bodyConditionValue.Value, matchingClass).ToString("00", CultureInfo.InvariantCulture);
            // Rows are found by key and by a case-insensitive name, and the first match wins. One
            // row per key and class is kept only as long as rows are added through this
            // find-or-create pattern.
            var classSummary = classSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionValue.BodyConditionKey
                                                                     && item.Name.Equals(index, System.StringComparison.OrdinalIgnoreCase));

            if (classSummary == null)
            {
                // New class rows start at zero and are tagged group 1. Rate stays 0 until
                // CalculateGridClassAverageAndRates divides by the AverageIndex count.
                classSummary = new BodyConditionSummary
                {
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Group = 1,
                    Name = index,
                    Number = 0,
                    Rate = 0,
                    Average = 0,
                    Total = 0
                };
                // The row goes into the caller's list, which outlives this call and collects the
                // rows for every value passed in.
                classSummaries.Add(classSummary);
            }
            // Only the count grows here. The class row gets no Total; its share is later expressed
            // as a Rate against the AverageIndex row of the same key.
            classSummary.Number += 1;

            // classe IC
            var averageClassSummary = classSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionValue.BodyConditionKey
                                                                            && item.Name.Equals(AverageIndex, System.StringComparison.OrdinalIgnoreCase));

            // Each value that reaches this point also lands in the AverageIndex row for its key,
            // so that row's Number is the denominator for all class rates of the key. Example:
            // classes "02", "03" and "04" with counts 2, 5 and 3 give an AverageIndex Number of
            // 10.
            if (averageClassSummary == null)
            {
                averageClassSummary = new BodyConditionSummary
                {
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Group = 1,
                    Name = AverageIndex,
                    Number = 0,
                    Rate = 0,
                    Average = 0,
                    Total = 0
                };
                classSummaries.Add(averageClassSummary);
            }
            averageClassSummary.Number += 1;
            // Among the group 1 rows of the class grid, only the AverageIndex row has its Total
            // fed, and CalculateGridClassAverageAndRates divides that Total by Number. Scores 3,
            // 3.5 and 4 give Total 10.5 and Average 3.5.
            averageClassSummary.Total += bodyConditionValue.Value;

            // calcul semi elabore
            if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Diagnosis)
            {
                // A diagnosis value files the current parity criterion under the fertility rate
                // criterion twice: once under the value's class and once under AverageIndex. The
                // average row of this performance grid therefore gathers every diagnosis value,
                // whatever its class.
                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.FertilityRate
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.FertilityRate
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);
            }
            else if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Litter)
            {
                // A litter value feeds six performance criteria, all from the current parity
                // criterion. The first six calls file it under the value's class, and the next six
                // file it under AverageIndex. A new criterion must be added in both runs and given
                // a case in the switch of CalculateGridClassAverageAndRates; otherwise its Average
                // keeps its initial 0.
                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.LivebornByParity
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.StillBornByParity
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.WeanedByByParity
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.WeanedByWeightByParity
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.LossRateOnLiveBorn
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.LossRateOnTotalBorn
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                // moyennes
                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.LivebornByParity
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);

                // This is the AverageIndex run of the same six criteria, in the same order as the
                // class run above.
                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.StillBornByParity
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.WeanedByByParity
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.WeanedByWeightByParity
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.LossRateOnLiveBorn
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);

                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.LossRateOnTotalBorn
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);
            }
            else if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Weaning)
            {
                // A weaning value is counted under WeanedByByWeaning.
                // CalculateGridClassAverageAndRates later reads the Average of these rows from the
                // WeanedByByParity field of the averaged criteria.
                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.WeanedByByWeaning
                                       },
                                       index,
                                       bodyConditionSemiElaboratedCriteria);

                // Filing under AverageIndex here lets the weaning average row gather every weaning
                // value, whatever its class.
                CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                       classSummaries,
                                       new BodyConditionKey
                                       {
                                           BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                           BodyConditionCriterion = BodyConditionCriterion.WeanedByByWeaning
                                       },
                                       AverageIndex,
                                       bodyConditionSemiElaboratedCriteria);

                // The farrowing rate is counted only when a next parity criterion exists and has
                // at least one qualified covering. Values failing that test add to neither the
                // class row nor the AverageIndex row.
                if (bodyConditionDetail.NextParitySemiElaboratedCriterion != null && bodyConditionDetail.NextParitySemiElaboratedCriterion.QualifiedCoveringNumber > 0)
                {
                    // This call and the next pass NextParitySemiElaboratedCriterion; every other
                    // call in this method passes ParitySemiElaboratedCriterion.
                    CreateOrUpdateGridPerf(bodyConditionDetail.NextParitySemiElaboratedCriterion,
                                           classSummaries,
                                           new BodyConditionKey
                                           {
                                               BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                               BodyConditionCriterion = BodyConditionCriterion.FarrowingRate
                                           },
                                           index,
                                           bodyConditionSemiElaboratedCriteria);

                    // The AverageIndex call sits inside the same condition, so the class rows and
                    // the average row count the same values.
                    CreateOrUpdateGridPerf(bodyConditionDetail.NextParitySemiElaboratedCriterion,
                                           classSummaries,
                                           new BodyConditionKey
                                           {
                                               BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind,
                                               BodyConditionCriterion = BodyConditionCriterion.FarrowingRate
                                           },
                                           AverageIndex,
                                           bodyConditionSemiElaboratedCriteria);
                }

                // Looks in the detail's Values for an entry with the same key, and so the same
                // kind and event, one parity earlier. For a weaning score at parity 3, it looks
                // for the parity 2 score. If several match, the first is used.
                var bodyConditionValueBefore = bodyConditionDetail.Values.
                                                FirstOrDefault(item => item.BodyConditionKey == bodyConditionValue.BodyConditionKey
                                                                       && item.Parity == bodyConditionValue.Parity - 1);
                // Without a previous parity value, the sowable class rows get nothing from this
                // value.
                if (bodyConditionValueBefore != null)
                {
                    // The previous score is classed with the current value's preference class.
                    // That class applies because the previous score's key, and therefore its kind,
                    // is the same.
                    var classIndexBefore = GetIndexOfClass(bodyConditionValueBefore.Value, matchingClass).ToString("00", CultureInfo.InvariantCulture);

                    // The row is named by the previous parity's class, but the criterion attached
                    // is still the current parity's. Example: a previous score in class "02" and a
                    // current score in class "04" add one to the SowableNulliparousClass row "02",
                    // not to row "04".
                    CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                           classSummaries,
                                           new BodyConditionKey
                                           {
                                               BodyConditionKind = bodyConditionValueBefore.BodyConditionKey.BodyConditionKind,
                                               BodyConditionCriterion = BodyConditionCriterion.SowableNulliparousClass
                                           },
                                           classIndexBefore,
                                           bodyConditionSemiElaboratedCriteria);

                    // The average row for this criterion counts every weaning value that found a
                    // previous parity value.
                    CreateOrUpdateGridPerf(bodyConditionDetail.ParitySemiElaboratedCriterion,
                                           classSummaries,
                                           new BodyConditionKey
                                           {
                                               BodyConditionKind = bodyConditionValueBefore.BodyConditionKey.BodyConditionKind,
                                               BodyConditionCriterion = BodyConditionCriterion.SowableNulliparousClass
                                           },
                                           AverageIndex,
                                           bodyConditionSemiElaboratedCriteria);
                }
            }
        }


        /// <summary>
        /// Builds the dictionary key shared by two methods. CreateOrUpdateGridPerf writes criterion
        /// lists under it, and CalculateGridClassAverageAndRates rebuilds it from a row's kind,
        /// criterion and Name to read them back.
        /// </summary>
        private static string GetBodyConditionCriterionKey(BodyConditionKind bodyConditionKind,
                                                           BodyConditionCriterion bodyConditionCriterion,
                                                           string classIndex)
        {
            // The key joins, with no separator, the kind's data value from EnumHelper, then the
            // criterion's data value, then the two-digit class or AverageIndex.
            return Lanlavik.Data.EnumHelper.GetDataValue(bodyConditionKind) + Lanlavik.Data.EnumHelper.GetDataValue(bodyConditionCriterion) + classIndex;
        }


        /// <summary>
        /// Second pass over the class grid, to run after all CalculateGridClassCounters calls,
        /// because rates depend on the final AverageIndex counts. Rows whose key has an event get a
        /// rate. Rows whose key has only a criterion get an average from their filed criteria.
        /// </summary>
        private static void CalculateGridClassAverageAndRates(List<BodyConditionSummary> conditionSummaries,
                                                              Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> bodyConditionSemiElaboratedCriteria)
        {
            foreach (var bodyConditionSummary in conditionSummaries)
            {
                // A key with an event comes from a body condition value. The performance keys
                // built in CalculateGridClassCounters set only a kind and a criterion, so those
                // rows go to the second branch.
                if (bodyConditionSummary.BodyConditionKey.BodyConditionEvent.HasValue)
                {
                    // The AverageIndex row of the same key is the denominator. The AverageIndex
                    // row also passes through here itself and gets a rate of 100.
                    var summaryPercent = conditionSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionSummary.BodyConditionKey
                                                                                   && item.Name.Equals(AverageIndex, System.StringComparison.OrdinalIgnoreCase));
                    if (summaryPercent != null)
                    {
                        // A zero or null count fails this test, which leaves Rate and Average as
                        // they were created and avoids a division by zero.
                        if (summaryPercent.Number > 0)
                        {
                            // Gives a percentage rounded to one decimal with the Near kind of
                            // Lanlavik.Math.Round: 3 values out of 12 give 25.0, and 1 out of 3
                            // gives 33.3.
                            bodyConditionSummary.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near,
                                                                          bodyConditionSummary.Number.Value / (decimal)summaryPercent.Number.Value * 100, 1);
                            // The AverageIndex row's Average is recomputed for each row of its
                            // key, always to the same value. Example: Total 42 over Number 12
                            // gives 3.5.
                            summaryPercent.Average = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, summaryPercent.Total.Value / (decimal)summaryPercent.Number.Value, 1);
                        }
                    }
                }
                else if (bodyConditionSummary.BodyConditionKey.BodyConditionCriterion.HasValue)
                {
                    // Rebuilds the string that CreateOrUpdateGridPerf used for this row's kind,
                    // criterion and name, so the row finds the criteria filed for it.
                    var bodyConditionCriterionKey = GetBodyConditionCriterionKey(bodyConditionSummary.BodyConditionKey.BodyConditionKind,
                                                                                 bodyConditionSummary.BodyConditionKey.BodyConditionCriterion.Value,
                                                                                 bodyConditionSummary.Name);

                    // A performance row with no filed criteria keeps Average 0.
                    if (bodyConditionSemiElaboratedCriteria.ContainsKey(bodyConditionCriterionKey))
                    {
                        // All criteria filed under the key, one per counted value, are averaged
                        // together by SowCareerCriterionRule. The switch below then picks the
                        // field of that result that matches the row's criterion.
                        var calculationAverageCareerCriterion = SowCareerCriterionRule.CalculationAverageCareerCriterion(bodyConditionSemiElaboratedCriteria[bodyConditionCriterionKey]);

                        // Several criteria read a field with a different name. WeanedByByWeaning,
                        // SowableNulliparousClass and SowableMultiparousClass take
                        // WeanedByByParity. FarrowingRate takes FertilityRate, and
                        // WeanedByWeightByParity takes WeanedByWeightAverageValue. A criterion
                        // with no case here keeps Average 0.
                        switch (bodyConditionSummary.BodyConditionKey.BodyConditionCriterion.Value)
                        {
                            case BodyConditionCriterion.LivebornByParity:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.LivebornByParity;
                                break;
                            case BodyConditionCriterion.StillBornByParity:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.StillBornByParity;
                                break;
                            case BodyConditionCriterion.WeanedByByParity:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.WeanedByByParity;
                                break;
                            case BodyConditionCriterion.WeanedByWeightByParity:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.WeanedByWeightAverageValue;
                                break;
                            case BodyConditionCriterion.LossRateOnTotalBorn:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.LossRateOnTotalBorn;
                                break;
                            case BodyConditionCriterion.LossRateOnLiveBorn:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.LossRateOnLiveBorn;
                                break;
                            case BodyConditionCriterion.WeanedByByWeaning:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.WeanedByByParity;
                                break;
                            // FarrowingRate rows were filled from next parity criteria, so this
                            // FertilityRate value is averaged over those.
                            case BodyConditionCriterion.FarrowingRate:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.FertilityRate;
                                break;
                            case BodyConditionCriterion.SowableNulliparousClass:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.WeanedByByParity;
                                break;
                            case BodyConditionCriterion.SowableMultiparousClass:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.WeanedByByParity;
                                break;
                            case BodyConditionCriterion.FertilityRate:
                                bodyConditionSummary.Average = calculationAverageCareerCriterion.FertilityRate;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one semi-elaborated criterion to the group 2 row for the given key and class name,
        /// and files the criterion in the shared dictionary. Each call adds one to the row's Number
        /// and one item to the list under its key. The key must carry a criterion, since
        /// BodyConditionCriterion.Value throws InvalidOperationException when it is null; every
        /// caller in this file sets one.
        /// </summary>
        private static void CreateOrUpdateGridPerf(SowCareerResultSemiElaboratedCriterion semiElaboratedCriteria,
                                                   List<BodyConditionSummary> bodyConditionSummaries,
                                                   BodyConditionKey bodyConditionKey,
                                                   string index,
                                                   Dictionary<string, List<SowCareerResultSemiElaboratedCriterion>> bodyConditionSemiElaboratedCriteria)
        {
            // semi elaboré
            var key = GetBodyConditionCriterionKey(bodyConditionKey.BodyConditionKind, bodyConditionKey.BodyConditionCriterion.Value, index);
            // The row is found by key and name; the name is either a two-digit class or
            // AverageIndex.
            var performanceClassSummary = bodyConditionSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionKey
                                                                                        && item.Name.Equals(index, System.StringComparison.OrdinalIgnoreCase));
            if (performanceClassSummary == null)
            {
                // Performance rows are group 2 and start with Rate null.
                // CalculateGridClassAverageAndRates never sets Rate for them, unlike the group 1
                // rows, which start at 0.
                performanceClassSummary = new BodyConditionSummary
                {
                    BodyConditionKey = bodyConditionKey,
                    Group = 2,
                    Name = index,
                    Number = 0,
                    Rate = null,
                    Average = 0,
                    Total = 0
                };
                bodyConditionSummaries.Add(performanceClassSummary);
            }
            performanceClassSummary.Number += 1;

            // The list under a key is created on first use and then only appended to. The same
            // criterion object can sit under several keys, for instance once under its class and
            // once under AverageIndex.
            if (!bodyConditionSemiElaboratedCriteria.ContainsKey(key))
            {
                bodyConditionSemiElaboratedCriteria.Add(key, new List<SowCareerResultSemiElaboratedCriterion>());
            }
            bodyConditionSemiElaboratedCriteria[key].Add(semiElaboratedCriteria);
        }

        /// <summary>
        /// Turns each evolution row's Total into an Average rounded to one decimal, including the
        /// AverageIndex rows. It must run after all CalculateGridEvolutionCounters calls for the
        /// list. Example: Total 17 over Number 5 gives 3.4.
        /// </summary>
        private static void CalculateGridEvolutionAverage(IEnumerable<BodyConditionSummary> evolutionSummaries)
        {
            foreach (var bodyConditionValue in evolutionSummaries)
            {
                // Number is nullable, so a null or zero count fails this test and leaves the row's
                // Average at its initial value.
                if (bodyConditionValue.Number > 0)
                {
                    bodyConditionValue.Average = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, bodyConditionValue.Total.Value / (decimal)bodyConditionValue.Number.Value, 1);
                }
            }
        }

        /// <summary>
        /// Adds one value to the evolution grid. Rows are named by month when isPeriod is set and
        /// by batch otherwise, plus one AverageIndex row per key. Each row sums Number and Total
        /// for CalculateGridEvolutionAverage.
        /// </summary>
        private static void CalculateGridEvolutionCounters(BodyConditionValue bodyConditionValue,
                                                           List<BodyConditionSummary> evolutionSummaries,
                                                           bool isPeriod)
        {
            string name = string.Empty;

            if (isPeriod)
            {
                // The name is a two-digit year followed by a two-digit month in invariant culture,
                // so all values of one calendar month and key share a row.
                name = bodyConditionValue.EventDate.ToString("yyMM", CultureInfo.InvariantCulture);
            }
            else
            {
                // Batch rows are named by the string form of the batch id.
                name = bodyConditionValue.BatchId.ToString();
            }

            // There is one row per key and name, so a month or batch seen again for the same key
            // adds to the existing row.
            var classSummary = evolutionSummaries.FirstOrDefault(item => item.BodyConditionKey.Equals(bodyConditionValue.BodyConditionKey)
                                                                         && item.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase));

            if (classSummary == null)
            {
                // Evolution rows leave Rate out of the initializer, while the AverageIndex row
                // below sets it to 0.
                classSummary = new BodyConditionSummary
                {
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Group = 1,
                    Name = name,
                    Number = 0,
                    Average = 0,
                    Total = 0
                };
                evolutionSummaries.Add(classSummary);
            }

            // Both the month or batch row and the AverageIndex row gain Number and Total. The
            // AverageIndex Average is therefore the mean of all values of the key across every
            // month or batch.
            classSummary.Number += 1;
            classSummary.Total += bodyConditionValue.Value;

            // classe IC
            var averageClassSummary = evolutionSummaries.FirstOrDefault(item => item.BodyConditionKey == bodyConditionValue.BodyConditionKey
                                                                                && item.Name.Equals(AverageIndex, System.StringComparison.OrdinalIgnoreCase));

            if (averageClassSummary == null)
            {
                averageClassSummary = new BodyConditionSummary
                {
                    BodyConditionKey = bodyConditionValue.BodyConditionKey,
                    Group = 1,
                    Name = AverageIndex,
                    Number = 0,
                    Rate = 0,
                    Average = 0,
                    Total = 0
                };
                evolutionSummaries.Add(averageClassSummary);
            }
            averageClassSummary.Number += 1;
            averageClassSummary.Total += bodyConditionValue.Value;
        }
    }
}
