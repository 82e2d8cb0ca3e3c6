using System;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class HealthTreatmentRuleTests
    {
        // As the breeder treatment input selects the females to treat: each gilt status is dropped by its own flag
        // (a gilt also by "gilts"), a sow by "sows"; the parity filter compares the last event's parity.
        [Theory]
        [InlineData(GiltStatus.NotCycled, true, true, false, true, null, null, false)]
        [InlineData(GiltStatus.Cycled, true, true, true, false, null, null, false)]
        [InlineData(GiltStatus.Cycled, true, false, true, true, null, null, false)]
        [InlineData(GiltStatus.None, false, true, true, true, null, null, false)]
        [InlineData(GiltStatus.None, true, false, false, false, null, null, true)]
        [InlineData(GiltStatus.None, true, true, true, true, CompareOperator.Higher, 2, true)]
        [InlineData(GiltStatus.None, true, true, true, true, CompareOperator.Lower, 3, false)]
        [InlineData(GiltStatus.None, true, true, true, true, CompareOperator.HigherOrEqual, 3, true)]
        public void BreederSelection(GiltStatus status, bool sows, bool gilts, bool notCycled, bool cycled, CompareOperator? op, int? parity, bool allowed)
        {
            var breeder = new AnimalLivestockInventory { Sex = Sex.Female, GiltStatus = status, EventParity = 3, EventDate = new DateTime(2021, 1, 4) };
            var filter = new HealthTreatmentBreederParams
            {
                IncludeSows = sows, IncludeGilts = gilts, IncludeNotCycledGilts = notCycled, IncludeCycledGilts = cycled,
                OperatorParity = op, Parity = parity, TreatmentDate = new DateTime(2021, 2, 1),
            };

            Assert.Equal(allowed, HealthTreatmentRule.IsBreederAllowed(breeder, filter));
        }

        // A treatment must fall between the breeder's entry and exit; past a transfer exit the message names the
        // transfer date, past any other exit the culling date.
        [Theory]
        [InlineData(1, null, true, 0)]
        [InlineData(-1, null, false, 0)]
        [InlineData(40, true, false, 1)]
        [InlineData(40, false, false, 2)]
        public void TreatmentDateWithinEntryAndExit(int daysAfterEntry, bool? transferExit, bool ok, int message)
        {
            DateTime entry = new DateTime(2021, 1, 4);
            DateTime? exit = transferExit.HasValue ? entry.AddDays(30) : (DateTime?)null;
            BreedingEventNature? nature = transferExit == true ? BreedingEventNature.OutputTransfer : BreedingEventNature.OutputStandard;

            var result = BreederHealthTreatmentRule.CheckTreatmentDate(entry.AddDays(daysAfterEntry), entry, exit, nature);

            Assert.Equal(ok, result.IsSuccess);
            Assert.Equal(message == 1, result.HasViolations(BusinessErrorKindsCore.Health.BreederHealthTreatmentDateHigherThanTransfertDate));
            Assert.Equal(message == 2, result.HasViolations(BusinessErrorKindsCore.Health.BreederHealthTreatmentDateHigherThanCullingDate));
        }
    }
}
