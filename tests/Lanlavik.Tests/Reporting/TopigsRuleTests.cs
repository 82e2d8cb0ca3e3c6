using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
using Lanlavik.Porc.Core.Specific.Topigs;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using Xunit;

namespace Lanlavik.Tests.Reporting
{
    public class TopigsRuleTests
    {
        // As the delivery report asks for its tattooed items: one row per tattooing, numbered in order, the French
        // tattoo split into site, year and order, the register number derived from the tattoo when none is stored,
        // the breed found by its id.
        [Fact]
        public void TattooedItemsIterationGivesOneFormattedRowPerTattooing()
        {
            var breed = new Breed { Id = Guid.NewGuid(), Code = "LW", Name = "Large White" };
            var tattooings = new List<DeliveryTattooing>
            {
                new DeliveryTattooing { TattooingNo = "1234567202100042", BreedId = breed.Id },
                new DeliveryTattooing { TattooingNo = "1234567202100043", RegisterNo = "R-43", BreedId = Guid.NewGuid() }
            };
            var e = new NeedDataEventArgs<Iteration>(new Iteration("DELIVERYTATTOOEDITEM", "DELIVERYTATTOOEDITEM"), null);

            new TopigsRule().DeliveryReportNeedIterationData(e, tattooings, new[] { breed }, IdentificationKind.French, null, 20);

            IDataReader rows = e.DataSource;
            Assert.True(rows.Read());
            Assert.Equal(new object[] { 1, "1234567.2021.00042", "10042", "Large White" }, new[] { rows["LineNo"], rows["TattooingNo"], rows["RegisterNo"], rows["BreedName"] });
            Assert.True(rows.Read());
            Assert.Equal(new object[] { 2, "1234567.2021.00043", "R-43", string.Empty }, new[] { rows["LineNo"], rows["TattooingNo"], rows["RegisterNo"], rows["BreedName"] });
            Assert.False(rows.Read());
        }
    }
}
