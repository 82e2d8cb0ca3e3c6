/*
 * Aggregates per-row piglet mortality records into the tables and chart series of a mortality
 * analysis, and validates the filter that drives it. ComputePigletMortalityAnalyses walks the rows
 * once and passes each row to six accumulators. Those accumulators fill keyed dictionaries: two
 * per cause, one per cause and age class, one per cause and sow parity, one per cause and period,
 * and one of live births per period. Update passes then fill rates from the finished totals before
 * the values are appended to the caller's lists. CalculAgeGroup and GetAgeGroupHeader read the
 * same PreferencePigletMortality bounds, so a row's age class and its label agree, while the
 * public Filter methods and ComputeDataTotal later regroup those lists for a chosen set of causes
 * or build a total row.
 */
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Results;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
    /// <summary>
    /// Règles de l'analyse de la mortalité des porcelets
    /// </summary>
    public static class PigletMortalityAnalysisRule
    {
        /// <summary>
        /// Returns, through out parameters, the total number of dead piglets, their average age
        /// weighted by each row's count, and an average weight. On an empty list all three stay
        /// null. Age example: rows (2 piglets, age 3) and (1 piglet, age 6) give a weighted sum of
        /// 2*3 + 1*6 = 12 over a count of 3, so an average of 4.0.
        /// </summary>
        public static void ComputePigletMortalityAnalysisAnimals(List<PigletMortalityAnalysisAnimal> animals, out int? animalNumber, out decimal? animalAgeAverage, out decimal? animalWeightAverage)
        {
            if (animals == null)
            {
                throw new ArgumentNullException("animals");
            }

            // The outputs start as null and become numbers only when a row contributes, so a
            // caller can tell "no data" apart from zero.
            animalNumber = null;
            animalAgeAverage = null;
            animalWeightAverage = null;
            // Age and weight need separate divisors, because each one only counts the rows where
            // that value is present.
            int animalAgeCount = 0;
            int animalWeightCount = 0;

            foreach (PigletMortalityAnalysisAnimal item in animals)
            {
                // The `?? 0` turns the first contribution into a number. Every row counts here,
                // including rows without an age or a weight.
                animalNumber = (animalNumber ?? 0) + item.PigletMortalityNumber;

                if (item.PigletMortalityAge != null)
                {
                    // Accumulates count times age, so a row that stands for several piglets weighs
                    // that many times in the average.
                    animalAgeAverage = (animalAgeAverage ?? 0) + (item.PigletMortalityNumber * item.PigletMortalityAge.Value);
                    animalAgeCount += item.PigletMortalityNumber;
                }

                if (item.PigletMortalityWeight != null)
                {
                    animalWeightAverage = (animalWeightAverage ?? 0) + item.PigletMortalityWeight.Value;
                    animalWeightCount += item.PigletMortalityNumber;
                }
            }

            // Guards the division. With no counted row, the accumulated value is returned as it
            // is.
            if (animalAgeCount > 0)
            {
                // The average is kept to one decimal with Lanlavik.Math.Round and
                // RoundKind.ToInferior.
                animalAgeAverage = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, animalAgeAverage.Value / (decimal)animalAgeCount, 1);
            }

            if (animalWeightCount > 0)
            {
                // Weight keeps two decimals, where age keeps one.
                animalWeightAverage = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, animalWeightAverage.Value / (decimal)animalWeightCount, 2);
            }
        }

        /// <summary>
        /// Validation du composant de filtres
        /// </summary>
        /// <param name="filter">Filtre à vérifier</param>
        /// <returns>Résultat de la business logique</returns>
        public static BusinessResult CheckFilterPigletMortalityAnalysis(FilterPigletMortalityAnalysis filter)
        {
            // Every rule below adds to the same result and none returns early, so a caller gets
            // all failed fields at once. Each error is tied to its filter property through the
            // lambda and carries a resource key for its message.
            BusinessResult result = new BusinessResult();

            // Choosing batches while the batch id list holds nothing fails with BatchIdsMandatory
            // on BatchIds.
            if (filter.IsBatchSelected && EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
            {
                result.AddError(() => filter.BatchIds,
                    BusinessErrorKindsCore.PigletMortalityAnalysis.BatchIdsMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.FilterPigletMortalityAnalysisControl.BatchIdsMandatory");
            }

            // In period mode an event must be chosen, because the change series picks the
            // farrowing or the weaning date from it.
            if (filter.IsPeriodSelected)
            {
                if (filter.PeriodEvent == null)
                {
                    result.AddError(() => filter.PeriodEvent,
                         BusinessErrorKindsCore.PigletMortalityAnalysis.PeriodEventMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.FilterPigletMortalityAnalysisControl.PeriodEventMandatory");
                }
            }

            if (filter.IsPeriodSelected)
            {
                // The error is raised only when both bounds are missing, and it is attached to
                // FirstDate. A single open-ended bound is accepted.
                if (filter.FirstDate == null && filter.LastDate == null)
                {
                    result.AddError(() => filter.FirstDate,
                         BusinessErrorKindsCore.PigletMortalityAnalysis.FirstDateMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.FilterPigletMortalityAnalysisControl.FirstDateMandatory");
                }
            }

            // The order check runs in either mode, but only when both dates are set. It compares
            // with DateComparisonType.DateOnly, and a first date after the last date flags
            // LastDate.
            if (filter.FirstDate != null)
            {
                if (filter.LastDate != null && DateHelper.IsGreaterThan(filter.FirstDate, filter.LastDate, DateComparisonType.DateOnly))
                {
                    result.AddError(() => filter.LastDate,
                         BusinessErrorKindsCore.PigletMortalityAnalysis.FirstLastDateError, "Core.Breeding.Results.PigletMortalityAnalyses.FilterPigletMortalityAnalysisControl.FirstLastDateError");
                }
            }

            // Period mode also needs an increment, which ComputePigletMortalityChange and the
            // live-born accumulator use to choose between month and week grouping.
            if (filter.IsPeriodSelected)
            {
                if (filter.Increment == null)
                {
                    result.AddError(() => filter.Increment,
                         BusinessErrorKindsCore.PigletMortalityAnalysis.IncrementMandatory, "Core.Breeding.Results.PigletMortalityAnalyses.FilterPigletMortalityAnalysisControl.IncrementMandatory");
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the whole analysis in three steps. Each row goes through every accumulator in one
        /// pass, the Update methods then compute rates from the finished totals, and the values are
        /// finally appended to the caller's lists. The output lists must be non-null; they are
        /// appended to, not cleared, so lists that already hold rows end up mixing old and new
        /// ones. countryCode is used only for week numbers, and periodEvent, increment and
        /// isBatchSelected only shape the change series.
        /// </summary>
        public static void ComputePigletMortalityAnalyses(string countryCode, List<PigletMortalityAnalysisAnimal> animals, PreferencePigletMortality preference, PigletMortalityPeriodEvent? periodEvent, PigletMortalityPeriodIncrement? increment, bool isBatchSelected,
            List<PigletMortalityAnalysisResult> resultsList, List<PigletMortalityAnalysisDetail> distributionList, List<PigletMortalityAnalysisDetail> changeList, List<PigletMortalityAnalysisDetail> changeLivebornList, List<PigletMortalityAnalysisDetail> ageDistributionList, List<PigletMortalityAnalysisDetail> parityDistributionList)
        {
            // Only the row list and the six output lists are checked here. Preference is checked
            // when CalculAgeGroup first runs.
            if (animals == null)
            {
                throw new ArgumentNullException("animals");
            }

            if (resultsList == null)
            {
                throw new ArgumentNullException("resultsList");
            }

            if (distributionList == null)
            {
                throw new ArgumentNullException("distributionList");
            }

            if (changeList == null)
            {
                throw new ArgumentNullException("changeList");
            }

            if (changeLivebornList == null)
            {
                throw new ArgumentNullException("changeLivebornList");
            }

            if (ageDistributionList == null)
            {
                throw new ArgumentNullException("ageDistributionList");
            }

            if (parityDistributionList == null)
            {
                throw new ArgumentNullException("parityDistributionList");
            }

            // Working dictionaries are keyed either by cause id or by PigletMortalityKeyGraph
            // pairs of cause id and group text, so repeated rows with the same key merge into one
            // detail.
            Dictionary<Guid, PigletMortalityAnalysisDetail> distribution = new Dictionary<Guid, PigletMortalityAnalysisDetail>();
            Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> change = new Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail>();
            Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> changeLiveborn = new Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail>();
            Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> ageDistribution = new Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail>();
            Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> parityDistribution = new Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail>();
            // Result entries are keyed by cause id; they become the result table.
            Dictionary<Guid, PigletMortalityAnalysisResult> results = new Dictionary<Guid, PigletMortalityAnalysisResult>();
            // Carries the previous row from one call to the next, so that the live births of one
            // breeding event are added only once.
            PigletMortalityAnalysisAnimal previousAnimal = null;

            // A null preference makes the first row throw from CalculAgeGroup. An empty list
            // appends nothing and never touches preference.
            foreach (PigletMortalityAnalysisAnimal animal in animals)
            {
                // Calcul du Result
                ComputePigletMortalityAnalysisResult(animal, preference, results);

                // Calcul de la PigletMortalityDistribution
                ComputePigletMortalityDistribution(animal, distribution);

                // Calcul du PigletMortalityChangeLiveborn
                ComputePigletMortalityChangeLiveborn(countryCode, animal, periodEvent, increment, isBatchSelected, changeLiveborn, ref previousAnimal);

                // Calcul de la PigletMortalityChange
                ComputePigletMortalityChange(countryCode, animal, periodEvent, increment, isBatchSelected, change);

                // Calcul de la PigletMortalityAgeDistribution
                ComputePigletMortalityAgeDistribution(animal, preference, ageDistribution);
                
                // Calcul de la PigletMortalityParityDistribution
                ComputePigletMortalityParityDistribution(animal, parityDistribution);
            }

            // Calcul des taux
            UpdatePigletMortalityAnalysisResult(results);
            // Rates need complete totals, so these passes run only after the loop. Each pass works
            // on its own dictionary, except UpdatePigletMortalityChange, which also reads the
            // live-born totals to rate each period.
            UpdatePigletMortalityDistribution(distribution);
            UpdatePigletMortalityChange(change, changeLiveborn);
            UpdatePigletMortalityDetailAge(ageDistribution, preference);
            UpdatePigletMortalityDetailParity(parityDistribution);

            // By this point distribution holds at most ten entries: nine causes plus one pooled
            // others entry.
            distributionList.AddRange(distribution.Values);
            changeList.AddRange(change.Values);
            changeLivebornList.AddRange(changeLiveborn.Values);
            ageDistributionList.AddRange(ageDistribution.Values);
            parityDistributionList.AddRange(parityDistribution.Values);
            // Only the result table gets an explicit order, with the largest cause first.
            resultsList.AddRange(results.Values.OrderByDescending(u => u.Number));
        }

        /// <summary>
        /// Adds one row to its cause's result entry, raising both the cause total and the counter
        /// of the row's age class (0 to 10 from CalculAgeGroup). Rows whose count is zero or less
        /// are skipped entirely, so every entry created here has a positive Number.
        /// </summary>
        private static void ComputePigletMortalityAnalysisResult(PigletMortalityAnalysisAnimal animal, PreferencePigletMortality preference, Dictionary<Guid, PigletMortalityAnalysisResult> results)
        {

            // The class is computed before the count test, so a null preference throws even for a
            // row that is then skipped.
            int classNumber = CalculAgeGroup(animal.PigletMortalityAge, preference);

            if (animal.PigletMortalityNumber > 0)
            {
                PigletMortalityAnalysisResult result = null;

                // Rows whose id is null are grouped under the value GetValueOrDefault returns,
                // together with any row that carries that same id.
                if (results.ContainsKey(animal.PigletMortalityId.GetValueOrDefault()) == false)
                {
                    result = new PigletMortalityAnalysisResult()
                    {
                        PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(),
                        PigletMortalityCause = animal.PigletMortalityCause
                    };
                    results.Add(result.PigletMortalityId.GetValueOrDefault(), result);
                }
                else
                {
                    result = results[animal.PigletMortalityId.GetValueOrDefault()];
                }

                if (animal.PigletMortalityNumber > 0)
                {
                    if (GuidHelper.IsEqual(result.PigletMortalityId, animal.PigletMortalityId.GetValueOrDefault()))
                    {
                        result.Number += animal.PigletMortalityNumber;
                        // Each class has its own nullable counter, and `?? 0` starts it at the
                        // first row. A class with no row therefore stays null and later gets a
                        // null rate rather than 0.
                        if (classNumber == 0)
                        {
                            result.AgeGroup0Number = (result.AgeGroup0Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 1)
                        {
                            result.AgeGroup1Number = (result.AgeGroup1Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 2)
                        {
                            result.AgeGroup2Number = (result.AgeGroup2Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 3)
                        {
                            result.AgeGroup3Number = (result.AgeGroup3Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 4)
                        {
                            result.AgeGroup4Number = (result.AgeGroup4Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 5)
                        {
                            result.AgeGroup5Number = (result.AgeGroup5Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 6)
                        {
                            result.AgeGroup6Number = (result.AgeGroup6Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 7)
                        {
                            result.AgeGroup7Number = (result.AgeGroup7Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 8)
                        {
                            result.AgeGroup8Number = (result.AgeGroup8Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 9)
                        {
                            result.AgeGroup9Number = (result.AgeGroup9Number ?? 0) + animal.PigletMortalityNumber;
                        }
                        else if (classNumber == 10)
                        {
                            result.AgeGroup10Number = (result.AgeGroup10Number ?? 0) + animal.PigletMortalityNumber;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each cause entry, fills the share of each age class within the cause and the cause's
        /// share of all deaths. Example: a cause with 30 deaths, 10 of them in class 1, out of 90
        /// deaths overall, gets AgeGroup1Rate 33.3 and Rate 33.3.
        /// </summary>
        private static void UpdatePigletMortalityAnalysisResult(Dictionary<Guid, PigletMortalityAnalysisResult> results)
        {
            // The grand total over all causes is computed before the loop, because every cause's
            // Rate divides by it.
            int total = results.Values.Sum(item => item.Number);

            foreach (PigletMortalityAnalysisResult result in results.Values)
            {
                // Guards the divisions. An entry with Number 0 leaves all its rates unchanged.
                if (result.Number > 0)
                {
                    // Class rates are shares within the cause, not shares of all deaths. A null
                    // counter keeps a null rate.
                    result.AgeGroup0Rate = (result.AgeGroup0Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup0Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup1Rate = (result.AgeGroup1Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup1Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup2Rate = (result.AgeGroup2Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup2Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup3Rate = (result.AgeGroup3Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup3Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup4Rate = (result.AgeGroup4Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup4Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup5Rate = (result.AgeGroup5Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup5Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup6Rate = (result.AgeGroup6Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup6Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup7Rate = (result.AgeGroup7Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup7Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup8Rate = (result.AgeGroup8Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup8Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup9Rate = (result.AgeGroup9Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup9Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);
                    result.AgeGroup10Rate = (result.AgeGroup10Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.AgeGroup10Number.Value / (decimal)result.Number * 100, 1) : (decimal?)null);

                    // Mortality rate
                    if (total > 0)
                    {
                        result.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, result.Number / (decimal)total * 100, 1);
                    }
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        public static int CalculAgeGroup(int? age, PreferencePigletMortality preference)
        {
            // Preference is checked before the age, so a null preference throws even for a row
            // without an age.
            if (preference == null)
            {
                throw new ArgumentNullException("preference");
            }

            int classeNumber = 0;

            if (age == null)
            {
                classeNumber = 0;
            }
            else if (age <= preference.MaxAgeGroup1)
            {
                classeNumber = 1;
            }
            else if (preference.MaxAgeGroup2 == null || age <= preference.MaxAgeGroup2)
            {
                classeNumber = 2;
            }
            else if (preference.MaxAgeGroup3 == null || age <= preference.MaxAgeGroup3)
            {
                classeNumber = 3;
            }
            else if (preference.MaxAgeGroup4 == null || age <= preference.MaxAgeGroup4)
            {
                classeNumber = 4;
            }
            else if (preference.MaxAgeGroup5 == null || age <= preference.MaxAgeGroup5)
            {
                classeNumber = 5;
            }
            else if (preference.MaxAgeGroup6 == null || age <= preference.MaxAgeGroup6)
            {
                classeNumber = 6;
            }
            else if (preference.MaxAgeGroup7 == null || age <= preference.MaxAgeGroup7)
            {
                classeNumber = 7;
            }
            else if (preference.MaxAgeGroup8 == null || age <= preference.MaxAgeGroup8)
            {
                classeNumber = 8;
            }
            else if (preference.MaxAgeGroup9 == null || age <= preference.MaxAgeGroup9)
            {
                classeNumber = 9;
            }
            else
            {
                classeNumber = 10;
            }

            return classeNumber;
        }

        /// <summary>
        /// Calcul des sommes et taux du total à partir des données
        /// </summary>
        /// <returns></returns>
        public static PigletMortalityAnalysisResult ComputeDataTotal(List<PigletMortalityAnalysisResult> results)
        {
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            PigletMortalityAnalysisResult dataTotal = new PigletMortalityAnalysisResult();

            foreach (PigletMortalityAnalysisResult result in results)
            {
                dataTotal.Number += result.Number;

                // The ternary adds only non-null counters and otherwise keeps the running value,
                // so a null entry never turns a started sum back to null.
                dataTotal.AgeGroup0Number = result.AgeGroup0Number != null ? (dataTotal.AgeGroup0Number ?? 0) + result.AgeGroup0Number : dataTotal.AgeGroup0Number;
                dataTotal.AgeGroup1Number = result.AgeGroup1Number != null ? (dataTotal.AgeGroup1Number ?? 0) + result.AgeGroup1Number : dataTotal.AgeGroup1Number;
                dataTotal.AgeGroup2Number = result.AgeGroup2Number != null ? (dataTotal.AgeGroup2Number ?? 0) + result.AgeGroup2Number : dataTotal.AgeGroup2Number;
                dataTotal.AgeGroup3Number = result.AgeGroup3Number != null ? (dataTotal.AgeGroup3Number ?? 0) + result.AgeGroup3Number : dataTotal.AgeGroup3Number;
                dataTotal.AgeGroup4Number = result.AgeGroup4Number != null ? (dataTotal.AgeGroup4Number ?? 0) + result.AgeGroup4Number : dataTotal.AgeGroup4Number;
                dataTotal.AgeGroup5Number = result.AgeGroup5Number != null ? (dataTotal.AgeGroup5Number ?? 0) + result.AgeGroup5Number : dataTotal.AgeGroup5Number;
                dataTotal.AgeGroup6Number = result.AgeGroup6Number != null ? (dataTotal.AgeGroup6Number ?? 0) + result.AgeGroup6Number : dataTotal.AgeGroup6Number;
                dataTotal.AgeGroup7Number = result.AgeGroup7Number != null ? (dataTotal.AgeGroup7Number ?? 0) + result.AgeGroup7Number : dataTotal.AgeGroup7Number;
                dataTotal.AgeGroup8Number = result.AgeGroup8Number != null ? (dataTotal.AgeGroup8Number ?? 0) + result.AgeGroup8Number : dataTotal.AgeGroup8Number;
                dataTotal.AgeGroup9Number = result.AgeGroup9Number != null ? (dataTotal.AgeGroup9Number ?? 0) + result.AgeGroup9Number : dataTotal.AgeGroup9Number;
                dataTotal.AgeGroup10Number = result.AgeGroup10Number != null ? (dataTotal.AgeGroup10Number ?? 0) + result.AgeGroup10Number : dataTotal.AgeGroup10Number;
            }

            return ComputeDataTotalRate(dataTotal);
        }

        /// <summary>
        /// Sets Rate to 100 and each class rate to the class count over Number. It changes the
        /// instance it receives and returns that same instance. Example: Number 200 with 50 in
        /// class 0 gives AgeGroup0Rate 25.0.
        /// </summary>
        public static PigletMortalityAnalysisResult ComputeDataTotalRate(PigletMortalityAnalysisResult dataTotal)
        {
            if (dataTotal == null)
            {
                throw new ArgumentNullException("dataTotal");
            }

            // The total row always shows 100, whatever Number is, including 0.
            dataTotal.Rate = 100;

            // With Number 0, the class rates keep whatever value the instance already had.
            if (dataTotal.Number > 0)
            {
                dataTotal.AgeGroup0Rate = dataTotal.AgeGroup0Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup0Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup1Rate = dataTotal.AgeGroup1Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup1Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup2Rate = dataTotal.AgeGroup2Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup2Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup3Rate = dataTotal.AgeGroup3Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup3Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup4Rate = dataTotal.AgeGroup4Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup4Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup5Rate = dataTotal.AgeGroup5Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup5Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup6Rate = dataTotal.AgeGroup6Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup6Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup7Rate = dataTotal.AgeGroup7Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup7Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup8Rate = dataTotal.AgeGroup8Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup8Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup9Rate = dataTotal.AgeGroup9Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup9Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
                dataTotal.AgeGroup10Rate = dataTotal.AgeGroup10Number != null ? Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, dataTotal.AgeGroup10Number.Value / (decimal)dataTotal.Number * 100, 1) : (decimal?)null;
            }

            return dataTotal;
        }

        /// <summary>
        /// Adds a row's count to its cause's total. A null row is ignored rather than rejected,
        /// unlike in the age and parity accumulators. A cause enters the dictionary only on a row
        /// with a positive count; once it is present, later rows are added whatever their count.
        /// </summary>
        public static void ComputePigletMortalityDistribution(PigletMortalityAnalysisAnimal animal, Dictionary<Guid, PigletMortalityAnalysisDetail> distribution)
        {
            /* Regroupe les données de PI_PigletMortalityAnalysis par rapport aux causes de mortalité des porcelets */
            if (distribution == null)
            {
                throw new ArgumentNullException("distribution");
            }

            PigletMortalityAnalysisDetail @new = null;

            if (animal != null)
            {
                if (distribution.ContainsKey(animal.PigletMortalityId.GetValueOrDefault()) == false)
                {
                    if (animal.PigletMortalityNumber > 0)
                    {
                        @new = new PigletMortalityAnalysisDetail
                        {
                            PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(),
                            PigletMortalityCause = animal.PigletMortalityCause,
                            PigletMortalityNumber = animal.PigletMortalityNumber
                        };
                        distribution.Add(animal.PigletMortalityId.GetValueOrDefault(), @new);
                    }
                }
                else
                {
                    // An existing cause takes the count with no positivity test.
                    distribution[animal.PigletMortalityId.GetValueOrDefault()].PigletMortalityNumber += Convert.ToInt32(animal.PigletMortalityNumber);
                }
            }
        }

        /// <summary>
        /// Rebuilds the distribution in place. Entries are sorted by count descending and then by
        /// id, and each gets its share of the overall count. Only the first nine go back into the
        /// dictionary; the rest are pooled into a single others entry. Example: twelve causes give
        /// nine entries plus one others entry holding the three smallest counts. When the counts
        /// sum to zero, the dictionary is left empty.
        /// </summary>
        private static void UpdatePigletMortalityDistribution(Dictionary<Guid, PigletMortalityAnalysisDetail> distribution)
        {
            // ToList materialises the sorted copy before Clear runs. Otherwise Clear would empty
            // the very sequence being read.
            List<PigletMortalityAnalysisDetail> items = distribution.Values.OrderByDescending(item => item.PigletMortalityNumber).ThenBy(item => item.PigletMortalityId).ToList();

            distribution.Clear();

            // Every share, including those of the pooled causes, is taken over this sum, so the
            // shown rates add up to about 100.
            int sumTotal = items.Sum(item => item.PigletMortalityNumber);
            int maxResults = 0;
            int others = 0;

            if (sumTotal > 0)
            {
                foreach (PigletMortalityAnalysisDetail item in items)
                {
                    // Each rate is the cause's share of all deaths; for example, 15 of 60 gives
                    // 25.0.
                    item.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, item.PigletMortalityNumber / (decimal)sumTotal * 100, 1);
                    // RateName is the RateName resource formatted with the rate as one-decimal
                    // text in the current culture.
                    item.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", item.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                    maxResults++;

                    // maxResults is raised before the test, so items 1 to 9 are kept and the tenth
                    // onward go to others.
                    if (maxResults < 10)
                    {
                        distribution.Add(item.PigletMortalityId.GetValueOrDefault(), item);
                    }
                    else
                    {
                        // Pooled causes keep the rate computed above, but they are not put back
                        // into the dictionary.
                        others += item.PigletMortalityNumber;
                    }
                }

                if (others > 0)
                {
                    PigletMortalityAnalysisDetail othersDetail = new PigletMortalityAnalysisDetail();
                    // This fixed id serves both as the dictionary key and as the PigletMortalityId
                    // of the pooled row.
                    othersDetail.PigletMortalityId = new Guid("00000000-0000-0000-0000-000000000001");
                    othersDetail.PigletMortalityCause = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Others");
                    othersDetail.PigletMortalityNumber = others;
                    // The pooled rate comes from the pooled count, not from summing the rounded
                    // rates of its members.
                    othersDetail.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, others / (decimal)sumTotal * 100, 1);
                    othersDetail.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", othersDetail.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                    distribution.Add(othersDetail.PigletMortalityId.GetValueOrDefault(), othersDetail);
                }
            }
        }

        /// <summary>
        /// Adds a row's count under the pair of its cause and its age class, with the class as text
        /// in the key's Group. A new pair is created only for a positive count, and it takes its
        /// label from GetAgeGroupHeader so each detail carries the text of its class. Unlike the
        /// cause distribution, a null row throws.
        /// </summary>
        public static void ComputePigletMortalityAgeDistribution(PigletMortalityAnalysisAnimal animal, PreferencePigletMortality preference, Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> ageDistribution)
        {
            // Regroupe les données de PI_PigletMortalityAnalysis par rapport à l'âge des porcelets / PigletMortalityControl
            if (animal == null)
            {
                throw new ArgumentNullException("animal");
            }

            if (preference == null)
            {
                throw new ArgumentNullException("preference");
            }

            if (ageDistribution == null)
            {
                throw new ArgumentNullException("ageDistribution");
            }

            int group = CalculAgeGroup(animal.PigletMortalityAge, preference);

            PigletMortalityKeyGraph key = new PigletMortalityKeyGraph
            {
                PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(),
                Group = group.ToString(CultureInfo.InvariantCulture)
            };

            if (ageDistribution.ContainsKey(key) == false)
            {
                if (animal.PigletMortalityNumber > 0)
                {
                    ageDistribution.Add(key, new PigletMortalityAnalysisDetail
                    {
                        PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(),
                        PigletMortalityCause = animal.PigletMortalityCause,
                        Group = group,
                        GroupName = GetAgeGroupHeader(preference, group),
                        PigletMortalityNumber = Convert.ToInt32(animal.PigletMortalityNumber)
                    });
                }
            }
            else
            {
                ageDistribution[key].PigletMortalityNumber += Convert.ToInt32(animal.PigletMortalityNumber);
            }
        }

        /// <summary>
        /// Pads every cause with zero-count details for each class from 0 up to the highest class
        /// found across all causes, then gives each detail its share of its cause's total. Example:
        /// cause A in classes 1 and 3 and cause B in class 2 give a highest class of 3. A then
        /// gains classes 0 and 2, B gains 0, 1 and 3, and every cause ends up with the same four
        /// classes.
        /// </summary>
        private static void UpdatePigletMortalityDetailAge(Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> ageDistribution, PreferencePigletMortality preference)
        {
            // The ids are copied to a list first because the loop adds entries to the dictionary,
            // and adding while enumerating the dictionary would throw.
            List<Guid?> pigIds = ageDistribution.Values.Select(item => item.PigletMortalityId).Distinct().ToList();
            // The highest class is read back from the key text. An empty dictionary gives 0 and
            // leaves no cause to pad.
            int maxGroup = EnumerableHelper.IsNullOrEmpty(ageDistribution) ? 0 : ageDistribution.Max(item => int.Parse(item.Key.Group, CultureInfo.InvariantCulture));

            foreach (Guid? pigId in pigIds)
            {
                // The sum is taken before padding; padded rows carry 0 and do not change it.
                int sumTotal = ageDistribution.Values.Where(item => GuidHelper.IsEqual(item.PigletMortalityId, pigId)).Sum(item => item.PigletMortalityNumber);

                // ajout des valeurs à 0
                PigletMortalityKeyGraph key = new PigletMortalityKeyGraph();

                // Padding starts at class 0, so once any class is present the unspecified class
                // appears for every cause.
                for (int group = 0; group <= maxGroup; group++)
                {
                    key = new PigletMortalityKeyGraph
                    {
                        PigletMortalityId = pigId.GetValueOrDefault(),
                        Group = group.ToString(CultureInfo.InvariantCulture)
                    };

                    if (ageDistribution.ContainsKey(key) == false)
                    {
                        // Padding rows carry only the id, the class and its label, with no cause
                        // text.
                        ageDistribution.Add(key, new PigletMortalityAnalysisDetail
                        {
                            PigletMortalityId = pigId,
                            Group = group,
                            GroupName = GetAgeGroupHeader(preference, group),
                            PigletMortalityNumber = 0
                        });
                    }
                }

                // calcul des taux
                foreach (PigletMortalityAnalysisDetail detail in ageDistribution.Values.Where(item => GuidHelper.IsEqual(item.PigletMortalityId, pigId)))
                {
                    // A cause whose counts sum to zero keeps unset rates.
                    if (sumTotal > 0)
                    {
                        detail.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, detail.PigletMortalityNumber / (decimal)sumTotal * 100, 1);
                        detail.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", detail.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                    }
                }
            }
        }

        /// <summary>
        /// Adds a positive row count under its cause and sow parity class. Parity 10 and above form
        /// one class 10, and a null parity falls into class 0. Example: parity 12 goes to class 10
        /// with the Parity10Plus label, while parity 3 goes to class 3 with the label 3. Rows with
        /// zero or fewer deaths are skipped, even for a pair that already exists.
        /// </summary>
        public static void ComputePigletMortalityParityDistribution(PigletMortalityAnalysisAnimal animal, Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> parityDistribution)
        {
            // Regroupe les données de PI_PigletMortalityAnalysis par rapport à la parité des truies / PigletMortalityControl
            if (parityDistribution == null)
            {
                throw new ArgumentNullException("parityDistribution");
            }

            if (animal == null)
            {
                throw new ArgumentNullException("animal");
            }

            if (animal.PigletMortalityNumber > 0)
            {
                // GetValueOrDefault turns a missing parity into class 0, and the comparison caps
                // every higher parity at 10.
                int classe = animal.Parity.GetValueOrDefault() < 10 ? animal.Parity.GetValueOrDefault() : 10;
                PigletMortalityKeyGraph key = new PigletMortalityKeyGraph
                {
                    PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(),
                    Group = classe.ToString(CultureInfo.InvariantCulture)
                };

                if (parityDistribution.ContainsKey(key) == false)
                {
                    parityDistribution.Add(key, new PigletMortalityAnalysisDetail
                    {
                        PigletMortalityId = new Guid?(animal.PigletMortalityId.GetValueOrDefault()),
                        PigletMortalityCause = animal.PigletMortalityCause,
                        Group = classe,
                        GroupName = classe != 10 ? animal.Parity.GetValueOrDefault().ToString("#0", CultureInfo.CurrentCulture) : ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Parity10Plus"),
                        PigletMortalityNumber = animal.PigletMortalityNumber
                    });
                }
                else
                {
                    parityDistribution[key].PigletMortalityNumber += animal.PigletMortalityNumber;
                }
            }
        }
        
        /// <summary>
        /// Pads each cause with zero details for parity classes 1 up to the highest class present,
        /// labelling each filler with its number, then rates each detail against its cause's total.
        /// Class 0 is never padded, so it appears only for causes that had a row without a parity.
        /// </summary>
        private static void UpdatePigletMortalityDetailParity(Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> ageDistribution)
        {
            // As in the age pass, the ids are listed before the dictionary is extended, so the
            // additions below do not disturb any enumeration.
            List<Guid?> pigIds = ageDistribution.Values.Select(item => item.PigletMortalityId).Distinct().ToList();
            int maxGroup = EnumerableHelper.IsNullOrEmpty(ageDistribution) ? 0 : ageDistribution.Max(item => int.Parse(item.Key.Group, CultureInfo.InvariantCulture));

            foreach (Guid? pigId in pigIds)
            {
                PigletMortalityKeyGraph key = new PigletMortalityKeyGraph();
                // ajout des valeurs à 0
                for (int group = 1; group <= maxGroup; group++)
                {
                    key = new PigletMortalityKeyGraph
                    {
                        PigletMortalityId = pigId.GetValueOrDefault(),
                        Group = group.ToString(CultureInfo.InvariantCulture)
                    };

                    if (ageDistribution.ContainsKey(key) == false)
                    {
                        ageDistribution.Add(key, new PigletMortalityAnalysisDetail
                        {
                            PigletMortalityId = pigId,
                            Group = group,
                            GroupName = group.ToString(CultureInfo.InvariantCulture),
                            PigletMortalityNumber = 0
                        });
                    }
                }

                // calcul des taux
                int sumTotal = ageDistribution.Values.Where(item => GuidHelper.IsEqual(item.PigletMortalityId, pigId)).Sum(item => item.PigletMortalityNumber);

                // Rates are shares of the cause's own total across its parity classes; a cause
                // whose total is zero keeps unset rates.
                foreach (PigletMortalityAnalysisDetail detail in ageDistribution.Values.Where(item => GuidHelper.IsEqual(item.PigletMortalityId, pigId)))
                {
                    if (sumTotal > 0)
                    {
                        detail.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, detail.PigletMortalityNumber / (decimal)sumTotal * 100, 1);
                        detail.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", detail.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                    }
                }
            }
        }

        /// <summary>
        /// Adds a row's deaths under its cause and period for the change-over-time series. In batch
        /// mode the period is the row's batch. Otherwise it is the month or week of the row's
        /// farrowing or weaning date, as chosen by periodEvent and increment. A null row is
        /// ignored, and outside batch mode an increment other than month or week adds nothing. Rows
        /// are added whatever their count.
        /// </summary>
        public static void ComputePigletMortalityChange(string countryCode, PigletMortalityAnalysisAnimal animal, PigletMortalityPeriodEvent? periodEvent, PigletMortalityPeriodIncrement? increment, bool isBatchSelected, Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> change)
        {
            // Regroupe les données de PI_PigletMortalityAnalysis par rapport aux dates /
            if (change == null)
            {
                throw new ArgumentNullException("change");
            }

            if (animal != null)
            {
                PigletMortalityKeyGraph key;

                if (isBatchSelected)
                {
                    // The key text comes from the batch date itself, while the detail's Group
                    // holds PODateHelper.ConvertValue of that date. UpdatePigletMortalityChange
                    // and FilterPigletMortalityChange work from Group, not from this key.
                    key = new PigletMortalityKeyGraph { PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(), Group = animal.BatchEventDate.ToString() };

                    if (change.ContainsKey(key) == false)
                    {
                        change.Add(key, new PigletMortalityAnalysisDetail
                        {
                            PigletMortalityId = new Guid?(animal.PigletMortalityId.GetValueOrDefault()),
                            PigletMortalityCause = animal.PigletMortalityCause,
                            Group = PODateHelper.ConvertValue(animal.BatchEventDate.GetValueOrDefault()),
                            GroupName = animal.BatchName,
                            PigletMortalityNumber = animal.PigletMortalityNumber
                        });
                    }
                    else
                    {
                        change[key].PigletMortalityNumber += animal.PigletMortalityNumber;
                    }
                }
                else
                {
                    // Month and week keys are the text of the period number, so details of
                    // different causes in the same period share the same Group and can be matched
                    // with live births.
                    if (increment == PigletMortalityPeriodIncrement.ByMonth)
                    {
                        // A missing date, or an event other than farrowing or weaning, leaves
                        // group 0 and an empty name, so all such rows gather in one period.
                        int periodGroup = 0;
                        string periodGroupName = string.Empty;

                        if (periodEvent == PigletMortalityPeriodEvent.Farrowing)
                        {
                            if (animal.FarrowingDate != null)
                            {
                                // Parsing the yyyyMM text makes Group equal to the year times 100
                                // plus the month, so numeric order follows time. The label uses
                                // the month name of the current culture.
                                periodGroup = int.Parse(animal.FarrowingDate.Value.ToString("yyyyMM", CultureInfo.CurrentCulture), CultureInfo.InvariantCulture);
                                periodGroupName = animal.FarrowingDate.Value.ToString("MMM-yy", CultureInfo.CurrentCulture);
                            }
                        }
                        else if (periodEvent == PigletMortalityPeriodEvent.Weaning)
                        {
                            if (animal.WeaningDate != null)
                            {
                                periodGroup = int.Parse(animal.WeaningDate.Value.ToString("yyyyMM", CultureInfo.CurrentCulture), CultureInfo.InvariantCulture);
                                periodGroupName = animal.WeaningDate.Value.ToString("MMM-yy", CultureInfo.CurrentCulture);
                            }
                        }

                        // A row without a date lands under the key text 0.
                        key = new PigletMortalityKeyGraph { PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(), Group = periodGroup.ToString(CultureInfo.InvariantCulture) };

                        if (change.ContainsKey(key) == false)
                        {
                            change.Add(key, new PigletMortalityAnalysisDetail
                            {
                                PigletMortalityId = new Guid?(animal.PigletMortalityId.GetValueOrDefault()),
                                PigletMortalityCause = animal.PigletMortalityCause,
                                Group = periodGroup,
                                GroupName = periodGroupName,
                                PigletMortalityNumber = animal.PigletMortalityNumber
                            });
                        }
                        else
                        {
                            change[key].PigletMortalityNumber += animal.PigletMortalityNumber;
                        }
                    }
                    else if (increment == PigletMortalityPeriodIncrement.ByWeek)
                    {
                        int periodGroup = 0;
                        string periodGroupName = string.Empty;

                        if (periodEvent == PigletMortalityPeriodEvent.Farrowing)
                        {
                            if (animal.FarrowingDate != null)
                            {
                                // The week string that PODateHelper.GetWeekNumber gives for
                                // countryCode is parsed into a number for Group.
                                periodGroup = int.Parse(PODateHelper.GetWeekNumber(animal.FarrowingDate.Value, countryCode), CultureInfo.InvariantCulture);
                            }
                        }
                        else if (periodEvent == PigletMortalityPeriodEvent.Weaning)
                        {
                            if (animal.WeaningDate != null)
                            {
                                periodGroup = int.Parse(PODateHelper.GetWeekNumber(animal.WeaningDate.Value, countryCode), CultureInfo.InvariantCulture);
                            }
                        }

                        // The label needs a non-zero group because it cuts up the number's text:
                        // the Week resource, then the digits from position 4 onward, a dash, and
                        // the digits at positions 2 and 3. For six digits abcdef the label
                        // therefore ends in ef-cd.
                        if (periodGroup != 0)
                        {
                            periodGroupName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Week") + periodGroup.ToString(CultureInfo.InvariantCulture).Substring(4) + "-" + periodGroup.ToString(CultureInfo.InvariantCulture).Substring(2, 2);
                        }

                        key = new PigletMortalityKeyGraph { PigletMortalityId = animal.PigletMortalityId.GetValueOrDefault(), Group = periodGroup.ToString(CultureInfo.InvariantCulture) };

                        if (change.ContainsKey(key) == false)
                        {
                            change.Add(key, new PigletMortalityAnalysisDetail
                            {
                                PigletMortalityId = new Guid?(animal.PigletMortalityId.GetValueOrDefault()),
                                PigletMortalityCause = animal.PigletMortalityCause,
                                Group = periodGroup,
                                GroupName = periodGroupName,
                                PigletMortalityNumber = animal.PigletMortalityNumber
                            });
                        }
                        else
                        {
                            change[key].PigletMortalityNumber += animal.PigletMortalityNumber;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds live births per period into changeLiveborn, choosing the period as
        /// ComputePigletMortalityChange does, but keeping one entry per period rather than per
        /// cause. Several rows can belong to one breeding event, so TotalLiveBorn is added only
        /// when the row's BreedingEventId differs from the previous row's. Each event is thus
        /// counted once only if its rows are adjacent in the list. Rows count whatever their death
        /// count.
        /// </summary>
        private static void ComputePigletMortalityChangeLiveborn(string countryCode, PigletMortalityAnalysisAnimal animal, PigletMortalityPeriodEvent? periodEvent, PigletMortalityPeriodIncrement? increment, bool isBatchSelected, Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> changeLiveborn, ref PigletMortalityAnalysisAnimal previousAnimal)
        {
            // Regroupe les données de PI_PigletMortalityAnalysis par rapport aux dates /
            if (previousAnimal == null || GuidHelper.IsEqual(animal.BreedingEventId, previousAnimal.BreedingEventId) == false)
            {
                PigletMortalityKeyGraph key;

                if (isBatchSelected)
                {
                    // Every live-born key uses the same fixed default(Guid) id, so only the period
                    // text tells entries apart. In batch mode that text is the converted batch
                    // date, the same number a death detail holds in Group, which
                    // UpdatePigletMortalityChange turns back into this text.
                    key = new PigletMortalityKeyGraph { PigletMortalityId = default(Guid), Group = PODateHelper.ConvertValue(animal.BatchEventDate.GetValueOrDefault()).ToString(CultureInfo.InvariantCulture) };

                    if (changeLiveborn.ContainsKey(key) == false)
                    {
                        changeLiveborn.Add(key, new PigletMortalityAnalysisDetail
                        {
                            Group = PODateHelper.ConvertValue(animal.BatchEventDate.GetValueOrDefault()),
                            GroupName = animal.BatchName,
                            TotalLiveBorn = animal.TotalLiveBorn
                        });
                    }
                    else
                    {
                        changeLiveborn[key].TotalLiveBorn += animal.TotalLiveBorn;
                    }
                }
                else
                {
                    // As in the death series, an increment other than month or week adds nothing.
                    if (increment == PigletMortalityPeriodIncrement.ByMonth)
                    {
                        string periodGroup = string.Empty;

                        if (periodEvent == PigletMortalityPeriodEvent.Farrowing)
                        {
                            if (animal.FarrowingDate != null)
                            {
                                // The period is kept as text here. It matches the death detail
                                // because UpdatePigletMortalityChange rebuilds the key from the
                                // same yyyyMM number.
                                periodGroup = animal.FarrowingDate.Value.ToString("yyyyMM", CultureInfo.CurrentCulture);
                            }
                        }
                        else if (periodEvent == PigletMortalityPeriodEvent.Weaning)
                        {
                            if (animal.WeaningDate != null)
                            {
                                periodGroup = animal.WeaningDate.Value.ToString("yyyyMM", CultureInfo.CurrentCulture);
                            }
                        }

                        key = new PigletMortalityKeyGraph { PigletMortalityId = default(Guid), Group = periodGroup };

                        if (changeLiveborn.ContainsKey(key) == false)
                        {
                            // The string group is parsed back to a number to fill Group. A period
                            // with no date stays an empty string here and is given group 0.
                            changeLiveborn.Add(key, new PigletMortalityAnalysisDetail { Group = string.IsNullOrEmpty(periodGroup) ? 0 : int.Parse(periodGroup, CultureInfo.InvariantCulture), TotalLiveBorn = animal.TotalLiveBorn });
                        }
                        else
                        {
                            changeLiveborn[key].TotalLiveBorn += animal.TotalLiveBorn;
                        }
                    }
                    else if (increment == PigletMortalityPeriodIncrement.ByWeek)
                    {
                        string periodGroup = string.Empty;

                        if (periodEvent == PigletMortalityPeriodEvent.Farrowing)
                        {
                            if (animal.FarrowingDate != null)
                            {
                                // The raw week string is used as the key, while
                                // UpdatePigletMortalityChange looks it up through the parsed
                                // integer's invariant text. A match therefore needs both texts to
                                // be equal.
                                periodGroup = PODateHelper.GetWeekNumber(animal.FarrowingDate.Value, countryCode);
                            }
                        }
                        else if (periodEvent == PigletMortalityPeriodEvent.Weaning)
                        {
                            if (animal.WeaningDate != null)
                            {
                                periodGroup = PODateHelper.GetWeekNumber(animal.WeaningDate.Value, countryCode);
                            }
                        }

                        key = new PigletMortalityKeyGraph { PigletMortalityId = default(Guid), Group = periodGroup };

                        if (changeLiveborn.ContainsKey(key) == false)
                        {
                            changeLiveborn.Add(key, new PigletMortalityAnalysisDetail { Group = string.IsNullOrEmpty(periodGroup) ? 0 : int.Parse(periodGroup, CultureInfo.InvariantCulture), TotalLiveBorn = animal.TotalLiveBorn });
                        }
                        else
                        {
                            changeLiveborn[key].TotalLiveBorn += animal.TotalLiveBorn;
                        }
                    }
                }
            }
            // previousAnimal is updated after every row, counted or not, so the comparison is
            // always with the row just before.
            previousAnimal = animal;
        }

        /// <summary>
        /// Rates each cause-period detail as its deaths over the live births of the same period.
        /// Example: 12 deaths in a period with 120 live births give 10.0.
        /// </summary>
        private static void UpdatePigletMortalityChange(Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> change, Dictionary<PigletMortalityKeyGraph, PigletMortalityAnalysisDetail> changeLiveborn)
        {
            // Regroupe les données de PI_PigletMortalityAnalysis par rapport aux dates /
            PigletMortalityKeyGraph key;

            // Details whose period has no live-born entry, or a zero total, keep their rate unset.
            foreach (PigletMortalityAnalysisDetail detail in change.Values)
            {
                // The key is rebuilt from the detail's numeric Group and the fixed id that the
                // live-born entries use.
                key = new PigletMortalityKeyGraph { PigletMortalityId = default(Guid), Group = detail.Group.ToString(CultureInfo.InvariantCulture) };

                if (changeLiveborn.ContainsKey(key) && changeLiveborn[key].TotalLiveBorn > 0)
                {
                    detail.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, detail.PigletMortalityNumber / (decimal)changeLiveborn[key].TotalLiveBorn * 100, 1);
                    detail.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", detail.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                }
            }
        }

        /// <summary>
        /// Collapses the per-cause change rows into one row per period. It sums only the causes in
        /// pigletMortalityIds, or every cause when that list is empty, and rates each period
        /// against the live births of the same period. A null id list or an empty change list
        /// returns an empty list. Example: selected causes with 5 and 7 deaths in a period with 120
        /// live births give a count of 12 and a rate of 10.0.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        public static List<PigletMortalityAnalysisDetail> FilterPigletMortalityChange(List<Guid> pigletMortalityIds, List<PigletMortalityAnalysisDetail> pigletMortalityChange, List<PigletMortalityAnalysisDetail> pigletMortalityChangeLiveborn)
        {
            List<PigletMortalityAnalysisDetail> listePigletMortalityChange = new List<PigletMortalityAnalysisDetail>();

            if (EnumerableHelper.IsNullOrEmpty(pigletMortalityChange) == false && pigletMortalityIds != null)
            {
                foreach (int group in pigletMortalityChange.Select(item => item.Group).Distinct().ToList())
                {
                    // The period name is taken from the first detail found for the group.
                    string name = pigletMortalityChange.Where(item => item.Group == group).FirstOrDefault().GroupName;

                    int number = 0;

                    if (EnumerableHelper.IsNullOrEmpty(pigletMortalityIds))
                    {
                        number = pigletMortalityChange.Where(item => item.Group == group).Sum(item => item.PigletMortalityNumber);
                    }
                    else
                    {
                        // A row counts only when its id is found among the selected ids.
                        number = pigletMortalityChange.Where(item => item.Group == group && pigletMortalityIds.FindAll(item1 => GuidHelper.IsEqual(item1, item.PigletMortalityId)).Count > 0).Sum(item => item.PigletMortalityNumber);
                    }

                    // Live births are looked up by the same period number. A missing entry or a
                    // zero total leaves the rate unset.
                    PigletMortalityAnalysisDetail pigletMortalityChangeLiveborn1 = pigletMortalityChangeLiveborn.Where(item => item.Group == group).FirstOrDefault();
                    PigletMortalityAnalysisDetail detail = new PigletMortalityAnalysisDetail();
                    detail.Group = group;
                    detail.GroupName = name;
                    detail.PigletMortalityNumber = number;

                    if (pigletMortalityChangeLiveborn1 != null && pigletMortalityChangeLiveborn1.TotalLiveBorn > 0)
                    {
                        detail.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, (decimal)number / (decimal)pigletMortalityChangeLiveborn1.TotalLiveBorn * 100, 1);
                        detail.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", detail.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                    }

                    listePigletMortalityChange.Add(detail);
                }
            }
            return listePigletMortalityChange.ToList();
        }

        /// <summary>
        /// Builds a reference series at the career mortality rate on live births. When nothing, or
        /// every displayed cause, is selected, each change row is copied with DeepCopy and given
        /// that rate, keeping its group, name and count. With a partial selection, or with no
        /// career rate, the list is empty.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Utilisation de IsNullOrEmpty() des outils sur la liste pigletMortalityIds")]
        public static List<PigletMortalityAnalysisDetail> FilterPigletMortalityChangePreference(List<Guid> pigletMortalityIds, int pigletMortalityNumber, List<PigletMortalityAnalysisDetail> pigletMortalityChange, decimal? careerMortalityRateOnLiveBorn)
        {
            if (pigletMortalityChange == null)
            {
                throw new ArgumentNullException("pigletMortalityChange");
            }

            List<PigletMortalityAnalysisDetail> listePigletMortalityChange = new List<PigletMortalityAnalysisDetail>();

            // Ajout d'un paramètere PigletMortalityNumber : représente la liste des PigletMortalityId sélectionnés à l'IHM
            // (null si toutes les lignes de la grille sont sélectionnées)
            // Vérifier si le nombre d'éléments sélectionnés dans la liste est différent du nombre affichés dans la grille
            if (EnumerableHelper.IsNullOrEmpty(pigletMortalityIds) || pigletMortalityIds.Count == pigletMortalityNumber)
            {
                // Without a career rate nothing is produced, even for a full selection.
                if (careerMortalityRateOnLiveBorn != null)
                {
                    foreach (PigletMortalityAnalysisDetail graphDetail in pigletMortalityChange)
                    {
                        PigletMortalityAnalysisDetail item = Lanlavik.Data.CloneableManager.DeepCopy(graphDetail);
                        item.Rate = careerMortalityRateOnLiveBorn.Value;
                        item.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", item.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                        listePigletMortalityChange.Add(item);
                    }
                }
            }
            return listePigletMortalityChange;
        }

        /// <summary>
        /// Collapses per-cause group details into one detail per group, keeping only the selected
        /// causes, or all causes when the list is empty. Each group gets its share of the selected
        /// total, and the result is ordered by group. A null id list or an empty input gives an
        /// empty list. Example: selected causes totalling 40 deaths, 10 of them in group 2, give
        /// group 2 a rate of 25.0.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        public static List<PigletMortalityAnalysisDetail> FilterPigletMortalityGoupDistribution(List<Guid> pigletMortalityIds, List<PigletMortalityAnalysisDetail> pigletMortalityAgeDistribution)
        {
            List<PigletMortalityAnalysisDetail> listePigletMortalityAgeDistribution = new List<PigletMortalityAnalysisDetail>();

            if (EnumerableHelper.IsNullOrEmpty(pigletMortalityAgeDistribution) == false && pigletMortalityIds != null)
            {
                // The denominator covers every group of the selected causes, so the group rates
                // add up to about 100.
                int allNumberTotal = 0;
                int number = 0;

                if (EnumerableHelper.IsNullOrEmpty(pigletMortalityIds))
                {
                    allNumberTotal = pigletMortalityAgeDistribution.Sum(item => item.PigletMortalityNumber);
                }
                else
                {
                    allNumberTotal = pigletMortalityAgeDistribution.Where(item => pigletMortalityIds.FindAll(item1 => GuidHelper.IsEqual(item1, item.PigletMortalityId)).Count > 0).Sum(item => item.PigletMortalityNumber);
                }

                foreach (int group in pigletMortalityAgeDistribution.Select(item => item.Group).Distinct().ToList())
                {
                    string name = pigletMortalityAgeDistribution.Where(item => item.Group == group).FirstOrDefault().GroupName;

                    if (EnumerableHelper.IsNullOrEmpty(pigletMortalityIds))
                    {
                        number = pigletMortalityAgeDistribution.Where(item => item.Group == group).Sum(item => item.PigletMortalityNumber);
                    }
                    else
                    {
                        number = pigletMortalityAgeDistribution.Where(item => item.Group == group && pigletMortalityIds.FindAll(item1 => GuidHelper.IsEqual(item1, item.PigletMortalityId)).Count > 0).Sum(item => item.PigletMortalityNumber);
                    }

                    PigletMortalityAnalysisDetail detail = new PigletMortalityAnalysisDetail();
                    detail.Group = group;
                    detail.GroupName = name;
                    detail.PigletMortalityNumber = number;

                    // With a zero total the rate keeps its default, yet RateName is still built
                    // from it below.
                    if (allNumberTotal != 0)
                    {
                        detail.Rate = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, (decimal)number / (decimal)allNumberTotal * 100, 1);
                    }

                    detail.RateName = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.RateName", detail.Rate.ToString("##0.0", CultureInfo.CurrentCulture));
                    listePigletMortalityAgeDistribution.Add(detail);
                }
            }
            return listePigletMortalityAgeDistribution.OrderBy(item => item.Group).ToList();
        }

        /// <summary>
        /// Gives the label of an age class, built from the same bounds CalculAgeGroup uses. Class 0
        /// is the Unspecified1 resource, class 1 runs from 0 to MaxAgeGroup1, and each middle class
        /// runs from the previous bound plus one to its own bound. Class 10, and any class whose
        /// own bound is null, reads as above the previous bound. Example with MaxAgeGroup1 = 3 and
        /// MaxAgeGroup2 = 7: class 1 gives 0-3 and class 2 gives 4-7, each followed by the Days
        /// text. A number outside 0 to 10 gives an empty string.
        /// </summary>
        public static string GetAgeGroupHeader(PreferencePigletMortality preference, int classeNumber)
        {
            if (preference == null)
            {
                throw new ArgumentNullException("preference");
            }

            string result = string.Empty;

            if (classeNumber == 0)
            {
                result = ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Unspecified1");
            }
            else if (classeNumber == 1)
            {
                // Using -1 as the lower bound makes the label start at 0, since the helper adds
                // one.
                result = GetAgeGroupHeaderCompute(-1, preference.MaxAgeGroup1);
            }
            else if (classeNumber == 2)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup1, preference.MaxAgeGroup2);
            }
            else if (classeNumber == 3)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup2, preference.MaxAgeGroup3);
            }
            else if (classeNumber == 4)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup3, preference.MaxAgeGroup4);
            }
            else if (classeNumber == 5)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup4, preference.MaxAgeGroup5);
            }
            else if (classeNumber == 6)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup5, preference.MaxAgeGroup6);
            }
            else if (classeNumber == 7)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup6, preference.MaxAgeGroup7);
            }
            else if (classeNumber == 8)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup7, preference.MaxAgeGroup8);
            }
            else if (classeNumber == 9)
            {
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup8, preference.MaxAgeGroup9);
            }
            else if (classeNumber == 10)
            {
                // Passing null as the upper bound selects the open-ended form.
                result = GetAgeGroupHeaderCompute(preference.MaxAgeGroup9, null);
            }
            return result;
        }

        /// <summary>
        /// Formats a range label from an exclusive lower bound and an inclusive upper bound. With
        /// both set it gives min+1, a dash and max. With only min it gives "&gt;" and min, which
        /// labels the open class a null bound creates in CalculAgeGroup. With no min the result is
        /// empty. Example: (7, 14) gives 8-14 and (14, null) gives &gt;14, each followed by the
        /// Days text.
        /// </summary>
        public static string GetAgeGroupHeaderCompute(int? minValue, int? maxValue)
        {
            string result = string.Empty;

            // cas intermédiaire 25-28j
            if (maxValue != null && minValue != null)
            {
                result = (minValue.Value + 1).ToString(CultureInfo.InvariantCulture) + "-" + maxValue.Value.ToString(CultureInfo.InvariantCulture) + " " + ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Days");
            }
            // plus de x jours
            else if (minValue != null)
            {
                // The ">" label uses min itself, not min+1, because the class holds ages strictly
                // above that bound.
                result = ">" + minValue.Value.ToString(CultureInfo.InvariantCulture) + " " + ApplicationResources.Instance.GetString("Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.Days");
            }
            return result;
        }
    }
}
