using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Xunit;
using MobileBreedingHealthTreatment = Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Health.MobileBreedingHealthTreatment;

namespace Lanlavik.Tests.Porc
{
    public class MobileHealthRuleTests
    {
        // A breeder treatment sent from the mobile for a breeder with no entry date has no lower bound: it is kept when it
        // falls before the output date, and refused after it.
        [Theory]
        [InlineData(10, true)]
        [InlineData(25, false)]
        public void BreederTreatmentWithoutEntryDateIsBoundedByTheOutputOnly(int day, bool valid)
        {
            var product = new MobileVeterinaryProduct { Id = Guid.NewGuid() };
            var treatment = new MobileBreedingHealthTreatment { Id = Guid.NewGuid(), VeterinaryProductId = product.Id, TreatmentDate = new DateTime(2024, 3, day) };
            var report = new StringBuilder();

            var result = Lanlavik.Porc.Core.Mobility.Health.MobileHealthRule.CheckBreederHealthTreatment(treatment, new MobileHealthRule(), "R1", null, new DateTime(2024, 3, 20),
                new List<MobileVeterinaryThird>(), new List<MobileVeterinaryProduct> { product }, new List<MobileHealthReason>(), report, new DateTime(2024, 3, 31));

            Assert.True(result.IsSuccess);
            Assert.Equal(valid, result.Value);
        }
    }
}
