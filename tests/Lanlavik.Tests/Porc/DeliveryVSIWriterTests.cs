/*
 * Fills an ExportGeneticData in memory, has DeliveryVSIWriter.FormatData write it, and loads the
 * output as an XDocument. It then reads the BRD elements, one per delivery, and their ANI
 * children. Units, deliveries, tattooings, thirds, births, sows and boars are linked only through
 * the ids used as dictionary keys. So every entry must carry the same id the other objects point
 * to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Exports;
using Lanlavik.Porc.Core.Genetic.Exports.Deliveries;
using Lanlavik.Porc.Core.Thirds;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class DeliveryVSIWriterTests
    {
        // As the genetic export writes a delivery file, read back: the recipient type and number depend on the third's function.
        [Theory]
        [InlineData(ThirdFunction.IACenter, "CIA", "C77")]
        [InlineData(ThirdFunction.Farm, "ELV", "12345")]
        public void DeliveryWrittenAndReadBack(ThirdFunction recipientFunction, string expectedType, string expectedNumber)
        {
            // The site number carries the "FR" country prefix. The expected IdentifOri keeps only
            // "99999", without it.
            var unit = new ProductionUnit { Id = Guid.NewGuid(), SiteNumber = "FR99999", Address = new PostalAddress { CountryCodeISO = "FR" } };
            // The third's country is lower case, yet PaysDest is expected as "FR". An IA-centre
            // recipient is expected to be identified by CenterAINumber, and a farm by its site
            // number without the prefix.
            var third = new ExportGeneticThird { Id = Guid.NewGuid(), Country = "fr", SiteNumber = "FR12345", CenterAINumber = "C77", ThirdFunctions = new List<ThirdFunction> { recipientFunction } };
            var delivery = new ExportGeneticDelivery { Id = Guid.NewGuid(), ProductionUnitId = unit.Id, DeliveryDate = new DateTime(2026, 3, 2), DeliveryNo = "L1", RecipientThirdId = third.Id };
            var data = new ExportGeneticData { ApplicationVersion = new Version(5, 2), LicenceCountry = "FR" };
            data.ProductionUnits.Add(unit);
            // Deliveries are keyed by the unit that makes them, and tattooings by the delivery
            // they belong to.
            data.Deliveries[unit.Id] = new List<ExportGeneticDelivery> { delivery };
            // The empty list gives this delivery a tattooing entry that holds no animals.
            data.Tattooings[delivery.Id] = new List<ExportGeneticTattooing>();
            // The third is found through the delivery's RecipientThirdId.
            data.Thirds[third.Id] = third;

            XElement brd = XDocument.Load(new DeliveryVSIWriter().FormatData(data)).Root.Element(XName.Get("BRD", "http://www.ifip.asso.fr/Ageporc/2012/Vsigttt"));

            Assert.Equal("99999", (string)brd.Attribute("IdentifOri"));
            Assert.Equal(expectedType, (string)brd.Attribute("TypeDest"));
            Assert.Equal("FR", (string)brd.Attribute("PaysDest"));
            Assert.Equal(expectedNumber, (string)brd.Attribute("IdentifDest"));
            Assert.Equal("L1", (string)brd.Attribute("NoBordereau"));
        }

        // Two units each deliver one piglet of their own sow and boar: each delivery lists only the breeders it uses.
        [Fact]
        public void EachDeliveryListsItsOwnBreeders()
        {
            // Unlike the first test, these deliveries have no recipient third, and data.Thirds
            // stays empty.
            var data = new ExportGeneticData { ApplicationVersion = new Version(5, 2), LicenceCountry = "FR" };
            foreach (string n in new[] { "1", "2" })
            {
                var unit = new ProductionUnit { Id = Guid.NewGuid(), SiteNumber = "FR9999" + n, Address = new PostalAddress { CountryCodeISO = "FR" } };
                var delivery = new ExportGeneticDelivery { Id = Guid.NewGuid(), ProductionUnitId = unit.Id, DeliveryDate = new DateTime(2026, 3, 2), DeliveryNo = "L" + n };
                var sow = new ExportGeneticBreeder { Id = Guid.NewGuid(), AdditionalNo = "S" + n, Sex = Sex.Female };
                var boar = new ExportGeneticBreeder { Id = Guid.NewGuid(), AdditionalNo = "B" + n, Sex = Sex.Male, IsBoarAI = true };
                // The birth ties the piglet's farrowing to its sow and, through BoarIds, to the
                // boar.
                var birth = new ExportGeneticBirthEvent { FarrowingId = Guid.NewGuid(), BirthDate = new DateTime(2026, 1, 5), SowId = sow.Id };
                birth.BoarIds.Add(boar.Id);
                data.ProductionUnits.Add(unit);
                data.Deliveries[unit.Id] = new List<ExportGeneticDelivery> { delivery };
                // The piglet points to both the farrowing and the delivery. The writer can reach
                // its parents only through that farrowing id.
                data.Tattooings[delivery.Id] = new List<ExportGeneticTattooing> { new ExportGeneticTattooing { Id = Guid.NewGuid(), TattooingNo = "P" + n, Sex = Sex.Female, FarrowingId = birth.FarrowingId, DeliveryId = delivery.Id } };
                data.BirthEvents[birth.FarrowingId] = birth;
                data.Sows[sow.Id] = sow;
                // Boars are stored per unit, while sows share one dictionary. Each unit's boar is
                // still expected only in its own delivery.
                data.Boars[unit.Id] = new Dictionary<Guid, ExportGeneticBreeder> { { boar.Id, boar } };
            }

            XNamespace ns = "http://www.ifip.asso.fr/Ageporc/2012/Vsigttt";
            // For each BRD, the NoNat values of its ANI elements are joined in document order. The
            // expected order is piglet, then boar, then sow.
            var animals = XDocument.Load(new DeliveryVSIWriter().FormatData(data)).Root.Elements(ns + "BRD")
                .Select(brd => string.Join(" ", brd.Elements(ns + "ANI").Select(ani => (string)ani.Attribute("NoNat")))).ToList();

            Assert.Equal(new[] { "P1 B1 S1", "P2 B2 S2" }, animals);
        }
    }
}
