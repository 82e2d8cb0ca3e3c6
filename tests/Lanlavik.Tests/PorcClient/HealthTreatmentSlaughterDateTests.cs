using System;
using Lanlavik.Porc.Core.Health;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    // The earliest slaughter date that the breeder treatment log (037 Health LogBreederHealthTreatmentGroupView) shows
    // for a treatment: its date plus its duration and the product's withdrawal period, none without a period.
    public class HealthTreatmentSlaughterDateTests
    {
        [Theory]
        [InlineData(10, "2026-03-16")]
        [InlineData(0, null)]
        [InlineData(null, null)]
        public void TheSlaughterDateAddsTheDurationAndTheWithdrawalPeriod(int? withdrawalPeriod, string expected)
        {
            DateTime? date = HealthRule.CalculateSlaughterDateMin(withdrawalPeriod, new DateTime(2026, 3, 1), 5);

            Assert.Equal(expected == null ? (DateTime?)null : DateTime.Parse(expected), date);
        }
    }
}
