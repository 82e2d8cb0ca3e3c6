/*
 * Aggregates breeding period results in two ways: it counts batch events per batch, both overall
 * and by parity, and it sums semi-elaborated criteria by class. UpdateBatchCounters keeps an
 * overall counter under parity 0 in a dictionary the caller owns and passes in, and with parity
 * management it also keeps a per-parity counter beside it.
 * CalculationOfSumSemiElaboratedG3TCriteria sorts the criteria, folds each class into one row by
 * reflection over its nullable properties, and returns the "XX" class first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Represents utilitary class for business rules related to period result criteria
    /// </summary>
    public static partial class PeriodResultCriterionRule
    {
        /// <summary>
        /// Updates the counters of a batch, globally and by parity
        /// </summary>
        /// <param name="batchId">Batch identifier</param>
        /// <param name="parityManagement">Whether counters are also kept by parity</param>
        /// <param name="parity">Parity</param>
        /// <param name="parityMax">Maximum parity</param>
        /// <param name="append">Whether a missing batch counter is created</param>
        /// <param name="batchColumn">Column to increment</param>
        /// <param name="batchCounters">Batch counters</param>
        private static void UpdateBatchCounters(Guid batchId, bool parityManagement, int parity, int? parityMax, bool append, int batchColumn, Dictionary<PeriodResultCriterionBatchKey, PeriodResultCriterionBatch> batchCounters)
        {
            if (batchCounters == null)
            {
                throw new ArgumentNullException("batchCounters");
            }

            // With parity management, parities above parityMax share the top bucket. For example,
            // parity 7 with parityMax 5 is counted under parity 5. When parityManagement is true,
            // parityMax must have a value, or .Value throws.
            int parityAdjusted = 0;
            PeriodResultCriterionBatchKey key2 = new PeriodResultCriterionBatchKey();
            PeriodResultCriterionBatchKey key1 = new PeriodResultCriterionBatchKey() { BatchId = batchId, Parity = 0 };
            if (parityManagement)
            {
                parityAdjusted = parity > parityMax.Value ? parityMax.Value : parity;
                key2 = new PeriodResultCriterionBatchKey() { BatchId = batchId, Parity = parityAdjusted };
            }

            PeriodResultCriterionBatch batch1 = null;
            PeriodResultCriterionBatch batch2 = null;

            // The overall counter is always stored under parity 0, whatever the actual parity.
            if (batchCounters.ContainsKey(key1))
            {
                batch1 = batchCounters[key1];
            }

            if (parityManagement && batchCounters.ContainsKey(key2))
            {
                batch2 = batchCounters[key2];
            }

            // A missing overall counter is created only when append is true, and the per-parity
            // counter is created with it. When append is false and the overall counter is absent,
            // nothing is created or incremented.
            if (batch1 == null & append)
            {
                batch1 = new PeriodResultCriterionBatch() { BatchId = batchId, Parity = 0 };
                batchCounters.Add(key1, batch1);
                
                if (parityManagement)
                {
                    batch2 = new PeriodResultCriterionBatch() { BatchId = batchId, Parity = parityAdjusted };
                    batchCounters.Add(key2, batch2);
                }
            }
            else
            {
                // This runs whether append is true or false: once an overall counter exists, a
                // missing per-parity counter is added, so batch2 is never null in the increments
                // below.
                if (parityManagement && batch1 != null && batch2 == null)
                {
                    batch2 = new PeriodResultCriterionBatch() { BatchId = batchId, Parity = parityAdjusted };
                    batchCounters.Add(key2, batch2);
                }
            }

            if (batch1 != null)
            {
               
                // Only columns 2 to 5 are counted: covering, output, farrowing and weaning. Any
                // other value leaves both counters unchanged.
                if (batchColumn == 2)
                {
                    batch1.NumberOfCovering++;

                    if (parityManagement)
                    {
                        batch2.NumberOfCovering++;
                    }
                }
                else if (batchColumn == 3)
                {
                    batch1.NumberOfOutput++;

                    if (parityManagement)
                    {
                        batch2.NumberOfOutput++;
                    }
                }
                else if (batchColumn == 4)
                {
                    batch1.NumberOfFarrowing++;

                    if (parityManagement)
                    {
                        batch2.NumberOfFarrowing++;
                    }
                }
                else if (batchColumn == 5)
                {
                    batch1.NumberOfWeaning++;

                    if (parityManagement)
                    {
                        batch2.NumberOfWeaning++;
                        
                    }
                }
            }
        }

        #region Rules for Preparation

        /// <summary>
        /// Calculation of sum of Semi-elaborated G3T criteria.
        /// </summary>
        /// <param name="periodResultSemiElaboratedCriterionList">Semi elaborated criteria list.</param>
        /// <returns>List of criteria.</returns>
        public static List<PeriodResultSemiElaboratedCriterion> CalculationOfSumSemiElaboratedG3TCriteria(List<PeriodResultSemiElaboratedCriterion> periodResultSemiElaboratedCriterionList)
        {
            List<PeriodResultSemiElaboratedCriterion> groupedG3tCriteria = new List<PeriodResultSemiElaboratedCriterion>();
            List<PeriodResultSemiElaboratedCriterion> TemporaryList = new List<PeriodResultSemiElaboratedCriterion>();
            // A null list throws ArgumentNullException from Any. An empty list, or one that fails
            // the grouping check, gives back an empty list.
            string oldClass = string.Empty;
            // Check that every semi-elaborated criterion shares the production unit or the month of the first one
            if (periodResultSemiElaboratedCriterionList.Any())
            {
                DateTime? currentMonth = periodResultSemiElaboratedCriterionList[0].EndDate;
                Guid? currentProductionUnitId = periodResultSemiElaboratedCriterionList[0].ProductionUnitId;
                bool canGroup = true;
                foreach (var item in periodResultSemiElaboratedCriterionList)
                {
                    // The loop stops only when an item differs from the first in both production
                    // unit and end date. The end dates are compared by date only, so an item that
                    // matches on either one passes.
                    if (!Lanlavik.GuidHelper.IsEqual(currentProductionUnitId, item.ProductionUnitId)
                        && !Lanlavik.DateHelper.IsEqualTo(currentMonth, item.EndDate, Lanlavik.DateComparisonType.DateOnly))
                    {
                        canGroup = false;
                        break;
                    }
                }

                if (canGroup)
                {
                    // Sort by class, then by production unit
                    List<PeriodResultSemiElaboratedCriterion> list = periodResultSemiElaboratedCriterionList.OrderBy(item => item.Classe).ThenBy(item => item.ProductionUnitId).ToList();
                    oldClass = list[0].Classe;

                    PeriodResultSemiElaboratedCriterion tempCriterion = new PeriodResultSemiElaboratedCriterion();
                    tempCriterion.Classe = list[0].Classe;
                    foreach (var item in list)
                    {
                        // A change of class closes the current group. The last group is added
                        // after the loop ends.
                        if (item.Classe != oldClass)
                        {
                            groupedG3tCriteria.Add(tempCriterion);
                            tempCriterion = new PeriodResultSemiElaboratedCriterion();
                            tempCriterion.Classe = item.Classe;
                            oldClass = item.Classe;
                        }
                        // The group spans from the earliest start date to the latest end date of
                        // its items. Every item must have both dates, because .Value throws on
                        // null.
                        tempCriterion.StartDate = Lanlavik.Porc.Common.PODateHelper.Min(tempCriterion.StartDate.GetValueOrDefault(DateTime.MaxValue), item.StartDate.Value);
                        tempCriterion.EndDate = Lanlavik.Porc.Common.PODateHelper.Max(tempCriterion.EndDate.GetValueOrDefault(DateTime.MinValue), item.EndDate.Value);

                        // Only decimal?, int? and bool? properties are merged. Dates, Classe and
                        // ProductionUnitId are not copied this way, so a grouped row has no
                        // production unit.
                        foreach (PropertyInfo propertyInfo in typeof(PeriodResultSemiElaboratedCriterion).GetProperties())
                        {
                            if (propertyInfo.PropertyType == typeof(decimal?))
                            {
                                decimal? value = (decimal?)propertyInfo.GetValue(item);
                                // Null values are skipped, so a sum stays null only when every
                                // item is null. For example, 3, null and 4 sum to 7.
                                if (value != null)
                                {
                                    propertyInfo.SetValue(tempCriterion, ((decimal?)propertyInfo.GetValue(tempCriterion)).GetValueOrDefault() + (decimal?)propertyInfo.GetValue(item));
                                }
                            }
                            else if (propertyInfo.PropertyType == typeof(int?))
                            {
                                int? value = (int?)propertyInfo.GetValue(item);
                                if (value != null)
                                {
                                    propertyInfo.SetValue(tempCriterion, ((int?)propertyInfo.GetValue(tempCriterion)).GetValueOrDefault() + (int?)propertyInfo.GetValue(item));
                                }
                            }
                            else if (propertyInfo.PropertyType == typeof(bool?))
                            {
                                // A nullable bool becomes true once any item in the class is true.
                                // Until then it takes the current item's value, so false followed
                                // by null ends as null.
                                if (propertyInfo.Name == "StartProductionStatus")
                                {
                                    tempCriterion.StartProductionStatus = (tempCriterion.StartProductionStatus == true) ? true : (bool?)propertyInfo.GetValue(item);
                                }
                                else
                                {
                                    propertyInfo.SetValue(tempCriterion, ((bool?)propertyInfo.GetValue(tempCriterion) == true) ? true : (bool?)propertyInfo.GetValue(item));
                                }
                            }
                        }
                    }

                    groupedG3tCriteria.Add(tempCriterion);
                }
            }

            // Rows of class "XX" come first. The other classes follow in the order the sort gave
            // them.
            TemporaryList.AddRange(groupedG3tCriteria.Where(item => item.Classe == "XX"));
            TemporaryList.AddRange(groupedG3tCriteria.Where(item => item.Classe != "XX"));
            return TemporaryList;
        }

        #endregion Rules for Preparation
    }
}
