using System;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BatchResults;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Results;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BatchResultRuleTests
    {
        private static readonly DateTime Start = new DateTime(2021, 3, 1);

        // As the batch result screen does it in period mode: the target read from the alert preferences by the
        // criterion's TargetPreference is prorated from the batch period (in weeks) to the filter's days, both ends
        // counted; an int target comes back as a decimal. A batch target is not a prorated preference and comes back
        // as read.
        [Theory]
        [InlineData(Preference.FeedConsumption, false, 140, 2, 2, 30)]
        [InlineData(Preference.CanOutputLoss, true, 70, 1, 6, 70)]
        [InlineData(Preference.BatchCoveringNumberTarget, true, 140, 2, 2, 140)]
        public void TargetProratedToTheFilterDays(Preference preference, bool isInt, int target, int weeks, int lastDay, int expected)
        {
            var alert = new PreferenceTargetAlert { BatchPeriod = weeks, BatchCoveringNumberTarget = target };
            var criterion = new ResultCriterion { TargetPreference = preference };
            object value = PreferenceAttribute.GetValue(alert, criterion.TargetPreference.Value) ?? (isInt ? (object)target : (decimal)target);

            object prorated = BatchResultRule.ProrataPreferenceValue(criterion.TargetPreference.Value, value, alert.BatchPeriod, Start, Start.AddDays(lastDay));

            Assert.Equal(Convert.ToDecimal(expected), Convert.ToDecimal(prorated));
            Assert.Equal(preference == Preference.BatchCoveringNumberTarget ? typeof(int) : typeof(decimal), prorated.GetType());
        }

        // Without a batch period the prorated target is empty; a zero batch period divides by zero.
        [Fact]
        public void MissingOrZeroBatchPeriod()
        {
            Assert.Null(BatchResultRule.ProrataPreferenceValue(Preference.FeedPrice, 14m, null, Start, Start));
            Assert.Throws<DivideByZeroException>(() => BatchResultRule.ProrataPreferenceValue(Preference.FeedPrice, 14m, 0, Start, Start));
        }
    }
}
