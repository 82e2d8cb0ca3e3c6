namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    using System;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Math = Lanlavik.Math;
    using RoundKind = Lanlavik.Math.RoundKind;

    /// <summary>
    /// Base Business rule logic for PreferenceTargetAlert
    /// </summary>
    public static class PreferenceTargetAlertRule
    {
        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static int? ComputeBatchCoveredSowsNumberTarget(int? batchCoveringNumberTarget, int? batchCoveredGiltsNumberTarget)
        {
            if (batchCoveringNumberTarget == null || batchCoveredGiltsNumberTarget == null)
            {
                return null;
            }
            
            // Both numbers are required. The result is the coverings not made on gilts.
            return batchCoveringNumberTarget - batchCoveredGiltsNumberTarget;
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static int? ComputeBatchWeanedPigletsNumberTarget(decimal? careerWeanedPigletsNumberByLitterTarget, int? batchFarrowingNumberTarget)
        {
            if (careerWeanedPigletsNumberByLitterTarget == null || batchFarrowingNumberTarget == null)
            {
                return null;
            }
            
            // For example, 11.5 weaned per litter * 20 farrowings = 230. Fractional products are
            // rounded to a whole number with RoundKind.Up.
            return (int)Math.Round(RoundKind.Up, careerWeanedPigletsNumberByLitterTarget.GetValueOrDefault() * batchFarrowingNumberTarget.GetValueOrDefault(), decimals: 0);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static int? ComputeBatchLivebornNumberTarget(decimal? careerLivebornNumberByLitterTarget, int? batchFarrowingNumberTarget)
        {
            if (careerLivebornNumberByLitterTarget == null || batchFarrowingNumberTarget == null)
            {
                return null;
            }
            
            // This is the live-born count for the group from the per-litter rate and the farrowing
            // number.
            return (int)Math.Round(RoundKind.Up, careerLivebornNumberByLitterTarget.GetValueOrDefault() * batchFarrowingNumberTarget.GetValueOrDefault(), decimals: 0);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static int? ComputeBatchTotalBornNumberTarget(decimal? careerLivebornNumberByLitterTarget, decimal? careerStillbornNumberByLitterTarget, int? batchFarrowingNumberTarget)
        {
            // This is null only when both per-litter values are missing, or when the farrowing
            // number is missing. If only one per-litter value is present, the other counts as zero
            // in the sum.
            if (careerLivebornNumberByLitterTarget == null && careerStillbornNumberByLitterTarget == null || batchFarrowingNumberTarget == null)
            {
                return null;
            }
            
            // For example, (11.5 live + 0.8 still) * 20 farrowings = 246 before rounding to a
            // whole number.
            return (int)Math.Round(RoundKind.Up, (careerLivebornNumberByLitterTarget.GetValueOrDefault(0.0M) + careerStillbornNumberByLitterTarget.GetValueOrDefault(0.0M)) * batchFarrowingNumberTarget.GetValueOrDefault(), decimals: 0);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchFertilityRateTarget(int? batchInPigSowsNumberTarget, int? batchCoveringNumberTarget)
        {
            decimal? result;
            // A zero covering number is turned into null so the percentage never divides by zero.
            // For example, 17 in-pig sows of 20 coverings gives 100 * 17 / 20 = 85.0.
            if (batchInPigSowsNumberTarget == null || batchCoveringNumberTarget == null || batchCoveringNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                // Multiplying by 100 before dividing keeps the result a percentage in decimal
                // precision instead of integer division.
                result = 100 * (decimal)batchInPigSowsNumberTarget.GetValueOrDefault() / batchCoveringNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            // The rate is rounded with RoundKind.Up to one decimal place.
            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchReturnsToHeatRateTarget(int? batchReturnsToHeatNumberTarget, int? batchCoveringNumberTarget)
        {
            decimal? result;
            // A zero covering number yields null rather than a division by zero. For example, 3
            // returns of 20 coverings gives 15.0.
            if (batchReturnsToHeatNumberTarget == null || batchCoveringNumberTarget == null || batchCoveringNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                result = 100 * (decimal)batchReturnsToHeatNumberTarget.GetValueOrDefault() / batchCoveringNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchFarrowingRateTarget(int? batchFarrowingNumberTarget, int? batchCoveringNumberTarget)
        {
            decimal? result;
            // This is farrowings as a percentage of coverings. For example, 18 of 20 gives 90.0.
            // Zero coverings give null.
            if (batchFarrowingNumberTarget == null || batchCoveringNumberTarget == null || batchCoveringNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                result = 100 * (decimal)batchFarrowingNumberTarget.GetValueOrDefault() / batchCoveringNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchTotalBornNumberByLitterTarget(int? batchTotalBornNumberTarget, int? batchFarrowingNumberTarget)
        {
            decimal? result;
            // A zero farrowing number gives null. For example, 250 total born over 20 farrowings
            // gives 12.5 per litter.
            if (batchTotalBornNumberTarget == null || batchFarrowingNumberTarget == null || batchFarrowingNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                result = (decimal)batchTotalBornNumberTarget.Value / batchFarrowingNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchLivebornNumberByLitterTarget(int? batchLivebornNumberTarget, int? batchFarrowingNumberTarget)
        {
            decimal? result;
            // For example, 240 live born over 20 farrowings gives 12.0 per litter. Zero farrowings
            // give null.
            if (batchLivebornNumberTarget == null || batchFarrowingNumberTarget == null || batchFarrowingNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                result = (decimal)batchLivebornNumberTarget.Value / batchFarrowingNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchStillbornRateOnTotalBornTarget(int? batchTotalBornNumberTarget, int? batchLivebornNumberTarget)
        {
            decimal? result;
            // The guard is on total born, the divisor. Zero gives null.
            if (batchTotalBornNumberTarget == null || batchLivebornNumberTarget == null || batchTotalBornNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                // Stillborn pigs are derived as total born minus live born. For example, 260 total
                // and 240 live gives 100 * 20 / 260 = 7.69... before rounding to one decimal.
                result = 100 * (decimal)(batchTotalBornNumberTarget.GetValueOrDefault() - batchLivebornNumberTarget.GetValueOrDefault()) / batchTotalBornNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchWeanedPigletsNumberByLitterTarget(int? batchWeanedPigletsNumberTarget, int? batchWeanedSowsNumberTarget)
        {
            decimal? result;
            // This divides by weaned sows, not by farrowings. Zero weaned sows give null.
            if (batchWeanedPigletsNumberTarget == null || batchWeanedSowsNumberTarget == null || batchWeanedSowsNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                result = (decimal)batchWeanedPigletsNumberTarget.Value / batchWeanedSowsNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchMortalityRateOnLivebornTarget(int? batchLivebornNumberTarget, int? batchWeanedPigletsNumberTarget)
        {
            decimal? result;
            if (batchLivebornNumberTarget == null || batchWeanedPigletsNumberTarget == null || batchLivebornNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                // Losses are live born minus weaned. For example, 240 live and 216 weaned gives
                // 100 * 24 / 240 = 10.0.
                result = 100 * (decimal)(batchLivebornNumberTarget.GetValueOrDefault() - batchWeanedPigletsNumberTarget.GetValueOrDefault()) / batchLivebornNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchMortalityRateOnTotalBornTarget(int? batchTotalBornNumberTarget, int? batchWeanedPigletsNumberTarget)
        {
            decimal? result;
            if (batchTotalBornNumberTarget == null || batchWeanedPigletsNumberTarget == null || batchTotalBornNumberTarget == 0)
            {
                result = null;
            }
            else
            {
                // This is the same loss rate measured against total born. For example, 260 total
                // and 216 weaned gives 100 * 44 / 260 = 16.92... before rounding.
                result = 100 * (decimal)(batchTotalBornNumberTarget.GetValueOrDefault() - batchWeanedPigletsNumberTarget.GetValueOrDefault()) / batchTotalBornNumberTarget;
            }

            if (result == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, result.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static int? ComputeBatchWeanedNumberByYearTarget(int? batchWeanedPigletsNumberTarget, decimal? batchCoveringGroupNumberByYearTarget)
        {
            // The yearly count is per-group weaned multiplied by groups per year. For example, 230
            // * 17.33 = 3985.9, which is rounded to a whole number.
            var res = batchWeanedPigletsNumberTarget == null || batchCoveringGroupNumberByYearTarget == null ? null 
                : (decimal?)(((decimal)batchWeanedPigletsNumberTarget.Value) * batchCoveringGroupNumberByYearTarget);

            if (res == null)
            {
                return null;
            }

            return (int)Math.Round(RoundKind.Up, res.Value, decimals: 0);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static int? ComputeBatchWeanedSowNumberByYearTarget(int? batchFarrowingNumberTarget, decimal? batchCoveringGroupNumberByYearTarget)
        {
            // The farrowing number stands for the weaned sows per group. For example, 20 * 17.33 =
            // 346.6, which is rounded to a whole number.
            var res = batchFarrowingNumberTarget == null || batchCoveringGroupNumberByYearTarget == null ? null
                : (decimal?)(((decimal)batchFarrowingNumberTarget.Value) * batchCoveringGroupNumberByYearTarget);

            if (res == null)
            {
                return null;
            }

            return (int)Math.Round(RoundKind.Up, res.Value, decimals: 0);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeBatchCoveringGroupNumberByYear(int? batchPeriodNumber)
        {
            if (batchPeriodNumber == null || batchPeriodNumber == 0)
            {
                return null;
            }
            
            // This divides 52 by the batch period and rounds to two decimals. A period of 3 gives
            // 17.333..., which is rounded to two places. Zero is guarded because it would
            // otherwise throw DivideByZeroException.
            return Math.Round(RoundKind.Up, 52 / ((decimal)batchPeriodNumber.Value), decimals: 2);
        }

        /// <summary>
        /// Computes the batch period in value of days from the given batch schedule
        /// </summary>
        /// <param name="bs">The given batch schedule</param>
        /// <returns>The batch period in days, as an <c>int?</c>, which can be null if the given batch schedule
        /// doesn't have enough informations</returns>
        public static int? ComputeBatchPeriod(BatchSchedule bs)
        {
            if (bs == null)
            {
                // A missing schedule throws rather than returning null. Null is kept to mean a
                // schedule without enough interval data.
                throw new ArgumentNullException("bs");
            }

            // Without an irregular interval the regular interval is returned unchanged and
            // GroupNumber is ignored. Null comes back only when both intervals are missing.
            if (bs.IrregularInterval == null)
            {
                if (bs.RegularInterval == null)
                {
                    return null;
                }
                else
                {
                    return (int)bs.RegularInterval.Value;
                }
            }

            // From here on the irregular interval is always set, so this null branch is never
            // taken. The cycle is taken as (GroupNumber - 1) regular gaps plus one irregular gap.
            var irregularTotalDays = bs.IrregularInterval == null ? (int?)null : (int)bs.IrregularInterval.Value;
            var regularInterval = bs.RegularInterval == null ? (int?)null : (int)bs.RegularInterval.Value;
            var groupNumberMinus1 = bs.GroupNumber == null ? (int?)null : bs.GroupNumber.Value - 1;
            // With GroupNumber 3 and a regular interval of 21, the regular part is 21 * 2 = 42
            // days.
            var regularTotalDays = regularInterval == null || groupNumberMinus1 == null ? (int?)null
                : regularInterval.Value * groupNumberMinus1.Value;
            // A missing regular interval or GroupNumber makes the whole period null, even though
            // an irregular interval is set.
            var totalDays = regularTotalDays == null || irregularTotalDays == null ? (int?)null
                : regularTotalDays.Value + irregularTotalDays.Value;
            
            var groupNumber = bs.GroupNumber == null ? (int?)null : (int)bs.GroupNumber.Value;

            // This is integer division, so the fraction is dropped. For example, (42 + 28) / 3 =
            // 70 / 3 gives 23. A GroupNumber of zero is not guarded here and would throw
            // DivideByZeroException.
            return totalDays == null || groupNumber == null ? (int?)null : totalDays.Value / groupNumber.Value;
        }

        /// <summary>
        /// Returns a BusinessResult indicating wether the given FarmParitiesNumberPerReformedSowTarget is within
        /// the range of acceptable values or not
        /// </summary>
        /// <param name="entity">The PreferenceTargetAlert entity whose property is to be checked</param>
        /// <param name="farmParitiesNumberPerReformedSowTarget">The value of the displayed value, which will raise a warning if outside the acceptable range</param>
        /// <param name="maxValue">The acceptable range of values</param>
        /// <returns>The BusinessResult of the check</returns>
        /// <remarks>
        /// <para>At time of writing (PORC-6100), this rule does not return an error but a warning in case of a violation</para>
        /// </remarks>
        public static BusinessResult CheckFarmParitiesNumberPerReformedSowTarget(PreferenceTargetAlert entity, decimal? farmParitiesNumberPerReformedSowTarget, decimal? maxValue)
        {
            var ret = new BusinessResult();

            // A null value never raises the warning. If maxValue is null, the lifted comparison is
            // false, so no warning is raised either.
            if (farmParitiesNumberPerReformedSowTarget != null && farmParitiesNumberPerReformedSowTarget > maxValue)
            {
                // The property is named through an expression so the result is attached to that
                // field. maxValue is passed as the message argument.
                ret.AddError(() => entity.FarmParitiesNumberPerReformedSowTarget, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.FarmParitiesNumberPerReformedSowTargetError", maxValue);
            }

            return ret;
        }

        /// <summary>
        /// Returns a BusinessResult indicating wether the given farmFirstFarrowingAgeTarget is within
        /// the range of acceptable values or not
        /// </summary>
        /// <param name="entity">The PreferenceTargetAlert entity whose property is to be checked</param>
        /// <param name="farmFirstFarrowingAgeTarget">The value of the displayed value, which will raise a warning if outside the acceptable range</param>
        /// <param name="minValue">The first value defining the acceptable range</param>
        /// <param name="maxValue">The second value defining the acceptable range</param>
        /// <returns>The BusinessResult of the check</returns>
        /// <remarks>
        /// <para>At time of writing (PORC-6100), this rule does not return an error but a warning in case of a violation</para>
        /// </remarks>
        public static BusinessResult CheckFarmFirstFarrowingAgeTarget(PreferenceTargetAlert entity, decimal? farmFirstFarrowingAgeTarget, decimal? minValue, decimal? maxValue)
        {
            var ret = new BusinessResult();

            // A null minValue or maxValue makes its comparison false, so only the bounds that are
            // present are checked. A null value is never flagged.
            if (farmFirstFarrowingAgeTarget != null && (farmFirstFarrowingAgeTarget < minValue || farmFirstFarrowingAgeTarget > maxValue))
            {
                // Both bounds are passed so the message can show the accepted range.
                ret.AddError(() => entity.FarmFirstFarrowingAgeTarget, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.FarmFirstFarrowingAgeTargetError", minValue, maxValue);
            }

            return ret;
        }

        /// <summary>
        /// Returns the value of preference_CareerWeanedNumberBySowByYearTarget_ComputedFromCareerWeanedPigletsNumberByLitterTargetAndCareerBetweenTwoFarrowingsIntervalTarget
        /// </summary>
        /// <param name="careerWeanedPigletsNumberByLitterTarget">Career weaned piglets number by litter target</param>
        /// <param name="careerBetweenTwoFarrowingsIntervalTarget">Career between two farrowings interval target</param>
        /// <returns>Career weaned number by sow by year target</returns>
        public static decimal? ComputeCareerWeanedNumberBySowByYearTarget(decimal? careerWeanedPigletsNumberByLitterTarget, decimal? careerBetweenTwoFarrowingsIntervalTarget)
        {
            // A year is taken as 365.25 days to average in leap years. For example, 12 weaned per
            // litter with a 150-day interval gives 365.25 * 12 / 150 = 29.22 before rounding to
            // one decimal.
            decimal daysPerYear = 365.25m;
            // A zero interval is turned into null instead of dividing by zero.
            var res = careerWeanedPigletsNumberByLitterTarget == null || careerBetweenTwoFarrowingsIntervalTarget == null || careerBetweenTwoFarrowingsIntervalTarget == 0 ? null
               : daysPerYear * careerWeanedPigletsNumberByLitterTarget / careerBetweenTwoFarrowingsIntervalTarget;

            if (res == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, res.Value, decimals: 1);
        }

        /// <summary>
        /// Computes the value of the preference_CareerWeanedNumberBySowByYearAlert_ComputedFromCareerWeanedPigletsNumberByLitterAlert_CareerBetweenTwoFarrowingsIntervalAlert
        /// </summary>
        /// <param name="careerWeanedPigletsNumberByLitterAlert">career weaned piglets number by litter alert</param>
        /// <param name="careerBetweenTwoFarrowingsIntervalAlert">career between two farrowings interval alert</param>
        /// <returns>Career weaned number by sow by year alert</returns>
        public static decimal? ComputeCareerWeanedNumberBySowByYearAlert(decimal? careerWeanedPigletsNumberByLitterAlert, decimal? careerBetweenTwoFarrowingsIntervalAlert)
        {
            // This uses the same 365.25-day year and zero-interval guard as the target version,
            // applied to the alert inputs.
            decimal daysPerYear = 365.25m;
            var res = careerWeanedPigletsNumberByLitterAlert == null || careerBetweenTwoFarrowingsIntervalAlert == null || careerBetweenTwoFarrowingsIntervalAlert == 0 ? null
               : daysPerYear * careerWeanedPigletsNumberByLitterAlert / careerBetweenTwoFarrowingsIntervalAlert;

            if (res == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, res.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeCareerStillbornRateOnTotalBornTarget(decimal? careerTotalBornNumberByLitterTarget, decimal? careerLivebornNumberByLitterTarget)
        {
            var total = 100;
            // Unlike the group version, this works on per-litter decimals. For example, 13.0 total
            // and 12.0 live gives 100 * 1 / 13 = 7.69... before rounding to one decimal.
            var res = careerTotalBornNumberByLitterTarget == null || careerLivebornNumberByLitterTarget == null || careerTotalBornNumberByLitterTarget == 0 ? null
               : ((decimal)total) * (careerTotalBornNumberByLitterTarget - careerLivebornNumberByLitterTarget) / careerTotalBornNumberByLitterTarget;

            if (res == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, res.Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeCareerStillbornRateOnTotalBornAlert(decimal? careerTotalBornNumberByLitterAlert, decimal? careerLivebornNumberByLitterAlert)
        {
            var total = 100;
            // This is the same formula applied to the alert thresholds. A zero total born gives
            // null.
            var res = careerTotalBornNumberByLitterAlert == null || careerLivebornNumberByLitterAlert == null || careerTotalBornNumberByLitterAlert == 0 ? null
               : ((decimal)total) * (careerTotalBornNumberByLitterAlert - careerLivebornNumberByLitterAlert) / careerTotalBornNumberByLitterAlert;

            if (res == null)
            {
                return null;
            }

            return Math.Round(RoundKind.Up, res.Value, decimals: 1);
        }

        /// <summary>
        /// Compute career mortality rate on live born target value
        /// </summary>
        /// <param name="careerLivebornNumberByLitterTarget">Career live born number target</param>
        /// <param name="careerWeanedPigletsNumberByLitterTarget">Career weaned piglets number target</param>
        /// <returns>Career mortality rate on live born target</returns>
        public static decimal? ComputeCareerMortalityRateOnLivebornTarget(decimal? careerLivebornNumberByLitterTarget, decimal? careerWeanedPigletsNumberByLitterTarget)
        {
            var total = 100;
            // The guard ensures the nullable arithmetic has a value, so .Value cannot throw here.
            // For example, 12.0 live and 10.8 weaned gives 10.0.
            return careerLivebornNumberByLitterTarget == null || careerWeanedPigletsNumberByLitterTarget == null || careerLivebornNumberByLitterTarget == 0 ? (decimal?)null
                : Math.Round(RoundKind.Up, (((decimal)total) * (careerLivebornNumberByLitterTarget - careerWeanedPigletsNumberByLitterTarget) / careerLivebornNumberByLitterTarget).Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeCareerMortalityRateOnLivebornAlert(decimal? careerLivebornNumberByLitterAlert, decimal? careerWeanedPigletsNumberByLitterAlert)
        {
            var total = 100;
            // This is the alert counterpart of the target rate. A zero live-born value gives null.
            return careerLivebornNumberByLitterAlert == null || careerWeanedPigletsNumberByLitterAlert == null || careerLivebornNumberByLitterAlert == 0 ? (decimal?)null
                : Math.Round(RoundKind.Up, (((decimal)total) * (careerLivebornNumberByLitterAlert - careerWeanedPigletsNumberByLitterAlert) / careerLivebornNumberByLitterAlert).Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeCareerMortalityRateOnTotalBornTarget(decimal? careerTotalBornNumberByLitterTarget, decimal? careerWeanedPigletsNumberByLitterTarget)
        {
            var total = 100;
            // For example, 13.0 total and 10.8 weaned gives 100 * 2.2 / 13 = 16.92... before
            // rounding.
            return careerTotalBornNumberByLitterTarget == null || careerWeanedPigletsNumberByLitterTarget == null || careerTotalBornNumberByLitterTarget == 0 ? (decimal?)null
                : Math.Round(RoundKind.Up, (((decimal)total) * (careerTotalBornNumberByLitterTarget - careerWeanedPigletsNumberByLitterTarget) / careerTotalBornNumberByLitterTarget).Value, decimals: 1);
        }

        /// <summary>
        /// Result as defined in the Lanlavik DevSupport Framework.
        /// </summary>
        public static decimal? ComputeCareerMortalityRateOnTotalBornAlert(decimal? careerTotalBornNumberByLitterAlert, decimal? careerWeanedPigletsNumberByLitterAlert)
        {
            var total = 100;
            // This is the alert counterpart measured on total born. A zero total gives null.
            return careerTotalBornNumberByLitterAlert == null || careerWeanedPigletsNumberByLitterAlert == null || careerTotalBornNumberByLitterAlert == 0 ? (decimal?)null
                : Math.Round(RoundKind.Up, (((decimal)total) * (careerTotalBornNumberByLitterAlert - careerWeanedPigletsNumberByLitterAlert) / careerTotalBornNumberByLitterAlert).Value, decimals: 1);
        }
    }
}
