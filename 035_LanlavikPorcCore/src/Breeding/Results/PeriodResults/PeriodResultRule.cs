/*
 * Validates a period result filter made of columns, and computes the difference and gauge values
 * shown for a criterion against another column or against a target preference. Check runs the
 * per-column checks (kind sequence, production units, dates) and the cross-column ordering and
 * uniqueness rules. It merges every BusinessResult into one, so all errors come back together.
 * CalculateDifferenceValue and CalculateDifferenceGauge read a criterion's value by property name.
 * They subtract either another column's value or the target read from PreferenceTargetAlert,
 * through a shared ComputeDifferenceValue that accepts only boxed int and decimal operands.
 * IsActiveFilter reports whether a sow filter sets any restriction at all.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Reflection;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Stateless rule set; every method works only on its arguments and returns a new result.
    /// </summary>
    public static class PeriodResultRule
    {
        #region Check
        /// <summary>
        /// Contrôles effectués sur la classe FilterPeriodResult
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static BusinessResult Check(FilterPeriodResult filter)
        {
            // Columns 1 to 3 are indexed directly below, so the filter must hold at least four
            // columns or the indexer throws.
            if (filter == null) throw new ArgumentNullException("filter");
            
            BusinessResult result = new BusinessResult();
            // The kind-sequence checks pair columns 1 with 2, 2 with 3, and 3 with None. An empty
            // (None) column followed by a filled one is an error. Column 3 can never fail this
            // check because its next kind is None, and column 0 is not checked.
            BusinessResult resultTemp = CheckFilterPeriodResultKind(
                filter.FilterPeriodResultColumns[1], 
                filter.FilterPeriodResultColumns[1].Kind, 
                filter.FilterPeriodResultColumns[2].Kind);
            // resultTemp holds the first check's outcome. Each later result is merged into it, and
            // resultTemp is what the method returns.
            result = CheckFilterPeriodResultKind(
                filter.FilterPeriodResultColumns[2],
                filter.FilterPeriodResultColumns[2].Kind,
                filter.FilterPeriodResultColumns[3].Kind);
            resultTemp.Merge(result);
            result = CheckFilterPeriodResultKind(
                filter.FilterPeriodResultColumns[3],
                filter.FilterPeriodResultColumns[3].Kind,
                PeriodResultKind.None);
            resultTemp.Merge(result);

            // i, j and k count the Target, Differecence and DifferenceGauge columns seen so far.
            // previousKind is the kind of the column just before the current one.
            int i = 0;
            int j = 0;
            int k = 0;
            PeriodResultKind previousKind = PeriodResultKind.None;
            foreach (FilterPeriodResultColumn filterColumn in filter.FilterPeriodResultColumns)
            {
                // These three checks only report errors for Present columns; other kinds pass them
                // without effect.
                result = CheckFilterPeriodResultProductionUnit(filterColumn, filterColumn.SowFilterResult.ProductionUnitIds);
                resultTemp.Merge(result);
                result = CheckFilterPeriodResultDateFrom(filterColumn, filterColumn.DateFrom);
                resultTemp.Merge(result);
                result = CheckFilterPeriodResultDateTo(filterColumn, filterColumn.DateTo);
                resultTemp.Merge(result);
                if (filterColumn.Kind == PeriodResultKind.Present)
                {
                    // A Present column may not directly follow a Target, Differecence or
                    // DifferenceGauge column. For kinds Present, Target, Present, the third column
                    // gets the PeriodBeforeTargetOrDifferenceMandatory error.
                    if (previousKind == PeriodResultKind.Differecence || previousKind == PeriodResultKind.Target || previousKind == PeriodResultKind.DifferenceGauge)
                    {
                        resultTemp.AddError((Expression<Func<PeriodResultKind>>)(() => filterColumn.Kind), PeriodResult.KindTargetInvalid,
                                            "Core.Breeding.Results.PeriodResults.Errors.PeriodBeforeTargetOrDifferenceMandatory");
                    }
                }
                // i is tested before this column's own kind is counted, so a DifferenceGauge is
                // valid only when an earlier column is a Target. The sequence DifferenceGauge,
                // Target fails even though a Target exists.
                if (filterColumn.Kind == PeriodResultKind.DifferenceGauge && i == 0)
                {
                    resultTemp.AddError((Expression<Func<PeriodResultKind>>)(() => filterColumn.Kind), PeriodResult.KindTargetInvalid,
                                        "Core.Breeding.Results.PeriodResults.Errors.TargetBeforeDifferenceGaugeMandatory");
                }
                // Updated only after the order checks, so those checks always compare against the
                // preceding column.
                previousKind = filterColumn.Kind;
                if (filterColumn.Kind == PeriodResultKind.Target)
                {
                    i++;
                }
                if (filterColumn.Kind == PeriodResultKind.Differecence)
                {
                    j++;
                }
                if (filterColumn.Kind == PeriodResultKind.DifferenceGauge)
                {
                    k++;
                }
            }
            // Each duplicate kind is reported once, on the last column of that kind found by
            // FindLastIndex. For Target, Present, Target, the error sits on the third column.
            if (i > 1)
            {
                int itargetcol = filter.FilterPeriodResultColumns.FindLastIndex(item => item.Kind == PeriodResultKind.Target);
                FilterPeriodResultColumn filterColumn = filter.FilterPeriodResultColumns[itargetcol];
                resultTemp.AddError((Expression<Func<PeriodResultKind>>)(() => filterColumn.Kind), PeriodResult.KindTargetInvalid,
                                        "Core.Breeding.Results.PeriodResults.Errors.OneTargetColumnPermitted");
            }
            if (j > 1)
            {
                int idiffcol = filter.FilterPeriodResultColumns.FindLastIndex(item => item.Kind == PeriodResultKind.Differecence);
                FilterPeriodResultColumn filterColumn = filter.FilterPeriodResultColumns[idiffcol];
                resultTemp.AddError((Expression<Func<PeriodResultKind>>)(() => filterColumn.Kind), PeriodResult.KindDifferenceValueInvalid,
                                    "Core.Breeding.Results.PeriodResults.Errors.OneDifferenceValueColumnPermitted");
            }
            if (k > 1)
            {
                // Same single-report pattern for DifferenceGauge, using its own error kind
                // KindDifferenceGaugeInvalid.
                int idiffcol = filter.FilterPeriodResultColumns.FindLastIndex(item => item.Kind == PeriodResultKind.DifferenceGauge);
                FilterPeriodResultColumn filterColumn = filter.FilterPeriodResultColumns[idiffcol];
                resultTemp.AddError((Expression<Func<PeriodResultKind>>)(() => filterColumn.Kind), PeriodResult.KindDifferenceGaugeInvalid,
                                    "Core.Breeding.Results.PeriodResults.Errors.OneDifferenceValueColumnPermitted");
            }

            return resultTemp;
        }
        #endregion
        #region CheckFilterPeriodResultDateFrom
        /// <summary>
        /// Controle la date de période pour une colonne sélectionnée
        /// </summary>
        /// <param name="filterColumn"></param>
        /// <param name="dateFrom"></param>
        /// <returns></returns>
        public static BusinessResult CheckFilterPeriodResultDateFrom(FilterPeriodResultColumn filterColumn, DateTime? dateFrom)
        {
            if (filterColumn == null)
                throw new ArgumentNullException("filterColumn");

            BusinessResult result = new BusinessResult();

            // Only Present columns need a start date; columns of any other kind accept a null
            // DateFrom.
            if (filterColumn.Kind == PeriodResultKind.Present && !dateFrom.HasValue)
                result.AddError((Expression<Func<DateTime?>>)(() => filterColumn.DateFrom), PeriodResult.DateMandatory, "Core.Breeding.Results.PeriodResults.Errors.DateMandatory");

            return result;
        }
        #endregion

        #region CheckFilterPeriodResultDateTo
        /// <summary>
        /// Controle la date de période pour une colonne sélectionnée
        /// </summary>
        /// <param name="filterColumn"></param>
        /// <param name="dateTo"></param>
        /// <returns></returns>
        public static BusinessResult CheckFilterPeriodResultDateTo(FilterPeriodResultColumn filterColumn, DateTime? dateTo)
        {
            if (filterColumn == null)
                throw new ArgumentNullException("filterColumn");

            BusinessResult result = new BusinessResult();

            // Both errors below can be added for the same Present column; other kinds skip date
            // checks entirely.
            if (filterColumn.Kind == PeriodResultKind.Present)
            {
                if (!dateTo.HasValue)
                {
                    result.AddError((Expression<Func<DateTime?>>)(() => filterColumn.DateTo), PeriodResult.DateMandatory, "Core.Breeding.Results.PeriodResults.Errors.DateMandatory");
                }
                // The order test runs even when dateTo is null, and it compares against the
                // column's own DateFrom rather than a parameter. How a null side compares is left
                // to DateHelper.IsGreaterThan.
                if (DateHelper.IsGreaterThan(filterColumn.DateFrom, dateTo))
                {
                    result.AddError((Expression<Func<DateTime?>>)(() => filterColumn.DateTo), PeriodResult.DateError, "Core.Breeding.Results.PeriodResults.Errors.DateError");
                }
            }

            return result;
        }
        #endregion

        #region CheckFilterPeriodResultProductionUnit
        /// <summary>
        /// Controle des unités de production d'une colonne sélectionnée
        /// </summary>
        /// <param name="filterColumn"></param>
        /// <param name="productionUnitIds"></param>
        /// <returns></returns>
        public static BusinessResult CheckFilterPeriodResultProductionUnit(FilterPeriodResultColumn filterColumn, List<Guid> productionUnitIds)
        {
            BusinessResult result = new BusinessResult();
            
            if (filterColumn == null)
                throw new ArgumentNullException("filterColumn");

            // An empty production unit list fails only for Present columns. The list itself is
            // read for every column.
            if (filterColumn.Kind == PeriodResultKind.Present && !productionUnitIds.Any())
                result.AddError((Expression<Func<List<Guid>>>)(() => filterColumn.SowFilterResult.ProductionUnitIds), PeriodResult.ProductionUnitIdsError, "Core.Breeding.Results.PeriodResults.Errors.ProductionUnitError");

            return result;
        }
        #endregion

        #region CheckFilterPeriodResultKind
        /// <summary>
        /// Controle le type d'une colonne sélectionnée
        /// </summary>
        /// <param name="filterColumn"></param>
        /// <param name="kind"></param>
        /// <param name="nextKind"></param>
        /// <returns></returns>
        public static BusinessResult CheckFilterPeriodResultKind(FilterPeriodResultColumn filterColumn, PeriodResultKind kind, PeriodResultKind? nextKind)
        {
            if (filterColumn == null)
                throw new ArgumentNullException("filterColumn");

            BusinessResult result = new BusinessResult();
            // Errors when this column is None but the next one is not. Because a lifted comparison
            // of null with None is true, a null nextKind also counts as different and errors.
            if (kind == PeriodResultKind.None && nextKind != PeriodResultKind.None)
            {
                result.AddError((Expression<Func<PeriodResultKind>>)(() => filterColumn.Kind), PeriodResult.KindError, "Core.Breeding.Results.PeriodResults.Errors.DeleteLastColumn");
            }
            
            return result;
        }
        #endregion
        
        /// <summary>
        /// Calcule la valeur de différence pour un critère.
        /// </summary>
        /// <param name="resultCriterions"></param>
        /// <param name="criterion"></param>
        /// <param name="filter"></param>
        /// <param name="preferenceTargetAlert"></param>
        /// <param name="differenceReferenceColumnNo"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Utilisation du IsNullOrEmpty() des outils sur la liste resultCriterions")]
        public static string CalculateDifferenceValue(
            Dictionary<int, List<PeriodResultCriterion>> resultCriterions, 
            ResultCriterion criterion,
            FilterPeriodResult filter,
            PreferenceTargetAlert preferenceTargetAlert,
            int? differenceReferenceColumnNo,
            string format)
        {
            string differenceValue = null;
            // Starts as an empty criterion and is replaced by the row looked up below; it is
            // returned only indirectly through the computed value.
            PeriodResultCriterion periodResultCriterion = new PeriodResultCriterion();
            object firstValue = null;
            // With a null or empty dictionary, nothing is checked and the method returns null. The
            // argument checks below run only when results exist.
            if (!EnumerableHelper.IsNullOrEmpty(resultCriterions))
            {
                if (criterion == null) throw new ArgumentNullException("criterion");
                if (filter == null) throw new ArgumentNullException("filter");
                
                object value2 = null;
                // Key 1 holds the first column's results, and its XX-class row supplies the value
                // from which the reference is subtracted. First throws if that key or row is
                // missing.
                periodResultCriterion = resultCriterions[1].First(item => item.Classe == "XX");
                if (periodResultCriterion != null && PropertyUtils.GetValueProperty(periodResultCriterion, criterion.PropertyName, out firstValue))
                {
                    value2 = firstValue;
                }
                // differenceReferenceColumnNo is 1-based: it keys resultCriterions directly, but
                // is reduced by one to index FilterPeriodResultColumns. It must have a value.
                int columnNo = differenceReferenceColumnNo.Value - 1;
                if (filter.FilterPeriodResultColumns[columnNo].Kind == PeriodResultKind.Present)
                {
                    int coef = 1;
                    // coef flips the sign when the first column's period ends before the reference
                    // column's period. The difference then reads as the later period minus the
                    // earlier one. For example, first 10 and reference 12, with the first ending
                    // earlier, give (10 - 12) × -1 = 2. When the end dates are equal, the result
                    // is first minus reference.
                    if (DateHelper.IsLessThan(filter.FilterPeriodResultColumns[0].DateTo.Value, filter.FilterPeriodResultColumns[columnNo].DateTo.Value))
                    {
                        coef = -1;
                    }
                    // A reference column with no results, or a missing one, leaves the returned
                    // value null.
                    if (resultCriterions.ContainsKey(differenceReferenceColumnNo.Value) && resultCriterions[differenceReferenceColumnNo.Value].Any())
                    {
                        periodResultCriterion = resultCriterions[differenceReferenceColumnNo.Value].First(item => item.Classe == "XX");
                        if (periodResultCriterion != null && PropertyUtils.GetValueProperty(periodResultCriterion, criterion.PropertyName, out firstValue))
                        {
                            differenceValue = DifferenceString(value2, firstValue, format, coef);
                        }
                    }
                }
                else if (filter.FilterPeriodResultColumns[columnNo].Kind == PeriodResultKind.Target)
                {
                    // A Target reference uses the preference value selected by TargetPreference,
                    // with no sign flip: first-column value minus target. Criteria without a
                    // TargetPreference, and reference kinds other than Present or Target, return
                    // null.
                    if (criterion.TargetPreference.HasValue)
                    {
                        object secondValue = PreferenceAttribute.GetValue(preferenceTargetAlert, criterion.TargetPreference.Value);
                        differenceValue = DifferenceString(value2, secondValue, format);
                    }
                }
            }
            return differenceValue;
        }

        /// <summary>
        /// Calcule la valeur de différence pour jauge.
        /// </summary>
        /// <param name="periodResultCriterion"></param>
        /// <param name="criterion"></param>
        /// <param name="preferenceTargetAlert"></param>
        /// <returns></returns>
        public static decimal? CalculateDifferenceGauge(PeriodResultCriterion periodResultCriterion, ResultCriterion criterion, PreferenceTargetAlert preferenceTargetAlert)
        {
            // Only preferenceTargetAlert is required. A null criterion, or a missing
            // TargetPreference or StandardDeviation, returns null. A null periodResultCriterion or
            // an unreadable property leaves value1 null, which makes the difference null too.
            if (preferenceTargetAlert == null) throw new ArgumentNullException("preferenceTargetAlert");

            decimal? differenceGauge = null;
            if (criterion != null)
            {
                if (criterion.TargetPreference.HasValue)
                {
                    if (criterion.StandardDeviation.HasValue)
                    {
                        object firstValue = null;
                        object value1 = null;
                        if (periodResultCriterion != null && PropertyUtils.GetValueProperty(periodResultCriterion, criterion.PropertyName, out firstValue))
                        {
                            value1 = firstValue;
                        }
                        // The target is always read from preferences here; no other column takes
                        // part in a gauge.
                        object value2 = PreferenceAttribute.GetValue(preferenceTargetAlert, criterion.TargetPreference.Value);
                        differenceGauge = ComputeDifferenceValue(value1, value2);
                        if (differenceGauge.HasValue)
                        {
                            // Expresses the gap in standard deviations, signed by
                            // StandardDeviationDirection (1 when unset). For example, value 12.5,
                            // target 12, deviation 0.25 and direction -1 give 0.5 / 0.25 × -1 =
                            // -2.
                            differenceGauge = (decimal)(differenceGauge / criterion.StandardDeviation * criterion.StandardDeviationDirection.GetValueOrDefault(1));
                        }
                    }
                }
            }
            return differenceGauge;
        }

        /// <summary>
        /// Overload used for target differences, where the sign is never flipped.
        /// </summary>
        private static string DifferenceString(object value1, object value2, string format)
        {
            return DifferenceString(value1, value2, format, 1);
        }
        private static string DifferenceString(object value1, object value2, string format, int coef)
        {
            decimal? difference = ComputeDifferenceValue(value1, value2);
            // A null difference stays null after multiplying by coef, and string.Format writes a
            // null argument as empty text. Unusable operands therefore yield the format's literal
            // text with an empty placeholder.
            return string.Format(CultureInfo.CurrentCulture, format, difference * coef);
        }
        /// <summary>
        /// The as casts succeed only for boxed values of exactly decimal or int. Any other type, or
        /// null, fails every branch and returns null. The decimal pair is tried first, and mixed
        /// int/decimal pairs are widened to decimal.
        /// </summary>
        private static decimal? ComputeDifferenceValue(object value1, object value2)
        {
            decimal? difference = null;
            decimal? decimalFirstValue = value1 as decimal?;
            decimal? decimalSecondValue = value2 as decimal?;
            int? intFirstValue = value1 as int?;
            int? intSecondValue = value2 as int?;
            if (decimalFirstValue != null && decimalSecondValue != null)
            {
                difference = decimalFirstValue.Value - decimalSecondValue.Value;
            }
            else if (intFirstValue != null && intSecondValue != null)
            {
                difference = intFirstValue.Value - intSecondValue.Value;
            }
            else if (intFirstValue != null && decimalSecondValue != null)
            {
                difference = intFirstValue.Value - decimalSecondValue.Value;
            }
            else if (decimalFirstValue != null && intSecondValue != null)
            {
                difference = decimalFirstValue.Value - intSecondValue.Value;
            }
            return difference;
        }

        #region IsActiveFilter
        /// <summary>
        /// Vérifie si le filtre passé en parametre est actif
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static bool IsActiveFilter(SowFilterResult filter)
        {
            // Returns false only when every listed criterion is empty, unset or None; any single
            // one set makes the filter active. Expects a non-null filter, since its members are
            // read directly.
            if (GuidHelper.IsNullOrEmpty(filter.BatchId)
                && EnumerableHelper.IsNullOrEmpty(filter.BirthThirdIds)
                && EnumerableHelper.IsNullOrEmpty(filter.BreedIds)
                && !filter.EntryDateMax.HasValue
                && !filter.EntryDateMin.HasValue
                && !filter.EventDateMax.HasValue
                && !filter.EventDateMin.HasValue
                && !filter.EventKind.HasValue
                && string.IsNullOrEmpty(filter.FatherAdditionalNo)
                && EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds)
                && string.IsNullOrEmpty(filter.MotherAdditionalNo)
                && EnumerableHelper.IsNullOrEmpty(filter.OriginThirdIds)
                && !filter.Parity.HasValue
                && !filter.ParityMax.HasValue
                && filter.Presence == SowFilterPresence.None
                && string.IsNullOrEmpty(filter.RegisterNo)
                && EnumerableHelper.IsNullOrEmpty(filter.Remarks)
                && !filter.ToCull.HasValue
                && EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
